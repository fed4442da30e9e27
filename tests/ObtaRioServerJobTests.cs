// ObtaRio's server jobs A11-A15 (notes/JOBS.md part A) through its forms against the ERP stand-in.
// Each test starts as NMain does (settings pointing at the stand-in, its own data file filled by Veri Al),
// behind the login (the state NLogin.girisYap leaves), and opens the form as NMain's menu handler does.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ObtaRio;
using Xunit;

/// <summary>
/// Runs the handheld program's server-side jobs end to end through its own forms against the ERP
/// server fixture. The constructor rebuilds the static Veri state for each test: settings pointing
/// at the fixture, a temporary document folder, and a freshly named local data file filled by a
/// full transfer. Each test then sets a logged-in user with Giris and opens a form with Ac. It sets
/// private controls and calls private handlers by reflection through Al, Tikla and Oku. Dialog
/// answers are queued beforehand in Ui.Dialogs and Ui.Answers, so their order must match the order
/// in which the form asks. Results are checked in the shown messages (Ui.Messages), the server rows
/// read through erp.Scalar, and the local database. Dispose closes the remaining forms and deletes
/// the data file and the folder.
/// </summary>
public class ObtaRioServerJobTests : IClassFixture<ErpFixture>, IDisposable
{
    readonly ErpFixture erp;
    /// <summary>
    /// A GUID-named folder under the temp path, so the document files written by one test (label
    /// backups, count files) are never seen by another.
    /// </summary>
    readonly string klasor = Path.Combine(Path.GetTempPath(), "or" + Guid.NewGuid().ToString("N"));

    public ObtaRioServerJobTests(ErpFixture erp)
    {
        this.erp = erp;
        Ui.Reset();
        // Veri holds static fields, so every value an earlier test may have changed is assigned
        // again here before the local file is created.
        Veri.logStr = "[start]";
        Veri.VT = new Veritabani();
        Veri.VT.programYolu = klasor;
        // Built with a backslash. A13 reads its Etk*.XML backups from this folder, and A11 checks
        // that no LO7001.XML is left in it.
        Veri.VT.belgeYolu = klasor + "\\Belge";
        Veri.VT.hostName = erp.Host;
        Veri.VT.userId = erp.User;
        Veri.VT.password = erp.Password;
        Veri.VT.catalog = erp.Catalog;
        // A new name for each test instance gives it its own local data file; Dispose deletes that
        // file through Veri.VTC.veriDosyasi.
        Veri.CeDataFile = "SJ" + Guid.NewGuid().ToString("N");
        Veri.VTC = new VeritabaniCE();
        Veri.VTC.veriTabaniKontrol(true);
        Veri.VTC.genelDataKontrol();
        Veri.DsGorunum = null;
        Veri.VTC.GorunumYukle();
        VeriAl();
    }

    public void Dispose()
    {
        // OpenForms is copied with ToList first, because disposing a form removes it from the live
        // collection and enumerating that collection while it changes would throw.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        // The file is deleted before the recursive folder delete. An IOException (for example a
        // file still held open) is swallowed, so cleanup cannot fail a test that already passed.
        try { File.Delete(Veri.VTC.veriDosyasi); Directory.Delete(klasor, true); } catch (IOException) { }
    }

    /// NMain's Veri Al (btnTransfer_Click).
    static void VeriAl()
    {
        Label lb = new Label();
        // transfer_Baslat takes its Label by ref, so a throwaway label is passed.
        new transfer().transfer_Baslat(ref lb);
        // Repeated after the transfer; in the constructor genelDataKontrol first ran on the
        // still-empty file, and Giris reads vKullanici from Veri.dSet afterwards.
        Veri.VTC.genelDataKontrol();
    }

