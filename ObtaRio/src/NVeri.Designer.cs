namespace ObtaRio
{
    partial class NVeri
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbSunucu = new System.Windows.Forms.Label();
            this.txHost = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txUserId = new System.Windows.Forms.TextBox();
            this.txPassword = new System.Windows.Forms.TextBox();
            this.cmbData = new System.Windows.Forms.ComboBox();
            this.btnDene = new System.Windows.Forms.Button();
            this.chpas = new System.Windows.Forms.CheckBox();
            this.btnAyarKaydet = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cmenu = new System.Windows.Forms.ContextMenu();
            this.menuIndex = new System.Windows.Forms.MenuItem();
            this.menuDataBaseCreate = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuTumVeri = new System.Windows.Forms.MenuItem();
            this.menuTumFisleriSil = new System.Windows.Forms.MenuItem();
            this.llbMenu = new System.Windows.Forms.LinkLabel();
            this.tabGenel = new System.Windows.Forms.TabPage();
            this.btnSec = new System.Windows.Forms.Button();
            this.txBelgeYolu = new System.Windows.Forms.TextBox();
            this.lbBelgeKlasor = new System.Windows.Forms.Label();
            this.chkUstBosluk = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbAciklama = new System.Windows.Forms.Label();
            this.btnKly = new System.Windows.Forms.Button();
            this.btnKapat = new System.Windows.Forms.Button();
            this.ınputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.chkCariAnlasmaUygula = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabGenel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbSunucu
            // 
            this.lbSunucu.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbSunucu.Location = new System.Drawing.Point(14, 33);
            this.lbSunucu.Name = "lbSunucu";
            this.lbSunucu.Size = new System.Drawing.Size(58, 16);
            this.lbSunucu.Text = "Sunucu";
            this.lbSunucu.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txHost
            // 
            this.txHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txHost.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txHost.Location = new System.Drawing.Point(78, 28);
            this.txHost.Name = "txHost";
            this.txHost.Size = new System.Drawing.Size(549, 21);
            this.txHost.TabIndex = 2;
            this.txHost.TextChanged += new System.EventHandler(this.txHost_TextChanged);
            this.txHost.GotFocus += new System.EventHandler(this.txHost_GotFocus);
            this.txHost.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txHost_KeyPress);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(14, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 16);
            this.label1.Text = "Kullanıcı";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(14, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 16);
            this.label3.Text = "Veritabanı";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txUserId
            // 
            this.txUserId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txUserId.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txUserId.Location = new System.Drawing.Point(78, 50);
            this.txUserId.Name = "txUserId";
            this.txUserId.Size = new System.Drawing.Size(549, 21);
            this.txUserId.TabIndex = 9;
            this.txUserId.TextChanged += new System.EventHandler(this.txUserId_TextChanged);
            this.txUserId.GotFocus += new System.EventHandler(this.txUserId_GotFocus);
            // 
            // txPassword
            // 
            this.txPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txPassword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txPassword.Location = new System.Drawing.Point(78, 72);
            this.txPassword.Name = "txPassword";
            this.txPassword.PasswordChar = '*';
            this.txPassword.Size = new System.Drawing.Size(506, 21);
            this.txPassword.TabIndex = 10;
            this.txPassword.TextChanged += new System.EventHandler(this.txPassword_TextChanged);
            this.txPassword.GotFocus += new System.EventHandler(this.txPassword_GotFocus);
            // 
            // cmbData
            // 
            this.cmbData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbData.Enabled = false;
            this.cmbData.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbData.Location = new System.Drawing.Point(78, 94);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new System.Drawing.Size(549, 21);
            this.cmbData.TabIndex = 11;
            // 
            // btnDene
            // 
            this.btnDene.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDene.BackColor = System.Drawing.Color.White;
            this.btnDene.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnDene.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnDene.Location = new System.Drawing.Point(590, 72);
            this.btnDene.Name = "btnDene";
            this.btnDene.Size = new System.Drawing.Size(37, 20);
            this.btnDene.TabIndex = 17;
            this.btnDene.Text = "Sına";
            this.btnDene.Click += new System.EventHandler(this.btnDene_Click);
            // 
            // chpas
            // 
            this.chpas.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chpas.Location = new System.Drawing.Point(14, 74);
            this.chpas.Name = "chpas";
            this.chpas.Size = new System.Drawing.Size(58, 22);
            this.chpas.TabIndex = 22;
            this.chpas.Text = "Parola";
            this.chpas.CheckStateChanged += new System.EventHandler(this.chpas_CheckStateChanged);
            // 
            // btnAyarKaydet
            // 
            this.btnAyarKaydet.BackColor = System.Drawing.Color.White;
            this.btnAyarKaydet.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAyarKaydet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnAyarKaydet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnAyarKaydet.Location = new System.Drawing.Point(462, 0);
            this.btnAyarKaydet.Name = "btnAyarKaydet";
            this.btnAyarKaydet.Size = new System.Drawing.Size(62, 36);
            this.btnAyarKaydet.TabIndex = 26;
            this.btnAyarKaydet.Text = "Kaydet";
            this.btnAyarKaydet.Click += new System.EventHandler(this.btnAyarKaydet_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabGenel);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(638, 419);
            this.tabControl1.TabIndex = 30;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPage1.ContextMenu = this.cmenu;
            this.tabPage1.Controls.Add(this.llbMenu);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.lbSunucu);
            this.tabPage1.Controls.Add(this.btnDene);
            this.tabPage1.Controls.Add(this.chpas);
            this.tabPage1.Controls.Add(this.cmbData);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txPassword);
            this.tabPage1.Controls.Add(this.txUserId);
            this.tabPage1.Controls.Add(this.txHost);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(630, 390);
            this.tabPage1.Text = "Sunucu";
            this.tabPage1.DoubleClick += new System.EventHandler(this.tabPage1_DoubleClick);
            // 
            // cmenu
            // 
            this.cmenu.MenuItems.Add(this.menuIndex);
            this.cmenu.MenuItems.Add(this.menuDataBaseCreate);
            this.cmenu.MenuItems.Add(this.menuItem1);
            this.cmenu.MenuItems.Add(this.menuTumVeri);
            this.cmenu.MenuItems.Add(this.menuTumFisleriSil);
            // 
            // menuIndex
            // 
            this.menuIndex.Text = "Indexle";
            this.menuIndex.Click += new System.EventHandler(this.menuIndex_Click);
            // 
            // menuDataBaseCreate
            // 
            this.menuDataBaseCreate.Text = "Veritabanı Güncelle";
            this.menuDataBaseCreate.Click += new System.EventHandler(this.menuDataBaseCreate_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // menuTumVeri
            // 
            this.menuTumVeri.Text = "Tüm Veriyi Yeniden Al";
            this.menuTumVeri.Click += new System.EventHandler(this.menuTumVeri_Click);
            // 
            // menuTumFisleriSil
            // 
            this.menuTumFisleriSil.Text = "Tüm Fişleri Sil";
            this.menuTumFisleriSil.Click += new System.EventHandler(this.menuTumFisleriSil_Click);
            // 
            // llbMenu
            // 
            this.llbMenu.Location = new System.Drawing.Point(31, 115);
            this.llbMenu.Name = "llbMenu";
            this.llbMenu.Size = new System.Drawing.Size(41, 20);
            this.llbMenu.TabIndex = 24;
            this.llbMenu.Text = "Menu";
            this.llbMenu.Click += new System.EventHandler(this.llbMenu_Click);
            // 
            // tabGenel
            // 
            this.tabGenel.Controls.Add(this.chkCariAnlasmaUygula);
            this.tabGenel.Controls.Add(this.btnSec);
            this.tabGenel.Controls.Add(this.txBelgeYolu);
            this.tabGenel.Controls.Add(this.lbBelgeKlasor);
            this.tabGenel.Controls.Add(this.chkUstBosluk);
            this.tabGenel.Location = new System.Drawing.Point(4, 25);
            this.tabGenel.Name = "tabGenel";
            this.tabGenel.Size = new System.Drawing.Size(630, 390);
            this.tabGenel.Text = "Genel ";
            // 
            // btnSec
            // 
            this.btnSec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSec.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnSec.Location = new System.Drawing.Point(607, 76);
            this.btnSec.Name = "btnSec";
            this.btnSec.Size = new System.Drawing.Size(20, 21);
            this.btnSec.TabIndex = 3;
            this.btnSec.Text = "⁝";
            this.btnSec.Click += new System.EventHandler(this.btnSec_Click);
            // 
            // txBelgeYolu
            // 
            this.txBelgeYolu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txBelgeYolu.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txBelgeYolu.Location = new System.Drawing.Point(3, 76);
            this.txBelgeYolu.Name = "txBelgeYolu";
            this.txBelgeYolu.Size = new System.Drawing.Size(607, 21);
            this.txBelgeYolu.TabIndex = 2;
            // 
            // lbBelgeKlasor
            // 
            this.lbBelgeKlasor.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbBelgeKlasor.Location = new System.Drawing.Point(3, 60);
            this.lbBelgeKlasor.Name = "lbBelgeKlasor";
            this.lbBelgeKlasor.Size = new System.Drawing.Size(79, 20);
            this.lbBelgeKlasor.Text = "Belge Klasörü";
            // 
            // chkUstBosluk
            // 
            this.chkUstBosluk.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkUstBosluk.Location = new System.Drawing.Point(3, 27);
            this.chkUstBosluk.Name = "chkUstBosluk";
            this.chkUstBosluk.Size = new System.Drawing.Size(140, 20);
            this.chkUstBosluk.TabIndex = 0;
            this.chkUstBosluk.Text = "Üstte Boşluk Gelsin";
            this.chkUstBosluk.CheckStateChanged += new System.EventHandler(this.chkUstBosluk_CheckStateChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DimGray;
            this.panel1.Controls.Add(this.lbAciklama);
            this.panel1.Controls.Add(this.btnAyarKaydet);
            this.panel1.Controls.Add(this.btnKly);
            this.panel1.Controls.Add(this.btnKapat);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 419);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(638, 36);
            // 
            // lbAciklama
            // 
            this.lbAciklama.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAciklama.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbAciklama.ForeColor = System.Drawing.Color.White;
            this.lbAciklama.Location = new System.Drawing.Point(0, 0);
            this.lbAciklama.Name = "lbAciklama";
            this.lbAciklama.Size = new System.Drawing.Size(462, 36);
            this.lbAciklama.Text = "Açıklama";
            // 
            // btnKly
            // 
            this.btnKly.BackColor = System.Drawing.Color.White;
            this.btnKly.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKly.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnKly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnKly.Location = new System.Drawing.Point(524, 0);
            this.btnKly.Name = "btnKly";
            this.btnKly.Size = new System.Drawing.Size(60, 36);
            this.btnKly.TabIndex = 1;
            this.btnKly.Text = "Klavye";
            this.btnKly.Click += new System.EventHandler(this.btnKly_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.BackColor = System.Drawing.Color.White;
            this.btnKapat.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKapat.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnKapat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnKapat.Location = new System.Drawing.Point(584, 0);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(54, 36);
            this.btnKapat.TabIndex = 0;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // chkCariAnlasmaUygula
            // 
            this.chkCariAnlasmaUygula.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkCariAnlasmaUygula.Location = new System.Drawing.Point(3, 103);
            this.chkCariAnlasmaUygula.Name = "chkCariAnlasmaUygula";
            this.chkCariAnlasmaUygula.Size = new System.Drawing.Size(140, 20);
            this.chkCariAnlasmaUygula.TabIndex = 5;
            this.chkCariAnlasmaUygula.Text = "Cari Anlaşma Uygula";
            // 
            // NVeri
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NVeri";
            this.Text = "Ayarlar";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabGenel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbSunucu;
        private System.Windows.Forms.TextBox txHost;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txUserId;
        private System.Windows.Forms.TextBox txPassword;
        private System.Windows.Forms.ComboBox cmbData;
        private System.Windows.Forms.Button btnDene;
        private System.Windows.Forms.CheckBox chpas;
        private System.Windows.Forms.Button btnAyarKaydet;
        private System.Data.DataTable tblokasyon = new System.Data.DataTable();
        private System.Data.DataTable tbFiyatAd = new System.Data.DataTable();
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Label lbAciklama;
        private System.Windows.Forms.Button btnKly;
        private System.Windows.Forms.Button btnKapat;
        private Microsoft.WindowsCE.Forms.InputPanel ınputPanel1;
        private System.Windows.Forms.ContextMenu cmenu;
        private System.Windows.Forms.MenuItem menuIndex;
        private System.Windows.Forms.MenuItem menuTumVeri;
        private System.Windows.Forms.TabPage tabGenel;
        private System.Windows.Forms.CheckBox chkUstBosluk;
        private System.Windows.Forms.Button btnSec;
        private System.Windows.Forms.TextBox txBelgeYolu;
        private System.Windows.Forms.Label lbBelgeKlasor;
        private System.Windows.Forms.LinkLabel llbMenu;
        private System.Windows.Forms.MenuItem menuDataBaseCreate;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuTumFisleriSil;
        private System.Windows.Forms.CheckBox chkCariAnlasmaUygula;
        private bool FA = false;
        private System.Windows.Forms.TextBox Tx;
    }
}
