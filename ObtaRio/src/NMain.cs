/*
 * Builds the maximized main menu form and, in its constructor, runs startup in a fixed order: the
 * log marker, the date check, settings through Veri.VT, local database checks through Veri.VTC,
 * then controls, sign-in and the server caption. Shared state lives in the static Veri class. Its
 * dataset supplies the fisTuru rows that IslemYetki turns into the Alış, Satış and İade submenus,
 * and menuAcIslem later finds a clicked item's row again by its text. Each button opens a modal
 * form, and the transfer button rebuilds the submenus when it finishes. Resizing panel1 makes
 * menuAyarla recompute the two-column button grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ObtaRio
{
    /// <summary>
    /// Stays TopMost and maximized so it fills the device screen, and any close goes through a
    /// Yes/No confirmation in NMain_Closing.
    /// </summary>
    public class NMain : Form
    {
        #region Yardımcı Kodlar
        private System.ComponentModel.IContainer components;
        private Button btnAyar;
        private Panel panel1;
        private Button btnSayim;
        private Button btnTransfer;
        private Button btnStokBul;
        private Panel panel2;
        protected Label lbAciklama;
        private Button btnKapat;
        private Button btnIslem;
        private Button btnAlis;
        private Button btnLokasyonSevk;
        private Button btnLokasyonTalep;
        private Button btnEtiket;
        private Button btSiparisKabul;
        private Button btLokasyonOnay;
        private Label lbInfo;
        private ContextMenu cmenuIslem;
        private MenuItem cmenuAlis;
        private MenuItem cmenuSatis;
        private MenuItem cmenuIade;
        private Timer timer1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Location and Size values here are only starting points, because menuAyarla
        /// repositions and resizes every menu button whenever panel1 resizes. The three context
        /// menu items start with no children until IslemYetki fills them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnAyar = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btSiparisKabul = new System.Windows.Forms.Button();
            this.btLokasyonOnay = new System.Windows.Forms.Button();
            this.btnEtiket = new System.Windows.Forms.Button();
            this.btnLokasyonTalep = new System.Windows.Forms.Button();
            this.btnLokasyonSevk = new System.Windows.Forms.Button();
            this.btnAlis = new System.Windows.Forms.Button();
            this.btnIslem = new System.Windows.Forms.Button();
            this.btnStokBul = new System.Windows.Forms.Button();
            this.btnTransfer = new System.Windows.Forms.Button();
            this.btnSayim = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbAciklama = new System.Windows.Forms.Label();
            this.lbInfo = new System.Windows.Forms.Label();
            this.btnKapat = new System.Windows.Forms.Button();
            this.cmenuIslem = new System.Windows.Forms.ContextMenu();
            this.cmenuAlis = new System.Windows.Forms.MenuItem();
            this.cmenuSatis = new System.Windows.Forms.MenuItem();
            this.cmenuIade = new System.Windows.Forms.MenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAyar
            // 
            this.btnAyar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnAyar.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnAyar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnAyar.Location = new System.Drawing.Point(4, 210);
            this.btnAyar.Name = "btnAyar";
            this.btnAyar.Size = new System.Drawing.Size(107, 35);
            this.btnAyar.TabIndex = 7;
            this.btnAyar.Text = "Ayarlar";
            this.btnAyar.Click += new System.EventHandler(this.btnAyar_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(235)))), ((int)(((byte)(251)))));
            this.panel1.Controls.Add(this.btSiparisKabul);
            this.panel1.Controls.Add(this.btLokasyonOnay);
            this.panel1.Controls.Add(this.btnEtiket);
            this.panel1.Controls.Add(this.btnLokasyonTalep);
            this.panel1.Controls.Add(this.btnLokasyonSevk);
            this.panel1.Controls.Add(this.btnAlis);
            this.panel1.Controls.Add(this.btnIslem);
            this.panel1.Controls.Add(this.btnStokBul);
            this.panel1.Controls.Add(this.btnTransfer);
            this.panel1.Controls.Add(this.btnSayim);
            this.panel1.Controls.Add(this.btnAyar);
            this.panel1.DoubleClick += new System.EventHandler(this.panel1_DoubleClick);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 419);
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // btSiparisKabul
            // 
            this.btSiparisKabul.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btSiparisKabul.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btSiparisKabul.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btSiparisKabul.Location = new System.Drawing.Point(238, 128);
            this.btSiparisKabul.Name = "btSiparisKabul";
            this.btSiparisKabul.Size = new System.Drawing.Size(206, 35);
            this.btSiparisKabul.TabIndex = 17;
            this.btSiparisKabul.Text = "Sipariş Kabul";
            this.btSiparisKabul.Click += new System.EventHandler(this.btSiparisKabul_Click);
            // 
            // btLokasyonOnay
            // 
            this.btLokasyonOnay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btLokasyonOnay.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btLokasyonOnay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btLokasyonOnay.Location = new System.Drawing.Point(4, 128);
            this.btLokasyonOnay.Name = "btLokasyonOnay";
            this.btLokasyonOnay.Size = new System.Drawing.Size(201, 35);
            this.btLokasyonOnay.TabIndex = 16;
            this.btLokasyonOnay.Text = "Lokasyon Onay";
            this.btLokasyonOnay.Click += new System.EventHandler(this.btLokasyonOnay_Click);
            // 
            // btnEtiket
            // 
            this.btnEtiket.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnEtiket.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnEtiket.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnEtiket.Location = new System.Drawing.Point(237, 3);
            this.btnEtiket.Name = "btnEtiket";
            this.btnEtiket.Size = new System.Drawing.Size(206, 35);
            this.btnEtiket.TabIndex = 15;
            this.btnEtiket.Text = "Etiket";
            this.btnEtiket.Click += new System.EventHandler(this.btnEtiket_Click);
            // 
            // btnLokasyonTalep
            // 
            this.btnLokasyonTalep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnLokasyonTalep.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnLokasyonTalep.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnLokasyonTalep.Location = new System.Drawing.Point(238, 85);
            this.btnLokasyonTalep.Name = "btnLokasyonTalep";
            this.btnLokasyonTalep.Size = new System.Drawing.Size(206, 35);
            this.btnLokasyonTalep.TabIndex = 14;
            this.btnLokasyonTalep.Text = "Lokasyon Talep";
            this.btnLokasyonTalep.Click += new System.EventHandler(this.btnLokasyonTalep_Click);
            // 
            // btnLokasyonSevk
            // 
            this.btnLokasyonSevk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnLokasyonSevk.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnLokasyonSevk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnLokasyonSevk.Location = new System.Drawing.Point(4, 85);
            this.btnLokasyonSevk.Name = "btnLokasyonSevk";
            this.btnLokasyonSevk.Size = new System.Drawing.Size(201, 35);
            this.btnLokasyonSevk.TabIndex = 13;
            this.btnLokasyonSevk.Text = "Lokasyon Sevk";
            this.btnLokasyonSevk.Click += new System.EventHandler(this.btnLokasyonSevk_Click);
            // 
            // btnAlis
            // 
            this.btnAlis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnAlis.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnAlis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnAlis.Location = new System.Drawing.Point(238, 44);
            this.btnAlis.Name = "btnAlis";
            this.btnAlis.Size = new System.Drawing.Size(205, 35);
            this.btnAlis.TabIndex = 12;
            this.btnAlis.Text = "Yeni İşlem";
            this.btnAlis.Click += new System.EventHandler(this.btnAlis_Click);
            // 
            // btnIslem
            // 
            this.btnIslem.BackColor = System.Drawing.Color.White;
            this.btnIslem.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnIslem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnIslem.Location = new System.Drawing.Point(4, 169);
            this.btnIslem.Name = "btnIslem";
            this.btnIslem.Size = new System.Drawing.Size(440, 35);
            this.btnIslem.TabIndex = 11;
            this.btnIslem.Text = "İşlem Listesi";
            this.btnIslem.Click += new System.EventHandler(this.btnIslem_Click);
            // 
            // btnStokBul
            // 
            this.btnStokBul.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnStokBul.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnStokBul.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnStokBul.Location = new System.Drawing.Point(4, 3);
            this.btnStokBul.Name = "btnStokBul";
            this.btnStokBul.Size = new System.Drawing.Size(201, 35);
            this.btnStokBul.TabIndex = 10;
            this.btnStokBul.Text = "Stok Bul";
            this.btnStokBul.Click += new System.EventHandler(this.btnStokBul_Click);
            // 
            // btnTransfer
            // 
            this.btnTransfer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTransfer.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnTransfer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnTransfer.Location = new System.Drawing.Point(336, 210);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new System.Drawing.Size(107, 35);
            this.btnTransfer.TabIndex = 9;
            this.btnTransfer.Text = "Veri Al";
            this.btnTransfer.Click += new System.EventHandler(this.btnTransfer_Click);
            // 
            // btnSayim
            // 
            this.btnSayim.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSayim.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnSayim.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnSayim.Location = new System.Drawing.Point(4, 44);
            this.btnSayim.Name = "btnSayim";
            this.btnSayim.Size = new System.Drawing.Size(201, 35);
            this.btnSayim.TabIndex = 8;
            this.btnSayim.Text = "Sayım";
            this.btnSayim.Click += new System.EventHandler(this.btnSayim_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DimGray;
            this.panel2.Controls.Add(this.lbAciklama);
            this.panel2.Controls.Add(this.lbInfo);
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
            this.lbAciklama.Location = new System.Drawing.Point(0, 14);
            this.lbAciklama.Name = "lbAciklama";
            this.lbAciklama.Size = new System.Drawing.Size(582, 18);
            this.lbAciklama.Text = "Açıklama";
            // 
            // lbInfo
            // 
            this.lbInfo.BackColor = System.Drawing.Color.DimGray;
            this.lbInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbInfo.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.lbInfo.ForeColor = System.Drawing.Color.Silver;
            this.lbInfo.Location = new System.Drawing.Point(0, 0);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(582, 14);
            this.lbInfo.Text = "[Sunucu](ERP12)";
            // 
            // btnKapat
            // 
            this.btnKapat.BackColor = System.Drawing.Color.White;
            this.btnKapat.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKapat.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnKapat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnKapat.Location = new System.Drawing.Point(582, 0);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(56, 32);
            this.btnKapat.TabIndex = 0;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // cmenuIslem
            // 
            this.cmenuIslem.MenuItems.Add(this.cmenuAlis);
            this.cmenuIslem.MenuItems.Add(this.cmenuSatis);
            this.cmenuIslem.MenuItems.Add(this.cmenuIade);
            // 
            // cmenuAlis
            // 
            this.cmenuAlis.Text = "Alış";
            // 
            // cmenuSatis
            // 
            this.cmenuSatis.Text = "Satış";
            // 
            // cmenuIade
            // 
            this.cmenuIade.Text = "İade";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // NMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NMain";
            this.Text = "ObtaRio";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.NMain_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.NMain_Closing);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #region   Yapıcı Ve Bildiri Kodlar:

        public NMain()
        {
            Veri.logStr = "[start]";
            Veri.tarihSaatKontrol();
            Veri.VT = new Veritabani();
            Veri.VT.BelgeKlasorTemizle();
            Veri.VT.AyarOku();
            Veri.VTC = new VeritabaniCE();
            Veri.VTC.veriTabaniKontrol(true);
            Veri.VTC.genelDataKontrol();
            Veri.VTC.GorunumYukle();
            // Hata counts as a failure only when it is neither null nor empty. On failure,
            // Sunucu.Xml in the program folder is deleted, with any delete error ignored. The form
            // then closes before InitializeComponent runs, so none of its controls are created.
            if (!(Veri.VTC.Hata == null) & Veri.VTC.Hata != "")
            {
                string klasor = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                try
                {
                    File.Delete(klasor + @"\Sunucu.Xml");
                }
                catch (Exception) { }
                this.Close();
                return;
            }
            // Controls are created only after the database checks pass, and the server label and
            // submenus are filled only after the login dialog returns.
            InitializeComponent();
            Veri.BilgiDosyasi();
            kullaniciGiris();
            Veri.logStr = Name;
            Veri.logEkle("Program Açılışı");
            // The caption has the form "[host](catalog)", and a host of "." is shown as LOCAL. For
            // example, host "." with catalog "ERP12" gives "[LOCAL](ERP12)".
            string stSon = "[" + Veri.VT.hostName + "](" + Veri.VT.catalog + ")";
            if (Veri.VT.hostName.Equals("."))
            {
                stSon = "[LOCAL](" + Veri.VT.catalog + ")";
            }
            lbInfo.Text = stSon;
            IslemYetki();
        }

        /// <summary>
        /// Shows the login dialog modally. If Veri.kullaniciId is still 0 afterwards, no user has
        /// signed in, so the form closes, which disposes it as it is not shown yet, and
        /// Program.Main does not run it.
        /// </summary>
        private void kullaniciGiris()
        {
            NLogin nLogin = new NLogin();
            nLogin.ShowDialog();
            nLogin.Dispose();
            if (Veri.kullaniciId == 0)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Splits the form width into two columns. For example, a Width of 638 gives iThis 626,
        /// ibtnW (626-8)/2 = 309 and iCol 313, so the left buttons span 2 to 311 and the right ones
        /// 313 to 622. btnIslem gets 313+309-2 = 620 and spans both columns alone.
        /// </summary>
        private void menuAyarla()
        {
            int iThis = this.Width-12;
            int ibtnW = (iThis - 8) / 2;
            int iCol = iThis / 2;
            int iTop = 6;
            // On OsName "WinCE2" the first row starts 22 pixels lower, at 28 instead of 6.
            if (Veri.OsName.Equals("WinCE2"))
            {
                iTop = iTop + 22;
            }
            btnIslem.Width = iCol + ibtnW - 2;
            btnStokBul.Width = ibtnW;
            btnEtiket.Width = ibtnW;
            btnAlis.Width = ibtnW;
            btnSayim.Width = ibtnW;
            btnLokasyonSevk.Width = ibtnW;
            btnLokasyonTalep.Width = ibtnW;
            btLokasyonOnay.Width = ibtnW;
            btSiparisKabul.Width = ibtnW;
            btnAyar.Width = ibtnW;
            btnTransfer.Width = ibtnW;

           
            // Each row starts 3 pixels below the left button of the row above. Changing one
            // button's Height therefore shifts every row beneath it.
            btnAlis.Location = new System.Drawing.Point(2, iTop);
            btnEtiket.Location = new System.Drawing.Point(iCol, iTop);
            iTop = btnAlis.Top + btnAlis.Height + 3;
            btnSayim.Location = new System.Drawing.Point(2, iTop);
            btnStokBul.Location = new System.Drawing.Point(iCol, iTop);

            iTop = btnSayim.Top + btnSayim.Height + 3;
            btnLokasyonSevk.Location = new System.Drawing.Point(2, iTop);
            btnLokasyonTalep.Location = new System.Drawing.Point(iCol, iTop);
            iTop = btnLokasyonSevk.Top + btnLokasyonSevk.Height + 3;
            btLokasyonOnay.Location = new System.Drawing.Point(2, iTop);
            btSiparisKabul.Location = new System.Drawing.Point(iCol, iTop);
            iTop = btLokasyonOnay.Top + btLokasyonOnay.Height + 3;
            btnIslem.Location = new System.Drawing.Point(2, iTop);
            iTop = btnIslem.Top + btnIslem.Height + 3;
            btnTransfer.Location = new System.Drawing.Point(2, iTop);
            btnAyar.Location = new System.Drawing.Point(iCol, iTop);
        }

        /// <summary>
        /// Rebuilds the three submenus from the fisTuru table in Veri.dSet. Rows with ID 1, 5 or 19
        /// go under Alış, 2, 6 or 20 under Satış, and 3, 4, 7, 8, 21 or 22 under İade, each
        /// labelled with the row's AD. The menus are cleared first so that repeated calls, such as
        /// after a transfer, don't duplicate items. A missing or empty table leaves all three menus
        /// empty, and an ID that isn't an integer makes int.Parse throw.
        /// </summary>
        private void IslemYetki()
        {
            int[] sAlis = { 1, 5, 19 };
            int[] sSatis = { 2, 6, 20 };
            int[] sIade = { 3, 4, 7, 8, 21, 22 };
            cmenuAlis.MenuItems.Clear();
            cmenuSatis.MenuItems.Clear();
            cmenuIade.MenuItems.Clear();
            if (Veri.dSet.Tables.Contains("fisTuru"))
            {
                if(Veri.dSet.Tables["fisTuru"].Rows.Count > 0)
                {
                    foreach (DataRow dr in Veri.dSet.Tables["fisTuru"].Rows)
                    {
                        int id = int.Parse(dr["ID"].ToString());
                        if (sAlis.Contains(id))
                        {
                            string stMenu = dr["AD"].ToString();
                            MenuItem menuItem = new MenuItem();
                            menuItem.Text = stMenu;
                            menuItem.Enabled = true;
                            menuItem.Click += new EventHandler(menuAcIslem);
                            cmenuAlis.MenuItems.Add(menuItem);
                        }
                        if (sSatis.Contains(id))
                        {
                            string stMenu = dr["AD"].ToString();
                            MenuItem menuItem = new MenuItem();
                            menuItem.Text = stMenu;
                            menuItem.Enabled = true;
                            menuItem.Click += new EventHandler(menuAcIslem);
                            cmenuSatis.MenuItems.Add(menuItem);
                        }
                        if (sIade.Contains(id))
                        {
                            string stMenu = dr["AD"].ToString();
                            MenuItem menuItem = new MenuItem();
                            menuItem.Text = stMenu;
                            menuItem.Enabled = true;
                            menuItem.Click += new EventHandler(menuAcIslem);
                            cmenuIade.MenuItems.Add(menuItem);
                        }
                    }//foreach
                }
            }
        }
        #endregion
        /// <summary>
        /// Finds the fisTuru row again by its AD text, doubling each single quote so the Select
        /// filter stays valid, so a name containing one apostrophe is searched with two. If several
        /// rows share an AD, the first row's ID opens NFis. No match opens nothing.
        /// </summary>
        private void menuAcIslem(System.Object sender, System.EventArgs e)
        {
            MenuItem iMenu = (MenuItem)sender;
            DataRow[] foundRows = Veri.dSet.Tables["fisTuru"].Select("AD='" + iMenu.Text.Replace("'", "''") + "'");
            if (foundRows.Length > 0)
            {
                int iGelenId = int.Parse(foundRows[0]["ID"].ToString());
                NFis nFis = new NFis(0, iGelenId);
                nFis.ShowDialog();
                nFis.Dispose();
            }
        }

        private void btnSayim_Click(object sender, EventArgs e)
        {
            NSayim nSayim = new NSayim(0);
            nSayim.ShowDialog();
            nSayim.Dispose();
        }

        /// <summary>
        /// DoEvents lets the new label and button text repaint before the transfer runs on the UI
        /// thread, and lbAciklama is passed by ref to transfer_Baslat. Afterwards IslemYetki
        /// rebuilds the submenus from the fisTuru table, and the button caption is restored.
        /// </summary>
        private void btnTransfer_Click(object sender, EventArgs e)
        {
            lbAciklama.Text = "Transfer Devam Ediyor";
            btnTransfer.Text = "Bekleyiniz";
            Application.DoEvents();
            transfer nTransfer = new transfer();
            nTransfer.transfer_Baslat(ref lbAciklama);
            lbAciklama.Text = "Transfer Bitti ";
            IslemYetki();
            btnTransfer.Text = "Veri Al";
            Application.DoEvents();
        }

        private void btnStokBul_Click(object sender, EventArgs e)
        {
            NStokBul nStokBul = new NStokBul();
            nStokBul.ShowDialog();
            nStokBul.Dispose();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The Kapat button and every other close come through here. Yes lets the close proceed,
        /// which ends Application.Run, while No cancels it and keeps the menu open.
        /// </summary>
        private void NMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DialogResult result = MessageBox.Show("Program Kapansınmı?", "Kapatma", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void btnIslem_Click(object sender, EventArgs e)
        {
            NListe nListe = new NListe();
            nListe.ShowDialog();
            nListe.Dispose();
        }

        /// <summary>
        /// The menu pops up at the top-left corner of btnAlis, using panel1 coordinates because
        /// btnAlis sits inside panel1.
        /// </summary>
        private void btnAlis_Click(object sender, EventArgs e)
        {
            cmenuIslem.Show(panel1, btnAlis.Location);
        }

        /// <summary>
        /// Keeps only the title text after the last '|' and puts the current status from
        /// Veri.BaglantiDurum in front of it, so repeated ticks replace the old status instead of
        /// stacking. For example, "X|ObtaRio" becomes "Y|ObtaRio".
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            string stDurum = Veri.BaglantiDurum();
            string[] parcalar = this.Text.Split('|');
            this.Text = stDurum + "|" + parcalar[parcalar.Length - 1];
        }

        private void btnLokasyonSevk_Click(object sender, EventArgs e)
        {
            NLokasyonSevk nLokasyonSevk = new NLokasyonSevk(0, 13);
            nLokasyonSevk.ShowDialog();
        }

        private void btnLokasyonTalep_Click(object sender, EventArgs e)
        {
            NLokasyonTalep nLokasyonTalep = new NLokasyonTalep(0);
            nLokasyonTalep.ShowDialog();
        }

        /// <summary>
        /// NStokKart has no button and opens only by double-tapping an empty area of panel1.
        /// </summary>
        private void panel1_DoubleClick(object sender, EventArgs e)
        {
            NStokKart nStokKart = new NStokKart();
            nStokKart.ShowDialog();
        }

        /// <summary>
        /// menuAyarla runs on the first sizing of panel1 and on every later resize, such as a
        /// screen rotation.
        /// </summary>
        private void panel1_Resize(object sender, EventArgs e)
        {
            menuAyarla();
        }

        private void btnEtiket_Click(object sender, EventArgs e)
        {
            NEtiket nEtiket = new NEtiket();
            nEtiket.ShowDialog();
            nEtiket.Dispose();
        }

        /// <summary>
        /// Resets the log prefix to "[P]" whenever the menu is activated, for example when a child
        /// dialog closes.
        /// </summary>
        private void NMain_Activated(object sender, EventArgs e)
        {
            Veri.logStr = "[P]";
        }

        private void btLokasyonOnay_Click(object sender, EventArgs e)
        {
            NLokasyonSevkOnay nLokasyonOnay = new NLokasyonSevkOnay();
            nLokasyonOnay.ShowDialog();
        }

        /// <summary>
        /// Stops early with a warning if baglantiVarmi reports no connection, so no dialog opens
        /// offline.
        /// </summary>
        private void btSiparisKabul_Click(object sender, EventArgs e)
        {
            if (Veri.VT.baglantiVarmi() == false)
            {
                MessageBox.Show("Bağlantı Sağlanamadı..!", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                return;
            }
            // btnEkleDeger is cleared before NCari opens, so a value left over from an earlier
            // dialog can't count as a choice. Only a numeric value afterwards is taken as the cari
            // ID.
            Veri.btnEkleDeger = "";
            NCari nCari = new NCari();
            nCari.ShowDialog();
            nCari.Dispose();
            if (Veri.isNumeric(Veri.btnEkleDeger))
            {
                int iCariId = int.Parse(Veri.btnEkleDeger);
                DataTable tbSiparis = new DataTable("sipariler");
                // Pending orders for that single cari are listed with FisTuru=1 and Donustu='0'. A
                // null or empty result shows a message and stops before NSiparisKabul opens.
                Veri.VT.tabloDoldur(ref tbSiparis, "EXEC RAP_SIPARIS_LISTESI @FisTuru=1,@Cariler='" + iCariId + "',@Donustu='0'");
                if (tbSiparis == null || tbSiparis.Rows.Count == 0)
                {
                    MessageBox.Show("Cari Karta Ait Bekleyen Verilen Sipariş Bulunamadı", "BİLGİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }
                NSiparisKabul nSiparisKabul = new NSiparisKabul(iCariId, tbSiparis);
                nSiparisKabul.ShowDialog();
            }
        }

        private void btnAyar_Click(object sender, EventArgs e)
        {
            NVeri nVeri = new NVeri();
            nVeri.ShowDialog();
            nVeri.Dispose();
        }

  

    }
}
