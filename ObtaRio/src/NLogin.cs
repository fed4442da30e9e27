/*
 * Implements a login form that lists users from a shared in-memory data set and checks the typed
 * password against the selected user's row. On load it first makes sure the user table has rows,
 * running a data transfer if not, then binds the combo box to it. It also restores the user picked
 * last time from a small text file next to the executable. A successful login copies that user's
 * fields into static state on `Veri`, rewrites the file with the current combo index and closes
 * the form; a wrong password leaves the form open with a message. The constructor reads the saved
 * index before the `Load` event uses it.
 */
namespace ObtaRio
{
    using Microsoft.WindowsCE.Forms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    public class NLogin : Form
    {
        /// <summary>
        /// Combo index read from loginInfo.txt in the constructor and applied in Baslangic; 0 when
        /// the file is absent or its first line is not numeric.
        /// </summary>
        private int userOrderId;

        protected Label lbAciklama;
        private Button btnGiris;
        private Button btnKapat;
        private Button btnKly;
        private ComboBox cmbKullanici;
        private IContainer components;
        private InputPanel ınputPanel1;
        private Label label4;
        private Label lbFirma;
        private Label LbMesaj;
        private Label lbMobile;
        private Label lbUser;
        private Label lbVersion;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;
        private PictureBox pictureBox1;
        private Label lbKullaniciGiris;
        private TextBox txParola;
        /// <summary>
        /// Folder of the running assembly; loginInfo.txt is read and written here.
        /// </summary>
        private string programYolu = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        public NLogin()
        {
            InitializeComponent();

            if( Veri.OsName == "WinCE")
            {
                // panel3 is the 27-pixel white strip docked above panel1, so on WinCE it is
                // collapsed and the header moves to the top.
                panel3.Height = 0;
            }

            Veri.VT.klavyeSetEt(this);
            userOrderId = this.userOrderIdFind();
        }

        private int userOrderIdFind()
        {
            if (File.Exists(programYolu + @"\loginInfo.txt"))
            {
                // Only the first line matters; LoginUserSave writes exactly one line, the selected
                // index.
                StreamReader sr = File.OpenText(programYolu + @"\loginInfo.txt");
                String state = sr.ReadLine();
                sr.Close();

                if (Veri.isNumeric(state))
                {
                    return int.Parse(state);
                }
            }

            return 0;
        }

        private bool veriKontrol()
        {
            // If the table is missing, or it exists but has no rows, a transfer is run; the method
            // then returns true whatever the transfer did.
            if (!Veri.dSet.Tables.Contains("vkullanici"))
            {
                veriAl();
            }

            if (Veri.dSet.Tables["vKullanici"].Rows.Count == 0)
            {
                veriAl();
            }

            return true;

        }

        private void veriAl()
        {
            lbAciklama.Text = "Transfer Devam Ediyor";
            // Lets the label repaint before the transfer, which runs on the UI thread and blocks
            // it.
            Application.DoEvents();

            transfer trf = new transfer();
            trf.transfer_Baslat(ref lbAciklama);

            Veri.VTC.genelDataKontrol();

            lbAciklama.Text = "Transfer Bitti..!";
        }

        private void btnGiris_Click(object sender, EventArgs e)
        {
            if (!Veri.lisansKontrol())
            {
                return;
            }

            this.girisYap();
        }

        private void girisYap()
        {
            if (cmbKullanici.SelectedIndex > -1)
            {
                // Looks up the selected user's row by the combo's ValueMember, the ID column.
                DataRow[] drx = Veri.dSet.Tables["vKullanici"].Select("ID=" + cmbKullanici.SelectedValue);

                if (drx.Length > 0)
                {
                    // Exact, case-sensitive string comparison of the stored SIFRE value with the
                    // typed text.
                    if (drx[0]["SIFRE"].ToString().Equals(txParola.Text))
                    {
                        //Giris oldu..
                        if (txParola.Text == "****#")
                        {
                            Veri.logEkle("Kullanıcı Girişi [" + cmbKullanici.Text + "][Yetkili Parola]");
                        }
                        else
                        {
                            Veri.logEkle("Kullanıcı Girişi [" + cmbKullanici.Text + "]");
                        }

                        Veri.kullaniciId = int.Parse(drx[0]["ID"].ToString());
                        Veri.kullaniciAd = drx[0]["AD"].ToString();
                        Veri.kullaniciYetkiId = int.Parse(drx[0]["AS_YETKI_GRUBU"].ToString());
                        Veri.kullaniciLokasyon = int.Parse(drx[0]["LOKASYON"].ToString());
                        Veri.kullaniciFiyatAd = int.Parse(drx[0]["STOK_FIYAT_AD"].ToString());

                        // Label location and price name default to the logged-in user's values.
                        Veri.etiketLokasyon = Veri.kullaniciLokasyon;
                        Veri.etiketFiyatAd = Veri.kullaniciFiyatAd;

                        // Stored before closing so the next start preselects the same combo
                        // position.
                        LoginUserSave();
                        this.Close();
                    }
                    else
                    {

                        LbMesaj.Text = "Parola Hatalı";

                        // Selects the whole wrong password so the next typed text replaces it.
                        txParola.SelectionStart = 0;
                        txParola.SelectionLength = txParola.Text.Length;
                        txParola.Focus();
                    }
                }
            }
        }

        private void LoginUserSave()
        {
            if (File.Exists(programYolu + @"\loginInfo.txt"))
            {
                File.Delete(programYolu + @"\loginInfo.txt");
            }

            StreamWriter sw = File.CreateText(programYolu + @"\loginInfo.txt");
            // Saves the combo position, not the user ID; on the next start it only selects a user
            // if it is still within the item count.
            sw.WriteLine(cmbKullanici.SelectedIndex.ToString());
            sw.Close();

        }

        private void btnFirmaDegis_Click(object sender, EventArgs e)
        {
            NVeri fVeri = new NVeri();
            fVeri.ShowDialog();
        }

        private void btnKlayve_Click(object sender, EventArgs e)
        {
            if (ınputPanel1.Enabled)
            {
                ınputPanel1.Enabled = false;
            }
            else
            {
                ınputPanel1.Enabled = false;
            }
        }

        private void NLogin_Load(object sender, EventArgs e)
        {
            this.Baslangic();
        }

        private void Baslangic()
        {
            if (veriKontrol())
            {
                lbVersion.Text = "V" +Veri.mobileRevision;
                cmbKullanici.DataSource = Veri.dSet.Tables["vkullanici"];
                cmbKullanici.DisplayMember = "AD";
                cmbKullanici.ValueMember = "ID";

                if (cmbKullanici.Items.Count > 0)
                {
                    // Example: the file holds "3" and the table has 5 rows, so index 3 is
                    // selected; with only 3 rows nothing is preselected and the combo keeps its
                    // default.
                    if (userOrderId < cmbKullanici.Items.Count)
                    {
                        if (userOrderId >= 0)
                        {
                            cmbKullanici.SelectedIndex = userOrderId;
                        }
                    }
                }
                // Requires at least one row in firmaSabitleri; indexing Rows[0] on an empty table
                // throws.
                lbFirma.Text = Veri.dSet.Tables["firmaSabitleri"].Rows[0]["AD"] + "\r\n" + Veri.VT.hostName + ":" + Veri.VT.catalog;

                txParola.Focus();
            }

        }

        private void cmbKullanici_SelectedIndexChanged(object sender, EventArgs e)
        {
            LbMesaj.Text = "";
        }

        private void txParola_TextChanged(object sender, EventArgs e)
        {
            LbMesaj.Text = "";
        }

        private void txParola_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter; marking it handled keeps it out of the text box and submits
            // the login without the license check the button runs.
            if (Convert.ToInt32(e.KeyChar) == 13)
            {
                e.Handled = true; this.girisYap();
            }
        }

