/*
 * The main window. It lists the ERP databases named in the ERP's configuration file (DataPath);
 * Yenile copies that file again and lists them anew. The chosen entry becomes Genel.aktifDB, with its
 * own file for the handheld's server address (Genel.wfInfo). Gönder asks NYeniData what to do,
 * builds the data file when asked, fills it from the server, writes Sunucu.Xml when the server
 * settings are to be sent, and copies both to the handheld, which says in \Windows\erp12Info.Txt
 * where its program lives and which catalog it opened last. Sorgu opens the data file in NSorgu.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using OpenNETCF.Desktop.Communication;

namespace ZalleVik
{
    public partial class NMain : Form
    {
        DataPath dp = new DataPath();

        public NMain()
        {
            InitializeComponent();
        }

        private void NMain_Load(object sender, EventArgs e)
        {
            dataListele();
        }

        /// <summary>
        /// Fills the list with the entry names; nothing is chosen until the user picks one.
        /// </summary>
        private void dataListele()
        {
            dp.DBBul();
            cmbData.Items.Clear();
            foreach (DatabaseInfo db in dp.DBListe)
                cmbData.Items.Add(db.text);
        }

        private void btnYenile_Click(object sender, EventArgs e)
        {
            dp.ErpConfigYenile();
            dataListele();
        }

        private void cmbData_SelectedIndexChanged(object sender, EventArgs e)
        {
            Genel.aktifDB = dp.ListedenDataBul(cmbData.Text);
            Genel.wfInfo = Genel.pathIn + "\\Wifi_" + cmbData.Text + ".Txt";
            // Read again from the new database's file when NYeniData opens.
            Genel.WfServerName = "";
        }

        private void btnGonder_Click(object sender, EventArgs e)
        {
            if (Genel.aktifDB == null)
            {
                MessageBox.Show("Veritabanı Seçiniz.");
                return;
            }
            // Without a data file the rebuild box is ticked and locked.
            NYeniData frm = new NYeniData(File.Exists(Genel.CEDataFile));
            frm.ShowDialog();
            if (!Program.cevap)
                return;
            vtCE vt = new vtCE();
            if (Program.yeniOlustur && !vt.veriTabaniKontrol(true))
                return;
            new Transfer().transfer_Baslat(ref lbDurum, ref vt);
            // Transfer has said so when the server could not be reached: nothing goes to the device.
            if (!DL.BaglantiTest(Genel.aktifDB))
                return;
            if (Program.wifiSetGonder)
                sunucuBilgiYaz();
            cihazaGonder();
        }

        /// <summary>
        /// Writes Sunucu.Xml for the handheld: the address typed in NYeniData with the chosen
        /// database's user, password and catalog.
        /// </summary>
        private void sunucuBilgiYaz()
        {
            DataSet ds = new DataSet();
            DataTable tb = ds.Tables.Add("Sunucu");
            tb.Columns.Add("hostName");
            tb.Columns.Add("userId");
            tb.Columns.Add("password");
            tb.Columns.Add("catalog");
            tb.Rows.Add(Genel.WfServerName, Genel.aktifDB.Userid, Genel.aktifDB.Password, Genel.aktifDB.DataCatalog);
            ds.WriteXml(Genel.CEWifiFile);
        }

        /// <summary>
        /// Copies the data file to path\Data\catalog.SDF on the device, and Sunucu.Xml to path
        /// when it was written this time.
        /// </summary>
        private void cihazaGonder()
        {
            RAPI rapi = new RAPI();
            rapi.Connect();
            if (!rapi.Connected || !rapi.DeviceFileExists(@"\Windows\erp12Info.Txt"))
            {
                MessageBox.Show("El Terminali Bağlı Değil.");
                return;
            }
            string bilgi = Genel.pathIn + "\\erp12Info.Txt";
            rapi.CopyFileFromDevice(bilgi, @"\Windows\erp12Info.Txt", true);
            string yol = "";
            string dbFile = "";
            foreach (string satir in File.ReadAllLines(bilgi))
            {
                if (satir.StartsWith("path=")) yol = satir.Substring(5);
                if (satir.StartsWith("dbFile=")) dbFile = satir.Substring(7);
            }
            // With new settings the handheld opens the catalog they name.
            if (Program.wifiSetGonder)
                dbFile = Genel.aktifDB.DataCatalog;
            rapi.CopyFileToDevice(Genel.CEDataFile, yol + "\\Data\\" + dbFile + ".SDF", true);
            if (Program.wifiSetGonder)
                rapi.CopyFileToDevice(Genel.CEWifiFile, yol + "\\Sunucu.Xml", true);
            rapi.Disconnect();
            lbDurum.Text = "Gönderildi";
        }

        private void btnSorgu_Click(object sender, EventArgs e)
        {
            NSorgu frm = new NSorgu(Genel.CEDataFile);
            frm.ShowDialog();
        }
    }
}
