/*
 * Runs a stock lookup screen. The constructor builds the result table and the grid layout, and the
 * category box decides whether the search box takes typed text or a pick from a lookup table.
 * Listele turns that choice into a SQL filter through Sart_Getir, queries the prices and reloads
 * the shared tbStok table that the grid is bound to. tbStok keeps one schema for the life of the
 * form, so every reload must carry the same columns, including the locally added boolean SEC. Ekle
 * writes the chosen row's ID to Veri.btnEkleDeger and closes the form, and other buttons toggle
 * the soft keyboard or close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using System.Data;

namespace ObtaRio
{
    public class NStok : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read once in the constructor from Veri.yetkiBul. When false, Listele returns 0 in place
        /// of the last purchase price.
        /// </summary>
        private bool AlisGorur;
        /// <summary>
        /// tbStok is the grid's data source and is reused across searches. listeFiyatId is the
        /// price list whose price is preferred, and 0 means Veri.kullaniciFiyatAd is taken on the
        /// next Listele.
        /// </summary>
        private DataTable tbStok = null; public long listeFiyatId = 0;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.ComboBox cmbSecim;
        private System.Windows.Forms.Button btnListele;
        private System.Windows.Forms.DataGrid gridStok;
        private System.Data.DataTable dataTable1;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Label lbAciklama;
        private System.Windows.Forms.Button btnKly;
        private System.Windows.Forms.Button btnKapat;
        private Microsoft.WindowsCE.Forms.InputPanel ınputPanel1;
        private System.Windows.Forms.Button btnEkle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;

		public NStok()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
            gridSet grdS = new gridSet();
            grdS.butonSetEt(this);
			// Controls must exist before baslangic fills them. Setting SelectedIndex inside it
			// fires cmbCategory_SelectedIndexChanged, and AlisGorur is only needed later by
			// Listele.
			baslangic();
            AlisGorur = Veri.yetkiBul("ALIS_FIYATI_GORUR");
		}
		private void baslangic()
		{
            cmbCategory.Items.Clear();
            cmbCategory.Items.Add("Genel");
            cmbCategory.Items.Add("Barkod");            
            cmbCategory.Items.Add("Kodu");
            cmbCategory.Items.Add("Adı");
            cmbCategory.Items.Add("Cinsi");
            cmbCategory.Items.Add("Grubu");
            cmbCategory.Items.Add("Marka");            
            // Selecting index 0 raises SelectedIndexChanged, which leaves cmbSecim in free-text
            // mode.
            cmbCategory.SelectedIndex = 0;
            btnListele.Height = cmbSecim.Height;

            if (tbStok == null)
            { tbStok = new DataTable("stokListe"); }
            // Gives tbStok the columns ID, KOD, AD, SON_ALIS_FIYAT and FIYAT that Listele's query
            // returns, and SEC is added next, so later loads match this schema.
            Veri.VTC.tabloDoldur(ref tbStok,"SELECT S.ID,S.KOD,S.AD,S.SON_ALIS_FIYAT,CAST(0 AS numeric(18,8)) FIYAT FROM STOK S WHERE S.ID=-1");
            if (tbStok != null)
            { DataColumn dCol = new DataColumn("SEC", System.Type.GetType("System.Boolean")); dCol.DefaultValue = false;  tbStok.Columns.Add(dCol); }

            gridSet grdS = new gridSet();
            grdS.formGorunumYukle(this);

            // A stored grid layout is loaded first, and the default is built and saved only if
            // none exists.
            if (gridStok.TableStyles.Count == 0)
            {
                varsayilanGorunum();

            }
            gridStok.DataSource = tbStok;

            // Ekle is shown only when the caller set Veri.btnEkleTip to the stock list type.
            if (Veri.btnEkleTip == Veri.ListeTip.stokListe)
            { btnEkle.Visible = true; }
        }

        
        /// <summary>
        /// Builds the default grid style, whose MappingName must equal tbStok's table name
        /// "stokListe" for the style to apply. FIYAT and SEC get no column style, so this layout
        /// does not show them. The layout is then saved through gridSet for later openings.
        /// </summary>
        private void varsayilanGorunum()
        {
            DataGridTableStyle DS = new DataGridTableStyle();
            DS.MappingName = "stokListe";
            DataGridTextBoxColumn DTC = new DataGridTextBoxColumn(); DTC.HeaderText = "Stok Adı";  DTC.MappingName = "AD";  DTC.Width = 190;
            DS.GridColumnStyles.Add(DTC);
            DataGridTextBoxColumn DTC1 = new DataGridTextBoxColumn();DTC1.Format = "#0"; DTC1.HeaderText = "StokNo";  DTC1.MappingName = "ID";  DTC1.Width = 50;
            DS.GridColumnStyles.Add(DTC1);
            DataGridTextBoxColumn DTC2 = new DataGridTextBoxColumn(); DTC2.HeaderText = "Stok Kodu"; DTC2.MappingName = "KOD";  DTC2.Width = 100;
            DS.GridColumnStyles.Add(DTC2);
            DataGridTextBoxColumn DTC3 = new DataGridTextBoxColumn(); DTC3.HeaderText = "S.Al.Fiyat"; DTC3.MappingName = "SON_ALIS_FIYAT"; DTC3.Width = 100;
            DTC3.Format = "#,#0.#0";
            DS.GridColumnStyles.Add(DTC3);
            gridStok.TableStyles.Add(DS);
            gridSet grdS = new gridSet();
            grdS.formGorunumKaydet(this);            
        }


       

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Indices 0–3 (Genel, Barkod, Kodu, Adı) take typed text. Indices 4–6 (Cinsi, Grubu,
			// Marka) switch to a fixed list bound to a table in Veri.dSet, which shows AD and
			// yields ID as SelectedValue.
			if(cmbCategory.SelectedIndex>-1)
			{	
				if(cmbCategory.SelectedIndex<=3)
				{ 
					cmbSecim.DropDownStyle=ComboBoxStyle.DropDown;  cmbSecim.Text=""; 
				}
                else
                {
                    cmbSecim.DropDownStyle = ComboBoxStyle.DropDownList;
                }
				if(cmbCategory.SelectedIndex==4)
				{
					// Clearing DataSource first drops the previous binding before the new table is
					// attached.
					cmbSecim.DataSource=null;
					cmbSecim.DataSource = Veri.dSet.Tables["stokCinsi"];
					cmbSecim.DisplayMember="AD";
					cmbSecim.ValueMember="ID";
				}
				if(cmbCategory.SelectedIndex==5)
				{
					cmbSecim.DataSource=null;
					cmbSecim.DataSource = Veri.dSet.Tables["stokGrup"];
					cmbSecim.DisplayMember="AD";
					cmbSecim.ValueMember="ID";
				}
				if(cmbCategory.SelectedIndex==6)
				{
					cmbSecim.DataSource=null;
					cmbSecim.DataSource = Veri.dSet.Tables["stokMarka"];
					cmbSecim.DisplayMember="AD";
					cmbSecim.ValueMember="ID";
				}
                cmbSecim.Focus();
            }
		}

        private void btnListele_Click(object sender, EventArgs e)
        {
            Listele();
        }
        private void Listele()
        {
            // Only the first listing fills in the default, so a value the caller set beforehand is
            // kept.
            if (listeFiyatId == 0)
            { listeFiyatId = Veri.kullaniciFiyatAd; }
            // Clearing the return value here means a new search drops any earlier pick.
            Veri.btnEkleDeger = "";
            String Sart = Sart_Getir();
            DataTable DT = new DataTable();
            // The number of rows is capped by Veri.kayitSayisi.
            String strSQL="SELECT Top("+Veri.kayitSayisi+") S.ID,S.KOD,S.AD";
            if (AlisGorur)
            { strSQL += ",S.SON_ALIS_FIYAT"; }
            else
            { strSQL += ",CAST(0 AS numeric(18,8)) SON_ALIS_FIYAT"; }
            // The price prefers the chosen list (FP), then the default list (FV), then 0. For
            // example, with no FP row and an FV of 12.5 the result is 12.5. Both joins go through
            // the item's default unit (VARSAYILAN=1).
            strSQL += ",COALESCE(FP.FIYAT,FV.FIYAT,0) FIYAT";
            strSQL += " FROM stok S LEFT JOIN stokStokBirim SSB ON SSB.STOK=S.ID AND SSB.VARSAYILAN=1";
            strSQL += " LEFT JOIN stokStokBirimFiyat FV ON FV.STOK_STOK_BIRIM=SSB.ID AND FV.STOK_FIYAT_AD=" + Veri.varsayilanFiyatAd;
            strSQL += " LEFT JOIN stokStokBirimFiyat FP ON FP.STOK_STOK_BIRIM=SSB.ID AND FP.STOK_FIYAT_AD=" + listeFiyatId;
            // A non-empty Sart always starts with " AND", so it extends this condition, and an
            // empty one adds no filter.
            strSQL += " WHERE S.ID<>0" + Sart;
            Veri.VTC.tabloDoldur(ref DT, strSQL);
            // Rows are cleared even when the query returns nothing, so an empty result empties the
            // grid.
            tbStok.Rows.Clear();
            if (DT != null && DT.Rows.Count > 0)
            {
                // SEC is added so that DT's columns match tbStok before Load merges the rows.
                DataColumn dCol = new DataColumn("SEC", System.Type.GetType("System.Boolean")); dCol.DefaultValue = false; DT.Columns.Add(dCol);   
                DataTableReader DTR = new DataTableReader(DT); tbStok.Load(DTR);
            }
            if (tbStok.Rows.Count > 0)
            { gridStok.Select(0); }
            cmbSecim.Focus();
        }
        private String Sart_Getir()
        {
            // Returns a SQL fragment beginning with " AND", or an empty string. A text category
            // with blank text returns no filter.
            if (cmbCategory.SelectedIndex <= 3 & cmbSecim.Text.Trim() == "")
            { return ""; }
            else if (cmbCategory.SelectedIndex <= 3 & cmbSecim.Text.Trim() != "")
            {
                // Single quotes are doubled so the text stays inside the SQL string literal.
                String aranan = cmbSecim.Text.Trim().Replace("'", "''").ToUpper().Replace("İ", "I").Replace("Ş", "S").Replace("Ğ", "G").Replace("Ü", "U").Replace("Ö", "O").Replace("Ç", "C");
                // The column is uppercased and İ, Ş, Ğ, Ü, Ö, Ç are replaced with I, S, G, U, O, C
                // before LIKE, and the search text is folded the same way.
                String kodKolon = "REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(S.KOD),'İ','I'),'Ş','S'),'Ğ','G'),'Ü','U'),'Ö','O'),'Ç','C')";
                String adKolon = "REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(S.AD),'İ','I'),'Ş','S'),'Ğ','G'),'Ü','U'),'Ö','O'),'Ç','C')";
                if (cmbCategory.SelectedIndex == 0)
                {
                    // Genel matches a substring of the code or the name, or an exact barcode on
                    // any unit of the item.
                    return " AND (" + kodKolon + " LIKE '" + "%" + aranan + "%" + "' OR " + adKolon + " LIKE '" + "%" + aranan + "%" + "' OR S.ID IN (SELECT TOP(1) SSB.STOK FROM stokStokBirim SSB INNER JOIN stokBarkod SB ON SB.STOK_STOK_BIRIM=SSB.ID WHERE SB.BARKOD='" + aranan + "'))";
                }
                if (cmbCategory.SelectedIndex == 1)
                {
                    return " AND (S.ID IN (SELECT TOP(1) SSB.STOK FROM stokStokBirim SSB INNER JOIN stokBarkod SB ON SB.STOK_STOK_BIRIM=SSB.ID WHERE SB.BARKOD='" + aranan + "'))";
                }
                if (cmbCategory.SelectedIndex == 2)
                {
                    return " AND (" + kodKolon + " LIKE '" + "%" + aranan + "%" + "' )";
                }
                if (cmbCategory.SelectedIndex == 3)
                {
                    return " AND (" + adKolon + " LIKE '" + "%" + aranan + "%" + "' )";
                }
                return "";
            }
            else if (cmbCategory.SelectedIndex > 3 && cmbSecim.SelectedValue!=null)
            {
                // int.Parse throws if SelectedValue is not integer text. With nothing selected
                // this branch is skipped and "" is returned.
                int intGelenKriter = int.Parse(cmbSecim.SelectedValue.ToString());
                if (cmbCategory.SelectedIndex == 4)
                {
                    return " AND S.STOK_CINSI=" + intGelenKriter;
                }
                if (cmbCategory.SelectedIndex == 5)
                {
                    return " AND S.STOK_GRUP=" + intGelenKriter;
                }
                if (cmbCategory.SelectedIndex == 6)
                {
                    return " AND S.STOK_MARKA=" + intGelenKriter;
                }
                return "";
            }
            return "";
        }
        private void button1_Click(object sender, System.EventArgs e)
        {
        }

        private void NStok_Activated(object sender, EventArgs e)
        {
            cmbSecim.Focus();
        }

        private void NStok_Load(object sender, EventArgs e)
        {

        }

        private void cmbSecim_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter lists unless the typed text is exactly "stokListe", and Handled stops the key
            // from reaching the box.
            if (e.KeyChar == '\r' && cmbSecim.Text.Trim() != "stokListe")
            {
                e.Handled = true;
                Listele();
            }
        }

        private void btnKly_Click(object sender, EventArgs e)
        {
            // An enabled panel is turned off and the method returns. Otherwise the panel is turned
            // on and focus goes back to the search box.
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
            this.Close();
        }

        /// <summary>
        /// Any change of keyboard state returns focus to the search box.
        /// </summary>
        private void ınputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            cmbSecim.Focus();
        }

        private void btnEkle_Click(object sender, EventArgs e)
        {
            // CurrentRowIndex is used as a direct index into tbStok.Rows. With an empty table
            // nothing is returned and the form stays open.
            if (tbStok.Rows.Count > 0 && gridStok.CurrentRowIndex >= 0)
            {
                Veri.btnEkleDeger = tbStok.Rows[gridStok.CurrentRowIndex]["ID"].ToString();
                this.Close();
            }
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Docks the search panel to the top, the button bar to the bottom and the grid to fill the
		/// rest, then wires the event handlers above.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.gridStok = new System.Windows.Forms.DataGrid();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.cmbSecim = new System.Windows.Forms.ComboBox();
            this.btnListele = new System.Windows.Forms.Button();
            this.dataTable1 = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbAciklama = new System.Windows.Forms.Label();
            this.btnEkle = new System.Windows.Forms.Button();
            this.btnKly = new System.Windows.Forms.Button();
            this.btnKapat = new System.Windows.Forms.Button();
            this.ınputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridStok
            // 
            this.gridStok.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.gridStok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridStok.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.gridStok.Location = new System.Drawing.Point(0, 56);
            this.gridStok.Name = "gridStok";
            this.gridStok.RowHeadersVisible = false;
            this.gridStok.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.gridStok.Size = new System.Drawing.Size(638, 367);
            this.gridStok.TabIndex = 3;
            // 
            // cmbCategory
            // 
            this.cmbCategory.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbCategory.Location = new System.Drawing.Point(3, 30);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(62, 21);
            this.cmbCategory.TabIndex = 0;
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // cmbSecim
            // 
            this.cmbSecim.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSecim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbSecim.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbSecim.Location = new System.Drawing.Point(66, 30);
            this.cmbSecim.Name = "cmbSecim";
            this.cmbSecim.Size = new System.Drawing.Size(514, 21);
            this.cmbSecim.TabIndex = 1;
            this.cmbSecim.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbSecim_KeyPress);
            // 
            // btnListele
            // 
            this.btnListele.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnListele.BackColor = System.Drawing.Color.White;
            this.btnListele.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnListele.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnListele.Location = new System.Drawing.Point(581, 30);
            this.btnListele.Name = "btnListele";
            this.btnListele.Size = new System.Drawing.Size(54, 21);
            this.btnListele.TabIndex = 2;
            this.btnListele.Text = "Listele";
            this.btnListele.Click += new System.EventHandler(this.btnListele_Click);
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2});
            this.dataTable1.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "ID"}, true)});
            this.dataTable1.DisplayExpression = "";
            this.dataTable1.Prefix = "";
            this.dataTable1.PrimaryKey = new System.Data.DataColumn[] {
        this.dataColumn1};
            this.dataTable1.TableName = "STOK";
            // 
            // dataColumn1
            // 
            this.dataColumn1.AllowDBNull = false;
            this.dataColumn1.Caption = "StokNo";
            this.dataColumn1.ColumnMapping = System.Data.MappingType.Element;
            this.dataColumn1.ColumnName = "ID";
            this.dataColumn1.DataType = typeof(int);
            this.dataColumn1.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
            this.dataColumn1.Expression = "";
            this.dataColumn1.Prefix = "";
            // 
            // dataColumn2
            // 
            this.dataColumn2.Caption = "Stok Kodu";
            this.dataColumn2.ColumnMapping = System.Data.MappingType.Element;
            this.dataColumn2.ColumnName = "KOD";
            this.dataColumn2.DataType = typeof(string);
            this.dataColumn2.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
            this.dataColumn2.Expression = "";
            this.dataColumn2.Prefix = "";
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
            this.lbAciklama.Size = new System.Drawing.Size(489, 32);
            this.lbAciklama.Text = "Açıklama";
            // 
            // btnEkle
            // 
            this.btnEkle.BackColor = System.Drawing.Color.White;
            this.btnEkle.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnEkle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnEkle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnEkle.Location = new System.Drawing.Point(489, 0);
            this.btnEkle.Name = "btnEkle";
            this.btnEkle.Size = new System.Drawing.Size(45, 32);
            this.btnEkle.TabIndex = 2;
            this.btnEkle.Text = "Ekle";
            this.btnEkle.Click += new System.EventHandler(this.btnEkle_Click);
            // 
            // btnKly
            // 
            this.btnKly.BackColor = System.Drawing.Color.White;
            this.btnKly.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnKly.Location = new System.Drawing.Point(534, 0);
            this.btnKly.Name = "btnKly";
            this.btnKly.Size = new System.Drawing.Size(52, 32);
            this.btnKly.TabIndex = 1;
            this.btnKly.Text = "Klavye";
            this.btnKly.Click += new System.EventHandler(this.btnKly_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.BackColor = System.Drawing.Color.White;
            this.btnKapat.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKapat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKapat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnKapat.Location = new System.Drawing.Point(586, 0);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(52, 32);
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
            this.panel2.Controls.Add(this.cmbCategory);
            this.panel2.Controls.Add(this.cmbSecim);
            this.panel2.Controls.Add(this.btnListele);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(638, 56);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Stok Liste";
            // 
            // NStok
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.gridStok);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.Name = "NStok";
            this.Text = "Stok Liste";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.NStok_Load);
            this.Activated += new System.EventHandler(this.NStok_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		
		#endregion
	}
}
