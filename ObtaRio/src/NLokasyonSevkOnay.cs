/*
 * Lets a handheld user pick a transfer slip bound for their location, count its lines by scanning,
 * and then approve it or file a correction request. One DataGrid serves two modes. In list mode it
 * shows tbListe, and btnListele and btnSec read "Listele" and "Seç". After fisDetayGoster it shows
 * tbfisDetay, and those buttons read "Kaydet" and "Menu". The handlers branch on that button text.
 * Every count change goes into tbfisDetay's OKUNAN column and is written through ds to the XML
 * file named by detayFile, which fisDetayYukle reads back when the same slip is reopened. Approval
 * deletes that file and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;

namespace ObtaRio
{
    public class NLokasyonSevkOnay : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel2;
        protected Label lbAciklama;
        private Button btnKly;
        private Button btnKapat;
        private Panel panel1;
        private DataGrid gridListe;
        private Panel panel4;
        private Label lbBaslik;
        private Button btnSec;
        private Button btnListele;
        private Panel panelBarkod;
        private TextBox txBarkod;
        private Label label1;
        private Button btEnter;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private ContextMenu cMenu;
        private MenuItem menuMiktarGir;
        private MenuItem menuSifirla;
        private MenuItem menuTumSifirla;
        private MenuItem menuItem4;
        private MenuItem menuMiktarSor;
        private MenuItem menuItem1;
        private MenuItem menuYenidenAl;
        private MenuItem menuCiftTiklamaEsitle;
        private MenuItem menuTumunuEsitle;
        private MenuItem menuDuzeltmeTalepEt;
        private ContextMenu cMenuListe;
        private MenuItem menuSec;
        private MenuItem menuOnayla;
        /// <summary>
        /// Slips awaiting approval, built by tListe and filled by fisListele; its TableName must
        /// stay "tbListe" to match the grid style.
        /// </summary>
        private DataTable tbListe;
        /// <summary>
        /// Detail lines of the open slip. MIKTAR_FIS holds the shipped quantity and OKUNAN the
        /// counted one; every comparison in this form is between these two columns.
        /// </summary>
        private DataTable tbfisDetay;
        /// <summary>
        /// The slip row last chosen in BelgeSec; the approve, reload and correction paths all take
        /// the slip ID from here.
        /// </summary>
        private DataRow rwFis;

        /// <summary>
        /// Container that holds tbFisDetay, so WriteXml and ReadXml save and restore the counts as
        /// a whole data set.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Per-slip XML path built in BelgeSec from belgeYolu and the slip ID; it stays empty until
        /// a slip is chosen.
        /// </summary>
        string detayFile = "";
        /// <summary>
        /// Builds the controls, binds the empty list table and leaves the form in list mode;
        /// nothing is queried until Listele is pressed.
        /// </summary>
        public NLokasyonSevkOnay()
        {
            InitializeComponent();
            gridSet gs = new gridSet();
            gs.butonSetEt(this);
            DataYukle();
            lbAciklama.Text = "Listeleye tıklayıp fişleri görebilirsiniz.";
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
        /// Docked layout. The barcode panel starts hidden and appears only in detail mode,
        /// menuMiktarSor starts checked so plain scans prompt for a quantity, and the grid starts
        /// with the list context menu attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new Panel();
            this.lbAciklama = new Label();
            this.btnKly = new Button();
            this.btnKapat = new Button();
            this.panel1 = new Panel();
            this.gridListe = new DataGrid();
            this.cMenuListe = new ContextMenu();
            this.menuSec = new MenuItem();
            this.menuOnayla = new MenuItem();
            this.panel4 = new Panel();
            this.btnListele = new Button();
            this.btnSec = new Button();
            this.lbBaslik = new Label();
            this.panelBarkod = new Panel();
            this.btEnter = new Button();
            this.txBarkod = new TextBox();
            this.label1 = new Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.cMenu = new ContextMenu();
            this.menuMiktarGir = new MenuItem();
            this.menuSifirla = new MenuItem();
            this.menuTumSifirla = new MenuItem();
            this.menuTumunuEsitle = new MenuItem();
            this.menuItem1 = new MenuItem();
            this.menuYenidenAl = new MenuItem();
            this.menuDuzeltmeTalepEt = new MenuItem();
            this.menuItem4 = new MenuItem();
            this.menuMiktarSor = new MenuItem();
            this.menuCiftTiklamaEsitle = new MenuItem();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelBarkod.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.DimGray;
            this.panel2.Controls.Add(this.lbAciklama);
            this.panel2.Controls.Add(this.btnKly);
            this.panel2.Controls.Add(this.btnKapat);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 423);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(638, 32);
            // 
            // lbAciklama
            // 
            this.lbAciklama.Dock = DockStyle.Fill;
            this.lbAciklama.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lbAciklama.ForeColor = Color.White;
            this.lbAciklama.Location = new Point(0, 0);
            this.lbAciklama.Name = "lbAciklama";
            this.lbAciklama.Size = new Size(538, 32);
            this.lbAciklama.Text = "Açıklama";
            // 
            // btnKly
            // 
            this.btnKly.BackColor = Color.White;
            this.btnKly.Dock = DockStyle.Right;
            this.btnKly.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnKly.ForeColor = Color.FromArgb(192, 0, 0);
            this.btnKly.Location = new Point(538, 0);
            this.btnKly.Name = "btnKly";
            this.btnKly.Size = new Size(55, 32);
            this.btnKly.TabIndex = 2;
            this.btnKly.TabStop = false;
            this.btnKly.Text = "Klavye";
            this.btnKly.Click += new EventHandler(this.btnKly_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.BackColor = Color.White;
            this.btnKapat.DialogResult = DialogResult.Cancel;
            this.btnKapat.Dock = DockStyle.Right;
            this.btnKapat.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnKapat.ForeColor = Color.FromArgb(192, 0, 0);
            this.btnKapat.Location = new Point(593, 0);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new Size(45, 32);
            this.btnKapat.TabIndex = 0;
            this.btnKapat.TabStop = false;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new EventHandler(this.btnKapat_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.SteelBlue;
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(638, 22);
            // 
            // gridListe
            // 
            this.gridListe.BackgroundColor = Color.Gainsboro;
            this.gridListe.ContextMenu = this.cMenuListe;
            this.gridListe.Dock = DockStyle.Fill;
            this.gridListe.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.gridListe.Location = new Point(0, 70);
            this.gridListe.Name = "gridListe";
            this.gridListe.RowHeadersVisible = false;
            this.gridListe.Size = new Size(638, 353);
            this.gridListe.TabIndex = 0;
            this.gridListe.DoubleClick += new EventHandler(this.gridListe_DoubleClick);
            this.gridListe.CurrentCellChanged += new EventHandler(this.gridListe_CurrentCellChanged);
            // 
            // cMenuListe
            // 
            this.cMenuListe.MenuItems.Add(this.menuSec);
            this.cMenuListe.MenuItems.Add(this.menuOnayla);
            // 
            // menuSec
            // 
            this.menuSec.Text = "Seç";
            this.menuSec.Click += new EventHandler(this.menuSec_Click);
            // 
            // menuOnayla
            // 
            this.menuOnayla.Text = "Onayla";
            this.menuOnayla.Click += new EventHandler(this.menuOnayla_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.SteelBlue;
            this.panel4.Controls.Add(this.btnListele);
            this.panel4.Controls.Add(this.btnSec);
            this.panel4.Controls.Add(this.lbBaslik);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Location = new Point(0, 22);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(638, 24);
            // 
            // btnListele
            // 
            this.btnListele.BackColor = Color.White;
            this.btnListele.Dock = DockStyle.Right;
            this.btnListele.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnListele.ForeColor = Color.FromArgb(34, 34, 34);
            this.btnListele.Location = new Point(536, 0);
            this.btnListele.Name = "btnListele";
            this.btnListele.Size = new Size(57, 24);
            this.btnListele.TabIndex = 34;
            this.btnListele.TabStop = false;
            this.btnListele.Text = "Listele";
            this.btnListele.Click += new EventHandler(this.btnListele_Click);
            // 
            // btnSec
            // 
            this.btnSec.BackColor = Color.White;
            this.btnSec.Dock = DockStyle.Right;
            this.btnSec.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnSec.ForeColor = Color.FromArgb(34, 34, 34);
            this.btnSec.Location = new Point(593, 0);
            this.btnSec.Name = "btnSec";
            this.btnSec.Size = new Size(45, 24);
            this.btnSec.TabIndex = 33;
            this.btnSec.TabStop = false;
            this.btnSec.Text = "Seç";
            this.btnSec.Click += new EventHandler(this.btnSec_Click);
            // 
            // lbBaslik
            // 
            this.lbBaslik.Dock = DockStyle.Fill;
            this.lbBaslik.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lbBaslik.ForeColor = Color.White;
            this.lbBaslik.Location = new Point(0, 0);
            this.lbBaslik.Name = "lbBaslik";
            this.lbBaslik.Size = new Size(638, 24);
            this.lbBaslik.Text = "Onay Bekleyenler";
            // 
            // panelBarkod
            // 
            this.panelBarkod.BackColor = Color.SteelBlue;
            this.panelBarkod.Controls.Add(this.btEnter);
            this.panelBarkod.Controls.Add(this.txBarkod);
            this.panelBarkod.Controls.Add(this.label1);
            this.panelBarkod.Dock = DockStyle.Top;
            this.panelBarkod.Location = new Point(0, 46);
            this.panelBarkod.Name = "panelBarkod";
            this.panelBarkod.Size = new Size(638, 24);
            this.panelBarkod.Visible = false;
            // 
            // btEnter
            // 
            this.btEnter.BackColor = Color.FromArgb(64, 64, 64);
            this.btEnter.Dock = DockStyle.Right;
            this.btEnter.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btEnter.ForeColor = Color.WhiteSmoke;
            this.btEnter.Location = new Point(619, 0);
            this.btEnter.Name = "btEnter";
            this.btEnter.Size = new Size(19, 24);
            this.btEnter.TabIndex = 40;
            this.btEnter.TabStop = false;
            this.btEnter.Text = "«";
            this.btEnter.Click += new EventHandler(this.btEnter_Click);
            // 
            // txBarkod
            // 
            this.txBarkod.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.txBarkod.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.txBarkod.Location = new Point(48, 2);
            this.txBarkod.Name = "txBarkod";
            this.txBarkod.Size = new Size(572, 21);
            this.txBarkod.TabIndex = 38;
            this.txBarkod.KeyPress += new KeyPressEventHandler(this.txBarkod_KeyPress);
            // 
            // label1
            // 
            this.label1.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(4, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(42, 20);
            this.label1.Text = "Barkod";
            // 
            // cMenu
            // 
            this.cMenu.MenuItems.Add(this.menuMiktarGir);
            this.cMenu.MenuItems.Add(this.menuSifirla);
            this.cMenu.MenuItems.Add(this.menuTumSifirla);
            this.cMenu.MenuItems.Add(this.menuTumunuEsitle);
            this.cMenu.MenuItems.Add(this.menuItem1);
            this.cMenu.MenuItems.Add(this.menuYenidenAl);
            this.cMenu.MenuItems.Add(this.menuDuzeltmeTalepEt);
            this.cMenu.MenuItems.Add(this.menuItem4);
            this.cMenu.MenuItems.Add(this.menuMiktarSor);
            this.cMenu.MenuItems.Add(this.menuCiftTiklamaEsitle);
            // 
            // menuMiktarGir
            // 
            this.menuMiktarGir.Text = "Miktar Gir";
            this.menuMiktarGir.Click += new EventHandler(this.menuMiktarGir_Click);
            // 
            // menuSifirla
            // 
            this.menuSifirla.Text = "Sıfırla";
            this.menuSifirla.Click += new EventHandler(this.menuSifirla_Click);
            // 
            // menuTumSifirla
            // 
            this.menuTumSifirla.Text = "Tümünü Sıfırla";
            this.menuTumSifirla.Click += new EventHandler(this.menuTumSifirla_Click);
            // 
            // menuTumunuEsitle
            // 
            this.menuTumunuEsitle.Text = "Tümünü Onayla";
            this.menuTumunuEsitle.Click += new EventHandler(this.menuTumunuEsitle_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // menuYenidenAl
            // 
            this.menuYenidenAl.Text = "Miktarları Yeniden Al";
            this.menuYenidenAl.Click += new EventHandler(this.menuYenidenAl_Click);
            // 
            // menuDuzeltmeTalepEt
            // 
            this.menuDuzeltmeTalepEt.Text = "Düzeltme Talep Et";
            this.menuDuzeltmeTalepEt.Click += new EventHandler(this.menuDuzeltmeTalepEt_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // menuMiktarSor
            // 
            this.menuMiktarSor.Checked = true;
            this.menuMiktarSor.Text = "Miktar Sor";
            this.menuMiktarSor.Click += new EventHandler(this.menuMiktarSor_Click);
            // 
            // menuCiftTiklamaEsitle
            // 
            this.menuCiftTiklamaEsitle.Text = "Çift Tıklama İle Onayla";
            this.menuCiftTiklamaEsitle.Click += new EventHandler(this.menuCiftTiklamaEsitle_Click);
            // 
            // NLokasyonSevkOnay
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(638, 455);
            this.Controls.Add(this.gridListe);
            this.Controls.Add(this.panelBarkod);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.Name = "NLokasyonSevkOnay";
            this.Text = "Lokasyon Sevk Onay";
            this.TopMost = true;
            this.WindowState = FormWindowState.Maximized;
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panelBarkod.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Both table styles are registered on the single grid, so changing DataSource between
        /// tbListe and tbFisDetay also changes the visible columns by matching TableName to
        /// MappingName. They are built only when formGorunumYukle leaves TableStyles empty, and
        /// formGorunumKaydet is then called.
        /// </summary>
        void DataYukle()
        {
            if (tbListe == null)
            {
                tbListe = tListe();
            }
            tbListe.TableName = "tbListe";
            gridSet gs = new gridSet();
            gs.formGorunumYukle(this);
            if (gridListe.TableStyles.Count == 0)
            {
                gridListeGorunum();
                gridDetayGorunum();
                gs.formGorunumKaydet(this);
            }
            gridListe.DataSource = tbListe;
        }

        /// <summary>
        /// Column style for list mode; each MappingName must equal a column in tListe and an alias
        /// in the fisListele query.
        /// </summary>
        private void gridListeGorunum()
        {

            DataGridTableStyle cTablo = new DataGridTableStyle();
            cTablo.MappingName = "tbListe";

            DataGridTextBoxColumn gcLokasyon = new DataGridTextBoxColumn();
            gcLokasyon.HeaderText = "Lokasyon";
            gcLokasyon.MappingName = "CIKISLOKASYONU";
            gcLokasyon.Width = 120;

            DataGridTextBoxColumn gcTarih = new DataGridTextBoxColumn();
            gcTarih.HeaderText = "Tarih";
            gcTarih.MappingName = "TARIH";
            gcTarih.Width = 140;
            gcTarih.Format = "dd.MM.yyyy HH:mm";

            DataGridTextBoxColumn gcBelgeno = new DataGridTextBoxColumn();
            gcBelgeno.HeaderText = "Belgeno";
            gcBelgeno.MappingName = "BELGENO";
            gcBelgeno.Width = 160;

            DataGridTextBoxColumn gcMobil = new DataGridTextBoxColumn();
            gcMobil.HeaderText = "Mobil";
            gcMobil.MappingName = "MOBIL_MI";
            gcMobil.Width = 32;

            cTablo.GridColumnStyles.Add(gcLokasyon);
            cTablo.GridColumnStyles.Add(gcTarih);
            cTablo.GridColumnStyles.Add(gcBelgeno);
            cTablo.GridColumnStyles.Add(gcMobil);
            this.gridListe.TableStyles.Add(cTablo);
        }
        /// <summary>
        /// Column style for detail mode. MIKTAR_FIS is shown as the outgoing quantity and OKUNAN as
        /// the received one; the mapping names must match the columns selected in fisDetayYukle and
        /// menuYenidenAl.
        /// </summary>
        void gridDetayGorunum()
        {
            DataGridTableStyle cTablo = new DataGridTableStyle();
            cTablo.MappingName = "tbFisDetay";
            DataGridTextBoxColumn gcBarkod = new DataGridTextBoxColumn();
            gcBarkod.HeaderText = "Barkod";
            gcBarkod.MappingName = "BARKOD";
            gcBarkod.Width = 100;

            DataGridTextBoxColumn gcCikisMiktar = new DataGridTextBoxColumn();
            gcCikisMiktar.HeaderText = "Çık.Mik";
            gcCikisMiktar.MappingName = "MIKTAR_FIS";
            gcCikisMiktar.Format = "n2";
            gcCikisMiktar.Width = 80;

            DataGridTextBoxColumn gcGirisMiktar = new DataGridTextBoxColumn();
            gcGirisMiktar.HeaderText = "Gir.Mik";
            gcGirisMiktar.MappingName = "OKUNAN";
            gcGirisMiktar.Format = "n2";
            gcGirisMiktar.Width = 80;

            DataGridTextBoxColumn gcStok = new DataGridTextBoxColumn();
            gcStok.HeaderText = "Stok";
            gcStok.MappingName = "AD";
            gcStok.Width = 180;

            DataGridTextBoxColumn gcbirim = new DataGridTextBoxColumn();
            gcbirim.HeaderText = "Birim";
            gcbirim.MappingName = "STOK_BIRIM";
            gcbirim.Width = 80;

            cTablo.GridColumnStyles.Add(gcBarkod);
            cTablo.GridColumnStyles.Add(gcCikisMiktar);
            cTablo.GridColumnStyles.Add(gcGirisMiktar);
            cTablo.GridColumnStyles.Add(gcStok);
            cTablo.GridColumnStyles.Add(gcbirim);
            this.gridListe.TableStyles.Add(cTablo);
        }
        private void btnKly_Click(object sender, EventArgs e)
        {
            if (inputPanel1.Enabled)
            {
                inputPanel1.Enabled = false;
            }
            else
            {
                inputPanel1.Enabled = true;
            }
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The same button lists slips in list mode and saves in detail mode, depending on the text
        /// fisDetayGoster gave it.
        /// </summary>
        private void btnListele_Click(object sender, EventArgs e)
        {
            if (btnListele.Text.Equals("Listele"))
            {
                fisListele();
            }
            if (btnListele.Text.Equals("Kaydet"))
            {
                fisKaydet();
            }
        }
        /// <summary>
        /// Approval is allowed only when no line has MIKTAR_FIS different from OKUNAN. A slip with
        /// any short or extra line goes to the prompt instead, where Yes files a correction request
        /// and the default No leaves the user counting.
        /// </summary>
        void fisKaydet()
        {
            if (tbfisDetay.Select("MIKTAR_FIS<>OKUNAN").Length == 0)
            {
                int fisId = 0;
                // A non-numeric ID leaves fisId at 0, which is still passed on to fisOnayla.
                if (Veri.isNumeric(rwFis["ID"].ToString()))
                {
                    fisId = int.Parse(rwFis["ID"].ToString());
                }
                fisOnayla(fisId);
            }
            else
            {
                DialogResult drs = MessageBox.Show("FİŞ ONAYLANAMAZ ..!\r\nEksik veya Fazla Ürünler Var.\r\nFiş Düzeltmesi Talep Etmek İçin EVET'i,\r\nYeniden Kontrol Etmek İçin HAYIR'ı seçiniz", "DİKKAT", MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button2);
                if (drs == DialogResult.Yes)
                {
                    duzeltmeTalepEt();
                }
            }

        }
        /// <summary>
        /// A positive return from lokasyonOnayla counts as success. Only then is the local count
        /// file deleted, so a later open of the same slip would start fresh from the database, and
        /// the form closes. On failure the file and counts are kept.
        /// </summary>
        void fisOnayla(int fisId)
        {
            int ret = Veri.VT.lokasyonOnayla(fisId);
            if (ret > 0)
            {
                MessageBox.Show("Fiş Onaylandı", "BİLGİ", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (System.IO.File.Exists(detayFile))
                {
                    System.IO.File.Delete(detayFile);
                }
                this.Close();
            }
            else
            {
                MessageBox.Show("Fiş Onaylanamadı", "BİLGİ", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Lists slips whose KARSI_LOKASYON is the user's location, whose FIS_TURU is 13, and whose
        /// ID is not yet in ONAYLANAN_LOKASYON_FISLERI. An approved slip therefore drops out of the
        /// list on the next refresh.
        /// </summary>
        void fisListele()
        {
            if (!Veri.VT.baglantiVarmi())
            {
                MessageBox.Show("Bağlantı Sağlanamadı", "KONTROL");
                return;
            }
            string sSql = @"SELECT F.ID
                        ,Case When F.MOBIL_MI=1 THEN CHAR(69) ELSE CHAR(72) END MOBIL_MI
                        , F.BELGENO
                        , F.FIS_TARIHI AS TARIH
                        , L.AD AS CIKISLOKASYONU
                        , F.ACIKLAMA
                    FROM FIS F 
                    LEFT JOIN LOKASYON L ON F.LOKASYON = L.ID 
                    LEFT JOIN LOKASYON LK ON F.KARSI_LOKASYON = LK.ID
                    WHERE F.KARSI_LOKASYON=" + Veri.kullaniciLokasyon.ToString() + @" AND (F.FIS_TURU = 13) AND (F.ID NOT IN
                        (SELECT FIS_CIKIS FROM ONAYLANAN_LOKASYON_FISLERI))";

            // Rows are loaded into the existing tbListe through a reader rather than by swapping
            // tables. This keeps its typed columns and the "tbListe" name that the grid style is
            // bound to.
            System.Data.DataTable tblTemp = new DataTable();
            tbListe.Rows.Clear();
            Veri.VT.tabloDoldur(ref tblTemp, sSql);
            if (tbListe != null && tbListe.Columns.Count > 0)
            {
                DataTableReader rdr = new DataTableReader(tblTemp);
                tbListe.Load(rdr);

            }
            if (tbListe.Rows.Count == 0)
            {
                lbAciklama.Text = "Listelenecek Kayıt Yok";
            }
            else
            {
                lbAciklama.Text = "Onaylamak için Seçiniz.";
            }
        }

        private void btnSec_Click(object sender, EventArgs e)
        {
            BelgeSec();
        }
        /// <summary>
        /// In list mode this opens the highlighted slip and derives its XML file name, for example
        /// ID 57 gives belgeYolu plus "\LO57.XML". In detail mode it pops up the count menu at the
        /// grid corner. Whenever the first branch is not taken, the list context menu (Seç/Onayla)
        /// is detached from the grid.
        /// </summary>
        void BelgeSec()
        {
            if (btnSec.Text.Equals("Seç") && (tbListe != null && tbListe.Columns.Count > 0 && tbListe.Rows.Count > 0) && gridListe.CurrentRowIndex >= 0)
            {
                rwFis = tbListe.Rows[gridListe.CurrentRowIndex];
                detayFile = Veri.VT.belgeYolu + "\\LO" + rwFis["ID"].ToString() + ".XML";
                fisDetayGoster();
            }
            else
            {
                if (btnSec.Text.Equals("Menu"))
                {
                    cMenu.Show(gridListe, new Point(3, 3));
                }
                gridListe.ContextMenu = null;
            }
        }
        /// <summary>
        /// Switches the form into detail mode: the barcode panel appears, the header shows the
        /// source location and document number, and the two buttons get the texts that
        /// btnListele_Click and BelgeSec test. A slip whose ID does not parse to a positive number
        /// gets the mode change but no detail rows.
        /// </summary>
        void fisDetayGoster()
        {
            if (rwFis == null)
            {
                return;
            }
            panelBarkod.Visible = true;
            lbBaslik.Text = rwFis["CIKISLOKASYONU"].ToString() + "\r\n[" + rwFis["BELGENO"].ToString() + "]";
            lbBaslik.Font = new Font(lbBaslik.Font.Name, 7, FontStyle.Regular);
            btnListele.Text = "Kaydet";
            btnSec.Text = "Menu";
            int fisid = 0;
            if (Veri.isNumeric(rwFis["ID"].ToString()))
            {
                fisid = int.Parse(rwFis["ID"].ToString());
            }
            if (fisid > 0)
            {
                fisDetayYukle(ref tbfisDetay, fisid);
                tbfisDetay.TableName = "tbFisDetay";
                gridListe.DataSource = tbfisDetay;
                txBarkod.Focus();
                lbAciklama.Text = "Barkod okutarak ürünleri kabul ediniz.";
                if (tbfisDetay.Rows.Count == 0)
                {
                    lbAciklama.Text = "Teslim alınacak ürün bulunamadı.";
                }
            }
        }
        /// <summary>
        /// Resumes from the slip's XML file when it exists and holds a tbFisDetay table with rows,
        /// keeping earlier counts. Otherwise it queries the slip lines with OKUNAN cast to 0. The
        /// fresh table is added to ds so that dosyayaKaydet writes it.
        /// </summary>
        void fisDetayYukle(ref System.Data.DataTable tbl, int Id)
        {
            if (System.IO.File.Exists(detayFile))
            {
                ds.ReadXml(detayFile);
                if (ds.Tables.Contains("tbFisDetay"))
                {
                    tbl = ds.Tables["tbFisDetay"];
                }
                if (tbl != null && tbl.Columns.Count > 0 && tbl.Rows.Count > 0)
                {
                    return;
                }
            }
            if (tbl == null)
            {
                tbl = new DataTable();
            }
            string sSql = @"SELECT D.ID,D.STOK,S.AD,D.BARKOD,D.KOLI_BARKODU,D.MIKTAR_FIS,CAST(0 AS DECIMAL(18,8)) OKUNAN,B.AD STOK_BIRIM,D.CARPAN 
FROM FIS_DETAY D
LEFT JOIN STOK S ON S.ID=D.STOK
LEFT JOIN STOK_BIRIM B ON B.ID=D.STOK_BIRIM
WHERE D.FIS=" + Id.ToString();
            Veri.VT.tabloDoldur(ref tbl, sSql);
            tbl.TableName = "tbFisDetay";
            ds.Tables.Add(tbl);
        }

        /// <summary>
        /// Schema for tbListe; the column names equal the aliases in the fisListele query, which is
        /// how Load maps the rows in.
        /// </summary>
        DataTable tListe()
        {
            DataTable tbl = new DataTable();
            DataColumn cID = new DataColumn("ID", System.Type.GetType("System.Int32"));
            DataColumn cMobil = new DataColumn("MOBIL_MI", System.Type.GetType("System.String"));
            DataColumn cBelgeno = new DataColumn("BELGENO", System.Type.GetType("System.String"));
            DataColumn cFisTarihi = new DataColumn("TARIH", System.Type.GetType("System.DateTime"));
            DataColumn cLokasyon = new DataColumn("CIKISLOKASYONU", System.Type.GetType("System.String"));
            DataColumn cAciklama = new DataColumn("ACIKLAMA", System.Type.GetType("System.String"));

            tbl.Columns.Add(cID);
            tbl.Columns.Add(cMobil);
            tbl.Columns.Add(cBelgeno);
            tbl.Columns.Add(cFisTarihi);
            tbl.Columns.Add(cLokasyon);
            tbl.Columns.Add(cAciklama);

            return tbl;
        }


        #region Ana sayfa Menüleri
        /// <summary>
        /// Clears the count of the highlighted line. This relies on the grid row index matching the
        /// table row index, which holds while the grid is not sorted.
        /// </summary>
        private void menuSifirla_Click(object sender, EventArgs e)
        {
            if (gridListe.CurrentRowIndex >= 0)
            {
                DataRow rwDet = tbfisDetay.Rows[gridListe.CurrentRowIndex];
                rwDet["OKUNAN"] = 0;
                dosyayaKaydet();
            }
        }

        private void menuMiktarGir_Click(object sender, EventArgs e)
        {
            if (gridListe.CurrentRowIndex >= 0)
            {
                DataRow rwDet = tbfisDetay.Rows[gridListe.CurrentRowIndex];
                miktarGiris(rwDet);
            }
        }
        /// <summary>
        /// The quantity prompt's answer is read from Veri.boxReturn, which is preset before the
        /// dialog. A leading '+' adds to the current count; otherwise the count is replaced. For
        /// example, with OKUNAN 4, "+3" gives 7 and "3" gives 3. Zero, negative or non-numeric
        /// answers leave the row unchanged, but the file is saved either way.
        /// </summary>
        void miktarGiris(DataRow rwDet)
        {
            Veri.boxReturn = "ÜE";
            decimal okuTop = decimal.Parse(rwDet["OKUNAN"].ToString());
            NBox box = new NBox("MİKTAR GİRİNİZ", rwDet["BARKOD"].ToString() + "\r\n" + rwDet["AD"].ToString(), 0);
            box.miktarVerisi = true;
            box.ShowDialog();
            box.Dispose();
            if (Veri.isNumeric(Veri.boxReturn.Replace("+", "")) && decimal.Parse(Veri.boxReturn.Replace("+", "")) > 0)
            {
                if (!Veri.boxReturn.StartsWith("+"))
                {
                    okuTop = 0;
                }
                rwDet["OKUNAN"] = okuTop + decimal.Parse(Veri.boxReturn.Replace("+", ""));
            }
            dosyayaKaydet();
        }


        /// <summary>
        /// Applies a quantity to every line sharing one barcode. A 0 passed in means ask the user,
        /// a positive value adds to the existing count, and a '+' typed in the prompt also adds.
        /// For a single row the count is set or increased directly. For several rows the quantity
        /// fills each earlier row up to its MIKTAR_FIS and the last row takes the remainder.
        /// </summary>
        void miktarGiris(DataRow[] rwDets, decimal eklenecekMiktar)
        {
            DataRow rwDetay = rwDets[0];
            bool topla = false;
            if (eklenecekMiktar == 0)
            {
                Veri.boxReturn = "ÜE";
                NBox box = new NBox("MİKTAR GİRİNİZ", rwDetay["BARKOD"].ToString() + "\r\n" + rwDetay["AD"].ToString(), 0);
                box.ShowDialog();
                box.Dispose();
                if (Veri.boxReturn.StartsWith("+"))
                {
                    topla = true;
                }
                if (Veri.isNumeric(Veri.boxReturn.Replace("+", "")))
                {
                    eklenecekMiktar = decimal.Parse(Veri.boxReturn.Replace("+", ""));
                }
                else
                {
                    lbAciklama.Text = "Hatalı Sayı Girişi";
                    return;
                }
            }
            else if (eklenecekMiktar > 0)
            {
                topla = true;
            }

            decimal okutulan = 0;
            if (rwDets.Length == 1)
            {
                if (topla)
                {
                    okutulan = decimal.Parse(rwDetay["OKUNAN"].ToString());
                }
                rwDetay["OKUNAN"] = okutulan + eklenecekMiktar;
                dosyayaKaydet();
            }
            else
            {
                // Worked example for several rows: MIKTAR_FIS 5 and 3, both counted 0, adding 7.
                // Row one has fark 5, which is below 7, so it gets 5 and 2 remain. Row two is last
                // and gets 2. Adding 10 instead leaves 5 for the last row, which then exceeds its
                // 3.
                int sira = 0;
                foreach (DataRow rw in rwDets)
                {
                    sira++;
                    if (topla)
                    {
                        okutulan = decimal.Parse(rw["OKUNAN"].ToString());
                    }

                    decimal fark = decimal.Parse(rw["MIKTAR_FIS"].ToString()) - okutulan;
                    // Earlier rows that are already full or over-counted have fark at most 0 and
                    // are skipped without using any of the quantity.
                    if (fark > 0 && sira < rwDets.Length)
                    {
                        if (fark >= eklenecekMiktar)
                        {
                            rw["OKUNAN"] = okutulan + eklenecekMiktar;
                            dosyayaKaydet();
                            break;
                        }
                        rw["OKUNAN"] = okutulan + fark;
                        eklenecekMiktar = eklenecekMiktar - fark;

                    }
                    else if (sira == rwDets.Length)
                    {
                        rw["OKUNAN"] = okutulan + eklenecekMiktar;
                        eklenecekMiktar = 0;
                        dosyayaKaydet();
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// After a confirmation whose default is No, sets every counted quantity back to zero; the
        /// file is rewritten even when the table is empty.
        /// </summary>
        private void menuTumSifirla_Click(object sender, EventArgs e)
        {
            if (tbfisDetay.Rows.Count > 0)
            {
                if (MessageBox.Show("DİKKAT\r\nTüm Okutulan Miktarlar Silinsin mi?", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
                foreach (DataRow rw in tbfisDetay.Rows)
                {
                    rw["OKUNAN"] = 0;
                }
            }
            dosyayaKaydet();
        }



        #endregion

        /// <summary>
        /// Toggles whether a scan without an embedded quantity prompts for one (checked) or counts
        /// as 1 (unchecked); barkodOkut reads this flag.
        /// </summary>
        private void menuMiktarSor_Click(object sender, EventArgs e)
        {
            if (menuMiktarSor.Checked)
            {
                menuMiktarSor.Checked = false;
            }
            else
            {
                menuMiktarSor.Checked = true;
            }
        }

        private void btEnter_Click(object sender, EventArgs e)
        {
            if (!txBarkod.Text.Trim().Equals(""))
            {
                barkodOkut();
            }
        }
        /// <summary>
        /// Splits the scanned text into a barcode and a quantity. The form "qty*code" takes the
        /// part before '*' as the quantity when numeric. A 13-character code starting with one of
        /// the teraziBayrakTartim prefixes uses its first 7 characters as the barcode and
        /// characters 7 to 11 divided by 1000 as the quantity, so "01250" there gives 1.25. The
        /// teraziBayrakAdet prefix uses the same digits as a whole count. Anything else is taken
        /// whole with quantity 0.
        /// </summary>
        void barkodBul(ref string barkod, ref decimal onMiktar)
        {
            if (!txBarkod.Text.Trim().Equals(""))
            {

                if (txBarkod.Text.Contains("*"))
                {
                    string[] flds = txBarkod.Text.Split('*');
                    if (flds.Length > 1)
                    {
                        if (Veri.isNumeric(flds[0]))
                        {
                            onMiktar = decimal.Parse(flds[0]);
                        }
                        barkod = flds[1];
                        return;
                    }
                }

                if (txBarkod.Text.Trim().Length == 13)
                {
                    if (Veri.teraziBayrakTartim.Count > 0)
                    {
                        for (int i = 0; i < Veri.teraziBayrakTartim.Count; i++)
                        {
                            if (txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakTartim[i]))
                            {
                                barkod = txBarkod.Text.Trim().Substring(0, 7);
                                if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5)))
                                {
                                    onMiktar = decimal.Parse(txBarkod.Text.Trim().Substring(7, 5)) / 1000;
                                    return;
                                }
                            }
                        }
                    }
                    // When no weight prefix matched, or the matched digits were not numeric, the
                    // count prefix is tried next. If that also fails, the barcode set from the
                    // first 7 characters is overwritten below with the full text.
                    if (Veri.teraziBayrakAdet.Trim().Length > 0 && txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakAdet))
                    {
                        barkod = txBarkod.Text.Trim().Substring(0, 7);
                        if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5)))
                        {
                            onMiktar = decimal.Parse(txBarkod.Text.Trim().Substring(7, 5));
                            return;
                        }
                    }
                    barkod = txBarkod.Text;
                    onMiktar = 0;
                }
                else
                {
                    barkod = txBarkod.Text;
                    onMiktar = 0;
                }
            }

        }
        /// <summary>
        /// Finds every detail line with the scanned barcode, doubling single quotes so the Select
        /// filter stays valid, then chooses the quantity mode. No embedded quantity either prompts
        /// or adds 1, depending on menuMiktarSor; an embedded quantity is added directly. On
        /// success the box is cleared for the next scan. On a miss the text is selected so the next
        /// scan replaces it.
        /// </summary>
        void barkodOkut()
        {
            string barkod = "";
            decimal okutulan = 0;

            barkodBul(ref barkod, ref okutulan);

            if (!barkod.Trim().Equals(""))
            {
                DataRow[] drs = tbfisDetay.Select("BARKOD='" + barkod.Replace("'", "''") + "'");
                if (drs.Length > 0)
                {
                    if (okutulan == 0 && this.menuMiktarSor.Checked)
                    {
                        miktarGiris(drs, 0);
                    }
                    else if (okutulan == 0 && !menuMiktarSor.Checked)
                    {
                        miktarGiris(drs, 1);
                    }
                    else
                    {
                        miktarGiris(drs, okutulan);
                    }
                    txBarkod.Text = "";
                    txBarkod.Focus();
                }
                else
                {
                    MessageBox.Show(barkod + " Barkodlu ürün fişte bulunamadı", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    txBarkod.SelectionStart = 0;
                    txBarkod.SelectionLength = txBarkod.Text.Length;
                    txBarkod.Focus();
                }
            }

        }

        /// <summary>
        /// Enter from the keypad or scanner triggers the lookup; marking it handled keeps the
        /// carriage return out of the text box.
        /// </summary>
        private void txBarkod_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' & txBarkod.Text.Trim().Length > 0)
            {
                e.Handled = true;
                barkodOkut();
            }
        }
        /// <summary>
        /// Refreshes shipped quantities from the database while keeping local counts. Lines matched
        /// by detail ID get the new MIKTAR_FIS, lines gone from the database are removed, and new
        /// database lines are appended with OKUNAN 0. The source OKUNAN column is reused as a
        /// marker: it is set to 1 on matched rows, so the rows still at 0 are the new ones.
        /// </summary>
        private void menuYenidenAl_Click(object sender, EventArgs e)
        {
            int fisId = 0;
            if (Veri.isNumeric(rwFis["ID"].ToString()))
            {
                fisId = int.Parse(rwFis["ID"].ToString());
            }
            DataTable tblSrc = new DataTable();
            string sSql = @"SELECT D.ID,D.STOK,S.AD,D.BARKOD,D.KOLI_BARKODU,D.MIKTAR_FIS,CAST(0 AS DECIMAL(18,8)) OKUNAN,B.AD STOK_BIRIM,D.CARPAN 
FROM FIS_DETAY D
LEFT JOIN STOK S ON S.ID=D.STOK
LEFT JOIN STOK_BIRIM B ON B.ID=D.STOK_BIRIM
WHERE D.FIS=" + fisId.ToString();
            Veri.VT.tabloDoldur(ref tblSrc, sSql);

            if (tblSrc != null && tbfisDetay.Columns.Count > 0 && tblSrc.Rows.Count > 0)
            {
                List<DataRow> dr = new List<DataRow>();
                foreach (DataRow rw in tbfisDetay.Rows)
                {

                    DataRow[] srcs = tblSrc.Select("ID=" + rw["ID"].ToString());
                    if (srcs.Length > 0)
                    {
                        rw["MIKTAR_FIS"] = srcs[0]["MIKTAR_FIS"];
                        srcs[0]["OKUNAN"] = 1;

                    }
                    else
                    {
                        dr.Add(rw);
                    }
                }

                // Removal happens after the loop, because deleting from tbfisDetay.Rows while
                // enumerating it would break the foreach.
                if (dr.Count > 0)
                {
                    foreach (DataRow rw in dr)
                    {
                        tbfisDetay.Rows.Remove(rw);
                    }
                }
                DataRow[] drs = tblSrc.Select("OKUNAN=0");
                if (drs.Length > 0)
                {
                    foreach (DataRow rw in drs)
                    {
                        DataRow rwNew = tbfisDetay.NewRow();

                        // New lines are copied column by column using tbfisDetay's column names,
                        // so both tables must share the column set selected in fisDetayYukle.
                        foreach (DataColumn clm in tbfisDetay.Columns)
                        {
                            rwNew[clm.ColumnName] = rw[clm.ColumnName];
                        }
                        tbfisDetay.Rows.Add(rwNew);
                    }
                }

            }

            tblSrc.Dispose();
            dosyayaKaydet();
        }
        /// <summary>
        /// Writes the whole data set, including the detail counts, to the slip's file. It is
        /// skipped until a detail table with columns exists, so nothing is written in list mode
        /// before a slip is opened.
        /// </summary>
        void dosyayaKaydet()
        {
            if (tbfisDetay != null && tbfisDetay.Columns.Count > 0)
            {
                ds.WriteXml(detayFile, XmlWriteMode.WriteSchema);
            }
        }

        /// <summary>
        /// Saves the counts again on every cell move.
        /// </summary>
        private void gridListe_CurrentCellChanged(object sender, EventArgs e)
        {
            dosyayaKaydet();
        }

        /// <summary>
        /// With the double-click option on, toggles a line between fully received and zero. For
        /// example, MIKTAR_FIS 6 and OKUNAN 2 becomes 6, and a second double click makes it 0.
        /// </summary>
        private void gridListe_DoubleClick(object sender, EventArgs e)
        {
            if (menuCiftTiklamaEsitle.Checked && gridListe.CurrentRowIndex > -1 && tbfisDetay.Columns.Count > 0 && tbfisDetay.Rows.Count > 0)
            {
                DataRow rw = tbfisDetay.Rows[gridListe.CurrentRowIndex];
                if (rw["OKUNAN"].Equals(rw["MIKTAR_FIS"]))
                {
                    rw["OKUNAN"] = 0;
                }
                else
                {
                    rw["OKUNAN"] = rw["MIKTAR_FIS"];
                }
                dosyayaKaydet();
            }
        }

        private void menuCiftTiklamaEsitle_Click(object sender, EventArgs e)
        {
            if (menuCiftTiklamaEsitle.Checked)
            {
                menuCiftTiklamaEsitle.Checked = false;
            }
            else
            {
                menuCiftTiklamaEsitle.Checked = true;
            }
        }

        /// <summary>
        /// Marks every line as fully received, which makes the mismatch check in fisKaydet pass. On
        /// Yes the slip is then sent for approval and the form is closed.
        /// </summary>
        private void menuTumunuEsitle_Click(object sender, EventArgs e)
        {
            if (tbfisDetay != null && tbfisDetay.Rows.Count > 0)
            {
                foreach (DataRow rw in tbfisDetay.Rows)
                {
                    rw["OKUNAN"] = rw["MIKTAR_FIS"];
                }
                dosyayaKaydet();
            }
            if (MessageBox.Show("Tümü Onaylandı. Kaydetmek İstermisiniz?", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                this.fisKaydet();
                this.Close();
            }
        }

        private void menuDuzeltmeTalepEt_Click(object sender, EventArgs e)
        {
            duzeltmeTalepEt();
        }
        /// <summary>
        /// Sends a correction request only when some line's counted quantity differs from
        /// MIKTAR_FIS. The counts are saved first, then an HTML note is built listing the barcode,
        /// name and counted quantity of each differing line.
        /// </summary>
        void duzeltmeTalepEt()
        {
            DataRow[] duzDrs = tbfisDetay.Select("MIKTAR_FIS<>OKUNAN");
            if (duzDrs.Length == 0)
            {
                MessageBox.Show("Fişin Düzeltme İhtiyacı Yok");
            }
            else
            {
                dosyayaKaydet();
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">  <html xmlns=\"http://www.w3.org/1999/xhtml\">   <head>    <meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /><title>    </title>    <style type=\"text/css\">     .cs95E872D0{text-align:left;text-indent:0pt;margin:0pt 0pt 0pt 0pt}     .cs1B16EEB5{color:#000000;background-color:transparent;font-family:Calibri;font-size:11pt;font-weight:normal;font-style:normal;}    </style>   </head>   <body>    <p class=\"cs95E872D0\"><span class=\"cs1B16EEB5\">");
                sb.AppendLine("Düzeltme Talebi (" + DateTime.Now.ToString("dd.MM.yyyy HH:mm") + ")</br>");
                foreach (DataRow rw in duzDrs)
                {
                    sb.AppendLine("Barkod :" + rw["BARKOD"].ToString() + ", Ad : " + rw["AD"].ToString() + ", Miktar : " + rw["OKUNAN"].ToString() + "</br>");
                }
                sb.AppendLine("</span></p></body>  </html>");

                // The request is stored in ISTIHBARAT under the slip's own ID. Any earlier request
                // for that slip is deleted first, so each slip keeps exactly one, the latest.
                int mevcutId = Veri.VT.sqlSayiGetir("SELECT TOP 1 ID FROM ISTIHBARAT WHERE ID=" + rwFis["ID"].ToString(), 0);
                if (mevcutId > 0)
                {
                    Veri.VT.SqlCalistir("DELETE FROM ISTIHBARAT WHERE ID=" + mevcutId.ToString());
                }
                Veri.VT.SqlCalistir("INSERT INTO ISTIHBARAT (ID,AD) VALUES (" + rwFis["ID"].ToString() + ",'" + sb.ToString().Replace("'", "''") + "')");
                MessageBox.Show("Değişiklik Talebi Gönderildi\r\nDeğişiklik tamamlanınca, Miktarları Yeniden Al yapıp fişi Onaylayabilirsiniz.");

            }

        }

        private void menuSec_Click(object sender, EventArgs e)
        {
            BelgeSec();
        }

        /// <summary>
        /// Approves from the list context menu with no count comparison. In list mode it takes the
        /// highlighted slip; in detail mode rwFis, the slip opened through BelgeSec.
        /// </summary>
        private void menuOnayla_Click(object sender, EventArgs e)
        {
            if (btnSec.Text.Equals("Seç") && gridListe.CurrentRowIndex >= 0)
            {
                rwFis = tbListe.Rows[gridListe.CurrentRowIndex];
            }
            int fisId = 0;
            if (Veri.isNumeric(rwFis["ID"].ToString()))
            {
                fisId = int.Parse(rwFis["ID"].ToString());
            }
            fisOnayla(fisId);
        }
    }
}
