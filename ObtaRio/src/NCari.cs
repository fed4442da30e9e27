/*
 * Shows a maximized form where the user searches customer records and picks one. The constructor
 * builds the controls, then Baslangic sets up the search categories, the empty bound table and the
 * grid layout. Listele runs a query built from the chosen category and typed text, and refills the
 * same table the grid shows. Picking a row with the select button writes its ID to
 * Veri.btnEkleDeger and closes the form, which leaves that value for code outside the form to
 * read.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace ObtaRio
{
    public class NCari : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnListele;
        private ComboBox cmbSecim;
        private ComboBox cmbCategory;
        private DataGrid gridCari;
        private Panel panel1;
        private Button btnEkle;
        protected Label lbAciklama;
        private Button btnKly;
        private Button btnKapat;
        private Microsoft.WindowsCE.Forms.InputPanel ınputPanel1;
        private Panel panel2;
        private Label label1;
        /// <summary>
        /// Stays false until Baslangic finishes, so setting the category's first index during setup
        /// does not run the category change handler.
        /// </summary>
        bool pbasladi;
        /// <summary>
        /// Created once and kept for the life of the form; Listele only clears and reloads its
        /// rows, so the grid binding set in Baslangic stays in place.
        /// </summary>
        DataTable tbCari;

        public NCari()
        {
            Veri.logStr += "[NCari]";
            InitializeComponent();
            gridSet gset = new gridSet();
            gset.butonSetEt(this);

            Baslangic();

            // Runs after Baslangic, overriding the height set there, so the button extends 3
            // pixels above and below the combo; with the combo at top 28 and height 21, the button
            // gets top 25 and height 27.
            btnListele.Top = cmbSecim.Top - 3;
            btnListele.Height = cmbSecim.Height + 6;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnListele = new System.Windows.Forms.Button();
            this.cmbSecim = new System.Windows.Forms.ComboBox();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.gridCari = new System.Windows.Forms.DataGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbAciklama = new System.Windows.Forms.Label();
            this.btnEkle = new System.Windows.Forms.Button();
            this.btnKly = new System.Windows.Forms.Button();
            this.btnKapat = new System.Windows.Forms.Button();
            this.ınputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnListele
            // 
            this.btnListele.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnListele.BackColor = System.Drawing.Color.White;
            this.btnListele.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnListele.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnListele.Location = new System.Drawing.Point(578, 24);
            this.btnListele.Name = "btnListele";
            this.btnListele.Size = new System.Drawing.Size(57, 29);
            this.btnListele.TabIndex = 5;
            this.btnListele.Text = "Listele";
            this.btnListele.Click += new System.EventHandler(this.btnListele_Click);
            // 
            // cmbSecim
            // 
            this.cmbSecim.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSecim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbSecim.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbSecim.Location = new System.Drawing.Point(66, 28);
            this.cmbSecim.Name = "cmbSecim";
            this.cmbSecim.Size = new System.Drawing.Size(512, 21);
            this.cmbSecim.TabIndex = 4;
            this.cmbSecim.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbSecim_KeyPress);
            // 
            // cmbCategory
            // 
            this.cmbCategory.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbCategory.Location = new System.Drawing.Point(3, 28);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(62, 21);
            this.cmbCategory.TabIndex = 3;
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // gridCari
            // 
            this.gridCari.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.gridCari.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCari.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.gridCari.Location = new System.Drawing.Point(0, 53);
            this.gridCari.Name = "gridCari";
            this.gridCari.RowHeadersVisible = false;
            this.gridCari.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.gridCari.Size = new System.Drawing.Size(638, 370);
            this.gridCari.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DimGray;
            this.panel1.Controls.Add(this.lbAciklama);
            this.panel1.Controls.Add(this.btnEkle);
            this.panel1.Controls.Add(this.btnKly);
            this.panel1.Controls.Add(this.btnKapat);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 423);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(638, 32);
            // 
            // lbAciklama
            // 
            this.lbAciklama.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAciklama.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbAciklama.ForeColor = System.Drawing.Color.White;
            this.lbAciklama.Location = new System.Drawing.Point(0, 0);
            this.lbAciklama.Name = "lbAciklama";
            this.lbAciklama.Size = new System.Drawing.Size(495, 32);
            this.lbAciklama.Text = "Açıklama";
            // 
            // btnEkle
            // 
            this.btnEkle.BackColor = System.Drawing.Color.White;
            this.btnEkle.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnEkle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnEkle.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnEkle.Location = new System.Drawing.Point(495, 0);
            this.btnEkle.Name = "btnEkle";
            this.btnEkle.Size = new System.Drawing.Size(45, 32);
            this.btnEkle.TabIndex = 2;
            this.btnEkle.Text = "Seç";
            this.btnEkle.Click += new System.EventHandler(this.btnEkle_Click);
            // 
            // btnKly
            // 
            this.btnKly.BackColor = System.Drawing.Color.White;
            this.btnKly.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKly.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnKly.Location = new System.Drawing.Point(540, 0);
            this.btnKly.Name = "btnKly";
            this.btnKly.Size = new System.Drawing.Size(53, 32);
            this.btnKly.TabIndex = 1;
            this.btnKly.Text = "Klavye";
            this.btnKly.Click += new System.EventHandler(this.btnKly_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.BackColor = System.Drawing.Color.White;
            this.btnKapat.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKapat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKapat.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnKapat.Location = new System.Drawing.Point(593, 0);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(45, 32);
            this.btnKapat.TabIndex = 0;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // ınputPanel1
            // 
            this.ınputPanel1.EnabledChanged += new System.EventHandler(this.ınputPanel1_EnabledChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Gray;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.btnListele);
            this.panel2.Controls.Add(this.cmbCategory);
            this.panel2.Controls.Add(this.cmbSecim);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(638, 53);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Cari Liste";
            // 
            // NCari
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.gridCari);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.Name = "NCari";
            this.Text = "Cari Liste";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.NCari_Activated);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Combo order matters: Sart_Getir and the category handler pick behaviour by index, with 0
        /// to 5 for free-text search and 6 and 7 for type and group lists.
        /// </summary>
        private void Baslangic()
        {

            cmbCategory.Items.Clear();
            cmbCategory.Items.Add("Genel");
            cmbCategory.Items.Add("Kodu");
            cmbCategory.Items.Add("Ad");
            cmbCategory.Items.Add("Ek Adı");
            cmbCategory.Items.Add("VergiNo");
            cmbCategory.Items.Add("TCKimlik");
            cmbCategory.Items.Add("Tür");
            cmbCategory.Items.Add("Grup");
            cmbCategory.SelectedIndex = 0;
            btnListele.Height = cmbSecim.Height;
            if (tbCari == null)
            {
                tbCari = new DataTable("cariListe");
            }
            // Selects only ID -1, which Listele's ID>0 filter excludes, so this mainly gives
            // tbCari the query's columns before the grid is bound.
            Veri.VTC.tabloDoldur(ref tbCari, "SELECT C.ID,C.KOD,C.AD,C.EK_AD,C.KIMLIK_NO,C.VERGI_NUMARASI FROM cari C WHERE C.ID=-1 ORDER BY AD");
          
            gridSet gset = new gridSet();
            gset.formGorunumYukle(this);

          
            // A layout loaded by formGorunumYukle leaves table styles in place; only when none
            // exist is the default built and saved.
            if (gridCari.TableStyles.Count == 0) {
                varsayilanGorunum();
            }
            gridCari.DataSource = tbCari;
            pbasladi = true;
        }

        private void varsayilanGorunum() {
            DataGridTableStyle ts1 = new DataGridTableStyle();
            // Must equal the DataTable name given in Baslangic, since the grid applies a table
            // style only to a table of that name.
            ts1.MappingName = "cariListe";
            DataGridTextBoxColumn textCol6 = new DataGridTextBoxColumn();
            textCol6.Format = "#0";
            textCol6.HeaderText = "Adı";
            textCol6.MappingName = "AD";
            textCol6.Width = 150;
            ts1.GridColumnStyles.Add(textCol6);
            
            DataGridTextBoxColumn textCol4 = new DataGridTextBoxColumn();
            textCol4.Format = "#0";
            textCol4.HeaderText = "CariNo";
            textCol4.MappingName = "ID";
            textCol4.Width = 50;
            ts1.GridColumnStyles.Add(textCol4);

            DataGridTextBoxColumn textCol1 = new DataGridTextBoxColumn();
            textCol1.Format = "#0";
            textCol1.HeaderText = "Kod";
            textCol1.MappingName = "KOD";
            textCol1.Width = 110;
            ts1.GridColumnStyles.Add(textCol1);

            DataGridTextBoxColumn textCol2 = new DataGridTextBoxColumn();
            textCol2.Format = "";
            textCol2.HeaderText = "Ek Adı";
            textCol2.MappingName = "EK_AD";
            textCol2.Width = 150;
            ts1.GridColumnStyles.Add(textCol2);
           

          

            gridCari.TableStyles.Add(ts1);

            gridSet gset = new gridSet();
            gset.formGorunumKaydet(this);
        }
        private void btnListele_Click(object sender, EventArgs e)
        {
            Listele();
        }

        private void Listele() {
            // Cleared first so a selection left from an earlier pick does not remain when the user
            // lists again without choosing.
            Veri.btnEkleDeger = "";
            string wh = Sart_Getir();
            DataTable tbTmp = new DataTable();
            // The filter text from Sart_Getir is appended after ID>0, so each condition it returns
            // must begin with AND or be empty; Top caps the rows at Veri.kayitSayisi.
            Veri.VTC.tabloDoldur(ref tbTmp, "SELECT Top(" + Veri.kayitSayisi + ") C.ID,C.KOD,C.AD,C.EK_AD,C.KIMLIK_NO,C.VERGI_NUMARASI FROM cari C WHERE C.ID>0" + wh + " ORDER BY C.AD");

            tbCari.Rows.Clear();
            if (tbTmp != null && tbTmp.Rows.Count > 0) {

              
                DataTableReader dataReader = new DataTableReader(tbTmp);
                // Loading into the existing tbCari instead of swapping in tbTmp keeps the grid
                // bound to the same table object.
                tbCari.Load(dataReader);
                gridCari.Select(0);
            }
            cmbSecim.Focus();
        }

        private string Sart_Getir() {
            // The single & evaluates both sides; with an empty box the free-text categories 0 to 3
            // add no filter and list everything up to the row cap.
            if (cmbCategory.SelectedIndex <= 3 & cmbSecim.Text.Trim() == "")
            {
                return "";
            }
            if (cmbCategory.SelectedIndex <= 5 & cmbSecim.Text.Trim() != "")
            {
                // Each column expression upper-cases the field and maps the Turkish letters İ, Ş,
                // Ğ, Ü, Ö and Ç to plain letters, so it can be compared with the search text
                // normalized the same way.
                string kodAlan = "REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(C.KOD),'İ','I'),'Ş','S'),'Ğ','G'),'Ü','U'),'Ö','O'),'Ç','C')";
                string adAlan = "REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(C.AD),'İ','I'),'Ş','S'),'Ğ','G'),'Ü','U'),'Ö','O'),'Ç','C')";
                string ekAdAlan = "REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(C.EK_AD),'İ','I'),'Ş','S'),'Ğ','G'),'Ü','U'),'Ö','O'),'Ç','C')";
                string vergiDaireAlan = "REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(C.VERGI_DAIRESI),'İ','I'),'Ş','S'),'Ğ','G'),'Ü','U'),'Ö','O'),'Ç','C')";
                string vergiNoAlan = "REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(C.VERGI_NUMARASI),'İ','I'),'Ş','S'),'Ğ','G'),'Ü','U'),'Ö','O'),'Ç','C')";
                string kimlikNoAlan = "REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(C.KIMLIK_NO),'İ','I'),'Ş','S'),'Ğ','G'),'Ü','U'),'Ö','O'),'Ç','C')";
                // Doubling single quotes keeps the typed text inside the SQL string literal it is
                // placed in.
                string aranan = cmbSecim.Text.Trim().Replace("'", "''");
                // Example: typed Şahin upper-cases to ŞAHIN or ŞAHİN, and both become SAHIN after
                // the replacements, matching a stored name normalized the same way.
                string arananSade = aranan.ToUpper().Replace("İ", "I").Replace("Ş", "S").Replace("Ğ", "G").Replace("Ü", "U").Replace("Ö", "O").Replace("Ç", "C");
                if (cmbCategory.SelectedIndex == 0)
                {
                    // Code, name and extra name match anywhere in the field; tax office, tax
                    // number and identity number are compared with the unnormalized text and no
                    // wildcards.
                    return " AND (" + kodAlan + " LIKE '%" + arananSade + "%' OR " + adAlan + " LIKE '%" + arananSade + "%' OR " + ekAdAlan + " LIKE '%" + arananSade + "%' OR " + vergiDaireAlan + " LIKE '" + aranan + "' OR " + vergiNoAlan + " LIKE '" + aranan + "' OR " + kimlikNoAlan + " LIKE '" + aranan + "')";
                }
                if (cmbCategory.SelectedIndex == 1)
                {
                    // No % wildcards here, so a code matches only as a whole unless the user types
                    // wildcards.
                    return " AND (" + kodAlan + " LIKE '" + arananSade + "' )";
                }
                if (cmbCategory.SelectedIndex == 2)
                {
                    return " AND (" + adAlan + " LIKE '%" + arananSade + "%' )";
                }
                if (cmbCategory.SelectedIndex == 3)
                {
                    return " AND (" + ekAdAlan + " LIKE '%" + arananSade + "%' )";
                }
                if (cmbCategory.SelectedIndex == 4)
                {
                    return " AND (" + vergiNoAlan + " LIKE '%" + arananSade + "%' )";
                }
                if (cmbCategory.SelectedIndex == 5)
                {
                    return " AND (" + kimlikNoAlan + " LIKE '%" + arananSade + "%' )";
                }
                return "";
            }
            // Categories 6 and 7 filter by the ID bound as the combo's value, not by typed text;
            // with nothing selected no filter is added.
            if (cmbCategory.SelectedIndex > 5 && cmbSecim.SelectedValue != null)
            {
                int secilenId = int.Parse(cmbSecim.SelectedValue.ToString());
                if (cmbCategory.SelectedIndex == 6)
                {
                    return " AND C.CARI_TUR=" + secilenId.ToString();
                }
                if (cmbCategory.SelectedIndex == 7)
                {
                    return " AND C.CARI_GRUP=" + secilenId.ToString();
                }
                return "";
            }
            return "";
        }

        private void cmbSecim_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter is marked handled so the combo does not process it further, and a listing runs
            // from the keyboard.
            if (e.KeyChar == '\r' && cmbSecim.Text.Trim() != "cariListe") {
                e.Handled = true;
                Listele();
            }
        }

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e) {
            if (!pbasladi) {
                return;
            }
            if (cmbCategory.SelectedIndex > -1) {
                if (cmbCategory.SelectedIndex <= 5) {
                    // Data binding is removed before clearing Items and switching back to
                    // free-text entry.
                    cmbSecim.DataSource=null;
                    cmbSecim.DropDownStyle = ComboBoxStyle.DropDown;
                    cmbSecim.Items.Clear();
                    cmbSecim.Text="";
                }
                else {
                    cmbSecim.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                if (cmbCategory.SelectedIndex == 6) {
                    cmbSecim.DataSource=null;
                    cmbSecim.DataSource = Veri.dSet.Tables["cariTur"];
                    cmbSecim.DisplayMember = "AD";
                    cmbSecim.ValueMember = "ID";
                }
                if (cmbCategory.SelectedIndex == 7) {
                    // The flag is cleared while the combo is rebound, so any call into this
                    // handler in between returns at the guard.
                    pbasladi = false;
                    cmbSecim.DataSource = null;
                    cmbSecim.DataSource = Veri.dSet.Tables["cariGrup"];
                    cmbSecim.DisplayMember = "AD";
                    cmbSecim.ValueMember = "ID";
                    pbasladi = true;
                }
                cmbSecim.Focus();
            }
        }

        private void btnKly_Click(object sender, EventArgs e)
        {
            // The soft keyboard toggles: a second press hides it without moving focus.
            if (ınputPanel1.Enabled)
            {
                ınputPanel1.Enabled = false;
                return;
            }
            ınputPanel1.Enabled = true;
            cmbSecim.Focus();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns focus to the search box each time the soft keyboard is shown or hidden.
        /// </summary>
        private void ınputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            cmbSecim.Focus();
        }

        private void btnEkle_Click(object sender, EventArgs e) {
            // The grid's current row index is used directly as an index into tbCari's rows; with
            // no rows or no current row, the form stays open and nothing is recorded.
            if (tbCari.Rows.Count > 0 && gridCari.CurrentRowIndex > -1) {
                Veri.btnEkleDeger= tbCari.Rows[gridCari.CurrentRowIndex]["ID"].ToString();
                Close();
            }
        }

        private void NCari_Activated(object sender, EventArgs e) {
            cmbSecim.Focus();
        }

     
    }
}
