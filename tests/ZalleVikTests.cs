// ZalleVik's jobs B1-B4 (notes/JOBS.md part B) through its main window, then the rules they rest on.
// Each test starts the program as Program.cs does, with a fresh temp folder in place of the program
// folder (the test host's own folder is not ours), answering its dialogs with Ui.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalleVik;

public class ZalleVikTests : IClassFixture<ErpFixture>, IDisposable
{
    readonly ErpFixture erp;
    readonly string klasor = Path.Combine(Path.GetTempPath(), "zv" + Guid.NewGuid().ToString("N"));
    // DataPath keeps its copy of the ERP's config beside the program (the test host here).
    static readonly string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Erp12.exe.config");
    NMain main;

    public ZalleVikTests(ErpFixture erp)
    {
        this.erp = erp;
    }

    /// Writes an ERP config with entries "name=connection string".
    static void ConfigYaz(string yol, params string[] girdiler)
    {
        File.WriteAllText(yol, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><connectionStrings>"
            + string.Concat(girdiler.Select(g => "<add name=\"" + g.Substring(0, g.IndexOf('=')) + "\" connectionString=\"" + g.Substring(g.IndexOf('=') + 1) + "\" />"))
            + "</connectionStrings></configuration>");
    }

    /// What Program.cs does before Application.Run, then the main window shown.
    NMain Baslat(params string[] girdiler)
    {
        Ui.Reset();
        ConfigYaz(config, girdiler);
        Genel.pathIn = klasor + "\\Input";
        Genel.pathOut = klasor + "\\Output";
        Genel.pathLog = klasor + "\\Log";
        Genel.PathApp = klasor;
        Genel.CEDataFile = Genel.pathOut + "\\ERP12.SDF";
        Genel.CEWifiFile = Genel.pathOut + "\\Sunucu.Xml";
        Genel.klasorOlustur();
        Genel.logFile = Genel.pathLog + "\\" + DateTime.Now.ToString("Lyyyy-MM-dd") + ".htm";
        Genel.logEkle("Program Açılış");
        Genel.aktifDB = null;
        main = new NMain();
        main.Show();
        return main;
    }

    static T Al<T>(object f, string ad)
    {
        return (T)f.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
    }

