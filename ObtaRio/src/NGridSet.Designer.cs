namespace ObtaRio
{
    partial class NGridSet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbBaslik = new System.Windows.Forms.Label();
            this.btYukari = new System.Windows.Forms.Button();
            this.btAsagi = new System.Windows.Forms.Button();
            this.btKaldır = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btKaydet = new System.Windows.Forms.Button();
            this.btKapat = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabTumu = new System.Windows.Forms.TabPage();
            this.listTumu = new System.Windows.Forms.ListBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tabKolon = new System.Windows.Forms.TabPage();
            this.listKolon = new System.Windows.Forms.ListBox();
            this.tabAyar = new System.Windows.Forms.TabPage();
            this.numUDGenislik = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.cbFormat = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txBaslik = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.LbAlanAd = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Button btEkle = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabTumu.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabKolon.SuspendLayout();
            this.tabAyar.SuspendLayout();
            this.SuspendLayout();
            // 
            // btEkle
            // 
            btEkle.BackColor = System.Drawing.Color.LightSteelBlue;
            btEkle.Dock = System.Windows.Forms.DockStyle.Right;
            btEkle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            btEkle.ForeColor = System.Drawing.Color.Navy;
            btEkle.Location = new System.Drawing.Point(183, 0);
            btEkle.Name = "btEkle";
            btEkle.Size = new System.Drawing.Size(26, 25);
            btEkle.TabIndex = 1;
            btEkle.Text = "►";
            btEkle.Click += new System.EventHandler(this.btEkle_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Crimson;
            this.panel1.Controls.Add(this.lbBaslik);
            this.panel1.Controls.Add(this.btYukari);
            this.panel1.Controls.Add(this.btAsagi);
            this.panel1.Controls.Add(this.btKaldır);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(209, 25);
            // 
            // lbBaslik
            // 
            this.lbBaslik.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbBaslik.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbBaslik.ForeColor = System.Drawing.Color.White;
            this.lbBaslik.Location = new System.Drawing.Point(0, 5);
            this.lbBaslik.Name = "lbBaslik";
            this.lbBaslik.Size = new System.Drawing.Size(131, 20);
            this.lbBaslik.Text = "Grid Adı";
            // 
            // btYukari
            // 
            this.btYukari.BackColor = System.Drawing.Color.DarkRed;
            this.btYukari.Dock = System.Windows.Forms.DockStyle.Right;
            this.btYukari.ForeColor = System.Drawing.Color.White;
            this.btYukari.Location = new System.Drawing.Point(131, 0);
            this.btYukari.Name = "btYukari";
            this.btYukari.Size = new System.Drawing.Size(26, 25);
            this.btYukari.TabIndex = 1;
            this.btYukari.Text = "▲";
            this.btYukari.Click += new System.EventHandler(this.btYukari_Click);
            // 
            // btAsagi
            // 
            this.btAsagi.BackColor = System.Drawing.Color.DarkRed;
            this.btAsagi.Dock = System.Windows.Forms.DockStyle.Right;
            this.btAsagi.ForeColor = System.Drawing.Color.White;
            this.btAsagi.Location = new System.Drawing.Point(157, 0);
            this.btAsagi.Name = "btAsagi";
            this.btAsagi.Size = new System.Drawing.Size(26, 25);
            this.btAsagi.TabIndex = 0;
            this.btAsagi.Text = "▼";
            this.btAsagi.Click += new System.EventHandler(this.btAsagi_Click);
            // 
            // btKaldır
            // 
            this.btKaldır.BackColor = System.Drawing.Color.DarkRed;
            this.btKaldır.Dock = System.Windows.Forms.DockStyle.Right;
            this.btKaldır.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btKaldır.ForeColor = System.Drawing.Color.White;
            this.btKaldır.Location = new System.Drawing.Point(183, 0);
            this.btKaldır.Name = "btKaldır";
            this.btKaldır.Size = new System.Drawing.Size(26, 25);
            this.btKaldır.TabIndex = 2;
            this.btKaldır.Text = "X";
            this.btKaldır.Click += new System.EventHandler(this.btKaldır_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.panel2.Controls.Add(this.btKaydet);
            this.panel2.Controls.Add(this.btKapat);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 227);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(217, 27);
            // 
            // btKaydet
            // 
            this.btKaydet.BackColor = System.Drawing.Color.Maroon;
            this.btKaydet.Dock = System.Windows.Forms.DockStyle.Right;
            this.btKaydet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btKaydet.ForeColor = System.Drawing.Color.White;
            this.btKaydet.Location = new System.Drawing.Point(105, 0);
            this.btKaydet.Name = "btKaydet";
            this.btKaydet.Size = new System.Drawing.Size(60, 27);
            this.btKaydet.TabIndex = 2;
            this.btKaydet.Text = "Kaydet";
            this.btKaydet.Click += new System.EventHandler(this.btKaydet_Click);
            // 
            // btKapat
            // 
            this.btKapat.BackColor = System.Drawing.Color.Maroon;
            this.btKapat.Dock = System.Windows.Forms.DockStyle.Right;
            this.btKapat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btKapat.ForeColor = System.Drawing.Color.White;
            this.btKapat.Location = new System.Drawing.Point(165, 0);
            this.btKapat.Name = "btKapat";
            this.btKapat.Size = new System.Drawing.Size(52, 27);
            this.btKapat.TabIndex = 3;
            this.btKapat.Text = "Kapat";
            this.btKapat.Click += new System.EventHandler(this.btKapat_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabTumu);
            this.tabControl1.Controls.Add(this.tabKolon);
            this.tabControl1.Controls.Add(this.tabAyar);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(217, 227);
            this.tabControl1.TabIndex = 3;
            // 
            // tabTumu
            // 
            this.tabTumu.BackColor = System.Drawing.Color.Maroon;
            this.tabTumu.Controls.Add(this.listTumu);
            this.tabTumu.Controls.Add(this.panel3);
            this.tabTumu.Location = new System.Drawing.Point(4, 22);
            this.tabTumu.Name = "tabTumu";
            this.tabTumu.Size = new System.Drawing.Size(209, 201);
            this.tabTumu.Text = "Tümü ";
            // 
            // listTumu
            // 
            this.listTumu.BackColor = System.Drawing.Color.Pink;
            this.listTumu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listTumu.Location = new System.Drawing.Point(0, 25);
            this.listTumu.Name = "listTumu";
            this.listTumu.Size = new System.Drawing.Size(209, 162);
            this.listTumu.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Maroon;
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(btEkle);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(209, 25);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(183, 20);
            this.label1.Text = "Tüm Alanlar";
            // 
            // tabKolon
            // 
            this.tabKolon.BackColor = System.Drawing.Color.Crimson;
            this.tabKolon.Controls.Add(this.listKolon);
            this.tabKolon.Controls.Add(this.panel1);
            this.tabKolon.Location = new System.Drawing.Point(4, 22);
            this.tabKolon.Name = "tabKolon";
            this.tabKolon.Size = new System.Drawing.Size(209, 201);
            this.tabKolon.Text = "Kolonlar ";
            // 
            // listKolon
            // 
            this.listKolon.BackColor = System.Drawing.Color.Pink;
            this.listKolon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listKolon.Location = new System.Drawing.Point(0, 25);
            this.listKolon.Name = "listKolon";
            this.listKolon.Size = new System.Drawing.Size(209, 162);
            this.listKolon.TabIndex = 3;
            this.listKolon.SelectedIndexChanged += new System.EventHandler(this.listKolon_SelectedIndexChanged);
            // 
            // tabAyar
            // 
            this.tabAyar.BackColor = System.Drawing.Color.IndianRed;
            this.tabAyar.Controls.Add(this.numUDGenislik);
            this.tabAyar.Controls.Add(this.label5);
            this.tabAyar.Controls.Add(this.cbFormat);
            this.tabAyar.Controls.Add(this.label3);
            this.tabAyar.Controls.Add(this.txBaslik);
            this.tabAyar.Controls.Add(this.label2);
            this.tabAyar.Controls.Add(this.LbAlanAd);
            this.tabAyar.Controls.Add(this.label4);
            this.tabAyar.Location = new System.Drawing.Point(4, 22);
            this.tabAyar.Name = "tabAyar";
            this.tabAyar.Size = new System.Drawing.Size(209, 201);
            this.tabAyar.Text = "Ayarlar";
            // 
            // numUDGenislik
            // 
            this.numUDGenislik.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.numUDGenislik.Location = new System.Drawing.Point(49, 85);
            this.numUDGenislik.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numUDGenislik.Minimum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numUDGenislik.Name = "numUDGenislik";
            this.numUDGenislik.Size = new System.Drawing.Size(80, 20);
            this.numUDGenislik.TabIndex = 12;
            this.numUDGenislik.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numUDGenislik.ValueChanged += new System.EventHandler(this.numUDGenislik_ValueChanged);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label5.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Location = new System.Drawing.Point(3, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 20);
            this.label5.Text = "Genişlik";
            // 
            // cbFormat
            // 
            this.cbFormat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cbFormat.Items.Add("");
            this.cbFormat.Items.Add("c");
            this.cbFormat.Items.Add("n");
            this.cbFormat.Items.Add("#0");
            this.cbFormat.Items.Add("#0.#0");
            this.cbFormat.Items.Add("dd.MM.yy");
            this.cbFormat.Items.Add("dd.MM.yyyy");
            this.cbFormat.Items.Add("dd.MM.yyyy HH:mm");
            this.cbFormat.Location = new System.Drawing.Point(49, 58);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Size = new System.Drawing.Size(157, 21);
            this.cbFormat.TabIndex = 6;
            this.cbFormat.TextChanged += new System.EventHandler(this.cbFormat_TextChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Location = new System.Drawing.Point(3, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 20);
            this.label3.Text = "Format";
            // 
            // txBaslik
            // 
            this.txBaslik.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txBaslik.Location = new System.Drawing.Point(49, 32);
            this.txBaslik.Name = "txBaslik";
            this.txBaslik.Size = new System.Drawing.Size(157, 21);
            this.txBaslik.TabIndex = 5;
            this.txBaslik.TextChanged += new System.EventHandler(this.txBaslik_TextChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Location = new System.Drawing.Point(3, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 20);
            this.label2.Text = "Başlık";
            // 
            // LbAlanAd
            // 
            this.LbAlanAd.BackColor = System.Drawing.Color.Maroon;
            this.LbAlanAd.Dock = System.Windows.Forms.DockStyle.Top;
            this.LbAlanAd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.LbAlanAd.ForeColor = System.Drawing.Color.White;
            this.LbAlanAd.Location = new System.Drawing.Point(0, 6);
            this.LbAlanAd.Name = "LbAlanAd";
            this.LbAlanAd.Size = new System.Drawing.Size(209, 20);
            this.LbAlanAd.Text = "Alan Ad";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Maroon;
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(209, 6);
            // 
            // NGridSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(217, 254);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NGridSet";
            this.Text = "NGridSet";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.NGridSet_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabTumu.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabKolon.ResumeLayout(false);
            this.tabAyar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbBaslik;
        private System.Windows.Forms.Button btAsagi;
        private System.Windows.Forms.Button btKaldır;
        private System.Windows.Forms.Button btYukari;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabKolon;
        private System.Windows.Forms.TabPage tabTumu;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listTumu;
        private System.Windows.Forms.Button btKapat;
        private System.Windows.Forms.ListBox listKolon;
        private System.Windows.Forms.TabPage tabAyar;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label LbAlanAd;
        private System.Windows.Forms.TextBox txBaslik;
        private System.Windows.Forms.ComboBox cbFormat;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numUDGenislik;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btKaydet;
    }
}
