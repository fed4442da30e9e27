/*
 * Looks up a stock item from the text in the barcode box or from the stock list dialog, then fills
 * the screen's labels with its barcode, name, last purchase price, prices and warehouse
 * quantities. Both paths end in stokBilgiGoster, which stores the row in secRW and then calls
 * FiyatBilgi and DepoBilgi. The Enabled state of btnBaglan doubles as the connection flag.
 * baglantiNedir disables it once Veri.VT reports a connection, and from then on prices and
 * quantities come from Veri.VT instead of the local Veri.VTC tables. The edit button only appears
 * in that connected state and works on the last shown row.
 */
using System;
using System.Windows.Forms;
using System.Data;



namespace ObtaRio
{
    public partial class NStokBul : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read once in the constructor. The constructor and stokBilgiGoster use it to show or hide
        /// the last purchase price label, while a failed lookup hides that label regardless.
        /// </summary>
        private bool AlisGorur = false;
        private string fiyatIdler = "";
        /// <summary>
        /// Created on first use by FiyatBilgi and reused for every later item. Its rows are cleared
        /// before each fill, so FiyatMetin only sees the current item's prices.
        /// </summary>
        private DataTable tbFiyat;
        /// <summary>
        /// Stock number of the item on screen, set to 0 when a barcode is not found.
        /// </summary>
        private int EstokNo;

        public NStokBul() 
        {
            InitializeComponent();
            // On WinCE the title strip panel3 is hidden, leaving more room for the item details.
            if (Veri.OsName == "WinCE")
            {
                panel3.Visible = false;
            }
            AlisGorur = Veri.yetkiBul("ALIS_FIYATI_GORUR");
            lbAlis.Visible = AlisGorur;
        }
        /// <summary>
        /// Row of the item last shown. It is null after a failed lookup, which makes
        /// btDegistir_Click do nothing.
        /// </summary>
        DataRow secRW;
        /// <summary>
        /// Records the connection state in the buttons: a disabled btnBaglan means connected, and
        /// FiyatBilgi and DepoBilgi read it that way. When connected, the edit button is shown and
        /// placed 14 pixels above the bottom bar panel2.
        /// </summary>
        void baglantiNedir()
	    {
            if (Veri.VT.baglantiVarmi())
            {
                btnBaglan.Enabled = false;
                btDegistir.Visible = true;
                btDegistir.Top = panel2.Top - btDegistir.Height - 14;
            }
            else
            {
                btnBaglan.Enabled = true;
                btDegistir.Visible = false;
            }
	    }
        void fiyatGetir(ref DataRow BR)
        {
            if (tbFiyat != null && tbFiyat.Rows.Count>0)
            {
                int n = int.Parse(BR["FIYAT_AD_ID"].ToString());
                int m = 0;
                foreach(DataRow BRF in tbFiyat.Rows)
                {
                    m = int.Parse(BRF["STOK_FIYAT_AD"].ToString());
                    if (n==m) {
                        BR["FIYAT"] = BRF["FIYAT"];
                        BR["STOK_STOK_BIRIM"] = BRF["STOK_STOK_BIRIM"];
                        return ;
                    }
                }
                BR["FIYAT"] = 0;
            }
        }


