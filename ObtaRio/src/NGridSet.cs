/*
 * Edits the column layout of a DataGrid passed in by reference. It reads the grid's DataTable and
 * table style C, then lists fields without a column style in listTumu and styled columns in
 * listKolon. listKolon is kept in the same order as C.GridColumnStyles, so a list index also
 * indexes the style. The add, remove and reorder buttons change C and both lists together.
 * Selecting a column loads it into secC, and the header, format and width editors write straight
 * into it.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using System.Data;

namespace ObtaRio
{
    public partial class NGridSet : System.Windows.Forms.Form
    {
        /// <summary>
        /// Column style shown on the settings tab; null until a listKolon item is selected, so the
        /// editor handlers ignore changes before then.
        /// </summary>
        DataGridTextBoxColumn secC;
        DataGridTableStyle C;
        System.Data.DataTable T;

        private System.Windows.Forms.DataGrid G;


        /// <summary>
        /// G is assigned before InitializeComponent and bilgiYukle, because bilgiYukle reads G and
        /// fills list boxes that InitializeComponent creates.
        /// </summary>
        public NGridSet(ref System.Windows.Forms.DataGrid grid)
        {
            G = grid;
            InitializeComponent();
            bilgiYukle();
        }

       

        private void bilgiYukle()
        {
            if (G.DataSource != null)
            {
                T = (DataTable)G.DataSource;
                // Reuses the style already registered under the table name, so columns the grid
                // already shows start out in listKolon; otherwise a new one is registered under it.
                if (G.TableStyles.Contains(T.TableName))
                {
                    C = G.TableStyles[T.TableName];
                }
                else
                { 
                    C = new DataGridTableStyle(); 
                    C.MappingName = T.TableName;
                    G.TableStyles.Add(C);
                }
            }

            // Each DataTable field lands in only one of the two lists, depending on whether C
            // already has a style for it.
            foreach (DataColumn dc in T.Columns)
            {
                //Colonu eklenmemişlerin listesi
                if (C.GridColumnStyles.Contains(dc.ColumnName) == false)
                {
                    listTumu.Items.Add(dc.ColumnName);
                }
            }

            // Every style in C is cast to DataGridTextBoxColumn; any other style type throws
            // InvalidCastException here.
            foreach (DataGridTextBoxColumn clmn in C.GridColumnStyles)
            {
                //Colonu eklenmişlerin listesi
                listKolon.Items.Add(clmn.MappingName);
            }


        }

        

        #region Butonlar
        private void NGridSet_Load(object sender, EventArgs e)
        {
            //Grid Adı
            lbBaslik.Text = G.Name;
        }

        private void btKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void btKaldır_Click(object sender, EventArgs e)
        {
            if (listKolon.SelectedIndex < 0)
            {
                return;
            }
            if (MessageBox.Show("Seçili Kolon Kaldırılsınmı?", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) == DialogResult.No)
            { 
                return; 
            }
            // Matches by MappingName and leaves the loop right after Remove, so enumeration does
            // not continue over the changed collection.
            foreach (DataGridTextBoxColumn tcl in C.GridColumnStyles)
            {
                if (tcl.MappingName.Equals(listKolon.Items[listKolon.SelectedIndex].ToString()))
                {
                    C.GridColumnStyles.Remove(tcl);
                    break;
                }
            }
            // The name is copied to listTumu before the item is removed, since afterwards
            // SelectedIndex no longer points at it.
            listTumu.Items.Add(listKolon.Items[listKolon.SelectedIndex].ToString());
            listKolon.Items.Remove(listKolon.Items[listKolon.SelectedIndex]);



        }

        private void btEkle_Click(object sender, EventArgs e)
        {
            if (listTumu.SelectedIndex > -1)
            {
                string alanAdi = listTumu.Items[listTumu.SelectedIndex].ToString();
                alanEkle(alanAdi);
                // alanEkle appends to C and this appends to listKolon, keeping list and style
                // positions aligned.
                listKolon.Items.Add(alanAdi);

                listTumu.Items.RemoveAt(listTumu.SelectedIndex);
            }
        }
        private void alanEkle(string alanAd)
        {
            DataGridTextBoxColumn dt = new DataGridTextBoxColumn();
            dt.MappingName = alanAd;
            dt.HeaderText = alanAd;
            dt.Width = 50;
            dt.Format = "";
            C.GridColumnStyles.Add(dt);

        }

        private void listKolon_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listKolon.SelectedIndex > -1)
            {
                // The list index doubles as the style index, which holds only while listKolon and
                // C.GridColumnStyles stay in the same order.
                secC = (DataGridTextBoxColumn)C.GridColumnStyles[listKolon.SelectedIndex];
              
                alanGoster();
            }
        }
        private void alanGoster()
        {
            if (secC != null)
            {
                LbAlanAd.Text = secC.MappingName;
                txBaslik.Text = secC.HeaderText;
                if (secC.Format != null)
                    cbFormat.Text = secC.Format;
                // Filling the editors fires their change handlers, which write the same values
                // back into secC. numUDGenislik allows only 12 to 500, so a width outside that
                // range is shown (and written back) as the nearer bound.
                numUDGenislik.Value = Math.Min(Math.Max((decimal)secC.Width, numUDGenislik.Minimum), numUDGenislik.Maximum);
        
            }
        }

        private void txBaslik_TextChanged(object sender, EventArgs e)
        {
            if (secC != null)
            {
                secC.HeaderText = txBaslik.Text;
            }
        }

        private void cbFormat_TextChanged(object sender, EventArgs e)
        {
            if (secC != null)
            {
                secC.Format = cbFormat.Text;
            }
        }

        private void numUDGenislik_ValueChanged(object sender, EventArgs e)
        {
            if (secC != null)
            {
                secC.Width = (int)numUDGenislik.Value;
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the style list with the selected column swapped with the one above it. For
        /// example, with A,B,C,D and C selected (index 2), A is copied. At B (i=1), C then B are
        /// added and atla skips the next entry. D is then copied, giving A,C,B,D with index 1
        /// selected.
        /// </summary>
        private void btYukari_Click(object sender, EventArgs e)
        {
            if (listKolon.SelectedIndex > 0)
            {
                int i = 0;
                int selectedIndex = listKolon.SelectedIndex - 1;
                bool atla = false;
                DataGridTableStyle dgt = new DataGridTableStyle();
                dgt.MappingName = C.MappingName;
                foreach (DataGridTextBoxColumn tc in C.GridColumnStyles)
                {
                    if (atla) { atla = false; continue; }
                    if (i < listKolon.SelectedIndex - 1)
                    {
                        dgt.GridColumnStyles.Add(tc);
                        ++i;
                    }
                    else if (i == listKolon.SelectedIndex - 1)
                    {
                        dgt.GridColumnStyles.Add(C.GridColumnStyles[i + 1]);
                        dgt.GridColumnStyles.Add(tc);
                        ++i;
                        atla = true;
                    }
                    else
                    {
                        dgt.GridColumnStyles.Add(tc);
                    }
                }
                listKolon.Items.Clear();
                // The rebuilt style replaces C in the grid, and listKolon is refilled from it so
                // names follow style order again.
                G.TableStyles.Remove(C);
                C = dgt;
                G.TableStyles.Add(C);
                foreach (DataGridTextBoxColumn clmn in C.GridColumnStyles)
                {
                    //Colonu eklenmişlerin listesi
                    listKolon.Items.Add(clmn.MappingName);
                }

                // Setting SelectedIndex raises SelectedIndexChanged, which reloads secC from the
                // new C.
                listKolon.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Mirrors btYukari, swapping the selected column with the one below. With nothing selected
        /// (index -1), no position matches, so the styles are copied unchanged and index 0 becomes
        /// selected.
        /// </summary>
        private void btAsagi_Click(object sender, EventArgs e)
        {
            if (listKolon.Items.Count > 0 && listKolon.SelectedIndex < listKolon.Items.Count - 1)
            {
                int i = 0;
                int selectedIndex = listKolon.SelectedIndex + 1;
                bool atla = false;
                DataGridTableStyle dgt = new DataGridTableStyle();
                dgt.MappingName = C.MappingName;
                foreach (DataGridTextBoxColumn tc in C.GridColumnStyles)
                {
                    if (atla) { atla = false; continue; }

                    if (i == listKolon.SelectedIndex)
                    {
                        dgt.GridColumnStyles.Add(C.GridColumnStyles[i + 1]);
                        dgt.GridColumnStyles.Add(tc);
                        ++i;
                        atla = true;
                    }
                    else
                    {
                        dgt.GridColumnStyles.Add(tc);
                        ++i;
                    }
                }
                listKolon.Items.Clear();
                G.TableStyles.Remove(C);
                C = dgt;
                G.TableStyles.Add(C);
                foreach (DataGridTextBoxColumn clmn in C.GridColumnStyles)
                {
                    //Colonu eklenmişlerin listesi
                    listKolon.Items.Add(clmn.MappingName);
                }
                listKolon.SelectedIndex = selectedIndex;
            }
        }



        /// <summary>
        /// Column edits are already in C; this passes the Form returned by Veri.ControltoForm for G
        /// to formGorunumKaydet, then closes.
        /// </summary>
        private void btKaydet_Click(object sender, EventArgs e)
        {
            gridSet gset = new gridSet();
            Form gridFormu = Veri.ControltoForm(G);
            gset.formGorunumKaydet(gridFormu);
            this.Close();
        }

        

        


    }
}
