/*
 * Lists stock documents (fis), counts (sayim) and location requests (lokasyonTalep) from three
 * tables in one grid, filtered by document type, a date range and sent status, and lets the user
 * open, check, delete or send them. baslangic fills the type and status combos, sets the start
 * date to the oldest unsent document and gives tbListe an empty schema. listele then clears and
 * refills that same table, tagging each row with Cins (S, F or L) and fisTuru. The menu handlers
 * read id and Cins from the grid's current row to choose the editor form, the delete statements or
 * the send method. Before any send, yeniStokGonder swaps negative stock ids for the ids returned
 * by YENI_STOK_KARTI, so the details that are sent carry those ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;


namespace ObtaRio
{
    /// <summary>
    /// Every action on this form works from the rows of tbListe rather than from the grid cells.
    /// </summary>
    public class NListe : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Microsoft.WindowsCE.Forms.InputPanel ınputPanel1;
        private Label label1;
        private Label label2;
        private ComboBox cmbIslem;
        private DateTimePicker LTarih1;
        private DateTimePicker LTarih2;
        private DataGrid gridListe;
        private Panel panel1;

        private Button btnListe;
        private Button btnKly;
        private Button btnKapat;
        private ContextMenu cMenu;
        private MenuItem menuDuzenle;
        private MenuItem menuSil;
        private MenuItem menuItem4;
        private MenuItem menuGonder;
        /// <summary>
        /// This is the grid source for the whole life of the form. listele clears and reloads its
        /// rows instead of replacing it, so the grid binding and the table style mapped to the name
        /// Liste keep working.
        /// </summary>
        private DataTable tbListe = new DataTable();
        private ComboBox cmbGonderim;
        private MenuItem menuTumGonder;
        private Panel panel2;
        private Button btnMenu;
        private Panel panel3;
        private MenuItem menuGonderilmisSil;
        private MenuItem menuItem1;
        private MenuItem menuItem2;

        /// <summary>
        /// Order matters: the controls must exist before baslangic binds the combos and the grid.
        /// panel3, a top strip, is hidden when Veri.OsName is WinCE.
        /// </summary>
        public NListe()
        {
            InitializeComponent();
            if (Veri.OsName == "WinCE")                
                panel3.Visible = false;
            
            gridSet gst = new gridSet();
            gst.butonSetEt(this);

            baslangic();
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
        /// The grid fills the space between the filter panel at the top and the button bar at the
        /// bottom. cMenu is both the grid's context menu and the menu btnMenu shows, and a tap on
        /// the form itself also runs btnKapat_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbIslem = new System.Windows.Forms.ComboBox();
            this.LTarih1 = new System.Windows.Forms.DateTimePicker();
            this.LTarih2 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.gridListe = new System.Windows.Forms.DataGrid();
            this.cMenu = new System.Windows.Forms.ContextMenu();
            this.menuDuzenle = new System.Windows.Forms.MenuItem();
            this.menuSil = new System.Windows.Forms.MenuItem();
            this.menuGonderilmisSil = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuGonder = new System.Windows.Forms.MenuItem();
            this.menuTumGonder = new System.Windows.Forms.MenuItem();
            this.btnListe = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnMenu = new System.Windows.Forms.Button();
            this.btnKly = new System.Windows.Forms.Button();
            this.btnKapat = new System.Windows.Forms.Button();
            this.ınputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.cmbGonderim = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.LightCyan;
            this.label1.Location = new System.Drawing.Point(8, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 18);
            this.label1.Text = "İşlem";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbIslem
            // 
            this.cmbIslem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbIslem.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cmbIslem.Location = new System.Drawing.Point(48, 1);
            this.cmbIslem.Name = "cmbIslem";
            this.cmbIslem.Size = new System.Drawing.Size(499, 19);
            this.cmbIslem.TabIndex = 1;
            this.cmbIslem.SelectedIndexChanged += new System.EventHandler(this.cmbIslem_SelectedIndexChanged);
            // 
            // LTarih1
            // 
            this.LTarih1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LTarih1.CustomFormat = "dd.MM.yyyy";
            this.LTarih1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.LTarih1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.LTarih1.Location = new System.Drawing.Point(48, 22);
            this.LTarih1.Name = "LTarih1";
            this.LTarih1.ShowUpDown = true;
            this.LTarih1.Size = new System.Drawing.Size(499, 20);
            this.LTarih1.TabIndex = 2;
            // 
            // LTarih2
            // 
            this.LTarih2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LTarih2.CustomFormat = "dd.MM.yyyy";
            this.LTarih2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.LTarih2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.LTarih2.Location = new System.Drawing.Point(549, 22);
            this.LTarih2.Name = "LTarih2";
            this.LTarih2.ShowUpDown = true;
            this.LTarih2.Size = new System.Drawing.Size(86, 20);
            this.LTarih2.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label2.ForeColor = System.Drawing.Color.LightCyan;
            this.label2.Location = new System.Drawing.Point(8, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 18);
            this.label2.Text = "Tarih";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gridListe
            // 
            this.gridListe.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridListe.ContextMenu = this.cMenu;
            this.gridListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridListe.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.gridListe.Location = new System.Drawing.Point(0, 73);
            this.gridListe.Name = "gridListe";
            this.gridListe.RowHeadersVisible = false;
            this.gridListe.Size = new System.Drawing.Size(638, 350);
            this.gridListe.TabIndex = 6;
            // 
            // cMenu
            // 
            this.cMenu.MenuItems.Add(this.menuDuzenle);
            this.cMenu.MenuItems.Add(this.menuSil);
            this.cMenu.MenuItems.Add(this.menuGonderilmisSil);
            this.cMenu.MenuItems.Add(this.menuItem4);
            this.cMenu.MenuItems.Add(this.menuGonder);
            this.cMenu.MenuItems.Add(this.menuTumGonder);
            this.cMenu.MenuItems.Add(this.menuItem1);
            this.cMenu.MenuItems.Add(this.menuItem2);
            // 
            // menuDuzenle
            // 
            this.menuDuzenle.Text = "Düzenle";
            this.menuDuzenle.Click += new System.EventHandler(this.menuDuzenle_Click);
            // 
            // menuSil
            // 
            this.menuSil.Text = "Sil";
            this.menuSil.Click += new System.EventHandler(this.menuSil_Click);
            // 
            // menuGonderilmisSil
            // 
            this.menuGonderilmisSil.Text = "Gönderilenleri Sil";
            this.menuGonderilmisSil.Click += new System.EventHandler(this.menuGonderilmisSil_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // menuGonder
            // 
            this.menuGonder.Text = "Gönder";
            this.menuGonder.Click += new System.EventHandler(this.menuGonder_Click);
            // 
            // menuTumGonder
            // 
            this.menuTumGonder.Text = "Tümünü Gönder";
            this.menuTumGonder.Click += new System.EventHandler(this.menuTumGonder_Click);
            // 
            // btnListe
            // 
            this.btnListe.BackColor = System.Drawing.Color.White;
            this.btnListe.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnListe.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnListe.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnListe.Location = new System.Drawing.Point(478, 0);
            this.btnListe.Name = "btnListe";
            this.btnListe.Size = new System.Drawing.Size(60, 32);
            this.btnListe.TabIndex = 7;
            this.btnListe.Text = "Listele";
            this.btnListe.Click += new System.EventHandler(this.btnListe_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DimGray;
            this.panel1.Controls.Add(this.btnMenu);
            this.panel1.Controls.Add(this.btnListe);
            this.panel1.Controls.Add(this.btnKly);
            this.panel1.Controls.Add(this.btnKapat);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 423);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(638, 32);
            // 
            // btnMenu
            // 
            this.btnMenu.BackColor = System.Drawing.Color.White;
            this.btnMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMenu.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnMenu.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnMenu.Location = new System.Drawing.Point(0, 0);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(51, 32);
            this.btnMenu.TabIndex = 8;
            this.btnMenu.Text = "Menü";
            this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // btnKly
            // 
            this.btnKly.BackColor = System.Drawing.Color.White;
            this.btnKly.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKly.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnKly.Location = new System.Drawing.Point(538, 0);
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
            this.btnKapat.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnKapat.Location = new System.Drawing.Point(590, 0);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(48, 32);
            this.btnKapat.TabIndex = 0;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // cmbGonderim
            // 
            this.cmbGonderim.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbGonderim.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cmbGonderim.Location = new System.Drawing.Point(549, 1);
            this.cmbGonderim.Name = "cmbGonderim";
            this.cmbGonderim.Size = new System.Drawing.Size(86, 19);
            this.cmbGonderim.TabIndex = 9;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.SteelBlue;
            this.panel2.Controls.Add(this.cmbGonderim);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.cmbIslem);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.LTarih2);
            this.panel2.Controls.Add(this.LTarih1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(638, 46);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.SteelBlue;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(638, 27);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Kontrol Et";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // NListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.gridListe);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NListe";
            this.Text = "İşlemler";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Click += new System.EventHandler(this.btnKapat_Click);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        private void baslangic()
        {
            // Clone copies the fisTuru schema but no rows, so the combo gets its own table and the
            // shared table in Veri.dSet is left untouched.
            System.Data.DataTable tbFisTurGrup = Veri.dSet.Tables["fisTuru"].Clone();

            kullanilmisFisTuruTabloYap(ref tbFisTurGrup);


            cmbIslem.DataSource = tbFisTurGrup;
            cmbIslem.DisplayMember = "AD";
            cmbIslem.ValueMember = "ID";
            // Selects the all-types row. listele treats index 0 as all types, so that row must
            // stay first.
            cmbIslem.SelectedValue = (long)0;

            // listele reads these by index: 0 adds gonderildi=0, 1 adds gonderildi=1, and 2 adds
            // no status filter.
            cmbGonderim.Items.Add("Gönderilecek");
            cmbGonderim.Items.Add("Gönderilmiş");
            cmbGonderim.Items.Add("Tümü");
            cmbGonderim.SelectedIndex = 0;

            // The start date becomes the earliest of today and the oldest unsent date in fis,
            // sayim and lokasyonTalep, so the first listing covers every pending document. Date
            // drops the time part, so the comparison is by day.
            DateTime tar = DateTime.Now.Date;
            DateTime tempTar;
            tempTar = Veri.VTC.sqlDateTime("SELECT MIN(fisTarihi) FROM fis Where gonderildi=0", DateTime.Now).Date;
            if (tempTar < tar)
                tar = tempTar;
            tempTar = Veri.VTC.sqlDateTime("SELECT MIN(tarih) FROM sayim Where gonderildi=0", DateTime.Now).Date;
            if (tempTar < tar)
                tar = tempTar;
            tempTar = Veri.VTC.sqlDateTime("SELECT MIN(tarih) FROM lokasyonTalep Where gonderildi=0", DateTime.Now).Date;
            if (tempTar < tar)
                tar = tempTar;


            LTarih1.Value = tar;
            LTarih2.Value = DateTime.Now.Date;

            // Where 1=0 returns no rows, only the five-column schema. listele later loads rows
            // that also carry gonderildi, Cins and fisTuru, and DataTable.Load adds those columns
            // to the table.
            Veri.VTC.tabloDoldur(ref tbListe, "SELECT S.id,S.tarih Tarih,'Sayım' Islem,Cast(0 as numeric(18,8)) Tutar,L.AD IslemYeri FROM sayim S Inner Join Lokasyon L ON L.ID=S.lokasyon Where 1=0");
            // This must match the table style MappingName Liste, or the grid does not apply the
            // style.
            tbListe.TableName = "Liste";

            gridSet gst = new gridSet();
            gst.formGorunumYukle(this);

            // The built-in columns are used only when formGorunumYukle left the grid without any
            // table style.
            if (gridListe.TableStyles.Count == 0)
                varsayilanGorunum();

            gridListe.DataSource = tbListe;
        }

        private void kullanilmisFisTuruTabloYap(ref DataTable tbFisTur)
        {
            // Starts from the fis types actually used. 17 is the fisTuru that listele gives count
            // rows and 1000 the one it gives location requests, so both are always offered even
            // without matching fis rows.
            string fisTuru = Veri.VTC.sqlStringList("select distinct fisTuru From Fis", "0");

            fisTuru += ",17";
            fisTuru += ",1000"; // Lokasyon Talebi 

            // This row is added before the merge, so the all-types row with ID 0 sits at index 0.
            DataRow drTum = tbFisTur.NewRow();
            drTum["ID"] = 0;
            drTum["AD"] = " Tüm İşlemler";

            tbFisTur.Rows.Add(drTum);

            // TrimStart drops a leading comma, so a used list of 1,13 plus the two appended ids
            // gives ID IN (1,13,17,1000). Only ids present in the shared fisTuru table reach the
            // combo.
            DataRow[] dr = Veri.dSet.Tables["fisTuru"].Select("ID IN (" + fisTuru.TrimStart(',') + ")");
            // Guards CopyToDataTable, which throws on an empty row array.
            if (dr.Length > 0)
                tbFisTur.Merge(dr.CopyToDataTable());
        }

        private void varsayilanGorunum()
        {
            // Default column layout, built only when no view was loaded. It is then handed to
            // formGorunumKaydet.
            System.Windows.Forms.DataGridTableStyle cts = new System.Windows.Forms.DataGridTableStyle();
            cts.MappingName = "Liste";

            System.Windows.Forms.DataGridTextBoxColumn Islem = new System.Windows.Forms.DataGridTextBoxColumn();
            Islem.Format = "";
            Islem.HeaderText = "İşlem";
            Islem.MappingName = "Islem";
            Islem.Width = 80;
            cts.GridColumnStyles.Add(Islem);

            System.Windows.Forms.DataGridTextBoxColumn Tarih = new System.Windows.Forms.DataGridTextBoxColumn();
            // Shows the date down to the minute. Tutar below uses n, the numeric format with group
            // separators.
            Tarih.Format = "dd.MM.yyyy HH:mm";
            Tarih.HeaderText = "Tarih";
            Tarih.MappingName = "Tarih";
            Tarih.Width = 180;
            cts.GridColumnStyles.Add(Tarih);

            System.Windows.Forms.DataGridTextBoxColumn Tutar = new System.Windows.Forms.DataGridTextBoxColumn();
            Tutar.Format = "n";
            Tutar.HeaderText = "Tutar";
            Tutar.MappingName = "Tutar";
            Tutar.Width = 70;
            cts.GridColumnStyles.Add(Tutar);

            System.Windows.Forms.DataGridTextBoxColumn IslemYeri = new System.Windows.Forms.DataGridTextBoxColumn();
            IslemYeri.Format = "";
            IslemYeri.HeaderText = "Yer";
            IslemYeri.MappingName = "IslemYeri";
            IslemYeri.Width = 120;
            cts.GridColumnStyles.Add(IslemYeri);

            System.Windows.Forms.DataGridTextBoxColumn Gonderim = new System.Windows.Forms.DataGridTextBoxColumn();
            Gonderim.Format = "";
            Gonderim.HeaderText = "Gön";
            Gonderim.MappingName = "gonderildi";
            Gonderim.Width = 40;
            cts.GridColumnStyles.Add(Gonderim);

            gridListe.TableStyles.Add(cts);

            gridSet gst = new gridSet();
            gst.formGorunumKaydet(this);
        }

        private void btnKly_Click(object sender, EventArgs e)
        {
            // Toggles the on-screen keyboard: a second tap hides it.
            if (ınputPanel1.Enabled)
            {
                ınputPanel1.Enabled = false;
                return;
            }
            ınputPanel1.Enabled = true;
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnListe_Click(object sender, EventArgs e)
        {
            listele();
        }

        private void cmbIslem_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds one SELECT per source, each with the same columns: id, Tarih, Islem, Tutar,
        /// IslemYeri, gonderildi, Cins and fisTuru. Index 0 unions all three sources. Otherwise the
        /// combo text Sayım or LokTalep picks counts or location requests, and any other type
        /// filters fis by its fisTuru id.
        /// </summary>
        private void listele()
        {
            string sql = "";
            // İlki Gösterilebilen Tüm İşlemler (Envanter,StokHareket,LokasyonTalep)
            if (cmbIslem.SelectedIndex == 0)
            {
                //ENVANTER
                sql = "SELECT S.id,S.tarih Tarih,'Sayım' Islem,Cast(0 as numeric(18,8)) Tutar,L.AD IslemYeri,S.gonderildi";
                // 17 and 1000 are the same ids kullanilmisFisTuruTabloYap adds to the combo.
                // BelgeAc does not act on them for S and L rows.
                sql += ", 'S' Cins, 17 fisTuru";
                sql += " FROM sayim S Inner Join lokasyon L ON L.ID=S.lokasyon ";
                // Dates are written as yyyy-MM-dd strings. The upper bound appends 23:59, so the
                // end day is included up to that minute.
                sql += " Where S.tarih>='" + LTarih1.Value.ToString("yyyy-MM-dd") + "'";
                sql += " And S.tarih<='" + LTarih2.Value.ToString("yyyy-MM-dd") + " 23:59'";
                if (cmbGonderim.SelectedIndex == 0)//Gönderilecek
                    sql += " AND S.gonderildi=0";
                if (cmbGonderim.SelectedIndex == 1)//Gönderilmiş
                    sql += " AND S.gonderildi=1";

                // Union merges rows of the same shape. Every row carries its id and Cins, so rows
                // from different sources stay distinct.
                sql += " Union ";

                //STOKHAREKET
                sql += " SELECT F.id,F.fistarihi Tarih,Coalesce(replace(T.AD,' ',''),'Diğer') Islem,F.genelToplam Tutar,Case when F.fisTuru=1 Then C.AD When F.fisTuru=13 Then L.AD Else '' END IslemYeri,F.gonderildi";
                sql += ", 'F' Cins, F.fisTuru ";
                // The inner joins drop fis rows without a matching cari or fisTuru row. The left
                // join keeps rows without a counter location.
                sql += " FROM fis F Inner Join cari C ON C.ID=F.cari Left Join Lokasyon L on L.ID=F.karsiLokasyon ";
                sql += " Inner Join fisTuru T ON T.ID=F.fisTuru";
                sql += " Where F.fisTarihi>='" + LTarih1.Value.ToString("yyyy-MM-dd") + "'";
                sql += " And F.fisTarihi<='" + LTarih2.Value.ToString("yyyy-MM-dd") + " 23:59'";
                if (cmbGonderim.SelectedIndex == 0)//Gönderilecek
                    sql += " AND F.gonderildi=0";
                if (cmbGonderim.SelectedIndex == 1)//Gönderilmiş
                    sql += " AND F.gonderildi=1";

                sql += " Union ";

                //LOKASYONTALEP
                sql += " SELECT F.id,F.tarih Tarih,'LokTalep' Islem,0 Tutar,L.AD IslemYeri,F.gonderildi ";
                sql += " ,'L' Cins , 1000 fisTuru ";
                // The left join keeps requests whose location row is missing; their IslemYeri is
                // null.
                sql += " FROM lokasyonTalep F Left Join Lokasyon L on L.ID=F.hangiLokasyon ";
                sql += " Where F.tarih>='" + LTarih1.Value.ToString("yyyy-MM-dd") + "'";
                sql += " And F.tarih<='" + LTarih2.Value.ToString("yyyy-MM-dd") + " 23:59'";
                if (cmbGonderim.SelectedIndex == 0)//Gönderilecek
                    sql += " AND F.gonderildi=0";
                if (cmbGonderim.SelectedIndex == 1)//Gönderilmiş
                    sql += " AND F.gonderildi=1";

                // The rows are cleared before the query, so a query with no result leaves an empty
                // list rather than the old rows.
                tbListe.Rows.Clear();

                DataTable tempTbListe = new DataTable();
                Veri.VTC.tabloDoldur(ref tempTbListe, sql);
                if (tempTbListe != null && tempTbListe.Rows.Count > 0)
                {
                    // Loads through a reader into the bound table instead of assigning
                    // tempTbListe. This keeps the binding and adds any columns tbListe lacks.
                    DataTableReader dr = new DataTableReader(tempTbListe);
                    tbListe.Load(dr);
                }
            }

            //Envanter Seçili
            if (cmbIslem.SelectedIndex > 0 && cmbIslem.Text.Equals("Sayım"))
            {
                // The branch is chosen by display text, so it depends on the fisTuru name being
                // exactly Sayım. The same holds for Lokasyon Talep below.
                sql = "SELECT S.id,S.tarih Tarih,'Sayım' Islem,Cast(0 as numeric(18,8)) Tutar,L.AD IslemYeri,S.gonderildi";
                sql += ", 'S' Cins, 17 fisTuru";
                sql += " FROM sayim S Inner Join lokasyon L ON L.ID=S.lokasyon ";
                sql += " Where S.tarih>='" + LTarih1.Value.ToString("yyyy-MM-dd") + "'";
                sql += " And S.tarih<='" + LTarih2.Value.ToString("yyyy-MM-dd") + " 23:59'";
                if (cmbGonderim.SelectedIndex == 0)//Gönderilecek
                    sql += " AND S.gonderildi=0";
                if (cmbGonderim.SelectedIndex == 1)//Gönderilmiş
                    sql += " AND S.gonderildi=1";

                tbListe.Rows.Clear();

                DataTable tempTbListe = new DataTable();
                Veri.VTC.tabloDoldur(ref tempTbListe, sql);
                if (tempTbListe != null && tempTbListe.Rows.Count > 0)
                {
                    DataTableReader dr = new DataTableReader(tempTbListe);
                    tbListe.Load(dr);
                }
                return;
            }

            //Tüm Lokasyon Talepler Seçili
            if (cmbIslem.SelectedIndex > 0 && cmbIslem.Text.Equals("Lokasyon Talep"))
            {
                //Lokasyon Talep
                sql += " SELECT F.id,F.tarih Tarih,'LokTalep' Islem,0 Tutar,L.AD IslemYeri,F.gonderildi";
                // sql is still empty on this path, so the += chain builds a complete statement. It
                // has the same columns as the union branch, so tbListe keeps one shape whatever
                // the filter.
                sql += " ,'L' Cins, 1000 fisTuru ";
                sql += " FROM lokasyonTalep F Left Join Lokasyon L on L.ID=F.hangiLokasyon ";
                sql += " Where F.tarih>='" + LTarih1.Value.ToString("yyyy-MM-dd") + "'";
                sql += " And F.tarih<='" + LTarih2.Value.ToString("yyyy-MM-dd") + " 23:59'";
                if (cmbGonderim.SelectedIndex == 0)//Gönderilecek
                    sql += " AND F.gonderildi=0";
                if (cmbGonderim.SelectedIndex == 1)//Gönderilmiş
                    sql += " AND F.gonderildi=1";

                tbListe.Rows.Clear();

                DataTable tempTbListe = new DataTable();
                Veri.VTC.tabloDoldur(ref tempTbListe, sql);
                if (tempTbListe != null && tempTbListe.Rows.Count > 0)
                {
                    DataTableReader dr = new DataTableReader(tempTbListe);
                    tbListe.Load(dr);
                }
                return;
            }
            //Tüm Stok Hareketler Seçili
            if (cmbIslem.SelectedIndex > 0)
            {
                // Any other selected type is a fis type. SelectedValue is its fisTuru ID and
                // narrows the fis rows to that type.
                sql = " SELECT F.id,F.fistarihi Tarih,Coalesce(replace(T.AD,' ',''),'Diğer') Islem,F.genelToplam Tutar,Case when F.fisTuru=1 Then C.AD When F.fisTuru=13 Then L.AD Else '' END IslemYeri,F.gonderildi";
                sql += ", 'F' Cins, F.fisTuru";
                sql += " FROM fis F Inner Join cari C ON C.ID=F.cari Left Join Lokasyon L on L.ID=F.karsiLokasyon ";
                sql += " Inner Join fisTuru T ON T.ID=F.fisTuru";
                sql += " Where F.fisTarihi>='" + LTarih1.Value.ToString("yyyy-MM-dd") + "'";
                sql += " And F.fisTarihi<='" + LTarih2.Value.ToString("yyyy-MM-dd") + " 23:59'";
                sql += " And F.fisTuru=" + cmbIslem.SelectedValue.ToString();
                if (cmbGonderim.SelectedIndex == 0)//Gönderilecek
                    sql += " AND F.gonderildi=0";
                if (cmbGonderim.SelectedIndex == 1)//Gönderilmiş
                    sql += " AND F.gonderildi=1";

                tbListe.Rows.Clear();

                DataTable tempTbListe = new DataTable();
                Veri.VTC.tabloDoldur(ref tempTbListe, sql);
                if (tempTbListe != null && tempTbListe.Rows.Count > 0)
                {
                    DataTableReader dr = new DataTableReader(tempTbListe);
                    tbListe.Load(dr);
                }
            }
        }


        /// <summary>
        /// Opens the current row with Veri.stokKontrol cleared, unlike Kontrol Et, which sets it.
        /// CurrentRowIndex is -1 when no row is selected.
        /// </summary>
        private void menuDuzenle_Click(object sender, EventArgs e)
        {
            if (gridListe.CurrentRowIndex > -1)
            {
                Veri.stokKontrol = false;
                // The grid row index is used directly as the tbListe index, because the grid is
                // bound to that table.
                DataRow row = tbListe.Rows[gridListe.CurrentRowIndex];
                BelgeAc(row);
            }
        }

        /// <summary>
        /// Chooses the form by Cins and, for fis rows, by fisTuru: 13 opens NLokasyonSevk and every
        /// other type opens NFis. Rows with a non-positive id open nothing. Each form is shown
        /// modally, so the call returns only after it closes.
        /// </summary>
        private void BelgeAc(DataRow rwFis)
        {
            // Parses id and fisTuru from their text. Every listed row carries both, since every
            // listele query selects them.
            int Id = Int32.Parse(rwFis["id"].ToString());
            string Tip = rwFis["Cins"].ToString();
            int fisTuru = Int32.Parse(rwFis["fisTuru"].ToString());

            if (Tip == "S" && Id > 0)
            {
                NSayim frm = new NSayim(Id);
                frm.ShowDialog();
            }
            if (Tip == "L" && Id > 0)
            {
                NLokasyonTalep frm = new NLokasyonTalep(Id);
                frm.ShowDialog();
            }
            if (Tip == "F" && Id > 0 && fisTuru == 13)
            {
                NLokasyonSevk frm = new NLokasyonSevk(Id, fisTuru);
                frm.ShowDialog();
            }
            if (Tip == "F" && Id > 0 && fisTuru != 13)
            {
                NFis frm = new NFis(Id, fisTuru);
                frm.ShowDialog();
            }
        }

        private void menuSil_Click(object sender, EventArgs e)
        {
            if (gridListe.CurrentRowIndex > -1)
            {
                // Button2 makes No the default answer.
                DialogResult rslt = MessageBox.Show("Seçili Belge Silinsinmi?", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                if (rslt == DialogResult.No)
                    return;

                DataRow rwFis = tbListe.Rows[gridListe.CurrentRowIndex];

                int Id = Int32.Parse(rwFis["id"].ToString());
                string Tip = rwFis["Cins"].ToString();
                BelgeSil(Tip,Id);

                // Removing the row from tbListe updates the grid without running the query again.
                tbListe.Rows.Remove(rwFis);
            }
        }

        /// <summary>
        /// Deletes the detail rows before the header for each type. &amp;&amp; skips the header
        /// delete when the detail delete fails, and the message appears only when both succeed. Any
        /// other Tip deletes nothing.
        /// </summary>
        private void BelgeSil(string Tip, int Id)
        {
            if (Tip == "S")
            {
                if (Veri.VTC.sqlCalistir("DELETE FROM sayimDetay Where sayim=" + Id)
                    && Veri.VTC.sqlCalistir("DELETE FROM sayim Where id=" + Id))
                    MessageBox.Show("Belge Silindi..");
            }

            if (Tip == "F")
            {
                if (Veri.VTC.sqlCalistir("DELETE FROM fisDetay Where fis=" + Id)
                    && Veri.VTC.sqlCalistir("DELETE FROM fis Where id=" + Id))
                    MessageBox.Show("Belge Silindi..");
            }

            if (Tip == "L")
            {
                if (Veri.VTC.sqlCalistir("DELETE FROM lokasyonTalepDetay Where lokasyonTalep=" + Id)
                    && Veri.VTC.sqlCalistir("DELETE FROM lokasyonTalep Where id=" + Id))
                    MessageBox.Show("Belge Silindi..");
            }
        }

        /// <summary>
        /// yeniStokGonder runs first, so stock created on the device has its new id before the
        /// document's details are read. Only the current row is then sent, routed by Cins; any Cins
        /// other than S or L goes to GonderFis.
        /// </summary>
        private void menuGonder_Click(object sender, EventArgs e)
        {
            if (gridListe.CurrentRowIndex > -1)
            {
                //Gönder öncesi stok kontrolu yapılsın
                yeniStokGonder();

                DataRow rwFis = tbListe.Rows[gridListe.CurrentRowIndex];
                // The id string becomes a one-item list for the IN clauses of the send methods.
                long Id = long.Parse(rwFis["id"].ToString());
                string Tip = rwFis["Cins"].ToString();

                if (Tip == "S")
                    GonderSayim(Id.ToString());
                else if (Tip == "L")
                    GonderLokasyonTalep(Id.ToString());
                else
                    GonderFis(Id.ToString());

            }
        }

        /// <summary>
        /// A negative stock id marks a stock row that is not yet registered. For each such stock,
        /// with its default unit and barcode, YENI_STOK_KARTI is called with barcode, name, tax and
        /// unit, and its first result row supplies the new stock, unit and barcode ids. Those ids
        /// then replace the negative ones in the stock tables and in every detail table that refers
        /// to the stock.
        /// </summary>
        private void yeniStokGonder()
        {
            //Eğer Yeni İşlem yapıldı ise SP Yaratılmıyorsa
            Veri.VT.yeniStokProcedureKontrol();
            //Gönderilmeyen Yeni Eklenen Stok Kaydı Varmı Kontor Edilsin

            DataTable tbStok = new DataTable("Stok");
            // Because of the inner joins, a new stock is picked up only when it has a default unit
            // (VARSAYILAN=1) and a barcode on that unit.
            Veri.VTC.tabloDoldur(ref tbStok, "select B.BARKOD,S.AD,S.STOK_VERGI,SSB.STOK_BIRIM,SSB.STOK,B.STOK_STOK_BIRIM,B.ID STOK_BARKOD from stok S INNER JOIN stokStokBirim SSB ON SSB.STOK=S.ID AND SSB.VARSAYILAN=1 INNER JOIN stokBarkod B ON B.STOK_STOK_BIRIM=SSB.ID Where S.ID<0");
            if (tbStok != null && tbStok.Rows.Count > 0)
            {
                string BARKOD, AD;
                int STOK_VERGI, STOK_BIRIM, STOK, STOK_STOK_BIRIM, STOK_BARKOD;

                foreach (DataRow drStok in tbStok.Rows)
                {
                    BARKOD = drStok["BARKOD"].ToString();
                    AD = drStok["AD"].ToString();
                    STOK_VERGI = int.Parse(drStok["STOK_VERGI"].ToString());
                    STOK_BIRIM = int.Parse(drStok["STOK_BIRIM"].ToString());
                    STOK = int.Parse(drStok["STOK"].ToString());
                    STOK_STOK_BIRIM = int.Parse(drStok["STOK_STOK_BIRIM"].ToString());
                    STOK_BARKOD = int.Parse(drStok["STOK_BARKOD"].ToString());

                    DataTable tbYeniStok = new DataTable("YeniStok");
                    // Single quotes in the barcode and name are doubled, so they stay inside the
                    // string literals of the EXEC text.
                    Veri.VT.tabloDoldur(ref tbYeniStok, "EXEC YENI_STOK_KARTI '" + BARKOD.Replace("'", "''") + "','" + AD.Replace("'", "''") + "'," + STOK_VERGI.ToString() + "," + STOK_BIRIM.ToString());
                    // When the procedure returns no row, the ids stay negative and the stock is
                    // picked up again on the next send.
                    if (tbYeniStok != null && tbYeniStok.Rows.Count > 0)
                    {
                        DataRow drYeniStok = tbYeniStok.Rows[0];

                        int YeniSTOK = int.Parse(drYeniStok["STOK"].ToString());
                        int YeniSTOK_STOK_BIRIM = int.Parse(drYeniStok["STOK_STOK_BIRIM"].ToString());
                        int YeniSTOK_BARKOD = int.Parse(drYeniStok["STOK_BARKOD"].ToString());

                        List<string> SQL = new List<string>();

                        // Worked example: stock -5 with unit -7 and barcode -9, answered with 120,
                        // 340 and 560, gives barcode 560 pointing to unit 340 and unit 340
                        // pointing to stock 120. Stock -5 becomes 120, and every fisDetay, etiket,
                        // lokasyonTalepDetay and sayimDetay row with stok -5 is rewritten to 120.
                        SQL.Add("UPDATE stokBarkod set ID=" + YeniSTOK_BARKOD.ToString() + ", STOK_STOK_BIRIM=" + YeniSTOK_STOK_BIRIM.ToString() + " where ID=" + STOK_BARKOD.ToString());
                        SQL.Add("UPDATE stokStokBirim Set ID=" + YeniSTOK_STOK_BIRIM.ToString() + ",STOK=" + YeniSTOK.ToString() + " WHERE ID=" + STOK_STOK_BIRIM.ToString());
                        SQL.Add("UPDATE stok set ID=" + YeniSTOK.ToString() + " WHERE ID=" + STOK.ToString());
                        SQL.Add("UPDATE fisDetay SET stok=" + YeniSTOK.ToString() + " WHERE stok=" + STOK.ToString());
                        SQL.Add("UPDATE etiket SET stok=" + YeniSTOK.ToString() + " WHERE stok=" + STOK.ToString());
                        SQL.Add("UPDATE lokasyonTalepDetay SET stok=" + YeniSTOK.ToString() + " WHERE stok=" + STOK.ToString());
                        SQL.Add("UPDATE sayimDetay SET stok=" + YeniSTOK.ToString() + " WHERE stok=" + STOK.ToString());

                        // All seven statements are passed together in one list call, with an empty
                        // second argument.
                        Veri.VTC.sqlCalistir(SQL, "");
                    }
                }
            }
        }


        /// <summary>
        /// fisler is a comma-separated id list placed straight into the IN clauses. Headers and
        /// details are read into tables named fis and fisDetay, bundled in one DataSet and passed
        /// to Veri.VT.fisGonder.
        /// </summary>
        private void GonderFis(string fisler)
        {
            DataTable tbFis = new DataTable("fis");
            DataTable tbFisDetay = new DataTable("fisDetay");

            Veri.VTC.tabloDoldur(ref tbFis, "SELECT * FROM fis Where id In (" + fisler + ")");
            // The left join keeps details whose stock row is missing. For those, COALESCE gives
            // STOK_CINSI 0 and KOD is null.
            Veri.VTC.tabloDoldur(ref tbFisDetay, "SELECT D.*,COALESCE(S.STOK_CINSI,0) STOK_CINSI,S.KOD FROM fisDetay D LEFT JOIN stok S ON S.ID=D.Stok Where D.fis IN (" + fisler + ")");

            DataSet dSet = new DataSet();
            dSet.Tables.Add(tbFis);
            dSet.Tables.Add(tbFisDetay);

            Veri.VT.fisGonder(dSet);
        }

        /// <summary>
        /// Counts follow the same pattern: the sayim and sayimDetay tables go together to
        /// sayimGonder.
        /// </summary>
        private void GonderSayim(string sayimlar)
        {

            DataTable tbSayim = new DataTable("sayim");
            DataTable tbSayimDetay = new DataTable("sayimDetay");

            Veri.VTC.tabloDoldur(ref tbSayim, "SELECT * FROM sayim Where id In (" + sayimlar + ")");
            Veri.VTC.tabloDoldur(ref tbSayimDetay, "SELECT D.* FROM sayimDetay D Where D.sayim IN (" + sayimlar + ")");

            DataSet dSet = new DataSet();
            dSet.Tables.Add(tbSayim);
            dSet.Tables.Add(tbSayimDetay);

            Veri.VT.sayimGonder(dSet);
        }

        private void GonderLokasyonTalep(string lokTalep)
        {

            DataTable tbLokasyonTalep = new DataTable("lokasyonTalep");
            DataTable tbLokasyonTalepDetay = new DataTable("lokasyonTalepDetay");

            Veri.VTC.tabloDoldur(ref tbLokasyonTalep, "SELECT * FROM lokasyonTalep Where id IN (" + lokTalep + ")");
            // The inner join on stok sends only the detail rows whose stock exists in the stock
            // table.
            Veri.VTC.tabloDoldur(ref tbLokasyonTalepDetay, "SELECT D.* FROM lokasyonTalepDetay D INNER JOIN stok S ON S.ID=D.stok Where lokasyonTalep IN (" + lokTalep + ")");

            DataSet dSet = new DataSet();
            dSet.Tables.Add(tbLokasyonTalep);
            dSet.Tables.Add(tbLokasyonTalepDetay);

            Veri.VT.lokasyonTalepGonder(dSet);
        }

        /// <summary>
        /// Sends every row currently in tbListe, so the active type, date and status filters decide
        /// what is sent. Each list starts as 0 so its IN clause is never empty. For fis ids 4 and
        /// 9, fisler becomes 0,4,9; a list still equal to 0 has no row of that kind, and its send
        /// is skipped.
        /// </summary>
        private void menuTumGonder_Click(object sender, EventArgs e)
        {
            string fisler = "0";
            string sayimlar = "0";
            string lokTalep = "0";
            //Gönder öncesi stok kontrolu yapılsın
            yeniStokGonder();

            foreach (DataRow dr in tbListe.Rows)
            {
                if (dr["Cins"].ToString() == "F")
                    fisler += "," + dr["id"].ToString();

                if (dr["Cins"].ToString() == "S")
                    sayimlar += "," + dr["id"].ToString();

                if (dr["Cins"].ToString() == "L")
                    lokTalep += "," + dr["id"].ToString();

            }

            if (fisler != "0")
                GonderFis(fisler);

            if (sayimlar != "0")
                GonderSayim(sayimlar);

            if (lokTalep != "0")
                GonderLokasyonTalep(lokTalep);
        }

        private void btnMenu_Click(object sender, EventArgs e)
        {
            // Opens the grid's context menu from a button, as an alternative to a press on the
            // grid.
            cMenu.Show(gridListe, new Point(panel2.Left + gridListe.Left, panel2.Top + gridListe.Top));
        }

        /// <summary>
        /// Deletes every fis with gonderildi=1, details first, whatever row is selected; counts and
        /// location requests are not touched. After success the list is cleared without running the
        /// query again.
        /// </summary>
        private void menuGonderilmisSil_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Seçili Belge Silinsinmi?", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                List<string> SQL = new List<string>();
                SQL.Add("DELETE FROM fisDetay WHERE fis IN (SELECT id From fis Where gonderildi=1)");
                SQL.Add("DELETE FROM fis WHERE gonderildi=1");

                if (Veri.VTC.sqlCalistir(SQL, ""))
                {
                    MessageBox.Show("Gönderilmiş Belgeler Silindi..!", "BİLGİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    tbListe.Rows.Clear();
                }

            }
        }

        /// <summary>
        /// Kontrol Et first requires a server connection, then opens the current row with
        /// Veri.stokKontrol set. ShowDialog blocks, so the flag is true only while that form is
        /// open and is reset afterwards.
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            if (!Veri.VT.baglantiVarmi())
            {
                MessageBox.Show("Sunucu ile bağlantı sağlanamadı.\r\nCihazınızın Wifi ayarlarını kontrol ediniz");
                return;
            }

            if (gridListe.CurrentRowIndex > -1)
            {
                Veri.stokKontrol = true;
                DataRow row = tbListe.Rows[gridListe.CurrentRowIndex];
                BelgeAc(row);
                Veri.stokKontrol = false;
            }
        }


    }
}