    /// What NLogin.girisYap leaves for the user of that location.
    static void Giris(int lokasyon)
    {
        // Takes the first user whose LOKASYON matches, e.g. Giris(61). If no user has that
        // location, indexing [0] throws, and the test fails before any form opens.
        DataRow r = Veri.dSet.Tables["vKullanici"].Select("LOKASYON=" + lokasyon)[0];
        Veri.kullaniciId = int.Parse(r["ID"].ToString());
        Veri.kullaniciAd = r["AD"].ToString();
        Veri.kullaniciYetkiId = int.Parse(r["AS_YETKI_GRUBU"].ToString());
        Veri.kullaniciLokasyon = lokasyon;
        Veri.kullaniciFiyatAd = int.Parse(r["STOK_FIYAT_AD"].ToString());
        // The label location and label price type start from the user's values. A13 shows that
        // NEtiket then replaces the price type with its saved setting.
        Veri.etiketLokasyon = Veri.kullaniciLokasyon;
        Veri.etiketFiyatAd = Veri.kullaniciFiyatAd;
    }

    /// <summary>
    /// Show runs the form's Load, and DoEvents lets pending messages run before the test touches
    /// any control.
    /// </summary>
    static T Ac<T>(T f) where T : Form { f.Show(); Application.DoEvents(); return f; }
    /// <summary>
    /// GetField sees only private instance fields declared on the form's own class. A wrong name
    /// returns null, and the call then fails with a NullReferenceException.
    /// </summary>
    static T Al<T>(object f, string ad) { return (T)f.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f); }
    /// <summary>
    /// Invokes a private event handler directly, with the form as sender. Any exception the handler
    /// throws arrives wrapped in a TargetInvocationException.
    /// </summary>
    static void Tikla(object f, string ad) { f.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty }); }

    /// A scan: the text typed into the form's barcode box and its enter button pressed.
    static void Oku(Form f, string metin, string buton = "btnEnter_Click")
    {
        // The default button name fits NEtiket and NStokBul; the count and order forms name their
        // handler btEnter_Click, so those tests pass it explicitly.
        Al<TextBox>(f, "txBarkod").Text = metin;
        Tikla(f, buton);
    }

    /// Answers NBox with a text and Tamam.
    static Action<Form> Kutu(string metin)
    {
        // Returned rather than run, so it can wait in Ui.Dialogs until the form opens the NBox it
        // answers.
        return f => { Al<TextBox>(f, "txMetin").Text = metin; Tikla(f, "btnTamam_Click"); };
    }

    /// Answers a picker (NStok, NCari) as its choice does: the id in Veri.btnEkleDeger.
    static Action<Form> Secim(int id)
    {
        // The id is stored before Close, because the calling form reads Veri.btnEkleDeger only
        // after the picker has gone.
        return f => { Veri.btnEkleDeger = id.ToString(); f.Close(); };
    }

    static int Satir(DataTable t, string kolon, object deger)
    {
        // Finds the first row whose column equals the value, quoted so that numeric columns such
        // as ID=4004 also compare. Its position in Rows is used as the grid's CurrentRowIndex,
        // which holds only while the grid shows rows in table order.
        return t.Rows.IndexOf(t.Select(kolon + "='" + deger + "'")[0]);
    }

    /// <summary>
    /// A NULL scalar (DBNull) makes Convert.ToInt32 throw, so the queries used here must return a
    /// value.
    /// </summary>
    int Sayi(string sql) { return Convert.ToInt32(erp.Scalar(sql)); }

    [Fact]
    public void A11_SevkOnay_SayimDevamDuzeltmeVeOnay()
    {
        Giris(62);
        Veri.teraziBayrakAdet = ""; // no counted-label prefix: 13-digit barcodes are read whole
        NLokasyonSevkOnay f = Ac(new NLokasyonSevkOnay());
        Tikla(f, "btnListele_Click");
        DataTable liste = Al<DataTable>(f, "tbListe");
        // Selects slip LS-000001, whose approval row is later looked up as FIS_CIKIS=7001 and
        // whose request row as ISTIHBARAT ID 7001.
        Al<DataGrid>(f, "gridListe").CurrentRowIndex = Satir(liste, "BELGENO", "LS-000001");
        Tikla(f, "btnSec_Click");
        // A quantity followed by "*" counts 24 of that barcode in one scan.
        Oku(f, "24*8690000000011", "btEnter_Click");
        // Scanning 8690000000035 opens a quantity box, and this queued answer gives it 2.
        Ui.Dialogs.Enqueue(Kutu("2"));
        Oku(f, "8690000000035", "btEnter_Click");
        Oku(f, "12345", "btEnter_Click");
        // Answers the "FİŞ ONAYLANAMAZ" question; No means check again, so the slip stays
        // unapproved.
        Ui.Answers.Enqueue(DialogResult.No);
        // With a slip open, this button tries to approve it. The counts are short, so the question
        // answered above appears instead.
        Tikla(f, "btnListele_Click");
        f.Close();
        Assert.Equal(new[] { "12345 Barkodlu ürün fişte bulunamadı", "FİŞ ONAYLANAMAZ ..!\r\nEksik veya Fazla Ürünler Var.\r\nFiş Düzeltmesi Talep Etmek İçin EVET'i,\r\nYeniden Kontrol Etmek İçin HAYIR'ı seçiniz" }, Ui.Messages);
        Assert.Equal(0, Sayi("SELECT COUNT(*) FROM ONAYLANAN_LOKASYON_FISLERI WHERE FIS_CIKIS=7001"));

        f = Ac(new NLokasyonSevkOnay());
        Tikla(f, "btnListele_Click");
        Al<DataGrid>(f, "gridListe").CurrentRowIndex = Satir(Al<DataTable>(f, "tbListe"), "BELGENO", "LS-000001");
        Tikla(f, "btnSec_Click");
        DataTable detay = Al<DataTable>(f, "tbfisDetay");
        // Reopening the slip shows the counts of the first session, kept per detail row: 24 for
        // 011, 2 for 035, and 0 for 042.
        Assert.Equal(new[] { 24m, 2m, 0m }, detay.Rows.Cast<DataRow>().Select(r => (decimal)r["OKUNAN"]));
        Tikla(f, "menuDuzeltmeTalepEt_Click");
        string talep = (string)erp.Scalar("SELECT AD FROM ISTIHBARAT WHERE ID=7001");
        // The correction request lists only the lines that are still short: 011, counted at 24, is
        // absent, while 035 and 042 appear.
        Assert.True(!talep.Contains("8690000000011") && talep.Contains("8690000000035") && talep.Contains("8690000000042"), talep);

        // This answer is for the quantity box opened by the next scan of 035.
        Ui.Dialogs.Enqueue(Kutu("4"));
        Oku(f, "8690000000035", "btEnter_Click");
        Oku(f, "24*8690000000042", "btEnter_Click");
        // With these scans the counts now match the slip, so the same button approves it instead
        // of asking.
        Tikla(f, "btnListele_Click");
        Assert.Equal("Fiş Onaylandı", Ui.Messages.Last());
        Assert.Equal(1, Sayi("SELECT COUNT(*) FROM ONAYLANAN_LOKASYON_FISLERI WHERE FIS_CIKIS=7001"));
        Assert.False(File.Exists(Veri.VT.belgeYolu + "\\LO7001.XML"));
        f = Ac(new NLokasyonSevkOnay());
        Tikla(f, "btnListele_Click");
        // An approved slip no longer appears in the list for this location.
        Assert.Empty(Al<DataTable>(f, "tbListe").Select("ID=7001"));
    }

    [Fact]
    public void A11_ListedenOnayla()
    {
        Giris(61);
        NLokasyonSevkOnay f = Ac(new NLokasyonSevkOnay());
        // PerformClick goes through the button's own Click wiring, unlike Tikla. inputPanel1 is
        // read as object, and its Enabled property is read by reflection.
        Al<Button>(f, "btnKly").PerformClick();
        object klavye = Al<object>(f, "inputPanel1");
        Assert.True((bool)klavye.GetType().GetProperty("Enabled").GetValue(klavye));
        Tikla(f, "btnListele_Click");
        Al<DataGrid>(f, "gridListe").CurrentRowIndex = Satir(Al<DataTable>(f, "tbListe"), "BELGENO", "LS-000002");
        // Approves LS-000002 straight from the list, with nothing counted, and shows only the
        // approval message.
        Tikla(f, "menuOnayla_Click");
        Assert.Equal(new[] { "Fiş Onaylandı" }, Ui.Messages);
        Assert.Equal(1, Sayi("SELECT COUNT(*) FROM ONAYLANAN_LOKASYON_FISLERI WHERE FIS_CIKIS=7002"));
    }

    [Fact]
    public void A12_SiparisKabul_SecilenSiparisTeslimAlinir()
    {
        Giris(61);
        Veri.teraziBayrakAdet = ""; // no counted-label prefix: 13-digit barcodes are read whole
        DataTable siparisler = new DataTable("sipariler");
        // Open orders of customer 202 that have not been converted; the same table is handed to
        // every NSiparisKabul below.
        Veri.VT.tabloDoldur(ref siparisler, "EXEC RAP_SIPARIS_LISTESI @FisTuru=1,@Cariler='202',@Donustu='0'");
        // A first form is built on this table and disposed before the real one, so the second
        // construction receives a table that a form has already used.
        new NSiparisKabul(202, siparisler).Dispose();
        NSiparisKabul f = Ac(new NSiparisKabul(202, siparisler));
        Assert.Equal("tbSiparis", Al<DataTable>(f, "tbSiparis").TableName);
        DataGrid grid = Al<DataGrid>(f, "gridListe");
        grid.CurrentRowIndex = Satir(Al<DataTable>(f, "tbSiparis"), "BELGENO", "SP-000001");
        Tikla(f, "gridListe_DoubleClick");
        Tikla(f, "btnSec_Click");
        DataTable detay = Al<DataTable>(f, "tbSiparisDetay");
        Assert.Equal(new[] { "8690000000011", "2700002" }, detay.Rows.Cast<DataRow>().Select(r => (string)r["BARKOD"]));
        Oku(f, "5*8690000000011", "btEnter_Click");
        Oku(f, "8690000000011", "btEnter_Click");
        Oku(f, "8690000000066", "btEnter_Click");
        // Row 1 is the 2700002 line; its quantity is typed through the menu's box instead of being
        // scanned.
        grid.CurrentRowIndex = 1;
        Ui.Dialogs.Enqueue(Kutu("4"));
        Tikla(f, "menuMiktarGir_Click");
        // Answers the document-number box that saving opens; the saved FIS row is then found by
        // BELGENO 'IRS-1'.
        Ui.Dialogs.Enqueue(Kutu("IRS-1"));
        Tikla(f, "btnListele_Click");
        Assert.Equal(new[] { "8690000000066 Barkodlu ürün fişte bulunamadı", "Kaydedildi...!" }, Ui.Messages);
        DataTable kalan = new DataTable();
        Veri.VT.tabloDoldur(ref kalan, "EXEC RAP_SIPARIS_KALEM_LISTESI @Cariler=202,@FisTuru=1,@Donustu=0");
        // Remaining quantities per open order line for customer 202 after the delivery was saved.
        Assert.Equal(new[] { 94m, 6m, 20m }, kalan.Rows.Cast<DataRow>().Select(r => (decimal)r["KALAN"]));
        Assert.Equal(1, Sayi("SELECT COUNT(*) FROM FIS WHERE BELGENO='IRS-1'"));

        // NMain's Sipariş Kabul for a customer with no open order (NCari answered as its choice does).
        Ui.Dialogs.Enqueue(Secim(204));
        // GetUninitializedObject gives an NMain whose constructor never ran, so no start-up or
        // login happens and only the menu handler runs. The queued Secim(204) answers its NCari.
        Tikla(FormatterServices.GetUninitializedObject(typeof(NMain)), "btSiparisKabul_Click");
        Assert.Equal("Cari Karta Ait Bekleyen Verilen Sipariş Bulunamadı", Ui.Messages.Last());

        // One of the two listed orders chosen after their lines were delivered elsewhere: no lines.
        erp.Sql("UPDATE SIPARIS_DETAY SET TESLIM_MIKTAR=MIKTAR WHERE SIPARIS IN (8001,8002)");
        f = Ac(new NSiparisKabul(202, siparisler));
        Al<DataGrid>(f, "gridListe").CurrentRowIndex = Satir(Al<DataTable>(f, "tbSiparis"), "BELGENO", "SP-000002");
        Tikla(f, "gridListe_DoubleClick");
        Tikla(f, "btnSec_Click");
        Assert.Equal(0, Al<DataTable>(f, "tbSiparisDetay").Rows.Count);
    }

    [Fact]
    public void A13_Etiket_EkleVarsayilanDegisenGonderSil()
    {
        Giris(61);
        // The server price of 4006 changes to 130, and a change-log row dated inside the range set
        // below lets btnDegisenGetir find it.
        erp.Sql("UPDATE STOK_STOK_BIRIM_FIYAT SET FIYAT=130 WHERE ID=4006");
        erp.Sql("INSERT INTO SEQUNCES_DEGISIKLIK (KOD_PC,SEQUNCES,KULLANICI,ISLEM,TARIH,TABLO) VALUES (1,4006,211,2,'2030-01-02 10:00:00','STOK_STOK_BIRIM_FIYAT')");
        NEtiket f = Ac(new NEtiket());
        // Index 1 is the second price type; saving makes it the label price type that NEtiket
        // shows the next time it opens.
        Al<ComboBox>(f, "cmbEtiketFiyat").SelectedIndex = 1;
        Tikla(f, "btnEtiketAyarKaydet_Click");
        f.Close();
        // Logging in again resets Veri.etiketFiyatAd to the user's own price type. The asserts
        // then show the saved choice (102, TOPTAN) being used.
        Giris(61);
        f = Ac(new NEtiket());
        Assert.Equal(102, Veri.etiketFiyatAd);
        Assert.Equal("TOPTAN", Al<ComboBox>(f, "cmbEtiketFiyat").Text);

        Oku(f, "3*8690000000035");
        // The picker returns stock 1005, which adds its barcode 8690000000066 with one label.
        Ui.Dialogs.Enqueue(Secim(1005));
        Tikla(f, "btnStok_Click");
        // An unknown barcode adds nothing and gives the "Barkod Bulunamadı" message.
        Oku(f, "999");
        Al<DateTimePicker>(f, "dtTarih1").Value = new DateTime(2030, 1, 2);
        Al<DateTimePicker>(f, "dtTarih2").Value = new DateTime(2030, 1, 3);
        Tikla(f, "btnDegisenGetir_Click");
        DataTable etiket = Al<DataTable>(f, "tbEtiket");
        // Each row is shown as barcode:count:price. The changed-price search adds a second,
        // one-label row for 035 at the new price of 130.
        Assert.Equal(new[] { "8690000000035:3:144", "8690000000066:1:171.7", "8690000000035:1:130" }, etiket.Rows.Cast<DataRow>().Select(r => r["barkod"] + ":" + r["etiketAdet"] + ":" + Convert.ToDecimal(r["fiyat"]).ToString("0.##")));
        DataSet yedek = new DataSet();
        // The newest Etk*.XML in the document folder is a backup of all three label rows.
        yedek.ReadXml(Directory.GetFiles(Veri.VT.belgeYolu, "Etk*.XML").OrderBy(File.GetLastWriteTime).Last());
        Assert.Equal(3, yedek.Tables["etiket"].Rows.Count);

        int sunucuda = Sayi("SELECT COUNT(*) FROM ETIKET");
        Tikla(f, "btnGonder_Click");
        Assert.Equal(sunucuda + 3, Sayi("SELECT COUNT(*) FROM ETIKET"));
        // Sending copies the three rows to the server ETIKET table and marks them as sent in the
        // local etiket table.
        Assert.Equal(3, Veri.VTC.sqlInt32("SELECT COUNT(*) FROM etiket WHERE gonderildi=1", 0));
        Ui.Answers.Enqueue(DialogResult.Yes);
        Tikla(f, "cmenuTumSil_Click");
        // The default of -1 makes a failed local count give a nonzero sum, so 0 here means both
        // the grid table and the local table are empty.
        Assert.Equal(0, etiket.Rows.Count + Veri.VTC.sqlInt32("SELECT COUNT(*) FROM etiket", -1));
        Assert.Equal(new[] { "Barkod Bulunamadı", "Etiketler Gönderildi", "Tüm Satırlar Silinsinmi?" }, Ui.Messages);
    }

    [Fact]
    public void A14_StokBul_BarkodListeVeSunucu()
    {
        Giris(61);
        // Only the server price changes, so the unconnected lookup below still shows the local
        // 150.
        erp.Sql("UPDATE STOK_STOK_BIRIM_FIYAT SET FIYAT=160 WHERE ID=4005");
        NStokBul f = Ac(new NStokBul());
        Oku(f, "8690000000035");
        Assert.Equal("DETERJAN 3 KG", Al<Label>(f, "lbStokAD").Text);
        Assert.Contains("ADET | PERAKENDE : 150.00 [D]", Al<Label>(f, "lbFiyatlar").Text);
        // Before btnBaglan the form reads local data only and lists no depots.
        Assert.Contains("Bağlantı Yok", Al<Label>(f, "lbDepolar").Text);
        Oku(f, "123");
        Assert.StartsWith("Barkod Bulunamadı", Al<Label>(f, "lbStokBilgi").Text);
        // After connecting, lookups come from the server: the new price of 160 and the stock per
        // depot.
        Tikla(f, "btnBaglan_Click");
        Ui.Dialogs.Enqueue(Secim(1003));
        Tikla(f, "btnStok_Click");
        Assert.Equal("DETERJAN 3 KG", Al<Label>(f, "lbStokAD").Text);
        Assert.Contains("ADET | PERAKENDE : 160.00 [D]", Al<Label>(f, "lbFiyatlar").Text);
        Assert.Contains("MERKEZ DEPO : 40", Al<Label>(f, "lbDepolar").Text);
        Assert.Contains("ŞUBE 1 : 6", Al<Label>(f, "lbDepolar").Text);
    }

    [Fact]
    public void A15_StokBilgiDegistir_SunucudaVeVeriAlda()
    {
        Giris(61);
        NStokBilgiDegistir f = Ac(new NStokBilgiDegistir(Veri.VTC.barkodBulAlis("2700002")));
        // The highest change-log ID before any edit, so the query further down reads only the rows
        // this test adds.
        int log = Sayi("SELECT MAX(ID) FROM SEQUNCES_DEGISIKLIK");
        Al<ComboBox>(f, "cmMensei").SelectedValue = 143;
        Tikla(f, "btnMenseiDegistir_Click");
        Assert.Equal(143, Sayi("SELECT ULKE FROM STOK WHERE ID=1002"));
        Ui.Dialogs.Enqueue(Kutu("almanya"));
        // "almanya" matches existing country 142 and adds no ULKE row. "Fransa" below is new, so
        // it becomes the only ULKE insert (ISLEM 1) in the change log.
        Tikla(f, "btnMenseiEkle_Click");
        Assert.Equal(142, Sayi("SELECT ULKE FROM STOK WHERE ID=1002"));
        Ui.Dialogs.Enqueue(Kutu("Fransa"));
        Tikla(f, "btnMenseiEkle_Click");
        int fransa = Sayi("SELECT ID FROM ULKE WHERE AD='Fransa'");
        Assert.Equal(fransa, Sayi("SELECT ULKE FROM STOK WHERE ID=1002"));
        Al<TextBox>(f, "txEtiketBolen").Text = "5";
        Al<ComboBox>(f, "cmEBirim").SelectedValue = 151;
        Tikla(f, "btnEtiketDegis_Click");
        Assert.Equal(5, Sayi("SELECT FK_ETIKET_BOLENI FROM STOK_STOK_BIRIM WHERE ID=2002"));
        Assert.Equal(151, Sayi("SELECT FK_ETIKET_BIRIM_ADI FROM STOK_STOK_BIRIM WHERE ID=2002"));
        DataGrid grid = Al<DataGrid>(f, "gridFiyat");
        // The handler is called directly after setting the row, so the form loads price row 4004
        // into its edit fields.
        grid.CurrentRowIndex = Satir(Al<DataTable>(f, "tbFiyat"), "ID", 4004);
        Tikla(f, "gridFiyat_CurrentCellChanged");
        Al<TextBox>(f, "txSatFiyat").Text = "175.5";
        // Answers the "Fiyat Değişsin mi?" question.
        Ui.Answers.Enqueue(DialogResult.Yes);
        Tikla(f, "btFiyatDegis_Click");
        Assert.Equal(175.5m, Convert.ToDecimal(erp.Scalar("SELECT FIYAT FROM STOK_STOK_BIRIM_FIYAT WHERE ID=4004")));
        Assert.Equal(new[] { "Ürün Menşei İTALYA olarak değişti", "Ürün Menşei almanya olarak değişti", "Ürün Menşei Fransa olarak değişti", "Ayar Kaydedildi.", "Fiyat Değişsin mi?", "Fiyat Değişti" }, Ui.Messages);
        DataTable degisiklik = new DataTable();
        Veri.VT.tabloDoldur(ref degisiklik, "SELECT TABLO,SEQUNCES,ISLEM FROM SEQUNCES_DEGISIKLIK WHERE ID>" + log);
        // The rows are sorted ordinally because only their set matters. The three STOK updates are
        // the three origin changes.
        Assert.Equal(new[] { "STOK:1002:2", "STOK:1002:2", "STOK:1002:2", "STOK_STOK_BIRIM:2002:2", "STOK_STOK_BIRIM_FIYAT:4004:2", "ULKE:" + fransa + ":1" },
            degisiklik.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1] + ":" + r[2]).OrderBy(x => x, StringComparer.Ordinal));

        // A second transfer takes the server edits into the local stok and stokStokBirimFiyat
        // tables.
        VeriAl();
        Assert.Equal(fransa, Veri.VTC.sqlInt32("SELECT ULKE FROM stok WHERE ID=1002", 0));
        Assert.Equal(1, Veri.VTC.sqlInt32("SELECT COUNT(*) FROM stokStokBirimFiyat WHERE ID=4004 AND FIYAT=175.5", 0));

        // From a unit with a label unit (2004) to one without (2005): 2005 keeps none.
        f = Ac(new NStokBilgiDegistir(Veri.VTC.barkodBulAlis("8690000000042")));
        Al<ComboBox>(f, "cmbBirim").SelectedValue = 2005;
        Tikla(f, "btnEtiketDegis_Click");
        Assert.Equal(0, Sayi("SELECT ISNULL(FK_ETIKET_BIRIM_ADI,0) FROM STOK_STOK_BIRIM WHERE ID=2005"));

        // A stock card made on the handheld has no unit rows on the server.
        foreach (string sql in new[] { "INSERT INTO stok (ID,AD,STOK_VERGI,AKTIF) VALUES (-1,'YENİ ÜRÜN',91,1)",
            "INSERT INTO stokStokBirim (ID,STOK,STOK_BIRIM,CARPAN,VARSAYILAN) VALUES (-1,-1,111,1,1)", "INSERT INTO stokBarkod (ID,STOK_STOK_BIRIM,BARKOD) VALUES (-1,-1,'8699990000024')" })
            Assert.True(Veri.VTC.sqlCalistir(sql), sql);
        f = Ac(new NStokBilgiDegistir(Veri.VTC.barkodBulAlis("8699990000024")));
        // The unit box has nothing to select, so it stays at -1.
        Assert.Equal(-1, Al<ComboBox>(f, "cmbBirim").SelectedIndex);
    }
}
