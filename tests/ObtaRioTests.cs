// ObtaRio's start, login, settings, Veri Al, keyboard and close (notes/JOBS.md A1-A4, A18, A19) through its own
// classes as NMain joins them, against the ERP stand-in; then the rules they rest on. The program folder is the
// one ObtaRio.exe runs from here (it keeps Data, Sunucu.Xml and erp12Info.Txt there). Behind the login means the
// state NLogin.girisYap leaves, set by the test: the licence check is never passed.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using ObtaRio;
using Xunit;

/// <summary>
/// Drives the program's start, login, settings, transfer, keyboard and close through its forms, and
/// then checks the rules those rest on. The tests share fixed files in the folder the program
/// assembly runs from. Construction and Dispose both delete the local ERP12.SDF, Sunucu.Xml and
/// erp12Info.Txt. Construction then writes a Sunucu.Xml that names the fixture's server, so every
/// test starts from a program that has never run. Baslat resets the static Veri state, queues an
/// answer for the login dialog, and constructs NMain. Dialogs are answered in queue order from
/// Ui.Dialogs and Ui.Answers, and what the program shows is collected in Ui.Messages.
/// </summary>
public class ObtaRioTests : IClassFixture<ErpFixture>, IDisposable
{
    readonly ErpFixture erp;
    static readonly string klasor = Path.GetDirectoryName(typeof(NMain).Assembly.Location);
    static readonly string ayar = Path.Combine(klasor, "Sunucu.Xml");
    static readonly string sdf = Path.Combine(klasor, "Data", "ERP12.SDF");

    public ObtaRioTests(ErpFixture erp)
    {
        this.erp = erp;
        Ui.Reset();
        Temizle();
        // Only the four server fields are written; the Ayarlar test shows that the other settings
        // then take their defaults.
        File.WriteAllText(ayar, "<NewDataSet><Sunucu><hostName>" + erp.Host + "</hostName><userId>" + erp.User + "</userId><password>"
            + erp.Password + "</password><catalog>" + erp.Catalog + "</catalog></Sunucu></NewDataSet>");
    }

