/*
 * Edits one stock-transfer document: a header row from fis and its lines from fisDetay. The
 * document is loaded by id, or built in memory with defaults when the id is 0. Lines come from a
 * barcode scan or a stock pick, pass through the NFisDetay dialog via the shared Veri.rFisDetay
 * row, and are written at once together with the header by fisKaydet. fisHesapla rebuilds the
 * totals fields from every line, and fisKaydet copies those fields into the header. Header edits
 * save only once lines exist and the constructor has finished, which the FA flag controls. A
 * document whose stored header is marked sent is shown read-only.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace ObtaRio
{
    public class NLokasyonSevk : Form
    {
        #region Alanlar

        /// <summary>
        /// Id of the header row; 0 means a document not yet stored, and fisKaydet replaces it with
        /// the id returned by each save.
        /// </summary>
        int fisNo = 0;
        int cariNo=0;
        /// <summary>
        /// Document type given by the caller; for a stored document DataYukle overwrites it with
        /// the stored value.
        /// </summary>
        int fisTuru = 0;
        DataTable tbFis;
        DataTable tbFisDetay;
        /// <summary>
        /// The header row that fisKaydet writes; after each successful save baslikGuncelle points
        /// it at a freshly read row.
        /// </summary>
        DataRow rFis;

        private System.ComponentModel.IContainer components;
        private Label label4;
        private ComboBox cmbLokasyon;
        private TextBox txBelgeNo;
        private Label label1;
        private DateTimePicker dtFisTarihi;
        private Label lbTarih;
        private Button btnStok;
        private Button btnEnter;
        private Label lbBarkod;
        private TextBox txBarkod;
        private DataGrid gridHareket;
        private Panel panel2;
        private Button btnKly;
        protected Label lbAciklama;
        private Button btnKapat;
        private Label lbToplamGenel;
        private Microsoft.WindowsCE.Forms.InputPanel klvFis;
        private Button btnSatirSil;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabStok;
        private Panel panel3;
        private Panel panel4;
        private Panel panel1;
        private Panel panel5;
        private Label lbToplamlar;
        private Button btnTemizle;

        /// <summary>
        /// fisHesapla applies it to every line as the bottom discount rate; nothing in this class
        /// assigns it, so it stays 0 here.
        /// </summary>
        decimal altIskontoDec = 0; //faturalarda otomatik alt iskonto oranını tutar

        /// <summary>
        /// Totals filled by fisHesapla and read by fisKaydet; all are reset to 0 at the start of
        /// each recompute.
        /// </summary>
        decimal tutar = 0;
        decimal iskontoKalemTutar = 0;
        decimal iskontoKalemOran = 0;
        decimal iskontoAltMatrah = 0;
        decimal iskontoAltOran = 0;
        decimal iskontoAltTutar = 0;
        decimal toplamIskonto = 0;
        decimal kdvMatrahiTutar = 0;
        decimal kdvTutar = 0;
        decimal genelToplam = 0;
        decimal miktarSayisi = 0;
        /// <summary>
        /// Taken from the stored header; when true the constructor locks the inputs and barkodOkut
        /// adds nothing.
        /// </summary>
        bool gonderildi = false;
        /// <summary>
        /// Stays false while the constructor binds controls, so the change events raised by filling
        /// the header fields don't trigger a save.
        /// </summary>
        bool FA = false;

        /// <summary>
        /// The text box or date picker that last got focus, kept so btnKly can give focus back
        /// after the button click takes it.
        /// </summary>
        object oFKonum;
        #endregion

        #region Temizle
        /// <summary>
        /// Disposing the container also releases the InputPanel klvFis, which is created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Tab 0 holds the target location, date and document number; tab 1 holds the barcode bar,
        /// totals and line grid. The bottom panel holds the status label and the Klavye and Kapat
        /// buttons, plus the problem-row delete button, which starts hidden and is shown only by
        /// DataYukle.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbLokasyon = new System.Windows.Forms.ComboBox();
            this.txBelgeNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dtFisTarihi = new System.Windows.Forms.DateTimePicker();
            this.lbTarih = new System.Windows.Forms.Label();
            this.btnStok = new System.Windows.Forms.Button();
            this.btnEnter = new System.Windows.Forms.Button();
            this.lbBarkod = new System.Windows.Forms.Label();
            this.txBarkod = new System.Windows.Forms.TextBox();
            this.gridHareket = new System.Windows.Forms.DataGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbAciklama = new System.Windows.Forms.Label();
            this.btnKly = new System.Windows.Forms.Button();
            this.btnKapat = new System.Windows.Forms.Button();
            this.lbToplamGenel = new System.Windows.Forms.Label();
            this.btnSatirSil = new System.Windows.Forms.Button();
            this.klvFis = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabStok = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lbToplamlar = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnTemizle = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabStok.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();       
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.LightCyan;
            this.label4.Location = new System.Drawing.Point(3, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 21);
            this.label4.Text = "Gir.Lok.";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbLokasyon
            // 
            this.cmbLokasyon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right))));
            this.cmbLokasyon.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbLokasyon.Location = new System.Drawing.Point(53, 3);
            this.cmbLokasyon.Name = "cmbLokasyon";
            this.cmbLokasyon.Size = new System.Drawing.Size(571, 21);
            this.cmbLokasyon.TabIndex = 18;
            this.cmbLokasyon.TabStop = false;
            this.cmbLokasyon.SelectedIndexChanged += new System.EventHandler(this.cmbLokasyon_SelectedIndexChanged);
            // 
            // txBelgeNo
            // 
            this.txBelgeNo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right))));
            this.txBelgeNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txBelgeNo.Location = new System.Drawing.Point(53, 50);
            this.txBelgeNo.Name = "txBelgeNo";
            this.txBelgeNo.Size = new System.Drawing.Size(571, 21);
            this.txBelgeNo.TabIndex = 22;
            this.txBelgeNo.TabStop = false;
            this.txBelgeNo.TextChanged += new System.EventHandler(this.txBelgeNo_TextChanged);
            this.txBelgeNo.GotFocus += new System.EventHandler(this.txBelgeNo_GotFocus);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.LightCyan;
            this.label1.Location = new System.Drawing.Point(3, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 22);
            this.label1.Text = "BelgeNo";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dtFisTarihi
            // 
            this.dtFisTarihi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right))));
            this.dtFisTarihi.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dtFisTarihi.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dtFisTarihi.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFisTarihi.Location = new System.Drawing.Point(53, 26);
            this.dtFisTarihi.Name = "dtFisTarihi";
            this.dtFisTarihi.ShowUpDown = true;
            this.dtFisTarihi.Size = new System.Drawing.Size(571, 22);
            this.dtFisTarihi.TabIndex = 21;
            this.dtFisTarihi.TabStop = false;
            this.dtFisTarihi.ValueChanged += new System.EventHandler(this.dtFisTarihi_ValueChanged);
            this.dtFisTarihi.GotFocus += new System.EventHandler(this.dtFisTarihi_GotFocus);
            // 
            // lbTarih
            // 
            this.lbTarih.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbTarih.ForeColor = System.Drawing.Color.LightCyan;
            this.lbTarih.Location = new System.Drawing.Point(3, 28);
            this.lbTarih.Name = "lbTarih";
            this.lbTarih.Size = new System.Drawing.Size(44, 22);
            this.lbTarih.Text = "Tarih";
            this.lbTarih.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnStok
            // 
            this.btnStok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStok.BackColor = System.Drawing.Color.White;
            this.btnStok.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnStok.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnStok.Location = new System.Drawing.Point(541, 3);
            this.btnStok.Name = "btnStok";
            this.btnStok.Size = new System.Drawing.Size(38, 21);
            this.btnStok.TabIndex = 28;
            this.btnStok.TabStop = false;
            this.btnStok.Text = "Stok";
            this.btnStok.Click += new System.EventHandler(this.btnStok_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnter.BackColor = System.Drawing.Color.White;
            this.btnEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnEnter.Location = new System.Drawing.Point(521, 3);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(20, 21);
            this.btnEnter.TabIndex = 27;
            this.btnEnter.TabStop = false;
            this.btnEnter.Text = "«";
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // lbBarkod
            // 
            this.lbBarkod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbBarkod.ForeColor = System.Drawing.Color.LightCyan;
            this.lbBarkod.Location = new System.Drawing.Point(3, 7);
            this.lbBarkod.Name = "lbBarkod";
            this.lbBarkod.Size = new System.Drawing.Size(38, 17);
            this.lbBarkod.Text = "Barkod";
            // 
            // txBarkod
            // 
            this.txBarkod.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right))));
            this.txBarkod.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txBarkod.Location = new System.Drawing.Point(43, 3);
            this.txBarkod.Name = "txBarkod";
            this.txBarkod.Size = new System.Drawing.Size(478, 21);
            this.txBarkod.TabIndex = 26;
            this.txBarkod.GotFocus += new System.EventHandler(this.txBarkod_GotFocus);
            this.txBarkod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txBarkod_KeyPress);
            // 
            // gridHareket
            // 
            this.gridHareket.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gridHareket.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.gridHareket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHareket.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.gridHareket.Location = new System.Drawing.Point(0, 74);
            this.gridHareket.Name = "gridHareket";
            this.gridHareket.RowHeadersVisible = false;
            this.gridHareket.Size = new System.Drawing.Size(630, 320);
            this.gridHareket.TabIndex = 30;
            this.gridHareket.TabStop = false;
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
            this.lbAciklama.Size = new System.Drawing.Size(538, 32);
            this.lbAciklama.Text = "Açıklama";
            // 
            // btnKly
            // 
            this.btnKly.BackColor = System.Drawing.Color.White;
            this.btnKly.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnKly.Location = new System.Drawing.Point(538, 0);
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
            this.btnKapat.Location = new System.Drawing.Point(593, 0);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(45, 32);
            this.btnKapat.TabIndex = 0;
            this.btnKapat.TabStop = false;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // lbToplamGenel
            // 
            this.lbToplamGenel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbToplamGenel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            this.lbToplamGenel.ForeColor = System.Drawing.Color.LightCyan;
            this.lbToplamGenel.Location = new System.Drawing.Point(53, 74);
            this.lbToplamGenel.Name = "lbToplamGenel";
            this.lbToplamGenel.Size = new System.Drawing.Size(114, 18);
            this.lbToplamGenel.Text = "Toplam : 0";
            // 
            // btnSatirSil
            // 
            this.btnSatirSil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSatirSil.BackColor = System.Drawing.Color.White;
            this.btnSatirSil.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnSatirSil.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnSatirSil.Location = new System.Drawing.Point(579, 3);
            this.btnSatirSil.Name = "btnSatirSil";
            this.btnSatirSil.Size = new System.Drawing.Size(48, 21);
            this.btnSatirSil.TabIndex = 32;
            this.btnSatirSil.TabStop = false;
            this.btnSatirSil.Text = "Sat.Sil";
            this.btnSatirSil.Click += new System.EventHandler(this.btnSatirSil_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabStok);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(638, 423);
            this.tabControl1.TabIndex = 33;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.SteelBlue;
            this.tabPage1.Controls.Add(this.panel4);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(630, 394);
            this.tabPage1.Text = "Lokasyon Sevk ";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.SteelBlue;
            this.panel4.Controls.Add(this.cmbLokasyon);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.lbToplamGenel);
            this.panel4.Controls.Add(this.dtFisTarihi);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.lbTarih);
            this.panel4.Controls.Add(this.txBelgeNo);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 26);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(630, 97);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(630, 26);
            // 
            // tabStok
            // 
            this.tabStok.Controls.Add(this.gridHareket);
            this.tabStok.Controls.Add(this.panel5);
            this.tabStok.Controls.Add(this.panel3);
            this.tabStok.Location = new System.Drawing.Point(4, 25);
            this.tabStok.Name = "tabStok";
            this.tabStok.Size = new System.Drawing.Size(630, 394);
            this.tabStok.Text = "Stoklar";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.SteelBlue;
            this.panel5.Controls.Add(this.lbToplamlar);
            this.panel5.Controls.Add(this.btnEnter);
            this.panel5.Controls.Add(this.btnSatirSil);
            this.panel5.Controls.Add(this.txBarkod);
            this.panel5.Controls.Add(this.btnStok);
            this.panel5.Controls.Add(this.lbBarkod);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 27);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(630, 47);
            // 
            // lbToplamlar
            // 
            this.lbToplamlar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right))));
            this.lbToplamlar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbToplamlar.ForeColor = System.Drawing.Color.Yellow;
            this.lbToplamlar.Location = new System.Drawing.Point(3, 27);
            this.lbToplamlar.Name = "lbToplamlar";
            this.lbToplamlar.Size = new System.Drawing.Size(626, 17);
            this.lbToplamlar.Text = "Toplam : 0";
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
            this.btnTemizle.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnTemizle.ForeColor = System.Drawing.Color.White;
            this.btnTemizle.Location = new System.Drawing.Point(418, 0);
            this.btnTemizle.Name = "btnTemizle";
            this.btnTemizle.Size = new System.Drawing.Size(120, 32);
            this.btnTemizle.TabIndex = 4;
            this.btnTemizle.TabStop = false;
            this.btnTemizle.Text = "Problemli Satırları Sil";
            this.btnTemizle.Visible = false;
            this.btnTemizle.Click += new System.EventHandler(this.btnTemizle_Click);
            // 
            // NLokasyonSevk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "NLokasyonSevk";
            this.Text = "Lokasyon Sevk";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tabStok.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Temizle

        #region Methodlar
        /// <summary>
        /// fisNo and fisTuru are set before InitializeComponent and DataYukle because DataYukle's
        /// queries and new-row defaults read them.
        /// </summary>
        public NLokasyonSevk(int iFisNo,int FisTuru)
        {
            this.fisNo = iFisNo;
            this.fisTuru = FisTuru;
            // A line left in the shared row by an earlier form belongs to another document, so
            // none is pending for fisKaydet here until this form adds one.
            Veri.rFisDetay = null;
            InitializeComponent();
            gridSet g = new gridSet();
            g.butonSetEt(this);
            DataYukle();

            // With existing lines, totals are computed for the labels and the grid tab opens
            // first.
            if (tbFisDetay != null && tbFisDetay.Rows.Count > 0)
            {
                fisHesapla();
                tabControl1.SelectedIndex = 1;
            }

            // On WinCE the two empty spacer panels at the top of the tabs are hidden to save
            // screen height.
            if (Veri.OsName == "WinCE")
            {
                panel1.Visible = false;
                panel3.Visible = false;
            }

            // A sent document gets a different footer color, and every input that could change it
            // is disabled.
            if (gonderildi) 
            {
                panel2.BackColor = Color.DarkGoldenrod;
                btnEnter.Enabled = false;
                btnStok.Enabled = false;
                btnSatirSil.Enabled = false;
                btnTemizle.Enabled = false;
                cmbLokasyon.Enabled = false;
                dtFisTarihi.Enabled = false;
                txBelgeNo.Enabled = false;
                txBarkod.Enabled = false;
            }
            // Set last so that only user edits from here on reach formDegisti.
            FA = true;
        }
        /// <summary>
        /// Binds the location list, loads the header and lines for fisNo, creates a default header
        /// when none exists, copies header values into the controls and binds the grid.
        /// </summary>
        private void DataYukle()
        {
            //Set Lokasyon Combobox
            cmbLokasyon.DataSource = Veri.dSet.Tables["lokasyon"]; cmbLokasyon.DisplayMember = "AD"; cmbLokasyon.ValueMember = "ID";
            //Create Tabloyar
            if (tbFis == null) { tbFis = new DataTable(); }
            if (tbFisDetay == null) { tbFisDetay = new DataTable(); }
            //Tabloları doldur
            Veri.VTC.tabloDoldur(ref tbFis, "SELECT F.* FROM fis F LEFT JOIN cari C ON C.ID=F.CARI WHERE F.ID=" + fisNo);
            // Lines are joined to stock, unit and header so each line carries the stock code and
            // name, the unit name and the header discount; fisNo is an int, so the concatenated
            // query only ever holds a number.
            Veri.VTC.tabloDoldur(ref tbFisDetay, "SELECT D.*,S.KOD,S.AD,B.AD STOK_BIRIM_AD,F.fisIskonto FROM fisDetay D Inner Join fis F ON F.id=D.fis Inner Join stok S ON S.ID=D.stok Inner Join stokBirim B ON B.ID=D.stokBirim Where D.fis=" + fisNo);
            // The grid table style maps to the name fisDetay, so the name is set before the grid
            // is bound.
            tbFisDetay.TableName = "fisDetay";
            tbFis.TableName = "fis";
            //kontrol
            if (fisNo > 0 &&(tbFis.Rows.Count == 0 || tbFis == null))
                {
                    // An id was given but no header row came back, so the form reports it and
                    // closes as soon as it is shown (closed here it would be disposed before its
                    // caller shows it).
                    MessageBox.Show("Belge Bulunamadı...\r\n" + "Tablo : Fis\r\n" + "ID=" + fisNo);
                this.Load += delegate { this.Close(); };
                    return;
                }

            ////Fiş Yarat
            if (fisNo == 0 & tbFis.Rows.Count == 0)
            {
                // NewRow relies on the query above having given tbFis its columns although no row
                // matched. The header starts from the firm's default account and the user's own
                // location, with target location 0 until one is chosen.
                rFis = tbFis.NewRow();
                cariNo = int.Parse(Veri.dSet.Tables["firmaSabitleri"].Rows[0]["VARSAYILANCARI"].ToString());
                rFis["fisTuru"] = fisTuru;
                rFis["lokasyon"] = Veri.kullaniciLokasyon;
                rFis["cari"] = cariNo;
                rFis["cariAdres"] = 0;
                rFis["belgeNo"] = "";
                rFis["fisTarihi"] = DateTime.Now;
                rFis["dovizAd"] = 1;
                rFis["kur"] = 1;
                rFis["cariPersonel"] = Veri.kullaniciId;
                rFis["satirToplam"] = 0;
                rFis["satirIskontoToplam"] = 0;
                rFis["fisIskonto"] = "";
                rFis["fisIskontoToplam"] = 0;
                rFis["kdvToplam"] = 0;
                rFis["genelToplam"] = 0;
                rFis["vade"] = DateTime.Now.Date;
                rFis["aciklama"] = "";
                rFis["gonderildi"] = false;
                rFis["fisId"] = 0;
                rFis["karsiLokasyon"] = 0;
                tbFis.Rows.Add(rFis);
            }

            //Varsa Fiş'e Bağlantı Kur
            if (fisNo > 0 && tbFis != null && tbFis.Rows.Count > 0)
            {
                // For a stored document the account, type and sent flag come from the row,
                // overriding the type passed to the constructor.
                rFis = tbFis.Rows[0];
                cariNo = int.Parse(rFis["cari"].ToString());
                fisTuru = int.Parse(rFis["fisTuru"].ToString());
                gonderildi = bool.Parse(rFis["gonderildi"].ToString());
            }

            //Kontroller
            txBelgeNo.Text = rFis["belgeNo"].ToString();
            // These assignments raise the controls' change events, but FA is still false, so
            // nothing is saved.
            dtFisTarihi.Value = DateTime.Parse(rFis["fisTarihi"].ToString());
            cmbLokasyon.SelectedValue = rFis["karsiLokasyon"];
            
           
            //Test
            if (tbFisDetay != null)
            {
                //Grid Ayalarını Yükle
                gridSet g = new gridSet();
                // A saved grid layout is used if one exists; otherwise the default styles are
                // built.
                g.formGorunumYukle(this);
                if (gridHareket.TableStyles.Count == 0) { varsayilanGorunum(); }
                gridHareket.DataSource = tbFisDetay;
                if (Veri.stokKontrol)
                {
                    // When stock checking is on and the check reports problem lines, the button
                    // that deletes them is shown.
                    if (Veri.StokKontrolEt(gridHareket)) { btnTemizle.Visible = true; }
                    else
                    {
                        MessageBox.Show("Problemli satir bulunamadı");
                    }
                }
            }
            else
            {
                MessageBox.Show("Fiş Detay Oluşamadı");
            }
        }

        /// <summary>
        /// Builds a four-column style mapped to the fisDetay table and stores it as the form's
        /// layout so later loads find it.
        /// </summary>
        private void varsayilanGorunum()
        {
            DataGridTableStyle ts1 = new DataGridTableStyle();
            ts1.MappingName = "fisDetay";

            DataGridTextBoxColumn c01 = new DataGridTextBoxColumn();
            c01.HeaderText = "DetayId";
            c01.MappingName = "ID";
            c01.Format = "#0";
            c01.Width = 50;
            // Lines added in this session have no database id yet and show as Yeni.
            c01.NullText = "Yeni";

            DataGridTextBoxColumn c1 = new DataGridTextBoxColumn();
            c1.HeaderText = "Barkod";
            c1.MappingName = "barkod";
            c1.Format = "";
            c1.Width = 130;
           
            DataGridTextBoxColumn c2 = new DataGridTextBoxColumn();
            c2.HeaderText = "Stok";
            c2.MappingName = "AD";
            c2.Format = "";
            c2.Width = 200;

            DataGridTextBoxColumn c3 = new DataGridTextBoxColumn();
            c3.HeaderText = "Miktar";
            c3.MappingName = "miktar";
            c3.Format = "n2";
            c3.Width = 80;

            ts1.GridColumnStyles.Add(c01);
            ts1.GridColumnStyles.Add(c1);
            ts1.GridColumnStyles.Add(c2);
            ts1.GridColumnStyles.Add(c3);

            gridHareket.TableStyles.Add(ts1);
            gridSet g = new gridSet();
            g.formGorunumKaydet(this);  
        }
        /// <summary>
        /// Called by the header controls' change events; a header with no lines is never saved from
        /// here.
        /// </summary>
        private void formDegisti()
        {
            //Satır Kayıtlandığında Kaydet
            if (FA && tbFisDetay.Rows.Count > 0)
            {
                fisKaydet();
            }
        }

        /// <summary>
        /// Turns the barcode box text into a lookup code and a quantity, then looks the code up and
        /// adds a line, or offers to create a stock card when nothing matches.
        /// </summary>
        private void barkodOkut()
        {
            if (!kayitKontrol()) { return; }
           
            if (gonderildi) { return; }

            // The quantity stays 0 unless the text carries one.
            decimal dMiktar = 0;
            string sBarkod = txBarkod.Text;
            //Hilesel Tartma Kodu Ise
            if (txBarkod.Text.Contains("*"))
            {
                // Quantity*code form: for "3*ABC" the quantity is 3 and the code is ABC; a
                // non-numeric left part leaves the quantity at 0.
                string[] parcalar = txBarkod.Text.Split('*');
                if (parcalar.Length > 1)
                {
                    if (Veri.isNumeric(parcalar[0]))
                    { dMiktar = decimal.Parse(parcalar[0]); }
                    sBarkod = parcalar[1];
                }
            }

            //Terazi Barkodu
            if (txBarkod.Text.Trim().Length == 13)
            {
                //Bilgi No İle Fiyatlandırılmış Ise
                if (Veri.teraziBayrakTartim.Count > 0)
                {
                    // For a 13-character text starting with a Tartim prefix, the first 7
                    // characters become the code and characters 8 to 12 divided by 1000 become the
                    // quantity, so 01250 gives 1.25. The check uses the whole text, so it can
                    // replace values from the star form, and a later matching prefix overwrites an
                    // earlier one.
                    for (int i = 0; i < Veri.teraziBayrakTartim.Count; i++)
                    {
                        if (Veri.teraziBayrakTartim[i].Trim().Length > 0)
                        {
                            if (txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakTartim[i]))
                            {
                                sBarkod = txBarkod.Text.Trim().Substring(0, 7);
                                if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5)))
                                {
                                    dMiktar = decimal.Parse(txBarkod.Text.Trim().Substring(7, 5)) / 1000;
                                }
                            }
                        }
                    }
                }
                //Tam Adetli Barkod Okundu İse
                if (Veri.teraziBayrakAdet.Trim().Length > 0 && txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakAdet))
                {
                    // The Adet prefix keeps the 5 digits whole, so 00012 gives 12; it is checked
                    // after the Tartim prefixes and wins if both match.
                    sBarkod = txBarkod.Text.Trim().Substring(0, 7);
                    if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5)))
                    {
                        dMiktar = decimal.Parse(txBarkod.Text.Trim().Substring(7, 5));
                    }
                }
            }

            // Only the resolved code is looked up, so a prefixed 13-character barcode matches on
            // its first 7 characters.
            DataRow rBarkod = Veri.VTC.barkodBulAlis(sBarkod);
            if (rBarkod != null)
            {
                fisDetayOlusturKaydet(dMiktar, rBarkod);
            }
            else
            {
                if (MessageBox.Show("Stok Bulunamadı...!\r\n" + "Yeni Stok Kartı Açılsınmı?", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Cleared before the dialog, so a numeric value afterwards shows a stock card
                    // was saved; the scan is then retried with the same text.
                    Veri.btnEkleDeger = "";
                    NStokKart n = new NStokKart(sBarkod);
                    n.ShowDialog();
                    if (Veri.isNumeric(Veri.btnEkleDeger))
                    { barkodOkut(); }
                    else
                    { MessageBox.Show("StokKartı Tanımlamamadı"); }
                }
                else
                {
                    lbAciklama.Text = "Barkod Bulunamadı";
                    lbAciklama.ForeColor = Color.Yellow;
                }
            }
        }

        /// <summary>
        /// Fills a new line from the looked-up stock row, lets the user confirm or change it in
        /// NFisDetay, and saves it together with the header.
        /// </summary>
        private void fisDetayOlusturKaydet(decimal onMiktar, DataRow YeniR)
        {

            //Fiyat
            decimal fiyat = 0;
            // A missing last purchase price gives price 0, and the line amount is price times
            // quantity.
            if (YeniR["SON_ALIS_FIYAT"] == DBNull.Value)
            { fiyat = 0; }
            else
            { fiyat = decimal.Parse(YeniR["SON_ALIS_FIYAT"].ToString()); }
            
            //Tutar
            decimal tutar = fiyat * onMiktar;
            
            //KdvOran
            decimal kdvOran = 0;
            if (YeniR["KDV_TOPTAN"] == DBNull.Value)
            { kdvOran = 0; }
            else
            { kdvOran = decimal.Parse(YeniR["KDV_TOPTAN"].ToString()); }
            
            //İskonto
            decimal Iskonto = 0;
            if (YeniR["ISKONTO_ALIS"] == null)
            { Iskonto = 0; }
            else
            { Iskonto = Veri.VTC.iskontoToDecimal(YeniR["ISKONTO_ALIS"].ToString()); }
            
            DataRow rFD = tbFisDetay.NewRow();
            rFD["fis"] = fisNo;
            rFD["stok"] = YeniR["STOK"];
            rFD["stokBirim"] = YeniR["STOK_BIRIM"];
            rFD["barkod"] = YeniR["BARKOD"];
            rFD["koliBarkodu"] = YeniR["KOLI_BARKOD"];
            rFD["carpan"] = YeniR["CARPAN"];
            rFD["kab"]="0";
            rFD["miktar"] = onMiktar;
            rFD["miktarBedelsiz"] = 0;
            rFD["fiyat"] = fiyat;
            rFD["tutar"] = tutar;
            rFD["iskonto"] = YeniR["ISKONTO_ALIS"];
            rFD["iskontoHesap"] = Iskonto;
            rFD["kdvOran"] = kdvOran;
            // The net amount is the amount less the line discount percentage: amount 20 with
            // discount 10 gives 20 * 90 / 100 = 18.
            rFD["netTutar"] = tutar*((100-Iskonto)/100);
            rFD["aciklama"] = "";
            rFD["STOK_BIRIM_AD"] = YeniR["STOK_BIRIM_AD"];
            rFD["KOD"] = YeniR["KOD"];
            rFD["AD"] = YeniR["AD"];
            rFD["fisIskonto"] = 0;
            // The row reaches NFisDetay through the shared Veri.rFisDetay; a null value after the
            // dialog means no line is added.
            Veri.rFisDetay = rFD;
            oFKonum = null;
            NFisDetay n = new NFisDetay(true, Veri.kullaniciFiyatAd);
            n.ShowDialog();

            if (Veri.rFisDetay != null)
            {
                // The row is added and the totals recomputed before fisKaydet, which writes the
                // header with those totals and then this same row with the document id.
                tbFisDetay.Rows.Add(Veri.rFisDetay);
                fisHesapla();
            fisKaydet();
            }else{
                lbAciklama.Text = "Eklenmedi";
            }
            YeniR = null;
            txBarkod.Text = ""; 
            // Totals are recomputed for the labels, and the barcode box has been cleared for the
            // next scan.
            fisHesapla();
        }

        /// <summary>
        /// Recomputes every total from the lines in tbFisDetay and shows the result on both tabs.
        /// </summary>
        private void fisHesapla()
        {
            //Tutar
            tutar = 0;
            iskontoKalemTutar = 0;
            iskontoKalemOran = 0;

            iskontoAltMatrah = 0;
            iskontoAltOran = 0;
            iskontoAltTutar = 0;
            toplamIskonto = 0;

            kdvMatrahiTutar = 0;
            kdvTutar = 0;
            genelToplam = 0;

            miktarSayisi = 0;
            foreach (DataRow r in tbFisDetay.Rows)
            {
                iskontoAltOran = altIskontoDec;

                miktarSayisi += decimal.Parse(r["miktar"].ToString());
                decimal kdvsizTutar = decimal.Parse(r["tutar"].ToString());
                decimal kalemIskontoTutar = decimal.Parse(r["iskontoHesap"].ToString());
                decimal kdvOran = decimal.Parse(r["kdvOran"].ToString());
               
                // Example line: amount 200, line discount 10, VAT 18 and bottom rate 0 give a
                // discount of 20, a base of 180, VAT of 32.4 and a line total of 212.4.
                decimal calTKalem = kdvsizTutar / 100 * kalemIskontoTutar;//kaleme uygulanan iskonto tutarı
                decimal calTAltMatrah = kdvsizTutar - calTKalem; //Alta İskonto İçin İskondo Uygulanan Matrah
                decimal calTAlt = calTAltMatrah / 100 * iskontoAltOran; //Hesaplanan Alt İskonto Tutarı
                decimal calTmatrah = kdvsizTutar - (calTKalem + calTAlt);//KDV Matrahı Hesaplanıyor
                decimal calKdv = calTmatrah / 100 * kdvOran; //KDV Hesaplanıyor
                decimal calGtoplam = calTmatrah + calKdv; 
                tutar += kdvsizTutar;
                iskontoKalemTutar += calTKalem;
                iskontoAltMatrah += calTAltMatrah;
                iskontoAltTutar += calTAlt;

                kdvMatrahiTutar += calTmatrah;
                kdvTutar += calKdv;
                genelToplam += calGtoplam;
            }
           
            // The rate is computed only when both sums are positive, so a zero amount is never a
            // divisor.
            if (tutar > 0 && iskontoKalemTutar > 0)
            {
                iskontoKalemOran = (iskontoKalemTutar) / (tutar) * 100;
            }

            toplamIskonto = iskontoKalemTutar + iskontoAltTutar;
            if (tutar > 0 && toplamIskonto > 0)
            {
                decimal toplamToplamIskontoOran = toplamIskonto / tutar * 100;
            }

            
            // Both labels show the grand total; the stock tab also shows the summed quantity.
            lbToplamGenel.Text = "Toplam : " + genelToplam.ToString("#,#0.#0");
            lbToplamlar.Text = "Toplam : " + genelToplam.ToString("#,#0.#0") + "  ,Miktar :" + miktarSayisi.ToString("#0.#00");
        }

        /// <summary>
        /// Blocks saving and adding lines until a numeric target location is chosen that differs
        /// from the user's own. On failure it opens the header tab and focuses the location list.
        /// </summary>
        private bool kayitKontrol()
        {
            if (!Veri.isNumeric(Convert.ToString(cmbLokasyon.SelectedValue)))
            {
                lbAciklama.Text = "Hatalı Lokasyon...!";


                MessageBox.Show("Lokasyon Seçilemedi....!");

                tabControl1.SelectedIndex = 0;
                cmbLokasyon.Focus();
                return false;
            }

            // The ids are compared as strings, so the user's location and the selected value must
            // print the same.
            if (Veri.isNumeric(cmbLokasyon.SelectedValue.ToString()) && Veri.kullaniciLokasyon.ToString() == cmbLokasyon.SelectedValue.ToString()) 
            {
            lbAciklama.Text = "Hatalı Lokasyon...!";

            MessageBox.Show("Kendi Lokasyonunuza Çıkış Yapamazsınız....!");

            tabControl1.SelectedIndex = 0;
            cmbLokasyon.Focus();
            return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the header with the current control values and totals, then the last line handed
        /// through Veri.rFisDetay; returns false if either write fails.
        /// </summary>
        private bool fisKaydet()
        {
            //Kontroller
            if (!kayitKontrol()) { return false; }
            
            rFis["lokasyon"] = Veri.kullaniciLokasyon;
            rFis["karsiLokasyon"] = cmbLokasyon.SelectedValue;
            rFis["fisTarihi"] = dtFisTarihi.Value;
            // A blank document number becomes LS, the last digit of the hash code of
            // Veri.kullaniciId, a dash and the current time as yyMMddHHmmss, for example LS5-
            // followed by 12 digits.
            if (txBelgeNo.Text.Trim() == "")
            {
                txBelgeNo.Text = "LS" + Veri.kullaniciId.GetHashCode().ToString().Substring(Veri.kullaniciId.GetHashCode().ToString().Length - 1, 1) + "-" + DateTime.Now.ToString("yyMMddHHmmss");
            }

            rFis["belgeNo"] = txBelgeNo.Text.Trim();
            rFis["dovizAd"] = 1;
            rFis["kur"] = 1;
            // The header totals come from the fields that fisHesapla last filled.
            rFis["satirToplam"] = kdvMatrahiTutar;
            rFis["satirIskontoToplam"] = iskontoKalemTutar;
            rFis["fisIskonto"] = 0;
            rFis["fisIskontoToplam"] = iskontoAltTutar;
            rFis["kdvToplam"] = kdvTutar;
            rFis["genelToplam"] = genelToplam;
            rFis["vade"] = dtFisTarihi.Value.Date;
            // The account is set to Veri.varsayilanCari on every save, whatever cariNo was loaded.
            rFis["cari"] = Veri.varsayilanCari;

            //KAYDET
            lbAciklama.Text = "Kaydediliyor";
            // Lets the status text paint before the blocking save.
            Application.DoEvents();
            // The returned id replaces fisNo, so a new document keeps its id for every later save
            // and line.
            fisNo = Veri.VTC.kaydetSatir(rFis);
            if (fisNo > 0)
            {
                // The header is read again so that rFis reflects the stored row for the next save.
                baslikGuncelle();

                // Veri.rFisDetay stays set after the save, so every later save writes that line
                // again until a delete clears it.
                if (Veri.rFisDetay != null)
                {
                    Veri.rFisDetay["fis"] = fisNo;
                    int detayId = Veri.VTC.kaydetSatir(Veri.rFisDetay);
                    if (detayId > -1)
                    {
                        // The new id is stored in the row, so the grid no longer shows Yeni for
                        // it.
                        Veri.rFisDetay["id"] = detayId;
                    }
                    else
                    {
                        lbAciklama.ForeColor = Color.Red;
                        lbAciklama.Text = "Kaydedilemedi";
                        return false;
                    }
                }
                lbAciklama.ForeColor = Color.White;
                lbAciklama.Text = "Kaydedildi [" + fisNo + "]";
                return true;
            }
            else
            {
                lbAciklama.ForeColor = Color.Red;
                lbAciklama.Text = "Fiş Kaydedilemedi";
                return false;
            }
        }

        /// <summary>
        /// Sets the current document id on every loaded line.
        /// </summary>
        private void detayGuncelle()
        {
            //detay verilerini fisNo Güncelle
            if (tbFisDetay != null && tbFisDetay.Rows.Count > 0)
            {
                foreach (DataRow r in tbFisDetay.Rows)
                {
                    r["fis"] = fisNo;
                }
            }
            tbFisDetay.TableName = "fisDetay";
        }

        /// <summary>
        /// Reads the header for fisNo into a new table and points rFis at its row; tbFis still
        /// holds the earlier row.
        /// </summary>
        private void baslikGuncelle()
        {
            DataTable t = new DataTable();
            //Tabloları doldur
            Veri.VTC.tabloDoldur(ref t, "SELECT F.* FROM fis F LEFT JOIN cari C ON C.ID=F.CARI WHERE F.ID=" + fisNo);
            t.TableName = "fis";

            if (t != null && t.Rows.Count > 0)
            {
                rFis = t.Rows[0];
            }
            tbFis.TableName = "fis";
        }
        #endregion Methodlar

        #region events
        /// <summary>
        /// Location, document number and date changes each go through formDegisti, which saves only
        /// once lines exist.
        /// </summary>
        private void cmbLokasyon_SelectedIndexChanged(object sender, EventArgs e)
        {
            formDegisti();
        }
        private void txBelgeNo_TextChanged(object sender, EventArgs e)
        {
            formDegisti();
        }
        /// <summary>
        /// The focus handlers record the control in oFKonum for btnKly.
        /// </summary>
        private void txBelgeNo_GotFocus(object sender, EventArgs e)
        {
            oFKonum = sender;
        }
        private void dtFisTarihi_ValueChanged(object sender, EventArgs e)
        {
            formDegisti();
        }
        private void dtFisTarihi_GotFocus(object sender, EventArgs e)
        {
            oFKonum = sender;
        }
       
        #endregion events

        #region İşlem Paneli
        /// <summary>
        /// Opens the stock list; a positive numeric id left in Veri.btnEkleDeger is looked up and
        /// added as a line with quantity 1. The value starts at -1, so closing without a pick adds
        /// nothing.
        /// </summary>
        private void btnStok_Click(object sender, EventArgs e)
        {
            if (!kayitKontrol()) { return; }
            Veri.btnEkleTip = Veri.ListeTip.stokListe;
            Veri.btnEkleDeger = "-1";
            NStok n = new NStok();
            n.ShowDialog();

            if (Veri.isNumeric(Veri.btnEkleDeger))
            {
                if (int.Parse(Veri.btnEkleDeger) > 0)
                {
                    DataRow r = Veri.VTC.stokBul(int.Parse(Veri.btnEkleDeger));
                    if (r != null)
                    {
                        fisDetayOlusturKaydet(1, r);
                    }
                }
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            barkodOkut();
        }

        private void txBarkod_GotFocus(object sender, EventArgs e)
        {
            oFKonum = sender;
        }

        /// <summary>
        /// Enter on a non-blank barcode runs the scan; marking the key handled keeps the text box
        /// from processing it further.
        /// </summary>
        private void txBarkod_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13 && txBarkod.Text.Trim().Length > 0)
            {
                e.Handled = true;

                barkodOkut();
            }
        }

        private void gridHareket_CurrentCellChanged(object sender, EventArgs e)
        {
         
        }

        #endregion

        #region Alt Panel
        private void btnKaydet_Click(object sender, EventArgs e)
        {
            fisKaydet();
        }

        /// <summary>
        /// Toggles the on-screen keyboard, then gives focus back to the last recorded field,
        /// because the button click took it. The type is matched by its exact name.
        /// </summary>
        private void btnKly_Click(object sender, EventArgs e)
        {
            if (klvFis.Enabled) { klvFis.Enabled = false; }
            else { klvFis.Enabled = true; }
            if (oFKonum != null && oFKonum.GetType().Name == "TextBox")
            {
                TextBox t = (TextBox)oFKonum;
                t.Focus();
            }
            if (oFKonum != null && oFKonum.GetType().Name == "DateTimePicker")
            {
                DateTimePicker d = (DateTimePicker)oFKonum;
                d.Focus();
            }
        }

        /// <summary>
        /// btnKapat also carries DialogResult Cancel, so when the form is shown modally the click
        /// closes it either way.
        /// </summary>
        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Deletes the grid's current line from the table and, when it has a database id, from
        /// fisDetay. It then recomputes the totals and, for a stored document, saves the header
        /// again.
        /// </summary>
        private void btnSatirSil_Click(object sender, EventArgs e)
        {
            if (tbFisDetay.Rows.Count > 0)
            {
                DialogResult cevap = MessageBox.Show("Seçilen Satır Silinsinmi?", "ONAY", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (cevap == DialogResult.Yes)
                {
                    // The grid's current row index is used as the index into tbFisDetay.Rows, the
                    // table the grid is bound to.
                    DataRow r = tbFisDetay.Rows[gridHareket.CurrentRowIndex];
                    int rId = 0;
                    if (Veri.isNumeric(r["id"].ToString()))
                    { rId = int.Parse(r["id"].ToString()); }
                    tbFisDetay.Rows.Remove(r);
                    // Clearing the shared row stops fisKaydet from writing the removed line again.
                    Veri.rFisDetay = null;
                    // Lines added but never saved have no numeric id and are only removed from
                    // memory.
                    if (rId > 0)
                    {
                        Veri.VTC.sqlCalistir("Delete From fisDetay Where id=" + rId);
                    }
                    fisHesapla();
                    if (this.fisNo > 0)
                    {
                        fisKaydet();
                    }
                }
            }
        }

        /// <summary>
        /// Opening the stock tab puts focus in the barcode box so the next scan lands there.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 1)
            {
                txBarkod.Focus();
            }
        }

        /// <summary>
        /// Deletes every line whose aciklama is not Normal with one statement; ids 4 and 7 give the
        /// list "4,7" once the trailing comma is trimmed.
        /// </summary>
        private void btnTemizle_Click(object sender, EventArgs e)
        {
            if (tbFisDetay.Rows.Count > 0)
            {
                DataRow[] rSilinecekler = tbFisDetay.Select("aciklama<>'Normal'");
                if (rSilinecekler.Length == 0) { return; }
                DialogResult cevap = MessageBox.Show("Seçilen Satır Silinsinmi?", "ONAY", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (cevap == DialogResult.Yes)
                {
                    string rIDS = "";
                    foreach (DataRow r in rSilinecekler)
                    {

                        if (r["id"].ToString() != "") { rIDS += r["id"].ToString() + ","; }
                        // Rows are removed as their ids are collected, so the table matches the
                        // delete that follows.
                        tbFisDetay.Rows.Remove(r);
                    }
                    Veri.VTC.sqlCalistir("Delete From fisDetay Where id in (" + rIDS.TrimEnd(',') + ")");
                    fisHesapla();
                    if (this.fisNo > 0)
                    {
                        fisKaydet();
                    }
                }
            }
        }
        #endregion

    }
}
