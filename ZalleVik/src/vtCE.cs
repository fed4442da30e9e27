/*
 * Builds the schema for a local SQL Server Compact database from table definitions held in memory,
 * then executes SQL commands and queries against it. The first constructor fills the `tablolar`
 * list by calling `veriNesneleri` and then `veriNesneleri2`; that order is the order in which
 * tables are created and indexed. `veriTabaniKontrol(true)` deletes the file and recreates it
 * through `veriTabaniOlustur`, which creates the engine file, builds every table and then runs the
 * index commands. The command and query helpers each open their own connection from
 * `baglantiMetni`. They report failures by storing the message in the shared `Hata` field rather
 * than by throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data;
using System.IO;
using System.Windows.Forms;
namespace ZalleVik
{
    /// <summary>
    /// Holds the connection string, the list of table definitions and the last error text; one
    /// instance carries all of them between calls.
    /// </summary>
    class vtCE
    {
        /// <summary>
        /// Folder that holds the database file; `veriTabaniOlustur` creates it if it is absent.
        /// </summary>
        public string veriYolu;
        public string veriDosyasi;
        /// <summary>
        /// Connection string shared by every helper below; each call opens and closes its own
        /// connection with it.
        /// </summary>
        public string baglantiMetni;
        /// <summary>
        /// Table definitions in the order they were added. Creation, index building and
        /// `tablolarVersiyon` all walk this list in that order.
        /// </summary>
        public List<Tablo> tablolar = new List<Tablo>();
        /// <summary>
        /// Message of the most recent caught failure. No method clears it on success, so a stale
        /// message can remain after later calls succeed.
        /// </summary>
        public string Hata;

        /// <summary>
        /// Builds the full schema description for the database file in `veriYolu`; nothing is
        /// written to disk until `veriTabaniKontrol` or `veriTabaniOlustur` is called.
        /// </summary>
        public vtCE()
        {
            veriYolu = Genel.pathOut;
            veriDosyasi = Genel.CEDataFile;
            // The size setting raises the engine's database size limit to 256 MB for any
            // connection opened with this string.
            baglantiMetni = "Max Database Size = 256; Data Source = " + veriDosyasi;
            // Runs both definition methods. Tables from the first one come before the local
            // document tables in `tablolar`.
            veriNesneleri();
            veriNesneleri2();
        }
        /// <summary>
        /// Sets only the connection string, so `veriYolu` and `veriDosyasi` stay null and
        /// `tablolar` stays empty. `tablolarVersiyon` then returns "dbv", and `nesneOlustur` and
        /// `indexleriOlustur` do nothing.
        /// </summary>
        public vtCE(string baglantiMetin)
        {
            baglantiMetni = baglantiMetin;
        }
        /// <summary>
        /// When `Olustur` is true, any existing file is deleted first (the rebuild), so the call
        /// returns the result of `veriTabaniOlustur`. When `Olustur` is false an existing file
        /// keeps its rows and gets any missing tables and columns; a missing file returns false.
        /// </summary>
        public bool veriTabaniKontrol(bool Olustur)
        {
            if (Olustur && File.Exists(veriDosyasi)) File.Delete(veriDosyasi);
            if (!File.Exists(veriDosyasi)) return Olustur && veriTabaniOlustur();
            nesneOlustur();
            return true;
        }
        /// <summary>
        /// Creates the folder, the empty database, all tables and then all indexes, in that order,
        /// because the index commands need the tables to exist. Returns false and shows the message
        /// box if the engine or table creation throws.
        /// </summary>
        public bool veriTabaniOlustur()
        {
            if (!Directory.Exists(veriYolu))
            {
                Directory.CreateDirectory(veriYolu);
            }
            try
            {
                // `CreateDatabase` throws if the file already exists, which is why
                // `veriTabaniKontrol` removes it first.
                using (SqlCeEngine ENG = new SqlCeEngine(baglantiMetni))
                    ENG.CreateDatabase();
                nesneOlustur();
                // A new label that is not placed on any form is passed in. Index progress is
                // written to it but is not displayed anywhere.
                Label LB = new Label();
                // Index failures do not reach the catch below: `sqlCalistir` stores them in
                // `Hata`, and this method still returns true.
                indexleriOlustur(ref LB);
                return true;
            }
            catch (Exception Ex)
            {
                Hata = Ex.Message;
                MessageBox.Show(Hata);
                return false;
            }
        }
        /// <summary>
        /// Builds a signature string from counts only. Example: three tables with 2, 3 and 4
        /// fields, 1, 0 and 1 indexes, and 1, 0 and 0 seed rows give "dbv3-9.2.1". Renaming a
        /// column or changing its type leaves the string unchanged; adding or removing a field,
        /// index or seed row changes it.
        /// </summary>
        public string tablolarVersiyon()
        {
            string deger = "dbv";
            if (tablolar.Count > 0)
            {
                deger = deger + tablolar.Count.ToString() + "-";
                int alanSayisi = 0;
                int indexSayisi = 0;
                int ilkKayitSayisi = 0;
                foreach (Tablo tb in tablolar)
                {
                    alanSayisi = alanSayisi + tb.alanlar.Count;
                    indexSayisi = indexSayisi + tb.Indexler.Count;
                    ilkKayitSayisi = ilkKayitSayisi + tb.ilkKayitlar.Count;
                }
                // The three totals are joined with dots after the table count and dash.
                deger = deger + alanSayisi.ToString() + "." + indexSayisi.ToString() + "." + ilkKayitSayisi.ToString();
            }
            return deger;
        }
        /// <summary>
        /// Asks each table definition to create itself with this connection string, in list order;
        /// any exception from `tabloOlustur` propagates to the caller.
        /// </summary>
        public void nesneOlustur()
        {
            if (tablolar.Count > 0)
                foreach (Tablo T in tablolar)
                {
                    T.tabloOlustur(baglantiMetni);
                }
        }
        /// <summary>
        /// For every index of every table, runs the index's `komutDelete` text and then its
        /// `komutCreate` text as two separate commands. A failing command only sets `Hata`, so the
        /// loop always reaches the last index.
        /// </summary>
        public void indexleriOlustur(ref Label LB)
        {
            if (tablolar.Count > 0)
                foreach (Tablo T in tablolar)
                {
                    if (T.Indexler.Count > 0)
                        foreach (Tablo.sqlIndex I in T.Indexler)
                        {
                            // The label is optional; `Refresh` repaints it immediately so progress
                            // shows while the loop blocks the UI thread.
                            if (LB != null)
                            {
                                LB.Text = T.tabloAdi + ">" + I.ad;
                                LB.Refresh();
                            }
                            // The two commands run in this fixed order for each index, each on its
                            // own new connection.
                            sqlCalistir(I.komutDelete);
                            sqlCalistir(I.komutCreate);
                        }
                }
        }
        /// <summary>
        /// Runs one non-query command on a fresh connection and returns true if it completes. Only
        /// `SqlCeException` is caught and recorded in `Hata`; other exceptions, such as an empty
        /// command text, reach the caller.
        /// </summary>
        public bool sqlCalistir(string Komut)
        {
            using (SqlCeConnection Conn = new SqlCeConnection(baglantiMetni))
            using (SqlCeCommand Cmd = new SqlCeCommand(Komut, Conn))
                try
                {
                    Conn.Open();
                    Cmd.ExecuteNonQuery();
                    return true;
                }
                catch (SqlCeException Ex)
                {
                    Hata = Ex.Message;
                    return false;
                }
        }

        /// <summary>
        /// Runs a list of commands in order on one shared connection. Progress is shown as, for
        /// example, "Tablo [3:10]" after the third of ten commands.
        /// </summary>
        public bool sqlCalistir(List<string> Komut, string Aciklama, ref System.Windows.Forms.ToolStripStatusLabel lbPanel)
        {
            // Null description falls back to the default progress prefix "Tablo".
            if (Aciklama == null) Aciklama = "Tablo";
            using (SqlCeConnection Conn = new SqlCeConnection(baglantiMetni))
            { 
                // Counts commands that have started. The count is used only for the progress text
                // and is not returned.
                int i = 0;
                try
                {
                    // No transaction is opened, so if command 4 fails, commands 1 to 3 stay
                    // applied and the rest are skipped.
                    Conn.Open();
                    foreach (string T in Komut)
                    {
                        i++;

                        using (SqlCeCommand Cmd = new SqlCeCommand(T, Conn))
                        {
                            Cmd.ExecuteNonQuery();
                            // The label is updated only after its command succeeds, so after a
                            // failure it still shows the last successful step.
                            if (lbPanel != null) lbPanel.Text = Aciklama + " [" + i.ToString() + ":" + Komut.Count.ToString() + "]";
                           
                         }
                    }

                     
                    return true;
                }
                catch (SqlCeException Ex)
                {
                    // Only the engine's own exception is handled here; any other exception type
                    // escapes, and the connection is still disposed by the `using` block.
                    Hata = Ex.Message;
                    return false;
                }
             } 
        }
        /// <summary>
        /// Appends the query's rows to the caller's table rather than replacing it, so a reused
        /// table accumulates rows. Any exception is swallowed into `Hata`, and the caller sees only
        /// an unchanged or partly filled table.
        /// </summary>
        public void tabloDoldur(ref DataTable tb, string Komut)
        {
            using (SqlCeConnection Conn = new SqlCeConnection(baglantiMetni))
            using (SqlCeCommand Cmd = new SqlCeCommand(Komut, Conn))
                try
                {
                    Conn.Open();
                    // The adapter's `Fill` reads through the command on the connection opened
                    // above.
                    SqlCeDataAdapter DA = new SqlCeDataAdapter(Cmd);
                    DA.Fill(tb);
                }
                catch (Exception Ex)
                {
                    Hata = Ex.Message;
                }
        }
        /// <summary>
        /// Returns the first column of the first row as an int, or `VDeger` when there is no row or
        /// reading fails.
        /// </summary>
        public int sqlInt32(string Komut, int VDeger)
        {
            using (SqlCeConnection Conn = new SqlCeConnection(baglantiMetni))
            using (SqlCeCommand Cmd = new SqlCeCommand(Komut, Conn))
                try
                {
                    Conn.Open();

                    // Only the first row is ever read, because the loop body returns on its first
                    // pass.
                    SqlCeDataReader DR = Cmd.ExecuteReader();

                    while (DR.Read())
                    {
                        // The value goes through its text form, so a DBNull (empty text), a
                        // non-numeric value or a number outside the int range makes `int.Parse`
                        // throw. The catch then returns `VDeger`. Example: a count query yielding
                        // 42 returns 42.
                        return int.Parse(DR[0].ToString());
                    }
                    // Reached when the query produced no rows.
                    return VDeger;
                }
                catch (Exception Ex)
                {
                    // All failures, including connection and SQL errors, collapse into the default
                    // value; `Hata` is the only way to tell them apart from a real result.
                    Hata = Ex.Message;
                    return VDeger;
                }
        }
        /// <summary>
        /// Defines the reference tables. Their ID columns are plain bigint without identity, so
        /// every row, including the seed rows below, must supply its own ID.
        /// </summary>
        public void veriNesneleri()
        {
            Tablo t1 = new Tablo("firmaSabitleri");
            t1.alanEkle("ID", "bigint", "");
            t1.alanEkle("AD", "nvarchar(150)", "");
            t1.alanEkle("DOVIZ_AD", "bigint", "");
            t1.alanEkle("STOK_FIYAT_AD_VARSAYILAN", "bigint", "");
            t1.alanEkle("VARSAYILANCARI", "bigint", "");
            t1.alanEkle("DEVIR_MASRAF_KARTI", "bigint", "");
            t1.alanEkle("FIRMAN_BARKOD_BASLANGIGI", "nvarchar(10)", "");
            t1.alanEkle("KARGO_UCRETI", "bigint", "");
            t1.alanEkle("VARSAYILAN_CARI_GRUP", "bigint", "");
            t1.alanEkle("TERAZITARTIMBAYRAGI1", "nvarchar(2)", "");
            t1.alanEkle("TERAZITARTIMBAYRAGI2", "nvarchar(2)", "");
            t1.alanEkle("TERAZITARTIMBAYRAGI3", "nvarchar(8)", "");
            t1.alanEkle("TERAZITUTARBAYRAGI", "nvarchar(2)", "");
            t1.alanEkle("TERAZIADETBAYRAGI", "nvarchar(2)", "");
            t1.alanEkle("A", "bit", "");
            // The seed rows reference each other by ID: 437809 is the seeded `cari` row, and 1016
            // matches the `STOK_FIYAT_AD` of the seeded `lokasyon`. Changing one of these IDs
            // means changing the matching seed rows too.
            Tablo.varsayilanKayit v = new Tablo.varsayilanKayit("INSERT INTO firmaSabitleri (ID,AD,DOVIZ_AD,STOK_FIYAT_AD_VARSAYILAN,VARSAYILANCARI,DEVIR_MASRAF_KARTI,FIRMAN_BARKOD_BASLANGIGI,KARGO_UCRETI,VARSAYILAN_CARI_GRUP,TERAZITARTIMBAYRAGI1,TERAZITARTIMBAYRAGI2,TERAZITARTIMBAYRAGI3,TERAZITUTARBAYRAGI,TERAZIADETBAYRAGI,A) VALUES (1,'RALVANOR Mobil',1,1016,437809,75995,9998,760001,null,27,28,29,24,26,1)", "ID=1");
            t1.ilkKayitlar.Add(v);
            t1.transferTablo = "FIRMASABITLERI";
            t1.genel = true;
            // Each index is given a name, a table and a comma-separated column list; the SQL text
            // it produces comes from `Tablo.sqlIndex`.
            t1.Indexler.Add(new Tablo.sqlIndex("ID", "firmaSabitleri", "ID"));
            tablolar.Add(t1);

            Tablo t2 = new Tablo("fisTuru");
            t2.alanEkle("ID", "bigint", "");
            t2.alanEkle("AD", "nvarchar(50)", "");
            t2.alanEkle("GIRIS", "int", "");
            t2.alanEkle("IADE", "int", "");
            t2.alanEkle("TIP", "int", "");
            t2.alanEkle("FINANS_ISLEM_TURU", "int", "");
            t2.genel = true;
            // Each seed row pairs an insert with a condition string naming the same key as the
            // inserted ID.
            Tablo.varsayilanKayit v2 = new Tablo.varsayilanKayit("INSERT INTO fisTuru (ID,AD,GIRIS,IADE,TIP,FINANS_ISLEM_TURU) VALUES (1,'Alış faturası',1,0,1,45) ", "ID=1");
            t2.ilkKayitlar.Add(v2);
            // A second seed row for this table uses ID 1000 and is kept separate from ID 1, so
            // each row has its own key and condition.
            Tablo.varsayilanKayit v4 = new Tablo.varsayilanKayit("INSERT INTO fisTuru (ID,AD,GIRIS,IADE,TIP,FINANS_ISLEM_TURU) VALUES (1000,'Lokasyon Talep',1,0,0,0) ", "ID=1000");
            t2.ilkKayitlar.Add(v4);
            t2.transferTablo = "FIS_TURU";
            tablolar.Add(t2);

            Tablo t4 = new Tablo("dovizAd");
            t4.alanEkle("ID", "bigint", "");
            t4.alanEkle("AD", "nvarchar(3)", "");
            t4.alanEkle("ACIKLAMA", "nvarchar(50)", "");
            t4.alanEkle("ALT_AD", "nvarchar(50)", "");
            t4.alanEkle("KASA_ID", "bigint", "");
            t4.transferTablo = "DOVIZ_AD";
            t4.genel = true;
            t4.Indexler.Add(new Tablo.sqlIndex("ID", "dovizAd", "ID"));
            tablolar.Add(t4);

            Tablo t5 = new Tablo("cariPersonel");
            t5.alanEkle("ID", "bigint", "");
            t5.alanEkle("CARI_PERSONEL_TUR", "bigint", "");
            t5.alanEkle("CARI", "bigint", "");
            t5.alanEkle("YETKI_GRUP", "bigint", "");
            t5.alanEkle("POS_YETKI_GRUBU", "bigint", "");
            t5.alanEkle("AS_YETKI_GRUBU", "bigint", "");
            t5.alanEkle("SIFRE", "nvarchar(50)", "");
            t5.alanEkle("DOVIZ_AD", "bigint", "");
            t5.alanEkle("LOKASYON", "bigint", "");
            t5.alanEkle("KASA_AD", "bigint", "");
            t5.alanEkle("PROJE", "bigint", "");
            t5.alanEkle("SADECE_KENDI_KASASINI_KULLANIR", "bit", "");
            t5.alanEkle("PERSONEL_NO", "bigint", "");
            t5.alanEkle("STOK_FIYAT_AD", "bigint", "");
            // Links to the other seeds: `CARI` 437809 is the seeded `cari` row, `LOKASYON` 75919
            // is the seeded location, and `AS_YETKI_GRUBU` 0 matches the seeded `yetki` row.
            // `STOK_FIYAT_AD` is not in the column list and stays null.
            Tablo.varsayilanKayit v5 = new Tablo.varsayilanKayit("INSERT INTO cariPersonel (ID,CARI_PERSONEL_TUR,CARI,YETKI_GRUP,POS_YETKI_GRUBU,AS_YETKI_GRUBU,SIFRE,DOVIZ_AD,LOKASYON,KASA_AD,PROJE,SADECE_KENDI_KASASINI_KULLANIR,PERSONEL_NO) VALUES (437811,2,437809,75915,75920,0,'1111',1,75919,75923,75916,null,null)", "ID=437811");
            t5.ilkKayitlar.Add(v5);
            t5.transferTablo = "CARI_PERSONEL";
            t5.Indexler.Add(new Tablo.sqlIndex("ID", "cariPersonel", "ID"));
            t5.Indexler.Add(new Tablo.sqlIndex("CARI", "cariPersonel", "CARI"));
            t5.genel = true;
            tablolar.Add(t5);

            Tablo t6 = new Tablo("cariTur");
            t6.alanEkle("ID", "bigint", "");
            t6.alanEkle("AD", "nvarchar(150)", "");
            t6.transferTablo = "CARI_TUR";
            t6.Indexler.Add(new Tablo.sqlIndex("ID", "cariTur", "ID"));
            t6.genel = true;
            tablolar.Add(t6);

            Tablo t7 = new Tablo("cariGrup");
            t7.alanEkle("ID", "bigint", "");
            t7.alanEkle("AD", "nvarchar(150)", "");
            t7.transferTablo = "CARI_GRUP";
            t7.Indexler.Add(new Tablo.sqlIndex("ID", "cariGrup", "ID"));
            t7.genel = true;
            tablolar.Add(t7);

            Tablo t8 = new Tablo("cari");
            t8.alanEkle("ID", "bigint", "");
            t8.alanEkle("CARI_TUR", "bigint", "");
            t8.alanEkle("KOD", "nvarchar(50)", "");
            t8.alanEkle("AD", "nvarchar(150)", "");
            t8.alanEkle("CARI_GRUP", "bigint", "");
            t8.alanEkle("ISKONTO", "nvarchar(25)", "");
            t8.alanEkle("VADE", "int", "");
            t8.alanEkle("VADE_SECENEKLERI", "bigint", "");
            t8.alanEkle("STOK_FIYAT_AD", "bigint", "");
            t8.alanEkle("VERGI_NUMARASI", "nvarchar(20)", "");
            t8.alanEkle("KIMLIK_NO", "nvarchar(11)", "");
            t8.alanEkle("VERGI_DAIRESI", "nvarchar(50)", "");
            t8.alanEkle("ALIS_YAPILIR", "bit", "");
            t8.alanEkle("SATIS_YAPILIR", "bit", "");
            t8.alanEkle("ODEME_YAPILIR", "bit", "");
            t8.alanEkle("IADE_ALINIR", "bit", "");
            t8.alanEkle("IADE_VERILIR", "bit", "");
            t8.alanEkle("DOVIZ_AD", "bigint", "");
            t8.alanEkle("AKTIF", "bit", "");
            t8.alanEkle("TEMSILCI", "bigint", "");
            t8.alanEkle("TAHSILAT_CARISI", "bit", "");
            t8.alanEkle("ISKONTO_ALIS", "nvarchar(50)", "");
            t8.alanEkle("E_FATURA_TIPI", "bigint", "");
            t8.alanEkle("EK_AD", "nvarchar(150)", "");
            t8.alanEkle("CARI_OZEL_KOD_1", "bigint", "");
            t8.alanEkle("CARI_OZEL_KOD_2", "bigint", "");
            t8.alanEkle("CARI_OZEL_KOD_3", "bigint", "");
            t8.alanEkle("CARI_OZEL_KOD_4", "bigint", "");
            t8.alanEkle("CARI_OZEL_KOD_5", "bigint", "");
            t8.alanEkle("DOVIZ_KUR_SECIMI", "bigint", "");
            // Sets only six of the columns; every other column of the seeded `cari` row stays
            // null.
            Tablo.varsayilanKayit v8 = new Tablo.varsayilanKayit("INSERT INTO cari (ID,CARI_TUR,KOD,AD,CARI_GRUP,AKTIF) VALUES (437809,2,'CR-000001','VARSAYILAN CARI',75895,1)", "ID=437809");
            t8.ilkKayitlar.Add(v8);
            t8.transferTablo = "CARI";
            t8.Indexler.Add(new Tablo.sqlIndex("ID", "cari", "ID"));
            // A composite index's leading column is `KOD`; lookups by name or identity number
            // alone do not match that leading column.
            t8.Indexler.Add(new Tablo.sqlIndex("KODAD", "cari", "KOD,AD,KIMLIK_NO,VERGI_NUMARASI"));
            // `transferKayitSayisi` is set only on `cari` and `stok`; every other table keeps
            // whatever default `Tablo` gives it.
            t8.transferKayitSayisi = 30;
            tablolar.Add(t8);

            Tablo t9 = new Tablo("lokasyon");
            t9.alanEkle("ID", "bigint", "");
            t9.alanEkle("USTID", "bigint", "");
            t9.alanEkle("AD", "nvarchar(100)", "");
            t9.alanEkle("LOKASYON_TURU", "bigint", "");
            t9.alanEkle("FIZIKI_MI", "bit", "");
            t9.alanEkle("STOK_FIYAT_AD", "bigint", "");
            t9.alanEkle("ALISA_ACIK", "bit", "");
            t9.alanEkle("SATISA_ACIK", "bit", "");
            t9.alanEkle("SICAK_SATISA_ACIK", "bit", "");
            t9.alanEkle("AKTIF", "bit", "");
            t9.transferTablo = "LOKASYON";
            t9.Indexler.Add(new Tablo.sqlIndex("ID", "lokasyon", "ID"));
            // Root location with `USTID` 0; its ID 75919 is the location referenced by the seeded
            // staff row.
            Tablo.varsayilanKayit v9 = new Tablo.varsayilanKayit("INSERT INTO lokasyon (ID, USTID, AD, LOKASYON_TURU, FIZIKI_MI, STOK_FIYAT_AD, ALISA_ACIK, SATISA_ACIK, SICAK_SATISA_ACIK, AKTIF) values (75919, 0, 'MERKEZ', 1, 1, 1016, 1, 1, 1, 1)", "ID=75919");
            t9.ilkKayitlar.Add(v9);
            t9.genel = true;
            tablolar.Add(t9);

            Tablo t10 = new Tablo("stokCinsi");
            t10.alanEkle("ID", "bigint", "");
            t10.alanEkle("AD", "nvarchar(50)", "");
            t10.transferTablo = "STOK_CINSI";
            t10.genel = true;
            t10.Indexler.Add(new Tablo.sqlIndex("ID", "stokCinsi", "ID"));
            tablolar.Add(t10);

            Tablo t11 = new Tablo("stokGrup");
            t11.alanEkle("ID", "bigint", "");
            t11.alanEkle("AD", "nvarchar(50)", "");
            t11.transferTablo = "STOK_GRUP";
            t11.Indexler.Add(new Tablo.sqlIndex("ID", "stokGrup", "ID"));
            t11.genel = true;
            tablolar.Add(t11);

            Tablo t12 = new Tablo("stokVergi");
            t12.alanEkle("ID", "bigint", "");
            t12.alanEkle("AD", "nvarchar(50)", "");
            t12.alanEkle("KDV_PAREKENDE", "numeric(18,2)", "");
            t12.alanEkle("KDV_TOPTAN", "numeric(18,2)", "");
            t12.transferTablo = "STOK_VERGI";
            t12.Indexler.Add(new Tablo.sqlIndex("ID", "stokVergi", "ID"));
            t12.genel = true;
            tablolar.Add(t12);

            Tablo t13 = new Tablo("stokFiyatAd");
            t13.alanEkle("ID", "bigint", "");
            t13.alanEkle("AD", "nvarchar(50)", "");
            t13.alanEkle("KDV_DAHILMI", "bit", "");
            t13.transferTablo = "STOK_FIYAT_AD";
            t13.genel = true;
            t13.Indexler.Add(new Tablo.sqlIndex("ID", "stokFiyatAd", "ID"));
            tablolar.Add(t13);

            Tablo t14 = new Tablo("stok");
            t14.alanEkle("ID", "bigint", "");
            t14.alanEkle("KOD", "nvarchar(50)", "");
            t14.alanEkle("STOK_GRUP", "bigint", "");
            t14.alanEkle("AD", "nvarchar(100)", "");
            t14.alanEkle("STOK_CINSI", "bigint", "");
            t14.alanEkle("STOK_VERGI", "bigint", "");
            t14.alanEkle("STOK_MARKA", "bigint", "");
            t14.alanEkle("OTV_ORAN", "numeric(18,8)", "");
            t14.alanEkle("OTV_TUTAR", "numeric(18,8)", "");
            t14.alanEkle("TEVKIF", "numeric(18,8)", "");
            t14.alanEkle("ISKONTO", "nvarchar(20)", "");
            t14.alanEkle("ISKONTO_TUTAR", "numeric(18,8)", "");
            t14.alanEkle("SERINO_ZORUNLU", "bit", "");
            t14.alanEkle("SON_ALIS_FIYAT", "numeric(18,8)", "");
            t14.alanEkle("SON_ALIS_TARIHI", "datetime", "");
            t14.alanEkle("AKTIF", "bit", "");
            t14.alanEkle("ISKONTO_ALIS", "nvarchar(20)", "");
            t14.alanEkle("SON_DOVIZ_FIYAT", "numeric(18,8)", "");
            t14.alanEkle("SON_DOVIZ", "bigint", "");
            t14.alanEkle("SON_KUR", "numeric(18,8)", "");
            t14.alanEkle("ULKE", "bigint", "");
            t14.transferTablo = "STOK";
            t14.transferKayitSayisi = 25;
            t14.Indexler.Add(new Tablo.sqlIndex("ID", "stok", "ID"));
            // Besides the plain ID index, the stock table has a code/name index and a four-column
            // index that leads with `STOK_GRUP`.
            t14.Indexler.Add(new Tablo.sqlIndex("KODAD", "stok", "KOD,AD"));
            t14.Indexler.Add(new Tablo.sqlIndex("GRPMRKVRGCNS", "stok", "STOK_GRUP,STOK_MARKA,STOK_VERGI,STOK_CINSI"));
            tablolar.Add(t14);

            Tablo t15 = new Tablo("stokBirim");
            t15.alanEkle("ID", "bigint", "");
            t15.alanEkle("AD", "nvarchar(50)", "");
            t15.transferTablo = "STOK_BIRIM";
            t15.Indexler.Add(new Tablo.sqlIndex("ID", "stokBirim", "ID"));
            t15.genel = true;
            tablolar.Add(t15);

            Tablo t16 = new Tablo("stokStokBirim");
            t16.alanEkle("ID", "bigint", "");
            t16.alanEkle("STOK", "bigint", "");
            t16.alanEkle("STOK_BIRIM", "bigint", "");
            t16.alanEkle("CARPAN", "numeric(18,3)", "");
            t16.alanEkle("VARSAYILAN", "bit", "");
            t16.alanEkle("AGIRLIK", "numeric(18,3)", "");
            t16.alanEkle("HACIM", "numeric(18,3)", "");
            t16.alanEkle("EN", "numeric(18,3)", "");
            t16.alanEkle("BOY", "numeric(18,3)", "");
            t16.alanEkle("YUKSEKLIK", "numeric(18,3)", "");
            t16.transferTablo = "STOK_STOK_BIRIM";
            t16.Indexler.Add(new Tablo.sqlIndex("ID", "stokStokBirim", "ID"));
            t16.Indexler.Add(new Tablo.sqlIndex("STOK", "stokStokBirim", "STOK"));
            tablolar.Add(t16);

            Tablo t17 = new Tablo("stokMarka");
            t17.alanEkle("ID", "bigint", "");
            t17.alanEkle("AD", "nvarchar(100)", "");
            t17.transferTablo = "STOK_MARKA";
            t17.genel = true;
            t17.Indexler.Add(new Tablo.sqlIndex("ID", "stokMarka", "ID"));
            tablolar.Add(t17);

            Tablo t18 = new Tablo("stokBarkod");
            t18.alanEkle("ID", "bigint", "");
            t18.alanEkle("STOK_STOK_BIRIM", "bigint", "");
            t18.alanEkle("BARKOD", "nvarchar(20)", "");
            t18.alanEkle("IC_BARKOD", "nvarchar(20)", "");
            t18.alanEkle("STOK_RENK", "bigint", "");
            t18.alanEkle("STOK_BEDEN", "bigint", "");
            t18.alanEkle("STOK_DROP", "bigint", "");
            t18.transferTablo = "STOK_BARKOD";
            t18.Indexler.Add(new Tablo.sqlIndex("ID", "stokBarkod", "ID"));
            // `BARKSSB` leads with `BARKOD` for barcode lookups, and `SSB` covers lookups by unit
            // row alone, since `STOK_STOK_BIRIM` is not the leading column of `BARKSSB`.
            t18.Indexler.Add(new Tablo.sqlIndex("BARKSSB", "stokBarkod", "BARKOD,STOK_STOK_BIRIM"));
            t18.Indexler.Add(new Tablo.sqlIndex("SSB", "stokBarkod", "STOK_STOK_BIRIM"));
            tablolar.Add(t18);

            Tablo t19 = new Tablo("stokStokBirimFiyat");
            t19.alanEkle("ID", "bigint", "");
            t19.alanEkle("STOK_STOK_BIRIM", "bigint", "");
            t19.alanEkle("DOVIZ_AD", "bigint", "");
            t19.alanEkle("STOK_FIYAT_AD", "bigint", "");
            t19.alanEkle("FIYAT", "numeric(18,8)", "");
            t19.alanEkle("KDV_DAHILMI", "bit", "");
            t19.transferTablo = "STOK_STOK_BIRIM_FIYAT";
            t19.Indexler.Add(new Tablo.sqlIndex("ID", "stokStokBirimFiyat", "ID"));
            t19.Indexler.Add(new Tablo.sqlIndex("SSB", "stokStokBirimFiyat", "STOK_STOK_BIRIM"));
            t19.Indexler.Add(new Tablo.sqlIndex("SSBFYT", "stokStokBirimFiyat", "STOK_STOK_BIRIM,STOK_FIYAT_AD"));
            tablolar.Add(t19);

            Tablo t20 = new Tablo("etiketDizayn");
            t20.alanEkle("ID", "bigint", "");
            t20.alanEkle("AD", "nvarchar(100)", "");
            t20.transferTablo = "EtiketMobile";
            // Seeds a label design with ID 0; `AD` is the only other column this table has.
            Tablo.varsayilanKayit v20 = new Tablo.varsayilanKayit("insert into etiketDizayn (ID,AD) VALUES (0,'Varsayılan Etiket') ", "ID=0");
            t20.ilkKayitlar.Add(v20);
            t20.genel = true;
            tablolar.Add(t20);

            Tablo t21 = new Tablo("yetki");
            t21.alanEkle("ID", "bigint", "");
            t21.alanEkle("AS_YETKI_GRUBU", "bigint", "");
            t21.alanEkle("FATURA", "bit", "");
            t21.alanEkle("IRSALIYE", "bit", "");
            t21.alanEkle("SIPARIS", "bit", "");
            t21.alanEkle("EMANET", "bit", "");
            t21.alanEkle("SAYIM", "bit", "");
            t21.alanEkle("TALEP_FISI", "bit", "");
            t21.alanEkle("SEVK_FISI", "bit", "");
            t21.alanEkle("TAHSILAT", "bit", "");
            t21.alanEkle("MASRAF", "bit", "");
            t21.alanEkle("YENI_CARI", "bit", "");
            t21.alanEkle("CARI_RAPOR", "bit", "");
            t21.alanEkle("FIYAT_DEGISTIRME", "bit", "");
            t21.alanEkle("SATIR_ISKONTOSU", "bit", "");
            t21.alanEkle("FIS_ISKONTOSU", "bit", "");
            t21.alanEkle("BEDELSIZ", "bit", "");
            t21.alanEkle("VADE", "bit", "");
            t21.alanEkle("YENI_STOK", "bit", "");
            t21.alanEkle("ALIS_FIYATI_GORUR", "bit", "");
            t21.alanEkle("KONUM_TAKIP", "bit", "");
            t21.alanEkle("TEKLIF", "bit", "");
            t21.alanEkle("STOK_YENI_FIYAT", "bit", "");
            t21.alanEkle("FIS_DUZELTME", "bit", "");
            t21.alanEkle("STOK_EKSI_BAKIYE_VERIR_MI", "bit", "");
            t21.alanEkle("FIYAT_GOR", "bit", "");
            t21.alanEkle("STOK_MERKEZE_AKTARMA", "bit", "");
            t21.alanEkle("ETIKET_BASMA", "bit", "");
            t21.alanEkle("STOK_KONTROL", "bit", "");
            t21.alanEkle("TUCCAR_PLASIYER", "bit", "");
            t21.alanEkle("STOK", "bit", "");
            t21.alanEkle("CARI", "bit", "");
            t21.alanEkle("ISIMDEN_STOK_ARAMA", "bit", "");
            t21.alanEkle("AJANDA", "bit", "");
            t21.alanEkle("SIPARIS_KARSILAMA", "bit", "");
            t21.alanEkle("SATIS_SEVKIYATI", "bit", "");
            t21.alanEkle("URUN_YERLESTIRME", "bit", "");
            t21.alanEkle("LOKASYON_SEVKIYATI", "bit", "");
            t21.alanEkle("FIS", "bit", "");
            t21.alanEkle("MUSTAHSIL_FISI", "bit", "");
            t21.alanEkle("ONAYLANMIS_SIPARISLER_STOK_MIKTARINI_ETKILESINMI", "bit", "");
            t21.alanEkle("ESKI_BELGELERI_GOREBILSIN", "bit", "");
            t21.alanEkle("BEKLEYEN_SIPARISLER", "bit", "");
            t21.alanEkle("ONAYSIZ_SIPARIS_SILME", "bit", "");
            t21.alanEkle("SIPARIS_ONAYLAMA", "bit", "");
            t21.alanEkle("PAKETCI", "bit", "");
            t21.alanEkle("GECIKMIS_HESABA_SATIS_YAPMA", "bit", "");
            t21.alanEkle("TEKLIF_LISTESI_RAPORU", "bit", "");
            t21.Indexler.Add(new Tablo.sqlIndex("ID", "yetki", "ID"));
            // The column list and the values list must stay the same length, here 48 each. The row
            // has ID 0 and group 0, with every permission flag set to 1.
            Tablo.varsayilanKayit v21 = new Tablo.varsayilanKayit("INSERT INTO yetki (ID,AS_YETKI_GRUBU,FATURA,IRSALIYE,SIPARIS,EMANET,SAYIM,TALEP_FISI,SEVK_FISI,TAHSILAT,MASRAF,YENI_CARI,CARI_RAPOR,FIYAT_DEGISTIRME,SATIR_ISKONTOSU,FIS_ISKONTOSU,BEDELSIZ,VADE,YENI_STOK,ALIS_FIYATI_GORUR,KONUM_TAKIP,TEKLIF,STOK_YENI_FIYAT,FIS_DUZELTME,STOK_EKSI_BAKIYE_VERIR_MI,FIYAT_GOR,STOK_MERKEZE_AKTARMA,ETIKET_BASMA,STOK_KONTROL,TUCCAR_PLASIYER,STOK,CARI,ISIMDEN_STOK_ARAMA,AJANDA,SIPARIS_KARSILAMA,SATIS_SEVKIYATI,URUN_YERLESTIRME,LOKASYON_SEVKIYATI,FIS,MUSTAHSIL_FISI,ONAYLANMIS_SIPARISLER_STOK_MIKTARINI_ETKILESINMI,ESKI_BELGELERI_GOREBILSIN,BEKLEYEN_SIPARISLER,ONAYSIZ_SIPARIS_SILME,SIPARIS_ONAYLAMA,PAKETCI,GECIKMIS_HESABA_SATIS_YAPMA,TEKLIF_LISTESI_RAPORU) VALUES (0,0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1)", "ID=0");
            t21.ilkKayitlar.Add(v21);
            t21.transferTablo = "AS_YETKI";
            t21.genel = true;
            tablolar.Add(t21);
        }
        /// <summary>
        /// Defines the tables for documents created on the device. Their first column is a bigint
        /// identity starting at 1, so inserts must leave it out. Header tables carry a `gonderildi`
        /// bit flag, and each detail table points to its header through a column named after the
        /// header table, indexed for lookups.
        /// </summary>
        public void veriNesneleri2()
        {
            // Has no indexes and no `transferTablo`, unlike most other tables.
            Tablo ttransfer = new Tablo("Transfer");
            ttransfer.alanEkle("Id", "bigint", "not Null Identity(1,1)");
            ttransfer.alanEkle("Ad", "nvarchar(150)", "");
            ttransfer.alanEkle("TrnID", "bigint", "");
            ttransfer.alanEkle("Tarih", "datetime", "");
            ttransfer.alanEkle("Durum", "bit", "");
            ttransfer.alanEkle("Notu", "nvarchar(500)", "");
            tablolar.Add(ttransfer);

            // Header table whose rows are referenced from `fisDetay.fis`; `fisTuru` holds the
            // document type.
            Tablo tfis = new Tablo("fis");
            tfis.alanEkle("Id", "bigint", "not null identity(1,1)");
            tfis.alanEkle("fisTuru", "bigint", "");
            tfis.alanEkle("lokasyon", "bigint", "");
            tfis.alanEkle("cari", "bigint", "");
            tfis.alanEkle("cariAdres", "bigint", "");
            tfis.alanEkle("belgeNo", "nvarchar(50)", "");
            tfis.alanEkle("fisTarihi", "datetime", "");
            tfis.alanEkle("dovizAd", "bigint", "");
            tfis.alanEkle("kur", "numeric(18,8)", "");
            tfis.alanEkle("cariPersonel", "bigint", "");
            tfis.alanEkle("satirToplam", "numeric(18,8)", "");
            tfis.alanEkle("satirIskontoToplam", "numeric(18,8)", "");
            tfis.alanEkle("fisIskonto", "nvarchar(20)", "");
            tfis.alanEkle("fisIskontoToplam", "numeric(18,8)", "");
            tfis.alanEkle("kdvToplam", "numeric(18,8)", "");
            tfis.alanEkle("genelToplam", "numeric(18,8)", "");
            tfis.alanEkle("satirToplam", "numeric(18,8)", "");
            tfis.alanEkle("vade", "datetime", "");
            tfis.alanEkle("aciklama", "nvarchar(100)", "");
            tfis.alanEkle("gonderildi", "bit", "");
            tfis.alanEkle("FisId", "bigint", "");
            tfis.alanEkle("karsiLokasyon", "bigint", "");
            // `fisTuru` gets its own single-column index because the composite index below leads
            // with `fisTarihi`.
            tfis.Indexler.Add(new Tablo.sqlIndex("Id", "fis", "Id"));
            tfis.Indexler.Add(new Tablo.sqlIndex("fisTuru", "fis", "fisTuru"));
            tfis.Indexler.Add(new Tablo.sqlIndex("fisTarihi", "fis", "fisTarihi"));
            tfis.Indexler.Add(new Tablo.sqlIndex("cari", "fis", "cari"));
            // Its column order, date then type then the `gonderildi` flag, suits filtering on a
            // date range together with type and flag.
            tfis.Indexler.Add(new Tablo.sqlIndex("fisTarihiFisTuru", "fis", "fisTarihi,fisTuru,gonderildi"));
            tablolar.Add(tfis);

            // Detail lines for `fis`, indexed on the `fis` column so the lines of one header are
            // found without a full scan.
            Tablo tfisDetay = new Tablo("fisDetay");
            tfisDetay.alanEkle("id", "bigint", "not null identity(1,1)");
            tfisDetay.alanEkle("fis", "bigint", "");
            tfisDetay.alanEkle("stok", "bigint", "");
            tfisDetay.alanEkle("stokBirim", "bigint", "");
            tfisDetay.alanEkle("barkod", "nvarchar(20)", "");
            tfisDetay.alanEkle("koliBarkodu", "nvarchar(20)", "");
            tfisDetay.alanEkle("carpan", "numeric(18,8)", "");
            tfisDetay.alanEkle("kab", "int", "");
            tfisDetay.alanEkle("miktar", "numeric(18,8)", "");
            tfisDetay.alanEkle("miktarBedelsiz", "numeric(18,8)", "");
            tfisDetay.alanEkle("fiyat", "numeric(18,8)", "");
            tfisDetay.alanEkle("tutar", "numeric(18,8)", "");
            tfisDetay.alanEkle("iskonto", "nvarchar(20)", "");
            tfisDetay.alanEkle("iskontoHesap", "numeric(18,8)", "");
            tfisDetay.alanEkle("kdvOran", "int", "");
            tfisDetay.alanEkle("netTutar", "numeric(18,8)", "");
            tfisDetay.alanEkle("aciklama", "nvarchar(100)", "");
            tfisDetay.Indexler.Add(new Tablo.sqlIndex("id", "fisDetay", "id"));
            tfisDetay.Indexler.Add(new Tablo.sqlIndex("fis", "fisDetay", "fis"));
            tablolar.Add(tfisDetay);

            // Count header with a date-and-flag index. Its lines in `sayimDetay` point back
            // through the `sayim` column.
            Tablo tsayim = new Tablo("sayim");
            tsayim.alanEkle("id", "bigint", " not null identity(1,1)");
            tsayim.alanEkle("lokasyon", "bigint", "");
            tsayim.alanEkle("tarih", "datetime", "");
            tsayim.alanEkle("aciklama", "nvarchar(100)", "");
            tsayim.alanEkle("fis", "bigint", "");
            tsayim.alanEkle("gonderildi", "bit", "");
            tsayim.Indexler.Add(new Tablo.sqlIndex("id", "sayim", "id"));
            tsayim.Indexler.Add(new Tablo.sqlIndex("tarih", "sayim", "tarih,gonderildi"));
            tablolar.Add(tsayim);

            Tablo tsayimDetay = new Tablo("sayimDetay");
            tsayimDetay.alanEkle("id", "bigint", " not null identity(1,1)");
            tsayimDetay.alanEkle("sayim", "bigint", "");
            tsayimDetay.alanEkle("stok", "bigint", "");
            tsayimDetay.alanEkle("barkod", "nvarchar(20)", "");
            tsayimDetay.alanEkle("koliBarkod", "nvarchar(20)", "");
            tsayimDetay.alanEkle("stokBirim", "bigint", "");
            tsayimDetay.alanEkle("carpan", "numeric(18,8)", "");
            tsayimDetay.alanEkle("kab", "int", "");
            tsayimDetay.alanEkle("hkMiktarFis", "numeric(18,8)", "");
            tsayimDetay.alanEkle("miktar", "numeric(18,8)", "");
            tsayimDetay.alanEkle("serinoZorunlu", "bit", "");
            tsayimDetay.alanEkle("aciklama", "nvarchar(50)", "");
            tsayimDetay.alanEkle("kod", "nvarchar(50)", "");
            tsayimDetay.alanEkle("partiNo", "nvarchar(20)", "");
            tsayimDetay.alanEkle("partiNoZorunlu", "bit", "");
            tsayimDetay.Indexler.Add(new Tablo.sqlIndex("id", "sayimDetay", "id"));
            tsayimDetay.Indexler.Add(new Tablo.sqlIndex("sayim", "sayimDetay", "sayim"));
            tablolar.Add(tsayimDetay);

            // Transfer request header. Its composite index leads with the source `lokasyon`, then
            // date and flag.
            Tablo tlokasyonTalep = new Tablo("lokasyonTalep");
            tlokasyonTalep.alanEkle("id", "bigint", " not null identity(1,1)");
            tlokasyonTalep.alanEkle("lokasyon", "bigint", "");
            tlokasyonTalep.alanEkle("hangiLokasyon", "bigint", "");
            tlokasyonTalep.alanEkle("tarih", "datetime", "");
            tlokasyonTalep.alanEkle("personel", "bigint", "");
            tlokasyonTalep.alanEkle("aciklama", "nvarchar(100)", "");
            tlokasyonTalep.alanEkle("aktif", "bit", "");
            tlokasyonTalep.alanEkle("gonderildi", "bit", "");
            tlokasyonTalep.alanEkle("fisId", "bigint", "");
            tlokasyonTalep.Indexler.Add(new Tablo.sqlIndex("id", "lokasyonTalep", "id"));
            tlokasyonTalep.Indexler.Add(new Tablo.sqlIndex("lokasyon", "lokasyonTalep", "lokasyon,tarih,gonderildi"));
            tablolar.Add(tlokasyonTalep);

            Tablo tlokasyonTalepDetay = new Tablo("lokasyonTalepDetay");
            tlokasyonTalepDetay.alanEkle("id", "bigint", " not null identity(1,1)");
            tlokasyonTalepDetay.alanEkle("lokasyonTalep", "bigint", "");
            tlokasyonTalepDetay.alanEkle("stok", "bigint", "");
            tlokasyonTalepDetay.alanEkle("barkod", "nvarchar(100)", "");
            tlokasyonTalepDetay.alanEkle("stokBirim", "bigint", "");
            tlokasyonTalepDetay.alanEkle("kab", "int", "");
            tlokasyonTalepDetay.alanEkle("hkMiktar", "numeric(18,8)", "");
            tlokasyonTalepDetay.alanEkle("miktar", "numeric(18,8)", "");
            tlokasyonTalepDetay.alanEkle("aciklama", "nvarchar(50)", "");
            tlokasyonTalepDetay.alanEkle("kod", "nvarchar(50)", "");
            tlokasyonTalepDetay.Indexler.Add(new Tablo.sqlIndex("id", "lokasyonTalepDetay", "id"));
            tlokasyonTalepDetay.Indexler.Add(new Tablo.sqlIndex("lokasyonTalep", "lokasyonTalepDetay", "lokasyonTalep"));
            tablolar.Add(tlokasyonTalepDetay);

            // Label queue rows, indexed by location, then `gonderildi`, then `stok`.
            Tablo tetiket = new Tablo("etiket");
            tetiket.alanEkle("id", "bigint", " not null identity(1,1)");
            tetiket.alanEkle("lokasyon", "bigint", "");
            tetiket.alanEkle("etiketDizayn", "bigint", "");
            tetiket.alanEkle("Grup", "nvarchar(20)", "");
            tetiket.alanEkle("stok", "bigint", "");
            tetiket.alanEkle("barkod", "nvarchar(20)", "");
            tetiket.alanEkle("stokBirim", "bigint", "");
            tetiket.alanEkle("stokFiyatAd", "bigint", "");
            tetiket.alanEkle("fiyat", "numeric(18,8)", "");
            tetiket.alanEkle("etiketAdet", "int", "");
            tetiket.alanEkle("gonderildi", "bit", "");
            tetiket.Indexler.Add(new Tablo.sqlIndex("id", "etiket", "id"));
            tetiket.Indexler.Add(new Tablo.sqlIndex("lokgonstok", "etiket", "lokasyon,gonderildi,stok"));
            // The only table in this second set that has a `transferTablo`.
            tetiket.transferTablo = "ETIKET";
            tablolar.Add(tetiket);

        }
    }
}