    public void Dispose()
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        Temizle();
    }

    static void Temizle()
    {
        // File.Delete does not throw when a file is absent, so this runs before the first start as
        // well as after it.
        foreach (string dosya in new[] { sdf, ayar, Path.Combine(klasor, "erp12Info.Txt") })
            File.Delete(dosya);
    }

    /// Starts the program as Program.Main does; the login dialog is answered with the state a login leaves.
    static NMain Baslat()
    {
        Veri.logStr = "[start]";
        // An empty data-file name and an empty dSet, so the start builds and loads the local file
        // itself; a kullaniciId of 0 means nobody is logged in.
        Veri.CeDataFile = "";
        Veri.dSet = new DataSet();
        Veri.DsGorunum = null;
        Veri.kullaniciId = 0;
        // The login answer copies the selected user's row into Veri as a real login would, then
        // closes the dialog.
        Ui.Dialogs.Enqueue(f =>
        {
            DataRow r = ((DataRowView)Al<ComboBox>(f, "cmbKullanici").SelectedItem).Row;
            Veri.kullaniciId = int.Parse(r["ID"].ToString());
            Veri.kullaniciAd = r["AD"].ToString();
            Veri.kullaniciYetkiId = int.Parse(r["AS_YETKI_GRUBU"].ToString());
            Veri.kullaniciLokasyon = int.Parse(r["LOKASYON"].ToString());
            Veri.kullaniciFiyatAd = int.Parse(r["STOK_FIYAT_AD"].ToString());
            f.Close();
        });
        // The constructor runs the whole start; the queued action above is used when it shows the
        // login.
        return new NMain();
    }

    static T Ac<T>(T f) where T : Form { f.Show(); Application.DoEvents(); return f; }
    static T Al<T>(object f, string ad) { return (T)f.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f); }
    /// <summary>
    /// Lets a test pass its own event arguments, such as the KeyPressEventArgs for Enter in A2.
    /// </summary>
    static void Cagir(object f, string ad, object e) { f.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, e }); }
    static void Tikla(object f, string ad) { Cagir(f, ad, EventArgs.Empty); }
    static string[] Kullanicilar(NLogin f) { return ((DataTable)Al<ComboBox>(f, "cmbKullanici").DataSource).Rows.Cast<DataRow>().Select(r => r["AD"].ToString()).ToArray(); }
    static string[] Menu(NMain m, string ad) { return Al<MenuItem>(m, ad).MenuItems.Cast<MenuItem>().Select(i => i.Text).ToArray(); }
    /// <summary>
    /// The default of -1 keeps a failed local query apart from a real count of 0.
    /// </summary>
    static int Yerel(string sql) { return Veri.VTC.sqlInt32(sql, -1); }
    int Sunucu(string sql) { return Convert.ToInt32(erp.Scalar(sql)); }

    [Fact]
    public void A1_Acilis_VeriDosyasiBaslikMenuVeSemaDegisikligi()
    {
        NMain m = Baslat();
        Assert.True(File.Exists(sdf));
        // The title is the server host in brackets followed by the catalog, e.g. "[host](ERP12)".
        Assert.Equal("[" + erp.Host + "](ERP12)", Al<Label>(m, "lbInfo").Text);
        // Before any transfer the purchase menu holds one item; A4 shows three after the data
        // arrives.
        Assert.Equal(new[] { "Alış faturası" }, Menu(m, "cmenuAlis"));
        Assert.Equal(new[] { "path=" + klasor, "dbFile=ERP12" }, File.ReadAllLines(Path.Combine(klasor, "erp12Info.Txt")));
        m.Dispose();

        // The second start keeps the file; an older schema (etiket without its columns) is brought up to date.
        Veri.VTC.sqlCalistir("INSERT INTO Transfer (Ad,TrnId,Tarih,Durum,Notu) VALUES ('iz',0,GETDATE(),0,'')");
        // etiket is recreated without its later columns, and the stored schema version is changed,
        // so the next start must bring the file up to date.
        Veri.VTC.sqlCalistir("DROP TABLE etiket");
        Veri.VTC.sqlCalistir("CREATE TABLE etiket (id bigint not null identity(1,1), lokasyon bigint)");
        Veri.VT.dbVersiyon = "dbv-eski";
        Veri.VT.AyarKaydet();
        Baslat().Dispose();
        Assert.Equal(1, Yerel("SELECT COUNT(*) FROM Transfer WHERE Ad='iz'"));
        // Selecting the columns that were missing succeeds only after the start has added them.
        Assert.True(Veri.VTC.sqlCalistir("SELECT stok,gonderildi FROM etiket"));
        Assert.Equal(Veri.VTC.eDBVersion, Veri.VT.dbVersiyon);

        // The login closed with no user, or a failed local data check: the menu closes itself and is not run.
        Veri.kullaniciId = 0;
        // With no user logged in, the constructor disposes the menu.
        Assert.True(new NMain().IsDisposed);
        // Without a default customer the local data check fails; Main is non-public and static, so
        // it is invoked by reflection.
        Veri.VTC.sqlCalistir("UPDATE firmaSabitleri SET VARSAYILANCARI=NULL");
        typeof(NMain).Assembly.GetType("ObtaRio.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        Assert.Equal("Veritabanından veri okunamıyor", Ui.Messages.Last());
    }

    [Fact]
    public void A2_Giris_KullanicilarSunucudanParolaVeLisansReddi()
    {
        Baslat().Dispose();
        Veri.kullaniciId = 0;
        // The local user list is emptied and reloaded, so the login has to ask the server.
        Veri.VTC.sqlCalistir("DELETE FROM cariPersonel");
        Veri.VTC.genelDataKontrol();
        // No user list and no server: one message, an empty list (no endless retry).
        Veri.VT.hostName = "127.0.0.1,1";
        NLogin f = Ac(new NLogin());
        Assert.Empty(Kullanicilar(f));
        Assert.Equal(new[] { "127.0.0.1,1 : Sunucu Bağlantısı Sağlamanadı.\r\nCihazınızın Wifi bağlantısını kontrol ediniz." }, Ui.Messages);
        f.Dispose();
        Ui.Messages.Clear();

        Veri.VT.hostName = erp.Host;
        f = Ac(new NLogin());
        Assert.Equal(new[] { "AHMET YILMAZ", "AYŞE KAYA" }, Kullanicilar(f));
        Al<TextBox>(f, "txParola").Text = "9999";
        // Enter in the password box checks the password, as the button does.
        Cagir(f, "txParola_KeyPress", new KeyPressEventArgs('\r'));
        Assert.Equal("Parola Hatalı", Al<Label>(f, "LbMesaj").Text);
        // Only the user's own password logs in (no built-in one).
        Al<TextBox>(f, "txParola").Text = "****#";
        Cagir(f, "txParola_KeyPress", new KeyPressEventArgs('\r'));
        Assert.Equal("Parola Hatalı", Al<Label>(f, "LbMesaj").Text);
        // Yes accepts the offer to check the licence on the server. The server has no mobile
        // licence, so kullaniciId stays 0.
        Ui.Answers.Enqueue(DialogResult.Yes);
        Tikla(f, "btnGiris_Click");
        Assert.Equal(new[] { "Lisansınız Bulunamadı...!\r\nSunucudan Lisans Kontrolü Yap", "Sunucuda Mobile Lisans Yüklü Değil" }, Ui.Messages);
        Assert.Equal(0, Veri.kullaniciId);
    }

    [Fact]
    public void A3_Ayarlar_SinaKaydetVeMenu()
    {
        Baslat().Dispose();
        NVeri v = Ac(new NVeri());
        Assert.Equal(new object[] { "ERP12", "ERP12_TEST" }, Al<ComboBox>(v, "cmbData").Items.Cast<object>());
        Al<TextBox>(v, "txPassword").Text = "yanlis";
        Tikla(v, "btnDene_Click");
        // The message carries the server's own login error text after its prefix.
        Assert.StartsWith("Bağlantı Başarısız \r\nLogin failed for user 'erp'.", Ui.Messages.Last());
        Al<TextBox>(v, "txPassword").Text = erp.Password;
        Tikla(v, "btnDene_Click");
        // Testing twice leaves the database list without duplicates, as the next assert shows.
        Tikla(v, "btnDene_Click");
        Assert.Equal(new object[] { "ERP12", "ERP12_TEST" }, Al<ComboBox>(v, "cmbData").Items.Cast<object>());
        Al<ComboBox>(v, "cmbData").SelectedItem = "ERP12";
        Al<CheckBox>(v, "chkCariAnlasmaUygula").Checked = true;
        string belge = Path.Combine(klasor, "Belge");
        Directory.CreateDirectory(belge);
        Al<TextBox>(v, "txBelgeYolu").Text = belge;
        Tikla(v, "btnAyarKaydet_Click");
        // Skip(1) passes over the failed test's message.
        Assert.Equal(new[] { "Bağlantı Başarılı", "Bağlantı Başarılı", "Ayarlar Kaydedildi" }, Ui.Messages.Skip(1));
        Veritabani yeni = new Veritabani();
        // A new instance reads back what the settings form saved.
        yeni.AyarOku();
        Assert.Equal(new object[] { erp.Host, erp.User, erp.Password, "ERP12", belge, true },
            new object[] { yeni.hostName, yeni.userId, yeni.password, yeni.catalog, yeni.belgeYolu, yeni.CariAnlasmaUygula });

        v = Ac(new NVeri());
        Veri.VTC.sqlCalistir("INSERT INTO fis (fisTuru,gonderildi) VALUES (1,0)");
        Veri.VTC.sqlCalistir("INSERT INTO Transfer (Ad,TrnId,Tarih,Durum,Notu) VALUES ('stok',7,GETDATE(),1,'')");
        // The local index and the sayim table are dropped, so that menuIndex and
        // menuDataBaseCreate must recreate them.
        Veri.VTC.sqlCalistir("DROP INDEX fis.Idx_cari_fis");
        Veri.VTC.sqlCalistir("DROP TABLE sayim");
        Tikla(v, "menuIndex_Click");
        Tikla(v, "menuDataBaseCreate_Click");
        // Three answers in the order the two delete menus below ask for them.
        Ui.Answers.Enqueue(DialogResult.Yes);
        Ui.Answers.Enqueue(DialogResult.OK);
        Ui.Answers.Enqueue(DialogResult.Yes);
        Tikla(v, "menuTumVeri_Click");
        Tikla(v, "menuTumFisleriSil_Click");
        // Dropping the index succeeds only because menuIndex created it again.
        Assert.True(Veri.VTC.sqlCalistir("DROP INDEX fis.Idx_cari_fis"));
        // 0 rather than the -1 default shows that sayim exists again.
        Assert.Equal(0, Yerel("SELECT COUNT(*) FROM sayim"));
        // The Transfer rows with progress (TrnId other than 0) are cleared, and the fis table is
        // emptied.
        Assert.Equal(new[] { 0, 0 }, new[] { Yerel("SELECT COUNT(*) FROM Transfer WHERE TrnId<>0"), Yerel("SELECT COUNT(*) FROM fis") });
    }

    [Fact]
    public void A4_VeriAl_TumTablolarSonraSadeceDegisiklik()
    {
        NMain m = Baslat();
        Tikla(m, "btnTransfer_Click");
        int sonSeq = Sunucu("SELECT MAX(ID) FROM SEQUNCES_DEGISIKLIK");
        // Only tables with a server counterpart are copied; each one's progress is the highest
        // change-log ID on the server.
        foreach (Tablo t in Veri.VTC.tablolar.Where(t => t.transferTablo != ""))
        {
            // A full copy keeps only the local-only seed rows (fisTuru 1000 "Lokasyon Talep").
            Assert.Equal(Sunucu("SELECT COUNT(*) FROM " + t.transferTablo) + (t.tabloAdi == "fisTuru" ? 1 : 0), Yerel("SELECT COUNT(*) FROM " + t.tabloAdi));
            Assert.Equal(sonSeq, Yerel("SELECT TrnId FROM Transfer WHERE Durum=1 AND Ad='" + t.tabloAdi + "'"));
        }
        Assert.Equal(new[] { 3, 3, 6 }, new[] { Menu(m, "cmenuAlis").Length, Menu(m, "cmenuSatis").Length, Menu(m, "cmenuIade").Length });

        // 1001 is changed and logged, while 1002 is changed without a log row, so the next
        // transfer must skip it.
        erp.Sql("UPDATE STOK SET AD='DEGISEN' WHERE ID=1001");
        erp.Sql("UPDATE STOK SET AD='KAYITSIZ' WHERE ID=1002");
        erp.Sql("INSERT INTO STOK_BIRIM (ID,AD) VALUES (990,'DESTE')");
        erp.Sql("INSERT INTO SEQUNCES_DEGISIKLIK (KOD_PC,SEQUNCES,KULLANICI,ISLEM,TARIH,TABLO) VALUES (1,1001,1,2,GETDATE(),'STOK'),(1,990,1,1,GETDATE(),'STOK_BIRIM')");
        // A local-only unit, 991, has to survive the change-only transfer.
        Veri.VTC.sqlCalistir("INSERT INTO stokBirim (ID,AD) VALUES (991,'YEREL')");
        Tikla(m, "btnTransfer_Click");
        Assert.Equal("DEGISEN", Veri.VTC.sqlString("SELECT AD FROM stok WHERE ID=1001", ""));
        Assert.NotEqual("KAYITSIZ", Veri.VTC.sqlString("SELECT AD FROM stok WHERE ID=1002", ""));
        Assert.Equal(2, Yerel("SELECT COUNT(*) FROM stokBirim WHERE ID IN (990,991)"));
        // The two log rows added above take IDs sonSeq+1 and sonSeq+2, so stokBirim's progress
        // moves to sonSeq+2.
        Assert.Equal(sonSeq + 2, Yerel("SELECT TrnId FROM Transfer WHERE Ad='stokBirim'"));
        Assert.Equal(Sunucu("SELECT COUNT(*) FROM DOVIZ_AD WHERE ACIKLAMA<>''"), Yerel("SELECT COUNT(*) FROM dovizAd WHERE ACIKLAMA<>''"));
        // A failed batch leaves the table's failure and its starting point, so its rows come again.
        erp.Sql("INSERT INTO SEQUNCES_DEGISIKLIK (KOD_PC,SEQUNCES,KULLANICI,ISLEM,TARIH,TABLO) VALUES (1,3001,1,1,GETDATE(),'STOK_BARKOD')");
        // With its local table gone, the STOK_BARKOD batch for log row sonSeq+3 fails.
        Veri.VTC.sqlCalistir("DROP TABLE stokBarkod");
        Tikla(m, "btnTransfer_Click");
        // The failed table keeps Durum 0 and its previous point, sonSeq+2, so its row sonSeq+3 is
        // fetched again next time.
        Assert.Equal(sonSeq + 2, Yerel("SELECT TrnId FROM Transfer WHERE Durum=0 AND Ad='stokBarkod'"));
        m.Dispose();
    }

    [Fact]
    public void A18_KlavyeVeBaglantiIsareti()
    {
        NMain m = Baslat();
        Timer t = Al<Timer>(m, "timer1");
        // OnTick is protected; invoking it fires one tick without waiting for the timer's
        // interval.
        MethodInfo tik = typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance);
        tik.Invoke(t, new object[] { EventArgs.Empty });
        // "≡" in the caption marks a reachable server, and "≠" an unreachable one; the timer keeps
        // running in both cases.
        Assert.Equal("≡|ObtaRio", m.Text);
        Veri.VT.hostName = "127.0.0.1,1";
        tik.Invoke(t, new object[] { EventArgs.Empty });
        Assert.True(t.Enabled);
        Assert.Equal("≠|ObtaRio", m.Text);

        NLogin f = Ac(new NLogin());
        // The field name is used exactly as NLogin declares it.
        InputPanel klavye = Al<InputPanel>(f, "ınputPanel1");
        Tikla(f, "btnKly_Click");
        Assert.True(klavye.Enabled);
        Tikla(f, "btnKly_Click");
        Assert.False(klavye.Enabled);
        m.Dispose();
    }

    [Fact]
    public void A19_Kapat_OnayIleKapanir()
    {
        NMain m = Ac(Baslat());
        // No to the first close question keeps the menu open, and Yes to the second disposes it.
        Ui.Answers.Enqueue(DialogResult.No);
        Ui.Answers.Enqueue(DialogResult.Yes);
        Tikla(m, "btnKapat_Click");
        Assert.True(m.Visible);
        Tikla(m, "btnKapat_Click");
        Assert.True(m.IsDisposed);
        Assert.Equal(new[] { "Program Kapansınmı?", "Program Kapansınmı?" }, Ui.Messages);
    }

    [Fact]
    public void Veri_SayiIskontoVeOndalikKurallari()
    {
        decimal d = 0;
        // The parts are applied one after another: 1 - 0.90 * 0.95 = 0.145, giving 14.5.
        Assert.True(Veri.IskontoFormatKontrol("10+5", ref d));
        Assert.Equal(14.5m, d);
        // The empty part between the two plus signs is skipped, so the result is the same as for
        // "10+5".
        Assert.True(Veri.IskontoFormatKontrol("10++5", ref d));
        Assert.Equal(14.5m, d);
        Assert.True(Veri.IskontoFormatKontrol(" ", ref d));
        Assert.Equal(0m, d);
        // An invalid part makes the call return false and sets the result back to 0.
        Assert.False(Veri.IskontoFormatKontrol("10+a", ref d));
        Assert.Equal(0m, d);
        // A trailing decimal separator of the current culture still counts as numeric.
        Assert.True(Veri.isNumeric("12" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
        Assert.False(Veri.isNumeric(""));
        // Trailing zeros are dropped, so 10m is written as "10".
        Assert.Equal(new[] { "12.5", "10" }, new[] { Veri.decimaltoStr(12.5m), Veri.decimaltoStr(10m) });
    }

    [Fact]
    public void Ayarlar_VarsayilanEksikKolonVeGidisDonus()
    {
        File.Delete(ayar);
        Veritabani vt = new Veritabani();
        vt.AyarOku();
        // With no settings file, the host is "." and the catalog is empty.
        Assert.Equal(new[] { ".", "" }, new[] { vt.hostName, vt.catalog });
        // The file ZalleVik writes holds only the server; the rest keeps its default.
        File.WriteAllText(ayar, "<NewDataSet><Sunucu><hostName>h,1</hostName><userId>u</userId><password>p</password><catalog>K</catalog></Sunucu></NewDataSet>");
        vt.AyarOku();
        Assert.Equal(new object[] { "h,1", "u", "p", "K", klasor + "\\Belge", false },
            new object[] { vt.hostName, vt.userId, vt.password, vt.catalog, vt.belgeYolu, vt.CariAnlasmaUygula });
        vt.belgeYolu = "B";
        vt.dbVersiyon = "dbv1";
        vt.CariAnlasmaUygula = true;
        // OsName is stored in the settings file; it is reset before reading, so the read value
        // proves that AyarOku restores it.
        Veri.OsName = "WinCE2";
        Assert.True(vt.AyarKaydet());
        Veri.OsName = "WinCE";
        Veritabani yeni = new Veritabani();
        yeni.AyarOku();
        Assert.Equal(new object[] { "h,1", "B", "dbv1", true, "WinCE2" }, new object[] { yeni.hostName, yeni.belgeYolu, yeni.dbVersiyon, yeni.CariAnlasmaUygula, Veri.OsName });
        // Restored because OsName is static and later tests read it.
        Veri.OsName = "WinCE";
    }

    [Fact]
    public void Sunucu_HatadaVarsayilanKomutlarSirayla()
    {
        Veritabani vt = new Veritabani();
        vt.AyarOku();
        Veri.logStr = "[test]";
        // The log goes to a temp file, which is deleted at the end.
        Veri.logFile = Path.Combine(Path.GetTempPath(), "ObtaRioTests.htm");
        DataTable tb = new DataTable();
        // A query on a missing table leaves the table empty and the error in Hata.
        vt.tabloDoldur(ref tb, "SELECT * FROM YOK_TABLO");
        Assert.Equal(0, tb.Rows.Count);
        Assert.Contains("YOK_TABLO", vt.Hata);
        // A NULL result returns the given default, -1.
        Assert.Equal(-1, vt.sqlSayiGetir("SELECT MAX(ID) FROM ULKE WHERE 1=0", -1));
        // The commands run in order, stop at the failure, and are not rolled back: 9901 stays, and
        // 9902 never runs.
        Assert.False(vt.SqlCalistir(new List<string> { "INSERT INTO ULKE (ID,KOD,AD) VALUES (9901,'A','A')", "INSERT INTO YOK_TABLO (ID) VALUES (1)", "INSERT INTO ULKE (ID,KOD,AD) VALUES (9902,'B','B')" }));
        Assert.Equal(new[] { 1, 0 }, new[] { Sunucu("SELECT COUNT(*) FROM ULKE WHERE ID=9901"), Sunucu("SELECT COUNT(*) FROM ULKE WHERE ID=9902") });
        vt.hostName = "127.0.0.1,1";
        Assert.False(vt.baglantiVarmi());
        File.Delete(Veri.logFile);
    }

    [Fact]
    public void Yerel_SatirGuncellemeVeIndexSilme()
    {
        NMain m = Baslat();
        Tablo.sqlIndex i = Veri.VTC.bulTablo("sayim").Indexler[0];
        // The index's delete and create commands must each succeed when run on their own.
        Assert.True(Veri.VTC.sqlCalistir(i.komutDelete));
        Assert.True(Veri.VTC.sqlCalistir(i.komutCreate));
        // A count without a date updates with NULL; a row lacking declared columns updates the ones it has.
        Veri.VTC.sqlCalistir("INSERT INTO sayim (lokasyon,gonderildi) VALUES (1,0)");
        DataTable tb = new DataTable("sayim");
        Veri.VTC.tabloDoldur(ref tb, "SELECT * FROM sayim");
        tb.Rows[0]["aciklama"] = "A";
        Assert.True(Veri.VTC.SqlUpdate(Veri.VTC.bulTablo("sayim").komutUpdate(), tb.Rows[0]));
        tb = new DataTable("sayim");
        Veri.VTC.tabloDoldur(ref tb, "SELECT id,aciklama FROM sayim");
        tb.Rows[0]["aciklama"] = "B";
        // The table holds only id and aciklama, so only aciklama changes, and tarih and lokasyon
        // keep their values.
        Assert.True(Veri.VTC.tableKaydet(tb));
        Assert.Equal(1, Yerel("SELECT COUNT(*) FROM sayim WHERE aciklama='B' AND tarih IS NULL AND lokasyon=1"));
        m.Dispose();
    }
}