    static void Tikla(object f, string ad)
    {
        f.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty });
    }

    ComboBox Liste
    {
        get { return Al<ComboBox>(main, "cmbData"); }
    }

    /// Answers NYeniData: ticks the boxes, types the address and presses Gönder (null: just closes).
    /// Posted to the form's loop, so that a message box it opens is answered in turn.
    static Action<Form> YeniData(bool? wifi, string sunucu = "")
    {
        return f => f.BeginInvoke((MethodInvoker)delegate
        {
            if (wifi != null)
            {
                Al<CheckBox>(f, "chkYeniData").Checked = true;
                Al<CheckBox>(f, "chkWifi").Checked = wifi.Value;
                Al<TextBox>(f, "txSunucu").Text = sunucu;
                Tikla(f, "btnGonder_Click");
            }
            f.Close();
        });
    }

    /// The handheld (RAPI stand-in): its program folder with Data, and the erp12Info.Txt it wrote.
    string Cihaz(string dbFile)
    {
        string cihaz = Path.Combine(klasor, "cihaz");
        Directory.CreateDirectory(cihaz + "/Data");
        File.WriteAllLines(cihaz + "/erp12Info.Txt", new[] { "path=" + cihaz, "dbFile=" + dbFile });
        Environment.SetEnvironmentVariable("RAPI_WINDOWS", cihaz);
        return cihaz;
    }

    static int KapaliPort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    public void Dispose()
    {
        if (main != null) main.Close();
        Environment.SetEnvironmentVariable("RAPI_WINDOWS", null);
        Environment.SetEnvironmentVariable("ERP12_KLASOR", null);
        if (File.Exists(config)) File.Delete(config);
        if (Directory.Exists(klasor)) Directory.Delete(klasor, true);
    }

    [Fact]
    public void B1_Baslangic()
    {
        Baslat("A=Data Source=h1;Initial Catalog=K1;User ID=u;Password=p", "B=Data Source=h2;Initial Catalog=K2;User ID=u;Password=p");
        Assert.True(Directory.Exists(Genel.pathIn) && Directory.Exists(Genel.pathOut));
        Assert.Contains("Program Açılış", File.ReadAllText(Genel.logFile));
        Assert.True(main.Visible);
        Assert.True(Liste.Items.Contains("A") && Liste.Items.Contains("B"));
    }

    [Fact]
    public void B2_VeritabaniSecimi_ve_Yenile()
    {
        Baslat("A=Data Source=h1;Initial Catalog=K1;User ID=u1;Password=p1", "B=Data Source=h2;Initial Catalog=K2;User ID=u2;Password=p2");
        Liste.SelectedItem = "B";
        Assert.Equal("h2", Genel.aktifDB.Host);
        Assert.Equal("K2", Genel.aktifDB.DataCatalog);
        Assert.EndsWith("Wifi_B.Txt", Genel.wfInfo);
        // Yenile copies the ERP's config again: its new entry shows, the dropped one goes.
        // The ERP's own folder (C:\ERP12 on Windows) is named by ERP12_KLASOR here.
        Environment.SetEnvironmentVariable("ERP12_KLASOR", klasor);
        ConfigYaz(klasor + "/Erp12.exe.config", "B=Data Source=h2;Initial Catalog=K2;User ID=u2;Password=p2", "C=Data Source=h3;Initial Catalog=K3;User ID=u3;Password=p3");
        Tikla(main, "btnYenile_Click");
        Assert.True(Liste.Items.Contains("C") && !Liste.Items.Contains("A"));
    }

    [Fact]
    public void B3_SunucuYoksa_VeriDosyasiKurulur_AktarimDurur()
    {
        string cihaz = Cihaz("ERP12");
        Baslat("YOK=Data Source=127.0.0.1," + KapaliPort() + ";Initial Catalog=ERP12;User ID=erp;Password=x;Connect Timeout=1");
        Liste.SelectedItem = "YOK";
        Ui.Dialogs.Enqueue(YeniData(false));
        Tikla(main, "btnGonder_Click");
        Assert.Contains(Ui.Messages, m => m.Contains("Sunucu Bağlantısı Sağlamanadı"));
        // The data file has every table, its indexes (a second create fails) and its seed rows.
        vtCE vt = new vtCE();
        Assert.Equal(vt.tablolar.Count, vt.sqlInt32("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES", -1));
        Assert.False(vt.sqlCalistir("Create Index Idx_SSBFYT_stokStokBirimFiyat ON stokStokBirimFiyat(STOK_STOK_BIRIM)"));
        Assert.True(vt.sqlCalistir(vt.tablolar.SelectMany(t => t.Indexler).First(i => i.ad == "SSBFYT").komutDelete));
        Assert.True(vt.sqlCalistir("SELECT ACIKLAMA FROM dovizAd"));
        Assert.Equal(2, vt.sqlInt32("SELECT COUNT(*) FROM fisTuru WHERE ID IN (1,1000)", -1));
        Assert.Equal(1, vt.sqlInt32("SELECT COUNT(*) FROM yetki WHERE ID=0", -1));
        // The transfer stopped: no status row but the first-run mark, nothing sent to the device.
        Assert.Equal(1, vt.sqlInt32("SELECT COUNT(*) FROM Transfer", -1));
        Assert.False(File.Exists(cihaz + "/Data/ERP12.SDF"));
        // A check without rebuild keeps the file and its rows; a rebuild empties it.
        Assert.True(vt.veriTabaniKontrol(false) && vt.sqlInt32("SELECT COUNT(*) FROM Transfer", -1) == 1);
        Assert.True(vt.veriTabaniKontrol(true) && vt.sqlInt32("SELECT COUNT(*) FROM Transfer", -1) == 0);
    }

    [Fact]
    public void B3_VeriDosyasiDoldurulur_CihazaGonderilir()
    {
        string cihaz = Cihaz("ESKI");
        Baslat("ERP=Data Source=" + erp.Host + ";Initial Catalog=" + erp.Catalog + ";User ID=" + erp.User + ";Password=" + erp.Password);
        Liste.SelectedItem = "ERP";
        // Cancel, then an empty address: both leave everything as it was.
        Ui.Dialogs.Enqueue(YeniData(null));
        Tikla(main, "btnGonder_Click");
        Ui.Dialogs.Enqueue(YeniData(true, " "));
        Tikla(main, "btnGonder_Click");
        Assert.Equal(new[] { "Wifi Sunucu Bilgisi Boş Gönderilemez." }, Ui.Messages);
        Assert.DoesNotContain(Directory.GetFiles(klasor, "*", SearchOption.AllDirectories), f => !f.Contains("Log") && !f.EndsWith("erp12Info.Txt"));
        string adres = erp.Host.Replace("127.0.0.1", "localhost");
        Ui.Dialogs.Enqueue(YeniData(true, adres));
        Tikla(main, "btnGonder_Click");
        Assert.Single(Ui.Messages);
        // Every source table with rows on the server is copied whole, with its status row.
        vtCE vt = new vtCE();
        Assert.NotEqual(0, vt.sqlInt32("SELECT COUNT(*) FROM stokBarkod", 0));
        foreach (Tablo t in vt.tablolar.Where(t => t.transferTablo != ""))
        {
            int sunucuda = Convert.ToInt32(erp.Scalar("SELECT COUNT(*) FROM " + t.transferTablo));
            if (sunucuda > 0) Assert.Equal(sunucuda, vt.sqlInt32("SELECT COUNT(*) FROM " + t.tabloAdi, -1));
            Assert.Equal(1, vt.sqlInt32("SELECT COUNT(*) FROM Transfer WHERE Ad='" + t.tabloAdi + "'", -1));
        }
        // The device gets the file under the catalog it will open, and the typed address.
        Assert.Equal(File.ReadAllBytes(Genel.CEDataFile), File.ReadAllBytes(cihaz + "/Data/" + erp.Catalog + ".SDF"));
        DataSet ds = new DataSet();
        ds.ReadXml(cihaz + "/Sunucu.Xml");
        Assert.Equal(new object[] { adres, erp.User, erp.Password, erp.Catalog }, ds.Tables["Sunucu"].Rows[0].ItemArray);
        Assert.Equal(adres, File.ReadAllText(Genel.wfInfo).Trim());
        // A table whose batch fails keeps the failure in its status row.
        vt.sqlCalistir("DROP TABLE dovizAd");
        vt.sqlCalistir("CREATE TABLE dovizAd (ID bigint)");
        vt.tablolar.RemoveAll(t => t.tabloAdi != "dovizAd");
        ToolStripStatusLabel lb = new ToolStripStatusLabel();
        new Transfer().transfer_Baslat(ref lb, ref vt);
        Assert.Equal(1, vt.sqlInt32("SELECT COUNT(*) FROM Transfer WHERE Ad='dovizAd' AND Durum=0 AND TrnID=0", -1));
    }

    [Fact]
    public void B4_Sorgu()
    {
        Baslat();
        new vtCE().veriTabaniKontrol(true);
        string kopya = null;
        Ui.Dialogs.Enqueue(f =>
        {
            ListBox liste = Al<ListBox>(f, "listTablo");
            TextBox sorgu = Al<TextBox>(f, "txSorgu");
            TextBox sonuc = Al<TextBox>(f, "txSonuc");
            DataGridView grid = Al<DataGridView>(f, "gridSorgu");
            liste.SelectedIndex = liste.FindStringExact("firmaSabitleri");
            Tikla(f, "listTablo_DoubleClick");
            Assert.Equal("select * from firmaSabitleri", sorgu.Text);
            Tikla(f, "btnCalistir_Click");
            Assert.Equal(1, grid.Rows.Count);
            sorgu.Text = "UPDATE firmaSabitleri SET AD='Yeni Ad' WHERE ID=1";
            Tikla(f, "btnCalistir_Click");
            Assert.StartsWith("Komut Çalıştı", sonuc.Text);
            sorgu.Text = "SELECT ID,AD FROM firmaSabitleri";
            Tikla(f, "btnCalistir_Click");
            Assert.Equal("Yeni Ad", grid.Rows[0].Cells["AD"].Value);
            Tikla(f, "menuTumunuKopyala_Click");
            kopya = Clipboard.GetText();
            sorgu.Text = "UPDATE yokTablo SET A=1";
            Tikla(f, "btnCalistir_Click");
            Assert.StartsWith("Komut Çalışmadı", sonuc.Text);
            Assert.True(sonuc.Text.Length > "Komut Çalışmadı\r\n".Length);
            f.Close();
        });
        Tikla(main, "btnSorgu_Click");
        Assert.Empty(Ui.Dialogs);
        Assert.Contains("AD", kopya);
        Assert.Contains("Yeni Ad", kopya);
    }

    [Fact]
    public void DL_SunucuYoksa_VarsayilanDoner_Atmaz()
    {
        Baslat();
        DatabaseInfo db = new DatabaseInfo { ConnectionString = "Data Source=127.0.0.1," + KapaliPort() + ";User ID=erp;Password=x;Connect Timeout=1" };
        DataTable tb = null;
        Assert.False(DL.BaglantiTest(db));
        Assert.Equal(7, DL.SQLInt32("SELECT 1", 7, db));
        DL.TabloDoldur(ref tb, "SELECT 1", db);
        Assert.Null(tb);
        Assert.False(DL.SQLCalistir("SELECT 1", db));
        Assert.Contains("Komut : SELECT 1", File.ReadAllText(Genel.logFile));
        // A server that has gone fails the test even after a pooled connection reached it.
        using (ErpFixture gecici = new ErpFixture())
        {
            db = new DatabaseInfo { ConnectionString = "Data Source=" + gecici.Host + ";User ID=" + gecici.User + ";Password=" + gecici.Password + ";Connect Timeout=1" };
            Assert.True(DL.SQLCalistir("SELECT 1", db) && DL.BaglantiTest(db));
        }
        Assert.False(DL.BaglantiTest(db));
        // On the server: NULL and a wrong statement give the default, a failed fill leaves the table.
        db = new DatabaseInfo(DatabaseInfo.databasetype.MsSQL, erp.Host, erp.User, erp.Password, erp.Catalog);
        Assert.Equal(7, DL.SQLInt32("SELECT MAX(ID) FROM STOK WHERE 1=0", 7, db));
        Assert.Equal(7, DL.SQLInt32("SELECT YOK FROM STOK", 7, db));
        tb = new DataTable();
        DL.TabloDoldur(ref tb, "SELECT YOK FROM STOK", db);
        Assert.Empty(tb.Columns);
    }
}
