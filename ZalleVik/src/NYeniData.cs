/*
 * Asks whether to rebuild the data file and whether to send the wireless server settings, and
 * reports the choice through Program's static flags rather than a dialog result. The server
 * address is read from and saved to the file at Genel.wfInfo, and the active database host is used
 * when none is stored.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ZalleVik
{
    public partial class NYeniData : Form
    {
        public NYeniData(bool YeniDataSec)
        {   
            InitializeComponent();
            WifiBilgiYukle();
            if (Genel.WfServerName.Equals("")) Genel.WfServerName = Genel.aktifDB.Host;
            txSunucu.Text = Genel.WfServerName;
            // When YeniDataSec is false, rebuilding is forced on and the box is locked.
            // Program.cevap starts false, so closing the window any other way counts as a cancel.
            chkYeniData.Checked = !YeniDataSec;
            if (!YeniDataSec)
                chkYeniData.Enabled = false;
            Program.cevap = false;
        }

        private void WifiBilgiYukle()
        {
            if (File.Exists(Genel.wfInfo))
            {
                using (StreamReader sr = new StreamReader(Genel.wfInfo))
                {
                    Genel.WfServerName = sr.ReadLine();
                }
            }
        }

        private void btnGonder_Click(object sender, EventArgs e)
        {
            if (chkWifi.Checked)
                if (!WifiBilgiKaydet())
                    return;
            Program.cevap = true;
            Program.wifiSetGonder = chkWifi.Checked;
            Program.yeniOlustur = chkYeniData.Checked;
            Close();
        }

        private bool WifiBilgiKaydet()
        {
            if (txSunucu.Text.Trim().Equals(""))
            {
                MessageBox.Show("Wifi Sunucu Bilgisi Boş Gönderilemez.");
                return false;
            }
            // Overwrites the file with the single address line that WifiBilgiYukle later reads
            // back.
            using (System.IO.StreamWriter sw = new StreamWriter(Genel.wfInfo))
            {
                Genel.WfServerName = txSunucu.Text;
                sw.WriteLine(txSunucu.Text);
                sw.Close();
                return true;
            }
        }

        private void NYeniData_Load(object sender, EventArgs e)
        {

        }

        private void chkWifi_CheckedChanged(object sender, EventArgs e)
        {
            groupWifi.Enabled = chkWifi.Checked;
        }
    }
}
