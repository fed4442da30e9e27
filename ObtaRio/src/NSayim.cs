/*
 * Loads one stock-count header (sayim) and its lines (sayimDetay) for the id passed to the
 * constructor, binds the lines to a grid, and adds lines from a typed or scanned barcode or from a
 * stock picker list. A new count (id 0) keeps its header only as an in-memory row until the first
 * line is added; baslikKaydet then stores it and replaces sayimNo with the stored id. Each line is
 * written to the database as soon as it is added, and the returned id is put back on the row. Both
 * tables live in one DataSet that is rewritten to an XML file with schema on every line change.
 * Deleting lines removes them from the table and runs a SQL delete by id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
namespace ObtaRio
{
    public class NSayim : System.Windows.Forms.Form
    {
        /// <summary>
        /// Count id: 0 means a count whose header is not stored yet. baslikKaydet replaces it with
        /// the stored id, or with -1 when storing fails.
        /// </summary>
        private int sayimNo;
        private DataTable tbSayim;
        private DataTable tbSayimDetay;
        /// <summary>
        /// Header row that the date picker and location combo edit. After a new header is stored,
        /// it points to the re-read row.
        /// </summary>
        private DataRow sayimR;
        /// <summary>
        /// Stays false while the constructor runs, so the change handlers fired by dataYukle
        /// setting the picker and combo do not edit sayimR or save the header.
        /// </summary>
        private bool FA;
        protected System.Windows.Forms.Label lbAciklama;
        private System.Windows.Forms.Button btnKly;
        private System.Windows.Forms.Button btnKapat;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txBarkod;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnStokEkle;
        private System.Windows.Forms.DataGrid gridSayim;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbLokasyon;
        private System.Windows.Forms.Panel panel2;
        private Microsoft.WindowsCE.Forms.InputPanel ınputPanel1;
        private System.Windows.Forms.DateTimePicker dtBelgeTarihi;
        private System.Windows.Forms.CheckBox ckMiktarSor;
        private System.Windows.Forms.Button btnSatirSil;
        private System.Windows.Forms.Button btnBarkodEkle;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds both tables only so the XML backup in dsKaydet can write them together.
        /// </summary>
        DataSet Ds = new System.Data.DataSet();


        /// <summary>
        /// Order matters: FA must be false before dataYukle sets the controls, and date and
        /// location are locked only after dataYukle has shown the header values.
        /// </summary>
        public NSayim(int iSayimNo)
        {
            FA = false;
            sayimNo = iSayimNo;
            InitializeComponent();
            gridSet gs = new gridSet();            
            gs.butonSetEt(this);

            // On WinCE, the two empty 27-pixel top strips of the tab pages are hidden.
            if (Veri.OsName == "WinCE")
            {
                panel3.Visible = false;
                panel5.Visible = false;
            }
            dataYukle();
            if (iSayimNo > 0)
            {
                dtBelgeTarihi.Enabled=false;

                cmbLokasyon.Enabled=false;
            }
            FA = true;
        }


        /// <summary>
        /// The detail query joins stok and stokBirim to add KOD, AD and birimAd. With sayimNo 0
        /// both queries match no rows, and the NewRow calls later rely on the columns they still
        /// return.
        /// </summary>
        private void dataYukle()
        {
           
                      
            cmbLokasyon.DataSource = Veri.dSet.Tables["lokasyon"];
            cmbLokasyon.DisplayMember = "AD";
            cmbLokasyon.ValueMember = "ID";

            if (this.tbSayim == null)
            {
                this.tbSayim = new DataTable("sayim");
            }
            if (this.tbSayimDetay == null)
            {
                this.tbSayimDetay = new DataTable("sayimDetay");
            }
            Veri.VTC.tabloDoldur(ref tbSayim, "SELECT * FROM sayim Where id=" + sayimNo);
            Veri.VTC.tabloDoldur(ref tbSayimDetay, "SELECT D.*,S.KOD,S.AD,B.AD birimAd,D.barkod FROM sayimDetay D INNER JOIN stok S ON S.ID=D.stok INNER JOIN stokBirim B ON B.ID=D.stokBirim Where D.sayim=" + sayimNo);
            // Table names are set again after the fill because the grid style maps "sayimDetay" by
            // name and the DataSet XML uses these names.
            tbSayim.TableName = "sayim";
            tbSayimDetay.TableName = "sayimDetay";
            // An existing id whose header is missing closes the form as soon as it is shown, and
            // the return skips the binding and event wiring below.
            if (sayimNo > 0 & (tbSayim == null || tbSayim.Rows.Count == 0))
            {
                MessageBox.Show("Sayım Fişi Bulunamadı..!\r\nSayım id = " + sayimNo);
                this.Load += delegate { this.Close(); };
                return;
            }

            // New count: the header row is built in memory with id 0, the combo's current location
            // and the picker's date. It is stored only when baslikKaydet runs.
            if (sayimNo == 0)
            {
                sayimR = tbSayim.NewRow();
                sayimR["id"] = sayimNo;
                sayimR["lokasyon"] = cmbLokasyon.SelectedValue;
                sayimR["tarih"] = dtBelgeTarihi.Value;
                sayimR["aciklama"] = "";
                sayimR["fis"] = 0;
                sayimR["gonderildi"] = 0;

                this.tbSayim.Rows.Add(sayimR);
            }

            if (sayimNo > 0 & tbSayim != null & tbSayim.Rows.Count > 0)
            {
                sayimR = tbSayim.Rows[0];
            }

            // Pushes header values into the controls while FA is still false. The header
            // description text goes into the barcode box.
            cmbLokasyon.SelectedValue = sayimR["lokasyon"];
            dtBelgeTarihi.Value = DateTime.Parse(sayimR["tarih"].ToString());
            txBarkod.Text = sayimR["aciklama"].ToString();

            // Loads a saved grid layout. When none exists, the default columns are built and
            // saved.
            gridSet gs = new gridSet();
            gs.formGorunumYukle(this);

            if (gridSayim.TableStyles.Count == 0)
            {
                varsayilanGorunum();
            }

            gridSayim.DataSource = tbSayimDetay;

            // When Veri.stokKontrol is set and StokKontrolEt reports problem lines, the
            // delete-problem-lines button is shown. Otherwise a "none found" message appears.
            if (Veri.stokKontrol)
            {
                if (Veri.StokKontrolEt(gridSayim))
                    btnTemizle.Visible = true;
                else
                    MessageBox.Show("Problemli satir bulunamadı");
            }


            // Tables join the DataSet and the backup events are hooked only after loading, so
            // filling the tables writes no backup.
            Ds.Tables.Add(tbSayim);
            Ds.Tables.Add(tbSayimDetay);
            Ds.DataSetName = "SayimDs";
            tbSayimDetay.RowChanged += new DataRowChangeEventHandler(dsKaydet);
            tbSayimDetay.RowDeleted += new DataRowChangeEventHandler(dsKaydet);
            tbSayimDetay.TableNewRow += new DataTableNewRowEventHandler(dsKaydet);
        }

        /// <summary>
        /// The backup path is belgeYolu plus "Say", the picker value as yyMMdd-HHmm and the
        /// location display text. The same date, minute and location therefore always overwrite the
        /// same file. WriteSchema keeps column types in the file.
        /// </summary>
        private void dsKaydet(object sender, DataTableNewRowEventArgs e)
        {
            string backFile = Veri.VT.belgeYolu + "\\Say" + dtBelgeTarihi.Value.ToString("yyMMdd-HHmm") + cmbLokasyon.Text + ".xml";
            Ds.WriteXml(backFile, System.Data.XmlWriteMode.WriteSchema);
        }
        /// <summary>
        /// Same backup as above, for row changes and deletions.
        /// </summary>
        private void dsKaydet(object sender, DataRowChangeEventArgs e)
        {
            string backFile = Veri.VT.belgeYolu + "\\Say" + dtBelgeTarihi.Value.ToString("yyMMdd-HHmm") + cmbLokasyon.Text + ".xml";
            Ds.WriteXml(backFile, System.Data.XmlWriteMode.WriteSchema);
        }
        /// <summary>
        /// Five columns are mapped on the "sayimDetay" table. The style is then saved, so later
        /// openings find it through formGorunumYukle.
        /// </summary>
        private void varsayilanGorunum()
        {
            System.Windows.Forms.DataGridTableStyle ts1 = new DataGridTableStyle();
            ts1.MappingName = "sayimDetay";

            System.Windows.Forms.DataGridTextBoxColumn txbKod = new DataGridTextBoxColumn();
            txbKod.Format = "";
            txbKod.HeaderText = "Barkod";
            txbKod.MappingName = "barkod";
            txbKod.Width = 90;
            ts1.GridColumnStyles.Add(txbKod);

            System.Windows.Forms.DataGridTextBoxColumn txbMiktar = new DataGridTextBoxColumn();
            txbMiktar.Format = "";
            txbMiktar.HeaderText = "Miktar";
            txbMiktar.MappingName = "miktar";
            txbMiktar.Width = 40;
            ts1.GridColumnStyles.Add(txbMiktar);

            DataGridTextBoxColumn txbAd = new DataGridTextBoxColumn();
            txbAd.Format = "";
            txbAd.HeaderText = "Adı";
            txbAd.MappingName = "AD";
            txbAd.Width = 140;
            ts1.GridColumnStyles.Add(txbAd);

            DataGridTextBoxColumn txbKodu = new DataGridTextBoxColumn();
            txbKodu.Format = "";
            txbKodu.HeaderText = "Kodu";
            txbKodu.MappingName = "kod";
            txbKodu.Width = 90;
            ts1.GridColumnStyles.Add(txbKodu);

            DataGridTextBoxColumn txbBirim = new DataGridTextBoxColumn();
            txbBirim.Format = "";
            txbBirim.HeaderText = "Birim";
            txbBirim.MappingName = "birimAd";
            txbBirim.Width = 40;
            ts1.GridColumnStyles.Add(txbBirim);

            gridSayim.TableStyles.Add(ts1);
            gridSet gs = new gridSet();
            gs.formGorunumKaydet(this);
        }
       
        
        private void NSayim_Load(object sender, System.EventArgs e)
        {
            txBarkod.Focus();
        }

        /// <summary>
        /// Only Enter (char 13) with non-blank text starts a read. Handled keeps the key out of the
        /// text box.
        /// </summary>
        private void txBarkod_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13 & txBarkod.Text.Trim().Length > 0)
            {
                e.Handled = true;
                barkodOku();
            }
        }
                
        /// <summary>
        /// Works out a lookup code and a quantity from the barcode box, finds the stock, and adds
        /// and stores one line. The header is stored first, so the line gets the real count id.
        /// </summary>
        private void barkodOku()
        {
            if (sayimNo == 0)
            {
                baslikKaydet();
            }
            decimal adet = 0;
            string barkodNo = txBarkod.Text;
            string[] parcalar;
            // "qty*code" form. For example, "12*ABC" gives quantity 12 and code "ABC". A
            // non-numeric part before '*' leaves quantity 0 but still uses the part after it.
            if (txBarkod.Text.Contains("*"))
            {
                parcalar = txBarkod.Text.Split('*');
                if (parcalar.Length > 1)
                {
                    if (Veri.isNumeric(parcalar[0]))
                    {
                        adet = decimal.Parse(parcalar[0]);
                    }
                    barkodNo = parcalar[1];
                }
            }
            // Thirteen-character scale labels: when the trimmed text starts with a non-blank
            // weighed-label prefix, the first 7 characters are the code and characters 7–11 give
            // the weight in thousandths. For example, "00250" becomes 0.25. The last character is
            // ignored.
            if (txBarkod.Text.Trim().Length == 13)
            {
                //Bayrak karakter ve tartim karakterlerini ayir..
                if (Veri.teraziBayrakTartim.Count > 0)
                {
                    for (int z = 0; z <= Veri.teraziBayrakTartim.Count - 1; z++)
                    {
                        if(Veri.teraziBayrakTartim[z].Trim().Length>0 && txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakTartim[z]))
                        {
                            barkodNo = txBarkod.Text.Trim().Substring(0, 7);
                            if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5)))
                            {
                                adet = decimal.Parse(txBarkod.Text.Trim().Substring(7, 5)) / 1000;
                            }
                        }
                    }
                }
                // Counted-label prefix: same 7-character code, but the five digits are taken as a
                // whole count. For example, "00012" becomes 12.
                if (Veri.teraziBayrakAdet.Trim().Length > 0 && txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakAdet))
                {
                    barkodNo = txBarkod.Text.Trim().Substring(0, 7);
                    if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5)))
                    {
                        adet = decimal.Parse(txBarkod.Text.Trim().Substring(7, 5));
                    }
                }
            }
	        
            // A null result means the code matched no stock.
            DataRow r = Veri.VTC.barkodBul(barkodNo);
            if (r != null)
            {
                if (sayimNo == 0)
                {
                    baslikKaydet();
                }

                DataRow detayR = tbSayimDetay.NewRow();
                detayR["sayim"] = sayimNo;
                detayR["stok"] = r["STOK"];
                detayR["kod"] = r["KOD"];
                detayR["AD"] = r["AD"];
                detayR["barkod"] = r["BARKOD"];
                detayR["koliBarkod"] = r["KOLI_BARKOD"];
                detayR["miktar"] = adet;
                detayR["stokBirim"] = r["STOK_BIRIM"];
                detayR["birimAd"] = r["STOK_BIRIM_AD"];
                detayR["carpan"] = r["CARPAN"];
                string metin;
                // The prompt appears only when "Miktar Sor" is checked and the barcode carried no
                // quantity. Otherwise a missing quantity defaults to 1.
                if (ckMiktarSor.Checked & adet == 0)
                {
                    metin = "Stok Kodu : " + r["KOD"].ToString() + "\r\nStok Adı : " + r["AD"].ToString() + "\r\nBirim : " + r["STOK_BIRIM_AD"].ToString() + " (" + r["CARPAN"].ToString() + ")";
                    adet = MiktarGetir(metin, "Miktar Girişi");
                    detayR["miktar"] = adet;
                }
                else
                {
                    if (adet == 0)
                    {
                        adet = 1;
                    }
                    detayR["miktar"] = adet;
                }
                // Base-unit quantity is quantity × CARPAN. For example, 3 × 12 gives 36.
                detayR["hkMiktarFis"] = adet * decimal.Parse(r["CARPAN"].ToString());
                // The row is added before kaydetSatir, so the first backup has no id. Writing the
                // returned id raises RowChanged and writes the backup again.
                tbSayimDetay.Rows.Add(detayR);
                int id = Veri.VTC.kaydetSatir(detayR);
                detayR["id"] = id;
                r = null;
                txBarkod.Text = "";
                txBarkod.Focus();
                return;
            }
            else
            {
                // Offers to open a new stock card for the code, with No as the default.
                // btnEkleDeger is cleared first, so only a numeric value left by NStokKart counts
                // as created. The read then reruns on the same box text.
                if (MessageBox.Show("Stok Bulunamadı...!\r\nYeni Stok Kartı Açılsınmı?",
                "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Veri.btnEkleDeger = "";

                    NStokKart addFrm = new NStokKart(barkodNo);
                    addFrm.ShowDialog();
                    if (Veri.isNumeric(Veri.btnEkleDeger))
                    {
                        barkodOku();
                    }
                    else
                    {
                        MessageBox.Show("StokKartı Tanımlamamadı");
                    }
                }
                else
                {
                    lbAciklama.Text = "Barkod Bulunamadı";
                    lbAciklama.ForeColor = Color.Yellow;
                }
            }
        }
        /// <summary>
        /// boxReturn is preset to "1" before the dialog, and whatever is in it afterwards is
        /// parsed. A non-number shows a message and asks again by recursion until a number is
        /// entered.
        /// </summary>
        public decimal MiktarGetir(string Metin, string Baslik)
        {
            Veri.boxReturn = "1";
            NBox fb = new NBox(Baslik, Metin, 0);
            fb.miktarVerisi = true;
            fb.ShowDialog();
            try
            {
                return decimal.Parse(Veri.boxReturn);
            }
            catch
            {                
                MessageBox.Show("Geçerli Bir Sayı Girmelisiniz");
                return MiktarGetir(Metin, Baslik);
            }
        }

        /// <summary>
        /// The header is saved on date or location change only when lines exist. A new count's
        /// header is otherwise stored together with its first line.
        /// </summary>
        private void formDegisti()
        {
            if (tbSayimDetay != null && tbSayimDetay.Rows.Count > 0)
            {
                baslikKaydet();
            }
        }
        private void dtBelgeTarihi_ValueChanged(object sender, System.EventArgs e)
        {
            if (!FA) return;
            sayimR["tarih"] = dtBelgeTarihi.Value;
            formDegisti();
        }
        private void cmbLokasyon_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!FA) return;
            // The combo's selected value is parsed as the location id.
            Int32 cLokasyon = Int32.Parse(cmbLokasyon.SelectedValue.ToString());
            sayimR["lokasyon"] = cLokasyon;
            formDegisti();
        }
        private void btnBarkodEkle_Click(object sender, EventArgs e)
        {
            //Eldeki değeri barkod okunuyormuş gibi oku
            barkodOku();
        }

        /// <summary>
        /// Adds a line for a stock chosen from the NStok list. The "-1" preset means closing the
        /// list without a choice fails the "&gt; 0" check and adds nothing.
        /// </summary>
        private void btnStokEkle_Click(object sender, EventArgs e)
        {
            if (sayimNo == 0)
            {
                baslikKaydet();
            }
            Veri.btnEkleDeger = "-1";
            Veri.btnEkleTip = Veri.ListeTip.stokListe;
            NStok frm = new NStok();
            frm.ShowDialog();
            if (Veri.isNumeric(Veri.btnEkleDeger) && int.Parse(Veri.btnEkleDeger) > 0)
            {
                DataRow r= Veri.VTC.stokBul(int.Parse(Veri.btnEkleDeger));
                if (r != null)
                {
                    // adet starts at 0, so the quantity prompt here depends only on the checkbox.
                    decimal adet = 0;
                    DataRow detayR = tbSayimDetay.NewRow();
                    detayR["sayim"] = sayimNo;
                    detayR["stok"] = r["STOK"];
                    detayR["kod"] = r["KOD"];
                    detayR["AD"] = r["AD"];
                    detayR["barkod"] = r["BARKOD"];
                    detayR["koliBarkod"] = r["KOLI_BARKOD"];
                    detayR["miktar"] = 1;
                    detayR["stokBirim"] = r["STOK_BIRIM"];
                    detayR["birimAd"] = r["STOK_BIRIM_AD"];
                    detayR["carpan"] = r["CARPAN"];
                    string metin;
                    if (ckMiktarSor.Checked & adet == 0)
                    {
                        metin = "Stok Kodu : " + r["KOD"].ToString() + "\r\nStok Adı : " + r["AD"].ToString() + "\r\nBirim : " + r["STOK_BIRIM_AD"].ToString() + " (" + r["CARPAN"].ToString() + ")";
                        adet = MiktarGetir(metin, "Miktar Girişi");
                        detayR["miktar"] = adet;
                    }
                    else
                    {
                        detayR["miktar"] = 1;
                    }
                    // A zero quantity counts as 1 when working out hkMiktarFis.
                    if (adet == 0)
                    {
                        adet = 1;
                    }
                    detayR["hkMiktarFis"] = adet * decimal.Parse(detayR["CARPAN"].ToString());
                    tbSayimDetay.Rows.Add(detayR);
                    int id = Veri.VTC.kaydetSatir(detayR);
                    detayR["id"] = id;
                    r = null;
                    txBarkod.Text = "";
                    txBarkod.Focus();
                }
            }
        }
        /// <summary>
        /// Callers ignore the result. For a new count, the stored id replaces sayimNo. On -1 it
        /// returns false and sayimNo stays -1.
        /// </summary>
        private bool baslikKaydet()
        {
            //Satır eklendiğinde yeni kaydın eklenmesini sağla
            //ve Sayım numaralarını güncelle
            if (sayimNo == 0)
            {
                this.sayimNo = Veri.VTC.kaydetSatir(sayimR);
                if (sayimNo == -1)
                {
                    return false;
                }
                // Reset clears rows and columns, so the refill rebuilds the table and sayimR
                // becomes the stored header row.
                tbSayim.Reset();
                Veri.VTC.tabloDoldur(ref tbSayim, "SELECT * FROM sayim Where id=" + sayimNo);
                this.sayimR = tbSayim.Rows[0];
                return true;
            }
            // An existing header is rewritten only when its row state is Modified.
            if (sayimNo > 0 && sayimR.RowState == DataRowState.Modified)
            {
                sayimNo = Veri.VTC.kaydetSatir(sayimR);                
                return true;
            }
            return true;

        }
        /// <summary>
        /// CurrentRowIndex is -1 when no grid row is selected. The row is taken from the table by
        /// that index.
        /// </summary>
        private void btnSatirSil_Click(object sender, EventArgs e)
        {   
            if (gridSayim.CurrentRowIndex > -1)
            {
                DialogResult cvp = MessageBox.Show("Seçilen Satır Silinsinmi?", "ONAY", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (cvp == DialogResult.No) return;
                DataRow dr = tbSayimDetay.Rows[gridSayim.CurrentRowIndex];

                // The id is read before removal. The database delete runs only for rows that
                // received a positive id from kaydetSatir.
                int dId = 0;
                if (Veri.isNumeric(dr["id"].ToString()))
                {
                    dId = int.Parse(dr["id"].ToString());
                }

                tbSayimDetay.Rows.Remove(dr);

                if (dId > 0)
                {
                    Veri.VTC.sqlCalistir("Delete From sayimDetay Where id=" + dId);
                }
            }            
        }
        /// <summary>
        /// Toggles the on-screen keyboard.
        /// </summary>
        private void btnKly_Click(object sender, EventArgs e)
        {
            if (ınputPanel1.Enabled)
            {
                this.ınputPanel1.Enabled = false;
            }
            else
            {
                this.ınputPanel1.Enabled = true;
            }
        }

        private void btnKapat_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns focus to the barcode box whenever the keyboard is shown.
        /// </summary>
        private void ınputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            if (ınputPanel1.Enabled)
            {
                txBarkod.Focus();
            }
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Page 1 is the "Stoklar" page, which holds the barcode box.
            if (tabControl.SelectedIndex == 1)
            {
                txBarkod.Focus();
            }
        }

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabSayim;
        private System.Windows.Forms.TabPage tabStoklar;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private Button btnTemizle;

        private void btnTemizle_Click(object sender, EventArgs e)
        {
            if (tbSayimDetay.Rows.Count > 0)
            {
                // Problem lines are those whose aciklama is not 'Normal'. The method returns early
                // when there are none.
                DataRow[] result = tbSayimDetay.Select("aciklama<>'Normal'");
                if (result.Length == 0) return;
                DialogResult cvp = MessageBox.Show("Seçilen Satır Silinsinmi?", "ONAY", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (cvp == DialogResult.Yes)
                {
                    // Ids are collected into one list while rows are removed, and each removal
                    // writes a backup. For example, ids 4 and 9 give "4,9," and then the delete
                    // uses "in (4,9)".
                    string idler = "";
                    foreach (DataRow row in result)
                    {
                        idler += row["id"].ToString() + ",";
                        tbSayimDetay.Rows.Remove(row);
                    }
                    Veri.VTC.sqlCalistir("Delete From sayimDetay Where id in (" + idler.TrimEnd(',') + ")");

                }
            }
        }



        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tabSayim holds the location and date panel, and tabStoklar holds the barcode strip and
        /// grid. The bottom bar holds the status label, the hidden problem-line button, the
        /// keyboard button and the close button. "Miktar Sor" starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.panel1 = new System.Windows.Forms.Panel();

            this.panel4 = new System.Windows.Forms.Panel();
            this.ckMiktarSor = new System.Windows.Forms.CheckBox();
            this.dtBelgeTarihi = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbLokasyon = new System.Windows.Forms.ComboBox();

            this.panel5 = new System.Windows.Forms.Panel();

            this.btnBarkodEkle = new System.Windows.Forms.Button();
            this.btnSatirSil = new System.Windows.Forms.Button();
            this.gridSayim = new System.Windows.Forms.DataGrid();
            this.btnStokEkle = new System.Windows.Forms.Button();
            this.txBarkod = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();



            this.panel2 = new System.Windows.Forms.Panel();
            this.lbAciklama = new System.Windows.Forms.Label();
            this.btnKly = new System.Windows.Forms.Button();
            this.btnKapat = new System.Windows.Forms.Button();
            this.ınputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSayim = new System.Windows.Forms.TabPage();
            this.tabStoklar = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnTemizle = new Button();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();

            this.panel2.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabSayim.SuspendLayout();
            this.tabStoklar.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();

            // 
            // panel1
            // 

            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";

            this.panel1.Size = new System.Drawing.Size(630, 396);
            // 
            // panel4
            // 

            this.panel4.BackColor = System.Drawing.Color.SteelBlue;
            this.panel4.Controls.Add(this.ckMiktarSor);
            this.panel4.Controls.Add(this.dtBelgeTarihi);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.cmbLokasyon);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 27);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(630, 74);
            // 
            // ckMiktarSor
            // 
            this.ckMiktarSor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckMiktarSor.Checked = true;
            this.ckMiktarSor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckMiktarSor.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ckMiktarSor.ForeColor = System.Drawing.Color.LightCyan;
            this.ckMiktarSor.Location = new System.Drawing.Point(66, 51);
            this.ckMiktarSor.Name = "ckMiktarSor";
            this.ckMiktarSor.Size = new System.Drawing.Size(82, 20);
            this.ckMiktarSor.TabIndex = 21;
            this.ckMiktarSor.TabStop = false;
            this.ckMiktarSor.Text = "Miktar Sor";
            // 
            // dtBelgeTarihi
            // 
            this.dtBelgeTarihi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dtBelgeTarihi.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dtBelgeTarihi.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dtBelgeTarihi.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtBelgeTarihi.Location = new System.Drawing.Point(66, 28);
            this.dtBelgeTarihi.Name = "dtBelgeTarihi";
            this.dtBelgeTarihi.ShowUpDown = true;
            this.dtBelgeTarihi.Size = new System.Drawing.Size(561, 20);
            this.dtBelgeTarihi.TabIndex = 17;
            this.dtBelgeTarihi.TabStop = false;
            this.dtBelgeTarihi.ValueChanged += new System.EventHandler(this.dtBelgeTarihi_ValueChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.LightCyan;
            this.label1.Location = new System.Drawing.Point(10, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 16);
            this.label1.Text = "Tarih";
            this.label1.TextAlign = ContentAlignment.TopRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.LightCyan;
            this.label4.Location = new System.Drawing.Point(10, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 16);
            this.label4.Text = "Lokasyon";
            this.label4.TextAlign = ContentAlignment.TopRight;
            // 
            // cmbLokasyon
            // 
            this.cmbLokasyon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLokasyon.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbLokasyon.Location = new System.Drawing.Point(66, 4);
            this.cmbLokasyon.Name = "cmbLokasyon";
            this.cmbLokasyon.Size = new System.Drawing.Size(561, 21);
            this.cmbLokasyon.TabIndex = 13;
            this.cmbLokasyon.TabStop = false;
            this.cmbLokasyon.SelectedIndexChanged += new System.EventHandler(this.cmbLokasyon_SelectedIndexChanged);

            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.SteelBlue;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(630, 27);

            // 
            // btnBarkodEkle
            // 
            this.btnBarkodEkle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBarkodEkle.BackColor = System.Drawing.Color.White;
            this.btnBarkodEkle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnBarkodEkle.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnBarkodEkle.Location = new System.Drawing.Point(526, 4);
            this.btnBarkodEkle.Name = "btnBarkodEkle";
            this.btnBarkodEkle.Size = new System.Drawing.Size(17, 21);
            this.btnBarkodEkle.TabIndex = 33;
            this.btnBarkodEkle.TabStop = false;
            this.btnBarkodEkle.Text = "«";
            this.btnBarkodEkle.Click += new System.EventHandler(this.btnBarkodEkle_Click);
            // 
            // btnSatirSil
            // 
            this.btnSatirSil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSatirSil.BackColor = System.Drawing.Color.White;
            this.btnSatirSil.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnSatirSil.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnSatirSil.Location = new System.Drawing.Point(578, 3);
            this.btnSatirSil.Name = "btnSatirSil";
            this.btnSatirSil.Size = new System.Drawing.Size(49, 22);
            this.btnSatirSil.TabIndex = 25;
            this.btnSatirSil.TabStop = false;
            this.btnSatirSil.Text = "Sat.Sil";
            this.btnSatirSil.Click += new System.EventHandler(this.btnSatirSil_Click);
            // 
            // gridSayim
            // 
            this.gridSayim.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            this.gridSayim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSayim.Location = new System.Drawing.Point(0, 54);
            this.gridSayim.Name = "gridSayim";
            this.gridSayim.RowHeadersVisible = false;
            this.gridSayim.Size = new System.Drawing.Size(630, 342);
            this.gridSayim.TabIndex = 9;
            this.gridSayim.TabStop = false;
            // 
            // btnStokEkle
            // 
            this.btnStokEkle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStokEkle.BackColor = System.Drawing.Color.White;
            this.btnStokEkle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnStokEkle.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnStokEkle.Location = new System.Drawing.Point(542, 4);
            this.btnStokEkle.Name = "btnStokEkle";
            this.btnStokEkle.Size = new System.Drawing.Size(36, 21);
            this.btnStokEkle.TabIndex = 8;
            this.btnStokEkle.TabStop = false;
            this.btnStokEkle.Text = "Stok";
            this.btnStokEkle.Click += new System.EventHandler(this.btnStokEkle_Click);
            // 
            // txBarkod
            // 
            this.txBarkod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txBarkod.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txBarkod.Location = new System.Drawing.Point(47, 3);
            this.txBarkod.Name = "txBarkod";
            this.txBarkod.Size = new System.Drawing.Size(478, 21);
            this.txBarkod.TabIndex = 7;
            this.txBarkod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txBarkod_KeyPress);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.ForeColor = System.Drawing.Color.LightCyan;
            this.label3.Location = new System.Drawing.Point(3, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 19);
            this.label3.Text = "Barkod";
            label3.TextAlign = ContentAlignment.TopRight;

            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DimGray;
            this.panel2.Controls.Add(this.btnTemizle);
            this.panel2.Controls.Add(this.lbAciklama);
            this.panel2.Controls.Add(this.btnKly);
            this.panel2.Controls.Add(this.btnKapat);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 423);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(638, 32);
            // 
            // lbAciklama
            // 
            this.lbAciklama.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAciklama.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbAciklama.ForeColor = System.Drawing.Color.White;
            this.lbAciklama.Location = new System.Drawing.Point(0, 0);
            this.lbAciklama.Name = "lbAciklama";
            this.lbAciklama.Size = new System.Drawing.Size(529, 32);
            this.lbAciklama.Text = @"Açıklama";

            // 
            // btnKly
            // 
            this.btnKly.BackColor = System.Drawing.Color.White;
            this.btnKly.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKly.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnKly.Location = new System.Drawing.Point(529, 0);
            this.btnKly.Name = "btnKly";
            this.btnKly.Size = new System.Drawing.Size(57, 32);
            this.btnKly.TabIndex = 1;
            this.btnKly.TabStop = false;
            this.btnKly.Text = "Klavye";
            this.btnKly.Click += new System.EventHandler(this.btnKly_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.BackColor = System.Drawing.Color.White;
            this.btnKapat.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKapat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKapat.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnKapat.Location = new System.Drawing.Point(586, 0);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(52, 32);
            this.btnKapat.TabIndex = 0;
            this.btnKapat.TabStop = false;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // ınputPanel1
            // 
            this.ınputPanel1.EnabledChanged += new System.EventHandler(this.ınputPanel1_EnabledChanged);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabSayim);
            this.tabControl.Controls.Add(this.tabStoklar);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(638, 423);
            this.tabControl.TabIndex = 2;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabSayim
            // 
            this.tabSayim.Controls.Add(this.panel1);
            this.tabSayim.Location = new System.Drawing.Point(4, 23);
            this.tabSayim.Name = "tabSayim";
            this.tabSayim.Size = new System.Drawing.Size(630, 396);
            this.tabSayim.Text = "Sayım ";
            // 
            // tabStoklar
            // 
            this.tabStoklar.Controls.Add(this.gridSayim);
            this.tabStoklar.Controls.Add(this.panel6);
            this.tabStoklar.Controls.Add(this.panel3);
            this.tabStoklar.Location = new System.Drawing.Point(4, 23);
            this.tabStoklar.Name = "tabStoklar";
            this.tabStoklar.Size = new System.Drawing.Size(630, 396);
            this.tabStoklar.Text = "Stoklar ";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.SteelBlue;
            this.panel6.Controls.Add(this.btnSatirSil);
            this.panel6.Controls.Add(this.btnBarkodEkle);
            this.panel6.Controls.Add(this.btnStokEkle);
            this.panel6.Controls.Add(this.label3);
            this.panel6.Controls.Add(this.txBarkod);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 27);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(630, 27);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.SteelBlue;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(630, 27);
            // 
            // btnTemizle
            // 
            this.btnTemizle.BackColor = System.Drawing.Color.Firebrick;
            this.btnTemizle.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnTemizle.Font = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
            this.btnTemizle.ForeColor = System.Drawing.Color.White;
            this.btnTemizle.Location = new System.Drawing.Point(409, 0);
            this.btnTemizle.Name = "btnTemizle";
            this.btnTemizle.Size = new System.Drawing.Size(120, 32);
            this.btnTemizle.TabIndex = 5;
            this.btnTemizle.TabStop = false;
            this.btnTemizle.Text = "Problemli Satırları Sil";
            this.btnTemizle.Visible = false;
            this.btnTemizle.Click += new System.EventHandler(this.btnTemizle_Click);
            // 
            // NSayim
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NSayim";
            this.Text = "Sayım";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.NSayim_Load);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabSayim.ResumeLayout(false);
            this.tabStoklar.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
