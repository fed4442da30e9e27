namespace ObtaRio
{
    partial class NStokBul
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnStok = new System.Windows.Forms.Button();
            this.btnEnter = new System.Windows.Forms.Button();
            this.lbBarkod = new System.Windows.Forms.Label();
            this.txBarkod = new System.Windows.Forms.TextBox();
            this.lbStokBilgi = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnBaglan = new System.Windows.Forms.Button();
            this.btnKly = new System.Windows.Forms.Button();
            this.btnKapat = new System.Windows.Forms.Button();
            this.lbAciklama = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ınputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabDepolar = new System.Windows.Forms.TabPage();
            this.lbDepolar = new System.Windows.Forms.Label();
            this.tabFiyat = new System.Windows.Forms.TabPage();
            this.lbFiyatlar = new System.Windows.Forms.Label();
            this.lbStokAD = new System.Windows.Forms.Label();
            this.lbAlis = new System.Windows.Forms.Label();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuBilgiDegistir = new System.Windows.Forms.MenuItem();
            this.btDegistir = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabDepolar.SuspendLayout();
            this.tabFiyat.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStok
            // 
            this.btnStok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStok.BackColor = System.Drawing.Color.White;
            this.btnStok.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnStok.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnStok.Location = new System.Drawing.Point(595, 3);
            this.btnStok.Name = "btnStok";
            this.btnStok.Size = new System.Drawing.Size(40, 21);
            this.btnStok.TabIndex = 12;
            this.btnStok.TabStop = false;
            this.btnStok.Text = "Stok";
            this.btnStok.Click += new System.EventHandler(this.btnStok_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnter.BackColor = System.Drawing.Color.White;
            this.btnEnter.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnEnter.Location = new System.Drawing.Point(574, 3);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(20, 21);
            this.btnEnter.TabIndex = 11;
            this.btnEnter.TabStop = false;
            this.btnEnter.Text = "«";
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // lbBarkod
            // 
            this.lbBarkod.BackColor = System.Drawing.Color.SteelBlue;
            this.lbBarkod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbBarkod.ForeColor = System.Drawing.Color.LightCyan;
            this.lbBarkod.Location = new System.Drawing.Point(3, 6);
            this.lbBarkod.Name = "lbBarkod";
            this.lbBarkod.Size = new System.Drawing.Size(45, 13);
            this.lbBarkod.Text = "Barkod";
            // 
            // txBarkod
            // 
            this.txBarkod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txBarkod.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txBarkod.Location = new System.Drawing.Point(46, 3);
            this.txBarkod.Name = "txBarkod";
            this.txBarkod.Size = new System.Drawing.Size(528, 21);
            this.txBarkod.TabIndex = 1;
            this.txBarkod.GotFocus += new System.EventHandler(this.txBarkod_GotFocus);
            this.txBarkod.TextChanged += new System.EventHandler(this.txBarkod_TextChanged);
            this.txBarkod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txBarkod_KeyPress);
            // 
            // lbStokBilgi
            // 
            this.lbStokBilgi.BackColor = System.Drawing.Color.Gainsboro;
            this.lbStokBilgi.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbStokBilgi.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lbStokBilgi.ForeColor = System.Drawing.Color.Green;
            this.lbStokBilgi.Location = new System.Drawing.Point(0, 54);
            this.lbStokBilgi.Name = "lbStokBilgi";
            this.lbStokBilgi.Size = new System.Drawing.Size(638, 74);
            this.lbStokBilgi.Text = "Barkod Okutunuz" + "\r\n" + "Yada" + "\r\n" + "Stok Listesinden Seçiniz";
            this.lbStokBilgi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DimGray;
            this.panel2.Controls.Add(this.btnBaglan);
            this.panel2.Controls.Add(this.btnKly);
            this.panel2.Controls.Add(this.btnKapat);
            this.panel2.Controls.Add(this.lbAciklama);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 423);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(638, 32);
            // 
            // btnBaglan
            // 
            this.btnBaglan.BackColor = System.Drawing.Color.White;
            this.btnBaglan.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnBaglan.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnBaglan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnBaglan.Location = new System.Drawing.Point(474, 0);
            this.btnBaglan.Name = "btnBaglan";
            this.btnBaglan.Size = new System.Drawing.Size(55, 32);
            this.btnBaglan.TabIndex = 3;
            this.btnBaglan.TabStop = false;
            this.btnBaglan.Text = "Bağlan";
            this.btnBaglan.Click += new System.EventHandler(this.btnBaglan_Click);
            // 
            // btnKly
            // 
            this.btnKly.BackColor = System.Drawing.Color.White;
            this.btnKly.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnKly.Location = new System.Drawing.Point(529, 0);
            this.btnKly.Name = "btnKly";
            this.btnKly.Size = new System.Drawing.Size(55, 32);
            this.btnKly.TabIndex = 2;
            this.btnKly.TabStop = false;
            this.btnKly.Text = "Klavye";
            this.btnKly.Click += new System.EventHandler(this.btnKly_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.BackColor = System.Drawing.Color.White;
            this.btnKapat.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnKapat.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKapat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKapat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnKapat.Location = new System.Drawing.Point(584, 0);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(54, 32);
            this.btnKapat.TabIndex = 0;
            this.btnKapat.TabStop = false;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // lbAciklama
            // 
            this.lbAciklama.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbAciklama.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbAciklama.ForeColor = System.Drawing.Color.White;
            this.lbAciklama.Location = new System.Drawing.Point(0, 0);
            this.lbAciklama.Name = "lbAciklama";
            this.lbAciklama.Size = new System.Drawing.Size(638, 32);
            this.lbAciklama.Text = "Açıklama";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Controls.Add(this.txBarkod);
            this.panel1.Controls.Add(this.btnStok);
            this.panel1.Controls.Add(this.btnEnter);
            this.panel1.Controls.Add(this.lbBarkod);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(638, 27);
            // 
            // ınputPanel1
            // 
            this.ınputPanel1.EnabledChanged += new System.EventHandler(this.ınputPanel1_EnabledChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.SteelBlue;
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(638, 27);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Gold;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(638, 27);
            this.label1.Text = "Stok Bul";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabDepolar);
            this.tabControl1.Controls.Add(this.tabFiyat);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.tabControl1.Location = new System.Drawing.Point(0, 168);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(638, 255);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.TabStop = false;
            // 
            // tabDepolar
            // 
            this.tabDepolar.Controls.Add(this.lbDepolar);
            this.tabDepolar.Location = new System.Drawing.Point(4, 23);
            this.tabDepolar.Name = "tabDepolar";
            this.tabDepolar.Size = new System.Drawing.Size(630, 228);
            this.tabDepolar.Text = "Depo Mevcut ";
            // 
            // lbDepolar
            // 
            this.lbDepolar.BackColor = System.Drawing.Color.Gainsboro;
            this.lbDepolar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbDepolar.ForeColor = System.Drawing.Color.Maroon;
            this.lbDepolar.Location = new System.Drawing.Point(0, 0);
            this.lbDepolar.Name = "lbDepolar";
            this.lbDepolar.Size = new System.Drawing.Size(630, 228);
            // 
            // tabFiyat
            // 
            this.tabFiyat.Controls.Add(this.lbFiyatlar);
            this.tabFiyat.Location = new System.Drawing.Point(4, 23);
            this.tabFiyat.Name = "tabFiyat";
            this.tabFiyat.Size = new System.Drawing.Size(630, 228);
            this.tabFiyat.Text = "Fiyatlar ";
            // 
            // lbFiyatlar
            // 
            this.lbFiyatlar.BackColor = System.Drawing.Color.Gainsboro;
            this.lbFiyatlar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFiyatlar.ForeColor = System.Drawing.Color.Maroon;
            this.lbFiyatlar.Location = new System.Drawing.Point(0, 0);
            this.lbFiyatlar.Name = "lbFiyatlar";
            this.lbFiyatlar.Size = new System.Drawing.Size(630, 228);
            // 
            // lbStokAD
            // 
            this.lbStokAD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lbStokAD.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbStokAD.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbStokAD.ForeColor = System.Drawing.Color.Yellow;
            this.lbStokAD.Location = new System.Drawing.Point(0, 128);
            this.lbStokAD.Name = "lbStokAD";
            this.lbStokAD.Size = new System.Drawing.Size(638, 20);
            this.lbStokAD.Text = "Stok AD";
            this.lbStokAD.Visible = false;
            // 
            // lbAlis
            // 
            this.lbAlis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lbAlis.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbAlis.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbAlis.ForeColor = System.Drawing.Color.Orange;
            this.lbAlis.Location = new System.Drawing.Point(0, 148);
            this.lbAlis.Name = "lbAlis";
            this.lbAlis.Size = new System.Drawing.Size(638, 20);
            this.lbAlis.Text = "Son Alis";
            this.lbAlis.Visible = false;
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuBilgiDegistir);
            // 
            // menuBilgiDegistir
            // 
            this.menuBilgiDegistir.Text = "Bilgi Değiştir";
            // 
            // btDegistir
            // 
            this.btDegistir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btDegistir.BackColor = System.Drawing.Color.White;
            this.btDegistir.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btDegistir.ForeColor = System.Drawing.Color.Green;
            this.btDegistir.Location = new System.Drawing.Point(552, 54);
            this.btDegistir.Name = "btDegistir";
            this.btDegistir.Size = new System.Drawing.Size(83, 26);
            this.btDegistir.TabIndex = 4;
            this.btDegistir.TabStop = false;
            this.btDegistir.Text = "Bilgi Değiştir";
            this.btDegistir.Visible = false;
            this.btDegistir.Click += new System.EventHandler(this.btDegistir_Click);
            // 
            // NStokBul
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.btDegistir);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lbAlis);
            this.Controls.Add(this.lbStokAD);
            this.Controls.Add(this.lbStokBilgi);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.Name = "NStokBul";
            this.Text = "NStokBul";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.NStokBul_Activated);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabDepolar.ResumeLayout(false);
            this.tabFiyat.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnStok;
        private System.Windows.Forms.Button btnEnter;
        private System.Windows.Forms.Label lbBarkod;
        private System.Windows.Forms.TextBox txBarkod;
        private System.Windows.Forms.Label lbStokBilgi;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnKly;
        protected System.Windows.Forms.Label lbAciklama;
        private System.Windows.Forms.Button btnKapat;
        private System.Windows.Forms.Panel panel1;
        private Microsoft.WindowsCE.Forms.InputPanel ınputPanel1;
        private System.Windows.Forms.Button btnBaglan;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabFiyat;
        private System.Windows.Forms.TabPage tabDepolar;
        private System.Windows.Forms.Label lbStokAD;
        private System.Windows.Forms.Label lbAlis;
        private System.Windows.Forms.Label lbDepolar;
        private System.Windows.Forms.Label lbFiyatlar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuBilgiDegistir;
        private System.Windows.Forms.Button btDegistir;
    }
}
