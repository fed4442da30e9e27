/*
 * Lets staff edit one stock row's country of origin, per-unit label divisor and label unit, and
 * per-unit sale prices. The constructor loads countries, the item's units, label unit names and
 * the item's price rows into DataTables and binds them to two combo boxes and a grid. Each save
 * button builds a short list of SQL statements in the shared komutlar list: the change itself plus
 * a SEQUNCES_DEGISIKLIK row naming the table and the changed row ID. That list is passed to
 * Veri.VT.SqlCalistir. Selection events are muted by the FA flag until loading ends, so they
 * cannot fill the edit fields from half-bound data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ObtaRio
{
    public class NStokBilgiDegistir : Form
    {
        /// <summary>
        /// Countries bound to cmMensei; menseiEkle appends a new row here after a successful insert
        /// so the combo can show it without a reload.
        /// </summary>
        private DataTable tbUlke = new DataTable();
        /// <summary>
        /// This item's STOK_STOK_BIRIM rows with the unit name joined in as AD; birimSec looks a
        /// row up here by ID to fill the label fields.
        /// </summary>
        private DataTable tbBirim = new DataTable();
        private DataTable tbEBirim = new DataTable();
        /// <summary>
        /// Price rows for every unit of this item; its TableName must stay "tbFiyatlar" so the grid
        /// style from varsayilanGorunum matches it.
        /// </summary>
        private DataTable tbFiyat = new DataTable();
        private DataRow rStok;
        /// <summary>
        /// Price row picked in the grid, or null when nothing is picked; btFiyatDegis only saves
        /// when it is set.
        /// </summary>
        private DataRow rFiyat;
        private int ulkeId;
        /// <summary>
        /// False while the constructor loads data, so the SelectedIndexChanged and
        /// CurrentCellChanged events raised by binding do nothing; set true once loading is done.
        /// </summary>
        private bool FA;
        /// <summary>
        /// SQL batch shared by all save actions; each action clears it first, so statements never
        /// carry over from an earlier save.
        /// </summary>
        private List<string> komutlar = new List<string>();

        private IContainer components;
        private Panel panUst;
        private Panel panel2;
        protected Label lbAciklama;
        private Button btnKly;
        private Button btnKapat;
        private Panel panel1;
        private Label lbStok;
        private ComboBox cmMensei;
        private Label label1;
        private Button btnMenseiEkle;
        private Button btnMenseiDegistir;
        private Button btnEtiketDegis;
        private TextBox txEtiketBolen;
        private ComboBox cmbBirim;
        private Label label3;
        private Microsoft.WindowsCE.Forms.InputPanel ınputPanel1;
        private Button btFiyatDegis;
        private Label lbFiyat;
        private DataGrid gridFiyat;
        private ComboBox cmEBirim;
        private Panel panel4;
        private Panel panel5;
        private Panel panel3;
        private Label label4;
        private TextBox txSatFiyat;

        /// <summary>
        /// The order matters: DataYukle binds data while FA is still false, then FA is set and
        /// birimSec is called by hand so the first unit's label settings appear.
        /// </summary>
        public NStokBilgiDegistir(DataRow rstok)
        {
            rStok = rstok;
            InitializeComponent();
            gridSet gs = new gridSet();
            gs.butonSetEt(this);
            DataYukle();
            lbStok.Text = rStok["BARKOD"] + "\r\n" + rStok["AD"];
            FA = true;
            if (cmbBirim.SelectedIndex > -1)
            {
                birimSec();
            }
        }

        /// <summary>
        /// Builds the default five-column grid style; its MappingName must equal tbFiyat.TableName,
        /// which DataYukle sets just before binding the grid.
        /// </summary>
        private void varsayilanGorunum()
        {
            DataGridTableStyle fiyatStyle = new DataGridTableStyle();
            fiyatStyle.MappingName = "tbFiyatlar";

            DataGridTextBoxColumn fiyatKolon1 = new DataGridTextBoxColumn();
            fiyatKolon1.MappingName = "AD";
            fiyatKolon1.HeaderText = "FiyatAd";
            fiyatKolon1.Width = 110;
            fiyatKolon1.Format = "";

            DataGridTextBoxColumn fiyatKolon2 = new DataGridTextBoxColumn();
            fiyatKolon2.MappingName = "FIYAT";
            fiyatKolon2.HeaderText = "Fiyat";
            fiyatKolon2.Width = 80;
            // "n2" shows the price with two decimals, for example 1234.5 as 1,234.50 in an
            // invariant-style culture.
            fiyatKolon2.Format = "n2";

            DataGridTextBoxColumn fiyatKolon3 = new DataGridTextBoxColumn();
            fiyatKolon3.MappingName = "DOVIZ";
            fiyatKolon3.HeaderText = "Döv";
            fiyatKolon3.Width = 50;
            fiyatKolon3.Format = "";

            DataGridTextBoxColumn fiyatKolon4 = new DataGridTextBoxColumn();
            fiyatKolon4.MappingName = "KDV_DAHILMI";
            fiyatKolon4.HeaderText = "Dah.";
            fiyatKolon4.Width = 40;
            fiyatKolon4.Format = "";

            DataGridTextBoxColumn fiyatKolon5 = new DataGridTextBoxColumn();
            fiyatKolon5.MappingName = "STOK_BIRIM";
            fiyatKolon5.HeaderText = "Birim";
            fiyatKolon5.Width = 80;
            fiyatKolon5.Format = "";

            fiyatStyle.GridColumnStyles.Add(fiyatKolon1);
            fiyatStyle.GridColumnStyles.Add(fiyatKolon2);
            fiyatStyle.GridColumnStyles.Add(fiyatKolon3);
            fiyatStyle.GridColumnStyles.Add(fiyatKolon4);
            fiyatStyle.GridColumnStyles.Add(fiyatKolon5);


            gridSet gs = new gridSet();
            gs.formGorunumKaydet(this);

            gridFiyat.TableStyles.Add(fiyatStyle);
        }

        /// <summary>
        /// Fills all four tables from the database for this item (rStok["STOK"]) and binds each to
        /// its control.
        /// </summary>
        private void DataYukle()
        {
            // A stock with no country comes back as 0 through ISNULL, and 0 leaves cmMensei with
            // no selection.
            ulkeId = Veri.VT.sqlSayiGetir("SELECT TOP 1 ISNULL(ULKE,0) FROM STOK WHERE ID="+rStok["STOK"], 0);

            if (tbUlke == null)
            {
                tbUlke = new DataTable();
            }
            Veri.VT.tabloDoldur(ref tbUlke, "SELECT * FROM ULKE");
            cmMensei.DataSource = tbUlke;
            cmMensei.DisplayMember = "AD";
            cmMensei.ValueMember = "ID";
            if (ulkeId > 0)
            {
                cmMensei.SelectedValue = ulkeId;
            }
            else
            {
                cmMensei.SelectedIndex = -1;
            }

            Veri.VT.tabloDoldur(ref tbBirim, "SELECT SSB.*,SB.AD FROM STOK_STOK_BIRIM SSB LEFT JOIN STOK_BIRIM SB ON SB.ID=SSB.STOK_BIRIM WHERE SSB.STOK="+rStok["STOK"]);
            cmbBirim.DataSource = tbBirim;
            cmbBirim.DisplayMember = "AD";
            cmbBirim.ValueMember = "ID";
            // The first unit is selected at once; this raises SelectedIndexChanged, but birimSec
            // ignores it because FA is still false. A stock with no unit rows leaves no selection.
            if (tbBirim.Rows.Count > 0)
                cmbBirim.SelectedIndex = 0;

            Veri.VT.tabloDoldur(ref tbEBirim, "SELECT ID,AD FROM FK_ETIKET_BIRIM_ADI");
            cmEBirim.DataSource = tbEBirim;
            cmEBirim.DisplayMember = "AD";
            cmEBirim.ValueMember = "ID";
            // The label unit starts with no selection; birimSec only picks one when the chosen
            // unit stores a positive label unit ID.
            cmEBirim.SelectedIndex = -1;
            
            // KDV_DAHILMI comes back as the letter D or H; fiyatGoster shows it in brackets next
            // to the price name.
            string sql =
@"SELECT
F.ID,FA.AD,F.FIYAT,DV.AD DOVIZ,CASE WHEN F.KDV_DAHILMI = 1 THEN CAST('D' AS CHAR(1)) ELSE CAST('H' AS CHAR(1)) END KDV_DAHILMI ,SB.AD STOK_BIRIM
FROM STOK_STOK_BIRIM_FIYAT F
INNER JOIN STOK_STOK_BIRIM SSB ON SSB.ID=F.STOK_STOK_BIRIM
INNER JOIN STOK_BIRIM SB ON SB.ID=SSB.STOK_BIRIM
INNER JOIN STOK_FIYAT_AD FA ON FA.ID=F.STOK_FIYAT_AD
INNER JOIN DOVIZ_AD DV ON DV.ID=F.DOVIZ_AD
WHERE SSB.STOK="+rStok["STOK"];
            Veri.VT.tabloDoldur(ref tbFiyat, sql);
            gridSet gs = new gridSet();
            gs.formGorunumYukle(this);
            // The default style is only built when formGorunumYukle leaves the grid with no table
            // style.
            if (gridFiyat.TableStyles.Count == 0)
            {
                varsayilanGorunum();
            }
            tbFiyat.TableName = "tbFiyatlar";
            gridFiyat.DataSource = tbFiyat;
        }

        /// <summary>
        /// Toggles the on-screen keyboard on or off.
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
            }
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnMenseiEkle_Click(object sender, EventArgs e)
        {
            menseiEkle();
        }

        /// <summary>
        /// Asks for a country name through NBox, which hands its text back in Veri.boxReturn; the
        /// field is cleared first so a cancelled dialog leaves it empty and nothing is saved.
        /// </summary>
        private void menseiEkle()
        {
            komutlar.Clear();
            Veri.boxReturn = "";
            NBox nBox = new NBox("Ülke Adını Giriniz", "ÜLKE ADI", 0);
            nBox.miktarVerisi = false;
            nBox.ShowDialog();
            nBox.Dispose();
            bool sequncesAlinacak = false;
            if (Veri.boxReturn.Trim() != "")
            {
                string ulkeAd = Veri.boxReturn.Trim();
                // The name is matched case-blind by upper-casing both sides; a result of 0 means
                // no such country exists yet.
                int girilenUlkeId = Veri.VT.sqlSayiGetir("SELECT TOP 1 ID FROM ULKE WHERE UPPER(AD)='" + ulkeAd.Trim().ToUpper().Replace("'", "''") + "'", 0);
                if (girilenUlkeId == 0)
                {
                    girilenUlkeId = Veri.VT.SQLSequences("ULKE");
                    string kod = ulkeAd;
                    // The code is the first three letters of the name, for example "Almanya" gives
                    // "Alm"; names of up to two letters are used whole.
                    if (ulkeAd.Trim().Length > 2)
                    {
                        kod = ulkeAd.Substring(0,3);
                    }
                    // The ULKE insert must come before its log row, because the log INSERT selects
                    // from ULKE by that ID and would add nothing if the country were missing.
                    komutlar.Add("INSERT INTO ULKE (ID,KOD,AD) VALUES (" + girilenUlkeId + ",'" + kod.Replace("'", "''") + "','" + ulkeAd.Trim().Replace("'", "''") + "')");
                    // ISLEM 1 logs the new country row; the STOK update is logged below with ISLEM
                    // 2.
                    komutlar.Add("INSERT INTO SEQUNCES_DEGISIKLIK (KOD_PC,SEQUNCES,KULLANICI,ISLEM,TARIH,TABLO) SELECT 1,ID," + Veri.kullaniciId + ",1,GETDATE(),'ULKE' FROM ULKE WHERE ID=" + girilenUlkeId);
                    komutlar.Add("UPDATE STOK SET ULKE=" + girilenUlkeId + " WHERE ID=" + rStok["STOK"]);
                    komutlar.Add("INSERT INTO SEQUNCES_DEGISIKLIK (KOD_PC,SEQUNCES,KULLANICI,ISLEM,TARIH,TABLO) SELECT 1,ID," + Veri.kullaniciId + ",2,GETDATE(),'STOK' FROM STOK WHERE ID=" + rStok["STOK"]);
                    sequncesAlinacak = true;
                }
                else
                {
                    cmMensei.SelectedValue = girilenUlkeId;
                    komutlar.Add("UPDATE STOK SET ULKE=" + girilenUlkeId + " WHERE ID=" + rStok["STOK"]);
                    komutlar.Add("INSERT INTO SEQUNCES_DEGISIKLIK (KOD_PC,SEQUNCES,KULLANICI,ISLEM,TARIH,TABLO) SELECT 1,ID," + Veri.kullaniciId + ",2,GETDATE(),'STOK' FROM STOK WHERE ID=" + rStok["STOK"]);
                }
                // The local table and combo are only updated when the batch reports success, so a
                // failed insert leaves no country in the list that the database lacks.
                if (Veri.VT.SqlCalistir(komutlar))
                {
                    if (sequncesAlinacak)
                    {
                        DataRow drUlke = tbUlke.NewRow();
                        drUlke["ID"] = girilenUlkeId;
                        drUlke["AD"] = ulkeAd;
                        tbUlke.Rows.Add(drUlke);
                        cmMensei.SelectedValue = girilenUlkeId;
                    }
                    MessageBox.Show("Ürün Menşei " + ulkeAd.Trim() + " olarak değişti");
                }
            }
        }

        /// <summary>
        /// Saves the country picked in the combo; with nothing picked it does nothing.
        /// </summary>
        private void btnMenseiDegistir_Click(object sender, EventArgs e)
        {
            if (cmMensei.SelectedIndex > -1)
            {
                komutlar.Clear();
                komutlar.Add("UPDATE STOK SET ULKE=" + cmMensei.SelectedValue + " WHERE ID=" + rStok["STOK"]);
                komutlar.Add("INSERT INTO SEQUNCES_DEGISIKLIK (KOD_PC,SEQUNCES,KULLANICI,ISLEM,TARIH,TABLO) SELECT 1,ID," + Veri.kullaniciId + ",2,GETDATE(),'STOK' FROM STOK WHERE ID=" + rStok["STOK"]);
                if (Veri.VT.SqlCalistir(komutlar))
                    MessageBox.Show("Ürün Menşei " + cmMensei.Text.Trim() + " olarak değişti");
            }
        }

        private void cmbBirim_SelectedIndexChanged(object sender, EventArgs e)
        {
            birimSec();
        }

        /// <summary>
        /// Copies the chosen unit's label divisor into the text box and, when the stored label unit
        /// is a positive number, selects it in cmEBirim. Otherwise cmEBirim is left with no
        /// selection.
        /// </summary>
        private void birimSec()
        {
            if (FA)
            {
                if (cmbBirim.Items.Count > 0 && cmbBirim.SelectedIndex > -1)
                {
                    DataRow[] drler = tbBirim.Select("ID=" + cmbBirim.SelectedValue);
                    txEtiketBolen.Text = drler[0]["FK_ETIKET_BOLENI"].ToString();
                    if (Veri.isNumeric(drler[0]["FK_ETIKET_BIRIM_ADI"].ToString()) && int.Parse(drler[0]["FK_ETIKET_BIRIM_ADI"].ToString()) > 0)
                    {
                        cmEBirim.SelectedValue = drler[0]["FK_ETIKET_BIRIM_ADI"];
                    }
                    else
                    {
                        // Set twice: leaving another row, the bound combo first falls back to
                        // row 0 and only the second call clears it.
                        cmEBirim.SelectedIndex = -1;
                        cmEBirim.SelectedIndex = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts a key only if the text it would produce is still numeric. Backspace always
        /// passes. Space, the group separator and a second decimal separator are refused.
        /// </summary>
        private void txEtiketBolen_KeyPress(object sender, KeyPressEventArgs e)
        {
            char key = e.KeyChar;
            string s;

            if (key.Equals('*'))
                key = System.Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator);

            TextBox t = (TextBox)sender;

            if (key == (char)Keys.Back)
            {
                e.Handled = false;
                return;
            }

            if ((key == ' '))
            {
                e.Handled = true;
                return;
            }

            if (key.ToString() == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator)
            {
                e.Handled = true;
                return;
            }
            if (key.ToString() == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator
                && t.Text.Contains(key))
            {
                e.Handled = true;
                return;
            }

            // Builds the text as it would look after the key: with caret at the end, "12" plus '5'
            // gives "125"; with caret after "1" in "12" it gives "152"; a selected part is
            // replaced by the key.
            s = "";
            if ((t.Text.Trim().Length == 0) | (t.Text.Length == t.SelectionStart))
            {
                s = s + t.Text.Trim() + key;
            }
            if (t.SelectionStart < t.Text.Length)
            {
                s = t.Text.Substring(0,t.SelectionStart) + key +
                    t.Text.Substring(t.SelectionStart + t.SelectionLength,
                    t.Text.Length - (t.SelectionStart + t.SelectionLength));
            }
            if (!Veri.isNumeric(s)) e.Handled = true;
        }

        /// <summary>
        /// Same key filter as txEtiketBolen_KeyPress, applied to the price box.
        /// </summary>
        private void txSatFiyat_KeyPress(object sender, KeyPressEventArgs e)
        {
            char key = e.KeyChar;
            string s;

            if (key.Equals('*'))
                key = System.Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator);

            TextBox t = (TextBox)sender;

            if (key == (char)Keys.Back)
            {
                e.Handled = false;
                return;
            }

            if ((key == ' '))
            {
                e.Handled = true;
                return;
            }

            if (key.ToString() == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator)
            {
                e.Handled = true;
                return;
            }
            if (key.ToString() == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator
                && t.Text.Contains(key))
            {
                e.Handled = true;
                return;
            }

            s = "";
            if ((t.Text.Trim().Length == 0) | (t.Text.Length == t.SelectionStart))
            {
                s = s + t.Text.Trim() + key;
            }
            if (t.SelectionStart < t.Text.Length)
            {
                s = t.Text.Substring(0, t.SelectionStart) + key +
                    t.Text.Substring(t.SelectionStart + t.SelectionLength,
                    t.Text.Length - (t.SelectionStart + t.SelectionLength));
            }
            if (!Veri.isNumeric(s)) e.Handled = true;
        }

        /// <summary>
        /// Saves the label divisor and label unit for the unit chosen in cmbBirim; a blank or
        /// non-numeric divisor is saved as 0, and no chosen label unit is saved as 0.
        /// </summary>
        private void btnEtiketDegis_Click(object sender, EventArgs e)
        {
            komutlar.Clear();
            decimal bolen = 0m;
            int eBirim = 0;
            if (txEtiketBolen.Text.Trim() != "" && Veri.isNumeric(txEtiketBolen.Text))
            {
                bolen = Convert.ToDecimal(txEtiketBolen.Text);
            }
            if (cmEBirim.SelectedIndex > -1)
            {
                eBirim = Convert.ToInt32(cmEBirim.SelectedValue.ToString());
            }
            // The format gives six decimals, and the comma-to-dot replace keeps SQL's decimal
            // point whatever the culture: 12,5 under a comma culture becomes 12.500000.
            string sqlKomut ="UPDATE STOK_STOK_BIRIM SET FK_ETIKET_BOLENI=" + bolen.ToString("#0.#00000").Replace(",", ".") + ",FK_ETIKET_BIRIM_ADI=" + eBirim + " WHERE ID=" + cmbBirim.SelectedValue;
            komutlar.Add(sqlKomut);
            komutlar.Add("INSERT INTO SEQUNCES_DEGISIKLIK (KOD_PC,SEQUNCES,KULLANICI,ISLEM,TARIH,TABLO) SELECT 1,ID," + Veri.kullaniciId + ",2,GETDATE(),'STOK_STOK_BIRIM' FROM STOK_STOK_BIRIM WHERE ID=" + cmbBirim.SelectedValue); 
            if (Veri.VT.SqlCalistir(komutlar))
            {
                MessageBox.Show("Ayar Kaydedildi.");
            }
        }

        /// <summary>
        /// Sizes the buttons and divisor box to match the heights of the combo boxes and price box
        /// beside them, so each row lines up.
        /// </summary>
        private void NStokBilgiDegistir_Load(object sender, EventArgs e)
        {
            btnMenseiDegistir.Height = cmMensei.Height;
            btnMenseiEkle.Height = cmMensei.Height;
            txEtiketBolen.Height = cmbBirim.Height;
            btnEtiketDegis.Height = cmEBirim.Height;
            btFiyatDegis.Height = txSatFiyat.Height;
        }

        /// <summary>
        /// Tracks the grid's current row in rFiyat and shows it in the edit fields; an empty table,
        /// no current row or a load still in progress clears rFiyat instead.
        /// </summary>
        private void gridFiyat_CurrentCellChanged(object sender, EventArgs e)
        {
            if (FA && tbFiyat != null && tbFiyat.Rows.Count > 0 && gridFiyat.CurrentRowIndex > -1)
            {
                rFiyat = tbFiyat.Rows[gridFiyat.CurrentRowIndex];
                fiyatGoster();
            }
            else
            {
                rFiyat = null;
            }
        }

        /// <summary>
        /// Shows the row as "unit|price name [D/H]" and puts the price with two decimals into the
        /// edit box.
        /// </summary>
        private void fiyatGoster()
        {
            decimal fiyat = decimal.Parse(rFiyat["FIYAT"].ToString());
            lbFiyat.Text = rFiyat["STOK_BIRIM"].ToString() + "|" + rFiyat["AD"].ToString() + " [" + rFiyat["KDV_DAHILMI"].ToString() + "]";
            txSatFiyat.Text = fiyat.ToString("n2");
        }

        /// <summary>
        /// Asks for confirmation, then saves the typed price to the chosen price row; non-numeric
        /// text is saved as 0.
        /// </summary>
        private void btFiyatDegis_Click(object sender, EventArgs e)
        {
            if (rFiyat != null)
            {
                if (MessageBox.Show("Fiyat Değişsin mi?", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    komutlar.Clear();
                    decimal fyt = 0m;
                    if (Veri.isNumeric(txSatFiyat.Text))
                    {
                        fyt = decimal.Parse(txSatFiyat.Text);
                    }
                    string sql = "UPDATE STOK_STOK_BIRIM_FIYAT SET FIYAT=" + fyt.ToString("#0.#00000").Replace(",", ".") + " WHERE ID=" + rFiyat["ID"];
                    komutlar.Add(sql);
                    komutlar.Add("INSERT INTO SEQUNCES_DEGISIKLIK (KOD_PC,SEQUNCES,KULLANICI,ISLEM,TARIH,TABLO) SELECT 1,ID," + Veri.kullaniciId + ",2,GETDATE(),'STOK_STOK_BIRIM_FIYAT' FROM STOK_STOK_BIRIM_FIYAT WHERE ID=" + rFiyat["ID"]);
                    if (Veri.VT.SqlCalistir(komutlar))
                    {
                        // Writing the new value into the bound row updates the grid without
                        // reloading tbFiyat.
                        rFiyat["FIYAT"] = fyt;
                        MessageBox.Show("Fiyat Değişti");
                    }
                }
            }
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
        /// Builds the header, footer and main panels with their controls and wires every event
        /// handler the screen uses, including the form's Load event.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panUst = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbAciklama = new System.Windows.Forms.Label();
            this.btnKly = new System.Windows.Forms.Button();
            this.btnKapat = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.gridFiyat = new System.Windows.Forms.DataGrid();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lbFiyat = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txSatFiyat = new System.Windows.Forms.TextBox();
            this.btFiyatDegis = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnMenseiDegistir = new System.Windows.Forms.Button();
            this.cmEBirim = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmMensei = new System.Windows.Forms.ComboBox();
            this.btnMenseiEkle = new System.Windows.Forms.Button();
            this.btnEtiketDegis = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txEtiketBolen = new System.Windows.Forms.TextBox();
            this.cmbBirim = new System.Windows.Forms.ComboBox();
            this.lbStok = new System.Windows.Forms.Label();
            this.ınputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panUst
            // 
            this.panUst.BackColor = System.Drawing.Color.Gainsboro;
            this.panUst.Dock = System.Windows.Forms.DockStyle.Top;
            this.panUst.Location = new System.Drawing.Point(0, 0);
            this.panUst.Name = "panUst";
            this.panUst.Size = new System.Drawing.Size(638, 23);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DimGray;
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
            this.lbAciklama.Text = "Açıklama";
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
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.lbStok);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(638, 400);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.gridFiyat);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 99);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(638, 301);
            // 
            // gridFiyat
            // 
            this.gridFiyat.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.gridFiyat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFiyat.Location = new System.Drawing.Point(0, 22);
            this.gridFiyat.Name = "gridFiyat";
            this.gridFiyat.RowHeadersVisible = false;
            this.gridFiyat.Size = new System.Drawing.Size(638, 279);
            this.gridFiyat.TabIndex = 29;
            this.gridFiyat.CurrentCellChanged += new System.EventHandler(this.gridFiyat_CurrentCellChanged);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel5.Controls.Add(this.lbFiyat);
            this.panel5.Controls.Add(this.label4);
            this.panel5.Controls.Add(this.txSatFiyat);
            this.panel5.Controls.Add(this.btFiyatDegis);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(638, 22);
            // 
            // lbFiyat
            // 
            this.lbFiyat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFiyat.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbFiyat.ForeColor = System.Drawing.Color.Maroon;
            this.lbFiyat.Location = new System.Drawing.Point(0, 4);
            this.lbFiyat.Name = "lbFiyat";
            this.lbFiyat.Size = new System.Drawing.Size(499, 18);
            this.lbFiyat.Text = "F i y a t l a r";
            this.lbFiyat.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(499, 4);
            // 
            // txSatFiyat
            // 
            this.txSatFiyat.Dock = System.Windows.Forms.DockStyle.Right;
            this.txSatFiyat.Location = new System.Drawing.Point(499, 0);
            this.txSatFiyat.Name = "txSatFiyat";
            this.txSatFiyat.Size = new System.Drawing.Size(69, 23);
            this.txSatFiyat.TabIndex = 34;
            this.txSatFiyat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txSatFiyat_KeyPress);
            // 
            // btFiyatDegis
            // 
            this.btFiyatDegis.BackColor = System.Drawing.Color.White;
            this.btFiyatDegis.Dock = System.Windows.Forms.DockStyle.Right;
            this.btFiyatDegis.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btFiyatDegis.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btFiyatDegis.Location = new System.Drawing.Point(568, 0);
            this.btFiyatDegis.Name = "btFiyatDegis";
            this.btFiyatDegis.Size = new System.Drawing.Size(70, 22);
            this.btFiyatDegis.TabIndex = 32;
            this.btFiyatDegis.Text = "Fiyat Değiş";
            this.btFiyatDegis.Click += new System.EventHandler(this.btFiyatDegis_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel3.Controls.Add(this.btnMenseiDegistir);
            this.panel3.Controls.Add(this.cmEBirim);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.cmMensei);
            this.panel3.Controls.Add(this.btnMenseiEkle);
            this.panel3.Controls.Add(this.btnEtiketDegis);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.txEtiketBolen);
            this.panel3.Controls.Add(this.cmbBirim);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 41);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(638, 58);
            // 
            // btnMenseiDegistir
            // 
            this.btnMenseiDegistir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMenseiDegistir.BackColor = System.Drawing.Color.White;
            this.btnMenseiDegistir.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnMenseiDegistir.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnMenseiDegistir.Location = new System.Drawing.Point(596, 3);
            this.btnMenseiDegistir.Name = "btnMenseiDegistir";
            this.btnMenseiDegistir.Size = new System.Drawing.Size(42, 20);
            this.btnMenseiDegistir.TabIndex = 4;
            this.btnMenseiDegistir.Text = "Değiş";
            this.btnMenseiDegistir.Click += new System.EventHandler(this.btnMenseiDegistir_Click);
            // 
            // cmEBirim
            // 
            this.cmEBirim.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmEBirim.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmEBirim.Location = new System.Drawing.Point(542, 29);
            this.cmEBirim.Name = "cmEBirim";
            this.cmEBirim.Size = new System.Drawing.Size(52, 21);
            this.cmEBirim.TabIndex = 37;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(2, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 20);
            this.label1.Text = "Ülke";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmMensei
            // 
            this.cmMensei.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmMensei.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmMensei.Location = new System.Drawing.Point(40, 3);
            this.cmMensei.Name = "cmMensei";
            this.cmMensei.Size = new System.Drawing.Size(517, 21);
            this.cmMensei.TabIndex = 2;
            // 
            // btnMenseiEkle
            // 
            this.btnMenseiEkle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMenseiEkle.BackColor = System.Drawing.Color.White;
            this.btnMenseiEkle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnMenseiEkle.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnMenseiEkle.Location = new System.Drawing.Point(562, 3);
            this.btnMenseiEkle.Name = "btnMenseiEkle";
            this.btnMenseiEkle.Size = new System.Drawing.Size(34, 20);
            this.btnMenseiEkle.TabIndex = 3;
            this.btnMenseiEkle.Text = "Ekle";
            this.btnMenseiEkle.Click += new System.EventHandler(this.btnMenseiEkle_Click);
            // 
            // btnEtiketDegis
            // 
            this.btnEtiketDegis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEtiketDegis.BackColor = System.Drawing.Color.White;
            this.btnEtiketDegis.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnEtiketDegis.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnEtiketDegis.Location = new System.Drawing.Point(596, 29);
            this.btnEtiketDegis.Name = "btnEtiketDegis";
            this.btnEtiketDegis.Size = new System.Drawing.Size(42, 20);
            this.btnEtiketDegis.TabIndex = 19;
            this.btnEtiketDegis.Text = "Değiş";
            this.btnEtiketDegis.Click += new System.EventHandler(this.btnEtiketDegis_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(2, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 17);
            this.label3.Text = "Etiket";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txEtiketBolen
            // 
            this.txEtiketBolen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txEtiketBolen.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txEtiketBolen.Location = new System.Drawing.Point(90, 29);
            this.txEtiketBolen.Name = "txEtiketBolen";
            this.txEtiketBolen.Size = new System.Drawing.Size(450, 21);
            this.txEtiketBolen.TabIndex = 18;
            this.txEtiketBolen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txEtiketBolen_KeyPress);
            // 
            // cmbBirim
            // 
            this.cmbBirim.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbBirim.Location = new System.Drawing.Point(40, 29);
            this.cmbBirim.Name = "cmbBirim";
            this.cmbBirim.Size = new System.Drawing.Size(48, 21);
            this.cmbBirim.TabIndex = 17;
            this.cmbBirim.SelectedIndexChanged += new System.EventHandler(this.cmbBirim_SelectedIndexChanged);
            // 
            // lbStok
            // 
            this.lbStok.BackColor = System.Drawing.Color.Tan;
            this.lbStok.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbStok.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lbStok.ForeColor = System.Drawing.Color.Black;
            this.lbStok.Location = new System.Drawing.Point(0, 0);
            this.lbStok.Name = "lbStok";
            this.lbStok.Size = new System.Drawing.Size(638, 41);
            this.lbStok.Text = "StokBilgi";
            // 
            // NStokBilgiDegistir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panUst);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NStokBilgiDegistir";
            this.Text = "NStokBilgiDegistir";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.NStokBilgiDegistir_Load);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