        private void btnKly_Click(object sender, EventArgs e)
        {
            // Toggles the soft input panel; the EnabledChanged handler below then moves focus to
            // the password box.
            if (ınputPanel1.Enabled)
            {
                ınputPanel1.Enabled = false;
            }
            else
            {
                ınputPanel1.Enabled = true;
            }
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ınputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            if (ınputPanel1.Enabled)
            {
                // Focus goes to the password so on-screen keyboard input lands there.
                txParola.Focus();
            }
        }

        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            NVeri fVeri = new NVeri();
            // Opens NVeri without waiting, unlike a ShowDialog call, so the login form stays
            // usable behind it.
            fVeri.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: panel3 and panel1 docked at the top as header, panel2 at the
        /// bottom with the status label and the Klavye and Kapat buttons, and panel6 filling the
        /// rest with the user, password, login button and message fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NLogin));
            this.lbUser = new Label();
            this.cmbKullanici = new ComboBox();
            this.panel1 = new Panel();
            this.lbVersion = new Label();
            this.lbKullaniciGiris = new Label();
            this.lbMobile = new Label();
            this.pictureBox1 = new PictureBox();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.panel3 = new Panel();
            this.label4 = new Label();
            this.txParola = new TextBox();
            this.btnGiris = new Button();
            this.LbMesaj = new Label();
            this.lbFirma = new Label();
            this.ınputPanel1 = new InputPanel(this.components);
            this.panel2 = new Panel();
            this.lbAciklama = new Label();
            this.btnKly = new Button();
            this.btnKapat = new Button();
            this.panel6 = new Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            base.SuspendLayout();
            this.lbUser.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lbUser.ForeColor = Color.Snow;
            this.lbUser.Location = new Point(6, 9);
            this.lbUser.Name = "lbUser";
            this.lbUser.Size = new Size(75, 20);
            this.lbUser.Text = "Kullanıcı Adı";
            this.cmbKullanici.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbKullanici.BackColor = Color.FromArgb(0x21, 0x4d, 0xcf);
            this.cmbKullanici.ForeColor = Color.White;
            this.cmbKullanici.Location = new Point(3, 0x16);
            this.cmbKullanici.Name = "cmbKullanici";
            this.cmbKullanici.Size = new Size(570, 0x17);
            this.cmbKullanici.TabIndex = 1;
            this.cmbKullanici.SelectedIndexChanged += new EventHandler(this.cmbKullanici_SelectedIndexChanged);
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.lbVersion);
            this.panel1.Controls.Add(this.lbKullaniciGiris);
            this.panel1.Controls.Add(this.lbMobile);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0x1b);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x27e, 0x4a);
            this.lbVersion.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lbVersion.BackColor = Color.White;
            this.lbVersion.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.lbVersion.ForeColor = Color.FromArgb(0xc0, 0, 0);
            this.lbVersion.Location = new Point(0x201, 3);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new Size(0x71, 20);
            this.lbVersion.Text = "V.01";
            this.lbVersion.TextAlign = ContentAlignment.TopRight;
            this.lbKullaniciGiris.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lbKullaniciGiris.BackColor = Color.White;
            this.lbKullaniciGiris.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.lbKullaniciGiris.ForeColor = SystemColors.Desktop;
            this.lbKullaniciGiris.Location = new Point(0x201, 0x2b);
            this.lbKullaniciGiris.Name = "lbKullaniciGiris";
            this.lbKullaniciGiris.Size = new Size(0x71, 20);
            this.lbKullaniciGiris.Text = "Kullanıcı Girişi";
            this.lbKullaniciGiris.TextAlign = ContentAlignment.TopRight;
            this.lbMobile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lbMobile.BackColor = Color.White;
            this.lbMobile.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.lbMobile.ForeColor = SystemColors.Highlight;
            this.lbMobile.Location = new Point(0x1f9, 0x17);
            this.lbMobile.Name = "lbMobile";
            this.lbMobile.Size = new Size(0x79, 20);
            this.lbMobile.Text = "ObtaRio";
            this.lbMobile.TextAlign = ContentAlignment.TopRight;
            this.pictureBox1.Dock = DockStyle.Left;
            this.pictureBox1.Image = (Image) resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(8, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x42, 0x42);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.DoubleClick += new EventHandler(this.pictureBox1_DoubleClick);
            this.panel4.BackColor = Color.White;
            this.panel4.Dock = DockStyle.Bottom;
            this.panel4.Location = new Point(8, 0x42);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(630, 8);
            this.panel5.BackColor = Color.White;
            this.panel5.Dock = DockStyle.Left;
            this.panel5.Location = new Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(8, 0x4a);
            this.panel3.BackColor = Color.White;
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(0x27e, 0x1b);
            this.label4.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label4.ForeColor = Color.Snow;
            this.label4.Location = new Point(6, 0x30);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x2c, 20);
            this.label4.Text = "Parola";
            this.txParola.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txParola.BackColor = Color.FromArgb(0x97, 0xad, 0xee);
            this.txParola.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.txParola.ForeColor = Color.White;
            this.txParola.Location = new Point(3, 0x3d);
            this.txParola.Name = "txParola";
            this.txParola.PasswordChar = '*';
            this.txParola.Size = new Size(570, 0x17);
            this.txParola.TabIndex = 6;
            this.txParola.TextChanged += new EventHandler(this.txParola_TextChanged);
            this.txParola.KeyPress += new KeyPressEventHandler(this.txParola_KeyPress);
            this.btnGiris.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnGiris.BackColor = Color.White;
            this.btnGiris.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.btnGiris.ForeColor = Color.FromArgb(0x22, 0x22, 0x22);
            this.btnGiris.Location = new Point(0x23f, 0x16);
            this.btnGiris.Name = "btnGiris";
            this.btnGiris.Size = new Size(60, 0x3e);
            this.btnGiris.TabIndex = 10;
            this.btnGiris.Text = "Giriş";
            this.btnGiris.Click += new EventHandler(this.btnGiris_Click);
            this.LbMesaj.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.LbMesaj.BackColor = Color.RoyalBlue;
            this.LbMesaj.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.LbMesaj.ForeColor = Color.Gold;
            this.LbMesaj.Location = new Point(3, 0x57);
            this.LbMesaj.Name = "LbMesaj";
            this.LbMesaj.Size = new Size(0x278, 0xb7);
            this.lbFirma.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbFirma.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lbFirma.ForeColor = Color.Gainsboro;
            this.lbFirma.Location = new Point(6, 280);
            this.lbFirma.Name = "lbFirma";
            this.lbFirma.Size = new Size(0x275, 0x21);
            this.lbFirma.Text = "firma";
            this.ınputPanel1.EnabledChanged += new EventHandler(this.ınputPanel1_EnabledChanged);
            this.panel2.BackColor = Color.DimGray;
            this.panel2.Controls.Add(this.lbAciklama);
            this.panel2.Controls.Add(this.btnKly);
            this.panel2.Controls.Add(this.btnKapat);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 0x1a7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x27e, 0x20);
            this.lbAciklama.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbAciklama.ForeColor = Color.White;
            this.lbAciklama.Location = new Point(0, 2);
            this.lbAciklama.Name = "lbAciklama";
            this.lbAciklama.Size = new Size(0x1e5, 20);
            this.lbAciklama.Text = "Açıklama";
            this.btnKly.BackColor = Color.White;
            this.btnKly.Dock = DockStyle.Right;
            this.btnKly.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.btnKly.ForeColor = Color.FromArgb(0xc0, 0, 0);
            this.btnKly.Location = new Point(0x20d, 0);
            this.btnKly.Name = "btnKly";
            this.btnKly.Size = new Size(0x3a, 0x20);
            this.btnKly.TabIndex = 1;
            this.btnKly.Text = "Klavye";
            this.btnKly.Click += new EventHandler(this.btnKly_Click);
            this.btnKapat.BackColor = Color.White;
            this.btnKapat.Dock = DockStyle.Right;
            this.btnKapat.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.btnKapat.ForeColor = Color.FromArgb(0xc0, 0, 0);
            this.btnKapat.Location = new Point(0x247, 0);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new Size(0x37, 0x20);
            this.btnKapat.TabIndex = 0;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new EventHandler(this.btnKapat_Click);
            this.panel6.BackColor = Color.RoyalBlue;
            this.panel6.Controls.Add(this.txParola);
            this.panel6.Controls.Add(this.cmbKullanici);
            this.panel6.Controls.Add(this.lbFirma);
            this.panel6.Controls.Add(this.lbUser);
            this.panel6.Controls.Add(this.btnGiris);
            this.panel6.Controls.Add(this.LbMesaj);
            this.panel6.Controls.Add(this.label4);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Location = new Point(0, 0x65);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(0x27e, 0x142);
            base.AutoScaleDimensions = new SizeF(96F, 96F);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.AutoScroll = true;
            this.BackColor = Color.RoyalBlue;
            base.ClientSize = new Size(0x27e, 0x1c7);
            base.Controls.Add(this.panel6);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.panel3);
            this.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            base.Name = "NLogin";
            this.Text = "Kullanıcı Girişi";
            base.TopMost = true;
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.NLogin_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
