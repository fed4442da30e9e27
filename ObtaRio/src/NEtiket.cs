/*
 * Keeps a list of shelf label rows in tbEtiket, fills it from the local Etiket table joined to
 * stok and stokBirim, and shows it in gridEtiket. Rows can come from three places: a scanned or
 * typed barcode (optionally "quantity*barcode"), the NStok picker dialog, or a stored procedure
 * that returns items whose price changed between two dates. Each row is added to tbEtiket and also
 * passed to Veri.VTC.kaydetSatir. Every row change, delete or new row makes the form write ds out
 * as an XML file. The settings combos write back to Veri only after loading has finished, which
 * the FA flag tracks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ObtaRio
{
    public class NEtiket : Form
    {
        /// <summary>
        /// Holds the label rows shown in the grid. Its TableName must stay "etiket" so that the
        /// grid table style's MappingName matches it.
        /// </summary>
        private DataTable tbEtiket;
        /// <summary>
        /// Stays false while DataYukle binds the combos. This stops the SelectedIndexChanged
        /// handlers from overwriting Veri's saved settings with values that appear during binding.
        /// </summary>
        private bool FA = false;
        /// <summary>
        /// The DataSet that etiketKaydet writes to XML whenever tbEtiket changes.
        /// </summary>
        private DataSet ds = new DataSet();

        private System.ComponentModel.IContainer components = null;
        private Panel panel2;
        protected Label lbAciklama;
        private Button btnKly;
        private Button btnKapat;
        private Panel panel1;
        private Label lbBarkod;
        private TextBox txBarkod;
        private Button btnStok;
        private Button btnEnter;
        private Panel panel3;
        private Panel panel4;
        private DataGrid gridEtiket;
        private Button btnDegisenler;
        private Button btnSatirSil;
        private CheckBox chkAdetSor;
        private Microsoft.WindowsCE.Forms.InputPanel ınputPanel1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabUrunler;
        private Label label3;
        private ComboBox cmbEtiketDizayn;
        private Label label2;
        private ComboBox cmbEtiketFiyat;
        private ComboBox cmbELokasyon;
        private Label label1;
        private Button btnEtiketAyarKaydet;
        private ContextMenu cMenu;
        private MenuItem cmenuTumSil;
        private MenuItem menuDegisen;
        private Button btnGonder;
        private TabPage tabDegisenler;
        private DateTimePicker dtTarih2;
        private DateTimePicker dtTarih1;
        private Label label5;
        private Label label4;
        private Button btnDegisenGetir;
        private Panel panel5;

        /// <summary>
        /// The order matters here. DataYukle fills tbEtiket before the change handlers are
        /// attached, so the initial fill writes no XML files, and FA turns on only after the combos
        /// have their saved values.
        /// </summary>
        public NEtiket()
        {
            InitializeComponent();
            // On WinCE the top spacer panel is hidden.
            if (Veri.OsName == "WinCE")
                panel5.Visible = false;

            DataYukle();
            FA = true;
            // Index 1 is the "Ürünler" tab that holds the grid and the barcode box.
            tabControl1.SelectedIndex = 1;
            // The default range runs from midnight today up to now.
            dtTarih1.Value = DateTime.Now.Date;
            dtTarih2.Value = DateTime.Now;

            var gset = new gridSet();
            gset.butonSetEt(this);

            tbEtiket.RowChanged += new DataRowChangeEventHandler(etiketKaydet);
            tbEtiket.RowDeleted += new DataRowChangeEventHandler(etiketKaydet);
            tbEtiket.TableNewRow += new DataTableNewRowEventHandler(etiketKaydet);

            // Stretches the two buttons 3 px above and 3 px below the text box, so they are 6 px
            // taller than it and line up with it whatever height it takes.
            btnEnter.Top = txBarkod.Top - 3;
            btnEnter.Height = txBarkod.Height + 6;
            btnStok.Top = btnEnter.Top;
            btnStok.Height = btnEnter.Height;

        }

        /// <summary>
        /// Runs for RowChanged and RowDeleted. The name uses minute precision ("yyMMdd-HHmm"), so
        /// all changes within one minute overwrite the same file. A different location, design or
        /// price choice produces a separate file.
        /// </summary>
        private void etiketKaydet(object sender, DataRowChangeEventArgs e)
        {
            string filename = Veri.VT.belgeYolu + "\\Etk" + DateTime.Now.ToString("yyMMdd-HHmm") + "_" + cmbELokasyon.Text + "_" + cmbEtiketDizayn.Text + "_" + cmbEtiketFiyat.Text + ".XML";
            ds.DataSetName = "Etiketler";
            ds.WriteXml(filename, XmlWriteMode.WriteSchema);
        }
        /// <summary>
        /// A second overload is needed because TableNewRow passes DataTableNewRowEventArgs. The
        /// body is the same.
        /// </summary>
        private void etiketKaydet(object sender, DataTableNewRowEventArgs e)
        {
            string filename = Veri.VT.belgeYolu + "\\Etk" + DateTime.Now.ToString("yyMMdd-HHmm") + "_" + cmbELokasyon.Text + "_" + cmbEtiketDizayn.Text + "_" + cmbEtiketFiyat.Text + ".XML";
            ds.DataSetName = "Etiketler";
            ds.WriteXml(filename, XmlWriteMode.WriteSchema);
        }
        /// <summary>
        /// Loads the label settings, makes sure at least one label design exists, binds the three
        /// combos to their Veri tables, then fills tbEtiket and sets up the grid. Call it before FA
        /// is set.
        /// </summary>
        private void DataYukle()
        {
            Veri.etiketAyarYukle();

            // With no design rows, the matching table definition creates its first record and the
            // table is read again. This way the default lookup below has a row to use.
            if (Veri.dSet.Tables["etiketDizayn"].Rows.Count == 0)
            {

                var tblTablo = Veri.VTC.tablolar.Find(tbl => tbl.tabloAdi == "etiketDizayn");
                if (tblTablo != null)
                {
                    tblTablo.ilkKayitOlustur();
                    DataTable tbl = Veri.dSet.Tables["etiketDizayn"];
                    Veri.VTC.tabloDoldur(ref tbl, "SELECT * FROM etiketDizayn");
                }
            }

            // When no default design is saved, the ID of the first design row becomes the default.
            if (Veri.etiketDizaynVarsayilan <= 0)
                Veri.etiketDizaynVarsayilan = int.Parse(Veri.dSet.Tables["etiketDizayn"].Rows[0]["ID"].ToString());

            cmbELokasyon.DataSource = Veri.dSet.Tables["lokasyon"];
            cmbELokasyon.DisplayMember = "AD";
            cmbELokasyon.ValueMember = "ID";
            // Restores the saved selections. FA is still false at this point, so the handlers do
            // not write these values back. The IDs are bigint (Int64) columns, and Mono matches a
            // SelectedValue only of the same type.
            cmbELokasyon.SelectedValue = (long)Veri.etiketLokasyon;

            cmbEtiketDizayn.DataSource = Veri.dSet.Tables["etiketDizayn"];
            cmbEtiketDizayn.DisplayMember = "AD";
            cmbEtiketDizayn.ValueMember = "ID";
            cmbEtiketDizayn.SelectedValue = (long)Veri.etiketDizaynVarsayilan;

            cmbEtiketFiyat.DataSource = Veri.dSet.Tables["stokFiyatAd"];
            cmbEtiketFiyat.DisplayMember = "AD";
            cmbEtiketFiyat.ValueMember = "ID";
            cmbEtiketFiyat.SelectedValue = (long)Veri.etiketFiyatAd;


            if (tbEtiket == null) tbEtiket = new DataTable("etiket");
            // The joins add the stock name (AD) and unit name (BIRIM_AD) that the grid shows next
            // to the stored Etiket columns.
            Veri.VTC.tabloDoldur(ref tbEtiket, "SELECT E.*,S.AD,SB.AD BIRIM_AD FROM Etiket E Inner Join stok S on S.ID=E.stok Inner Join stokBirim SB ON SB.ID=E.stokBirim");
            // Set again after the fill so the name matches the "etiket" MappingName of the table
            // style.
            tbEtiket.TableName = "etiket";
            ds.Tables.Add(tbEtiket);

            gridSet gset = new gridSet();
            gset.formGorunumYukle(this);
            // A view loaded by formGorunumYukle takes priority. The built-in columns are used only
            // when it added no table style.
            if (gridEtiket.TableStyles.Count == 0)
            {
                varsayilanGridGorunum();
            }


            gridEtiket.DataSource = tbEtiket;
        }
        /// <summary>
        /// Builds the fallback grid layout. The column styles map to tbEtiket columns by name.
        /// </summary>
        private void varsayilanGridGorunum()
        {

            DataGridTableStyle tableStyle1 = new DataGridTableStyle();
            tableStyle1.MappingName = "etiket";

            DataGridTextBoxColumn column1 = new DataGridTextBoxColumn();
            column1.HeaderText = "Barkod";
            column1.MappingName = "barkod";
            column1.Format = "";
            column1.Width = 110;

            DataGridTextBoxColumn column2 = new DataGridTextBoxColumn();
            column2.HeaderText = "Stok";
            column2.MappingName = "AD";
            column2.Format = "";
            column2.Width = 110;

            DataGridTextBoxColumn column3 = new DataGridTextBoxColumn();
            column3.HeaderText = "Miktar";
            column3.MappingName = "etiketAdet";
            column3.Format = "n2";
            column3.Width = 50;

            DataGridTextBoxColumn column4 = new DataGridTextBoxColumn();
            column4.HeaderText = "Birim";
            column4.MappingName = "BIRIM_AD";
            column4.Format = "";
            column4.Width = 50;

            DataGridTextBoxColumn column5 = new DataGridTextBoxColumn();
            column5.HeaderText = "Fiyat";
            column5.MappingName = "fiyat";
            column5.Format = "";
            column5.Width = 60;

            // The display order is Barkod, Miktar, Stok, Birim, Fiyat, which differs from the
            // order the columns are created in.
            tableStyle1.GridColumnStyles.Add(column1);
            tableStyle1.GridColumnStyles.Add(column3);
            tableStyle1.GridColumnStyles.Add(column2);
            tableStyle1.GridColumnStyles.Add(column4);
            tableStyle1.GridColumnStyles.Add(column5);

            gridEtiket.TableStyles.Add(tableStyle1);
        }

        /// <summary>
        /// Stops at the first combo with nothing selected, shows the reason in lbAciklama and
        /// returns false. Every add path checks it first.
        /// </summary>
        private bool varsayilanKontrol()
        {
            if (cmbELokasyon.SelectedIndex < 0)
            {
                lbAciklama.Text = "Lokasyon Seçilmesi";
                return false;
            }
            if (cmbEtiketDizayn.SelectedIndex < 0)
            {
                lbAciklama.Text = "Etiket Dizaynı Seçilmedi";
                return false;
            }

            if (cmbEtiketFiyat.SelectedIndex < 0)
            {
                lbAciklama.Text = "Etiket Fiyatı Seçilmedi";
                return false;
            }
            return true;
        }


        /// <summary>
        /// Toggles the on-screen keyboard. Focus goes back to the barcode box only when the
        /// keyboard is opened.
        /// </summary>
        private void btnKly_Click(object sender, EventArgs e)
        {
            if (ınputPanel1.Enabled)
            {
                ınputPanel1.Enabled = false;
            }
            else
            {
                ınputPanel1.Enabled = true;
                txBarkod.Focus();
            }
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Any edit clears the previous status or "not found" text.
        /// </summary>
        private void txBarkod_TextChanged(object sender, EventArgs e)
        {
            lbAciklama.Text = "";
        }

        private void txBarkod_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (13) on non-blank text starts the lookup. Handled keeps the newline out of the
            // box.
            if (e.KeyChar == 13 && txBarkod.Text.Trim().Length > 0)
            {
                e.Handled = true;
                barkodOku();
            }
        }

        /// <summary>
        /// Opens the stock picker and adds the chosen item. btnEkleDeger is preset to "-1" so that
        /// if the dialog sets no positive ID, nothing is added.
        /// </summary>
        private void btnStok_Click(object sender, EventArgs e)
        {
            if (!varsayilanKontrol()) return;

            int miktar = 0;
            Veri.btnEkleDeger = "-1";
            Veri.btnEkleTip = Veri.ListeTip.stokListe;
            var frm = new NStok();
            frm.ShowDialog();

            if (Veri.isNumeric(Veri.btnEkleDeger) && int.Parse(Veri.btnEkleDeger) > 0)
            {
                DataRow stok = Veri.VTC.stokBul(int.Parse(Veri.btnEkleDeger));
                if (stok != null)
                {
                    // An item that has a barcode goes through barkodOku instead, so its price
                    // comes from the barcode lookup for the selected price list.
                    if (stok["BARKOD"] != null && stok["BARKOD"].ToString() != "")
                    {
                        txBarkod.Text = stok["BARKOD"].ToString();
                        barkodOku();
                        return;
                    }

                    // Only items without a barcode reach this point. Their price is taken from
                    // stok["FIYAT"] as the picker lookup returned it.
                    DataRow drow = tbEtiket.NewRow();
                    drow["lokasyon"] = Veri.etiketLokasyon;
                    drow["stok"] = stok["STOK"];
                    drow["barkod"] = stok["BARKOD"];
                    drow["stokBirim"] = stok["STOK_BIRIM"];
                    drow["stokFiyatAd"] = Veri.etiketFiyatAd;
                    drow["etiketDizayn"] = Veri.etiketDizaynVarsayilan;
                    drow["AD"] = stok["AD"];
                    drow["BIRIM_AD"] = stok["STOK_BIRIM_AD"];
                    drow["fiyat"] = stok["FIYAT"];
                    // miktar is still 0 here, so the prompt appears whenever "Miktar Sor" is
                    // checked.
                    if (chkAdetSor.Checked & miktar == 0)
                    {
                        string mesajStr = "Stok Kodu : " + (stok["KOD"]).ToString() + "\r\nStok Adı : " + stok["AD"].ToString() + "\r\nBirim : " + stok["STOK_BIRIM_AD"].ToString() + " (" + stok["CARPAN"].ToString() + ")";
                        miktar = MiktarGetir(mesajStr, "Miktar Girişi");
                    }

                    // When the option is unchecked, each label gets one copy.
                    if (!chkAdetSor.Checked & miktar == 0) miktar = 1;

                    drow["etiketAdet"] = miktar;

                    // Adding the row raises the table events before it is saved. Assigning the
                    // returned id afterwards raises RowChanged again.
                    tbEtiket.Rows.Add(drow);
                    drow["id"] = Veri.VTC.kaydetSatir(drow);
                    txBarkod.Text = "";
                    txBarkod.Focus();
                }
            }
        }


        /// <summary>
        /// Looks up the barcode in txBarkod against the selected price list and appends one label
        /// row. On a miss it leaves the text selected.
        /// </summary>
        private void barkodOku()
        {
            if (!varsayilanKontrol()) return;
            lbAciklama.Text = "Bulunuyor Bekleyiniz";
            // Refresh paints the waiting message before the lookup blocks the UI thread.
            lbAciklama.Refresh();
            int miktar = 0;
            string barkodStr = txBarkod.Text;
            // Text in the form "quantity*barcode" sets the copy count directly. For example,
            // "5*ABC" gives miktar 5 and barcode "ABC", and "2*A*B" uses "A". A non-numeric prefix
            // leaves miktar at 0, but the part after '*' is still used.
            if (txBarkod.Text.Contains("*"))
            {
                string[] barkodArr = txBarkod.Text.Split('*');
                if (barkodArr.Length > 1)
                {

                    if (Veri.isNumeric(barkodArr[0]))
                        miktar = int.Parse(barkodArr[0]);

                    barkodStr = barkodArr[1];

                }
            }

            DataRow barkod = Veri.VTC.barkodBulFiyat(barkodStr, Veri.etiketFiyatAd);
            if (barkod != null)
            {
                DataRow drow = tbEtiket.NewRow();
                drow["lokasyon"] = Veri.etiketLokasyon;
                drow["stok"] = barkod["STOK"];
                drow["barkod"] = barkod["BARKOD"];
                drow["stokBirim"] = barkod["STOK_BIRIM"];
                drow["stokFiyatAd"] = Veri.etiketFiyatAd;
                drow["etiketDizayn"] = Veri.etiketDizaynVarsayilan;
                drow["AD"] = barkod["AD"];
                drow["BIRIM_AD"] = barkod["STOK_BIRIM_AD"];
                drow["fiyat"] = barkod["FIYAT"];
                // A quantity given in the scan skips the prompt.
                if (chkAdetSor.Checked & miktar == 0)
                {
                    string mesajStr = "Stok Kodu : " + (barkod["KOD"]).ToString() + "\r\nStok Adı : " + barkod["AD"].ToString() + "\r\nBirim : " + barkod["STOK_BIRIM_AD"].ToString() + " (" + barkod["CARPAN"].ToString() + ")";
                    miktar = MiktarGetir(mesajStr, "Miktar Girişi");
                }

                if (!chkAdetSor.Checked & miktar == 0) miktar = 1;

                drow["etiketAdet"] = miktar;

                tbEtiket.Rows.Add(drow);
                drow["id"] = Veri.VTC.kaydetSatir(drow);
                txBarkod.Text = "";
                txBarkod.Focus();
            }
            else
            {
                // Selecting the whole text lets the next scan replace it.
                txBarkod.SelectionStart = 0;
                txBarkod.SelectionLength = txBarkod.Text.Length;

                MessageBox.Show("Barkod Bulunamadı", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// The "«" button does the same as pressing Enter in the barcode box.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            if (txBarkod.Text.Trim().Length > 0)
            {
                barkodOku();
            }
        }


        /// <summary>
        /// Shows NBox in quantity mode and parses Veri.boxReturn. It is preset to "1", so 1 is
        /// returned unless the dialog stores another value.
        /// </summary>
        public int MiktarGetir(string Metin, string Baslik)
        {
            Veri.boxReturn = "1";
            var frm = new NBox(Baslik, Metin, 0);
            frm.miktarVerisi = true;

            frm.ShowDialog();

            try
            {
                return int.Parse(Veri.boxReturn);
            }
            catch (Exception)
            {
                MessageBox.Show("Geçerli Bir Sayı Girmelisiniz");
                // A non-integer answer shows a message and opens the dialog again. This repeats
                // until the answer parses.
                return MiktarGetir(Metin, Baslik);
            }
        }

        /// <summary>
        /// Removes the grid's current row after confirmation. It indexes tbEtiket.Rows with the
        /// grid's current row index.
        /// </summary>
        private void btnSatirSil_Click(object sender, EventArgs e)
        {
            if (tbEtiket != null && tbEtiket.Rows.Count > 0 && gridEtiket.CurrentRowIndex > -1)
            {
                var result = MessageBox.Show("Seçilen Satır Silinsinmi?", "ONAY", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    DataRow drow = tbEtiket.Rows[gridEtiket.CurrentRowIndex];
                    int drowSil = 0;
                    // A row whose id is missing or not numeric is removed only from the table. The
                    // DELETE runs only for ids above zero.
                    if (Veri.isNumeric(drow["id"].ToString()))
                    {
                        drowSil = int.Parse(drow["id"].ToString());
                    }
                    // Removing the row raises RowDeleted, which writes the XML file before the
                    // database delete.
                    tbEtiket.Rows.Remove(drow);
                    if (drowSil > 0)
                        Veri.VTC.sqlCalistir("Delete From etiket Where id=" + drowSil);

                    txBarkod.Focus();
                }
            }
            txBarkod.Focus();
        }

        private void btnEtiketAyarKaydet_Click(object sender, EventArgs e)
        {
            // Stores the location, design and price list currently held in Veri as defaults.
            Veri.etiketAyarKaydet();
            txBarkod.Focus();
        }

        /// <summary>
        /// The three combo handlers copy the selected ID into Veri once loading has finished. Later
        /// rows use these values.
        /// </summary>
        private void cmbELokasyon_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FA && cmbELokasyon.SelectedIndex > -1)
            {
                Veri.etiketLokasyon = int.Parse(cmbELokasyon.SelectedValue.ToString());
            }
            txBarkod.Focus();
        }

        private void cmbEtiketFiyat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FA && cmbEtiketFiyat.SelectedIndex > -1)
            {
                Veri.etiketFiyatAd = int.Parse(cmbEtiketFiyat.SelectedValue.ToString());

            }
            txBarkod.Focus();
        }

        private void cmbEtiketDizayn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FA && cmbEtiketDizayn.SelectedIndex > -1)
            {
                Veri.etiketDizaynVarsayilan = int.Parse(cmbEtiketDizayn.SelectedValue.ToString());

            }
            txBarkod.Focus();
        }

        /// <summary>
        /// Opens the context menu just below the Menü button.
        /// </summary>
        private void btnDegisenler_Click(object sender, EventArgs e)
        {
            Point ScreenPosition = new Point(btnDegisenler.Location.X, btnDegisenler.Location.Y + btnDegisenler.Size.Height);
            cMenu.Show(btnDegisenler, ScreenPosition);
        }

        private void cmenuTumSil_Click(object sender, EventArgs e)
        {
            if (tbEtiket.Rows.Count > 0)
            {

                if (MessageBox.Show("Tüm Satırlar Silinsinmi?", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                // The local rows are cleared only if the DELETE on etiket reports success, which
                // keeps the grid and the table in step.
                if (Veri.VTC.sqlCalistir("DELETE FROM etiket"))
                {
                    tbEtiket.Rows.Clear();
                    txBarkod.Focus();

                }

            }
            txBarkod.Focus();
        }

        /// <summary>
        /// Does nothing when there are no rows. Otherwise it checks the connection and sends
        /// tbEtiket by reference. The success message and the status label's text depend on the
        /// result; the label's colours are reset afterwards in either case.
        /// </summary>
        private void btnGonder_Click(object sender, EventArgs e)
        {
            if (tbEtiket != null && tbEtiket.Rows.Count == 0) { return; }
            if (!Veri.VT.baglantiVarmi())
            {
                MessageBox.Show("Bağlantı Sağlanamadı..!", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else
            {
                lbAciklama.Text = "GÖNDERİLİYOR";
                // Shown in black and yellow while the send blocks.
                lbAciklama.BackColor = Color.Black;
                lbAciklama.ForeColor = Color.Yellow;
                lbAciklama.Refresh();
                bool gonderildi = Veri.VT.EtiketGonder(ref tbEtiket);
                if (gonderildi)
                {
                    MessageBox.Show("Etiketler Gönderildi");

                }

                lbAciklama.Text = gonderildi ? "GÖNDERİLDİ" : "GÖNDERİLEMEDİ";
                lbAciklama.BackColor = Color.DimGray;
                lbAciklama.ForeColor = Color.White;
                lbAciklama.Refresh();
            }
        }

        /// <summary>
        /// Fetches items whose price changed in the chosen range and adds each one as a single-copy
        /// label row, then switches to the grid tab.
        /// </summary>
        private void btnDegisenGetir_Click(object sender, EventArgs e)
        {
            if (!Veri.VT.baglantiVarmi())
            {
                MessageBox.Show("Bağlantı Sağlanamadı..!", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // Both dates become quoted "yyyy-MM-dd HH:mm:ss" literals. They are passed to the
            // procedure together with the selected price list and an empty last argument.
            string tarih1Str = "'" + dtTarih1.Value.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            string tarih2Str = "'" + dtTarih2.Value.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            DataTable tbl = new DataTable("Degisen");
            Veri.VT.tabloDoldur(ref tbl, "EXEC STOK_HIZLI_FIYAT_FIYATI_DEGISENLER " + tarih1Str + "," + tarih2Str + "," + Veri.etiketFiyatAd + ",''");

            if (tbl != null && tbl.Rows.Count > 0)
            {
                foreach (DataRow item in tbl.Rows)
                {
                    // The procedure returns a unit name, so its ID is looked up by AD in
                    // stokBirim.
                    var birimSatirlari = Veri.dSet.Tables["stokBirim"].Select("AD='" + item["STOK_BIRIM"].ToString() + "'");
                    DataRow drow = tbEtiket.NewRow();
                    drow["stok"] = item["ID"];
                    drow["lokasyon"] = Veri.etiketLokasyon;
                    drow["barkod"] = item["BARKOD"];
                    if (birimSatirlari.Length > 0)
                    {
                        drow["stokBirim"] = birimSatirlari[0]["ID"];
                    }
                    else
                    {
                        // When no unit name matches, the first stokBirim row's ID is used.
                        drow["stokBirim"] = Veri.dSet.Tables["stokBirim"].Rows[0]["ID"];
                    }
                    drow["stokFiyatAd"] = Veri.etiketFiyatAd;
                    drow["etiketDizayn"] = Veri.etiketDizaynVarsayilan;
                    drow["etiketAdet"] = 1;
                    drow["AD"] = item["AD"];
                    drow["BIRIM_AD"] = item["STOK_BIRIM"];
                    drow["fiyat"] = item["FIYAT"];
                   
            tbEtiket.Rows.Add(drow);
                    drow["id"] = Veri.VTC.kaydetSatir(drow);
                }
                tabControl1.SelectedIndex = 1;

            }
            else
            {
                MessageBox.Show("Değişen Fiyat Bilgisine Ulaşılamadı");
                return;
            }

        }

        /// <summary>
        /// Each time the form becomes active, focus returns to the barcode box so scanner input
        /// lands there.
        /// </summary>
        private void NEtiket_Activated(object sender, EventArgs e)
        {
            txBarkod.Focus();
        }

        /// <summary>
        /// Index 2 is the date range tab. Loading happens only when btnDegisenGetir is pressed.
        /// </summary>
        private void menuDegisen_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 2;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking is applied in reverse order of adding, so panel5 sits at the top, panel2 at the
        /// bottom and panel3 fills the rest. The tab order is 0 settings, 1 products and 2 price
        /// changes, which are the indexes the code selects.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new Panel();
            this.btnGonder = new Button();
            this.lbAciklama = new Label();
            this.btnKly = new Button();
            this.btnKapat = new Button();
            this.panel1 = new Panel();
            this.lbBarkod = new Label();
            this.txBarkod = new TextBox();
            this.btnStok = new Button();
            this.btnEnter = new Button();
            this.panel3 = new Panel();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.btnEtiketAyarKaydet = new Button();
            this.label3 = new Label();
            this.chkAdetSor = new CheckBox();
            this.cmbEtiketDizayn = new ComboBox();
            this.label2 = new Label();
            this.cmbEtiketFiyat = new ComboBox();
            this.cmbELokasyon = new ComboBox();
            this.label1 = new Label();
            this.tabUrunler = new TabPage();
            this.gridEtiket = new DataGrid();
            this.panel4 = new Panel();
            this.btnSatirSil = new Button();
            this.btnDegisenler = new Button();
            this.cMenu = new ContextMenu();
            this.cmenuTumSil = new MenuItem();
            this.menuDegisen = new MenuItem();
            this.tabDegisenler = new TabPage();
            this.btnDegisenGetir = new Button();
            this.dtTarih2 = new DateTimePicker();
            this.dtTarih1 = new DateTimePicker();
            this.label5 = new Label();
            this.label4 = new Label();
            this.ınputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panel5 = new Panel();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabUrunler.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabDegisenler.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.DimGray;
            this.panel2.Controls.Add(this.btnGonder);
            this.panel2.Controls.Add(this.lbAciklama);
            this.panel2.Controls.Add(this.btnKly);
            this.panel2.Controls.Add(this.btnKapat);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 423);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(638, 32);
            // 
            // btnGonder
            // 
            this.btnGonder.BackColor = Color.White;
            this.btnGonder.Dock = DockStyle.Right;
            this.btnGonder.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnGonder.ForeColor = Color.FromArgb(192, 0, 0);
            this.btnGonder.Location = new Point(474, 0);
            this.btnGonder.Name = "btnGonder";
            this.btnGonder.Size = new Size(55, 32);
            this.btnGonder.TabIndex = 3;
            this.btnGonder.TabStop = false;
            this.btnGonder.Text = "Gönder";
            this.btnGonder.Click += new EventHandler(this.btnGonder_Click);
            // 
            // lbAciklama
            // 
            this.lbAciklama.Dock = DockStyle.Fill;
            this.lbAciklama.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lbAciklama.ForeColor = Color.White;
            this.lbAciklama.Location = new Point(0, 0);
            this.lbAciklama.Name = "lbAciklama";
            this.lbAciklama.Size = new Size(529, 32);
            this.lbAciklama.Text = "Açıklama";
            // 
            // btnKly
            // 
            this.btnKly.BackColor = Color.White;
            this.btnKly.Dock = DockStyle.Right;
            this.btnKly.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnKly.ForeColor = Color.FromArgb(192, 0, 0);
            this.btnKly.Location = new Point(529, 0);
            this.btnKly.Name = "btnKly";
            this.btnKly.Size = new Size(55, 32);
            this.btnKly.TabIndex = 2;
            this.btnKly.TabStop = false;
            this.btnKly.Text = "Klavye";
            this.btnKly.Click += new EventHandler(this.btnKly_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.BackColor = Color.White;
            this.btnKapat.DialogResult = DialogResult.Cancel;
            this.btnKapat.Dock = DockStyle.Right;
            this.btnKapat.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnKapat.ForeColor = Color.FromArgb(192, 0, 0);
            this.btnKapat.Location = new Point(584, 0);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new Size(54, 32);
            this.btnKapat.TabIndex = 0;
            this.btnKapat.TabStop = false;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new EventHandler(this.btnKapat_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.SteelBlue;
            this.panel1.Controls.Add(this.lbBarkod);
            this.panel1.Controls.Add(this.txBarkod);
            this.panel1.Controls.Add(this.btnStok);
            this.panel1.Controls.Add(this.btnEnter);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 32);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(630, 28);
            // 
            // lbBarkod
            // 
            this.lbBarkod.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lbBarkod.ForeColor = Color.LightCyan;
            this.lbBarkod.Location = new Point(3, 5);
            this.lbBarkod.Name = "lbBarkod";
            this.lbBarkod.Size = new Size(45, 13);
            this.lbBarkod.Text = "Barkod";
            // 
            // txBarkod
            // 
            this.txBarkod.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txBarkod.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.txBarkod.Location = new Point(54, 3);
            this.txBarkod.Name = "txBarkod";
            this.txBarkod.Size = new Size(515, 21);
            this.txBarkod.TabIndex = 10;
            this.txBarkod.TextChanged += new EventHandler(this.txBarkod_TextChanged);
            this.txBarkod.KeyPress += new KeyPressEventHandler(this.txBarkod_KeyPress);
            // 
            // btnStok
            // 
            this.btnStok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnStok.BackColor = Color.White;
            this.btnStok.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnStok.ForeColor = Color.FromArgb(34, 34, 34);
            this.btnStok.Location = new Point(587, 3);
            this.btnStok.Name = "btnStok";
            this.btnStok.Size = new Size(40, 21);
            this.btnStok.TabIndex = 12;
            this.btnStok.TabStop = false;
            this.btnStok.Text = "Stok";
            this.btnStok.Click += new EventHandler(this.btnStok_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnEnter.BackColor = Color.White;
            this.btnEnter.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnEnter.ForeColor = Color.FromArgb(34, 34, 34);
            this.btnEnter.Location = new Point(566, 3);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new Size(20, 21);
            this.btnEnter.TabIndex = 11;
            this.btnEnter.TabStop = false;
            this.btnEnter.Text = "«";
            this.btnEnter.Click += new EventHandler(this.btnEnter_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.WhiteSmoke;
            this.panel3.Controls.Add(this.tabControl1);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 27);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(638, 396);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabUrunler);
            this.tabControl1.Controls.Add(this.tabDegisenler);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(638, 396);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = Color.SteelBlue;
            this.tabPage1.Controls.Add(this.btnEtiketAyarKaydet);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.chkAdetSor);
            this.tabPage1.Controls.Add(this.cmbEtiketDizayn);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.cmbEtiketFiyat);
            this.tabPage1.Controls.Add(this.cmbELokasyon);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(630, 367);
            this.tabPage1.Text = "Ayarlar ";
            // 
            // btnEtiketAyarKaydet
            // 
            this.btnEtiketAyarKaydet.BackColor = Color.White;
            this.btnEtiketAyarKaydet.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnEtiketAyarKaydet.ForeColor = Color.FromArgb(34, 34, 34);
            this.btnEtiketAyarKaydet.Location = new Point(70, 112);
            this.btnEtiketAyarKaydet.Name = "btnEtiketAyarKaydet";
            this.btnEtiketAyarKaydet.Size = new Size(113, 25);
            this.btnEtiketAyarKaydet.TabIndex = 8;
            this.btnEtiketAyarKaydet.Text = "Varsayılan Yap";
            this.btnEtiketAyarKaydet.Click += new EventHandler(this.btnEtiketAyarKaydet_Click);
            // 
            // label3
            // 
            this.label3.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label3.ForeColor = Color.LightCyan;
            this.label3.Location = new Point(3, 62);
            this.label3.Name = "label3";
            this.label3.Size = new Size(56, 12);
            this.label3.Text = "Etiket";
            this.label3.TextAlign = ContentAlignment.TopRight;
            // 
            // chkAdetSor
            // 
            this.chkAdetSor.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.chkAdetSor.ForeColor = Color.White;
            this.chkAdetSor.Location = new Point(70, 86);
            this.chkAdetSor.Name = "chkAdetSor";
            this.chkAdetSor.Size = new Size(83, 20);
            this.chkAdetSor.TabIndex = 2;
            this.chkAdetSor.TabStop = false;
            this.chkAdetSor.Text = "Miktar Sor";
            // 
            // cmbEtiketDizayn
            // 
            this.cmbEtiketDizayn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbEtiketDizayn.Location = new Point(70, 58);
            this.cmbEtiketDizayn.Name = "cmbEtiketDizayn";
            this.cmbEtiketDizayn.Size = new Size(560, 23);
            this.cmbEtiketDizayn.TabIndex = 5;
            this.cmbEtiketDizayn.SelectedIndexChanged += new EventHandler(this.cmbEtiketDizayn_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label2.ForeColor = Color.LightCyan;
            this.label2.Location = new Point(3, 36);
            this.label2.Name = "label2";
            this.label2.Size = new Size(56, 12);
            this.label2.Text = "Fiyat Ad";
            this.label2.TextAlign = ContentAlignment.TopRight;
            // 
            // cmbEtiketFiyat
            // 
            this.cmbEtiketFiyat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbEtiketFiyat.Location = new Point(70, 32);
            this.cmbEtiketFiyat.Name = "cmbEtiketFiyat";
            this.cmbEtiketFiyat.Size = new Size(560, 23);
            this.cmbEtiketFiyat.TabIndex = 2;
            this.cmbEtiketFiyat.SelectedIndexChanged += new EventHandler(this.cmbEtiketFiyat_SelectedIndexChanged);
            // 
            // cmbELokasyon
            // 
            this.cmbELokasyon.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbELokasyon.Location = new Point(70, 6);
            this.cmbELokasyon.Name = "cmbELokasyon";
            this.cmbELokasyon.Size = new Size(560, 23);
            this.cmbELokasyon.TabIndex = 1;
            this.cmbELokasyon.SelectedIndexChanged += new EventHandler(this.cmbELokasyon_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label1.ForeColor = Color.LightCyan;
            this.label1.Location = new Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(56, 12);
            this.label1.Text = "Lokasyon";
            this.label1.TextAlign = ContentAlignment.TopRight;
            // 
            // tabUrunler
            // 
            this.tabUrunler.Controls.Add(this.gridEtiket);
            this.tabUrunler.Controls.Add(this.panel1);
            this.tabUrunler.Controls.Add(this.panel4);
            this.tabUrunler.Location = new Point(4, 25);
            this.tabUrunler.Name = "tabUrunler";
            this.tabUrunler.Size = new Size(630, 367);
            this.tabUrunler.Text = "Ürünler ";
            // 
            // gridEtiket
            // 
            this.gridEtiket.BackgroundColor = Color.WhiteSmoke;
            this.gridEtiket.Dock = DockStyle.Fill;
            this.gridEtiket.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.gridEtiket.Location = new Point(0, 60);
            this.gridEtiket.Name = "gridEtiket";
            this.gridEtiket.RowHeadersVisible = false;
            this.gridEtiket.Size = new Size(630, 307);
            this.gridEtiket.TabIndex = 1;
            this.gridEtiket.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.LightGray;
            this.panel4.Controls.Add(this.btnSatirSil);
            this.panel4.Controls.Add(this.btnDegisenler);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Location = new Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(630, 32);
            // 
            // btnSatirSil
            // 
            this.btnSatirSil.BackColor = Color.White;
            this.btnSatirSil.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnSatirSil.ForeColor = Color.FromArgb(34, 34, 34);
            this.btnSatirSil.Location = new Point(60, 3);
            this.btnSatirSil.Name = "btnSatirSil";
            this.btnSatirSil.Size = new Size(71, 26);
            this.btnSatirSil.TabIndex = 1;
            this.btnSatirSil.TabStop = false;
            this.btnSatirSil.Text = "Satır Sil";
            this.btnSatirSil.Click += new EventHandler(this.btnSatirSil_Click);
            // 
            // btnDegisenler
            // 
            this.btnDegisenler.BackColor = Color.White;
            this.btnDegisenler.ContextMenu = this.cMenu;
            this.btnDegisenler.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnDegisenler.ForeColor = Color.FromArgb(34, 34, 34);
            this.btnDegisenler.Location = new Point(3, 3);
            this.btnDegisenler.Name = "btnDegisenler";
            this.btnDegisenler.Size = new Size(51, 26);
            this.btnDegisenler.TabIndex = 0;
            this.btnDegisenler.TabStop = false;
            this.btnDegisenler.Text = "Menü";
            this.btnDegisenler.Click += new EventHandler(this.btnDegisenler_Click);
            // 
            // cMenu
            // 
            this.cMenu.MenuItems.Add(this.cmenuTumSil);
            this.cMenu.MenuItems.Add(this.menuDegisen);
            // 
            // cmenuTumSil
            // 
            this.cmenuTumSil.Text = "Tümünü Sil";
            this.cmenuTumSil.Click += new EventHandler(this.cmenuTumSil_Click);
            // 
            // menuDegisen
            // 
            this.menuDegisen.Text = "Değişen Fiyatları Yükle";
            this.menuDegisen.Click += new EventHandler(this.menuDegisen_Click);
            // 
            // tabDegisenler
            // 
            this.tabDegisenler.BackColor = Color.SteelBlue;
            this.tabDegisenler.Controls.Add(this.btnDegisenGetir);
            this.tabDegisenler.Controls.Add(this.dtTarih2);
            this.tabDegisenler.Controls.Add(this.dtTarih1);
            this.tabDegisenler.Controls.Add(this.label5);
            this.tabDegisenler.Controls.Add(this.label4);
            this.tabDegisenler.Location = new Point(4, 25);
            this.tabDegisenler.Name = "tabDegisenler";
            this.tabDegisenler.Size = new Size(630, 367);
            this.tabDegisenler.Text = "Değişenler ";
            // 
            // btnDegisenGetir
            // 
            this.btnDegisenGetir.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDegisenGetir.BackColor = Color.White;
            this.btnDegisenGetir.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnDegisenGetir.ForeColor = Color.FromArgb(34, 34, 34);
            this.btnDegisenGetir.Location = new Point(462, 56);
            this.btnDegisenGetir.Name = "btnDegisenGetir";
            this.btnDegisenGetir.Size = new Size(165, 25);
            this.btnDegisenGetir.TabIndex = 9;
            this.btnDegisenGetir.Text = "Fiyatı Değişenleri Getir";
            this.btnDegisenGetir.Click += new EventHandler(this.btnDegisenGetir_Click);
            // 
            // dtTarih2
            // 
            this.dtTarih2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dtTarih2.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dtTarih2.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.dtTarih2.Format = DateTimePickerFormat.Custom;
            this.dtTarih2.Location = new Point(73, 30);
            this.dtTarih2.Name = "dtTarih2";
            this.dtTarih2.ShowUpDown = true;
            this.dtTarih2.Size = new Size(554, 20);
            this.dtTarih2.TabIndex = 4;
            // 
            // dtTarih1
            // 
            this.dtTarih1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dtTarih1.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dtTarih1.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.dtTarih1.Format = DateTimePickerFormat.Custom;
            this.dtTarih1.Location = new Point(73, 8);
            this.dtTarih1.Name = "dtTarih1";
            this.dtTarih1.ShowUpDown = true;
            this.dtTarih1.Size = new Size(554, 20);
            this.dtTarih1.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label5.ForeColor = Color.LightCyan;
            this.label5.Location = new Point(11, 32);
            this.label5.Name = "label5";
            this.label5.Size = new Size(56, 20);
            this.label5.Text = "Bitiş";
            this.label5.TextAlign = ContentAlignment.TopRight;
            // 
            // label4
            // 
            this.label4.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label4.ForeColor = Color.LightCyan;
            this.label4.Location = new Point(11, 12);
            this.label4.Name = "label4";
            this.label4.Size = new Size(56, 20);
            this.label4.Text = "Başlangıç";
            this.label4.TextAlign = ContentAlignment.TopRight;
            // 
            // panel5
            // 
            this.panel5.BackColor = Color.SteelBlue;
            this.panel5.Dock = DockStyle.Top;
            this.panel5.Location = new Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(638, 27);
            // 
            // NEtiket
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(638, 455);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel5);
            this.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NEtiket";
            this.Text = "Etiket";
            this.TopMost = true;
            this.WindowState = FormWindowState.Maximized;
            this.Activated += new EventHandler(this.NEtiket_Activated);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabUrunler.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tabDegisenler.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
