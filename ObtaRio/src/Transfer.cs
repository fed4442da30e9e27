/*
 * Copies each configured table from the server database into the local one, either in full or only
 * the rows logged in SEQUNCES_DEGISIKLIK since the last run, and keeps per-table status in the
 * local Transfer table. transfer_Baslat drives the run. It makes sure the '*' row and the
 * EtiketMobile view exist and snapshots the highest change-log ID into SonSeq. For each table it
 * then fetches rows in pages of 10000 through server procedures that return SQL text, and
 * transfer_KomutKaydet runs that text locally in batches of 100. transfer_Kayit stores each
 * table's status with SonSeq, and that stored TrnId becomes the table's starting point (sonId) on
 * the next run; Veri.lbPanel is the progress label shared by all methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace ObtaRio
{
    class transfer
    {
        /// <summary>
        /// Change-log ID the current table was last synced up to; 0 means the table gets a full
        /// reload.
        /// </summary>
        private int sonId = 0; //Transfer
        /// <summary>
        /// Highest SEQUNCES_DEGISIKLIK ID read at the start of the run; every status row written by
        /// transfer_Kayit stores it as TrnId.
        /// </summary>
        private int SonSeq = 0; //Sequnces
        /// <summary>
        /// Set when a batch or a page of the current table fails, so the table is not marked done.
        /// </summary>
        private bool hataVar = false;

        public transfer()
        {

        }

        /// <summary>
        /// Ensures the local Transfer table has the '*' row for the whole run: -1 is passed as the
        /// lookup fallback and tested as "no row", so a missing row is inserted with TrnId 0. If
        /// the insert fails the error is shown, but the run goes on.
        /// </summary>
        private void transfer_Kontrol()
        {
            sonId = Veri.VTC.sqlInt32("SELECT TOP(1) TrnId FROM Transfer Where Ad='*'", -1);
            if (sonId == -1)
            {
                if (Veri.VTC.sqlCalistir("INSERT INTO Transfer (Ad,Tarih,Durum,Notu,TrnId) VALUES ('*',Getdate(),0,'İlk Kurulum',0)"))
                {
                    sonId = 0;                    
                }
                else
                {
                    MessageBox.Show("Kaydedilemedi..\r\n" + Veri.VTC.Hata);
                    sonId = 0;
                }
            }
        }

        /// <summary>
        /// Upserts the Transfer row named tabloAd. Quotes are doubled so the values fit inside the
        /// SQL literals, then the row is inserted when no Id is found and updated otherwise. Either
        /// way TrnId becomes SonSeq on success and stays the table's sonId on failure, so its rows
        /// are fetched again on the next run; a failed insert or update is not reported to the caller.
        /// </summary>
        private void transfer_Kayit(string tabloAd, bool Durum,string Notu)
        {
            tabloAd = (tabloAd ?? "").Replace("'", "''");
            Notu = (Notu ?? "").Replace("'", "''");

            int tId = Veri.VTC.sqlInt32("SELECT TOP(1) Id From Transfer WHERE Ad='" + tabloAd + "'", -1);
            if (tId == -1)
            {
                if (!(Veri.VTC.sqlCalistir("INSERT INTO Transfer (Ad,TrnId,Tarih,Durum,Notu) VALUES ('" + tabloAd + "'," + (Durum ? SonSeq : sonId) + ",Getdate(),'" + Durum + "','" + Notu + "')")))
                {
                    return ;
                }                
            }
            else
            {
                Veri.VTC.sqlCalistir("Update Transfer Set Durum='" + Durum + "',Notu='" + Notu + "',TrnId=" + (Durum ? SonSeq : sonId) + " Where Id=" + tId);
            }
        }

        /// <summary>
        /// Runs the whole transfer, with lb becoming the shared progress label. Nothing is copied
        /// when the server check fails or no tables are defined.
        /// </summary>
        public void transfer_Baslat(ref Label lb)
        {
            Veri.lbPanel = lb;
            transfer_Kontrol();
            lb.Text = "Bağlantı Kontrol";
            lb.Refresh();
            if (!(Veri.VT.baglantiVarmi()))
            {
                MessageBox.Show(Veri.VT.hostName + " : Sunucu Bağlantısı Sağlamanadı.\r\nCihazınızın Wifi bağlantısını kontrol ediniz.");
                return;
            }

            // Read once before any table is copied and then stored as each table's TrnId, so the
            // next run only fetches log entries with an ID above this snapshot.
            SonSeq = Veri.VT.sqlSayiGetir("SELECT MAX(ID) FROM SEQUNCES_DEGISIKLIK", 0);
            viewKontrol();      

            if (Veri.VTC.tablolar.Count > 0)
            {
                foreach (Tablo t in Veri.VTC.tablolar)
                {
                    // Tables with an empty transferTablo are skipped entirely, including their
                    // status row.
                    if (t.transferTablo != "")
                    {
                        // Falls back to 0 when the table has no Transfer row, which forces a full
                        // reload below.
                        sonId = Veri.VTC.sqlInt32("SELECT TOP(1) TrnID From Transfer Where Ad='" + t.tabloAdi + "'", 0);
                        hataVar = false;
                        string kolonlar = t.kolonlar();
                        Veri.lbPanel.Text = "[" + t.tabloAdi + "](?)";
                        Veri.lbPanel.Refresh();
                        Veri.VT.queryTimeOut = 300;
                        string Ara = "";
                        // Incremental run: only rows whose ID appears in the change log after
                        // sonId with ISLEM=1 are counted and fetched. When sonId is 0, Ara stays
                        // empty and the whole server table is taken.
                        if (sonId > 0)
                        {
                            Ara = " WHERE ID IN (SELECT DISTINCT Q.SEQUNCES FROM SEQUNCES_DEGISIKLIK Q INNER JOIN " + t.transferTablo + " S ON S.ID=Q.SEQUNCES WHERE Q.ID>"+ sonId +" AND Q.ISLEM=1)";
                        }

                        double kayitSayisi = Veri.VT.sqlSayiGetir("SELECT COUNT(*) FROM " + t.transferTablo + Ara, 0);
                        if (kayitSayisi > 0)
                        {
                            // A full reload clears the local table and re-creates the ilkKayitlar
                            // rows before any server rows are inserted.
                            if (sonId == 0)
                            {
                                Veri.VTC.sqlCalistir("DELETE FROM "+ t.tabloAdi);
                                if (t.ilkKayitlar.Count > 0) { t.ilkKayitOlustur(true); }
                            }
                            Veri.lbPanel.Text = "[" + t.tabloAdi + "](" + kayitSayisi + ")";
                            Veri.lbPanel.Refresh();
                            // Page count is the ceiling of kayitSayisi/10000: 25000 rows give
                            // floor 2 plus 1 for the 5000 left over, so 3 pages, while 20000 rows
                            // give exactly 2.
                            double sayfaSayisi = 0;
                            sayfaSayisi = Math.Floor(kayitSayisi / 10000d);
                            if (kayitSayisi % 10000 != 0)
                            {
                                sayfaSayisi = sayfaSayisi + 1;
                            }
                            List<string> exe = new List<string>();
                            for (int i = 0; i < sayfaSayisi; i++)
                            {
                                t.sayfaBaslik = t.tabloAdi;
                                // The page label counts down, so 3 pages show [3], [2], [1];
                                // t.sayfaBaslik is also what transfer_KomutKaydet passes on with each
                                // batch.
                                if (sayfaSayisi > 1) { t.sayfaBaslik = t.sayfaBaslik + "[" + (sayfaSayisi - i) + "]"; }
                                Veri.lbPanel.ForeColor = System.Drawing.Color.Red;
                                Veri.lbPanel.Text = "«" + t.sayfaBaslik + "»";
                                Veri.lbPanel.Refresh();
                                DataTable dt = new DataTable();
                                Veri.VT.queryTimeOut = 300;
                                // Ordering by the first field keeps OFFSET/FETCH pages from
                                // overlapping between calls. The server procedure gets the paged
                                // SELECT as a quoted string and returns rows of SQL text rather
                                // than data.
                                Veri.VT.tabloDoldur(ref dt, "EXEC INSERT_SCRIPT_HAZIRLA 'SELECT " + kolonlar + " FROM " + t.transferTablo + Ara + " ORDER BY " + t.alanlar[0].alanAdi + " OffSet " + i * 10000 + " Rows Fetch Next 10000 Rows Only'," + t.transferKayitSayisi + "");
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    foreach (DataRow DR in dt.Rows)
                                    {
                                        string sonuc = DR[0].ToString();
                                        // Each row holds value tuples that are rewritten into one
                                        // INSERT ... SELECT. For example, (1,'a'),(2,'b'), becomes
                                        // 1,'a')é(2,'b' after the replace and trims, and then
                                        // SELECT cols FROM local WHERE 1=0 UNION ALL SELECT 1,'a'
                                        // UNION ALL SELECT 2,'b'. The é marker keeps the tuple
                                        // boundaries intact while the outer parentheses are cut,
                                        // and the WHERE 1=0 branch adds no rows.
                                        string Bol = sonuc.Replace("),(", ")é(");
                                        if (Bol.Trim().StartsWith("(")) { Bol = Bol.Trim().Substring(1, Bol.Trim().Length - 1); }
                                        if (Bol.Trim().EndsWith("),")) { Bol = Bol.Trim().Substring(0, Bol.Trim().Length - 2); }
                                        Bol = "SELECT " + kolonlar + " FROM " + t.tabloAdi + " WHERE 1=0 UNION ALL SELECT " + Bol.Replace(")é(", " UNION ALL SELECT ");
                                        exe.Add("INSERT INTO " + t.tabloAdi + " (" + kolonlar + ") " + Bol);
                                        // Commands are run in batches of 100, and any leftovers
                                        // are run after each page.
                                        if (exe.Count > 99)
                                        {
                                            transfer_KomutKaydet(exe, t);
                                            exe.Clear();
                                        }
                                    }

                                    if (exe.Count > 0)
                                    {
                                        transfer_KomutKaydet(exe, t);
                                        exe.Clear();
                                    }


                                }
                                else
                                {
                                    Veri.lbPanel.Text = "[T]" + t.tabloAdi + " Veri Yok";
                                    Veri.lbPanel.Refresh();
                                    hataVar = true;
                                    transfer_Kayit(t.tabloAdi, false, "Veri Yok");
                                }


                            }
                            
                        }

                        // Incremental runs also apply entries with ISLEM=2. UPDATE_SCRIPT_HAZIRLA
                        // receives the paged SELECT, the local table name and the first field
                        // name, and each row it returns is run as a ready command.
                        if (sonId > 0)
                        {
                            Ara = " WHERE ID IN (SELECT DISTINCT Q.SEQUNCES FROM SEQUNCES_DEGISIKLIK Q INNER JOIN " + t.transferTablo + " S ON S.ID=Q.SEQUNCES WHERE Q.ID>" + sonId + " AND Q.ISLEM=2)";
                            kayitSayisi = Veri.VT.sqlSayiGetir("SELECT COUNT(*) FROM " + t.transferTablo + Ara, 0);
                            if (kayitSayisi > 0)
                            {
                                
                                Veri.lbPanel.Text = "[" + t.tabloAdi + "](" + kayitSayisi + ")";
                                Veri.lbPanel.Refresh();
                                double sayfaSayisi = 0;
                                sayfaSayisi = Math.Floor(kayitSayisi / 10000d);
                                if (kayitSayisi % 10000 != 0)
                                {
                                    sayfaSayisi = sayfaSayisi + 1;
                                }
                                if (kayitSayisi > 0 & sayfaSayisi == 0) { sayfaSayisi = 1; }
                                List<string> exe = new List<string>();
                                for (int i = 0; i < sayfaSayisi; i++)
                                {
                                    DataTable dt = new DataTable();
                                    Veri.VT.queryTimeOut = 300;
                                    Veri.VT.tabloDoldur(ref dt, "EXEC UPDATE_SCRIPT_HAZIRLA 'SELECT " + kolonlar + " FROM " + t.transferTablo + Ara + " ORDER BY " + t.alanlar[0].alanAdi + " OffSet " + i * 10000 + " Rows Fetch Next 10000 Rows Only','" + t.tabloAdi + "','" + t.alanlar[0].alanAdi + "'");
                                    if (dt != null && dt.Rows.Count > 0)
                                    {
                                        

                                        foreach (DataRow DR in dt.Rows)
                                        {
                                            exe.Add(DR[0].ToString());
                                            if (exe.Count > 99)
                                            {
                                                transfer_KomutKaydet(exe, t);
                                                exe.Clear();
                                            }
                                        }
                                    }
                                }
                                // Unlike the insert path, leftovers here are run once after all
                                // pages.
                                if (exe.Count > 0)
                                {
                                    transfer_KomutKaydet(exe, t);
                                }
                            }
                        }


                        
                        // Marks the table done with TrnId = SonSeq, which becomes its sonId on the
                        // next run; a table with a failed batch or page keeps its failure row.
                        if (!hataVar) { transfer_Kayit(t.tabloAdi, true,"Kayıt Başatılı"); }
                    }
                }
                // The '*' row is updated last, and only when the table list is non-empty.
                // GenelDataYukle runs after every table has been processed.
                transfer_Kayit("*", true, "Kayıt Başarılı");
                Veri.VTC.GenelDataYukle();
            }
        }

        /// <summary>
        /// Runs one batch against the local database with tbl.sayfaBaslik passed along, then records
        /// success or the error text in the table's Transfer row; after a failed batch of the
        /// table a later success does not overwrite it. White resets the red colour set while a
        /// page is fetched.
        /// </summary>
        public void transfer_KomutKaydet(List<string> Kmt,Tablo tbl)
        {
            Veri.lbPanel.ForeColor = System.Drawing.Color.White;
            if (Veri.VTC.sqlCalistir(Kmt, tbl.sayfaBaslik))
            {
                if (!hataVar) { transfer_Kayit(tbl.tabloAdi, true, "Kayıt Başarılı"); }
            }
            else
            {
                hataVar = true;
                transfer_Kayit(tbl.tabloAdi, false, Veri.VTC.Hata);
            }
        }

        /// <summary>
        /// Creates the EtiketMobile view on the server if sys.views has no entry with that name;
        /// here -1 is the fallback tested as "not found".
        /// </summary>
        void viewKontrol()
        {
            if (Veri.VT.sqlSayiGetir("SELECT TOP 1 Object_Id FROM sys.Views Where Name='EtiketMobile'", -1) == -1)
            {
                Veri.VT.SqlCalistir("CREATE VIEW EtiketMobile AS SELECT ID,DIZAYN_AD AD FROM RAPOR_BELGE WHERE FORM ='KT_HIZLI_FIYAT_VE_ETIKETLEME'");
            }
        }

    }
}
