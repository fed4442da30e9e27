// ObtaRio's documents A5-A10, A16, A17 (notes/JOBS.md part A) through its forms against the ERP stand-in.
// Each test starts as NMain does (settings pointing at the stand-in, its own data file filled by Veri Al),
// behind the login (the state NLogin.girisYap leaves for AHMET YILMAZ at MERKEZ DEPO), and opens the form
// modally as NMain's menu handler does; the steps then run inside the form's own message loop.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObtaRio;
using Xunit;

/// <summary>
/// Shares one ErpFixture server across all tests in the class, while the constructor gives each
/// test its own temporary folder, data file and login state. Dispose closes any forms still open
/// and deletes the folder, because xunit creates a new instance for every test.
/// </summary>
public class ObtaRioDocumentTests : IClassFixture<ErpFixture>, IDisposable
{
    readonly ErpFixture erp;
    /// <summary>
    /// A new Guid per instance keeps one test's documents, backup XML and Gorunum.XML away from any
    /// other test's.
    /// </summary>
    readonly string klasor = Path.Combine(Path.GetTempPath(), "od" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Keeps the first exception thrown by queued steps. It is static because the steps run later
    /// inside a modal form, where no test instance is at hand. Goster clears it before showing a
    /// form and rethrows it once ShowDialog returns.
    /// </summary>
    static Exception hata;

    public ObtaRioDocumentTests(ErpFixture erp)
    {
        this.erp = erp;
        Ui.Reset();
        Veri.logStr = "[start]";
        Veri.stokKontrol = false;
        // The program's settings point at the fixture's server and credentials, and at local paths
        // under the test folder. A7 later looks in belgeYolu for the count's XML backup.
        Veri.VT = new Veritabani { programYolu = klasor, belgeYolu = klasor + "\\Belge", hostName = erp.Host, userId = erp.User, password = erp.Password, catalog = erp.Catalog };
        // Each test gets its own data file name, so the file that Dispose deletes through
        // veriDosyasi is never one another test uses.
        Veri.CeDataFile = "OD" + Guid.NewGuid().ToString("N");
        Veri.VTC = new VeritabaniCE();
        Veri.GorunumFile = klasor + "\\Gorunum.XML";
        Veri.VTC.veriTabaniKontrol(true);
        Veri.VTC.genelDataKontrol();
        // Clearing DsGorunum before GorunumYukle makes the layouts load from this test's new
        // Gorunum.XML path. A17 uses the same pair of calls to act as a restart.
        Veri.DsGorunum = null;
        Veri.VTC.GorunumYukle();
        Label lb = new Label();
        // The transfer fills the local data from the server. It needs a Label by ref, so a
        // throwaway one is passed.
        new transfer().transfer_Baslat(ref lb);
        // Runs again after the transfer and before vKullanici is read, so the user row below is
        // looked up among the transferred data.
        Veri.VTC.genelDataKontrol();
        // If user 211 was not transferred, the Select returns no rows and [0] throws, so every
        // test fails in the constructor instead of later with a confusing error.
        DataRow r = Veri.dSet.Tables["vKullanici"].Select("ID=211")[0];
        Veri.kullaniciId = 211;
        Veri.kullaniciAd = r["AD"].ToString();
        Veri.kullaniciYetkiId = int.Parse(r["AS_YETKI_GRUBU"].ToString());
        Veri.kullaniciLokasyon = int.Parse(r["LOKASYON"].ToString());
        Veri.kullaniciFiyatAd = int.Parse(r["STOK_FIYAT_AD"].ToString());
    }

    public void Dispose()
    {
        // ToList takes a copy first, because disposing a form removes it from
        // Application.OpenForms while the loop is still walking it.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        // Both deletions share one try. If the file is locked, the IOException also skips the
        // folder deletion and leaves files in temp, but the test does not fail.
        try { File.Delete(Veri.VTC.veriDosyasi); Directory.Delete(klasor, true); } catch (IOException) { }
    }

    /// <summary>
    /// Reads a private instance field of the form's own runtime type by its designer name. A
    /// misspelled name gives a null FieldInfo and a NullReferenceException.
    /// </summary>
    static T Al<T>(object f, string ad) { return (T)f.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f); }
    /// <summary>
    /// Takes the first non-public method with this name and argument count, so two overloads with
    /// the same count cannot be told apart. Exceptions come back wrapped in
    /// TargetInvocationException.
    /// </summary>
    static void Cagir(object f, string ad, params object[] a) { f.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).First(m => m.Name == ad && m.GetParameters().Length == a.Length).Invoke(f, a); }
    /// <summary>
    /// Calls an event handler directly, with the form as sender, instead of sending a real click.
    /// </summary>
    static void Tikla(object f, string ad) { Cagir(f, ad, f, EventArgs.Empty); }
    static void Yaz(object f, string ad, string metin) { Al<Control>(f, ad).Text = metin; }
    /// <summary>
    /// A scan means putting the text in txBarkod and then running the enter handler. NSayim passes
    /// its own handler, btnBarkodEkle_Click.
    /// </summary>
    static void Oku(Form f, string barkod, string buton = "btnEnter_Click") { Yaz(f, "txBarkod", barkod); Tikla(f, buton); }
    /// <summary>
    /// Answers are used in the order they are queued. A Yes must therefore be queued before the
    /// action that asks; A5 queues No and then Yes for two questions in a row.
    /// </summary>
    static void Evet() { Ui.Answers.Enqueue(DialogResult.Yes); }
    static string[] Satirlar(string sql)
    {
        DataTable t = new DataTable();
        Veri.VTC.tabloDoldur(ref t, sql);
        // Decimals go through Veri.decimaltoStr so the expected strings such as 37.62 do not
        // depend on the stored scale. A DBNull prints as empty, which is why A5's line for 1002
        // shows "||" for its discount.
        return t.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v => v is decimal ? Veri.decimaltoStr((decimal)v) : v.ToString()))).ToArray();
    }
    /// <summary>
    /// Asks the server directly through the fixture, without the program, to see what a send really
    /// stored.
    /// </summary>
    int Sunucu(string sql) { return Convert.ToInt32(erp.Scalar(sql)); }

    /// The next modal form runs these steps inside its own message loop (so the message boxes and forms they
    /// open are answered too); the form is closed afterwards unless the steps closed it.
    static void Sonra<T>(Action<T> adimlar) where T : Form
    {
        // BeginInvoke posts the steps to the form's own thread, so they start only after
        // ShowDialog's loop is pumping. A step that opens another form blocks until that form
        // closes. The Sonra calls inside a step must be made in the order the nested forms will
        // open.
        Ui.Dialogs.Enqueue(f => f.BeginInvoke((Action)(() =>
        {
            // Only the first exception is kept, so a failure in an inner form is not hidden by
            // what then goes wrong in the outer one. Dispose ends the modal loop so Goster
            // returns.
            try { adimlar((T)f); if (f.Visible) f.Close(); }
            catch (Exception e) { hata = hata ?? e; f.Dispose(); }
        })));
    }

    static void Goster(Form f)
    {
        hata = null;
        f.ShowDialog();
        // Wraps the caught exception with the form's Name as the message, so an assertion that
        // failed inside the form fails the test.
        if (hata != null) throw new Exception(f.Name, hata);
    }

    static void Ekle(NFisDetay d) { Cagir(d, "Ekle"); }
    /// <summary>
    /// Returns steps for the detail form: type a quantity, then confirm the line.
    /// </summary>
    static Action<NFisDetay> Miktar(string miktar) { return d => { Yaz(d, "txMiktar", miktar); Ekle(d); }; }
    static Action<NBox> Kutu(string metin) { return b => { Yaz(b, "txMetin", metin); Tikla(b, "btnTamam_Click"); }; }
    static Action<NStok> Stok(int kategori, string aranan)
    {
        // In the stock search, picks the category by index, types the search text, lists, and adds
        // the listed result.
        return s => { Al<ComboBox>(s, "cmbCategory").SelectedIndex = kategori; Yaz(s, "cmbSecim", aranan); Cagir(s, "Listele"); Tikla(s, "btnEkle_Click"); };
    }

    [Fact]
    public void A5_AlisVeSatisBelgesi_BarkodListeDuzeltSilToplam()
    {
        NFis alis = new NFis(0, 1);
        Sonra<NFis>(f =>
        {
            // Scanned before any document number is typed. The test expects "Belge No
            // Girmelisiniz" as the first message and queues no detail form for this scan.
            Oku(f, "8690000000011");
            Yaz(f, "txBelgeNo", "A-1");
            // The detail form opened by the next scan takes quantity 2, which gives the 1001 line
            // of 2 × 20 = 40.
            Sonra(Miktar("2"));
            Oku(f, "8690000000011");
            Sonra<NFisDetay>(Ekle);
            // The 3* prefix sets the quantity; the 1003 line is expected with quantity 3.
            Oku(f, "3*8690000000035");
            Sonra<NFisDetay>(Ekle);
            Oku(f, "2700002012507");
            Sonra(Stok(3, "çay"));
            Sonra<NFisDetay>(Ekle);
            // The search form and then the detail form open from this button, in the order queued
            // just above. The result is a fourth line.
            Tikla(f, "btnStok_Click");
            Al<TabControl>(f, "Tablar").SelectedIndex = 1;
            DataGrid g = Al<DataGrid>(f, "gridHareket");
            // Every column style of the grid must map to a column of its DataTable; a failure
            // names the mapping.
            Assert.All(g.TableStyles[0].GridColumnStyles.Cast<DataGridColumnStyle>(), k => Assert.True(((DataTable)g.DataSource).Columns.Contains(k.MappingName), k.MappingName));
            g.CurrentRowIndex = 0;
            Sonra<NFisDetay>(d => { Yaz(d, "txIskonto", "10+5"); Ekle(d); });
            Tikla(f, "btnDegis_Click");
            // The fourth line, added from the search, is deleted after a Yes. So only 1001, 1003
            // and 1002 are expected to remain.
            g.CurrentRowIndex = 3;
            Evet();
            Tikla(f, "btnSatirSil_Click");
        });
        Goster(alis);
        // After the form has closed, the private fisNo still holds the saved document's id.
        int no = Al<int>(alis, "fisNo");
        // Purchase price (SON_ALIS_FIYAT) per line, the stock's purchase discount 5 kept, 10+5 is 14.5 %.
        Assert.Equal(new[] { "1001|2|20|40|10+5|14.5|10|37.62", "1003|3|100|300|5|5|20|342", "1002|1.25|150|187.5||0|10|206.25" },
            Satirlar("SELECT stok,miktar,fiyat,tutar,iskonto,iskontoHesap,kdvOran,netTutar FROM fisDetay WHERE fis=" + no));
        // Worked: the line totals 40 + 300 + 187.5 = 527.5, less the discounts 5.8 + 15 = 20.8,
        // give 506.7. VAT is 3.42 + 57 + 18.75 = 79.17, and 506.7 + 79.17 = 585.87.
        Assert.Equal(new[] { "A-1|506.7|20.8|79.17|585.87" }, Satirlar("SELECT belgeNo,satirToplam,satirIskontoToplam,kdvToplam,genelToplam FROM fis WHERE id=" + no));
        // Messages holds exactly these two, in this order: the refused first scan and the delete
        // question.
        Assert.Equal(new[] { "Belge No Girmelisiniz....!", "Seçilen Satır Silinsinmi?" }, Ui.Messages);

        // A sale: list prices with VAT included and a document discount; then an empty document removed on close.
        NFis satis = new NFis(0, 2);
        Sonra<NFis>(f =>
        {
            Sonra<NFisDetay>(Ekle);
            // Scanning this barcode gives a line that keeps it as koliBarkodu, with multiplier 12
            // and the unit barcode ending in 042, as the assertion below expects.
            Oku(f, "8690000000059");
            Sonra<NFisDetay>(Ekle);
            Oku(f, "2*8690000000011");
            // The box line opened again and confirmed keeps its price in its own unit.
            Al<TabControl>(f, "Tablar").SelectedIndex = 1;
            Al<DataGrid>(f, "gridHareket").CurrentRowIndex = 0;
            Sonra<NFisDetay>(Ekle);
            Tikla(f, "btnDegis_Click");
            // The document discount is typed last, after all lines exist.
            Yaz(f, "txAltIsk", "5");
        });
        Goster(satis);
        Assert.Equal(new[] { "2|8690000000042|8690000000059|12|1|55|5", "2|8690000000011||1|2|50|5" },
            Satirlar("SELECT fis,barkod,koliBarkodu,carpan,miktar,netTutar,iskontoHesap FROM fisDetay WHERE fis=" + Al<int>(satis, "fisNo")));
        Assert.Equal(new[] { "99.75" }, Satirlar("SELECT genelToplam FROM fis WHERE id=2"));
        // Two answers for the next form: No to the question raised by the unknown barcode 1111,
        // then Yes to the question on closing.
        Ui.Answers.Enqueue(DialogResult.No);
        Evet();
        Sonra<NFis>(f => { Oku(f, "1111"); Tikla(f, "btnKapat_Click"); });
        Goster(new NFis(0, 2));
        // Only ids 1 and 2 remain, so the third, empty document was not kept.
        Assert.Equal(new[] { "1", "2" }, Satirlar("SELECT id FROM fis"));
        // A sent document opens read-only; with no counted-label prefix set, a 13-digit barcode of a stock with no VAT
        // row is read whole and scans with VAT 0; with no accounts the form opens captioned Kapat.
        Veri.VTC.sqlCalistir("UPDATE fis SET gonderildi=1 WHERE id=1");
        Sonra<NFis>(f => Assert.False(Al<Button>(f, "btnDegis").Enabled || Al<Button>(f, "btnTemizle").Enabled));
        Goster(new NFis(1, 1));
        Veri.VTC.sqlCalistir("UPDATE stok SET STOK_VERGI=NULL WHERE ID=1005");
        Veri.teraziBayrakAdet = "";
        Sonra<NFis>(f => { Sonra<NFisDetay>(Ekle); Oku(f, "8690000000066"); });
        Goster(new NFis(0, 2));
        // MAX(id) picks the document just saved by this form.
        Assert.Equal(new[] { "1005|0" }, Satirlar("SELECT stok,kdvOran FROM fisDetay WHERE fis=(SELECT MAX(id) FROM fis)"));
        Veri.VTC.sqlCalistir("DELETE FROM cari");
        Sonra<NFis>(f => Assert.Equal("Kapat", f.Text));
        Goster(new NFis(0, 2));
        Assert.Equal("Cari Kart tablosu transfer yapmalısınız", Ui.Messages.Last());
        // No steps are queued here, so the form must end its own modal loop after the not-found
        // message, or ShowDialog would not return.
        Goster(new NFis(9, 1));
        Assert.Equal("Belge Bulunamadı...\r\nTablo : Fis\r\nID=9", Ui.Messages.Last());
    }

    [Fact]
    public void A6_BilinmeyenBarkod_YeniStokKartiVeTekrarOkuma()
    {
        Sonra<NFis>(f =>
        {
            Evet();
            // The card form opens before the detail form, so it is queued first. The first save,
            // with no name, is refused; the second save, after a name is typed, stores the card.
            Sonra<NStokKart>(k => { Tikla(k, "btnKaydet_Click"); Yaz(k, "txAd", "YENİ ÜRÜN"); Tikla(k, "btnKaydet_Click"); });
            // A typed price of 10 gives the net 12 that the assertion below expects.
            Sonra<NFisDetay>(d => { Yaz(d, "txFiyat", "10"); Ekle(d); });
            Oku(f, "8699990000017");
        });
        Goster(new NFis(0, 2));
        Assert.Equal(new[] { "-1|8699990000017|1|12" }, Satirlar("SELECT stok,barkod,miktar,netTutar FROM fisDetay"));
        // The new stock, its unit row and its barcode all take id -1 locally, since the server has
        // not given them ids yet. A10 sends such a card.
        Assert.Equal(new[] { "-1|YENİ ÜRÜN|91|-1|111|1|True|-1" }, Satirlar("SELECT S.ID,S.AD,S.STOK_VERGI,SSB.ID,SSB.STOK_BIRIM,SSB.CARPAN,SSB.VARSAYILAN,B.ID FROM stok S "
            + "INNER JOIN stokStokBirim SSB ON SSB.STOK=S.ID INNER JOIN stokBarkod B ON B.STOK_STOK_BIRIM=SSB.ID WHERE B.BARKOD='8699990000017'"));
        // From the menu (a double tap): a barcode that a stock already has is refused.
        Sonra<NStokKart>(k => { Yaz(k, "txBarkod", "8690000000011"); Yaz(k, "txAd", "X"); Tikla(k, "btnKaydet_Click"); });
        Goster(new NStokKart());
        Assert.Equal(new[] { "Stok Bulunamadı...!\r\nYeni Stok Kartı Açılsınmı?", "Barkod, Adı, Kdv ve Birim Girilmelidir....!", "Bu Barkod Başka Bir Stokta Kayıtlı....!" }, Ui.Messages);
        // Only one local stock has a negative id, so the card refused for a duplicate barcode was
        // not stored.
        Assert.Equal(new[] { "1" }, Satirlar("SELECT COUNT(*) FROM stok WHERE ID<0"));
    }

    [Fact]
    public void A7_Sayim_SatirlarMiktarSorusuVeXmlYedegi()
    {
        Sonra<NSayim>(f =>
        {
            // Two boxes are queued for the first scan. "abc" is refused with "Geçerli Bir Sayı
            // Girmelisiniz", and the second box gives 4.
            Sonra(Kutu("abc"));
            Sonra(Kutu("4"));
            Oku(f, "8690000000011", "btnBarkodEkle_Click");
            // No box is queued for this scan. The assertion expects stock 1004 with quantity 2 and
            // 24 units in hkMiktarFis.
            Oku(f, "2*8690000000059", "btnBarkodEkle_Click");
            Oku(f, "2700002012507", "btnBarkodEkle_Click");
            Sonra(Stok(1, "8690000000035"));
            Sonra(Kutu("6"));
            Tikla(f, "btnStokEkle_Click");
        });
        Goster(new NSayim(0));
        // Worked for 1004: 2 boxes × 12 = 24 units in hkMiktarFis.
        Assert.Equal(new[] { "1001|4|4", "1004|2|24", "1002|1.25|1.25", "1003|6|6" }, Satirlar("SELECT stok,miktar,hkMiktarFis FROM sayimDetay WHERE sayim=1"));
        // 61 is the location copied from user 211's row in the constructor.
        Assert.Equal(new[] { "61" }, Satirlar("SELECT lokasyon FROM sayim"));
        Assert.Equal(new[] { "Geçerli Bir Sayı Girmelisiniz" }, Ui.Messages);
        DataSet yedek = new DataSet();
        // Single requires exactly one backup file matching the pattern. Its four detail rows match
        // the four lines counted.
        yedek.ReadXml(Directory.GetFiles(Veri.VT.belgeYolu, "Say*MERKEZ DEPO.xml").Single());
        Assert.Equal(4, yedek.Tables["sayimDetay"].Rows.Count);
        // With no counted-label prefix set, a 13-digit barcode is read whole.
        Veri.teraziBayrakAdet = "";
        Sonra<NSayim>(f => Oku(f, "8690000000035", "btnBarkodEkle_Click"));
        Goster(new NSayim(0));
        // The second count takes id 2.
        Assert.Equal(new[] { "1003|1" }, Satirlar("SELECT stok,miktar FROM sayimDetay WHERE sayim=2"));
        Goster(new NSayim(9));
        Assert.Equal("Sayım Fişi Bulunamadı..!\r\nSayım id = 9", Ui.Messages.Last());
    }

    [Fact]
    public void A8_LokasyonTalep_KendiLokasyonuReddiVeSatirlar()
    {
        Sonra<NLokasyonTalep>(f =>
        {
            // Scanned while the combo is still on the user's own location 61. This gives the
            // refusal message, and no box is queued for it.
            Oku(f, "8690000000011");
            Al<ComboBox>(f, "cmbLokasyon").SelectedValue = 62L;
            Sonra(Kutu("5"));
            Oku(f, "8690000000011");
            Oku(f, "3*8690000000035");
            Sonra(Stok(2, "STK-0004"));
            // Picking unit index 1 and quantity 2.5 gives stock 1004 in unit 113 with 2.5 × 12 =
            // 30 units. 2.5m.ToString() uses the current culture's separator, so the typed text
            // parses in that culture.
            Sonra<NBox>(b => { Al<ComboBox>(b, "cmbBirim").SelectedIndex = 1; Kutu(2.5m.ToString())(b); });
            Tikla(f, "btnStok_Click");
        });
        Goster(new NLokasyonTalep(0));
        Assert.Equal(new[] { "61|62|211|False" }, Satirlar("SELECT lokasyon,hangiLokasyon,personel,gonderildi FROM lokasyonTalep"));
        // 1001 has 5 from the box answered on its second scan; 1003 has 3 from its prefix, with no
        // box asked.
        Assert.Equal(new[] { "1001|111|5|5", "1003|111|3|3", "1004|113|2.5|30" }, Satirlar("SELECT stok,stokBirim,miktar,hkMiktar FROM lokasyonTalepDetay"));
        Assert.Equal(new[] { "Kendi Lokasyonunuzdan Talep Yapamazsınız....!" }, Ui.Messages);
        // A sent request keeps its problem lines (a unit the server lacks for the stock; the layout with the bottom
        // bar shows the button); a missing one only says so.
        Veri.VTC.sqlCalistir("UPDATE lokasyonTalepDetay SET stokBirim=113 WHERE stok=1001");
        Veri.VTC.sqlCalistir("UPDATE lokasyonTalep SET gonderildi=1");
        Veri.stokKontrol = true;
        Veri.OsName = "WinCE2";
        Sonra<NLokasyonTalep>(f => { Evet(); Al<Button>(f, "btnTemizle").PerformClick(); });
        // The request is sent, so the Yes and the Temizle click still leave all three lines, as
        // the count below shows.
        Goster(new NLokasyonTalep(1));
        // Puts the layout setting back so the next form opens with the usual layout.
        Veri.OsName = "WinCE";
        Goster(new NLokasyonTalep(9));
        Assert.Equal(new[] { "3" }, Satirlar("SELECT COUNT(*) FROM lokasyonTalepDetay"));
        Assert.Equal("Belge Bulunamadı...\r\nTablo : Fis\r\nID=9", Ui.Messages.Last());
    }

    [Fact]
    public void A9_LokasyonSevk_HedefSecimiSatirlarVeToplam()
    {
        Sonra<NLokasyonSevk>(f =>
        {
            // The first scan, with no location chosen, gives "Lokasyon Seçilemedi". Choosing the
            // own location 61 then gives the second refusal, and no detail form is queued for
            // either.
            Oku(f, "8690000000011");
            Al<ComboBox>(f, "cmbLokasyon").SelectedValue = 61L;
            Oku(f, "8690000000011");
            Al<ComboBox>(f, "cmbLokasyon").SelectedValue = 62L;
            Sonra(Miktar("4"));
            Oku(f, "8690000000011");
            Sonra<NFisDetay>(Ekle);
            Oku(f, "2*8690000000059");
        });
        Goster(new NLokasyonSevk(0, 13));
        // Worked: 88 + 72.72 = 160.72. The 1001 line is 4 × 20 = 80 with 10 % VAT, which is 88.
        Assert.Equal(new[] { "13|61|62|160.72" }, Satirlar("SELECT fisTuru,lokasyon,karsiLokasyon,genelToplam FROM fis"));
        Assert.Equal(new[] { "1001|4|88", "1004|2|72.72" }, Satirlar("SELECT stok,miktar,netTutar FROM fisDetay"));
        Assert.Equal(new[] { "Lokasyon Seçilemedi....!", "Kendi Lokasyonunuza Çıkış Yapamazsınız....!" }, Ui.Messages);
        // A stock without a VAT rate goes in at 0; a header edit of the first document leaves the second one's
        // line where it is; a sent document keeps its problem lines; a missing one only says so.
        Veri.VTC.sqlCalistir("UPDATE stok SET STOK_VERGI=NULL WHERE ID=1003");
        Sonra<NLokasyonSevk>(f => { Al<ComboBox>(f, "cmbLokasyon").SelectedValue = 62L; Sonra<NFisDetay>(Ekle); Oku(f, "8690000000035"); });
        Goster(new NLokasyonSevk(0, 13));
        Sonra<NLokasyonSevk>(f => Yaz(f, "txBelgeNo", "LS-1"));
        // Opens document 1 only to change its document number. The line of document 2 must keep
        // fis=2.
        Goster(new NLokasyonSevk(1, 13));
        Assert.Equal(new[] { "1|1001|10", "1|1004|1", "2|1003|0" }, Satirlar("SELECT fis,stok,kdvOran FROM fisDetay"));
        Veri.VTC.sqlCalistir("UPDATE fisDetay SET stokBirim=113 WHERE fis=2");
        Veri.VTC.sqlCalistir("UPDATE fis SET gonderildi=1 WHERE id=2");
        Veri.stokKontrol = true;
        Sonra<NLokasyonSevk>(f => { Evet(); Al<Button>(f, "btnTemizle").PerformClick(); });
        // Document 2 is sent, so the Yes and the Temizle click leave its line in place.
        Goster(new NLokasyonSevk(2, 13));
        Goster(new NLokasyonSevk(9, 13));
        Assert.Equal(new[] { "3" }, Satirlar("SELECT COUNT(*) FROM fisDetay"));
        Assert.Equal("Belge Bulunamadı...\r\nTablo : Fis\r\nID=9", Ui.Messages.Last());
    }

    static DataTable Liste(NListe l) { return Al<DataTable>(l, "tbListe"); }
    static void Sec(NListe l, string cins) { Al<DataGrid>(l, "gridListe").CurrentRowIndex = Liste(l).Rows.IndexOf(Liste(l).Select("Cins='" + cins + "'")[0]); }
    static void Listele(NListe l, long tur, int gonderim)
    {
        Al<ComboBox>(l, "cmbIslem").SelectedValue = tur;
        Al<ComboBox>(l, "cmbGonderim").SelectedIndex = gonderim;
        Tikla(l, "btnListe_Click");
    }

    [Fact]
    public void A10_IslemListesi_SuzDuzenleKontrolSilGonder()
    {
        // Documents as the forms leave them: a purchase and a shipment, a count and two requests; the purchase
        // and the count hold a new stock card (negative ids) that the server does not know yet.
        string simdi = "'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
        string fis = "INSERT INTO fis (fisTuru,lokasyon,cari,belgeNo,fisTarihi,vade,gonderildi,karsiLokasyon) VALUES ";
        string detay = "INSERT INTO fisDetay (fis,stok,stokBirim,barkod,carpan,miktar,tutar,iskontoHesap,kdvOran) VALUES ";
        string sayim = "INSERT INTO sayimDetay (sayim,stok,barkod,stokBirim,carpan,hkMiktarFis,miktar) VALUES ";
        string talep = "INSERT INTO lokasyonTalep (lokasyon,hangiLokasyon,tarih,personel,aciklama,aktif,gonderildi) VALUES (61,62," + simdi + ",211,'',1,0)";
        foreach (string sql in new[] { fis + "(1,61,201,'A-1'," + simdi + "," + simdi + ",0,61)", fis + "(13,61,201,'LS-1'," + simdi + "," + simdi + ",0,62)",
            detay + "(1,1001,111,'8690000000011',1,1,20,0,10)", detay + "(1,-1,111,'8699990000024',1,1,0,0,20)", detay + "(2,1003,111,'8690000000035',1,2,0,0,20)",
            "INSERT INTO stok (ID,AD,STOK_VERGI,AKTIF) VALUES (-1,'YENİ ÜRÜN',91,1)", "INSERT INTO stokStokBirim (ID,STOK,STOK_BIRIM,CARPAN,VARSAYILAN) VALUES (-1,-1,111,1,1)",
            "INSERT INTO stokBarkod (ID,STOK_STOK_BIRIM,BARKOD) VALUES (-1,-1,'8699990000024')", "INSERT INTO sayim (lokasyon,tarih,fis,gonderildi) VALUES (61," + simdi + ",0,0)",
            sayim + "(1,-1,'8699990000024',111,1,3,3)", sayim + "(1,1001,'8690000000011',111,1,1,1)", talep, talep,
            "INSERT INTO lokasyonTalepDetay (lokasyonTalep,stok,stokBirim,miktar) VALUES (1,1005,111,4)", "INSERT INTO lokasyonTalepDetay (lokasyonTalep,stok,stokBirim,miktar) VALUES (2,1004,111,4)" })
            Assert.True(Veri.VTC.sqlCalistir(sql), sql);
        NListe l = new NListe();
        Sonra<NListe>(f =>
        {
            // It opens on all types.
            Tikla(l, "btnListe_Click");
            // Rows are identified by Cins plus fisTuru: two requests show as L1000 and the count
            // as S17.
            Assert.Equal(new[] { "F1", "F13", "L1000", "L1000", "S17" }, Liste(l).Rows.Cast<DataRow>().Select(r => r["Cins"].ToString() + r["fisTuru"]).OrderBy(s => s));
            Listele(l, 17, 0);
            Assert.Equal(new object[] { "S" }, Liste(l).Rows.Cast<DataRow>().Select(r => r["Cins"]));
            Listele(l, 1000, 2);
            Assert.Equal(new object[] { "L", "L" }, Liste(l).Rows.Cast<DataRow>().Select(r => r["Cins"]));
            // Both dates are set to tomorrow, so today's documents fall outside the range and the
            // list must be empty.
            Al<DateTimePicker>(l, "LTarih1").Value = Al<DateTimePicker>(l, "LTarih2").Value = DateTime.Today.AddDays(1);
            Listele(l, 0, 2);
            Assert.Equal(0, Liste(l).Rows.Count);
            Al<DateTimePicker>(l, "LTarih1").Value = Al<DateTimePicker>(l, "LTarih2").Value = DateTime.Today;
            Listele(l, 0, 0);
            string acilan = "";
            for (int i = 0; i < Liste(l).Rows.Count; i++)
            {
                Al<DataGrid>(l, "gridListe").CurrentRowIndex = i;
                // Each opened form records its Name and then closes. The two L rows both open
                // NLokasyonTalep, which is why Distinct is applied below.
                Sonra<Form>(d => acilan += "," + d.Name);
                Tikla(l, "menuDuzenle_Click");
            }
            // Skip(1) drops the empty piece left by the leading comma.
            Assert.Equal("NFis,NLokasyonSevk,NLokasyonTalep,NSayim", string.Join(",", acilan.Split(',').Skip(1).Distinct().OrderBy(s => s)));
            // Kontrol Et marks the lines whose stock the server does not know; Problemli Satırları Sil removes them.
            foreach (string cins in new[] { "S", "F" })
            {
                Sec(l, cins);
                Evet();
                Sonra<Form>(d => Tikla(d, "btnTemizle_Click"));
                // For the count and then the purchase: select the row, answer Yes, and the form
                // the check opens runs its Temizle handler.
                Tikla(l, "menuItem2_Click");
            }
            // Only the 1001 lines are left, so the lines with stock -1 were removed from both
            // documents.
            Assert.Equal(new[] { "1001", "1001" }, Satirlar("SELECT stok FROM sayimDetay UNION ALL SELECT stok FROM fisDetay WHERE fis=1"));
            // Select(...)[0] takes the first L row in table order. The assertion shows that
            // request 1, with 1005, is the one deleted.
            Sec(l, "L");
            Evet();
            Tikla(l, "menuSil_Click");
            Assert.Equal(new[] { "1004" }, Satirlar("SELECT stok FROM lokasyonTalepDetay"));
            // The -1 count line is put back, so the send below has a new stock card to send first.
            Veri.VTC.sqlCalistir(sayim + "(1,-1,'8699990000024',111,1,3,3)");
            Listele(l, 0, 0);
            Sec(l, "S");
            Tikla(l, "menuGonder_Click");
            Tikla(l, "menuTumGonder_Click");
            Listele(l, 0, 1);
            // After both sends, four rows appear when listed with this sending filter.
            Assert.Equal(4, Liste(l).Rows.Count);
            Sec(l, "F");
            // A sent purchase opens with its barcode box disabled.
            Sonra<NFis>(d => Assert.False(Al<TextBox>(d, "txBarkod").Enabled));
            Tikla(l, "menuDuzenle_Click");
            Evet();
            Tikla(l, "menuGonderilmisSil_Click");
        });
        Goster(l);
        // The new stock card went first (YENI_STOK_KARTI) and the count carries its server id.
        int yeni = Sunucu("SELECT MAX(ID) FROM STOK");
        // Ordered by id descending, the re-inserted line comes first and now holds the server's
        // new stock id instead of -1.
        Assert.Equal(new[] { yeni.ToString(), "1001" }, Satirlar("SELECT stok FROM sayimDetay ORDER BY id DESC"));
        Assert.Equal(new[] { "True" }, Satirlar("SELECT gonderildi FROM sayim"));
        Assert.Equal(new[] { 2, 1, 1, 1 }, new[] { Sunucu("SELECT COUNT(*) FROM SAYIM_DETAY WHERE STOK IN (1001," + yeni + ")"),
            Sunucu("SELECT COUNT(*) FROM FIS_DETAY D INNER JOIN FIS F ON F.ID=D.FIS WHERE F.BELGENO='A-1'"),
            Sunucu("SELECT COUNT(*) FROM FIS_DETAY D INNER JOIN FIS F ON F.ID=D.FIS WHERE F.BELGENO='LS-1' AND F.KARSI_LOKASYON=62"),
            Sunucu("SELECT COUNT(*) FROM LOKASYON_TALEP_DETAY WHERE STOK=1004") });
        // The delete of sent documents leaves no local fis rows.
        Assert.Equal(new[] { "0" }, Satirlar("SELECT COUNT(*) FROM fis"));
    }

    [Fact]
    public void A16_StokVeCariAramaVeKutu()
    {
        string[] stok = { "SUT", "8690000000035", "STK-0002", "PEYNIR", "TİCARİ MAL", "TEMİZLİK", "MARMARA" };
        string[] cari = { "TEMİZLİK", "CR-000202", "marmara", "ŞUBE", "3456789012", "1111", "TEDARİKÇİ", "PERSONEL" };
        // OnKeyPress is protected, so it is called through reflection to act like an Enter typed
        // into the combo.
        MethodInfo tus = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
        Func<Form, string[], int, string, string> ara = (f, aranan, secmeli, tablo) =>
        {
            string bulunan = "";
            ComboBox secim = Al<ComboBox>(f, "cmbSecim");
            for (int i = 0; i < aranan.Length; i++)
            {
                Al<ComboBox>(f, "cmbCategory").SelectedIndex = i;
                // The first secmeli categories are searched by typing text into the combo. The
                // rest are searched by choosing the exact item from its list.
                if (i < secmeli) secim.Text = aranan[i]; else secim.SelectedIndex = secim.FindStringExact(aranan[i]);
                tus.Invoke(secim, new object[] { new KeyPressEventArgs('\r') });
                // Each category's result is the found IDs joined by commas, ended by a semicolon,
                // so the whole run compares as one string.
                bulunan += string.Join(",", Al<DataTable>(f, tablo).Rows.Cast<DataRow>().Select(r => r["ID"])) + ";";
            }
            return bulunan;
        };
        NStok s = new NStok();
        // Shown without a modal loop because no dialog is answered. Dispose closes these forms at
        // the end of the test.
        s.Show();
        Assert.Equal("1001;1003;1002;1002;1001,1002,1003,1004,1005;1003;1003;", ara(s, stok, 4, "tbStok"));
        NCari c = new NCari();
        c.Show();
        Assert.Equal("203;202;203;204;204;201;202,203;211,212;", ara(c, cari, 6, "tbCari"));
        Tikla(c, "btnEkle_Click");
        Assert.Equal("211", Veri.btnEkleDeger);
        // NBox: the add mode ("ÜE") answers "+5"; with a stock it answers "quantity|unit|unit name".
        Veri.boxReturn = "ÜE";
        Sonra(Kutu("5"));
        Goster(new NBox("Miktar", "", 0));
        Assert.Equal("+5", Veri.boxReturn);
        Sonra<NBox>(b => { Al<ComboBox>(b, "cmbBirim").SelectedIndex = 1; Kutu("3")(b); });
        Goster(new NBox("Miktar", "", 1004));
        Assert.Equal("3|113|KOLİ", Veri.boxReturn);
    }

    static string Kolonlar(NListe l)
    {
        // A column compares as mapping:header:width, in grid order.
        return string.Join(",", Al<DataGrid>(l, "gridListe").TableStyles[0].GridColumnStyles.Cast<DataGridColumnStyle>().Select(k => k.MappingName + ":" + k.HeaderText + ":" + k.Width));
    }

    /// Picks an item of the menu that a tap on the grid's top-left corner opens (gridSet.gridSetEnter).
    static void Gorunum(NListe l, int oge)
    {
        // A fresh gridSet builds the menu through its private gorunumMenu. Items 0, 1 and 2 are
        // used in A17 as save, open the editor and reset.
        ContextMenu menu = (ContextMenu)typeof(gridSet).GetMethod("gorunumMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new gridSet(), null);
        // SourceControl is read-only, so the menu's private Control field is set to the grid as if
        // the menu had been shown on it.
        typeof(ContextMenu).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).First(a => a.FieldType == typeof(Control)).SetValue(menu, Al<DataGrid>(l, "gridListe"));
        menu.MenuItems[oge].PerformClick();
    }

    [Fact]
    public void A17_GridGorunumu_KaydetDuzenleSifirlaYenidenYukle()
    {
        string varsayilan = "Islem:İşlem:80,Tarih:Tarih:180,Tutar:Tutar:70,IslemYeri:Yer:120,gonderildi:Gön:40";
        string duzenli = "Tarih:Zaman:150,Islem:İşlem:80,Tutar:Tutar:70,IslemYeri:Yer:120,id:id:";
        Sonra<NListe>(l =>
        {
            Assert.Equal(varsayilan, Kolonlar(l));
            Sonra<NGridSet>(g =>
            {
                // Index 1 is Tarih. It is renamed Zaman, set to width 150, and moved up so it
                // comes first.
                Al<ListBox>(g, "listKolon").SelectedIndex = 1;
                Yaz(g, "txBaslik", "Zaman");
                Al<NumericUpDown>(g, "numUDGenislik").Value = 150;
                Tikla(g, "btYukari_Click");
                Al<ListBox>(g, "listTumu").SelectedItem = "id";
                Tikla(g, "btEkle_Click");
                // After the move and the added id, index 4 is gonderildi. It is removed after a
                // Yes.
                Al<ListBox>(g, "listKolon").SelectedIndex = 4;
                Evet();
                Tikla(g, "btKaldır_Click");
                Tikla(g, "btKaydet_Click");
            });
            Gorunum(l, 1);
        });
        Goster(new NListe());
        // Reopened after a restart (Gorunum.XML read again); a save keeps a changed width, a reset drops the layout.
        Veri.DsGorunum = null;
        Veri.VTC.GorunumYukle();
        Func<string> dosya = () =>
        {
            DataSet d = new DataSet();
            d.ReadXml(Veri.GorunumFile);
            return string.Join(",", d.Tables["Gorunum"].Select("Form='NListe'").Select(r => r["MappingName"] + ":" + r["HeaderText"] + ":" + r["Width"]));
        };
        Sonra<NListe>(l =>
        {
            // The added id column comes back with width 50 after the reload.
            Assert.Equal(duzenli + "50", Kolonlar(l));
            Al<DataGrid>(l, "gridListe").TableStyles[0].GridColumnStyles[4].Width = 60;
            Gorunum(l, 0);
            // Item 0 writes the widths the grid now has, so the 60 set by hand reaches the file.
            Assert.Equal(duzenli + "60", dosya());
            // A column dragged wider than the editor's 12..500 opens at its bound.
            Al<DataGrid>(l, "gridListe").TableStyles[0].GridColumnStyles[4].Width = 600;
            decimal genislik = 0;
            // Any exception from the selection is recorded and ignored, so the width the editor
            // shows is still read.
            Sonra<NGridSet>(g => { Record.Exception(() => Al<ListBox>(g, "listKolon").SelectedIndex = 4); genislik = Al<NumericUpDown>(g, "numUDGenislik").Value; });
            Gorunum(l, 1);
            Assert.Equal(500, genislik);
            Gorunum(l, 2);
            // After a reset, Gorunum.XML holds no NListe rows.
            Assert.Equal("", dosya());
            // After a reset the editor starts from the columns the grid shows, and its save applies.
            Sonra<NGridSet>(g => { ListBox k = Al<ListBox>(g, "listKolon"); k.SelectedIndex = k.Items.Count - 1; Al<NumericUpDown>(g, "numUDGenislik").Value = 30; Tikla(g, "btKaydet_Click"); });
            Gorunum(l, 1);
            // After the reset, the editor's list starts from the grid's columns: headers equal the
            // mapping names, and only the last width is the 30 set here.
            Assert.Equal("id:id:75,Tarih:Tarih:75,Islem:Islem:75,Tutar:Tutar:75,IslemYeri:IslemYeri:30", Kolonlar(l));
            Assert.Equal(Kolonlar(l), dosya());
            Gorunum(l, 2);
        });
        Goster(new NListe());
        Veri.DsGorunum = null;
        Veri.VTC.GorunumYukle();
        // With the layout reset and reloaded, the list opens on its default columns again.
        Sonra<NListe>(l => Assert.Equal(varsayilan, Kolonlar(l)));
        Goster(new NListe());
    }
}
