/*
 * Describes the handheld's local SQL Server Compact schema as a list of Tablo definitions and
 * drives everything else from that list: creating the .SDF file with its tables and indexes,
 * fingerprinting the schema, loading the tables marked genel into Veri.dSet, and writing document
 * rows back. The constructor resolves paths, fills tablolar, then derives eDBVersion, which
 * veriTabaniKontrol compares with the saved version to decide whether to rebuild objects. Each SQL
 * helper opens its own connection and reports failure through Hata and the log instead of
 * throwing. The stock and barcode lookups share tbBarkod, so read a returned row before the next
 * lookup resets it.
 */
using ObtaRio;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace ObtaRio
{
    /// <summary>
    /// Holds the schema definitions and connection string for the local database, plus the SQL
    /// helpers that every read and write on the device goes through.
    /// </summary>
    class VeritabaniCE
    {
        #region //Degiskenler
        /// <summary>
        /// Folder of the running assembly; the Data and Log folders and the view settings file are
        /// placed under it.
        /// </summary>
        public string programYolu;
        /// <summary>
        /// Data folder under programYolu; veriTabaniOlustur creates it before it creates the
        /// database file.
        /// </summary>
        public string veriYolu;
        public string logYolu;
        /// <summary>
        /// Full path of the .SDF file, built from Veri.CeDataFile; File.Exists on this path is how
        /// veriTabaniKontrol tells whether the database exists.
        /// </summary>
        public string veriDosyasi;
        /// <summary>
        /// Connection string used by every helper below; it is set once in the constructor, so a
        /// later change to veriDosyasi has no effect on it.
        /// </summary>
        public string baglantiMetni;
        /// <summary>
        /// Message of the last failure. Helpers set it when they fail, but a successful call does
        /// not clear it, so code that tests it after a call must reset it first, as
        /// indexleriOlustur does.
        /// </summary>
        public string Hata;
        /// <summary>
        /// Result table reused by barkodBul, barkodBulFiyat, barkodBulAlis and stokBul. Each of
        /// them calls Reset on it, which removes the rows and columns the previous lookup returned.
        /// </summary>
        public DataTable tbBarkod;
        /// <summary>
        /// Schema fingerprint computed by tablolarVersiyon from the table list; compared with
        /// Veri.VT.dbVersiyon to detect a changed schema.
        /// </summary>
        public string eDBVersion;
        /// <summary>
        /// Every table the program knows, in declaration order. kaydetSatir treats a table's first
        /// declared field as its key, and bulTablo and tabloBul find tables here by exact name.
        /// </summary>
        public List<Tablo> tablolar = new List<Tablo>();
        #endregion

        #region //Veritabanı ve veriNesneleri
        public VeritabaniCE()
        {
            
            // An empty or null data file name falls back to the catalog name in Veri.VT, so the
            // .SDF file is named after that catalog.
            if (Veri.CeDataFile == null || Veri.CeDataFile == "")
            {
                Veri.CeDataFile = Veri.VT.catalog;
            }           
            // Location gives the assembly's path and GetDirectoryName strips the file name from
            // it, leaving the program folder.
            programYolu = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            veriYolu = programYolu + @"\Data";
            // For a data file name X this gives programYolu\Data\X.SDF.
            veriDosyasi = veriYolu + @"\" + Veri.CeDataFile + ".SDF";           
            logYolu = programYolu + @"\Log";
            // The log and view file paths are published globally so that Veri.logEkle and
            // GorunumYukle write beside the program.
            Veri.logFile = logYolu + @"\ERP12.HTM";
            Veri.GorunumFile = programYolu + @"\Gorunum.XML";

            // Runs the folder checks until they pass. If the configured document folder cannot be
            // created, the user is told, belgeYolu is switched to a Belge folder under the program
            // folder and the checks run again. The loop only leaves through the break once the
            // folder exists or has been created.
            while(true)
            {
                if (!Directory.Exists(logYolu))
                {
                    Directory.CreateDirectory(logYolu);
                }

                if (!Directory.Exists(Veri.VT.belgeYolu))
                {
                    try 
                    {
                        Directory.CreateDirectory(Veri.VT.belgeYolu);
                    }
                    catch 
                    {
                        System.Windows.Forms.MessageBox.Show("Belirtilen "+Veri.VT.belgeYolu +" yol oluşturululamadı."+Veri.VT.programYolu +@"\Belge olarak devam edilecek");
                        Veri.VT.belgeYolu = Veri.VT.programYolu + @"\Belge";
                        continue;
                    }
                }
                break;
            }

            // Max Database Size raises SQL Server Compact's size cap to 256 MB. The same string is
            // copied to Veri.baglantiMetinCE for code that does not hold this instance.
            baglantiMetni = "Data Source = " + veriDosyasi + "; Max Database Size=256;";
            Veri.baglantiMetinCE = baglantiMetni;

            // Both definition methods must run before tablolarVersiyon, because the fingerprint
            // counts the fields, indexes and seed rows they declare.
            veriNesneleri();
            veriNesneleri2();

            eDBVersion = tablolarVersiyon();

        }

        /// <summary>
        /// Builds "dbv" + table count + "-" + total fields + "." + total indexes + "." + total seed
        /// rows. For example, three tables with 5, 4 and 2 fields, 1, 2 and 0 indexes and 1, 0 and
        /// 0 seed rows give "dbv3-11.3.1". Adding a column, index, seed row or table changes the
        /// string. A change that keeps every count, such as a new column type, leaves it the same.
        /// </summary>
        public string tablolarVersiyon()
        {

            string Vers = "dbv";
            if (tablolar.Count > 0)
            {
                Vers = "dbv" + tablolar.Count.ToString() + "-";
                int alanSayisi = 0;
                int indexSayisi = 0;
                int kayitSayisi = 0;
                foreach (Tablo T in tablolar)
                {
                    alanSayisi += T.alanlar.Count;
                    indexSayisi += T.Indexler.Count;
                    kayitSayisi += T.ilkKayitlar.Count;
                }
                Vers = Vers + alanSayisi.ToString() + "." + indexSayisi.ToString() + "." + kayitSayisi.ToString();
            }
            else
            {
                // An empty table list yields the bare prefix "dbv".
                Vers = "dbv";
            }

            return Vers;
        }

        /// <summary>
        /// Olustur decides whether a missing database file may be created. The method returns false
        /// when the file is missing and Olustur is false, or when creation fails. When the file
        /// exists but the stored version differs from eDBVersion, nesneOlustur re-runs table and
        /// index creation and saves the new version; in that case the method returns true without
        /// checking the outcome.
        /// </summary>
        public bool veriTabaniKontrol(bool Olustur)
        {

            if (!File.Exists(veriDosyasi))
            {
                if (Olustur)
                {
                    if (!veriTabaniOlustur()) { return false; }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Veri.VT.dbVersiyon is the fingerprint that the last nesneOlustur saved, so a
                // match means the declared schema has not changed since then.
                if (eDBVersion != Veri.VT.dbVersiyon)
                {
                    nesneOlustur();
                }
            }

            return true;
        }

        /// <summary>
        /// Makes sure the Data folder exists, creates an empty .SDF file with SqlCeEngine, then
        /// builds all objects into it. Any failure is logged together with the connection string,
        /// copied to Hata, and reported as false.
        /// </summary>
        public bool veriTabaniOlustur()
        {
                        
            if (!Directory.Exists(veriYolu))
            {
                Directory.CreateDirectory(veriYolu);
            }

            try
            {
                SqlCeEngine eng = new SqlCeEngine(baglantiMetni);
                eng.CreateDatabase();
                // Objects are built right after CreateDatabase so that a new file never stays
                // without tables.
                nesneOlustur();                
                return true;
            }
            catch (SqlCeException eSQL)
            {
                Veri.logEkle(eSQL, "Veritabanı Oluştur (" + baglantiMetni + ")");
                this.Hata = eSQL.Message;

                return false;
            }
            catch (Exception eC)
            {
                Veri.logEkle(eC, "Veritabanı Oluştur (" + baglantiMetni + ")");
                this.Hata = eC.Message;

                return false;
            }
        }

        /// <summary>
        /// Declares the shared reference tables. alanEkle adds a column name and SQL type. Each
        /// ilkKayitlar entry pairs a seed INSERT with a condition on the row's key. genel marks a
        /// table that GenelDataYukle loads into Veri.dSet. Tables without genel (cari, stok,
        /// stokStokBirim, stokBarkod, stokStokBirimFiyat) stay on disk and are reached only by the
        /// SQL lookups below.
        /// </summary>
        public void veriNesneleri()
        {

            //FIRMA SABITLERI
            Tablo t = new Tablo("firmaSabitleri");
            t.alanEkle("ID", "bigint");
            t.alanEkle("AD","nvarchar(150)");
            t.alanEkle("DOVIZ_AD", "bigint");
            t.alanEkle("STOK_FIYAT_AD_VARSAYILAN", "bigint");
            t.alanEkle("VARSAYILANCARI", "bigint");
            t.alanEkle("DEVIR_MASRAF_KARTI","bigint");            
            t.alanEkle("FIRMAN_BARKOD_BASLANGIGI","nvarchar(10)");
            t.alanEkle("KARGO_UCRETI","bigint");
            t.alanEkle("VARSAYILAN_CARI_GRUP", "bigint");
            t.alanEkle("TERAZITARTIMBAYRAGI1", "nvarchar(2)");
            t.alanEkle("TERAZITARTIMBAYRAGI2", "nvarchar(2)");
            t.alanEkle("TERAZITARTIMBAYRAGI3", "nvarchar(8)");
            t.alanEkle("TERAZITUTARBAYRAGI", "nvarchar(2)");
            t.alanEkle("TERAZIADETBAYRAGI", "nvarchar(2)");
            t.alanEkle("A", "bit");            
            // The single firmaSabitleri row is what genelDataKontrol reads for the scale flags
            // (the TERAZI columns), the default customer and the default price list.
            t.ilkKayitlar.Add(new Tablo.varsayilanKayit("INSERT INTO firmaSabitleri (ID,AD,DOVIZ_AD,STOK_FIYAT_AD_VARSAYILAN,VARSAYILANCARI,DEVIR_MASRAF_KARTI,FIRMAN_BARKOD_BASLANGIGI,KARGO_UCRETI,VARSAYILAN_CARI_GRUP,TERAZITARTIMBAYRAGI1,TERAZITARTIMBAYRAGI2,TERAZITARTIMBAYRAGI3,TERAZITUTARBAYRAGI,TERAZIADETBAYRAGI,A) VALUES (1,'ERP12 Mobil',1,1016,437809,75995,9998,760001,null,27,28,29,24,26,1)", "ID=1"));
            t.transferTablo = "FIRMASABITLERI";
            t.genel = true;
            // sqlIndex takes the index name, the table and a comma-separated column list.
            // indexleriOlustur later drops and re-creates each index from its komutDelete and
            // komutCreate.
            t.Indexler.Add(new Tablo.sqlIndex("ID", "firmaSabitleri", "ID"));
            tablolar.Add(t);

            //FİŞ TÜRÜ
            Tablo t2 = new Tablo("fisTuru");
            t2.alanEkle("ID", "bigint");
            t2.alanEkle("AD", "nvarchar(50)");
            t2.alanEkle("GIRIS", "int");
            t2.alanEkle("IADE", "int");
            t2.alanEkle("TIP", "int");
            t2.alanEkle("FINANS_ISLEM_TURU", "int");
            t2.genel = true;
            t2.ilkKayitlar.Add(new Tablo.varsayilanKayit("INSERT INTO fisTuru (ID,AD,GIRIS,IADE,TIP,FINANS_ISLEM_TURU) VALUES (1,'Alış faturası',1,0,1,45) ", "ID=1"));
            // Each seed row carries its own key condition, so the two fisTuru rows are told apart
            // by ID=1 and ID=1000.
            t2.ilkKayitlar.Add(new Tablo.varsayilanKayit("INSERT INTO fisTuru (ID,AD,GIRIS,IADE,TIP,FINANS_ISLEM_TURU) VALUES (1000,'Lokasyon Talep',1,0,0,0) ", "ID=1000", true));
            t2.transferTablo = "FIS_TURU";
            tablolar.Add(t2);

            //DOVİZ AD
            Tablo t3 = new Tablo("dovizAd");
            t3.alanEkle("ID", "bigint");
            t3.alanEkle("AD", "nvarchar(3)");
            t3.alanEkle("ACIKLAMA", "nvarchar(50)");
            t3.alanEkle("ALT_AD", "nvarchar(50)");
            t3.alanEkle("KASA_ID", "bigint");            
            t3.transferTablo = "DOVIZ_AD";
            t3.genel = true;
            t3.Indexler.Add(new Tablo.sqlIndex("ID", "dovizAd", "ID"));
            tablolar.Add(t3);

            //CARI PERSONEL
            Tablo t4 = new Tablo("cariPersonel");
            t4.alanEkle("ID", "bigint");
            t4.alanEkle("CARI_PERSONEL_TUR", "bigint");
            t4.alanEkle("CARI", "bigint");
            t4.alanEkle("YETKI_GRUP", "bigint");
            t4.alanEkle("POS_YETKI_GRUBU", "bigint");
            t4.alanEkle("AS_YETKI_GRUBU", "bigint");
            t4.alanEkle("SIFRE", "nvarchar(50)");
            t4.alanEkle("DOVIZ_AD", "bigint");
            t4.alanEkle("LOKASYON", "bigint");
            t4.alanEkle("KASA_AD", "bigint");
            t4.alanEkle("PROJE", "bigint");
            t4.alanEkle("SADECE_KENDI_KASASINI_KULLANIR", "bit");
            t4.alanEkle("PERSONEL_NO", "bigint");
            t4.alanEkle("STOK_FIYAT_AD", "bigint");            
            // This seeded personnel row points through CARI at the seeded cari row and through
            // LOKASYON at the seeded lokasyon row. Its CARI_PERSONEL_TUR of 2 and the cari row's
            // AKTIF of 1 meet the filter of the user query in genelDataKontrol, so a database
            // holding the seeds has at least one user.
            t4.ilkKayitlar.Add(new Tablo.varsayilanKayit("INSERT INTO cariPersonel (ID,CARI_PERSONEL_TUR,CARI,YETKI_GRUP,POS_YETKI_GRUBU,AS_YETKI_GRUBU,SIFRE,DOVIZ_AD,LOKASYON,KASA_AD,PROJE,SADECE_KENDI_KASASINI_KULLANIR,PERSONEL_NO) VALUES (437811,2,437809,75915,75920,0,'1111',1,75919,75923,75916,null,null)", "ID=437811"));
            t4.transferTablo = "CARI_PERSONEL";
            t4.Indexler.Add(new Tablo.sqlIndex("ID", "cariPersonel", "ID"));
            // Indexed on CARI because the user query in genelDataKontrol joins cari to
            // cariPersonel on that column.
            t4.Indexler.Add(new Tablo.sqlIndex("CARI", "cariPersonel", "CARI"));
            t4.genel = true;
            tablolar.Add(t4);

            //CARI TÜR
            Tablo t5 = new Tablo("cariTur");
            t5.alanEkle("ID", "bigint");
            t5.alanEkle("AD", "nvarchar(150)");            
            t5.transferTablo = "CARI_TUR";
            t5.Indexler.Add(new Tablo.sqlIndex("ID", "cariTur", "ID"));
            t5.genel = true;
            tablolar.Add(t5);

            //CARI GRUP
            Tablo t6 = new Tablo("cariGrup");
            t6.alanEkle("ID", "bigint");
            t6.alanEkle("AD", "nvarchar(150)");
            t6.transferTablo = "CARI_GRUP";
            t6.Indexler.Add(new Tablo.sqlIndex("ID", "cariGrup", "ID"));
            t6.genel = true;
            tablolar.Add(t6);

            //CARI
            Tablo t7 = new Tablo("cari");
            // cari has no genel flag, so it is not loaded into memory; the user query in
            // genelDataKontrol reads it straight from the file.
            t7.alanEkle("ID", "bigint");
            t7.alanEkle("CARI_TUR", "bigint");
            t7.alanEkle("KOD", "nvarchar(50)");
            t7.alanEkle("AD", "nvarchar(150)");
            t7.alanEkle("CARI_GRUP", "bigint");
            t7.alanEkle("ISKONTO", "nvarchar(25)");
            t7.alanEkle("VADE", "int");
            t7.alanEkle("VADE_SECENEKLERI","bigint");
            t7.alanEkle("STOK_FIYAT_AD", "bigint");
            t7.alanEkle("VERGI_NUMARASI", "nvarchar(20)");
            t7.alanEkle("KIMLIK_NO", "nvarchar(11)");
            t7.alanEkle("VERGI_DAIRESI", "nvarchar(50)");
            t7.alanEkle("ALIS_YAPILIR", "bit");
            t7.alanEkle("SATIS_YAPILIR", "bit");
            t7.alanEkle("ODEME_YAPILIR", "bit");
            t7.alanEkle("IADE_ALINIR", "bit");
            t7.alanEkle("IADE_VERILIR", "bit");
            t7.alanEkle("DOVIZ_AD", "bigint");
            t7.alanEkle("AKTIF", "bit");
            t7.alanEkle("TEMSILCI", "bigint");
            t7.alanEkle("TAHSILAT_CARISI", "bit");
            t7.alanEkle("ISKONTO_ALIS", "nvarchar(50)");
            t7.alanEkle("E_FATURA_TIPI","bigint");
            t7.alanEkle("EK_AD", "nvarchar(150)");
            t7.alanEkle("CARI_OZEL_KOD_1", "bigint");
            t7.alanEkle("CARI_OZEL_KOD_2", "bigint");
            t7.alanEkle("CARI_OZEL_KOD_3", "bigint");
            t7.alanEkle("CARI_OZEL_KOD_4", "bigint");
            t7.alanEkle("CARI_OZEL_KOD_5", "bigint");
            t7.alanEkle("DOVIZ_KUR_SECIMI", "bigint");
            t7.ilkKayitlar.Add(new Tablo.varsayilanKayit("INSERT INTO cari (ID,CARI_TUR,KOD,AD,CARI_GRUP,AKTIF) VALUES (437809,2,'CR-000001','VARSAYILAN CARI',75895,1)", "ID=437809"));
            t7.transferTablo = "CARI";
            t7.Indexler.Add(new Tablo.sqlIndex("ID", "cari", "ID"));
            // The composite index leads with KOD, then AD, KIMLIK_NO and VERGI_NUMARASI.
            t7.Indexler.Add(new Tablo.sqlIndex("KODAD", "cari", "KOD,AD,KIMLIK_NO,VERGI_NUMARASI"));
            t7.transferKayitSayisi = 30;
            tablolar.Add(t7);

            //LOKASYON
            Tablo t8 = new Tablo("lokasyon");
            t8.alanEkle("ID", "bigint");
            t8.alanEkle("USTID", "bigint");
            t8.alanEkle("AD", "nvarchar(100)");
            t8.alanEkle("LOKASYON_TURU", "bigint");
            t8.alanEkle("FIZIKI_MI", "bit");
            t8.alanEkle("STOK_FIYAT_AD", "bigint");
            t8.alanEkle("ALISA_ACIK", "bit");
            t8.alanEkle("SATISA_ACIK", "bit");
            t8.alanEkle("SICAK_SATISA_ACIK", "bit");
            t8.alanEkle("AKTIF", "bit");
            t8.transferTablo = "LOKASYON";            
            t8.Indexler.Add(new Tablo.sqlIndex("ID", "lokasyon", "ID"));
            // The seeded location's ID matches the LOKASYON of the seeded personnel row.
            t8.ilkKayitlar.Add(new Tablo.varsayilanKayit("INSERT INTO lokasyon (ID, USTID, AD, LOKASYON_TURU, FIZIKI_MI, STOK_FIYAT_AD, ALISA_ACIK, SATISA_ACIK, SICAK_SATISA_ACIK, AKTIF) values (75919, 0, 'MERKEZ', 1, 1, 1016, 1, 1, 1, 1)", "ID=75919"));
            t8.genel = true;
            tablolar.Add(t8);

            //STOK CİNS
            Tablo t9 = new Tablo("stokCinsi");
            t9.alanEkle("ID", "bigint");
            t9.alanEkle("AD", "nvarchar(50)");
            t9.transferTablo = "STOK_CINSI";            
            t9.genel = true;
            t9.Indexler.Add(new Tablo.sqlIndex("ID", "stokCinsi", "ID"));            
            tablolar.Add(t9);

            //STOK GRUP
            Tablo t10 = new Tablo("stokGrup");
            t10.alanEkle("ID", "bigint");
            t10.alanEkle("AD", "nvarchar(50)");
            t10.transferTablo = "STOK_GRUP";
            t10.Indexler.Add(new Tablo.sqlIndex("ID", "stokGrup", "ID"));
            t10.genel = true;
            tablolar.Add(t10);

            //STOK VERGİ
            Tablo t11 = new Tablo("stokVergi");
            t11.alanEkle("ID", "bigint");
            t11.alanEkle("AD", "nvarchar(50)");
            // The lookups use KDV_TOPTAN as a percentage: a value of 20 gives a factor of
            // (100+20)/100 = 1.2 when a price is stored without VAT. StokBulEtiket returns
            // KDV_PAREKENDE.
            t11.alanEkle("KDV_PAREKENDE", "numeric(18,2)");
            t11.alanEkle("KDV_TOPTAN", "numeric(18,2)");
            t11.transferTablo = "STOK_VERGI";
            t11.Indexler.Add(new Tablo.sqlIndex("ID", "stokVergi", "ID"));
            t11.genel = true;
            tablolar.Add(t11);

            //STOK FİYAT AD
            Tablo t12 = new Tablo("stokFiyatAd");
            t12.alanEkle("ID", "bigint");
            t12.alanEkle("AD", "nvarchar(50)");
            t12.alanEkle("KDV_DAHILMI", "bit");
            t12.transferTablo = "STOK_FIYAT_AD";
            t12.genel = true;
            t12.Indexler.Add(new Tablo.sqlIndex("ID", "stokFiyatAd", "ID"));
            tablolar.Add(t12);

            //STOK
            Tablo t13 = new Tablo("stok");
            // stok is read only through barkodBul, barkodBulFiyat, barkodBulAlis, StokBulEtiket
            // and stokBul, all of which reach it from stokStokBirim.STOK.
            t13.alanEkle("ID", "bigint");
            t13.alanEkle("KOD", "nvarchar(50)");
            t13.alanEkle("STOK_GRUP", "bigint");
            t13.alanEkle("AD", "nvarchar(100)");
            t13.alanEkle("STOK_CINSI", "bigint");
            t13.alanEkle("STOK_VERGI", "bigint");
            t13.alanEkle("STOK_MARKA", "bigint");
            t13.alanEkle("OTV_ORAN", "numeric(18,8)");
            t13.alanEkle("OTV_TUTAR", "numeric(18,8)");            
            t13.alanEkle("TEVKIF", "numeric(18,8)");            
            t13.alanEkle("ISKONTO", "nvarchar(20)");
            t13.alanEkle("ISKONTO_TUTAR", "numeric(18,8)");            
            t13.alanEkle("SERINO_ZORUNLU", "bit");
            t13.alanEkle("SON_ALIS_FIYAT", "numeric(18,8)");
            t13.alanEkle("SON_ALIS_TARIHI", "datetime");
            t13.alanEkle("AKTIF", "bit");
            t13.alanEkle("ISKONTO_ALIS", "nvarchar(20)");
            t13.alanEkle("SON_DOVIZ_FIYAT","numeric(18,8)");
            t13.alanEkle("SON_DOVIZ", "bigint");
            t13.alanEkle("SON_KUR", "numeric(18,8)");
            t13.alanEkle("ULKE", "bigint");
            t13.alanEkle("KARMARJI", "numeric(18,2)");            
            t13.transferTablo = "STOK";
            t13.transferKayitSayisi = 25;
            t13.Indexler.Add(new Tablo.sqlIndex("ID", "stok", "ID"));
            t13.Indexler.Add(new Tablo.sqlIndex("KODAD", "stok", "KOD,AD"));
            t13.Indexler.Add(new Tablo.sqlIndex("GRPMRKVRGCNS", "stok", "STOK_GRUP,STOK_MARKA,STOK_VERGI,STOK_CINSI"));
            tablolar.Add(t13);

            //STOK BIRIM
            Tablo t14 = new Tablo("stokBirim");
            t14.alanEkle("ID", "bigint");
            t14.alanEkle("AD", "nvarchar(50)");
            t14.transferTablo = "STOK_BIRIM";
            t14.Indexler.Add(new Tablo.sqlIndex("ID", "stokBirim", "ID"));
            t14.genel = true;
            tablolar.Add(t14);

            //STOK STOK BİRİM
            Tablo t15 = new Tablo("stokStokBirim");
            // Links a stock to one of its units. The lookups treat a CARPAN of 1 as the base unit,
            // and any other CARPAN as a package holding that many base units whose scanned barcode
            // becomes KOLI_BARKOD.
            t15.alanEkle("ID", "bigint");
            t15.alanEkle("STOK", "bigint");
            t15.alanEkle("STOK_BIRIM", "bigint");
            t15.alanEkle("CARPAN", "numeric(18,3)");
            t15.alanEkle("VARSAYILAN", "bit");
            t15.alanEkle("AGIRLIK", "numeric(18,3)");
            t15.alanEkle("HACIM", "numeric(18,3)");
            t15.alanEkle("EN", "numeric(18,3)");
            t15.alanEkle("BOY", "numeric(18,3)");
            t15.alanEkle("YUKSEKLIK", "numeric(18,3)");
            t15.transferTablo = "STOK_STOK_BIRIM";
            t15.Indexler.Add(new Tablo.sqlIndex("ID", "stokStokBirim", "ID"));
            t15.Indexler.Add(new Tablo.sqlIndex("STOK", "stokStokBirim", "STOK"));
            tablolar.Add(t15);

            //STOK MARKA
            Tablo t16 = new Tablo("stokMarka");
            t16.alanEkle("ID", "bigint");
            t16.alanEkle("AD", "nvarchar(100)");
            t16.transferTablo = "STOK_MARKA";
            t16.genel = true;
            t16.Indexler.Add(new Tablo.sqlIndex("ID", "stokMarka", "ID"));
            tablolar.Add(t16);


            //STOK BARKOD
            Tablo t17 = new Tablo("stokBarkod");
            t17.alanEkle("ID", "bigint");
            t17.alanEkle("STOK_STOK_BIRIM", "bigint");
            t17.alanEkle("BARKOD", "nvarchar(20)");
            t17.alanEkle("IC_BARKOD", "nvarchar(20)");
            t17.alanEkle("STOK_RENK", "bigint");
            t17.alanEkle("STOK_BEDEN", "bigint");
            t17.alanEkle("STOK_DROP", "bigint");
            t17.alanEkle("AD", "nvarchar(50)");
            t17.transferTablo = "STOK_BARKOD";
            t17.Indexler.Add(new Tablo.sqlIndex("ID", "stokBarkod", "ID"));
            // Leads with BARKOD, which matches the WHERE B.BARKOD= filter that every barcode
            // lookup uses.
            t17.Indexler.Add(new Tablo.sqlIndex("BARKSSB", "stokBarkod", "BARKOD,STOK_STOK_BIRIM"));
            t17.Indexler.Add(new Tablo.sqlIndex("SSB", "stokBarkod", "STOK_STOK_BIRIM"));
            tablolar.Add(t17);

            //STOK STOK BİRİM FİYAT
            Tablo t18 = new Tablo("stokStokBirimFiyat");            
            t18.alanEkle("ID", "bigint");
            t18.alanEkle("STOK_STOK_BIRIM", "bigint");
            t18.alanEkle("DOVIZ_AD", "bigint");
            t18.alanEkle("STOK_FIYAT_AD", "bigint");
            t18.alanEkle("FIYAT", "numeric(18,8)");
            t18.alanEkle("KDV_DAHILMI", "bit");
            t18.transferTablo = "STOK_STOK_BIRIM_FIYAT";
            t18.Indexler.Add(new Tablo.sqlIndex("ID", "stokStokBirimFiyat", "ID"));
            t18.Indexler.Add(new Tablo.sqlIndex("SSB", "stokStokBirimFiyat", "STOK_STOK_BIRIM"));
            // Covers the join on STOK_STOK_BIRIM together with STOK_FIYAT_AD used in
            // barkodBulFiyat.
            t18.Indexler.Add(new Tablo.sqlIndex("SSBFYT", "stokStokBirimFiyat", "STOK_STOK_BIRIM,STOK_FIYAT_AD"));
            tablolar.Add(t18);

            //Etiket Dizayn
            Tablo t19 = new Tablo("etiketDizayn");
            t19.alanEkle("ID", "bigint");
            t19.alanEkle("AD", "nvarchar(100)");
            t19.transferTablo = "EtiketMobile";
            // Seeds a default design with ID 0.
            t19.ilkKayitlar.Add(new Tablo.varsayilanKayit("insert into etiketDizayn (ID,AD) VALUES (0,'Varsayılan Etiket') ", "ID=0"));
            t19.genel = true;
            tablolar.Add(t19);

            //YETKİ
            Tablo t20 = new Tablo("yetki");
            t20.alanEkle("ID", "bigint");
            t20.alanEkle("AS_YETKI_GRUBU", "bigint");
            t20.alanEkle("FATURA", "bit");
            t20.alanEkle("IRSALIYE", "bit");
            t20.alanEkle("SIPARIS", "bit");
            t20.alanEkle("EMANET", "bit");
            t20.alanEkle("SAYIM", "bit");
            t20.alanEkle("TALEP_FISI", "bit");
            t20.alanEkle("SEVK_FISI", "bit");
            t20.alanEkle("TAHSILAT", "bit");
            t20.alanEkle("MASRAF", "bit");
            t20.alanEkle("YENI_CARI", "bit");
            t20.alanEkle("CARI_RAPOR", "bit");
            t20.alanEkle("FIYAT_DEGISTIRME", "bit");
            t20.alanEkle("SATIR_ISKONTOSU", "bit");
            t20.alanEkle("FIS_ISKONTOSU", "bit");
            t20.alanEkle("BEDELSIZ", "bit");
            t20.alanEkle("VADE", "bit");
            t20.alanEkle("YENI_STOK", "bit");
            t20.alanEkle("ALIS_FIYATI_GORUR", "bit");
            t20.alanEkle("KONUM_TAKIP", "bit");
            t20.alanEkle("TEKLIF", "bit");
            t20.alanEkle("STOK_YENI_FIYAT", "bit");
            t20.alanEkle("FIS_DUZELTME", "bit");
            t20.alanEkle("STOK_EKSI_BAKIYE_VERIR_MI", "bit");
            t20.alanEkle("FIYAT_GOR", "bit");
            t20.alanEkle("STOK_MERKEZE_AKTARMA", "bit");
            t20.alanEkle("ETIKET_BASMA", "bit");
            t20.alanEkle("STOK_KONTROL", "bit");
            t20.alanEkle("TUCCAR_PLASIYER", "bit");
            t20.alanEkle("STOK", "bit");
            t20.alanEkle("CARI", "bit");
            t20.alanEkle("ISIMDEN_STOK_ARAMA", "bit");
            t20.alanEkle("AJANDA", "bit");
            t20.alanEkle("SIPARIS_KARSILAMA", "bit");
            t20.alanEkle("SATIS_SEVKIYATI", "bit");
            t20.alanEkle("URUN_YERLESTIRME", "bit");
            t20.alanEkle("LOKASYON_SEVKIYATI", "bit");
            t20.alanEkle("FIS", "bit");
            t20.alanEkle("MUSTAHSIL_FISI", "bit");
            t20.alanEkle("ONAYLANMIS_SIPARISLER_STOK_MIKTARINI_ETKILESINMI", "bit");
            t20.alanEkle("ESKI_BELGELERI_GOREBILSIN", "bit");
            t20.alanEkle("BEKLEYEN_SIPARISLER", "bit");
            t20.alanEkle("ONAYSIZ_SIPARIS_SILME", "bit");
            t20.alanEkle("SIPARIS_ONAYLAMA", "bit");
            t20.alanEkle("PAKETCI", "bit");
            t20.alanEkle("GECIKMIS_HESABA_SATIS_YAPMA", "bit");
            t20.alanEkle("TEKLIF_LISTESI_RAPORU", "bit");
            t20.Indexler.Add(new Tablo.sqlIndex("ID", "yetki", "ID"));
            // The seeded permission row has ID 0 and group 0, and every permission column is set
            // to 1.
            t20.ilkKayitlar.Add(new Tablo.varsayilanKayit("INSERT INTO yetki (ID,AS_YETKI_GRUBU,FATURA,IRSALIYE,SIPARIS,EMANET,SAYIM,TALEP_FISI,SEVK_FISI,TAHSILAT,MASRAF,YENI_CARI,CARI_RAPOR,FIYAT_DEGISTIRME,SATIR_ISKONTOSU,FIS_ISKONTOSU,BEDELSIZ,VADE,YENI_STOK,ALIS_FIYATI_GORUR,KONUM_TAKIP,TEKLIF,STOK_YENI_FIYAT,FIS_DUZELTME,STOK_EKSI_BAKIYE_VERIR_MI,FIYAT_GOR,STOK_MERKEZE_AKTARMA,ETIKET_BASMA,STOK_KONTROL,TUCCAR_PLASIYER,STOK,CARI,ISIMDEN_STOK_ARAMA,AJANDA,SIPARIS_KARSILAMA,SATIS_SEVKIYATI,URUN_YERLESTIRME,LOKASYON_SEVKIYATI,FIS,MUSTAHSIL_FISI,ONAYLANMIS_SIPARISLER_STOK_MIKTARINI_ETKILESINMI,ESKI_BELGELERI_GOREBILSIN,BEKLEYEN_SIPARISLER,ONAYSIZ_SIPARIS_SILME,SIPARIS_ONAYLAMA,PAKETCI,GECIKMIS_HESABA_SATIS_YAPMA,TEKLIF_LISTESI_RAPORU) VALUES (0,0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1)", "ID=0"));
            t20.transferTablo = "AS_YETKI";
            t20.genel = true;
            tablolar.Add(t20);

        }

        /// <summary>
        /// Declares the tables that hold data created on the device: transfer records, documents
        /// and their lines, stock counts, location requests and labels. Each starts with an
        /// identity key, and none is marked genel, so GenelDataYukle never loads them.
        /// </summary>
        public void veriNesneleri2()
        {
            //Transfer
            Tablo T1 = new Tablo("Transfer");
            // The key is declared first because kaydetSatir reads the new row's id by ordering on
            // alanlar[0].
            T1.alanEkle("Id", "bigint", "not Null Identity(1,1)");
            T1.alanEkle("Ad", "nvarchar(150)");
            T1.alanEkle("TrnID", "bigint");
            T1.alanEkle("Tarih", "datetime");
            T1.alanEkle("Durum", "bit");
            T1.alanEkle("Notu", "nvarchar(500)");
            tablolar.Add(T1);

            //Fiş
            Tablo t21 = new Tablo("fis");
            // SqlInsert and SqlInsertIdBul skip a field only when its property text contains
            // lower-case "identity"; only skipped fields get no parameter.
            t21.alanEkle("id", "bigint", "not null identity(1,1)");
            t21.alanEkle("fisTuru", "bigint");
            t21.alanEkle("lokasyon", "bigint");
            t21.alanEkle("cari", "bigint");
            t21.alanEkle("cariAdres", "bigint");
            t21.alanEkle("belgeNo", "nvarchar(50)");
            t21.alanEkle("fisTarihi", "datetime");
            t21.alanEkle("dovizAd", "bigint");
            t21.alanEkle("kur", "numeric(18,8)");            
            t21.alanEkle("cariPersonel", "bigint");
            t21.alanEkle("satirToplam", "numeric(18,8)");
            t21.alanEkle("satirIskontoToplam", "numeric(18,8)");
            t21.alanEkle("fisIskonto", "nvarchar(20)");
            t21.alanEkle("fisIskontoToplam", "numeric(18,8)");
            t21.alanEkle("kdvToplam", "numeric(18,8)");
            t21.alanEkle("genelToplam", "numeric(18,8)");
            t21.alanEkle("satirToplam", "numeric(18,8)");
            t21.alanEkle("vade", "datetime");
            t21.alanEkle("aciklama", "nvarchar(100)");
            t21.alanEkle("gonderildi", "bit");
            t21.alanEkle("FisId", "bigint");
            t21.alanEkle("karsiLokasyon", "bigint");
            t21.Indexler.Add(new Tablo.sqlIndex("Id", "fis", "Id"));            
            t21.Indexler.Add(new Tablo.sqlIndex("fisTuru", "fis", "fisTuru"));
            t21.Indexler.Add(new Tablo.sqlIndex("fisTarihi", "fis", "fisTarihi"));
            t21.Indexler.Add(new Tablo.sqlIndex("cari", "fis", "cari"));
            // Composite index on fisTarihi, fisTuru and gonderildi, in that order.
            t21.Indexler.Add(new Tablo.sqlIndex("fisTarihiFisTuru", "fis", "fisTarihi,fisTuru,gonderildi"));
            tablolar.Add(t21);

            //Fiş Detay
            Tablo t22 = new Tablo("fisDetay");
            t22.alanEkle("id", "bigint", "not null identity(1,1)");
            // Holds the id of the fis row this line belongs to; the fis index below serves lookups
            // of a document's lines.
            t22.alanEkle("fis", "bigint");
            t22.alanEkle("stok", "bigint");
            t22.alanEkle("stokBirim", "bigint");
            t22.alanEkle("barkod", "nvarchar(20)");
            t22.alanEkle("koliBarkodu", "nvarchar(20)");
            t22.alanEkle("carpan", "numeric(18,8)");
            t22.alanEkle("kab", "int");
            t22.alanEkle("miktar", "numeric(18,8)");
            t22.alanEkle("miktarBedelsiz", "numeric(18,8)");
            t22.alanEkle("fiyat", "numeric(18,8)");
            t22.alanEkle("tutar", "numeric(18,8)");
            t22.alanEkle("iskonto", "nvarchar(20)");
            t22.alanEkle("iskontoHesap", "numeric(18,8)");
            t22.alanEkle("kdvOran", "int");
            t22.alanEkle("netTutar", "numeric(18,8)");
            t22.alanEkle("aciklama", "nvarchar(100)");
            t22.Indexler.Add(new Tablo.sqlIndex("id", "fisDetay", "id"));
            t22.Indexler.Add(new Tablo.sqlIndex("fis", "fisDetay", "fis"));
            tablolar.Add(t22);

            //Sayım
            Tablo t23 = new Tablo("sayim");
            t23.alanEkle("id", "bigint", " not null identity(1,1)");
            t23.alanEkle("lokasyon", "bigint");
            t23.alanEkle("tarih", "datetime");
            t23.alanEkle("aciklama", "nvarchar(100)");
            t23.alanEkle("fis", "bigint");
            t23.alanEkle("gonderildi", "bit");
            t23.Indexler.Add(new Tablo.sqlIndex("id", "sayim", "id"));
            // The index named tarih covers tarih and gonderildi.
            t23.Indexler.Add(new Tablo.sqlIndex("tarih", "sayim", "tarih,gonderildi"));
            tablolar.Add(t23);

            //Sayım Detay
            Tablo t24 = new Tablo("sayimDetay");
            t24.alanEkle("id", "bigint", " not null identity(1,1)");
            t24.alanEkle("sayim", "bigint");
            t24.alanEkle("stok", "bigint");
            t24.alanEkle("barkod", "nvarchar(20)");
            t24.alanEkle("koliBarkod", "nvarchar(20)");
            t24.alanEkle("stokBirim", "bigint");
            t24.alanEkle("carpan", "numeric(18,8)");
            t24.alanEkle("kab", "int");
            t24.alanEkle("hkMiktarFis", "numeric(18,8)");
            t24.alanEkle("miktar", "numeric(18,8)");            
            t24.alanEkle("serinoZorunlu", "bit");
            t24.alanEkle("aciklama", "nvarchar(50)");
            t24.alanEkle("kod", "nvarchar(50)");
            t24.alanEkle("partiNo", "nvarchar(20)");
            t24.alanEkle("partiNoZorunlu", "bit");
            t24.Indexler.Add(new Tablo.sqlIndex("id", "sayimDetay", "id"));
            t24.Indexler.Add(new Tablo.sqlIndex("sayim", "sayimDetay", "sayim"));
            tablolar.Add(t24);

            //Lokasyon Talep
            Tablo t25 = new Tablo("lokasyonTalep");
            t25.alanEkle("id", "bigint", " not null identity(1,1)");
            t25.alanEkle("lokasyon", "bigint");
            t25.alanEkle("hangiLokasyon", "bigint");
            t25.alanEkle("tarih", "datetime");
            t25.alanEkle("personel", "bigint");
            t25.alanEkle("aciklama", "nvarchar(100)");
            t25.alanEkle("aktif", "bit");
            t25.alanEkle("gonderildi", "bit");
            t25.alanEkle("fisId", "bigint");
            t25.Indexler.Add(new Tablo.sqlIndex("id", "lokasyonTalep", "id"));
            // The index named lokasyon covers lokasyon, tarih and gonderildi.
            t25.Indexler.Add(new Tablo.sqlIndex("lokasyon", "lokasyonTalep", "lokasyon,tarih,gonderildi"));
            tablolar.Add(t25);

            //Lokasyon Talep Detay
            Tablo t26 = new Tablo("lokasyonTalepDetay");
            t26.alanEkle("id", "bigint", " not null identity(1,1)");
            t26.alanEkle("lokasyonTalep", "bigint");
            t26.alanEkle("stok", "bigint");
            t26.alanEkle("barkod", "nvarchar(100)");
            t26.alanEkle("stokBirim", "bigint");
            t26.alanEkle("kab", "int");
            t26.alanEkle("hkMiktar", "numeric(18,8)");
            t26.alanEkle("miktar", "numeric(18,8)");
            t26.alanEkle("aciklama", "nvarchar(50)");
            t26.alanEkle("kod", "nvarchar(50)");
            t26.Indexler.Add(new Tablo.sqlIndex("id", "lokasyonTalepDetay", "id"));
            t26.Indexler.Add(new Tablo.sqlIndex("lokasyonTalep", "lokasyonTalepDetay", "lokasyonTalep"));
            tablolar.Add(t26);

            //Etiket
            Tablo t27 = new Tablo("etiket");
            t27.alanEkle("id", "bigint", " not null identity(1,1)");
            t27.alanEkle("lokasyon", "bigint");
            t27.alanEkle("etiketDizayn", "bigint");
            t27.alanEkle("Grup", "nvarchar(20)");
            t27.alanEkle("stok", "bigint");
            t27.alanEkle("barkod", "nvarchar(20)");
            t27.alanEkle("stokBirim", "bigint");
            t27.alanEkle("stokFiyatAd", "bigint");
            t27.alanEkle("fiyat", "numeric(18,8)");
            t27.alanEkle("etiketAdet", "int");
            t27.alanEkle("gonderildi", "bit");
            t27.Indexler.Add(new Tablo.sqlIndex("id", "etiket", "id"));            
            // Composite index on lokasyon, gonderildi and stok, in that order.
            t27.Indexler.Add(new Tablo.sqlIndex("lokgonstok", "etiket", "lokasyon,gonderildi,stok"));            
            tablolar.Add(t27);            

        }

        /// <summary>
        /// Asks every Tablo to create its table, then re-creates all indexes, then stores the
        /// current fingerprint in Veri.VT and saves the settings. Saving last means that on the
        /// next veriTabaniKontrol the versions match and this rebuild does not run again.
        /// </summary>
        public void nesneOlustur()
        {
            if (tablolar.Count > 0)
            {
                foreach (Tablo tablo in tablolar)
                {
                    tablo.tabloOlustur(baglantiMetni);
                }
            }
            // A throwaway Label lets indexleriOlustur update its progress text on a control that
            // is never shown.
            Label dbLb = new Label();            
            indexleriOlustur(dbLb);
            Veri.VT.dbVersiyon = tablolarVersiyon();
            Veri.VT.AyarKaydet();
        }
        
        /// <summary>
        /// Drops and re-creates every declared index, showing "table&gt;index" on LB when one is
        /// given. Hata is saved first, and each step's error is logged with its command and then
        /// cleared, so that the next check sees only its own error. Dropping an index that does not
        /// exist yet simply logs a failure. At the end the saved value is put back, so index errors
        /// never reach the caller through Hata.
        /// </summary>
        public void indexleriOlustur(Label LB)
        {
            string oncekiHata = this.Hata;
            if (tablolar.Count > 0)
            {
                foreach (Tablo t in tablolar)
                {
                    if (t.Indexler.Count > 0)
                    {
                        foreach (Tablo.sqlIndex i in t.Indexler)
                        {
                            if (LB != null)
                            {
                                LB.Text = t.tabloAdi + ">" + i.ad;
                                LB.Refresh();
                            }
                            string komutC = i.komutCreate;
                            string komutD = i.komutDelete;

                            // The drop runs before the create so that an index already in the file
                            // can be declared again with the same name.
                            sqlCalistir(komutD);
                            if (this.Hata != "")
                            {
                                Veri.logEkle(this.Hata + "\r\n[Komut]" + komutD);
                            }
                            this.Hata = "";
                            sqlCalistir(komutC);
                            if (this.Hata != "")
                            {
                                Veri.logEkle(this.Hata + "\r\n[Komut]" + komutC);
                            }
                            this.Hata = "";
                        }
                    }
                }
            }
            this.Hata = oncekiHata;
        }

        #endregion

        #region //SQL
        /// <summary>
        /// Runs one statement on a fresh connection and returns true if it completes. On failure
        /// the exception is logged with the statement text and its message goes to Hata.
        /// </summary>
        public bool sqlCalistir(string Komut)
        {
            using (SqlCeConnection scSqlConn = new SqlCeConnection(baglantiMetni))
            using (SqlCeCommand scSqlComm = new SqlCeCommand(Komut, scSqlConn))
            {
                try
                {

                    scSqlConn.Open();
                    scSqlComm.ExecuteNonQuery();
                    return true;
                }
                catch (SqlCeException eSQL)
                {
                    Veri.logEkle(eSQL, Komut);
                    this.Hata = eSQL.Message;

                    return false;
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
        /// Runs the statements in order on one connection, showing progress such as "tableKaydet
        /// [3:10]" on Veri.lbPanel. There is no transaction: the batch stops at the first failure,
        /// and the statements before it stay applied. SonKomut keeps the statement that failed so
        /// the log names it. A null Aciklama becomes "Tablo".
        /// </summary>
        public bool sqlCalistir(List<string> Komut,string Aciklama)
        {   
            if (Aciklama == null)
            {
                Aciklama = "Tablo";
            }            
            using (SqlCeConnection scSqlConn = new SqlCeConnection(baglantiMetni))
            {
                string SonKomut = "";
                try
                {
                    scSqlConn.Open();
                    int KomutSay = 0;
                    foreach (string kmt in Komut)
                    {
                        SonKomut = kmt;
                        KomutSay++;
                        using (SqlCeCommand scSqlComm = new SqlCeCommand(kmt, scSqlConn))
                        {
                            scSqlComm.ExecuteNonQuery();
                            if (Veri.lbPanel != null)
                            {
                                Veri.lbPanel.Text = Aciklama + " [" + KomutSay + ":" + Komut.Count + "]";
                                Veri.lbPanel.Refresh();
                            }
                        }
                    }
                    return true;
                }
                catch (SqlCeException eSQL)
                {
                    Veri.logEkle(eSQL, SonKomut);
                    this.Hata = eSQL.Message;
                    return false;
                }
                catch (Exception eC)
                {
                    Veri.logEkle(eC,SonKomut);
                    this.Hata = eC.Message;
                    return false;
                }
            }
        }

        /// <summary>
        /// Runs a query and adds its rows to tb; if tb has no columns yet, the adapter creates them
        /// from the result. On failure the error is logged and stored in Hata, and tb keeps
        /// whatever it held, often no rows. Callers therefore test Rows.Count rather than an
        /// exception.
        /// </summary>
        public void tabloDoldur(ref DataTable tb,string Komut)
        {

            using (SqlCeConnection scSqlConnection = new SqlCeConnection(baglantiMetni))
            using (SqlCeCommand scSqlCommand = new SqlCeCommand(Komut, scSqlConnection))
            {
                try
                {
                    scSqlConnection.Open();
                    SqlCeDataAdapter dtp = new SqlCeDataAdapter(scSqlCommand);                    
                    dtp.Fill(tb);

                }
                catch (SqlCeException eSQL)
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
        /// Returns the first column of the first row as an int, or VDeger when there is no row. Any
        /// error also returns VDeger and sets Hata. A NULL value turns into "" through ToString, so
        /// int.Parse throws and VDeger is returned.
        /// </summary>
        public int sqlInt32(string Komut, int VDeger)
        {
            using (SqlCeConnection scSqlConn = new SqlCeConnection(baglantiMetni))
            using (SqlCeCommand scSqlComm = new SqlCeCommand(Komut, scSqlConn))
            try
            {
                scSqlConn.Open();                
                SqlCeDataReader scSqlRed = scSqlComm.ExecuteReader();
                while (scSqlRed.Read())
                {
                    return int.Parse(scSqlRed[0].ToString());
                }

                return VDeger;
            }
            catch (Exception eC)
            {
                this.Hata = eC.Message;
                return VDeger;
            }
        }

        /// <summary>
        /// Same pattern as sqlInt32 for a date: the value is formatted as text, then read back with
        /// DateTime.Parse in the current culture. No row, a NULL value or an error all give VDeger.
        /// </summary>
        public DateTime sqlDateTime(string Komut, DateTime VDeger)
        {
            using (SqlCeConnection scSqlConn = new SqlCeConnection(baglantiMetni))
            using (SqlCeCommand scSqlComm = new SqlCeCommand(Komut, scSqlConn))
                try
                {
                    scSqlConn.Open();
                    SqlCeDataReader scSqlRed = scSqlComm.ExecuteReader();
                    while (scSqlRed.Read())
                    {
                        return DateTime.Parse(scSqlRed[0].ToString());
                    }

                    return VDeger;
                }
                catch (Exception eC)
                {
                    this.Hata = eC.Message;
                    return VDeger;
                }
        }

        /// <summary>
        /// A NULL value comes back as "" rather than VDeger, because DBNull formats as an empty
        /// string. VDeger is returned only when there is no row or the query fails.
        /// </summary>
        public string sqlString(string Komut, string VDeger)
        {
            using (SqlCeConnection scSqlConn = new SqlCeConnection(baglantiMetni))
            using (SqlCeCommand scSqlComm = new SqlCeCommand(Komut, scSqlConn))
            try
            {
                scSqlConn.Open();                
                SqlCeDataReader scSqlRed = scSqlComm.ExecuteReader();
                while (scSqlRed.Read())
                {
                    return scSqlRed[0].ToString();
                }

                return VDeger;
            }
            catch (Exception eC)
            {
                this.Hata = eC.Message;
                return VDeger;
            }
        }

        /// <summary>
        /// Joins the first column of every row with commas: rows 5, 7 and 9 give "5,7,9". No rows
        /// give "" rather than VDeger, which is used only on error. TrimEnd also drops empty values
        /// at the end of the list, so 5, 7 and NULL give "5,7".
        /// </summary>
        public string sqlStringList(string Komut, string VDeger)
        {
            using (SqlCeConnection scSqlConn = new SqlCeConnection(baglantiMetni))
            using (SqlCeCommand scSqlComm = new SqlCeCommand(Komut, scSqlConn))
            try
            {
                    scSqlConn.Open();
                    SqlCeDataReader scSqlRed = scSqlComm.ExecuteReader();
                    string Liste = "";
                    while (scSqlRed.Read())
                    {
                        Liste = Liste+scSqlRed[0].ToString()+",";
                    }

                    return Liste.TrimEnd(new char[] { ',' });
                }
                catch (Exception eC)
                {
                    this.Hata = eC.Message;
                    return VDeger;
                }
        }

        /// <summary>
        /// Parses the first column of the first row as a decimal. When there is no row or the query
        /// fails, the int default is returned widened to decimal.
        /// </summary>
        public Decimal sqlDec(string Komut, int VDeger)
        {
            using (SqlCeConnection scSqlConn = new SqlCeConnection(baglantiMetni))
            using (SqlCeCommand scSqlComm = new SqlCeCommand(Komut, scSqlConn))
                try
                {
                    scSqlConn.Open();
                    SqlCeDataReader scSqlRed = scSqlComm.ExecuteReader();
                    while (scSqlRed.Read())
                    {
                        return Decimal.Parse(scSqlRed[0].ToString());
                    }

                    return VDeger;
                }
                catch (Exception eC)
                {
                    this.Hata = eC.Message;
                    return VDeger;
                }
        }

        /// <summary>
        /// Writes tb back through an adapter built on SELECT * FROM tb.TableName, so TableName must
        /// name a local table whose columns match. The command builder supplies the insert command,
        /// and Update opens the connection itself. Any failure is reported as false with the
        /// message in Hata.
        /// </summary>
        public bool sqlTabloKaydet(ref DataTable tb)
        {
            try
            {
                using (SqlCeConnection SqlConn = new SqlCeConnection(baglantiMetni))
                using (SqlCeDataAdapter Dp = new SqlCeDataAdapter(@"SELECT * FROM " + tb.TableName, SqlConn))
                {
                    SqlCeCommandBuilder scb = new SqlCeCommandBuilder(Dp);	
                    Dp.InsertCommand = scb.GetInsertCommand();
                    Dp.Update(tb);
                    return true;
                }
            }
            catch (Exception ex)
            {
                this.Hata = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a SQL string literal: 12'A becomes
        /// 12''A. A null value becomes an empty string.
        /// </summary>
        private string sqlMetin(string Deger)
        {
            if (Deger == null)
            {
                return "";
            }
            return Deger.Replace("'", "''");
        }

        #endregion

        #region //Data Nesneleri
        /// <summary>
        /// When firmaSabitleri is empty, a full transfer is started; otherwise the genel tables are
        /// loaded from the file. Then the user list is built and the scale and default settings are
        /// copied into Veri. Every read after that uses Veri.dSet.Tables["firmaSabitleri"].Rows[0],
        /// so that table must be in the DataSet with at least one row. If it is not, the exception
        /// is caught, a message is shown and false is returned.
        /// </summary>
        public bool genelDataKontrol()
        {   
            DataTable tbKontrol = new DataTable();            
            tabloDoldur(ref tbKontrol, "SELECT * FROM firmaSabitleri");
            if (tbKontrol.Rows.Count == 0)
            { 
                // transfer_Baslat gets a fresh, unshown Label for its progress text.
                transfer trn = new transfer();
                Label trnLb = new Label();
                trn.transfer_Baslat(ref trnLb);
            }
            else
            {
                GenelDataYukle();
            }

            try
            {
                DataTable tbKullanici = new DataTable("vkullanici");
                // Lists active customers that have a personnel row of type 2, as table vkullanici.
                // The ON 1=1 join attaches the single company row to every user, so COALESCE can
                // pick the personnel's own price list, then the company default, then a fixed
                // fallback. With several firmaSabitleri rows, each user would appear once per row.
                tabloDoldur(ref tbKullanici, "SELECT C.ID, C.AD,P.SIFRE,P.LOKASYON,COALESCE(P.STOK_FIYAT_AD,F.STOK_FIYAT_AD_VARSAYILAN,1016) STOK_FIYAT_AD,P.AS_YETKI_GRUBU FROM cariPersonel P INNER JOIN cari C ON C.ID=P.CARI Inner Join firmaSabitleri F ON 1=1 WHERE C.AKTIF=1 AND P.CARI_PERSONEL_TUR=2");

                // A DataSet rejects a second table with the same name, so this Add relies on
                // Veri.dSet not already holding a vkullanici table. GenelDataYukle's Reset clears
                // it.
                Veri.dSet.Tables.Add(tbKullanici);

                // The list is created only when it is null and is appended to afterwards, so each
                // call adds the flags again.
                if(Veri.teraziBayrakTartim == null)
                {
                    Veri.teraziBayrakTartim = new List<string>();
                }
                // The DataRow indexer returns DBNull.Value rather than null for a missing value,
                // and ToString turns DBNull into an empty string.
                if (Veri.dSet.Tables["firmaSabitleri"].Rows[0]["TERAZITARTIMBAYRAGI1"] != null)
                {
                    Veri.teraziBayrakTartim.Add(Veri.dSet.Tables["firmaSabitleri"].Rows[0]["TERAZITARTIMBAYRAGI1"].ToString());
                }
                if (Veri.dSet.Tables["firmaSabitleri"].Rows[0]["TERAZITARTIMBAYRAGI2"] != null)
                {
                    Veri.teraziBayrakTartim.Add(Veri.dSet.Tables["firmaSabitleri"].Rows[0]["TERAZITARTIMBAYRAGI2"].ToString());
                }
                if (Veri.dSet.Tables["firmaSabitleri"].Rows[0]["TERAZITARTIMBAYRAGI3"] != null)
                {
                    // The third flag column holds a comma-separated list. "21,22," adds "21" and
                    // "22". Entries are added as written, and only entries that are blank after
                    // trimming are skipped.
                    string[] bayraklar = Veri.dSet.Tables["firmaSabitleri"].Rows[0]["TERAZITARTIMBAYRAGI3"].ToString().Split(new char[] { ',' });
                    if (bayraklar.Length > 0)
                    {
                        foreach (string bayrak in bayraklar)
                        {
                            if (bayrak.Trim() != "")
                            {
                                Veri.teraziBayrakTartim.Add(bayrak);
                            }
                        }
                        
                    }
                }
                if (Veri.dSet.Tables["firmaSabitleri"].Rows[0]["TERAZIADETBAYRAGI"] != null)
                {
                    Veri.teraziBayrakAdet = Veri.dSet.Tables["firmaSabitleri"].Rows[0]["TERAZIADETBAYRAGI"].ToString();
                }
                if (Veri.dSet.Tables["firmaSabitleri"].Rows[0]["TERAZITUTARBAYRAGI"] != null)
                {
                    Veri.teraziBayrakTutar = Veri.dSet.Tables["firmaSabitleri"].Rows[0]["TERAZITUTARBAYRAGI"].ToString();
                }
                if (Veri.dSet.Tables["firmaSabitleri"].Rows[0]["VARSAYILANCARI"] != null)
                {
                    // int.Parse needs a value here; an empty column makes it throw, which lands in
                    // the catch.
                    Veri.varsayilanCari = int.Parse(Veri.dSet.Tables["firmaSabitleri"].Rows[0]["VARSAYILANCARI"].ToString());
                }
                if (Veri.dSet.Tables["firmaSabitleri"].Rows[0]["STOK_FIYAT_AD_VARSAYILAN"] != null)
                {
                    Veri.varsayilanFiyatAd = int.Parse(Veri.dSet.Tables["firmaSabitleri"].Rows[0]["STOK_FIYAT_AD_VARSAYILAN"].ToString());
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Veritabanından veri okunamıyor");
                this.Hata = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Clears the whole DataSet, including any earlier vkullanici table, then loads every genel
        /// table with SELECT *. Each table is named after tabloAdi, which is how later code finds
        /// it, for example Veri.dSet.Tables["firmaSabitleri"].
        /// </summary>
        public void GenelDataYukle()
        {
            Veri.dSet.Reset();
            if (tablolar.Count > 0)
            {
                DataTable tb;
                foreach (Tablo tl in tablolar)
                {
                    if (tl.genel)
                    {
                        tb = new DataTable(tl.tabloAdi);
                        tabloDoldur(ref tb, "SELECT * FROM " + tl.tabloAdi);
                        Veri.dSet.Tables.Add(tb);
                    }
                }                
            }
        }

        /// <summary>
        /// Loads the saved view settings from Gorunum.XML, schema included. If the file is missing,
        /// or lacks a Gorunum table, an empty table from GorunumTablosu is added and the file is
        /// written back, so later readers can always find Gorunum. A read error is logged and
        /// handled the same way as a missing table.
        /// </summary>
        public void GorunumYukle()
        {

            //Görünüm Listesi
            if (Veri.DsGorunum == null)
            {
                Veri.DsGorunum = new DataSet();
            }
            //Görünüm Listesi Xml Kontrol
            if (File.Exists(Veri.GorunumFile))
            {
                try
                {
                    // ReadSchema takes the column types from the schema stored in the file, so Id
                    // and Width come back as Int32.
                    Veri.DsGorunum.ReadXml(Veri.GorunumFile, XmlReadMode.ReadSchema);
                }
                catch (Exception e1)
                {
                    Veri.logEkle(e1, "Görünüm Dosyası Yok");

                }
                if (!Veri.DsGorunum.Tables.Contains("Gorunum"))
                {
                    Veri.DsGorunum.Tables.Add(GorunumTablosu());
                    Veri.DsGorunum.DataSetName = "Gorunumler";
                    Veri.DsGorunum.WriteXml(Veri.GorunumFile, XmlWriteMode.WriteSchema);
                }
            }
            else
            {
                Veri.DsGorunum.Tables.Add(GorunumTablosu());
                Veri.DsGorunum.DataSetName = "Gorunumler";
                Veri.DsGorunum.WriteXml(Veri.GorunumFile, XmlWriteMode.WriteSchema);
            }

        }

        /// <summary>
        /// Builds the empty Gorunum table: an auto-incrementing Id starting at 1, text columns
        /// named after DataGrid style settings, and an integer Width.
        /// </summary>
        public DataTable GorunumTablosu()
        {
            DataTable tb = new DataTable();
            tb.TableName = "Gorunum";
            DataColumn C1 = new DataColumn("Id", Type.GetType("System.Int32"));
            DataColumn C2 = new DataColumn("Form", Type.GetType("System.String"));
            DataColumn C3 = new DataColumn("DataGrid", Type.GetType("System.String"));
            DataColumn C4 = new DataColumn("DataGridTableStyle", Type.GetType("System.String"));
            DataColumn C5 = new DataColumn("MappingName", Type.GetType("System.String"));
            DataColumn C6 = new DataColumn("HeaderText", Type.GetType("System.String"));
            DataColumn C7 = new DataColumn("Width", Type.GetType("System.Int32"));
            DataColumn C8 = new DataColumn("Format", Type.GetType("System.String"));
            C1.AutoIncrement = true;
            C1.AutoIncrementSeed = 1;
            C1.AutoIncrementStep = 1;
            tb.Columns.Add(C1);
            tb.Columns.Add(C2);
            tb.Columns.Add(C3);
            tb.Columns.Add(C4);
            tb.Columns.Add(C5);
            tb.Columns.Add(C6);
            tb.Columns.Add(C7);
            tb.Columns.Add(C8);
            return tb;
        }

        #endregion

        #region //Sistem ihtiyaçları
        /// <summary>
        /// Finds the stock unit that owns a scanned barcode, through stokBarkod, stokStokBirim,
        /// stok and stokBirim. For a base unit (CARPAN 1) the scanned code is returned as BARKOD
        /// and KOLI_BARKOD is empty. For a package with CARPAN 12, BARKOD is the package's
        /// IC_BARKOD, KOLI_BARKOD is the scanned code and CARPAN is 12. Because the joins are
        /// inner, a barcode missing any link is not found. The method returns the first row, or
        /// null.
        /// </summary>
        public DataRow barkodBul(string Barkod)
        {
            
            if (tbBarkod == null)
            {
                tbBarkod = new DataTable();
            }
            // Reset removes the old columns as well as the rows, so the new query's columns
            // replace those of the previous lookup.
            tbBarkod.Reset();
            tabloDoldur(ref tbBarkod, "SELECT SSB.STOK,S.KOD,S.AD,SSB.STOK_BIRIM,SB.AD STOK_BIRIM_AD,SSB.CARPAN,CASE WHEN SSB.CARPAN=1 THEN B.BARKOD ELSE B.IC_BARKOD END BARKOD,CASE WHEN SSB.CARPAN=1 THEN '' ELSE B.BARKOD END KOLI_BARKOD FROM stokBarkod B INNER JOIN stokStokBirim SSB ON SSB.ID=B.STOK_STOK_BIRIM INNER JOIN stok S ON S.ID=SSB.STOK INNER JOIN stokBirim SB ON SB.ID=SSB.STOK_BIRIM WHERE B.BARKOD='" + sqlMetin(Barkod) + "'");
            if (tbBarkod != null)
            {
                if (tbBarkod.Rows.Count > 0)
                {
                    return tbBarkod.Rows[0];
                }
            }
            return null;

        }

        /// <summary>
        /// Like barkodBul, but adds purchase data and a VAT-inclusive price from price list
        /// fiyatAdNo. A non-zero price of the scanned unit is used first, multiplied by
        /// (100+KDV_TOPTAN)/100 when it excludes VAT. A zero or missing price falls back to another
        /// unit of the same stock, scaled by CARPAN. For example, a box with CARPAN 12 and no
        /// price, whose piece (CARPAN 1) costs 5 excluding 20% VAT, gives 5/1*12*1.2 = 72. FX.ID
        /// identifies the price row used for that fallback.
        /// </summary>
        public DataRow barkodBulFiyat(string Barkod,int fiyatAdNo)
        {
            
            // When KDV_TOPTAN is NULL, because the stock has no stokVergi row, the VAT factor is
            // NULL, so a price stored without VAT turns the whole FIYAT into NULL. With several
            // other units, TOP(1) without ORDER BY takes whichever row comes first.
            string cmm = "SELECT TOP(1) SSB.STOK,S.KOD,S.AD,SSB.STOK_BIRIM,SB.AD STOK_BIRIM_AD,SSB.CARPAN,CASE WHEN SSB.CARPAN=1 THEN B.BARKOD ELSE B.IC_BARKOD END BARKOD,CASE WHEN SSB.CARPAN=1 THEN '' ELSE B.BARKOD END KOLI_BARKOD,SV.KDV_TOPTAN,S.SON_ALIS_FIYAT,S.ISKONTO_ALIS " +
                         ",COALESCE(CASE WHEN F.FIYAT=0 THEN NULL ELSE F.FIYAT*CASE WHEN F.KDV_DAHILMI=0 THEN ((100+SV.KDV_TOPTAN)/100) ELSE 1 END END,(FX.FIYAT/SSBX.CARPAN*SSB.CARPAN)*CASE WHEN FX.KDV_DAHILMI=0 THEN ((100+SV.KDV_TOPTAN)/100) ELSE 1 END ) FIYAT" +
                         ",FX.ID" +
                         " FROM stokBarkod B " +
                         " INNER JOIN stokStokBirim SSB ON SSB.ID=B.STOK_STOK_BIRIM " +
                         " INNER JOIN stok S ON S.ID=SSB.STOK " +
                         " INNER JOIN stokBirim SB ON SB.ID=SSB.STOK_BIRIM " +
                         " LEFT JOIN stokVergi SV ON SV.ID=S.STOK_VERGI " +
                         " LEFT JOIN stokStokBirimFiyat F ON F.STOK_STOK_BIRIM=SSB.ID AND F.STOK_FIYAT_AD=" + fiyatAdNo.ToString()+
                         " LEFT JOIN stokStokBirim SSBX ON SSBX.STOK=SSB.STOK AND SSBX.ID<>SSB.ID"+
                         " LEFT JOIN stokStokBirimFiyat FX ON FX.STOK_STOK_BIRIM=SSBX.ID AND FX.STOK_FIYAT_AD=" + fiyatAdNo.ToString() +
                         " WHERE B.BARKOD='" + sqlMetin(Barkod) + "'";

            if (tbBarkod == null)
            {
                tbBarkod = new DataTable();
            }
            tbBarkod.Reset();
            tabloDoldur(ref tbBarkod, cmm);
            if (tbBarkod != null)
            {
                if (tbBarkod.Rows.Count > 0)
                {
                    return tbBarkod.Rows[0];
                }
            }
            return null;

        }

        /// <summary>
        /// Returns the purchase-side row for a barcode: the stock and unit as in barkodBul, plus
        /// KDV_TOPTAN, SON_ALIS_FIYAT and ISKONTO_ALIS, and no sales price. TOP(1) keeps a single
        /// row even when the barcode matches several.
        /// </summary>
        public DataRow barkodBulAlis(string Barkod)
        {
            
            if (tbBarkod == null)
            {
                tbBarkod = new DataTable();
            }
            tbBarkod.Reset();
            tabloDoldur(ref tbBarkod, "SELECT TOP(1) SSB.STOK,S.KOD,S.AD,SSB.STOK_BIRIM,SB.AD STOK_BIRIM_AD,SSB.CARPAN,CASE WHEN SSB.CARPAN=1 THEN B.BARKOD ELSE B.IC_BARKOD END BARKOD,CASE WHEN SSB.CARPAN=1 THEN '' ELSE B.BARKOD END KOLI_BARKOD,SV.KDV_TOPTAN,S.SON_ALIS_FIYAT,S.ISKONTO_ALIS FROM stokBarkod B INNER JOIN stokStokBirim SSB ON SSB.ID=B.STOK_STOK_BIRIM INNER JOIN stok S ON S.ID=SSB.STOK INNER JOIN stokBirim SB ON SB.ID=SSB.STOK_BIRIM LEFT JOIN stokVergi SV ON SV.ID=S.STOK_VERGI WHERE B.BARKOD='" + sqlMetin(Barkod) + "'");
            if (tbBarkod != null)
            {
                if (tbBarkod.Rows.Count > 0)
                {
                    return tbBarkod.Rows[0];
                }
            }
            return null;
        }
        /// <summary>
        /// Builds a label row for stock stokNo at price list FiyatNo. The constant columns give
        /// editable defaults: YENI_FIYAT starts equal to FIYAT and ETIKET_ADET starts at 1. The
        /// result goes into a local table, not tbBarkod, so a later lookup does not touch the row.
        /// Barkod must not be null, since Trim is called on it.
        /// </summary>
        public DataRow StokBulEtiket(int stokNo, string Barkod, int FiyatNo)
        {
            string Cmm = "SELECT S.ID,S.KOD,G.AD KT_STOK_GRUP,S.AD,SB.AD STOK_BIRIM,S.SON_ALIS_FIYAT,SFA.AD STOK_FIYAT_AD,DV.AD DOVIZ_AD,SSBF.FIYAT,S.KARMARJI,CAST(0 AS DECIMAL(18,8)) BELGE_KAR_MARJI,SSBF.FIYAT YENI_FIYAT,0 INSERT_DONUS_FIYATI,1 ETIKET_ADET,SSBF.ID STOK_STOK_BIRIM_FIYAT_ID,0 PC_ID,SSB.CARPAN,SSBF.STOK_STOK_BIRIM,0 STOK_INSERT_ID,0 MEVCUT";
            Cmm = Cmm + ",M.AD STOK_MARKA,V.KDV_PAREKENDE,0 MOBIL,'' SOK1,'' SOK2,'' SOK3,'' SOK4,'' SOK5";
            Cmm = Cmm + ",0 RAPOR_BELGE";
            Cmm = Cmm + ",BAR.AD BARKOD_AD";
            Cmm = Cmm + " FROM stok S ";
            Cmm = Cmm + " LEFT JOIN stokStokBirim SSB ON SSB.STOK=S.ID";
            Cmm = Cmm + " LEFT JOIN stokBirim SB ON SB.ID=SSB.STOK_BIRIM";
            Cmm = Cmm + " LEFT JOIN stokStokBirimFiyat SSBF ON SSBF.STOK_STOK_BIRIM=SSB.ID";
            Cmm = Cmm + " LEFT JOIN stokFiyatAd SFA ON SFA.ID=SSBF.STOK_FIYAT_AD";
            Cmm = Cmm + " LEFT JOIN dovizAd DV ON DV.ID=SSBF.DOVIZ_AD";
            Cmm = Cmm + " LEFT JOIN stokGrup G ON G.ID=S.STOK_GRUP";
            Cmm = Cmm + " LEFT JOIN stokMarka M ON M.ID=S.STOK_MARKA";
            Cmm = Cmm + " LEFT JOIN stokVergi V ON V.ID=S.STOK_VERGI";
            Cmm = Cmm + " LEFT JOIN stokBarkod BAR ON BAR.STOK_STOK_BIRIM=SSB.ID";
            Cmm=Cmm+" WHERE S.ID="+ stokNo;
            // The WHERE test on SSBF makes the price join behave like an inner join: a stock
            // without a price in FiyatNo returns no row, and the method returns null.
            Cmm = Cmm + " AND SSBF.STOK_FIYAT_AD=" + FiyatNo;
            // An empty barcode does not narrow the result, so the first row may belong to any
            // barcode of any priced unit of the stock.
            if (Barkod.Trim() != "")
            {
                Cmm = Cmm + " AND BAR.BARKOD='" + sqlMetin(Barkod) + "' ";
            }
            DataTable tb = new DataTable();
            tabloDoldur(ref tb, Cmm);
            if (tb != null)
            {
                if (tb.Rows.Count > 0)
                {
                    return tb.Rows[0];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns one row for stock stokNo. The unit marked VARSAYILAN comes first, then the
        /// lowest barcode id, with a NULL VARSAYILAN counted as 0. Barcodes are left-joined, so a
        /// stock with no barcode is still found with BARKOD NULL, but a stock with no unit returns
        /// null. Unlike barkodBulFiyat, the price joins carry no price-list condition, so price
        /// rows of any list can join.
        /// </summary>
        public DataRow stokBul(int stokNo)
        {
            
            string cmm = "SELECT SSB.STOK,S.KOD,S.AD,SSB.STOK_BIRIM,SB.AD STOK_BIRIM_AD,SSB.CARPAN,CASE WHEN SSB.CARPAN=1 THEN B.BARKOD ELSE B.IC_BARKOD END BARKOD,CASE WHEN SSB.CARPAN=1 THEN '' ELSE B.BARKOD END KOLI_BARKOD,S.SON_ALIS_FIYAT,V.KDV_TOPTAN,S.ISKONTO_ALIS " +
                         ",COALESCE(CASE WHEN F.FIYAT=0 THEN NULL ELSE F.FIYAT*CASE WHEN F.KDV_DAHILMI=0 THEN ((100+V.KDV_TOPTAN)/100) ELSE 1 END END,(FX.FIYAT/SSBX.CARPAN*SSB.CARPAN)*CASE WHEN FX.KDV_DAHILMI=0 THEN ((100+V.KDV_TOPTAN)/100) ELSE 1 END ) FIYAT" +
                         " FROM stok S " +
                         " INNER JOIN stokStokBirim SSB ON SSB.STOK=S.ID " +
                         " LEFT JOIN stokBirim SB ON SB.ID=SSB.STOK_BIRIM " +
                         " LEFT JOIN stokBarkod B ON B.STOK_STOK_BIRIM=SSB.ID " +
                         " LEFT JOIN stokVergi V ON V.ID=S.STOK_VERGI " +
                         " LEFT JOIN stokStokBirimFiyat F ON F.STOK_STOK_BIRIM=SSB.ID" +
                         " LEFT JOIN stokStokBirim SSBX ON SSBX.STOK=SSB.STOK AND SSBX.ID<>SSB.ID" +
                         " LEFT JOIN stokStokBirimFiyat FX ON FX.STOK_STOK_BIRIM=SSBX.ID" +
                         " WHERE S.ID= " + stokNo.ToString() + " " +
                         " ORDER BY COALESCE(SSB.VARSAYILAN,0) DESC,B.ID ASC";
            if (tbBarkod == null)
            {
                tbBarkod = new DataTable();
            }
            tbBarkod.Reset();
            tabloDoldur(ref tbBarkod, cmm );
            if (tbBarkod != null)
            {
                if (tbBarkod.Rows.Count > 0)
                {
                    return tbBarkod.Rows[0];
                }
            }
            return null;
        }

        /// <summary>
        /// Saves one row and returns its key, or -1. The definition is found by the DataTable's
        /// name, which must equal a declared tabloAdi. Only an Added row is inserted, and only when
        /// it has no positive id or Id. Every other row is updated, and for an update the value in
        /// the first column is returned. A failed update shows Hata in a message box; a failed
        /// insert returns -1 silently.
        /// </summary>
        public int kaydetSatir(DataRow rowR)
        {
            if (rowR == null)
            {
                return -1;
            }
            string Komut = "";
            Tablo tabl = bulTablo(rowR.Table.TableName);
            bool Insert = (rowR.RowState == DataRowState.Added);
            // An Added row whose id is already positive, such as 15, is updated rather than
            // inserted again.
            if (rowR.Table.Columns.Contains("id") && Veri.isNumeric(rowR["id"].ToString()) && long.Parse(rowR["id"].ToString()) > 0)
            {
                Insert = false;
            }
            if (rowR.Table.Columns.Contains("Id") && Veri.isNumeric(rowR["Id"].ToString()) && long.Parse(rowR["Id"].ToString()) > 0)
            {
                Insert = false;
            }
            if (Insert)
            {
                int ISonId = 0;
                Komut = tabl.komutInsert(rowR);
                if (SqlInsert(Komut, rowR, tabl))
                {
                    // The new key is read as the highest key in the table. For example, fis
                    // holding ids 1 to 7 gets 8 from the insert, and "select top(1) id from fis
                    // order by id desc" returns 8.
                    Komut = "select top(1) " + tabl.alanlar[0].alanAdi + " from " + tabl.tabloAdi + " order by " + tabl.alanlar[0].alanAdi + " desc";
                    if (SqlSonId(Komut, ref ISonId))
                    {
                        return ISonId;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            else
            {                
                Komut = tabl.komutUpdate(rowR);
                if (sqlCalistir(Komut))
                {
                    return int.Parse(rowR[0].ToString());
                }
                else
                {
                    MessageBox.Show(this.Hata);
                    return -1;
                }
            }
        }

        public bool SqlUpdate(string komut, DataRow Rw)
        {
            Tablo tbl = bulTablo(Rw.Table.TableName);
            foreach (tabloAlan alan in tbl.alanlar)
            {
                komut = komut.Replace("@" + alan.alanAdi, sqlDeger(Rw, alan));
            }
            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(baglantiMetni))
                using (SqlCeCommand cmd = new SqlCeCommand(komut, conn))
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                this.Hata = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Formats one row value as a SQL literal chosen by the declared type. Numbers use seven
        /// decimals and a dot, so 12.5 gives "12.5000000" even when the culture writes a comma.
        /// Integers go through int.Parse, bits become 1 or 0, text is quoted with quotes doubled,
        /// and datetimes become 'yyyy-MM-dd HH:mm:ss'. Unlisted types give "". A DBNull value gives
        /// the word null.
        /// </summary>
        public string sqlDeger(DataRow R, tabloAlan A)
        {
            // When the row has no id column, the field is renamed to Id on the definition object
            // itself, so the shared Tablo keeps the name Id afterwards.
            if (!R.Table.Columns.Contains(A.alanAdi) && A.alanAdi == "id")
            {
                A.alanAdi = "Id";
            }
            if (R[A.alanAdi] == DBNull.Value)
            {
                return "null";
            }
            else
            {
                if (A.alanTipi.StartsWith("numeric") || A.alanTipi == "money" || A.alanTipi == "float" || A.alanTipi == "real")
                {
                    return decimal.Parse(R[A.alanAdi].ToString()).ToString("#0.#000000").Replace(",", ".");
                }
                else
                {
                    if (A.alanTipi == "bigint" || A.alanTipi == "int" || A.alanTipi == "smallint" || A.alanTipi == "tinyint")
                    {
                        return int.Parse(R[A.alanAdi].ToString()).ToString("#0").Replace(",", ".");
                    }
                    else
                    {
                        if (A.alanTipi == "bit")
                        {
                            if (bool.Parse(R[A.alanAdi].ToString()))
                            {
                                return "1";
                            }
                            else
                            {
                                return "0";
                            }
                        }
                        else
                        {
                            if (A.alanTipi.StartsWith("nvarchar") || A.alanTipi.StartsWith("nchar") || A.alanTipi.StartsWith("ntext"))
                            {
                                return "'" + R[A.alanAdi].ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                if (A.alanTipi == "datetime")
                                {
                                    return "'" + DateTime.Parse(R[A.alanAdi].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                                }
                                else
                                {
                                    return "";
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name; returns null when no table matches.
        /// </summary>
        public Tablo bulTablo(string tabloAd)
        {
            foreach (Tablo tabl in tablolar)
            {
                if (tabl.tabloAdi == tabloAd)
                {
                    return tabl;
                }
            }
            return null;
        }

        public bool SqlInsert(string Komut, DataRow Rw, Tablo tbl)
        {
            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(baglantiMetni))
                {
                    conn.Open();
                    using (SqlCeCommand cmd = new SqlCeCommand(Komut, conn))
                    {
                        foreach (tabloAlan alan in tbl.alanlar)
                        {
                            if (!alan.ozellik.Contains("identity"))
                            {
                                cmd.Parameters.Add(("@" + alan.alanAdi), Rw[alan.alanAdi]);
                            }
                        }
                        cmd.ExecuteScalar();
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                this.Hata = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the first column of the first row as an int into IId. It returns false when there
        /// is no row or the read fails, and IId is then left unchanged.
        /// </summary>
        public bool SqlSonId(string Komut, ref int IId)
        {
            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(baglantiMetni))
                {
                    conn.Open();
                    using (SqlCeCommand cmd = new SqlCeCommand(Komut, conn))
                    {
                        SqlCeDataReader sqOku = cmd.ExecuteReader();
                        while (sqOku.Read())
                        {
                            IId = int.Parse(sqOku[0].ToString());
                            return true;
                        }
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                this.Hata = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Binds parameters the same way as SqlInsert, but finds the table definition through
        /// Veri.VTC rather than this instance. It returns the first column of the command's first
        /// row as the new id, or -1 when there is no row or an error occurs.
        /// </summary>
        public int SqlInsertIdBul(DataRow rowR,string Komut)
        {   
            Tablo tbl = Veri.VTC.bulTablo(rowR.Table.TableName);
            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(baglantiMetni))
                {
                    conn.Open();
                    using (SqlCeCommand cmd = new SqlCeCommand(Komut, conn))
                    {
                        foreach (tabloAlan alan in tbl.alanlar)
                        {
                            if (!alan.ozellik.Contains("identity"))
                            {
                                cmd.Parameters.Add(("@" + alan.alanAdi), rowR[alan.alanAdi]);
                            }
                        }
                        SqlCeDataReader sqOku;
                        sqOku = cmd.ExecuteReader();

                        while (sqOku.Read())
                        {
                            return int.Parse(sqOku[0].ToString());
                        }
                        return -1;
                    }
                }
            }
            catch (Exception e)
            {
                this.Hata = e.Message;
                return -1;
            }
        }

        /// <summary>
        /// Turns the rows into SQL text and runs it as one batch. A row whose first column is
        /// DBNull or "0" gets an insert, and a Modified row gets an update; a row that is both gets
        /// both. For rows with id 0, id 5 Modified and id 6 Unchanged, two statements run. A table
        /// with nothing to save returns false without touching the database.
        /// </summary>
        public bool tableKaydet(DataTable tablo)
        {
            Tablo Tbl = bulTablo(tablo.TableName);
            string strInsert = string.Empty, strUpdate = string.Empty;
            List<string> komutlar = new List<string>();
            foreach (DataRow Rw in tablo.Rows)
            {
                if (Rw[0] == DBNull.Value || Rw[0].ToString()=="0")
                {
                    strInsert = Tbl.komutInsert(Rw);
                    komutlar.Add(strInsert);                    
                }
                if (Rw.RowState == DataRowState.Modified)
                {
                    strUpdate = Tbl.komutUpdate(Rw);
                    komutlar.Add(strUpdate);                    
                }                
            }
            return komutlar.Count > 0 && sqlCalistir(komutlar, "tableKaydet");
        }

        /// <summary>
        /// Same lookup as bulTablo, written with List.Find; returns null when no table matches.
        /// </summary>
        public Tablo tabloBul(string tabloAd)
        {
            return tablolar.Find(t => t.tabloAdi == tabloAd);
        }

        /// <summary>
        /// Turns a chained discount such as "10+5" into one total percentage. The remainder starts
        /// at 100 and each step keeps (100-rate)/100 of it: 100*0.90 = 90, then 90*0.95 = 85.5, so
        /// 100-85.5 = 14.5 is returned. Commas become dots before splitting, so "7,5+2" reads as
        /// 7.5 and 2. Parts that Veri.isNumeric rejects are skipped, and a null or blank input
        /// gives 0.
        /// </summary>
        public decimal iskontoToDecimal(string Iskonto)
        {
            Decimal Clc = new Decimal(0);
            if (Iskonto == null)
            {
                return Clc;
            }
            if (Iskonto.Trim().Length == 0)
            {
                return Clc;
            }
            decimal Frm = new decimal(100);
            decimal Frm2 = new decimal(100);
            decimal Itr = new decimal(0);
            string[] Oranlar = Iskonto.Trim().Replace(",", ".").Split(new char[] { '+' });
            foreach (string Orn in Oranlar)
            {
                if (Veri.isNumeric(Orn))
                {
                    Itr = decimal.Parse(Orn);
                    Frm = Frm * ((new decimal(100) - Itr) / new decimal(100));
                }
            }
            return (Frm2 - Frm);
        }
        
        #endregion
    }
}
