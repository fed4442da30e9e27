/*
 * Runs a two-stage receipt screen for one supplier, held in the same grid. In the first stage the
 * grid shows tbSiparis, the supplier's orders, and a SEC column marks each order "Evet" or
 * "Hayır". The second stage binds tbSiparisDetay, the lines of the chosen orders, where scans or
 * typed amounts add to TESLIM against KALAN. Button captions double as the mode flag, so the click
 * and double-click handlers read btnListele.Text and btnSec.Text to decide what to do. Both tables
 * live in one DataSet, so a single WriteXml saves the whole state to the supplier's file, and
 * "Kaydet" posts the totals.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data;
using System.Xml;
using System.Drawing;

namespace ObtaRio
{
    public class NSiparisKabul : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel2;
        protected Label lbAciklama;
        private Button btnKly;
        private Button btnKapat;
        private Panel panel1;
        private Panel panel4;
        private Button btnListele;
        private Button btnSec;
        private Label lbBaslik;
        private Panel panelBarkod;
        private Button btEnter;
        private TextBox txBarkod;
        private Label label1;
        private DataGrid gridListe;
        private Microsoft.WindowsCE.Forms.InputPanel ınputPanel1;
        private ContextMenu cmenuListe;
        private MenuItem menuTumSec;
        private MenuItem menuTersSec;
        private MenuItem menuTemizle;
        private MenuItem menuItem4;
        private ContextMenu cmenuDetay;
        private MenuItem menuMiktarGir;
        private MenuItem menuSifirla;
        private MenuItem menuTumSifirla;
        private MenuItem menuItem6;
        private MenuItem menuTumOnayla;
        private MenuItem menuMiktarlariAl;
        private MenuItem menuItem1;
        private MenuItem menuMiktarSor;
        /// <summary>
        /// Copy of the order list given to the constructor; the SEC selection column is added to
        /// it, not to the caller's table.
        /// </summary>
        private DataTable tbSiparis;
        /// <summary>
        /// Lines of the selected orders; it stays null until SiparisDetayGoster assigns it, so the
        /// detail menus assume the second stage is active.
        /// </summary>
        private DataTable tbSiparisDetay;
        /// <summary>
        /// Supplier number, used both in the stored-procedure call and in the local file name.
        /// </summary>
        private int cariNo;

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the DataSet and tables are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Fill grid is added to Controls before the docked panels, so the top and bottom
        /// panels claim their edges first and the grid takes the rest. panelBarkod starts hidden
        /// and only appears in the detail stage, and btnKapat ends a modal show through its
        /// DialogResult of Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new Panel();
            this.lbAciklama = new Label();
            this.btnKly = new Button();
            this.btnKapat = new Button();
            this.panel1 = new Panel();
            this.panel4 = new Panel();
            this.lbBaslik = new Label();
            this.btnListele = new Button();
            this.btnSec = new Button();
            this.panelBarkod = new Panel();
            this.btEnter = new Button();
            this.txBarkod = new TextBox();
            this.label1 = new Label();
            this.gridListe = new DataGrid();
            this.cmenuListe = new ContextMenu();
            this.menuTumSec = new MenuItem();
            this.menuTersSec = new MenuItem();
            this.menuTemizle = new MenuItem();
            this.menuItem4 = new MenuItem();
            this.ınputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.cmenuDetay = new ContextMenu();
            this.menuMiktarGir = new MenuItem();
            this.menuSifirla = new MenuItem();
            this.menuTumSifirla = new MenuItem();
            this.menuItem6 = new MenuItem();
            this.menuTumOnayla = new MenuItem();
            this.menuMiktarlariAl = new MenuItem();
            this.menuItem1 = new MenuItem();
            this.menuMiktarSor = new MenuItem();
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
            // panel4
            // 
            this.panel4.BackColor = Color.SteelBlue;
            this.panel4.Controls.Add(this.lbBaslik);
            this.panel4.Controls.Add(this.btnListele);
            this.panel4.Controls.Add(this.btnSec);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Location = new Point(0, 22);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(638, 24);
            // 
            // lbBaslik
            // 
            this.lbBaslik.BackColor = Color.SteelBlue;
            this.lbBaslik.Dock = DockStyle.Fill;
            this.lbBaslik.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.lbBaslik.ForeColor = Color.White;
            this.lbBaslik.Location = new Point(0, 0);
            this.lbBaslik.Name = "lbBaslik";
            this.lbBaslik.Size = new Size(466, 24);
            this.lbBaslik.Text = "Verilen Siparişler";
            // 
            // btnListele
            // 
            this.btnListele.BackColor = Color.White;
            this.btnListele.Dock = DockStyle.Right;
            this.btnListele.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnListele.ForeColor = Color.FromArgb(34, 34, 34);
            this.btnListele.Location = new Point(466, 0);
            this.btnListele.Name = "btnListele";
            this.btnListele.Size = new Size(100, 24);
            this.btnListele.TabIndex = 34;
            this.btnListele.TabStop = false;
            this.btnListele.Text = "Tüm Siparişler";
            this.btnListele.Click += new EventHandler(this.btnListele_Click);
            // 
            // btnSec
            // 
            this.btnSec.BackColor = Color.White;
            this.btnSec.Dock = DockStyle.Right;
            this.btnSec.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnSec.ForeColor = Color.FromArgb(34, 34, 34);
            this.btnSec.Location = new Point(566, 0);
            this.btnSec.Name = "btnSec";
            this.btnSec.Size = new Size(72, 24);
            this.btnSec.TabIndex = 33;
            this.btnSec.TabStop = false;
            this.btnSec.Text = "Seçilenler";
            this.btnSec.Click += new EventHandler(this.btnSec_Click);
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
            this.txBarkod.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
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
            // gridListe
            // 
            this.gridListe.BackgroundColor = Color.Gainsboro;
            this.gridListe.ContextMenu = this.cmenuListe;
            this.gridListe.Dock = DockStyle.Fill;
            this.gridListe.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.gridListe.Location = new Point(0, 70);
            this.gridListe.Name = "gridListe";
            this.gridListe.RowHeadersVisible = false;
            this.gridListe.Size = new Size(638, 353);
            this.gridListe.TabIndex = 8;
            this.gridListe.DoubleClick += new EventHandler(this.gridListe_DoubleClick);
            this.gridListe.CurrentCellChanged += new EventHandler(this.gridListe_CurrentCellChanged);
            // 
            // cmenuListe
            // 
            this.cmenuListe.MenuItems.Add(this.menuTumSec);
            this.cmenuListe.MenuItems.Add(this.menuTersSec);
            this.cmenuListe.MenuItems.Add(this.menuTemizle);
            this.cmenuListe.MenuItems.Add(this.menuItem4);
            // 
            // menuTumSec
            // 
            this.menuTumSec.Text = "Tümünü Seç";
            this.menuTumSec.Click += new EventHandler(this.menuTumSec_Click);
            // 
            // menuTersSec
            // 
            this.menuTersSec.Text = "Tersini Seç";
            this.menuTersSec.Click += new EventHandler(this.menuTersSec_Click);
            // 
            // menuTemizle
            // 
            this.menuTemizle.Text = "Seçimi Temizle";
            this.menuTemizle.Click += new EventHandler(this.menuTemizle_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // cmenuDetay
            // 
            this.cmenuDetay.MenuItems.Add(this.menuMiktarGir);
            this.cmenuDetay.MenuItems.Add(this.menuSifirla);
            this.cmenuDetay.MenuItems.Add(this.menuTumSifirla);
            this.cmenuDetay.MenuItems.Add(this.menuItem6);
            this.cmenuDetay.MenuItems.Add(this.menuTumOnayla);
            this.cmenuDetay.MenuItems.Add(this.menuMiktarlariAl);
            this.cmenuDetay.MenuItems.Add(this.menuItem1);
            this.cmenuDetay.MenuItems.Add(this.menuMiktarSor);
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
            // menuItem6
            // 
            this.menuItem6.Text = "-";
            // 
            // menuTumOnayla
            // 
            this.menuTumOnayla.Text = "Tümünü Onayla";
            this.menuTumOnayla.Click += new EventHandler(this.menuTumOnayla_Click);
            // 
            // menuMiktarlariAl
            // 
            this.menuMiktarlariAl.Text = "Miktarları Yeniden Al";
            this.menuMiktarlariAl.Click += new EventHandler(this.menuMiktarlariAl_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // menuMiktarSor
            // 
            this.menuMiktarSor.Text = "Miktar Sor";
            this.menuMiktarSor.Click += new EventHandler(this.menuMiktarSor_Click);
            // 
            // NSiparisKabul
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(638, 455);
            this.Controls.Add(this.gridListe);
            this.Controls.Add(this.panelBarkod);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.Name = "NSiparisKabul";
            this.Text = "Sipariş Kabul";
            this.TopMost = true;
            this.WindowState = FormWindowState.Maximized;
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panelBarkod.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds tbSiparis and, once shown, tbSiparisDetay, so dosyayaKaydet writes both with their
        /// schema in one file.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Path of the progress file; it stays empty until SiparisDetayGoster or menuMiktarlariAl
        /// builds it from belgeYolu and cariNo.
        /// </summary>
        string dosyaBelge = "";

        public NSiparisKabul()
        {
        }

        /// <summary>
        /// tbListe must have at least one row, because the title is read from Rows[0]["AD"] and an
        /// empty table would throw here.
        /// </summary>
        public NSiparisKabul(int pCariNo,DataTable tbListe)
        {
            cariNo = pCariNo;
            // The table is added to ds before InitializeComponent runs, and it must be in ds
            // before any save so that the file contains the order list.
            tbSiparis = tbListe.Copy();
            ds.Tables.Add(tbSiparis);            
            InitializeComponent();
            gridSet g = new gridSet();
            g.butonSetEt(this);
            dataYukle(tbListe);
            lbAciklama.Text = "Siparişleri seçebilmek için üzerine çift tıklayınız.";
            lbBaslik.Text = tbListe.Rows[0]["AD"].ToString();
        }
        private void dataYukle(DataTable tbListe)
        {
            // Adds SEC only once, with default "Hayır", so every order starts unselected and a
            // table that already has the column keeps its marks.
            if (!tbSiparis.Columns.Contains("SEC"))
            {
                DataColumn colSec = new DataColumn("SEC",System.Type.GetType("System.String"));
                colSec.DefaultValue = "Hayır";
                tbSiparis.Columns.Add(colSec);
            }
            gridSet gs = new gridSet();
            gs.formGorunumYukle(this);
            // Default styles are built only when gridSet.formGorunumYukle left the grid with no
            // table styles.
            if (gridListe.TableStyles.Count == 0)
            {
                varsayilanGorunum();
            }
            tbSiparis.TableName = "tbSiparis";
            gridListe.DataSource = tbSiparis;            
        }
        /// <summary>
        /// Builds two table styles, one per stage. DataGrid picks the style whose MappingName
        /// equals the bound table's TableName, which is why tbSiparis is renamed here and the
        /// detail table is named "tbSiparisDetay" later.
        /// </summary>
        private void varsayilanGorunum()
        {
            DataGridTableStyle tbStilSiparis = new DataGridTableStyle();
            DataGridTextBoxColumn SiparisTarih = new DataGridTextBoxColumn();
            SiparisTarih.MappingName = "SIPARIS_TARIH";
            // Dates display as day.month.year hours:minutes.
            SiparisTarih.Format = "dd.MM.yyyy HH:mm";
            SiparisTarih.HeaderText = "Tarih";
            DataGridTextBoxColumn Belgeno = new DataGridTextBoxColumn();
            Belgeno.HeaderText = "Belgeno";
            Belgeno.MappingName = "BELGENO";
            Belgeno.Width = 180;
            DataGridTextBoxColumn Tutar = new DataGridTextBoxColumn();
            Tutar.MappingName = "GENELTOPLAM";
            Tutar.HeaderText = "Tutar";
            Tutar.Format = "#,#0.#0";
            Tutar.Width = 100;
            DataGridTextBoxColumn Secim = new DataGridTextBoxColumn();
            Secim.MappingName = "SEC";
            Secim.HeaderText = "Seç";
            Secim.Width = 60;

            tbStilSiparis.MappingName = "tbSiparis";
            tbStilSiparis.GridColumnStyles.Add(Secim);
            tbStilSiparis.GridColumnStyles.Add(SiparisTarih);
            tbStilSiparis.GridColumnStyles.Add(Belgeno);
            tbStilSiparis.GridColumnStyles.Add(Tutar);
            gridListe.TableStyles.Add(tbStilSiparis);
            tbSiparis.TableName = "tbSiparis";


            //DETAY TABLOSU GÖRÜNÜM
            DataGridTableStyle tbStilDet = new DataGridTableStyle();
            DataGridTextBoxColumn Barkod = new DataGridTextBoxColumn();
            Barkod.MappingName = "BARKOD";
            Barkod.HeaderText = "Barkod";
            Barkod.Width = 120;
            DataGridTextBoxColumn Miktar = new DataGridTextBoxColumn();
            Miktar.MappingName = "KALAN";
            Miktar.HeaderText = "Miktar";
            Miktar.Width = 50;
            // Quantities show at least one integer digit and up to three decimals.
            Miktar.Format = "#0.#00";
            DataGridTextBoxColumn Okunan = new DataGridTextBoxColumn();
            Okunan.MappingName = "TESLIM";
            Okunan.HeaderText = "Okunan";
            Okunan.Width = 50;
            Okunan.Format = "#0.#00";
            DataGridTextBoxColumn Stok = new DataGridTextBoxColumn();
            Stok.MappingName = "STOK_AD";
            Stok.HeaderText = "Stok";
            Stok.Width = 200;


            tbStilDet.GridColumnStyles.Add(Barkod);
            tbStilDet.GridColumnStyles.Add(Miktar);
            tbStilDet.GridColumnStyles.Add(Okunan);
            tbStilDet.GridColumnStyles.Add(Stok);
            tbStilDet.MappingName = "tbSiparisDetay";
            gridListe.TableStyles.Add(tbStilDet);
            gridSet g = new gridSet();
            // The default styles are handed to gridSet.formGorunumKaydet right after they are
            // built.
            g.formGorunumKaydet(this);
        }

        private void btnListele_Click(object sender, EventArgs e)
        {
            // "Tüm Siparişler" is the first-stage caption, and it skips manual selection by
            // marking every order before the lines are loaded.
            if (btnListele.Text.Equals("Tüm Siparişler"))
            {
                tumunuSec();
                SiparisDetayGoster();
                return;
            }
            if (btnListele.Text == "Kaydet")
            {
                string ozet="";
                decimal teslimEdilen;
                // Builds "ID,qty|" pairs for lines with a positive numeric TESLIM; zero, negative
                // or non-numeric quantities are left out. For example ID 57 with TESLIM 2.5 gives
                // "57,2.5000|". The Replace swaps a comma decimal separator for a dot, so it
                // cannot clash with the comma between ID and quantity.
                foreach (DataRow rwDet in tbSiparisDetay.Rows)
                {
                    teslimEdilen = 0;
                    if (Veri.isNumeric(rwDet["TESLIM"].ToString()))
                    {
                        teslimEdilen = decimal.Parse(rwDet["TESLIM"].ToString());
                    }
                    if (teslimEdilen > 0)
                    {
                        ozet += rwDet["ID"].ToString() + "," + teslimEdilen.ToString("#0.#0000").Replace(",",".") + "|";
                    }
                }
                // A default document number ("MI" plus a yyMMddHHmm timestamp) is preset in
                // Veri.boxReturn before the dialog and read back after it closes.
                Veri.boxReturn = "MI" + DateTime.Now.ToString("yyMMddHHmm");
                NBox fBelge = new NBox("BELGENO GİRİNİZ", lbBaslik.Text + "\r\nSiparişleri", 0);
                fBelge.miktarVerisi = false;
                fBelge.ShowDialog();
                fBelge.Dispose();
                // An empty answer falls back to a fresh timestamp number, so SiparisKabulEt always
                // receives a non-empty number.
                if (Veri.boxReturn == "")
                {
                    Veri.boxReturn = "MI" + DateTime.Now.ToString("yyMMddHHmm");
                }
                int sonuc = Veri.VT.SiparisKabulEt(ozet.TrimEnd('|'), Veri.boxReturn);
                // Only a positive result closes the form; otherwise it stays open with the entered
                // quantities intact.
                if (sonuc > 0)
                {
                    MessageBox.Show("Kaydedildi...!");
                    this.Close();
                }
            }
        }
        private void SiparisDetayGoster()
        {
            dosyaBelge = Veri.VT.belgeYolu + "\\VSipC" + cariNo.ToString() + ".Xml";
            int SipAdet = 0;
            bool tumu = true;
            string SiparisIdler = "";
            // SipAdet, tumu and SiparisIdler must start at 0, true and "" because
            // siparisListeBilgisi only adds to them.
            siparisListeBilgisi(ref SipAdet, ref tumu, ref SiparisIdler);
            if (SipAdet > 0)
            {
                DataTable tbKalemler = new DataTable();
                Veri.VT.tabloDoldur(ref tbKalemler, "EXEC RAP_SIPARIS_KALEM_LISTESI @Cariler=" + cariNo.ToString() + ",@FisTuru=1,@Donustu=0");
                // When every order is selected the whole result is taken; otherwise it is filtered
                // by order ID, e.g. IDs "12,15," become "SIPARIS IN (12,15)".
                if (tumu == true)
                {
                    
                    tbSiparisDetay = tbKalemler.Copy();
                }
                else
                {
                    // If the query returns no rows while only some orders are selected,
                    // tbSiparisDetay takes the empty result's columns, as when all are selected.
                    if (tbKalemler != null)
                    {
                        if (tbKalemler.Rows.Count > 0)
                        {
                            DataRow[] seciliRows = tbKalemler.Select("SIPARIS IN (" + SiparisIdler.TrimEnd(',') + ")");
                            if (seciliRows.Length > 0)
                            {
                                tbSiparisDetay = seciliRows.CopyToDataTable();
                            }                            
                            else
                            {
                                // Clone keeps the columns but no rows, so the grid and the TESLIM
                                // loops still find the expected columns.
                                tbSiparisDetay = tbKalemler.Clone();
                            }
                        }
                        else
                        {
                            tbSiparisDetay = tbKalemler.Clone();
                        }
                    }
                }
                // The table is renamed only when it has rows, so an empty result is not matched to
                // the detail style.
                if (tbSiparisDetay.Rows.Count > 0)
                {
                    tbSiparisDetay.TableName = "tbSiparisDetay";
                }
            }
            else
            {
                MessageBox.Show("Sipariş Seçilmedi");
                return;
            }
            detayGoster();
        }
        /// <summary>
        /// Counts the "Evet" rows and collects their IDs with a trailing comma; a single unselected
        /// row turns tumu false.
        /// </summary>
        private void siparisListeBilgisi(ref int SipAdet, ref bool tumu, ref string SiparisIdler)
        {
            foreach (DataRow rw in tbSiparis.Rows)
            {
                if (rw["SEC"].ToString().Equals("Evet"))
                {
                    SipAdet += 1;
                    SiparisIdler += rw["ID"].ToString() + ",";
                }
                else
                {
                    tumu = false;
                }
            }
        }

        private void detayGoster()
        {
            // The check is by table name, so the detail table enters ds only once, which keeps the
            // DataSet from rejecting a duplicate name.
            if (!ds.Tables.Contains("tbSiparisDetay"))
            {
                ds.Tables.Add(tbSiparisDetay);
            }
            gridListe.DataSource = tbSiparisDetay;
            // TESLIM is zeroed for every line, so each receipt starts from no scans.
            tumunuSifirla();
            // Changing the captions switches every handler to detail mode; btnListele now posts,
            // btnSec opens the detail menu, and double-clicks stop toggling orders.
            btnListele.Text = "Kaydet";
            btnListele.Width = 120;
            btnSec.Text = "Menü";
            btnSec.Width = 80;
            panelBarkod.Visible = true;
        }

        private void btnSec_Click(object sender, EventArgs e)
        {
            if (btnSec.Text.Equals("Seçilenler"))
            {
                SiparisDetayGoster();
                return;
            }
            if (btnSec.Text.Equals("Menü"))
            {
                // The detail menu opens from a button because the grid's own ContextMenu is still
                // the order-list menu.
                cmenuDetay.Show(gridListe, new Point(gridListe.Left, gridListe.Top));
            }
        }

        private void btnKly_Click(object sender, EventArgs e)
        {
            ınputPanel1.Enabled = !ınputPanel1.Enabled;
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btEnter_Click(object sender, EventArgs e)
        {
            if (!txBarkod.Text.Trim().Equals(""))
            {
                barkodOkut();
            }
        }

        private void txBarkod_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter on non-blank text triggers a lookup; Handled stops the Enter key from
            // reaching the text box.
            if (e.KeyChar == 13 & txBarkod.Text.Trim().Length > 0)
            {
                e.Handled = true;
                barkodOkut();
            }
        }

        private void gridListe_DoubleClick(object sender, EventArgs e)
        {
            if (btnListele.Text.Equals("Tüm Siparişler"))
            {
                // The grid row index is used directly against tbSiparis.Rows, which assumes the
                // grid shows rows in table order.
                DataRow rwSel = tbSiparis.Rows[gridListe.CurrentRowIndex];
                if (rwSel["SEC"].ToString() == "Evet")
                {
                    rwSel["SEC"] = "Hayır";
                    return;
                }
                rwSel["SEC"] = "Evet";
                return;
            }
        }

        private void gridListe_CurrentCellChanged(object sender, EventArgs e)
        {
        }

        private void menuTumSec_Click(object sender, EventArgs e)
        {
            tumunuSec();
        }
        private void tumunuSec()
        {
            foreach (DataRow rw in tbSiparis.Rows)
            {
                rw["SEC"] = "Evet";
            }
        }
        private void menuTersSec_Click(object sender, EventArgs e)
        {
            foreach (DataRow rw in tbSiparis.Rows)
            {
                if (rw["SEC"].ToString().Equals("Evet"))
                {
                    rw["SEC"] = "Hayır";
                    continue;
                }
                rw["SEC"] = "Evet";
            }
        }
        private void menuTemizle_Click(object sender, EventArgs e)
        {
            foreach (DataRow rw in tbSiparis.Rows)
            {
                rw["SEC"] = "Hayır";
            }
        }
        private void menuMiktarGir_Click(object sender, EventArgs e)
        {
            DataRow rwDet = tbSiparisDetay.Rows[gridListe.CurrentRowIndex];
            miktarGiris(rwDet);
        }

        /// <summary>
        /// TESLIM must already hold a number, since it is parsed before the dialog. A positive
        /// answer that starts with "+" adds to the current value, and one without it replaces the
        /// value. For example, TESLIM 3 with "+2" gives 5, and with "2" gives 2. Zero, negative and
        /// non-numeric answers leave the row as it is, but the file is written anyway.
        /// </summary>
        private void miktarGiris(DataRow rwDet)
        {
            Veri.boxReturn = "ÜE";
            decimal eskiMiktar = decimal.Parse(rwDet["TESLIM"].ToString());
            NBox fMiktar = new NBox("MİKTAR GİRİNİZ", rwDet["BARKOD"].ToString() + "\r\n" + rwDet["STOK_AD"].ToString(), 0);
            fMiktar.miktarVerisi = true;
            fMiktar.ShowDialog();
            fMiktar.Dispose();
            if (Veri.isNumeric(Veri.boxReturn.Replace("+", "")))
            {
                if (decimal.Parse(Veri.boxReturn.Replace("+", "")) > 0)
                {
                    if (!Veri.boxReturn.StartsWith("+"))
                    {
                        eskiMiktar = 0;
                    }
                    rwDet["TESLIM"] = eskiMiktar + decimal.Parse(Veri.boxReturn.Replace("+", ""));
                }
            }
            dosyayaKaydet();
        }
        /// <summary>
        /// The whole DataSet is written with its schema, overwriting the file; nothing is written
        /// while the detail table is absent or has no columns.
        /// </summary>
        private void dosyayaKaydet()
        {
            if (tbSiparisDetay != null)
            {
                if (tbSiparisDetay.Columns.Count > 0)
                {
                    ds.WriteXml(dosyaBelge, XmlWriteMode.WriteSchema);
                }
            }
        }

        private void menuSifirla_Click(object sender, EventArgs e)
        {
            DataRow rwDet = tbSiparisDetay.Rows[gridListe.CurrentRowIndex];
            // The zero is not written to the file here; it is only saved by the next call to
            // dosyayaKaydet.
            rwDet["TESLIM"] = 0;
        }

        private void menuTumSifirla_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Tüm okutulan ve Seçilenler Sıfırlansınmı?", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            tumunuSifirla();
        }
        private void tumunuSifirla()
        {
            foreach (DataRow rwDet in tbSiparisDetay.Rows)
            {
                rwDet["TESLIM"] = 0;
            }
        }

        private void menuTumOnayla_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Tüm Satırlar Onaylansınmı?", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            foreach (DataRow rw in tbSiparisDetay.Rows)
            {
                // Marks every line as fully received by copying KALAN into TESLIM.
                rw["TESLIM"] = rw["KALAN"];
            }
        }

        private void menuMiktarlariAl_Click(object sender, EventArgs e)
        {
            dosyaBelge = Veri.VT.belgeYolu + "\\VSipC" + cariNo.ToString() + ".Xml";
            int SipAdet = 0;
            bool tumu = true;
            string SiparisIdler ="";
            siparisListeBilgisi(ref SipAdet, ref tumu, ref SiparisIdler);
            DataTable tbKalemler = new DataTable();
            Veri.VT.tabloDoldur(ref tbKalemler, "EXEC RAP_SIPARIS_KALEM_LISTESI @Cariler=" + cariNo.ToString() + ",@FisTuru=1,@Donustu=0");            

            // Needs the detail stage to have loaded lines, because only lines already shown are
            // refreshed.
            if (tbSiparisDetay == null || tbSiparisDetay.Rows.Count == 0)
            {
                MessageBox.Show("Siparişlere Ulaşılamadı","UYARI");
                return;
            }
            DataRow[] rws;
            foreach (DataRow rw in tbSiparisDetay.Rows)
            {
                // Each line is matched by ID in a fresh query; lines the server no longer returns
                // keep their old KALAN, and TESLIM is never touched.
                rws = tbKalemler.Select("ID=" + rw["ID"].ToString());
                if (rws.Length > 0)
                {
                    rw["KALAN"] = rws[0]["KALAN"];
                }
            }
            MessageBox.Show("Miktarlar Yeniden Alındı", "BİLGİ");
        }
        /// <summary>
        /// Splits the typed text into a barcode and a quantity, and leaves onMiktar as given (0
        /// from barkodOkut) when no quantity is found. "qty*code" gives both parts, e.g. "3*ABC"
        /// yields 3 and "ABC". A non-numeric part before the star still returns the code with no
        /// quantity.
        /// </summary>
        private void barkodBul(ref string barkod,ref decimal onMiktar)
        {
            if (!txBarkod.Text.Trim().Equals(""))
            {
                if (txBarkod.Text.Contains("*"))
                {
                    string[] ayir = txBarkod.Text.Split('*');
                    if (ayir.Length > 1)
                    {
                        if (Veri.isNumeric(ayir[0]))
                        {
                            onMiktar = decimal.Parse(ayir[0]);
                        }
                        barkod = ayir[1];
                        return;
                    }
                }
                // For 13-character codes that start with a weight prefix, the first 7 characters
                // are the item code and characters 8 to 12 are grams. For example, digits "01250"
                // become 1.25.
                if (txBarkod.Text.Trim().Length == 13)
                {
                    if (Veri.teraziBayrakTartim.Count > 0)
                    {
                        for (int i=0;i<Veri.teraziBayrakTartim.Count;i++)
                        {
                            if (txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakTartim[i]))
                            {
                                barkod = txBarkod.Text.Trim().Substring(0,7);
                                if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7,5)))
                                {
                                    // If the five digits are not numeric, the loop goes on to the
                                    // next prefix and then to the count check, and a later branch
                                    // overwrites barkod.
                                    onMiktar = decimal.Parse(txBarkod.Text.Trim().Substring(7,5)) / 1000;
                                    return;
                                }
                            }
                        }
                    }
                    // The count prefix uses the same layout, but the five digits are a piece
                    // count, so "00012" gives 12.
                    if (Veri.teraziBayrakAdet.Trim().Length > 0 && txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakAdet))
                    {
                        barkod = txBarkod.Text.Trim().Substring(0, 7);
                        if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5)))
                        {
                            onMiktar = decimal.Parse(txBarkod.Text.Trim().Substring(7, 5));
                            return;
                        }
                    }
                    // The untrimmed text is used as the barcode, while the length test above was
                    // made on the trimmed text.
                    barkod = txBarkod.Text;
                    onMiktar = 0;
                    return;
                }
                barkod = txBarkod.Text;
                onMiktar = 0;
            }
        }
        private void barkodOkut()
        {
            string barkod = "";
            decimal okutulan = 0;
            barkodBul(ref barkod, ref okutulan);
            if (!barkod.Trim().Equals(""))
            {
                // Single quotes are doubled so that the barcode can sit inside the DataTable
                // filter literal; one barcode may match several lines from different orders.
                DataRow[] rwDets = tbSiparisDetay.Select("BARKOD='" + barkod.Replace("'", "''") + "'");
                if (rwDets.Length > 0)
                {
                    // With no embedded quantity, "Miktar Sor" on means asking for the amount (0
                    // signals a prompt), and off means counting each scan as 1.
                    if (okutulan == 0 && menuMiktarSor.Checked)
                    {
                        miktarGiris(rwDets, 0);
                    }
                    else if (okutulan == 0 && !menuMiktarSor.Checked)
                    {
                        miktarGiris(rwDets, 1);
                    }
                    else
                    {
                        miktarGiris(rwDets, okutulan);
                    }
                    this.txBarkod.Text = "";
                    this.txBarkod.Focus();
                    return;
                }
                MessageBox.Show(barkod + " Barkodlu ürün fişte bulunamadı", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                // After a miss the text is left selected, so the next scan or key press replaces
                // it.
                this.txBarkod.SelectionStart = 0;
                this.txBarkod.SelectionLength = this.txBarkod.Text.Length;
                this.txBarkod.Focus();
            }
        }
        private void menuMiktarSor_Click(object sender, EventArgs e)
        {
            if (menuMiktarSor.Checked)
            {
                menuMiktarSor.Checked = false;
                return;
            }
            menuMiktarSor.Checked = true;

        }
        /// <summary>
        /// A value of 0 means "ask". A prompted answer adds to TESLIM only when it starts with "+",
        /// while any positive passed-in amount always adds. When ekle is false, mevcutTeslim stays
        /// 0, so the affected rows are overwritten.
        /// </summary>
        private void miktarGiris(DataRow[] rwDets,decimal eklenecekMiktar)
        {
            DataRow rwDet = rwDets[0];
            bool ekle = false;
            if (eklenecekMiktar == 0)
            {
                Veri.boxReturn = "ÜE";
                NBox fMiktar = new NBox("MİKTAR GİRİNİZ", rwDet["BARKOD"].ToString() + "\r\n" + rwDet["STOK_AD"].ToString(), 0);
                fMiktar.ShowDialog();
                fMiktar.Dispose();

                if (Veri.boxReturn.StartsWith("+"))
                {
                    ekle = true;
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
            else
            {
                if (eklenecekMiktar > 0)
                {
                    ekle = true;
                }
            }
            decimal mevcutTeslim = 0;
            // With one matching line, the amount goes straight into TESLIM, and this path does not
            // write the file.
            if (rwDets.Length == 1)
            {
                if (ekle)
                {
                    mevcutTeslim = decimal.Parse(rwDet["TESLIM"].ToString());
                }
                rwDet["TESLIM"] = mevcutTeslim + eklenecekMiktar;
                return;
            }
            
            // Spreads the amount over several lines in order, filling each line's remainder (KALAN
            // minus current TESLIM) and putting any excess on the last line. For example, KALAN 5
            // and 10 with TESLIM 3 and 0, plus 4, gives 5 and 2; plus 1, gives 4 and 0.
            int sira = 0;
            decimal kalanMiktar;
            foreach (DataRow rw in rwDets)
            {
                sira += 1;
                if (ekle)
                {
                    mevcutTeslim = decimal.Parse(rw["TESLIM"].ToString());
                }
                kalanMiktar = decimal.Parse(rw["KALAN"].ToString()) - mevcutTeslim;
                // Lines before the last with nothing remaining are skipped, and rows after the
                // break keep their current TESLIM.
                if (kalanMiktar > 0 && sira < rwDets.Length)
                {
                    if (kalanMiktar >= eklenecekMiktar)
                    {
                        rw["TESLIM"] = mevcutTeslim + eklenecekMiktar;
                        dosyayaKaydet();
                        break;
                    }
                    else
                    {
                        rw["TESLIM"] = mevcutTeslim + kalanMiktar;
                        eklenecekMiktar -= kalanMiktar;
                    }
                }
                else
                {                    
                    // The last line takes whatever is left, even beyond its KALAN, so no scanned
                    // quantity is dropped.
                    if (sira == rwDets.Length)
                    {
                        rw["TESLIM"] = mevcutTeslim + eklenecekMiktar;
                        eklenecekMiktar = 0;
                        dosyayaKaydet();
                        break;
                    }
                }
            }
        }
    }
}
