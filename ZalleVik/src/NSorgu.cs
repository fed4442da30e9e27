/*
 * Lets the user browse and query the compact database file whose path the form receives. On load,
 * DbKontrol opens a vtCE for that file and lists its tables, and the form closes if the file is
 * missing or the listing fails, so the run button can rely on evrakCe having been set.
 * Double-clicking a table writes a select statement into the query box. The run button sends text
 * starting with SELECT through tabloDoldur into the grid and anything else through sqlCalistir,
 * and the grid menu copies all rows with headers.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using OpenNETCF.Desktop.Communication;

namespace ZalleVik
{
    public partial class NSorgu : Form
    {
        string CEDataBase = "";
        public NSorgu(string ceDataBase)
        {
            CEDataBase = ceDataBase;
            InitializeComponent();
        }

        /// <summary>
        /// Returns false after a message when the file is absent or any step throws. tbTablo is
        /// created once and refilled on later calls, and the list is bound only when at least one
        /// table name came back.
        /// </summary>
        private bool DbKontrol()
        {
            if (!File.Exists(CEDataBase))
            {
                MessageBox.Show("Dosya Bulunamadı..!", "BİLGİ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            try
            {
                evrakCe = new vtCE("Data Source = " + CEDataBase);
                if (tbTablo == null)
                    tbTablo = new DataTable();
                evrakCe.tabloDoldur(ref tbTablo, "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES");
                if (tbTablo != null && tbTablo.Rows.Count > 0)
                {
                    listTablo.DataSource = tbTablo;
                    listTablo.DisplayMember = "TABLE_NAME";
                    listTablo.ValueMember = "TABLE_NAME";
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        private void NSorgu_Load(object sender, EventArgs e)
        {
            if (!DbKontrol())
                Close();
        }

        private void btnCalistir_Click(object sender, EventArgs e)
        {
            if (txSorgu.Text.Trim() == "")
                return;
            evrakCe.Hata = "";
            // The check ignores case but needs exactly "SELECT " with a space at the very start.
            // Text beginning with whitespace, or SELECT followed by a line break, goes to
            // sqlCalistir instead.
            if (txSorgu.Text.ToUpper().StartsWith("SELECT "))
            {
                DataTable dt = new DataTable();
                Stopwatch sw = new Stopwatch();
                sw.Start();
                evrakCe.tabloDoldur(ref dt, txSorgu.Text);
                sw.Stop();
                gridSorgu.DataSource = null;
                // A result with no columns is treated as a failure, and Hata, cleared above, is
                // shown instead.
                if (dt != null && dt.Columns.Count > 0)
                {
                    gridSorgu.DataSource = dt;
                    tabControl1.SelectedTab = tabPage1;
                    // Whole seconds and the Milliseconds component, so 62.5 s prints as
                    // "62sn.500ms.". On success these lines are appended to the earlier output
                    // rather than replacing it.
                    txSonuc.Text = txSonuc.Text + "\r\n" + ((int)sw.Elapsed.TotalSeconds).ToString() + "sn." + sw.Elapsed.Milliseconds.ToString() + "ms.";
                    txSonuc.Text = txSonuc.Text + "\r\n" + dt.Rows.Count.ToString() + " record";
                }
                else
                {
                    tabControl1.SelectedTab = tabPage2;
                    txSonuc.Text = evrakCe.Hata;
                    txSonuc.Text = txSonuc.Text + "\r\n" + ((int)sw.Elapsed.TotalSeconds).ToString() + "sn." + sw.Elapsed.Milliseconds.ToString() + "ms.";
                }   
            }
            else
            {
                tabControl1.SelectedTab = tabPage2;
                Stopwatch swexp = new Stopwatch();
                swexp.Start();
                if (evrakCe.sqlCalistir(txSorgu.Text))
                {
                    swexp.Stop();
                    txSonuc.Text = "Komut Çalıştı" + "\r\n" + evrakCe.Hata;
                    txSonuc.Text = txSonuc.Text + "\r\n" + ((int)swexp.Elapsed.TotalSeconds).ToString() + "sn." + swexp.Elapsed.Milliseconds.ToString() + "ms.";
                }
                else
                {
                    swexp.Stop();
                    txSonuc.Text = "Komut Çalışmadı" + "\r\n" + evrakCe.Hata;
                }
            }

        }

        private void listTablo_DoubleClick(object sender, EventArgs e)
        {
            if (listTablo.Items.Count > 0 && listTablo.SelectedIndex > -1)
            {
                // With DisplayMember set, Text is the selected table name.
                txSorgu.Text = "select * from " + listTablo.Text;
            }
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void menuTumunuKopyala_Click(object sender, EventArgs e)
        {
            if (gridSorgu.Columns.Count > 0 && gridSorgu.Rows.Count > 0)
            {
                
                gridSorgu.SelectAll();
                gridSorgu.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                // Passing true keeps the copied rows on the clipboard after the program exits.
                Clipboard.SetDataObject(gridSorgu.GetClipboardContent(), true);
            }
        }
    }
}
