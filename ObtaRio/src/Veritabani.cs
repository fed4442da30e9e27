/*
 * The handheld's link to the ERP database on SQL Server (System.Data.SqlClient). It keeps the
 * server settings, which AyarOku and AyarKaydet read from and write to Sunucu.Xml in the program
 * folder, and offers the SQL helpers the forms call through Veri.VT: connection tests, the
 * catalog list, queries, commands, new ids, stock checks, and the sending of documents, counts,
 * location requests, labels, shipment approvals and order receipts. Like VeritabaniCE, each call
 * opens its own connection, and a failure is logged and left in Hata instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace ObtaRio
{
    /// <summary>
    /// Result of stokDurumBul for one document line: Result is false when the line's stock has a
    /// problem on the server, and Description tells which.
    /// </summary>
    public class StokDurum
    {
        public bool Result;
        public string Description;

        public StokDurum(bool result, string description)
        {
            Result = result;
            Description = description;
        }
    }

    /// <summary>
    /// Server settings and SQL helpers; NMain creates the one instance in Veri.VT at startup.
    /// </summary>
    class Veritabani
    {
        #region //Degiskenler
        /// <summary>
        /// Server name or address, "." for the local server.
        /// </summary>
        public string hostName;
        public string userId;
        public string password;
        /// <summary>
        /// ERP database on the server; the local data file carries the same name.
        /// </summary>
        public string catalog;
        /// <summary>
        /// Folder of the document backups (counts, labels, shipment counts, order receipts).
        /// </summary>
        public string belgeYolu;
        /// <summary>
        /// Folder of the running program; Sunucu.Xml, erp12Info.Txt and the label settings live here.
        /// </summary>
        public string programYolu;
        /// <summary>
        /// Schema fingerprint saved by VeritabaniCE.nesneOlustur.
        /// </summary>
        public string dbVersiyon = "";
        public bool CariAnlasmaUygula = false;
        /// <summary>
        /// Command timeout in seconds.
        /// </summary>
        public int queryTimeOut = 30;
        /// <summary>
        /// Databases of the server, filled by catalogYukle.
        /// </summary>
        public List<string> catalogList = new List<string>();
        /// <summary>
        /// Message of the last failure; a successful call does not clear it.
        /// </summary>
        public string Hata = "";
        private string ayarDosyasi;
        #endregion

        public Veritabani()
        {
            programYolu = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            ayarDosyasi = programYolu + @"\Sunucu.Xml";
            belgeYolu = programYolu + @"\Belge";
        }

        #region //Ayarlar
        /// <summary>
        /// Loads the settings from Sunucu.Xml; a missing file or column keeps the default from
        /// Properties.Resources (server) or the program folder (documents).
        /// </summary>
        public void AyarOku()
        {
            hostName = Properties.Resources.prmHost;
            userId = Properties.Resources.prmUserId;
            password = Properties.Resources.prmPassword;
            catalog = Properties.Resources.prmCatalog;
            belgeYolu = programYolu + @"\Belge";
            if (!File.Exists(ayarDosyasi))
            {
                return;
            }
            try
            {
                DataSet ds = new DataSet();
                ds.ReadXml(ayarDosyasi);
                if (!ds.Tables.Contains("Sunucu") || ds.Tables["Sunucu"].Rows.Count == 0)
                {
                    return;
                }
                DataRow r = ds.Tables["Sunucu"].Rows[0];
                hostName = ayarDeger(r, "hostName", hostName);
                userId = ayarDeger(r, "userId", userId);
                password = ayarDeger(r, "password", password);
                catalog = ayarDeger(r, "catalog", catalog);
                belgeYolu = ayarDeger(r, "belgeYolu", belgeYolu);
                dbVersiyon = ayarDeger(r, "dbVersiyon", dbVersiyon);
                CariAnlasmaUygula = ayarDeger(r, "CariAnlasmaUygula", CariAnlasmaUygula.ToString()).ToUpperInvariant() == "TRUE";
                Veri.CeDataFile = ayarDeger(r, "CeDataFile", Veri.CeDataFile);
                Veri.OsName = ayarDeger(r, "OsName", Veri.OsName);
            }
            catch (Exception eC)
            {
                this.Hata = eC.Message;
            }
        }

        private string ayarDeger(DataRow r, string kolon, string varsayilan)
        {
            if (!r.Table.Columns.Contains(kolon) || r[kolon] == DBNull.Value)
            {
                return varsayilan;
            }
            return r[kolon].ToString();
        }

        /// <summary>
        /// Writes every setting as one row of the table Sunucu in Sunucu.Xml.
        /// </summary>
        public bool AyarKaydet()
        {
            try
            {
                DataSet ds = new DataSet();
                DataTable tb = ds.Tables.Add("Sunucu");
                string[] kolonlar = { "hostName", "userId", "password", "catalog", "belgeYolu", "dbVersiyon", "CariAnlasmaUygula", "CeDataFile", "OsName" };
                foreach (string kolon in kolonlar)
                {
                    tb.Columns.Add(kolon, typeof(string));
                }
                tb.Rows.Add(hostName, userId, password, catalog, belgeYolu, dbVersiyon, CariAnlasmaUygula.ToString(), Veri.CeDataFile, Veri.OsName);
                ds.WriteXml(ayarDosyasi);
                return true;
            }
            catch (Exception eC)
            {
                this.Hata = eC.Message;
                return false;
            }
        }

        /// <summary>
        /// Deletes document backups older than 30 days from the document folder.
        /// </summary>
        public void BelgeKlasorTemizle()
        {
            try
            {
                if (!Directory.Exists(belgeYolu))
                {
                    return;
                }
                foreach (string dosya in Directory.GetFiles(belgeYolu))
                {
                    if (File.GetLastWriteTime(dosya) < DateTime.Now.AddDays(-30))
                    {
                        File.Delete(dosya);
                    }
                }
            }
            catch (Exception eC)
            {
                this.Hata = eC.Message;
            }
        }

        /// <summary>
        /// The device's keyboard setup for a form; this machine's keyboard needs none.
        /// </summary>
        public void klavyeSetEt(Control kontrol)
        {
        }
        #endregion

        #region //Baglanti
        private string baglantiMetni(string host, string user, string pass, string ctlg)
        {
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
            sb.DataSource = host;
            sb.UserID = user;
            sb.Password = pass;
            if (!string.IsNullOrEmpty(ctlg))
            {
                sb.InitialCatalog = ctlg;
            }
            sb.ConnectTimeout = 5;
            sb.Pooling = false;
            return sb.ConnectionString;
        }

        private string baglantiMetni()
        {
            return baglantiMetni(hostName, userId, password, catalog);
        }

        /// <summary>
        /// True when the server of the settings answers.
        /// </summary>
        public bool baglantiVarmi()
        {
            return baglantiDene(hostName, userId, password, catalog);
        }

        /// <summary>
        /// Tries a connection with the given values; on failure the server's message is in Hata.
        /// </summary>
        public bool baglantiDene(string host, string user, string pass, string ctlg)
        {
            try
            {
                using (SqlConnection scSqlConn = new SqlConnection(baglantiMetni(host, user, pass, ctlg)))
                {
                    scSqlConn.Open();
                    return true;
                }
            }
            catch (Exception eC)
            {
                this.Hata = eC.Message;
                return false;
            }
        }

        /// <summary>
        /// Fills catalogList with the user databases of the given server.
        /// </summary>
        public void catalogYukle(string host, string user, string pass, string ctlg)
        {
            catalogList.Clear();
            using (SqlConnection scSqlConn = new SqlConnection(baglantiMetni(host, user, pass, ctlg)))
            using (SqlCommand scSqlComm = new SqlCommand("SELECT name FROM sys.databases WHERE database_id>4 ORDER BY name", scSqlConn))
            {
                try
                {
                    scSqlConn.Open();
                    using (SqlDataReader rd = scSqlComm.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            catalogList.Add(rd[0].ToString());
                        }
                    }
                }
                catch (SqlException eSQL)
                {
                    Veri.logEkle(eSQL, scSqlComm.CommandText);
                    this.Hata = eSQL.Message;
                }
                catch (Exception eC)
                {
                    Veri.logEkle(eC, scSqlComm.CommandText);
                    this.Hata = eC.Message;
                }
            }
        }
        #endregion

        #region //SQL
        /// <summary>
        /// Adds the query's rows to tb; on failure tb keeps what it held and the error is logged.
        /// </summary>
        public void tabloDoldur(ref DataTable tb, string Komut)
        {
            tabloDoldur(ref tb, Komut, new object[0]);
        }

        private void tabloDoldur(ref DataTable tb, string Komut, params object[] degerler)
        {
            using (SqlConnection scSqlConn = new SqlConnection(baglantiMetni()))
            using (SqlCommand scSqlComm = komut(Komut, degerler))
            {
                try
                {
                    scSqlComm.Connection = scSqlConn;
                    scSqlConn.Open();
                    SqlDataAdapter dtp = new SqlDataAdapter(scSqlComm);
                    dtp.Fill(tb);
                }
                catch (SqlException eSQL)
                {
                    Veri.logEkle(eSQL, Komut);
                    this.Hata = eSQL.Message;
                }
                catch (Exception eC)
                {
                    Veri.logEkle(eC, Komut);
                    this.Hata = eC.Message;
                }
            }
        }

        /// <summary>
        /// First column of the first row as an int; no row, NULL or an error give VDeger.
        /// </summary>
        public int sqlSayiGetir(string Komut, int VDeger)
        {
            return sqlSayiGetir(Komut, VDeger, new object[0]);
        }

        private int sqlSayiGetir(string Komut, int VDeger, params object[] degerler)
        {
            using (SqlConnection scSqlConn = new SqlConnection(baglantiMetni()))
            using (SqlCommand scSqlComm = komut(Komut, degerler))
            {
                try
                {
                    scSqlComm.Connection = scSqlConn;
                    scSqlConn.Open();
                    object sonuc = scSqlComm.ExecuteScalar();
                    if (sonuc == null || sonuc == DBNull.Value)
                    {
                        return VDeger;
                    }
                    return Convert.ToInt32(sonuc);
                }
                catch (SqlException eSQL)
                {
                    Veri.logEkle(eSQL, Komut);
                    this.Hata = eSQL.Message;
                    return VDeger;
                }
                catch (Exception eC)
                {
                    Veri.logEkle(eC, Komut);
                    this.Hata = eC.Message;
                    return VDeger;
                }
            }
        }

        public bool SqlCalistir(string Komut)
        {
            List<SqlCommand> komutlar = new List<SqlCommand>();
            komutlar.Add(komut(Komut));
            return SqlCalistir(komutlar);
        }

        /// <summary>
        /// Runs the statements in order on one connection and stops at the first failure; the
        /// statements before it stay applied.
        /// </summary>
        public bool SqlCalistir(List<string> Komut)
        {
            List<SqlCommand> komutlar = new List<SqlCommand>();
            foreach (string kmt in Komut)
            {
                komutlar.Add(komut(kmt));
            }
            return SqlCalistir(komutlar);
        }

        private bool SqlCalistir(List<SqlCommand> komutlar)
        {
            List<string> metinler = new List<string>();
            foreach (SqlCommand kmt in komutlar)
            {
                metinler.Add(kmt.CommandText);
            }
            using (SqlConnection scSqlConn = new SqlConnection(baglantiMetni()))
            {
                try
                {
                    scSqlConn.Open();
                    foreach (SqlCommand kmt in komutlar)
                    {
                        kmt.Connection = scSqlConn;
                        kmt.ExecuteNonQuery();
                    }
                    return true;
                }
                catch (SqlException eSQL)
                {
                    Veri.logEkle(eSQL, metinler);
                    this.Hata = eSQL.Message;
                    return false;
                }
                catch (Exception eC)
                {
                    Veri.logEkle(eC, metinler);
                    this.Hata = eC.Message;
                    return false;
                }
                finally
                {
                    foreach (SqlCommand kmt in komutlar)
                    {
                        kmt.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// A command whose values are the parameters @p0, @p1, ... in the given order.
        /// </summary>
        private SqlCommand komut(string Komut, params object[] degerler)
        {
            SqlCommand scSqlComm = new SqlCommand(Komut);
            scSqlComm.CommandTimeout = queryTimeOut;
            for (int i = 0; i < degerler.Length; i++)
            {
                scSqlComm.Parameters.AddWithValue("@p" + i, degerler[i] ?? DBNull.Value);
            }
            return scSqlComm;
        }

        /// <summary>
        /// A new id for a row of the given server table, unique across all tables; 0 on failure.
        /// </summary>
        public int SQLSequences(string tablo)
        {
            return sqlSayiGetir("INSERT INTO SEQUNCES (TABLO,TARIH) VALUES (@p0,GETDATE()); SELECT SCOPE_IDENTITY()", 0, tablo);
        }
        #endregion

        #region //Stok
        /// <summary>
        /// Checks a document line's stock and unit on the server.
        /// </summary>
        public StokDurum stokDurumBul(DataRow satir)
        {
            this.Hata = "";
            int stok = sqlSayiGetir("SELECT COUNT(*) FROM STOK WHERE ID=@p0", -1, satir["stok"]);
            if (stok == -1)
            {
                return new StokDurum(false, "Bağlantı Hatası " + this.Hata);
            }
            if (stok == 0)
            {
                return new StokDurum(false, "Stok Sunucuda Yok");
            }
            if (sqlSayiGetir("SELECT COUNT(*) FROM STOK_STOK_BIRIM WHERE STOK=@p0 AND STOK_BIRIM=@p1", 0, satir["stok"], satir["stokBirim"]) == 0)
            {
                return new StokDurum(false, "Stok Birimi Sunucuda Yok");
            }
            return new StokDurum(true, "Normal");
        }

        /// <summary>
        /// The stock's quantity at each location, one line per location.
        /// </summary>
        public string StokMiktarlari(int stok)
        {
            DataTable tb = new DataTable("miktar");
            tabloDoldur(ref tb, "SELECT L.AD,SUM(M.MIKTAR) MIKTAR FROM STOK_MIKTAR M INNER JOIN LOKASYON L ON L.ID=M.LOKASYON WHERE M.STOK=@p0 GROUP BY L.AD ORDER BY L.AD", stok);
            if (tb.Rows.Count == 0)
            {
                return "Depo Miktarı Bulunamadı";
            }
            StringBuilder sb = new StringBuilder();
            foreach (DataRow r in tb.Rows)
            {
                sb.AppendLine(r["AD"].ToString() + " : " + Veri.decimaltoStrEkran(Convert.ToDecimal(r["MIKTAR"])));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Creates the procedure that opens new stock cards on the server when it is not there yet.
        /// </summary>
        public bool yeniStokProcedureKontrol()
        {
            if (sqlSayiGetir("SELECT TOP 1 object_id FROM sys.procedures WHERE name=@p0", -1, "YENI_STOK_KARTI") != -1)
            {
                return true;
            }
            return SqlCalistir(yeniStokKartiProc);
        }

        /// <summary>
        /// YENI_STOK_KARTI(barcode, name, VAT group, unit): a stock, its default unit (CARPAN 1) and
        /// the barcode with new ids from SEQUNCES, each logged as an insert; returns the three ids.
        /// </summary>
        private const string yeniStokKartiProc = @"CREATE PROCEDURE YENI_STOK_KARTI @BARKOD nvarchar(20), @AD nvarchar(100), @STOK_VERGI int, @STOK_BIRIM int
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @STOK int, @SSB int, @BRK int
    INSERT INTO SEQUNCES (TABLO,TARIH) VALUES ('STOK',GETDATE())
    SET @STOK = SCOPE_IDENTITY()
    INSERT INTO SEQUNCES (TABLO,TARIH) VALUES ('STOK_STOK_BIRIM',GETDATE())
    SET @SSB = SCOPE_IDENTITY()
    INSERT INTO SEQUNCES (TABLO,TARIH) VALUES ('STOK_BARKOD',GETDATE())
    SET @BRK = SCOPE_IDENTITY()
    INSERT INTO STOK (ID,KOD,AD,STOK_VERGI,OTV_ORAN,OTV_TUTAR,TEVKIF,ISKONTO_TUTAR,SERINO_ZORUNLU,SON_ALIS_FIYAT,AKTIF) VALUES (@STOK,'STK-'+CAST(@STOK AS nvarchar(20)),@AD,@STOK_VERGI,0,0,0,0,0,0,1)
    INSERT INTO STOK_STOK_BIRIM (ID,STOK,STOK_BIRIM,CARPAN,VARSAYILAN) VALUES (@SSB,@STOK,@STOK_BIRIM,1,1)
    INSERT INTO STOK_BARKOD (ID,STOK_STOK_BIRIM,BARKOD) VALUES (@BRK,@SSB,@BARKOD)
    INSERT INTO SEQUNCES_DEGISIKLIK (KOD_PC,SEQUNCES,KULLANICI,ISLEM,TARIH,TABLO) VALUES (1,@STOK,0,1,GETDATE(),'STOK'),(1,@SSB,0,1,GETDATE(),'STOK_STOK_BIRIM'),(1,@BRK,0,1,GETDATE(),'STOK_BARKOD')
    SELECT @STOK STOK, @SSB STOK_STOK_BIRIM, @BRK STOK_BARKOD
END";
        #endregion

        #region //Gonderim
        /// <summary>
        /// Writes the unsent documents (tables fis and fisDetay) to FIS and FIS_DETAY, then marks
        /// each one sent locally with its server id.
        /// </summary>
        public bool fisGonder(DataSet ds)
        {
            bool sonuc = true;
            foreach (DataRow f in ds.Tables["fis"].Rows)
            {
                if (gonderildiMi(f))
                {
                    continue;
                }
                SqlCommand baslik = komut("INSERT INTO FIS (FIS_TURU,LOKASYON,KARSI_LOKASYON,CARI,CARI_ADRES,BELGENO,FIS_TARIHI,DOVIZ_AD,KUR,CARI_PERSONEL,SATIR_TOPLAM,SATIR_ISKONTO_TOPLAM,FIS_ISKONTO,FIS_ISKONTO_TOPLAM,KDV_TOPLAM,GENEL_TOPLAM,VADE,ACIKLAMA,MOBIL_MI,KAYIT_TARIHI) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,1,GETDATE()); SELECT SCOPE_IDENTITY()",
                    f["fisTuru"], f["lokasyon"], f["karsiLokasyon"], f["cari"], f["cariAdres"], f["belgeNo"], f["fisTarihi"], f["dovizAd"], f["kur"], f["cariPersonel"],
                    f["satirToplam"], f["satirIskontoToplam"], f["fisIskonto"], f["fisIskontoToplam"], f["kdvToplam"], f["genelToplam"], f["vade"], f["aciklama"]);
                List<SqlCommand> detaylar = new List<SqlCommand>();
                foreach (DataRow d in ds.Tables["fisDetay"].Select("fis=" + f["id"]))
                {
                    detaylar.Add(komut("INSERT INTO FIS_DETAY (FIS,STOK,STOK_BIRIM,BARKOD,KOLI_BARKODU,CARPAN,KAB,MIKTAR_FIS,MIKTAR_BEDELSIZ,FIYAT,TUTAR,ISKONTO,ISKONTO_HESAP,KDV_ORAN,NET_TUTAR,ACIKLAMA) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15)",
                        0, d["stok"], d["stokBirim"], d["barkod"], d["koliBarkodu"], d["carpan"], d["kab"], d["miktar"], d["miktarBedelsiz"], d["fiyat"], d["tutar"],
                        d["iskonto"], d["iskontoHesap"], d["kdvOran"], d["netTutar"], d["aciklama"]));
                }
                int fisId = baslikDetayKaydet(baslik, detaylar);
                if (fisId == 0 || !gonderildiIsaretle("UPDATE fis SET gonderildi=1,FisId=@p0 WHERE id=@p1", fisId, f["id"]))
                {
                    sonuc = false;
                }
            }
            return sonuc;
        }

        /// <summary>
        /// Writes the unsent counts (tables sayim and sayimDetay) to SAYIM and SAYIM_DETAY and marks
        /// them sent locally with the server id in sayim.fis.
        /// </summary>
        public bool sayimGonder(DataSet ds)
        {
            bool sonuc = true;
            foreach (DataRow s in ds.Tables["sayim"].Rows)
            {
                if (gonderildiMi(s))
                {
                    continue;
                }
                SqlCommand baslik = komut("INSERT INTO SAYIM (LOKASYON,TARIH,ACIKLAMA,FIS,GONDERILDI) VALUES (@p0,@p1,@p2,NULL,1); SELECT SCOPE_IDENTITY()",
                    s["lokasyon"], s["tarih"], s["aciklama"]);
                List<SqlCommand> detaylar = new List<SqlCommand>();
                foreach (DataRow d in ds.Tables["sayimDetay"].Select("sayim=" + s["id"]))
                {
                    detaylar.Add(komut("INSERT INTO SAYIM_DETAY (SAYIM,STOK,BARKOD,KOLIBARKOD,STOKBIRIM,CARPAN,KAB,HKMIKTARFIS,MIKTAR,SERINOZORUNLU,ACIKLAMA,KOD,PARTINO,PARTINOZORUNLU) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13)",
                        0, d["stok"], d["barkod"], d["koliBarkod"], d["stokBirim"], d["carpan"], d["kab"], d["hkMiktarFis"], d["miktar"], d["serinoZorunlu"],
                        d["aciklama"], d["kod"], d["partiNo"], d["partiNoZorunlu"]));
                }
                int sayimId = baslikDetayKaydet(baslik, detaylar);
                if (sayimId == 0 || !gonderildiIsaretle("UPDATE sayim SET gonderildi=1,fis=@p0 WHERE id=@p1", sayimId, s["id"]))
                {
                    sonuc = false;
                }
            }
            return sonuc;
        }

        /// <summary>
        /// Writes the unsent location requests (tables lokasyonTalep and lokasyonTalepDetay) to
        /// LOKASYON_TALEP and LOKASYON_TALEP_DETAY and marks them sent with the server id in fisId.
        /// </summary>
        public bool lokasyonTalepGonder(DataSet ds)
        {
            bool sonuc = true;
            foreach (DataRow t in ds.Tables["lokasyonTalep"].Rows)
            {
                if (gonderildiMi(t))
                {
                    continue;
                }
                SqlCommand baslik = komut("INSERT INTO LOKASYON_TALEP (LOKASYON,HANGILOKASYON,TARIH,PERSONEL,ACIKLAMA,AKTIF,GONDERILDI,FISID) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,1,NULL); SELECT SCOPE_IDENTITY()",
                    t["lokasyon"], t["hangiLokasyon"], t["tarih"], t["personel"], t["aciklama"], t["aktif"]);
                List<SqlCommand> detaylar = new List<SqlCommand>();
                foreach (DataRow d in ds.Tables["lokasyonTalepDetay"].Select("lokasyonTalep=" + t["id"]))
                {
                    detaylar.Add(komut("INSERT INTO LOKASYON_TALEP_DETAY (LOKASYONTALEP,STOK,BARKOD,STOKBIRIM,KAB,HKMIKTAR,MIKTAR,ACIKLAMA,KOD) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)",
                        0, d["stok"], d["barkod"], d["stokBirim"], d["kab"], d["hkMiktar"], d["miktar"], d["aciklama"], d["kod"]));
                }
                int talepId = baslikDetayKaydet(baslik, detaylar);
                if (talepId == 0 || !gonderildiIsaretle("UPDATE lokasyonTalep SET gonderildi=1,fisId=@p0 WHERE id=@p1", talepId, t["id"]))
                {
                    sonuc = false;
                }
            }
            return sonuc;
        }

        /// <summary>
        /// Writes the unsent label rows to ETIKET and marks them sent in the table and locally.
        /// </summary>
        public bool EtiketGonder(ref DataTable etiket)
        {
            bool sonuc = true;
            foreach (DataRow e in etiket.Rows)
            {
                if (gonderildiMi(e))
                {
                    continue;
                }
                List<SqlCommand> komutlar = new List<SqlCommand>();
                komutlar.Add(komut("INSERT INTO ETIKET (lokasyon,etiketDizayn,Grup,stok,barkod,stokBirim,stokFiyatAd,fiyat,etiketAdet,gonderildi) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,0)",
                    e["lokasyon"], e["etiketDizayn"], e["Grup"], e["stok"], e["barkod"], e["stokBirim"], e["stokFiyatAd"], e["fiyat"], e["etiketAdet"]));
                if (SqlCalistir(komutlar) && gonderildiIsaretle("UPDATE etiket SET gonderildi=1 WHERE id=@p0", e["id"]))
                {
                    e["gonderildi"] = true;
                }
                else
                {
                    sonuc = false;
                }
            }
            return sonuc;
        }

        private bool gonderildiMi(DataRow r)
        {
            return r["gonderildi"] != DBNull.Value && Convert.ToBoolean(r["gonderildi"]);
        }

        /// <summary>
        /// Writes a head row and its lines in one transaction. The head's command ends with
        /// SELECT SCOPE_IDENTITY(); each line's @p0 gets that new id, which is returned (0 on
        /// failure).
        /// </summary>
        private int baslikDetayKaydet(SqlCommand baslik, List<SqlCommand> detaylar)
        {
            List<string> metinler = new List<string>();
            metinler.Add(baslik.CommandText);
            using (SqlConnection scSqlConn = new SqlConnection(baglantiMetni()))
            {
                SqlTransaction islem = null;
                try
                {
                    scSqlConn.Open();
                    islem = scSqlConn.BeginTransaction();
                    baslik.Connection = scSqlConn;
                    baslik.Transaction = islem;
                    int id = Convert.ToInt32(baslik.ExecuteScalar());
                    foreach (SqlCommand kmt in detaylar)
                    {
                        metinler.Add(kmt.CommandText);
                        kmt.Parameters["@p0"].Value = id;
                        kmt.Connection = scSqlConn;
                        kmt.Transaction = islem;
                        kmt.ExecuteNonQuery();
                    }
                    islem.Commit();
                    return id;
                }
                catch (SqlException eSQL)
                {
                    Veri.logEkle(eSQL, metinler);
                    this.Hata = eSQL.Message;
                }
                catch (Exception eC)
                {
                    Veri.logEkle(eC, metinler);
                    this.Hata = eC.Message;
                }
                try
                {
                    if (islem != null)
                    {
                        islem.Rollback();
                    }
                }
                catch (Exception)
                {
                }
                return 0;
            }
        }

        /// <summary>
        /// Runs a local UPDATE that marks a row sent, its values as @p0, @p1, ... like komut.
        /// </summary>
        private bool gonderildiIsaretle(string Komut, params object[] degerler)
        {
            using (SqlCeConnection scSqlConn = new SqlCeConnection(Veri.baglantiMetinCE))
            using (SqlCeCommand scSqlComm = new SqlCeCommand(Komut, scSqlConn))
            {
                try
                {
                    for (int i = 0; i < degerler.Length; i++)
                    {
                        scSqlComm.Parameters.Add("@p" + i, degerler[i]);
                    }
                    scSqlConn.Open();
                    scSqlComm.ExecuteNonQuery();
                    return true;
                }
                catch (Exception eC)
                {
                    Veri.logEkle(eC, Komut);
                    this.Hata = eC.Message;
                    return false;
                }
            }
        }

        /// <summary>
        /// Records the approval of an incoming shipment; the result is the number of rows written.
        /// </summary>
        public int lokasyonOnayla(int fisId)
        {
            List<SqlCommand> komutlar = new List<SqlCommand>();
            komutlar.Add(komut("INSERT INTO ONAYLANAN_LOKASYON_FISLERI (FIS_CIKIS,TARIH,KULLANICI) VALUES (@p0,GETDATE(),@p1)", fisId, Veri.kullaniciId));
            return SqlCalistir(komutlar) ? 1 : 0;
        }

        /// <summary>
        /// Receives the delivered quantities ("lineId,qty|lineId,qty") against the order lines: a
        /// purchase delivery note (FIS_TURU 5) with the given document number and one line per
        /// order line, and each order line's delivered quantity raised. The result is the number of
        /// lines received (0 on failure or when there is nothing to receive).
        /// </summary>
        public int SiparisKabulEt(string ozet, string belgeNo)
        {
            string[] parcalar = ozet.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (parcalar.Length == 0)
            {
                return 0;
            }
            List<SqlCommand> detaylar = new List<SqlCommand>();
            long ilkSatir = 0;
            foreach (string parca in parcalar)
            {
                string[] deger = parca.Split(',');
                long satir = long.Parse(deger[0]);
                decimal miktar = decimal.Parse(deger[1], System.Globalization.CultureInfo.InvariantCulture);
                if (ilkSatir == 0)
                {
                    ilkSatir = satir;
                }
                detaylar.Add(komut("INSERT INTO FIS_DETAY (FIS,STOK,STOK_BIRIM,BARKOD,CARPAN,KAB,MIKTAR_FIS,MIKTAR_BEDELSIZ,FIYAT,TUTAR) SELECT @p0,D.STOK,SSB.STOK_BIRIM,(SELECT MIN(B.BARKOD) FROM STOK_BARKOD B WHERE B.STOK_STOK_BIRIM=D.STOK_STOK_BIRIM),SSB.CARPAN,1,@p2,0,D.FIYAT,D.FIYAT*@p2 FROM SIPARIS_DETAY D LEFT JOIN STOK_STOK_BIRIM SSB ON SSB.ID=D.STOK_STOK_BIRIM WHERE D.ID=@p1",
                    0, satir, miktar));
                detaylar.Add(komut("UPDATE SIPARIS_DETAY SET TESLIM_MIKTAR=ISNULL(TESLIM_MIKTAR,0)+@p2 WHERE ID=@p1", 0, satir, miktar));
            }
            SqlCommand baslik = komut("INSERT INTO FIS (FIS_TURU,LOKASYON,KARSI_LOKASYON,CARI,BELGENO,FIS_TARIHI,DOVIZ_AD,KUR,CARI_PERSONEL,MOBIL_MI,KAYIT_TARIHI) SELECT 5,@p0,@p0,S.CARI,@p1,GETDATE(),1,1,@p2,1,GETDATE() FROM SIPARIS_DETAY D INNER JOIN SIPARIS S ON S.ID=D.SIPARIS WHERE D.ID=@p3; SELECT SCOPE_IDENTITY()",
                Veri.kullaniciLokasyon, belgeNo, Veri.kullaniciId, ilkSatir);
            if (baslikDetayKaydet(baslik, detaylar) == 0)
            {
                return 0;
            }
            return parcalar.Length;
        }
        #endregion
    }
}
