/*
 * Loads the saved connection and document settings into the form, tests the server connection to
 * fill the catalog list, and writes the edited values back through Veri.VT. Any edit to host, user
 * or password clears and disables the catalog list, and in most cases the save button, so a new
 * connection test is needed before a catalog can be picked. Saving needs a usable document folder
 * first, and a changed host or catalog ends the application. The tab page's menu runs maintenance
 * through Veri.VTC: indexing, object creation, resetting TrnId in transfer and clearing the
 * document tables.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using Microsoft.WindowsCE.Forms;


namespace ObtaRio
{
    public partial class NVeri : Form
    {
        public NVeri()
        {
            // Must run first, because the lines below write into controls that InitializeComponent
            // creates.
            InitializeComponent();

            txHost.Text = Veri.VT.hostName;
            txUserId.Text = Veri.VT.userId;
            txPassword.Text = Veri.VT.password;
            txBelgeYolu.Text = Veri.VT.belgeYolu;
            chkCariAnlasmaUygula.Checked  = Veri.VT.CariAnlasmaUygula;

            
            // Setting Checked fires chkUstBosluk_CheckStateChanged, but FA is still false here, so
            // the handler returns without writing Veri.OsName.
            if (Veri.OsName.Equals("WinCE2"))
                chkUstBosluk.Checked=true;
            else
                chkUstBosluk.Checked = false;

            // With host "." no connection is tried, so cmbData stays empty and disabled;
            // catalog_Kapat also leaves the save button enabled for ".", so settings can still be
            // saved without a catalog.
            if (txHost.Text != ".")
            {
                // The first test always uses the "master" catalog; the saved catalog is only put
                // into the combo box text after the list is filled.
                if (Veri.VT.baglantiDene(txHost.Text, txUserId.Text, txPassword.Text, "master"))
                {
                    Veri.VT.catalogYukle(txHost.Text, txUserId.Text, txPassword.Text, "master");
                    if (Veri.VT.catalogList.Count > 0)
                    {
                        foreach (string ctalog in Veri.VT.catalogList)
                        {
                            cmbData.Items.Add(ctalog);
                        }
                        if (cmbData.Items.Count > 0)
                        {
                            cmbData.Enabled = true;
                            btnAyarKaydet.Enabled = true;
                            cmbData.Text = Veri.VT.catalog;
                        }
                        else
                        {
                            cmbData.Enabled = false;
                            btnAyarKaydet.Enabled = false;
                        }
                    }
                }
            }
            // From here on, ticking chkUstBosluk changes Veri.OsName at once instead of waiting
            // for a save.
            FA = true;
        }

        void chpas_CheckStateChanged(object sender, EventArgs e)
        {
            // Unchecked masks the password with '#'. Checked copies txUserId's mask, which the
            // designer leaves unset, so the password shows as typed.
            if (chpas.Checked == false)
                txPassword.PasswordChar = '#';
            else
                txPassword.PasswordChar =  txUserId.PasswordChar;
        }
      
        private void btnDene_Click(object sender, EventArgs e)
        {
            if (txHost.Text.Trim() == "")
            {
                MessageBox.Show("Sunucu Adı yada IP girmelisiniz");
                txHost.Focus();
                return;
            }
            if (txUserId.Text.Trim() == "")
            {
                MessageBox.Show("Kullanıcı girmelisiniz");
                txUserId.Focus();
                return;
            }
            if (txPassword.Text.Trim() == "")
            {
                MessageBox.Show("Parola girmelisiniz");
                txPassword.Focus();
                return;
            }

            // Falls back to "master" unless a catalog from the list is selected. Only a successful
            // test re-enables the combo box and the save button.
            string catalog = "master";
            if (cmbData.SelectedIndex > -1)
                catalog = cmbData.Text;
            if (Veri.VT.baglantiDene(txHost.Text, txUserId.Text, txPassword.Text, catalog))
            {
                MessageBox.Show("Bağlantı Başarılı");
                Veri.VT.catalogYukle(txHost.Text, txUserId.Text, txPassword.Text, catalog);
                if (Veri.VT.catalogList.Count > 0)
                {
                    cmbData.Items.Clear();
                    foreach (string ctalog in Veri.VT.catalogList)
                    {
                        cmbData.Items.Add(ctalog);
                    }
                    if (cmbData.Items.Count > 0)
                    {
                        cmbData.Enabled = true;
                        btnAyarKaydet.Enabled = true;
                        
                    }
                    else
                    {
                        cmbData.Enabled = false;
                        btnAyarKaydet.Enabled = false;
                    }
                }
                
            }
            else
                MessageBox.Show("Bağlantı Başarısız " + "\r\n" + Veri.VT.Hata);
        }

        private void btnAyarKaydet_Click(object sender, EventArgs e)
        {
            AyarKaydet();
        }
         
        void AyarKaydet()
        {
            // Passing true hides the info messages, but the prompt to create a missing folder
            // still appears; the save stops unless the folder exists or was just created.
            if (!belgeYoluKontrolEt(true))
                return;
            // Host and catalog are joined before the new values are assigned, so the check after
            // saving can tell whether either one changed. For example, "srv"+"A" then "srv"+"B"
            // differs and triggers a restart.
            string catalogEski = Veri.VT.hostName + Veri.VT.catalog;
            Veri.VT.hostName = txHost.Text;
            Veri.VT.userId = txUserId.Text;
            Veri.VT.password = txPassword.Text;
            Veri.VT.catalog = cmbData.Text;
            Veri.VT.CariAnlasmaUygula  = chkCariAnlasmaUygula.Checked;
            
            // An empty catalog, as with host "." and no list, is stored as "ERP12".
            // Veri.CeDataFile then takes the same name.
            if (Veri.VT.catalog.Equals(""))
                Veri.VT.catalog = "ERP12";

            Veri.CeDataFile = Veri.VT.catalog ; 
            Veri.VT.belgeYolu = txBelgeYolu.Text;
            if (chkUstBosluk.Checked)
                Veri.OsName = "WinCE2";
            else
                Veri.OsName = "WinCE";

            bool sonuc = Veri.VT.AyarKaydet();

            if (sonuc)
            {
                MessageBox.Show("Ayarlar Kaydedildi");
                this.Close();
                // No restart is asked for when the host is ".". Otherwise a changed host or
                // catalog shows the message and ends the application right after the form closes.
                if (!Veri.VT.hostName.Equals("."))
                    if (!catalogEski.Equals(Veri.VT.hostName + Veri.VT.catalog))
                    {
                        
                        MessageBox.Show("Programı Yeniden Başlatınız");
                        Application.Exit();
                    }
            }
            else
                MessageBox.Show("Kaydedilemedi " + "\r\n" + Veri.VT.Hata);
        }

       
        private void txHost_TextChanged(object sender, EventArgs e)
        {
            catalog_Kapat();
        }

        /// <summary>
        /// Called on every keystroke in the connection fields, so the catalog list loaded for old
        /// credentials can't be saved with new ones.
        /// </summary>
        void catalog_Kapat()
        {
            cmbData.Items.Clear();
            cmbData.Enabled = false;
            if (!txHost.Text.Trim().Equals("."))
                btnAyarKaydet.Enabled = false;
        }


      

        private void txUserId_TextChanged(object sender, EventArgs e)
        {
            catalog_Kapat();
        }

        private void txPassword_TextChanged(object sender, EventArgs e)
        {
            catalog_Kapat();
            // Assigning Text fires this handler again; the new text doesn't match, so it runs only
            // once more.
            if (txPassword.Text == "###***")
            {
                txPassword.Text = "PASSWORD_PLACEHOLDER";
            }
        }

        private void tabPage1_DoubleClick(object sender, EventArgs e)
        {
            // Fills the host box with a fixed address prefix, and through TextChanged this also
            // clears the catalog list.
            txHost.Text = "192.168.1.";
        }

        private void txHost_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Turns '*' into '.', so the dot can be typed from a keypad. For example, "abc" with
            // the caret at 1 becomes "a.bc".
            if (e.KeyChar == '*')
            {
                e.Handled = true;
                if (txHost.SelectionStart == txHost.Text.Length)
                {
                    txHost.Text += ".";
                    txHost.SelectionStart = txHost.Text.Length;
                }
                else
                {
                    string s = txHost.Text;
                    int i = txHost.SelectionStart + 1;
                    txHost.Text = s.Substring(0, txHost.SelectionStart) + "." + s.Substring(txHost.SelectionStart, s.Length - txHost.SelectionStart);
                    txHost.SelectionStart = i; 
                }
            }
        }

        private void btnKly_Click(object sender, EventArgs e)
        {
            // Turns the panel off if it is on, then on, so it always ends enabled. Focus then goes
            // back to the last connection box recorded in Tx by the GotFocus handlers; Tx stays
            // null until one of them has had focus.
            if (ınputPanel1.Enabled == true)
                ınputPanel1.Enabled = false;
            ınputPanel1.Enabled = true;
            if (Tx != null)
                Tx.Focus();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txHost_GotFocus(object sender, EventArgs e)
        {
            Tx = txHost;
        }

        private void txUserId_GotFocus(object sender, EventArgs e)
        {
            Tx = txUserId;
        }

        private void txPassword_GotFocus(object sender, EventArgs e)
        {
            Tx = txPassword;
        }

        private void menuIndex_Click(object sender, EventArgs e)
        {
            Veri.VTC.indexleriOlustur(lbAciklama);
        }

        private void menuTumVeri_Click(object sender, EventArgs e)
        {
            // The default button is No (Button2), so a careless tap leaves the data as it is.
            if (MessageBox.Show("* * * DİKKAT !!!" + "\r\n" + "Bu işlemi yaptığınızda değişiklik takibi sıfırlanacağından, veri alma işlemi uzun sürecektir." + "\r\n" +
                        "Devam Etmek İstemisiniz?", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Zeroes TrnId on every row of transfer; the Veri.VTC.Hata text is shown if the
                // statement fails.
                if (Veri.VTC.sqlCalistir("Update transfer SET TrnId=0"))
                {
                    MessageBox.Show("Şimdi Yeniden Veri Alabilirsiniz");
                }
                else
                    MessageBox.Show(Veri.VTC.Hata);
            }
        }

        private void btnSec_Click(object sender, EventArgs e)
        {
            belgeYoluKontrolEt(false);
        }

        /// <summary>
        /// Returns true only when the trimmed path is non-empty and the folder exists or is created
        /// now. An empty path, a refused prompt, or an exception from CreateDirectory returns
        /// false.
        /// </summary>
        bool belgeYoluKontrolEt(bool mesajYok)
        {
            if (txBelgeYolu.Text.Trim().Equals(""))
            {
                if (!mesajYok)
                    MessageBox.Show("Belge Klasörü Yolunu Yazmalısınız...!" + "\r\n" + "Daha sonra bu butonlar yazdığınız klasörü oluşturabilirsiniz.", "BİLGİ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            if (Directory.Exists(txBelgeYolu.Text))
            {
                if (!mesajYok)
                    MessageBox.Show("Belge Klasörü Yolu Mevcut" + "\r\n"+ "Kaydedebilirsiniz.", "BİLGİ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return true;
            }

            
            if (MessageBox.Show("Belge Klasörü Yolu Bulunamadı. Oluşturulsun mu?", "BİLGİ", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
               
                try
                {
                    Directory.CreateDirectory(txBelgeYolu.Text);
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Only runs after the constructor has set FA, so the value loaded at startup is not
        /// written back.
        /// </summary>
        private void chkUstBosluk_CheckStateChanged(object sender, EventArgs e)
        {
            if (FA == false)
                return;
            if (chkUstBosluk.Checked)
                Veri.OsName = "WinCE2";
            else
                Veri.OsName = "WinCE";
        }

        private void llbMenu_Click(object sender, EventArgs e)
        {
            cmenu.Show(llbMenu, llbMenu.Location);
        }

        private void menuDataBaseCreate_Click(object sender, EventArgs e)
        {
            lbAciklama.Text = "Bekleyiniz.";
            // Repaints the label before nesneOlustur blocks the UI thread, so the wait text is
            // visible while it runs.
            lbAciklama.Refresh();
            Veri.VTC.nesneOlustur();
            lbAciklama.Text = "İşlem Tamamlandı";
        }

        private void menuTumFisleriSil_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Tüm Fişler Silinecek", "DİKKAT", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Each detail table is cleared before its header table. The closing message
                // appears only when every delete succeeded; otherwise the last error is shown.
                bool silindi = Veri.VTC.sqlCalistir("delete from fisDetay");
                silindi &= Veri.VTC.sqlCalistir("delete from fis");
                
                silindi &= Veri.VTC.sqlCalistir("delete from lokasyonTalepDetay");
                silindi &= Veri.VTC.sqlCalistir("delete from lokasyonTalep");

                silindi &= Veri.VTC.sqlCalistir("delete from sayimDetay");
                silindi &= Veri.VTC.sqlCalistir("delete from sayim");

                silindi &= Veri.VTC.sqlCalistir("delete from etiket");
                MessageBox.Show(silindi ? "Tüm Belgeler Silindi" : Veri.VTC.Hata);


            }
        }

    }
}
