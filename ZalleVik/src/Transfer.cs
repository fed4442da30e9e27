/*
 * Copies each configured table from the ERP server into the local compact database and records
 * each table's sync status there. transfer_Baslat drives the whole run. It stores the local
 * database helper in vCE, makes sure the '*' marker row exists and tests the server. It then reads
 * the change-log high mark into SonSeq and ensures a server view before looping over vCE.tablolar.
 * For each table, a server stored procedure turns pages of 10,000 rows into value-list text, which
 * is rewritten into INSERT ... SELECT ... UNION ALL statements and sent to the local database in
 * batches of 100 through transfer_KomutKaydet. transfer_Kayit writes a Transfer row per table and
 * finally one for '*', stamping each with SonSeq; a table whose batch or page failed gets 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Net.NetworkInformation;
using System.Drawing;

namespace ZalleVik
{
    class Transfer
    {
        /// <summary>
        /// Change-log ID after which changes would be fetched; zero means the table is copied in
        /// full.
        /// </summary>
        int sonId;
        /// <summary>
        /// Highest ID in SEQUNCES_DEGISIKLIK when the run started; stored as TrnId in every status
        /// row this run writes.
        /// </summary>
        int SonSeq;
        /// <summary>
        /// Local database helper; it stays null until transfer_Baslat assigns it, so every other
        /// method must run after that.
        /// </summary>
        vtCE vCE;
        /// <summary>
        /// Set when a batch or a page of the current table fails, so the table is not marked done.
        /// </summary>
        bool hataVar;
        public Transfer()
        {

        }
        /// <summary>
        /// Reads the TrnId of the '*' marker row. When no row exists (the -1 default), it inserts
        /// one with TrnId 0, and sonId ends at 0 whether or not that insert succeeds.
        /// </summary>
        void transfer_Kontrol()
        {
            this.sonId = this.vCE.sqlInt32("SELECT TOP(1) TrnId FROM Transfer Where Ad='*'", -1);
            if (this.sonId == -1)
            {
                if (!this.vCE.sqlCalistir("INSERT INTO Transfer (Ad,Tarih,Durum,Notu,TrnId) VALUES ('*',Getdate(),0,'İlk Kurulum',0)"))
                {
                    MessageBox.Show("Kaydedilemedi..\r\n" + this.vCE.Hata);
                    this.sonId = 0;
                }
                else
                {
                    this.sonId = 0;
                }
            }
        }
        public void transfer_Baslat(ref ToolStripStatusLabel lb, ref vtCE ceVt)
        {
            
            // Must be assigned before transfer_Kontrol, which queries through vCE.
            this.vCE = ceVt;
            this.transfer_Kontrol();
            lb.Text = "Bağlantı Kontrol";
            lb.BackColor = System.Drawing.Color.DimGray;

            // Ends the whole run without writing any status row when the server cannot be reached.
            if(!DL.BaglantiTest(Genel.aktifDB))  
            {
                System.Windows.Forms.MessageBox.Show(Genel.aktifDB.Host + " : Sunucu Bağlantısı Sağlamanadı.\r\nCihazınızın Wifi bağlantısını kontrol ediniz.");
                return;
            }
            // Read before any table is copied, so the TrnId recorded afterwards marks the log
            // position at the start of the run; 0 is the default passed to the query.
            this.SonSeq = DL.SQLInt32("SELECT MAX(ID) FROM SEQUNCES_DEGISIKLIK", 0, Genel.aktifDB);
            this.viewKontrol();
            if (this.vCE.tablolar.Count <= 0)
                return;

            foreach (Tablo tablo in this.vCE.tablolar)
            {
                // Tables without a server source table are left untouched and get no status row.
                if (tablo.transferTablo != "")
                {
                    // Reset for every table, so each table is copied in full and its existing
                    // local rows are deleted first.
                    this.sonId = 0;
                    this.hataVar = false;
                    string kolonlar = tablo.kolonlar();
                    lb.Text = "[" + tablo.tabloAdi + "](?)";
                    // Lets the form repaint the label before the long server queries block the UI
                    // thread.
                    System.Windows.Forms.Application.DoEvents();
                    DL.queryTimeOut = 300;
                    string filtre = "";
                    if (this.sonId > 0)
                        filtre = " WHERE ID IN (SELECT DISTINCT Q.SEQUNCES FROM SEQUNCES_DEGISIKLIK Q INNER JOIN " + tablo.transferTablo + " S ON S.ID=Q.SEQUNCES WHERE Q.ID>" + this.sonId.ToString() + " AND Q.ISLEM=1)";
                    // Row count on the server. When it is zero, the delete and page loop are
                    // skipped, so the local rows stay in place.
                    double kayitSayisi = DL.SQLInt32("SELECT COUNT(*) FROM " + tablo.transferTablo + filtre, 0, Genel.aktifDB);
                    if (kayitSayisi > 0.0)
                    {
                        if (this.sonId == 0)
                            this.vCE.sqlCalistir("DELETE FROM " + tablo.tabloAdi);
                        lb.Text = "[" + tablo.tabloAdi + "](" + kayitSayisi.ToString() + ")";
                        // The page count is the row count divided by 10,000, rounded up. For
                        // 25,000 rows this is floor 2 plus 1 for the remaining 5,000, giving three
                        // pages at offsets 0, 10,000 and 20,000.
                        double sayfaSayisi = Math.Floor(kayitSayisi / 10000.0);
                        if (kayitSayisi % 10000.0 != 0.0)
                            ++sayfaSayisi;
                        List<string> komutListe = new List<string>();
                        for (int sayfa = 0; sayfa < sayfaSayisi; ++sayfa)
                        {
                            tablo.sayfaBaslik = tablo.tabloAdi;
                            // With several pages the caption counts down, e.g. T[3], T[2], T[1];
                            // transfer_KomutKaydet passes this sayfaBaslik text on with each batch.
                            if (sayfaSayisi > 1.0)
                                tablo.sayfaBaslik = tablo.sayfaBaslik + "[" + (sayfaSayisi - sayfa).ToString() + "]";
                            lb.ForeColor = System.Drawing.Color.Red;
                            lb.Text = "«" + tablo.sayfaBaslik + "»";
                            DataTable tbl = new DataTable();
                            DL.queryTimeOut = 300;
                            // Passed to INSERT_SCRIPT_HAZIRLA as its second argument, replacing
                            // the field's default of 30.
                            tablo.transferKayitSayisi = 500;

                            // Pages with OFFSET/FETCH ordered by the first declared field, so that
                            // field must give a stable order or pages can overlap or skip rows.
                            // The whole SELECT is embedded as a quoted string argument of the
                            // procedure.
                            DL.TabloDoldur(ref tbl, "EXEC INSERT_SCRIPT_HAZIRLA 'SELECT " + kolonlar + " FROM " + tablo.transferTablo + filtre + " ORDER BY " + tablo.alanlar[0].alanAdi + " OffSet " + (sayfa * 10000) + " Rows Fetch Next 10000 Rows Only'," + tablo.transferKayitSayisi, Genel.aktifDB);

                            if (tbl != null && tbl.Rows.Count > 0)
                            {
                                foreach (DataRow row in tbl.Rows)
                                {
                                    // Each result row's first column is handled as a
                                    // comma-separated run of parenthesized value groups, such as
                                    // (1,'a'),(2,'b'),
                                    string cmd = row[0].ToString();
                                    // The group separator ),( becomes )é( so it can later be
                                    // replaced as a single token.
                                    string degerler = cmd.Replace("&amp;", "&").Replace("),(", ")é(");
                                    // Trace: (1,'a')é(2,'b'), loses its leading ( here and its
                                    // trailing ), below, leaving 1,'a')é(2,'b'
                                    if (degerler.Trim().StartsWith("("))
                                        degerler = degerler.Trim().Substring(1, degerler.Trim().Length - 1);
                                    if (degerler.Trim().EndsWith("),"))
                                        degerler = degerler.Trim().Substring(0, degerler.Trim().Length - 2);
                                    // For the trace this gives SELECT cols FROM T WHERE 1=0 UNION
                                    // ALL SELECT 1,'a' UNION ALL SELECT 2,'b'. The empty first
                                    // branch supplies the local table's column list and adds no
                                    // rows.
                                    string selectKomut = "SELECT " + kolonlar + " FROM " + tablo.tabloAdi + " WHERE 1=0 UNION ALL SELECT " + degerler.Replace(")é(", " UNION ALL SELECT ");
                                    komutListe.Add("INSERT INTO " + tablo.tabloAdi + " (" + kolonlar + ") " + selectKomut);
                                    // Sends every 100 statements as one batch; any remainder is
                                    // sent after each page.
                                    if (komutListe.Count > 99)
                                    {
                                        this.transfer_KomutKaydet(komutListe, tablo, ref lb);
                                        komutListe.Clear();
                                    }
                                }
                                if (komutListe.Count > 0)
                                {
                                    this.transfer_KomutKaydet(komutListe, tablo, ref lb);
                                    komutListe.Clear();
                                }
                            }
                            else
                            {
                                lb.Text = "[T]" + tablo.tabloAdi + " Veri Yok";
                                this.hataVar = true;
                                this.transfer_Kayit(tablo.tabloAdi, false, "Veri Yok");
                            }
                        }
                        if (komutListe.Count > 0)
                        {
                            this.transfer_KomutKaydet(komutListe, tablo, ref lb);
                            komutListe.Clear();
                        }
                    }
                    // With a positive sonId, this pass selects rows logged with ISLEM=2 after
                    // sonId. UPDATE_SCRIPT_HAZIRLA returns one statement per result row, and each
                    // statement is sent unchanged.
                    if (this.sonId > 0)
                    {
                        string guncelFiltre = " WHERE ID IN (SELECT DISTINCT Q.SEQUNCES FROM SEQUNCES_DEGISIKLIK Q INNER JOIN " + tablo.transferTablo + " S ON S.ID=Q.SEQUNCES WHERE Q.ID>" + this.sonId.ToString() + " AND Q.ISLEM=2)";
                        double guncelSayisi = DL.SQLInt32("SELECT COUNT(*) FROM " + tablo.transferTablo + guncelFiltre, 0, Genel.aktifDB);
                        if (guncelSayisi > 0.0)
                        {
                            lb.Text = "[" + tablo.tabloAdi + "](" + guncelSayisi.ToString() + ")";
                            double guncelSayfaSayisi = Math.Floor(guncelSayisi / 10000.0);
                            if (guncelSayisi % 10000.0 != 0.0)
                                ++guncelSayfaSayisi;
                            if (guncelSayisi > 0.0 & guncelSayfaSayisi == 0.0)
                                guncelSayfaSayisi = 1.0;
                            List<string> guncelKomutListe = new List<string>();
                            for (int sayfa = 0; sayfa < guncelSayfaSayisi; ++sayfa)
                            {
                                DataTable dataTable = new DataTable();
                                DL.queryTimeOut = 300;
                                DL.TabloDoldur(ref dataTable, "EXEC UPDATE_SCRIPT_HAZIRLA 'SELECT " + kolonlar + " FROM " + tablo.transferTablo + guncelFiltre + " ORDER BY " + tablo.alanlar[0].alanAdi + " OffSet " + (sayfa * 10000) + " Rows Fetch Next 10000 Rows Only','" + tablo.transferTablo + "','" + tablo.alanlar[0].alanAdi + "'", Genel.aktifDB);
                                if (dataTable != null && dataTable.Rows.Count > 0)
                                {
                                    foreach (DataRow row in dataTable.Rows)
                                    {
                                        guncelKomutListe.Add(row[0].ToString());
                                        if (guncelKomutListe.Count > 99)
                                        {
                                            this.transfer_KomutKaydet(guncelKomutListe, tablo, ref lb);
                                            guncelKomutListe.Clear();
                                        }
                                    }
                                }
                            }
                            if (guncelKomutListe.Count > 0)
                                this.transfer_KomutKaydet(guncelKomutListe, tablo, ref lb);
                        }
                    }
                    // Records the table's status, with SonSeq as its TrnId, once all its pages
                    // have been processed; a table with a failed batch or page keeps its failure
                    // row.
                    if (!this.hataVar)
                        this.transfer_Kayit(tablo.tabloAdi, true, "Kayıt Başatılı");
                }
            }
            // Stamps the '*' row with SonSeq; transfer_Kontrol reads that TrnId at the start of
            // the next run.
            this.transfer_Kayit("*", true, "Kayıt Başarılı");
        }
        /// <summary>
        /// Sends one batch together with the page caption from sayfaBaslik, then records success or
        /// vCE.Hata in the table's status row. A failed batch does not stop the batches that
        /// follow, and after a failed batch of the table a later success does not overwrite it.
        /// </summary>
        public void transfer_KomutKaydet(List<string> Kmt, Tablo tbl, ref ToolStripStatusLabel lbl)
        {
            lbl.ForeColor = Color.White;
            if (this.vCE.sqlCalistir(Kmt, tbl.sayfaBaslik,ref lbl))
            {
                if (!this.hataVar)
                    this.transfer_Kayit(tbl.tabloAdi, true, "Kayıt Başarılı");
            }
            else
            {
                this.hataVar = true;
                this.transfer_Kayit(tbl.tabloAdi, false, this.vCE.Hata);
            }
        }
        /// <summary>
        /// Creates the EtiketMobile view on the server only when sys.views has no entry by that
        /// name (-1 default), so repeated runs leave an existing view alone.
        /// </summary>
        void viewKontrol()
        {
            if (DL.SQLInt32("SELECT TOP 1 Object_Id FROM sys.Views Where Name='EtiketMobile'", -1, Genel.aktifDB) == -1)
            {
                DL.SQLCalistir("CREATE VIEW EtiketMobile AS SELECT ID,DIZAYN_AD AD FROM RAPOR_BELGE WHERE FORM ='KT_HIZLI_FIYAT_VE_ETIKETLEME'", Genel.aktifDB);
            }
        }
        /// <summary>
        /// Inserts or updates the status row keyed by Ad. Durum is stored as the text True or
        /// False, single quotes in the note are doubled, and a null note becomes empty. TrnId is
        /// SonSeq on success and the table's sonId (0) on failure, so it is copied again in full.
        /// </summary>
        void transfer_Kayit(string tabloAd, bool Durum, string Notu)
        {
            string notu = Notu == null ? "" : Notu.Replace("'", "''");
            int id = this.vCE.sqlInt32("SELECT TOP(1) Id From Transfer WHERE Ad='" + tabloAd + "'", -1);
            if (id == -1)
                this.vCE.sqlCalistir("INSERT INTO Transfer (Ad,TrnId,Tarih,Durum,Notu) VALUES ('" + tabloAd + "'," + (Durum ? this.SonSeq : this.sonId).ToString() + ",Getdate(),'" + Durum.ToString() + "','" + notu + "')");
            else
                this.vCE.sqlCalistir("Update Transfer Set Durum='" + Durum.ToString() + "',Notu='" + notu + "',TrnId=" + (Durum ? this.SonSeq : this.sonId).ToString() + " Where Id=" + id);
        }
    }
}
