/*
 * Edits one request for stock from another location. The constructor loads the header row and its
 * detail rows for the given ID, or builds an unsaved header when the ID is 0, and binds the detail
 * table to the grid. Items are added either through a scanned or typed barcode (barkodOkut) or
 * through the stock picker (btnStok_Click); each adds a detail row and calls fisKaydet. fisKaydet
 * is the single save path: it validates the chosen location, writes the header, stamps the
 * returned ID into every detail row, writes those rows, then reloads them so new rows get database
 * IDs. Header edits reach it through formDegisti, but only after construction has finished and
 * once rows exist. A header marked as sent disables input and makes the add paths return early.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Microsoft.WindowsCE.Forms;

namespace ObtaRio
{
    /// <summary>
    /// Form for one request; all state lives in the fields below and is shared by every handler.
    /// </summary>
    public class NLokasyonTalep : Form
    {
        #region FormElemanlari
        private IContainer components;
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
        private InputPanel klvFis;
        private Button btnSatirSil;
        private TabControl tabControl1;
        private TabPage tabTalep;
        private Panel panel3;
        private TabPage tabStoklar;
        private Panel panel4;
        private Panel panel1;
        private Panel panel5;
        private Button btnTemizle;
        #endregion
        /// <summary>
        /// Stays false until the constructor's last step, so the change events fired while
        /// DataYukle fills the header controls do not trigger a save through formDegisti.
        /// </summary>
        bool FA;
        /// <summary>
        /// fisNo is the header ID, with 0 meaning a request not yet stored; fisKaydet overwrites it
        /// with the ID the save returns. rFis is the header row that fisKaydet writes, replaced
        /// after each save by the stored row that baslikGuncelle reads.
        /// </summary>
        int fisNo; DataTable tbLokasyonTalep; DataTable tbLokasyonTalepDetay; DataRow rFis; 
        /// <summary>
        /// Read from the loaded header; when true the constructor disables input, and barkodOkut
        /// and btnStok_Click return without adding anything.
        /// </summary>
        bool gonderildi;
        /// <summary>
        /// The last TextBox or DateTimePicker that got focus, so btnKly_Click can put focus back
        /// there after toggling the on-screen keyboard.
        /// </summary>
        object oFKonum;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Two tabs are built: tabTalep holds the header fields (location, date, note, total) and
        /// tabStoklar holds the barcode bar over the grid. panel2 is the bottom bar; its btnTemizle
        /// starts hidden until DataYukle's stock check shows it.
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
            this.tabTalep = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabStoklar = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnTemizle = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabTalep.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabStoklar.SuspendLayout();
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
            this.cmbLokasyon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLokasyon.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbLokasyon.Location = new System.Drawing.Point(53, 3);
            this.cmbLokasyon.Name = "cmbLokasyon";
            this.cmbLokasyon.Size = new System.Drawing.Size(574, 21);
            this.cmbLokasyon.TabIndex = 18;
            this.cmbLokasyon.TabStop = false;
            this.cmbLokasyon.SelectedIndexChanged += new System.EventHandler(this.cmbLokasyon_SelectedIndexChanged);
            // 
            // txBelgeNo
            // 
            this.txBelgeNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txBelgeNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txBelgeNo.Location = new System.Drawing.Point(53, 50);
            this.txBelgeNo.Name = "txBelgeNo";
            this.txBelgeNo.Size = new System.Drawing.Size(574, 21);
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
            this.label1.Text = "Not";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dtFisTarihi
            // 
            this.dtFisTarihi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtFisTarihi.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dtFisTarihi.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dtFisTarihi.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFisTarihi.Location = new System.Drawing.Point(53, 26);
            this.dtFisTarihi.Name = "dtFisTarihi";
            this.dtFisTarihi.ShowUpDown = true;
            this.dtFisTarihi.Size = new System.Drawing.Size(574, 22);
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
            this.btnStok.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnStok.BackColor = System.Drawing.Color.White;
            this.btnStok.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnStok.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnStok.Location = new System.Drawing.Point(543, 3);
            this.btnStok.Name = "btnStok";
            this.btnStok.Size = new System.Drawing.Size(36, 21);
            this.btnStok.TabIndex = 28;
            this.btnStok.TabStop = false;
            this.btnStok.Text = "Stok";
            this.btnStok.Click += new System.EventHandler(this.btnStok_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnEnter.BackColor = System.Drawing.Color.White;
            this.btnEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnEnter.Location = new System.Drawing.Point(523, 3);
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
            this.lbBarkod.Location = new System.Drawing.Point(-1, 7);
            this.lbBarkod.Name = "lbBarkod";
            this.lbBarkod.Size = new System.Drawing.Size(40, 13);
            this.lbBarkod.Text = "Barkod";
            this.lbBarkod.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txBarkod
            // 
            this.txBarkod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txBarkod.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.txBarkod.Location = new System.Drawing.Point(40, 3);
            this.txBarkod.Name = "txBarkod";
            this.txBarkod.Size = new System.Drawing.Size(482, 21);
            this.txBarkod.TabIndex = 26;
            this.txBarkod.GotFocus += new System.EventHandler(this.txBarkod_GotFocus);
            this.txBarkod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txBarkod_KeyPress);
            // 
            // gridHareket
            // 
            this.gridHareket.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.gridHareket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHareket.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.gridHareket.Location = new System.Drawing.Point(0, 54);
            this.gridHareket.Name = "gridHareket";
            this.gridHareket.RowHeadersVisible = false;
            this.gridHareket.Size = new System.Drawing.Size(630, 340);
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
            this.lbAciklama.Size = new System.Drawing.Size(518, 32);
            this.lbAciklama.Text = "Açıklama";
            // 
            // btnKly
            // 
            this.btnKly.BackColor = System.Drawing.Color.White;
            this.btnKly.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnKly.Location = new System.Drawing.Point(518, 0);
            this.btnKly.Name = "btnKly";
            this.btnKly.Size = new System.Drawing.Size(60, 32);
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
            this.btnKapat.Location = new System.Drawing.Point(578, 0);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(60, 32);
            this.btnKapat.TabIndex = 0;
            this.btnKapat.TabStop = false;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // lbToplamGenel
            // 
            this.lbToplamGenel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lbToplamGenel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.lbToplamGenel.ForeColor = System.Drawing.Color.Yellow;
            this.lbToplamGenel.Location = new System.Drawing.Point(53, 74);
            this.lbToplamGenel.Name = "lbToplamGenel";
            this.lbToplamGenel.Size = new System.Drawing.Size(132, 18);
            this.lbToplamGenel.Text = "Toplam : 0";
            // 
            // btnSatirSil
            // 
            this.btnSatirSil.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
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
            this.tabControl1.Controls.Add(this.tabTalep);
            this.tabControl1.Controls.Add(this.tabStoklar);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(638, 423);
            this.tabControl1.TabIndex = 33;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabTalep
            // 
            this.tabTalep.BackColor = System.Drawing.Color.SteelBlue;
            this.tabTalep.Controls.Add(this.panel4);
            this.tabTalep.Controls.Add(this.panel1);
            this.tabTalep.Location = new System.Drawing.Point(4, 25);
            this.tabTalep.Name = "tabTalep";
            this.tabTalep.Size = new System.Drawing.Size(630, 394);
            this.tabTalep.Text = "Lokasyon Talep ";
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
            this.panel4.Location = new System.Drawing.Point(0, 27);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(630, 94);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(630, 27);
            // 
            // tabStoklar
            // 
            this.tabStoklar.Controls.Add(this.gridHareket);
            this.tabStoklar.Controls.Add(this.panel5);
            this.tabStoklar.Controls.Add(this.panel3);
            this.tabStoklar.Location = new System.Drawing.Point(4, 25);
            this.tabStoklar.Name = "tabStoklar";
            this.tabStoklar.Size = new System.Drawing.Size(630, 394);
            this.tabStoklar.Text = "Stoklar";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.SteelBlue;
            this.panel5.Controls.Add(this.btnSatirSil);
            this.panel5.Controls.Add(this.btnEnter);
            this.panel5.Controls.Add(this.lbBarkod);
            this.panel5.Controls.Add(this.btnStok);
            this.panel5.Controls.Add(this.txBarkod);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 27);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(630, 27);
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
            this.btnTemizle.Location = new System.Drawing.Point(398, 0);
            this.btnTemizle.Name = "btnTemizle";
            this.btnTemizle.Size = new System.Drawing.Size(120, 32);
            this.btnTemizle.TabIndex = 4;
            this.btnTemizle.TabStop = false;
            this.btnTemizle.Text = "Problemli Satırları Sil";
            this.btnTemizle.Visible = false;
            this.btnTemizle.Click += new System.EventHandler(this.btnTemizle_Click);
            // 
            // NLokasyonTalep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "NLokasyonTalep";
            this.Text = "Lokasyon Talep";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabTalep.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tabStoklar.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The order of steps matters: fisNo must be set before DataYukle queries by it, and FA is
        /// set last so that loading the controls saves nothing.
        /// </summary>
        public NLokasyonTalep(int iFisNo)
        {
            fisNo = iFisNo;
            InitializeComponent();
            new gridSet().butonSetEt(this);
            DataYukle();
            // On WinCE the spacer panel and the bottom bar with the keyboard and close buttons are
            // hidden.
            if (Veri.OsName == "WinCE")
            {
                this.panel1.Visible = false;
                this.panel2.Visible = false;
            }
            // A sent request is shown read-only; the bottom bar colour marks that state.
            if (this.gonderildi)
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
            FA = true;
        }
        
        #region Fonksiyonlar
        
        /// <summary>
        /// Binds the location list, loads the header and detail rows for fisNo, then copies the
        /// header into the controls and sets up the grid.
        /// </summary>
        private void DataYukle()
        {
            cmbLokasyon.DataSource = Veri.dSet.Tables["lokasyon"];
            cmbLokasyon.DisplayMember = "AD";
            cmbLokasyon.ValueMember = "ID";

            // The tables are created only once and reused, so the grid binding made below keeps
            // pointing at the same detail table object.
            if (tbLokasyonTalep == null)
                tbLokasyonTalep = new DataTable();
            if (tbLokasyonTalepDetay == null)
                tbLokasyonTalepDetay = new DataTable();
            Veri.VTC.tabloDoldur(ref tbLokasyonTalep, "SELECT F.* FROM lokasyonTalep F WHERE F.ID=" + fisNo);
            Veri.VTC.tabloDoldur(ref tbLokasyonTalepDetay, "SELECT D.*,S.KOD,S.AD,B.AD STOK_BIRIM_AD " +
                "FROM lokasyonTalepDetay D " +
                    "Inner Join lokasyonTalep F ON F.id=D.lokasyonTalep " +
                    "Inner Join stok S ON S.ID=D.stok " +
                    "Inner Join stokBirim B ON B.ID=D.stokBirim " +
                    "Where D.lokasyonTalep=" + fisNo);
            // The grid style made in varsayilanGorunum maps by this table name, so it must match
            // for the columns to apply.
            tbLokasyonTalepDetay.TableName = "lokasyonTalepDetay";
            tbLokasyonTalep.TableName = "lokasyonTalep";

            if (fisNo > 0 && (tbLokasyonTalep.Rows.Count == 0 || tbLokasyonTalep == null))
            {
                // Closed here the form would be disposed before its caller shows it, so it closes
                // as soon as it is shown.
                MessageBox.Show("Belge Bulunamadı...\r\n" + "Tablo : " + "Fis" + "\r\n" + "ID=" + fisNo);
                Load += delegate { Close(); };
                return;
            }
            else
            {
                // A new request gets a header row kept only in memory, with the user's own
                // location as both source and target. kayitKontrol rejects that target, so nothing
                // is saved until another location is chosen.
                if (fisNo == 0 && tbLokasyonTalep.Rows.Count == 0)
                {
                    this.rFis = this.tbLokasyonTalep.NewRow();
                    this.rFis["lokasyon"] = Veri.kullaniciLokasyon;
                    this.rFis["hangiLokasyon"] = Veri.kullaniciLokasyon;
                    this.rFis["tarih"] = DateTime.Now;
                    this.rFis["personel"] = Veri.kullaniciId;
                    this.rFis["aciklama"] = "";
                    this.rFis["aktif"] = true;
                    this.rFis["gonderildi"] = false;
                    rFis["fisId"] = 0;
                    tbLokasyonTalep.Rows.Add(rFis);
                }
                if (fisNo > 0 && tbLokasyonTalep != null && tbLokasyonTalep.Rows.Count > 0)
                {
                    rFis = tbLokasyonTalep.Rows[0];
                    // The stored flag is read through its string form, e.g. "True" parses to true.
                    this.gonderildi = bool.Parse(rFis["gonderildi"].ToString());
                }
            }
            // Setting these fires TextChanged, ValueChanged and SelectedIndexChanged, but FA is
            // still false here, so formDegisti saves nothing.
            this.txBelgeNo.Text = rFis["aciklama"].ToString();
            this.dtFisTarihi.Value = DateTime.Parse(rFis["tarih"].ToString());
            cmbLokasyon.SelectedValue = rFis["hangiLokasyon"];

            if (tbLokasyonTalepDetay != null)
            {
                // A stored grid layout is loaded first; the default columns are built only when it
                // leaves the grid with no table style.
                new gridSet().formGorunumYukle(this);
                if (gridHareket.TableStyles.Count == 0)
                {
                    varsayilanGorunum();
                }
                gridHareket.DataSource = tbLokasyonTalepDetay;

                // When the stock check reports problem rows, the button that deletes rows whose
                // aciklama is not 'Normal' is shown.
                if (Veri.stokKontrol == true)
                {
                    //Stok Kontrol
                    if (Veri.StokKontrolEt(gridHareket))
                    {
                        btnTemizle.Visible = true;
                    }
                    else
                    {
                        MessageBox.Show("Problemli satir bulunamadı");
                    }
                }
            }
            else
            {
                MessageBox.Show("Fiş Detay Oluşamadı");
                return;
            }
        }

        /// <summary>
        /// Builds the default column set: ID, barcode, quantity and stock name, in that display
        /// order, then stores it as the form's layout.
        /// </summary>
        private void varsayilanGorunum()
        {
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            tableStyle.MappingName = tbLokasyonTalepDetay.TableName;

            DataGridTextBoxColumn colID = new DataGridTextBoxColumn();
            colID.HeaderText = "DetayId";
            colID.MappingName = "ID";
            colID.Format = "#0";
            colID.Width = 50;
            // Rows not yet saved have no ID, so this column shows "Yeni" for them until the reload
            // in fisKaydet fills the ID in.
            colID.NullText = "Yeni";

            DataGridTextBoxColumn colbarkod = new DataGridTextBoxColumn();
            colbarkod.HeaderText = "Barkod";
            colbarkod.MappingName = "barkod";
            colbarkod.Format = "";
            colbarkod.Width = 130;

            DataGridTextBoxColumn colstok = new DataGridTextBoxColumn();
            colstok.HeaderText = "Stok";
            colstok.MappingName = "AD";
            colstok.Format = "";
            colstok.Width = 200;

            DataGridTextBoxColumn colmiktar = new DataGridTextBoxColumn();
            colmiktar.HeaderText = "Miktar";
            colmiktar.MappingName = "miktar";
            colmiktar.Format = "n2";
            colmiktar.Width = 80;

            tableStyle.GridColumnStyles.Add(colID);
            tableStyle.GridColumnStyles.Add(colbarkod);
            tableStyle.GridColumnStyles.Add(colmiktar);
            tableStyle.GridColumnStyles.Add(colstok);
            gridHareket.TableStyles.Add(tableStyle);

            new gridSet().formGorunumKaydet(this);
        }
        
        /// <summary>
        /// Header edits are written only once construction is done and at least one item exists, so
        /// changing the note on an empty request saves nothing.
        /// </summary>
        private void formDegisti()
        {
            if (FA && tbLokasyonTalepDetay.Rows.Count > 0)
            {
                fisKaydet();
            }
        }

        /// <summary>
        /// Resolves the barcode box text to a stock and a quantity, then adds a detail row and
        /// saves. barkodMiktari holds a quantity from the barcode, and 0 means the user is asked.
        /// </summary>
        private void barkodOkut()
        {
            if (!kayitKontrol())
            {
                return;
            }
            if (gonderildi)
            {
                return;
            }

            Decimal barkodMiktari = 0;
            string barkodNo = txBarkod.Text;
            //Miktarlı Barkod
            if (txBarkod.Text.Contains("*"))
            {
                string[] parcalar = txBarkod.Text.Split('*');
                if (parcalar.Length > 1)
                {
                    if (Veri.isNumeric(parcalar[0]))
                    {
                        barkodMiktari = decimal.Parse(parcalar[0]);
                    }
                    else
                    {
                        barkodMiktari = 0;
                    }
                    barkodNo = parcalar[1];
                }
            }

            // Scale labels are tested on the whole raw text, so a match here overrides the '*'
            // split above. Characters 0–6 become the lookup code and characters 7–11 hold the
            // amount.
            if (txBarkod.Text.Trim().Length == 13)
            {
                if (Veri.teraziBayrakTartim.Count > 0)
                {
                    for (int i = 0; i < Veri.teraziBayrakTartim.Count; i++)
                    {
                        if (txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakTartim[i]))
                        {
                            barkodNo = txBarkod.Text.Trim().Substring(0, 7);
                            if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5)))
                            {
                                // Weight flags divide by 1000: an amount of "01250" gives 1.25.
                                barkodMiktari = decimal.Parse(txBarkod.Text.Trim().Substring(7, 5)) / 1000;
                            }
                        }
                    }
                }

                // For the count flag the same five characters are a whole count, e.g. "00004"
                // gives 4.
                if (Veri.teraziBayrakAdet.Trim().Length > 0 && txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakAdet))
                {
                    barkodNo = txBarkod.Text.Trim().Substring(0, 7);
                    if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5)))
                    {
                        barkodMiktari = decimal.Parse(txBarkod.Text.Trim().Substring(7, 5));
                    }
                }
            }

            //Fiş Kaydetme   ***********
            if (fisNo <= 0)
            {
                fisKaydet();
            }

            DataRow dr = Veri.VTC.barkodBulAlis(barkodNo);
            if (dr != null)
            {
                DataRow drS = tbLokasyonTalepDetay.NewRow();
                drS["lokasyonTalep"] = fisNo;
                drS["stok"] = dr["STOK"];
                drS["barkod"] = dr["BARKOD"];
                drS["stokBirim"] = dr["STOK_BIRIM"];
                drS["kab"] = "0";
                drS["hkMiktar"] = dr["CARPAN"];
                drS["aciklama"] = "";
                drS["STOK_BIRIM_AD"] = dr["STOK_BIRIM_AD"];
                drS["KOD"] = dr["KOD"];
                drS["AD"] = dr["AD"];
                // boxReturn is preset to "1" before the dialog; a non-numeric answer falls back to
                // quantity 1. hkMiktar is the quantity times the unit's CARPAN, e.g. 5 × 12 = 60.
                if (barkodMiktari == 0)
                {
                    Veri.boxReturn = "1";
                    NBox frmBox = new NBox("Stok Miktar", drS["AD"].ToString(), 0);
                    frmBox.miktarVerisi = true;
                    frmBox.ShowDialog();
                    if (Veri.isNumeric(Veri.boxReturn))
                    {
                        drS["miktar"] = decimal.Parse(Veri.boxReturn);
                        drS["hkMiktar"] = decimal.Parse(drS["miktar"].ToString()) * decimal.Parse(dr["CARPAN"].ToString());
                    }
                    else
                    {
                        drS["miktar"] = 1;
                        drS["hkMiktar"] = decimal.Parse(dr["CARPAN"].ToString());
                    }
                }
                else
                {
                    drS["miktar"] = barkodMiktari;
                    drS["hkMiktar"] = barkodMiktari * decimal.Parse(dr["CARPAN"].ToString());
                }
                // fisKaydet writes the new row and reloads the table, which gives the row its
                // database ID.
                tbLokasyonTalepDetay.Rows.Add(drS);
                this.fisKaydet();
                dr = null;
                txBarkod.Text = "";
            }
            else
            {
                // For an unknown code the user may open a new stock card. When that card leaves a
                // numeric value in btnEkleDeger, the same box text is scanned again by recursion.
                if (MessageBox.Show("Stok Bulunamadı...!\r\n" + "Yeni Stok Kartı Açılsınmı?", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Veri.btnEkleDeger = "";
                    NStokKart stokKart = new NStokKart(barkodNo);
                    stokKart.ShowDialog();
                    if (Veri.isNumeric(Veri.btnEkleDeger))
                    {
                        barkodOkut();
                    }
                    else
                    {
                        MessageBox.Show("StokKartı Tanımlamamadı");
                    }
                }
                else
                {
                    lbAciklama.Text = "Barkod Bulunamadı";
                    lbAciklama.ForeColor = Color.Yellow;
                }
            }
        }

        /// <summary>
        /// Target location must be a numeric ID and must differ from the user's own location; each
        /// failure explains itself, focuses the list and returns false.
        /// </summary>
        private bool kayitKontrol()
        {

            if (!Veri.isNumeric(cmbLokasyon.SelectedValue.ToString()))
            {
                lbAciklama.Text = "Hatalı Lokasyon...!";
                MessageBox.Show("Lokasyon Seçilemedi....!");
                cmbLokasyon.Focus();
                return false;
            }
            if (Veri.isNumeric(cmbLokasyon.SelectedValue.ToString()) && Veri.kullaniciLokasyon.ToString() == cmbLokasyon.SelectedValue.ToString())
            {
                lbAciklama.Text = "Hatalı Lokasyon...!";
                MessageBox.Show("Kendi Lokasyonunuzdan Talep Yapamazsınız....!");
                cmbLokasyon.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// The one save path. It copies the controls into rFis, writes it, refreshes the header,
        /// stamps and writes the detail rows, and reloads them. It returns true only when the
        /// reload finds rows.
        /// </summary>
        private bool fisKaydet()
        {
            if (!kayitKontrol())
            {
                return false;
            }

            this.rFis["lokasyon"] = Veri.kullaniciLokasyon;
            this.rFis["hangiLokasyon"] = cmbLokasyon.SelectedValue;
            this.rFis["tarih"] = this.dtFisTarihi.Value;
            this.rFis["aciklama"] = this.txBelgeNo.Text.Trim();
            lbAciklama.Text = "Kaydediliyor";
            // Lets the "Kaydediliyor" text paint before the save call blocks.
            Application.DoEvents();
            // A positive return is taken as the stored header ID and becomes fisNo.
            fisNo = Veri.VTC.kaydetSatir(this.rFis);
            if (fisNo > 0)
            {
                baslikGuncelle();
                detayGuncelle();
                if (Veri.VTC.tableKaydet(tbLokasyonTalepDetay))
                {
                    // The same table object is cleared and refilled through a reader instead of
                    // being replaced, so the grid bound to it shows the stored rows with their
                    // IDs. When the reload finds no rows, the table stays empty.
                    tbLokasyonTalepDetay.Rows.Clear();
                    DataTable tbTalepDetay = new DataTable();
                    Veri.VTC.tabloDoldur(ref tbTalepDetay, "SELECT D.*,S.KOD,S.AD,B.AD STOK_BIRIM_AD " +
                        "FROM lokasyonTalepDetay D Inner Join lokasyonTalep F ON F.Id=D.lokasyonTalep Inner Join stok S ON S.ID=D.stok Inner Join stokBirim B ON B.ID=D.stokBirim " +
                        "Where D.lokasyonTalep=" + fisNo);
                    if (tbTalepDetay != null && tbTalepDetay.Rows.Count > 0)
                    {
                        DataTableReader tDrOku = new DataTableReader(tbTalepDetay);
                        tbLokasyonTalepDetay.Load(tDrOku);
                        lbAciklama.Text = "Kaydedildi [" + fisNo + "]";

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Writes the current header ID into every detail row so rows added before the first save
        /// point to the stored header.
        /// </summary>
        private void detayGuncelle()
        {
            if (tbLokasyonTalepDetay != null && tbLokasyonTalepDetay.Rows.Count > 0)
            {
                foreach (DataRow dr in tbLokasyonTalepDetay.Rows)
                {
                    dr["lokasyonTalep"] = fisNo;
                }
            }
            tbLokasyonTalepDetay.TableName = "lokasyonTalepDetay";
        }

        /// <summary>
        /// Re-reads the stored header and makes it rFis, so later saves work on the stored row
        /// rather than the in-memory one built for a new request. If nothing is found, rFis is left
        /// unchanged.
        /// </summary>
        private void baslikGuncelle()
        {
            DataTable tbTalep = new DataTable();
            Veri.VTC.tabloDoldur(ref tbTalep, "SELECT F.* FROM lokasyonTalep F WHERE F.ID=" + fisNo);
            tbTalep.TableName = "lokasyonTalep";
            if (tbTalep != null && tbTalep.Rows.Count > 0)
            {
                rFis = tbTalep.Rows[0];
            }
            tbLokasyonTalep.TableName = "lokasyonTalep";
        }
        
        #endregion

        #region FormOlaylari

        /// <summary>
        /// Each header change saves at once through formDegisti; for the note this means a save on
        /// every keystroke once rows exist.
        /// </summary>
        private void cmbLokasyon_SelectedIndexChanged(object sender, EventArgs e)
        {
            formDegisti();
        }

        private void txBelgeNo_TextChanged(object sender, EventArgs e)
        {
            formDegisti();
        }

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

        /// <summary>
        /// Adds an item chosen from the stock list. btnEkleDeger is preset to "-1", so a cancelled
        /// list leaves a non-positive value and nothing is added.
        /// </summary>
        private void btnStok_Click(object sender, EventArgs e)
        {
            if (!kayitKontrol())
            {
                return;
            }
            if (gonderildi)
            {
                return;
            }

            Veri.btnEkleTip = Veri.ListeTip.stokListe;
            Veri.btnEkleDeger = "-1";

            NStok frmList = new NStok();
            frmList.ShowDialog();
            // A new request is stored here even when the list was cancelled.
            if (fisNo <= 0)
            {
                fisKaydet();
            }

            if (Veri.isNumeric(Veri.btnEkleDeger) && int.Parse(Veri.btnEkleDeger) > 0)
            {
                DataRow dr = Veri.VTC.stokBul(int.Parse(Veri.btnEkleDeger));
                if (dr != null)
                {
                    DataRow drS = tbLokasyonTalepDetay.NewRow();
                    drS["lokasyonTalep"] = fisNo;
                    drS["stok"] = dr["STOK"];
                    drS["barkod"] = dr["BARKOD"];
                    drS["stokBirim"] = dr["STOK_BIRIM"];
                    drS["kab"] = "0";
                    drS["hkMiktar"] = dr["CARPAN"];
                    drS["miktar"] = 1;
                    drS["aciklama"] = "";
                    drS["STOK_BIRIM_AD"] = dr["STOK_BIRIM_AD"];
                    drS["KOD"] = dr["KOD"];
                    drS["AD"] = dr["AD"];
                    Veri.rFisDetay = drS;
                    Veri.boxReturn = "1";
                    //Miktar Birim Sayfasına Atma
                    NBox frmMiktar = new NBox("Miktar Girişi", dr["AD"].ToString() + " ", int.Parse(dr["stok"].ToString()));
                    frmMiktar.ShowDialog();
                    // An answer in the form "quantity|unit ID|unit name", e.g. "3|7|Adet", sets
                    // quantity 3 and unit 7. hkMiktar becomes 3 times the carpan of unit 7, found
                    // among the stokBul rows (one per unit of the stock). An empty answer or "Seç"
                    // keeps quantity 1 and the default unit.
                    if (Veri.boxReturn != "" && Veri.boxReturn != "Seç")
                    {
                        string[] gelen = Veri.boxReturn.Split('|');
                        if (gelen.Length == 3)
                        {
                            drS["miktar"] = decimal.Parse(gelen[0]);
                            drS["stokBirim"] = int.Parse(gelen[1]);
                            drS["STOK_BIRIM_AD"] = gelen[2];
                            drS["hkMiktar"] = decimal.Parse(drS["miktar"].ToString()) * decimal.Parse(dr.Table.Select("STOK_BIRIM=" + drS["stokBirim"])[0]["CARPAN"].ToString());
                        }
                    }

                    // The row is added only if Veri.rFisDetay is still non-null after the dialog.
                    if (Veri.rFisDetay != null)
                    {
                        tbLokasyonTalepDetay.Rows.Add(Veri.rFisDetay);
                        fisKaydet();
                    }
                    dr = null;
                    txBarkod.Text = "";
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
        /// Enter with non-blank text submits the scan; the key is marked handled so it is not
        /// passed on to the box.
        /// </summary>
        private void txBarkod_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '\r') & (txBarkod.Text.Trim().Length > 0))
            {
                e.Handled = true;
                barkodOkut();
            }
        }

        private void gridHareket_CurrentCellChanged(object sender, EventArgs e)
        {
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            fisKaydet();
        }

        /// <summary>
        /// Toggles the on-screen keyboard and returns focus to the last recorded field, matched by
        /// its exact type name.
        /// </summary>
        private void btnKly_Click(object sender, EventArgs e)
        {
            if (this.klvFis.Enabled)
            {
                this.klvFis.Enabled = false;
            }
            else
            {
                this.klvFis.Enabled = true;
            }
            if (oFKonum != null && oFKonum.GetType().Name == "TextBox")
            {
                TextBox txKonum = (TextBox)oFKonum;
                txKonum.Focus();
            }

            if (oFKonum != null && oFKonum.GetType().Name == "DateTimePicker")
            {
                DateTimePicker dtKonum = (DateTimePicker)oFKonum;
                dtKonum.Focus();
            }
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }
        
        /// <summary>
        /// Deletes the row at the grid's current index. Rows with a numeric id are also deleted in
        /// the database; rows not yet saved are only removed in memory. A stored request is then
        /// saved and reloaded.
        /// </summary>
        private void btnSatirSil_Click(object sender, EventArgs e)
        {
            if (tbLokasyonTalepDetay.Rows.Count > 0)
            {
                DialogResult dr = MessageBox.Show("Seçilen Satır Silinsinmi?", "ONAY", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)

                {
                    DataRow drS = tbLokasyonTalepDetay.Rows[gridHareket.CurrentRowIndex];
                    int rId = 0;
                    if (Veri.isNumeric(drS["id"].ToString()))
                    {
                        rId = int.Parse(drS["id"].ToString());
                    }

                    tbLokasyonTalepDetay.Rows.Remove(drS);
                    if (rId > 0)
                    {
                        Veri.VTC.sqlCalistir("Delete From lokasyonTalepDetay Where id=" + rId);
                    }
                    if (fisNo > 0)
                    {
                        fisKaydet();
                    }
                }
            }
        }

        /// <summary>
        /// Index 1 is the Stoklar tab; focusing the barcode box there lets the next scan land in
        /// it.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 1)
            {
                txBarkod.Focus();
            }
        }

        /// <summary>
        /// Removes every row whose aciklama is not 'Normal', after one confirmation.
        /// </summary>
        private void btnTemizle_Click(object sender, EventArgs e)
        {
            if (tbLokasyonTalepDetay.Rows.Count > 0)
            {

                // Select returns an array, so removing those rows from the table inside the loop
                // below does not disturb the iteration.
                DataRow[] dList = tbLokasyonTalepDetay.Select("aciklama<>'Normal'");
                if (dList.Length == 0)
                {
                    return;
                }
                DialogResult dr = MessageBox.Show("Seçilen Satır Silinsinmi?", "ONAY", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    string sList = "";

                    foreach (DataRow drS in dList)
                    {
                        string rId = drS["id"].ToString();
                        if (rId != "") { sList += rId + ","; }
                        tbLokasyonTalepDetay.Rows.Remove(drS);
                    }
                    // The ids are joined into one list, e.g. "12,15," trimmed to "12,15", and
                    // deleted with a single statement.
                    Veri.VTC.sqlCalistir("Delete From lokasyonTalepDetay Where id in (" + sList.TrimEnd(',') + ")");
                    if (fisNo > 0)
                    {
                        fisKaydet();
                    }
                }
            }
        }
        
        #endregion
    }
}
