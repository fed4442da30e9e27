/*
 * Opens a new stock card on the handheld. The card is written to the local tables stok,
 * stokStokBirim (CARPAN 1, VARSAYILAN 1) and stokBarkod with negative ids, so it never clashes with
 * an id from the server; NListe.yeniStokGonder later creates it on the server with YENI_STOK_KARTI
 * and puts the server's ids in place of the negative ones. The new stock id is handed back through
 * Veri.btnEkleDeger, so a caller that cleared it first retries its barcode lookup when it is
 * numeric.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace ObtaRio
{
    public class NStokKart : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox txBarkod;
        private TextBox txAd;
        private ComboBox cmbVergi;
        private ComboBox cmbBirim;
        private Button btnKaydet;
        protected Label lbAciklama;
        private Button btnKly;
        private Button btnKapat;
        private InputPanel ınputPanel1;

        public NStokKart()
        {
            InitializeComponent();
            // Binding to the stokVergi table with ValueMember ID makes SelectedValue the chosen
            // row's ID, which btnKaydet_Click writes to STOK_VERGI; the unit box below feeds
            // STOK_BIRIM the same way.
            cmbVergi.DataSource = Veri.dSet.Tables["stokVergi"]; cmbVergi.DisplayMember = "AD"; cmbVergi.ValueMember = "ID";
            cmbBirim.DataSource = Veri.dSet.Tables["stokBirim"]; cmbBirim.DisplayMember = "AD"; cmbBirim.ValueMember = "ID";
        }

        /// <summary>
        /// Opened for a barcode that no stock has; the barcode is filled in and the name box gets
        /// the focus.
        /// </summary>
        public NStokKart(string barkod) : this()
        {
            txBarkod.Text = barkod;
            txAd.Select();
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txBarkod = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txAd = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbVergi = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbBirim = new System.Windows.Forms.ComboBox();
            this.btnKaydet = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbAciklama = new System.Windows.Forms.Label();
            this.btnKly = new System.Windows.Forms.Button();
            this.btnKapat = new System.Windows.Forms.Button();
            this.ınputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txBarkod);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txAd);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cmbVergi);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.cmbBirim);
            this.panel1.Controls.Add(this.btnKaydet);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(638, 423);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.LightCyan;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 21);
            this.label1.Text = "Barkod";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txBarkod
            // 
            this.txBarkod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txBarkod.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txBarkod.Location = new System.Drawing.Point(59, 9);
            this.txBarkod.MaxLength = 20;
            this.txBarkod.Name = "txBarkod";
            this.txBarkod.Size = new System.Drawing.Size(568, 21);
            this.txBarkod.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.ForeColor = System.Drawing.Color.LightCyan;
            this.label2.Location = new System.Drawing.Point(3, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 21);
            this.label2.Text = "Adı";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txAd
            // 
            this.txAd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txAd.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txAd.Location = new System.Drawing.Point(59, 36);
            this.txAd.MaxLength = 100;
            this.txAd.Name = "txAd";
            this.txAd.Size = new System.Drawing.Size(568, 21);
            this.txAd.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.ForeColor = System.Drawing.Color.LightCyan;
            this.label3.Location = new System.Drawing.Point(3, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 21);
            this.label3.Text = "Kdv";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbVergi
            // 
            this.cmbVergi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbVergi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVergi.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbVergi.Location = new System.Drawing.Point(59, 63);
            this.cmbVergi.Name = "cmbVergi";
            this.cmbVergi.Size = new System.Drawing.Size(568, 21);
            this.cmbVergi.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.LightCyan;
            this.label4.Location = new System.Drawing.Point(3, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 21);
            this.label4.Text = "Birim";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbBirim
            // 
            this.cmbBirim.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbBirim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBirim.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbBirim.Location = new System.Drawing.Point(59, 90);
            this.cmbBirim.Name = "cmbBirim";
            this.cmbBirim.Size = new System.Drawing.Size(568, 21);
            this.cmbBirim.TabIndex = 4;
            // 
            // btnKaydet
            // 
            this.btnKaydet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKaydet.BackColor = System.Drawing.Color.White;
            this.btnKaydet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKaydet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnKaydet.Location = new System.Drawing.Point(547, 117);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(80, 26);
            this.btnKaydet.TabIndex = 5;
            this.btnKaydet.Text = "Kaydet";
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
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
            this.lbAciklama.BackColor = System.Drawing.Color.DimGray;
            this.lbAciklama.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAciklama.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbAciklama.ForeColor = System.Drawing.Color.White;
            this.lbAciklama.Location = new System.Drawing.Point(0, 0);
            this.lbAciklama.Name = "lbAciklama";
            this.lbAciklama.Size = new System.Drawing.Size(526, 32);
            this.lbAciklama.Text = "Yeni Stok Kartı";
            // 
            // btnKly
            // 
            this.btnKly.BackColor = System.Drawing.Color.White;
            this.btnKly.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnKly.Location = new System.Drawing.Point(526, 0);
            this.btnKly.Name = "btnKly";
            this.btnKly.Size = new System.Drawing.Size(57, 32);
            this.btnKly.TabIndex = 7;
            this.btnKly.TabStop = false;
            this.btnKly.Text = "Klavye";
            this.btnKly.Click += new System.EventHandler(this.btnKly_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.BackColor = System.Drawing.Color.White;
            this.btnKapat.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKapat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKapat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnKapat.Location = new System.Drawing.Point(583, 0);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(55, 32);
            this.btnKapat.TabIndex = 6;
            this.btnKapat.TabStop = false;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // NStokKart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NStokKart";
            this.Text = "Yeni Stok Kartı";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Checks the entries, then writes the stock, its default unit and its barcode, each with
        /// an id one below the lowest id of its table (and below 0).
        /// </summary>
        private void btnKaydet_Click(object sender, EventArgs e)
        {
            string barkod = txBarkod.Text.Trim();
            // Trim makes a barcode or name of only spaces count as missing. SelectedValue stays
            // null when the bound table has no rows, so that case is stopped here too.
            if (barkod == "" || txAd.Text.Trim() == "" || cmbVergi.SelectedValue == null || cmbBirim.SelectedValue == null)
            {
                lbAciklama.Text = "Eksik Bilgi...!";
                MessageBox.Show("Barkod, Adı, Kdv ve Birim Girilmelidir....!");
                return;
            }
            // This runs before any id is taken or row is written, so a known barcode leaves all
            // three tables untouched.
            if (Veri.VTC.barkodBul(barkod) != null)
            {
                lbAciklama.Text = "Barkod Kayıtlı...!";
                MessageBox.Show("Bu Barkod Başka Bir Stokta Kayıtlı....!");
                return;
            }
            // Each table gets its own id from its own minimum, and all three are taken before the
            // first insert.
            int stok = yeniId("stok"), stokStokBirim = yeniId("stokStokBirim"), stokBarkod = yeniId("stokBarkod");
            // The && chain stops at the first insert that returns false, so later rows are not
            // tried. The unit row carries the stock id and the barcode row carries the unit id,
            // which links the three rows.
            if (kayitEkle("stok", new string[] { "ID", "AD", "STOK_VERGI", "AKTIF" }, new object[] { stok, txAd.Text.Trim(), cmbVergi.SelectedValue, true })
                && kayitEkle("stokStokBirim", new string[] { "ID", "STOK", "STOK_BIRIM", "CARPAN", "VARSAYILAN" }, new object[] { stokStokBirim, stok, cmbBirim.SelectedValue, 1, true })
                && kayitEkle("stokBarkod", new string[] { "ID", "STOK_STOK_BIRIM", "BARKOD" }, new object[] { stokBarkod, stokStokBirim, barkod }))
            {
                // This is set only on success. Closing through Kapat leaves the value as the
                // caller left it.
                Veri.btnEkleDeger = stok.ToString();
                this.Close();
                return;
            }
            lbAciklama.Text = "Kaydedilemedi";
            // Shows the connection's Hata text, the error from the insert that failed.
            MessageBox.Show("Stok Kartı Kaydedilemedi\r\n" + Veri.VTC.Hata);
        }

        private int yeniId(string tablo)
        {
            // A minimum of -3 gives min(-3,0)-1 = -4. A minimum of 57, or a result of 0, gives -1,
            // so new ids always stay below zero.
            return Math.Min(Veri.VTC.sqlInt32("SELECT MIN(ID) FROM " + tablo, 0), 0) - 1;
        }

        /// <summary>
        /// Inserts one row through the table's parameterised insert; columns not given stay NULL.
        /// </summary>
        private bool kayitEkle(string tablo, string[] alanlar, object[] degerler)
        {
            DataTable tb = new DataTable(tablo);
            // WHERE 1=0 returns no rows, only the table's columns, so NewRow gets the live schema
            // with every column unset.
            Veri.VTC.tabloDoldur(ref tb, "SELECT * FROM " + tablo + " WHERE 1=0");
            DataRow r = tb.NewRow();
            for (int i = 0; i < alanlar.Length; i++)
            {
                // A name in alanlar that the table lacks makes the DataRow indexer throw.
                r[alanlar[i]] = degerler[i];
            }
            Tablo t = Veri.VTC.bulTablo(tablo);
            // The parameterless komutInsert lists every non-identity field as an @name parameter,
            // and SqlInsert takes the values from r.
            return Veri.VTC.SqlInsert(t.komutInsert(), r, t);
        }

        private void btnKly_Click(object sender, EventArgs e)
        {
            // Each press flips the on-screen keyboard between shown and hidden.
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
    }
}
