/*
 * Shows a small input form for text or a quantity and hands the result back through the shared
 * Veri.boxReturn string. The constructor reads that string both as a mode flag ("ÜE" turns on add
 * mode) and as a value to prefill. Pressing the button or Enter writes the answer back to the same
 * string and closes the form. If a unit list is shown, the answer becomes "text|unitId|unitName".
 * miktarVerisi must be set before the form loads to take effect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace ObtaRio
{
    public class NBox : Form
    {
        #region designer

        private System.ComponentModel.IContainer components = null;
        private Label lbAciklama;
        private TextBox txMetin;
        private Button btnTamam;
        private ComboBox cmbBirim;
        private Label lbBaslik;
        private Panel panel1;
        private CheckBox chkUzerineEkle;
        private Button btKly;
        private Microsoft.WindowsCE.Forms.InputPanel ınputPanel1;
        public bool miktarVerisi = false;


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbAciklama = new System.Windows.Forms.Label();
            this.txMetin = new System.Windows.Forms.TextBox();
            this.btnTamam = new System.Windows.Forms.Button();
            this.cmbBirim = new System.Windows.Forms.ComboBox();
            this.lbBaslik = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkUzerineEkle = new System.Windows.Forms.CheckBox();
            this.btKly = new System.Windows.Forms.Button();
            this.ınputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbAciklama
            // 
            this.lbAciklama.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lbAciklama.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbAciklama.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lbAciklama.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lbAciklama.Location = new System.Drawing.Point(0, 0);
            this.lbAciklama.Name = "lbAciklama";
            this.lbAciklama.Size = new System.Drawing.Size(248, 49);
            this.lbAciklama.Text = "Açıklama Giriniz";
            // 
            // txMetin
            // 
            this.txMetin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txMetin.Location = new System.Drawing.Point(3, 52);
            this.txMetin.Name = "txMetin";
            this.txMetin.Size = new System.Drawing.Size(174, 23);
            this.txMetin.TabIndex = 1;
            this.txMetin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txMetin_KeyPress);
            // 
            // btnTamam
            // 
            this.btnTamam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTamam.BackColor = System.Drawing.Color.White;
            this.btnTamam.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnTamam.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnTamam.Location = new System.Drawing.Point(183, 26);
            this.btnTamam.Name = "btnTamam";
            this.btnTamam.Size = new System.Drawing.Size(62, 23);
            this.btnTamam.TabIndex = 3;
            this.btnTamam.TabStop = false;
            this.btnTamam.Text = "Tamam";
            this.btnTamam.Click += new System.EventHandler(this.btnTamam_Click);
            // 
            // cmbBirim
            // 
            this.cmbBirim.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbBirim.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cmbBirim.Location = new System.Drawing.Point(3, 28);
            this.cmbBirim.Name = "cmbBirim";
            this.cmbBirim.Size = new System.Drawing.Size(174, 21);
            this.cmbBirim.TabIndex = 5;
            this.cmbBirim.TabStop = false;
            // 
            // lbBaslik
            // 
            this.lbBaslik.BackColor = System.Drawing.Color.DimGray;
            this.lbBaslik.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbBaslik.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lbBaslik.ForeColor = System.Drawing.Color.Yellow;
            this.lbBaslik.Location = new System.Drawing.Point(0, 81);
            this.lbBaslik.Name = "lbBaslik";
            this.lbBaslik.Size = new System.Drawing.Size(248, 81);
            this.lbBaslik.Text = "Miktar Girişi";
            this.lbBaslik.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DimGray;
            this.panel1.Controls.Add(this.chkUzerineEkle);
            this.panel1.Controls.Add(this.cmbBirim);
            this.panel1.Controls.Add(this.txMetin);
            this.panel1.Controls.Add(this.btnTamam);
            this.panel1.Controls.Add(this.lbAciklama);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(248, 81);
            // 
            // chkUzerineEkle
            // 
            this.chkUzerineEkle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkUzerineEkle.ForeColor = System.Drawing.Color.White;
            this.chkUzerineEkle.Location = new System.Drawing.Point(183, 55);
            this.chkUzerineEkle.Name = "chkUzerineEkle";
            this.chkUzerineEkle.Size = new System.Drawing.Size(54, 20);
            this.chkUzerineEkle.TabIndex = 7;
            this.chkUzerineEkle.TabStop = false;
            this.chkUzerineEkle.Text = "Ekle";
            this.chkUzerineEkle.Visible = false;
            this.chkUzerineEkle.CheckedChanged += new System.EventHandler(this.chkUzerineEkle_CheckStateChanged);
            // 
            // btKly
            // 
            this.btKly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btKly.BackColor = System.Drawing.Color.White;
            this.btKly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btKly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), 0, 0);
            this.btKly.Location = new System.Drawing.Point(186, 136);
            this.btKly.Name = "btKly";
            this.btKly.Size = new System.Drawing.Size(62, 23);
            this.btKly.TabIndex = 4;
            this.btKly.TabStop = false;
            this.btKly.Text = "Klavye";
            this.btKly.Click += new System.EventHandler(this.btKly_Click);
            // 
            // NBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(248, 162);
            this.Controls.Add(this.btKly);
            this.Controls.Add(this.lbBaslik);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NBox";
            this.Text = "Başlık";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.NBox_Load);
            this.Activated += new System.EventHandler(this.NBox_Activated);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        int stokNo;

        public NBox(string Baslik, string Aciklama, int Stok)
        {
            Veri.logStr += "[Box]";
            InitializeComponent();
            // Setting Checked here raises chkUzerineEkle_CheckStateChanged, which replaces
            // Veri.boxReturn with "+" before the prefill check below reads it.
            if (Veri.boxReturn.ToUpper().Equals("ÜE"))
            {
                chkUzerineEkle.Visible = true;
                chkUzerineEkle.Checked = true;
            }

            this.Text = Baslik;
            lbBaslik.Text = Baslik;
            lbAciklama.Text = Aciklama;
            // The shared value is used as a prefill only when Veri.isNumeric accepts it.
            if (Veri.boxReturn != null && Veri.isNumeric(Veri.boxReturn))
            {
                txMetin.Text = Veri.boxReturn;
            }

            // Selecting all of the prefill lets the first keystroke replace it.
            txMetin.SelectionStart = 0;
            txMetin.SelectionLength = txMetin.Text.Length;

            stokNo = Stok;
            // Units are looked up only for a positive stock id; otherwise the combo stays hidden
            // and the answer carries no unit part.
            if (Stok > 0)
            {
                BirimGoster();
            }
            else
            {
                cmbBirim.Visible = false;
            }
        }

        void BirimGoster()
        {
            DataTable dtBirim = new DataTable();
            // Loads this stock's unit rows with their names; the combo shows AD and returns
            // STOK_BIRIM, and an empty result hides it.
            Veri.VTC.tabloDoldur(ref dtBirim, "SELECT SSB.*,SB.AD FROM stokStokBirim SSB INNER JOIN stokBirim SB ON SB.ID=SSB.STOK_BIRIM WHERE SSB.STOK=" + stokNo);
            if (dtBirim != null && dtBirim.Rows.Count > 0)
            {
                cmbBirim.DataSource = dtBirim;
                cmbBirim.DisplayMember = "AD";
                cmbBirim.ValueMember = "STOK_BIRIM";
                cmbBirim.SelectedIndex = 0;
                cmbBirim.Visible = true;
            }
            else
            {
                cmbBirim.Visible = false;
            }
        }

        /// <summary>
        /// Selects the text and focuses the box again each time the form is activated.
        /// </summary>
        private void NBox_Activated(object sender, EventArgs e)
        {
            if (txMetin.Text.Length > 0)
            {
                txMetin.SelectionStart = 0;
                txMetin.SelectionLength = txMetin.Text.Length;
            }
            txMetin.Focus();
        }

        private void btnTamam_Click(object sender, EventArgs e)
        {
            // In add mode boxReturn already holds "+", so text "5" gives "+5"; otherwise it is
            // overwritten with the plain text. A selected unit replaces either form, e.g.
            // "5|3|Koli", dropping the "+".
            Veri.boxReturn += txMetin.Text;
            if (!chkUzerineEkle.Checked)
            {
                Veri.boxReturn = txMetin.Text;
            }
            if (cmbBirim.Visible && cmbBirim.SelectedIndex > -1)
            {
                Veri.boxReturn = txMetin.Text + "|" + cmbBirim.SelectedValue.ToString() + "|" + cmbBirim.Text;
            }

            Close();
        }

        private void txMetin_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Same result logic as btnTamam_Click; Handled keeps the Enter key out of the text
                // box.
                Veri.boxReturn += txMetin.Text;
                if (!chkUzerineEkle.Checked)
                {
                    Veri.boxReturn = txMetin.Text;
                }
                if (cmbBirim.Visible && cmbBirim.SelectedIndex > -1)
                {
                    Veri.boxReturn = txMetin.Text + "|" + cmbBirim.SelectedValue.ToString() + "|" + cmbBirim.Text;
                }

                e.Handled = true;
                Close();

            }//if (e.KeyChar == '\r')end
        }

        private void chkUzerineEkle_CheckStateChanged(object sender, EventArgs e)
        {
            // The "+" marker is what btnTamam_Click appends the entered text to.
            if (chkUzerineEkle.Checked) //üzerine ekle seçilmişse
            {
                Veri.boxReturn = "+";
            }
            else
            {
                Veri.boxReturn = "";
            }

        }

        private void btKly_Click(object sender, EventArgs e)//alternatif klavye göster
        {
            // Turning the panel off first makes the following enable a real change, even if it was
            // already on.
            if (ınputPanel1.Enabled) ınputPanel1.Enabled = false;
            ınputPanel1.Enabled = true;
            txMetin.Focus();
        }

        private void NBox_Load(object sender, EventArgs e)
        {
            if (txMetin.Text.Length > 0)
            {
                txMetin.SelectionStart = 0;
                txMetin.SelectionLength = txMetin.Text.Length;
            }

            // Quantity mode caps input at seven characters.
            if (miktarVerisi)
            {
                txMetin.MaxLength = 7;
            }

            txMetin.Focus();
        }

    }//class end
   
}//Namespace end