        /// <summary>
        /// Turns the entered text into a lookup barcode, searches for it with
        /// Veri.VTC.barkodBulAlis, and shows either the item or a not-found message. A count prefix
        /// such as 3*8690000000001 keeps only the part after the star as the barcode.
        /// </summary>
        void barkodOku()
        {
            lbStokBilgi.Text = "Bulunuyor Bekleyiniz";
            lbStokBilgi.Refresh();
            string barkod = txBarkod.Text;
            if (txBarkod.Text.Contains("*"))
            {
                string[] parcalar = txBarkod.Text.Split('*');
                if (parcalar.Length > 1)
                {
                    if (Veri.isNumeric(parcalar[0]))
                    {
                        decimal Carpan = decimal.Parse(parcalar[0]);
                    }
                    barkod = parcalar[1];
                }
            }
            




            // A 13-character scale barcode that begins with one of the configured weight flags or
            // the count flag is looked up by its first seven characters. For example, with a flag
            // of 27, 2712345012503 is searched as 2712345. Only flags that are set are tested.
            if (txBarkod.Text.Trim().Length == 13)
            {
                if (Veri.teraziBayrakTartim[0].Trim().Length > 0 && txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakTartim[0]))
                {
                    barkod = txBarkod.Text.Trim().Substring(0, 7);
                    if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5)))
                    {
                        Decimal MIKTAR = Decimal.Parse(txBarkod.Text.Trim().Substring(7, 5)) / 1000;
                    }
                }
                if (Veri.teraziBayrakTartim[1].Trim().Length > 0 && txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakTartim[1]))
                {
                    barkod = txBarkod.Text.Trim().Substring(0, 7);
                    if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5)))
                    {
                        Decimal MIKTAR = Decimal.Parse(txBarkod.Text.Trim().Substring(7, 5)) / 1000;
                    }
                }
                if (Veri.teraziBayrakTartim[2].Trim().Length > 0 && txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakTartim[2]))
                {
                    barkod = txBarkod.Text.Trim().Substring(0, 7);
                    if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5)))
                    {
                        Decimal MIKTAR = Decimal.Parse(txBarkod.Text.Trim().Substring(7, 5)) / 1000;
                    }
                }
                if (Veri.teraziBayrakAdet.Trim().Length > 0 && txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakAdet))
                {
                    barkod = txBarkod.Text.Trim().Substring(0, 7);
                    if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5)))
                    {
                        Decimal MIKTAR = Decimal.Parse(txBarkod.Text.Trim().Substring(7, 5));
                    }
                }
            }

            // A null row means the barcode is unknown in the local database.
            DataRow BR = Veri.VTC.barkodBulAlis(barkod);
            if (BR != null)
            {
                stokBilgiGoster(BR);
            }
            else
            {
                // Clearing EstokNo and secRW keeps the previous item from being edited after a
                // failed scan. The text stays in the box and is selected, so the next scan
                // overwrites it.
                EstokNo = 0;
                lbStokBilgi.Font = new System.Drawing.Font("Tahoma", 11, System.Drawing.FontStyle.Bold);
                lbStokBilgi.Text = "Barkod Bulunamadı" + "\r\n" + barkod;
                lbStokBilgi.ForeColor = System.Drawing.Color.Yellow;
                lbStokBilgi.BackColor = System.Drawing.Color.DimGray;
                lbStokBilgi.Height = 74;

                txBarkod.SelectionStart = 0;
                txBarkod.SelectionLength = txBarkod.Text.Length;

                lbStokAD.Visible = false;
                lbAlis.Visible = false;
                lbDepolar.Text = "";
                lbFiyatlar.Text = "";
                secRW = null;
            }
        }
        //Stok cek
        void stokBilgiGoster(DataRow YeniR)
        {
            // secRW is set first so the edit button always refers to the row being shown. A DBNull
            // last purchase price shows as 0.
            secRW = YeniR;
            decimal SONALIS = 0;
            if (!YeniR["SON_ALIS_FIYAT"].Equals(DBNull.Value))
            {
                SONALIS = decimal.Parse(YeniR["SON_ALIS_FIYAT"].ToString());
            }
            decimal CARPAN = decimal.Parse(YeniR["CARPAN"].ToString());
            lbStokBilgi.Text = YeniR["BARKOD"].ToString();

            lbStokBilgi.BackColor = System.Drawing.Color.DimGray;
            lbStokBilgi.ForeColor = System.Drawing.Color.Yellow;
            lbStokBilgi.Height = 54;

            lbStokBilgi.Font = new System.Drawing.Font("Tahoma", 18, System.Drawing.FontStyle.Bold);

            lbStokAD.Text = YeniR["AD"].ToString();
            lbStokAD.Visible = true;
            // Long names get a two-line label above 20 characters and an 8-point font above 50;
            // shorter ones get the designer's 20 pixels and 11 points back.
            if (lbStokAD.Text.Length > 20)
            {
                lbStokAD.Height = 42;
            }
            else lbStokAD.Height = 20;
            if (lbStokAD.Text.Length > 50)
            {
                lbStokAD.Font = new System.Drawing.Font(lbStokAD.Font.Name, 8, lbStokAD.Font.Style);
            }
            else lbStokAD.Font = new System.Drawing.Font(lbStokAD.Font.Name, 11, lbStokAD.Font.Style);
            lbAlis.Visible = AlisGorur;

            // The #,#0.#0 format always shows two decimals with group separators; for example,
            // 1234.5 gives 1,234.50 under an English culture.
            lbAlis.Text = "Son Alış Fiyatı : " + SONALIS.ToString("#,#0.#0");
            EstokNo = int.Parse(YeniR["STOK"].ToString());
            lbFiyatlar.Text = " - - - F İ Y A T L A R  - - - " + "\r\n" + FiyatBilgi(EstokNo);
            lbDepolar.Text = "- - - S T O K   A D E T - - -" + "\r\n" + DepoBilgi(EstokNo);
            // Emptying the box readies it for the next scan; the TextChanged handler also clears
            // lbAciklama.
            txBarkod.Text = "";

        }
        /// <summary>
        /// Reloads tbFiyat with every price of the item's units, joined to the price name and unit
        /// name, and returns it as text. While btnBaglan is enabled (not connected), or for a
        /// negative stock number, it queries the local Veri.VTC tables. Otherwise it queries the
        /// server through Veri.VT with the same query on that database's table names.
        /// </summary>
        string FiyatBilgi(int stokNo)
        {
            if (tbFiyat == null)
            {
                tbFiyat = new DataTable();
            }
            tbFiyat.Rows.Clear();
            if (btnBaglan.Enabled || stokNo < 0)
            {
                Veri.VTC.tabloDoldur(ref tbFiyat, "SELECT F.*,A.AD,B.AD STOK_BIRIM FROM stokStokBirimFiyat F INNER JOIN stokStokBirim S ON S.ID=F.STOK_STOK_BIRIM " + "INNER JOIN stokFiyatAd A ON A.ID=F.STOK_FIYAT_AD INNER JOIN stokBirim B ON B.ID=S.STOK_BIRIM WHERE S.STOK=" + stokNo);
            }
            else
            {
                Veri.VT.tabloDoldur(ref tbFiyat, "SELECT F.*,A.AD,B.AD STOK_BIRIM FROM STOK_STOK_BIRIM_FIYAT F INNER JOIN STOK_STOK_BIRIM S ON S.ID=F.STOK_STOK_BIRIM " + "INNER JOIN STOK_FIYAT_AD A ON A.ID=F.STOK_FIYAT_AD INNER JOIN STOK_BIRIM B ON B.ID=S.STOK_BIRIM WHERE S.STOK=" + stokNo);
            }
            return FiyatMetin();
        }

        /// <summary>
        /// Builds one line per price row as unit | price name : amount followed by [D] when
        /// KDV_DAHILMI is true, or [H] otherwise. For example, STOK_BIRIM KG, AD A, FIYAT 12.5 with
        /// KDV included gives "KG | A : 12.50 [D]". An empty or missing table returns the not-found
        /// text instead.
        /// </summary>
        private string FiyatMetin()
        {
            string fiyatStr = "";
            if (tbFiyat != null && tbFiyat.Rows.Count > 0)
            {
                fiyatIdler = "-500";
                 decimal FIY = 0;
                 bool KDV = false;
                 string KDVSTR = "[H]";

                foreach (DataRow BR in tbFiyat.Rows)
                {
                    FIY = decimal.Parse(BR["FIYAT"].ToString());
                    
                    KDV = bool.Parse(BR["KDV_DAHILMI"].ToString());
                    KDVSTR = "[H]";
                    if (KDV)
                    {
                        KDVSTR = "[D]";
                    }


                    fiyatStr = fiyatStr + BR["STOK_BIRIM"].ToString() + " | " + BR["AD"].ToString() + " : " +
                        FIY.ToString("#,#0.#0") + " " + KDVSTR + "\r\n";

                    fiyatIdler = fiyatIdler + "," + BR["STOK_FIYAT_AD"].ToString();
                }
                return fiyatStr;
            }else
            {
                return "Fiyat Bilgisi Bulunamadı";
            }
        }

        /// <summary>
        /// Warehouse quantities come only from the server. When not connected, a notice is returned
        /// instead.
        /// </summary>
        private string DepoBilgi(int stokNo)
        {
            if (btnBaglan.Enabled)
            {
                return "--- Bağlantı Yok ---"+ "\r\n" + "Depo miktarları ve Güncel fiyatları görmek için sunucu ile bağlantı olması gerekir.";
            }
            else
            {
                return Veri.VT.StokMiktarlari(stokNo);
            }
            
        }


        /// <summary>
        /// btnEkleDeger is set to -1 before the stock list opens, so nothing is loaded unless a
        /// positive stock number is found in it afterwards. A positive number is looked up in the
        /// local Veri.VTC and shown.
        /// </summary>
        void btnStok_Click(object sender, System.EventArgs e)
        {
            Veri.btnEkleDeger = "-1";
            Veri.btnEkleTip = Veri.ListeTip.stokListe;
            NStok ss = new NStok();
            ss.ShowDialog();
            ss.Dispose();

            if (Veri.isNumeric(Veri.btnEkleDeger))
            {
                if (int.Parse(Veri.btnEkleDeger) > 0)
                {
                    DataRow BR = Veri.VTC.stokBul(int.Parse(Veri.btnEkleDeger));
                    if (BR != null)
                    {
                        stokBilgiGoster(BR);
                    }
                }
            }

            
        }
        void btnEnter_Click(object sender, System.EventArgs e)
        {
            // Blank input is ignored. Focus goes back to the box either way, so scanned text keeps
            // arriving there.
            if (txBarkod.Text.Trim()!="")
            {
                barkodOku();
            }
            txBarkod.Focus();
        }

        void txBarkod_GotFocus(object sender, System.EventArgs e)
        {

        }
        private void txBarkod_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) on non-empty text runs the lookup. Marking the key handled
            // stops the text box from processing it further.
            if (e.KeyChar == 13 & txBarkod.Text.Trim().Length > 0)
            {
                e.Handled = true;
                barkodOku();
            }
        }

        void btnKly_Click(object sender, System.EventArgs e)
        {
            // Toggles the soft keyboard on each press.
            if (ınputPanel1.Enabled)
            {
                ınputPanel1.Enabled = false;
                return;
            }
            ınputPanel1.Enabled = true;
        }

        void btnKapat_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each time the form becomes active, the barcode box takes focus, so a scan right after
        /// returning from a dialog lands there.
        /// </summary>
        void NStokBul_Activated(object sender, EventArgs e)
        {
            txBarkod.Focus();
        }

        void txBarkod_TextChanged(object sender, EventArgs e)
        {
            lbAciklama.Text = "";
        }

        void btnBaglan_Click(object sender, EventArgs e)
        {
            
            baglantiNedir();
        }

        /// <summary>
        /// Whenever the soft keyboard is shown or hidden, focus returns to the barcode box.
        /// </summary>
        void ınputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            txBarkod.Focus();
        }

        void btDegistir_Click(object sender, EventArgs e)
        {
            // Opens the edit dialog for the shown row modally and disposes it once it closes.
            // Nothing happens while no item is shown.
            if (secRW!=null)
            {
                NStokBilgiDegistir FRM = new NStokBilgiDegistir(secRW);
                FRM.ShowDialog();
                FRM.Dispose();
            }
        }
    }
}
