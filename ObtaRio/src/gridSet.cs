/*
 * Lets the user save, edit or reset DataGrid column layouts through a menu and reapplies them when
 * a form loads. butonSetEt hooks every grid on a control tree, and a left click inside the grid's
 * top-left 20×20 pixels opens a three-item menu. The save and reset items rewrite rows in the
 * shared Veri.DsGorunum table "Gorunum". Each row holds one column keyed by form name, grid name
 * and table-style mapping name. formGorunumKaydet writes the whole dataset to Veri.GorunumFile,
 * and formGorunumYukle rebuilds TableStyles from those rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace ObtaRio
{
    class gridSet
    {
        public void butonSetEt(Control Cn)
        {
            foreach (Control C in Cn.Controls)
            {
                // The exact runtime type name is compared, so a class derived from DataGrid is
                // neither hooked nor searched into.
                if (C.GetType().Name.Equals("DataGrid"))
                {
                    DataGrid Grd = (DataGrid)C;
                    Grd.MouseDown += new MouseEventHandler(gridSetEnter);
                }
                else if (C.Controls.Count > 0)
                {
                    butonSetEt(C);
                }
            }
        }

        private void gridSetEnter(object sender, MouseEventArgs e)
        {
            DataGrid Grd = (DataGrid)sender;

            // The menu only opens once the grid is bound and the press is a left click within 20
            // pixels of the grid's left and top edges.
            if (Grd.DataSource != null && e.X <= 20 && e.Y <= 20 && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ContextMenu cMenu = gorunumMenu();
                cMenu.Show(Grd, new System.Drawing.Point(e.X, e.Y));
            }            
        }

        private ContextMenu gorunumMenu()
        {
            ContextMenu cMenu = new ContextMenu();
            MenuItem mnu = new MenuItem();
            mnu.Text = "Görünüm Kaydet";
            mnu.Click += new System.EventHandler(menuKaydet);
            MenuItem mnu2 = new MenuItem();
            mnu2.Text = "Görünüm Düzenle";
            mnu2.Click += new System.EventHandler(menuDuzenle);
            MenuItem mnu3 = new MenuItem();
            mnu3.Text = "Görünüm Sil (Varsayılan)";
            mnu3.Click += new System.EventHandler(menuSil);

            cMenu.MenuItems.Add(mnu);
            cMenu.MenuItems.Add(mnu2);
            cMenu.MenuItems.Add(mnu3);
            return cMenu;
        }

        private void menuKaydet(object sender, EventArgs e)
        {
            MenuItem mnu = (MenuItem)sender;
            // The clicked item's Parent is the ContextMenu built in gorunumMenu, and its
            // SourceControl is the grid it was shown on in gridSetEnter.
            ContextMenu cMenu = (ContextMenu)mnu.Parent;
            DataGrid Grd = (DataGrid)cMenu.SourceControl;
            Form FRM = Veri.ControltoForm(Grd);
            // Saves every grid on the clicked grid's form, not only the clicked one.
            formGorunumKaydet(FRM);
        }

        private void menuDuzenle(object sender, EventArgs e)
        {
            MenuItem mnu = (MenuItem)sender;
            ContextMenu cMenu = (ContextMenu)mnu.Parent;
            DataGrid Grd = (DataGrid)cMenu.SourceControl;
            // Passes the grid by ref to NGridSet and disposes the dialog once it closes.
            NGridSet FRM = new NGridSet(ref Grd);
            FRM.ShowDialog();
            FRM.Dispose();
        }

        private void menuSil(object sender, EventArgs e)
        {
            MenuItem mnu = (MenuItem)sender;
            ContextMenu cMenu = (ContextMenu)mnu.Parent;
            DataGrid Grd = (DataGrid)cMenu.SourceControl;
            Form FRM = Veri.ControltoForm(Grd);
            // Removes the stored rows and the grid's styles, and writes the file, so the form's
            // default layout is built again on its next opening.
            gorunumSil(FRM, Grd);
            Grd.TableStyles.Clear();
            Veri.DsGorunum.WriteXml(Veri.GorunumFile, XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Collects grids the same way butonSetEt hooks them and appends them to the caller's list.
        /// </summary>
        private void GridListesiBul(Control Cn, ref List<DataGrid> GRD)
        {
            foreach (Control C in Cn.Controls)
            {
                if (C.GetType().Name.Equals("DataGrid"))
                {
                    GRD.Add((DataGrid)C);
                }
                else if (C.Controls.Count > 0)
                {
                    GridListesiBul(C, ref GRD);
                }
            }
        }

        public void formGorunumKaydet(Form FRM)
        {
            List<DataGrid> GRD = new List<DataGrid>();
            GridListesiBul(FRM, ref GRD);
                      
            if (GRD.Count > 0)
            {
                foreach (DataGrid G in GRD)
                {
                    // Deleting before re-adding keeps exactly one set of rows per form and grid,
                    // so repeated saves don't pile up duplicates.
                    gorunumSil(FRM, G);
                    gorunumKaydet(FRM,G);
                }

                // Writes the whole dataset with its schema, so rows for other forms are written
                // back unchanged.
                Veri.DsGorunum.WriteXml(Veri.GorunumFile, XmlWriteMode.WriteSchema);
            }
        }

        public void formGorunumYukle(Form FRM)
        {
            List<DataGrid> GRD = new List<DataGrid>();
            GridListesiBul(FRM, ref GRD);

            if (GRD.Count > 0)
            {
                foreach (DataGrid G in GRD)
                {
                    G.TableStyles.Clear();
                    // An empty Tag marks a grid with stored rows, and "-" below marks one with
                    // none.
                    G.Tag = "";
                    DataRow[] dtRow = Veri.DsGorunum.Tables["Gorunum"].Select("Form='" + FRM.Name + "' AND DataGrid='" + G.Name + "'");

                    if (dtRow.Length > 0)
                    {
                        DataTable DTGridStil = dtRow.CopyToDataTable();

                        // The distinct DataGridTableStyle values become one row each. For example,
                        // rows with styles A, A and B give a two-row table with A and B.
                        DataTable GridStil = DTGridStil.DefaultView.ToTable(true, "DataGridTableStyle");

                        if (GridStil != null && GridStil.Rows.Count > 0)
                        {
                            gridStyleYukle(G, dtRow, GridStil);
                        }
                    }
                    else 
                    {
                        G.Tag = "-";
                    }
                }
            }
        }

        /// <summary>
        /// For each distinct style name, builds one DataGridTableStyle and adds a text box column
        /// for every matching row, in the rows' stored order.
        /// </summary>
        private static void gridStyleYukle(DataGrid G, DataRow[] dtRow, DataTable StilTablo)
        {
            string Tablo;
            DataGridTableStyle Style;

            foreach (DataRow R in StilTablo.Rows)
            {
                Tablo = R["DataGridTableStyle"].ToString();
                Style = new DataGridTableStyle();
                Style.MappingName = Tablo;

                foreach (DataRow dr in dtRow)
                {
                    if (dr["DataGridTableStyle"].ToString().Equals(Tablo))
                    {
                        DataGridTextBoxColumn Stil;
                        Stil = new DataGridTextBoxColumn();
                        Stil.HeaderText = dr["HeaderText"].ToString();
                        Stil.MappingName = dr["MappingName"].ToString();
                        // Width is read back from its stored text form, so a value that isn't an
                        // integer throws FormatException.
                        Stil.Width = int.Parse(dr["Width"].ToString());
                        Stil.Format = dr["Format"].ToString();
                        Style.GridColumnStyles.Add(Stil);
                    }
                }
                G.TableStyles.Add(Style);
            }
        }

        private static void gorunumKaydet(Form FRM, DataGrid G)
        {
            if (G.TableStyles.Count > 0)
            {
                foreach (DataGridTableStyle Stil in G.TableStyles)
                {
                    // Every column style is taken as a DataGridTextBoxColumn, the only column type
                    // gridStyleYukle creates. The foreach cast throws InvalidCastException on any
                    // other type.
                    foreach (DataGridTextBoxColumn GCS in Stil.GridColumnStyles)
                    {
                        DataRow STL = Veri.DsGorunum.Tables["Gorunum"].NewRow();
                        STL["Form"] = FRM.Name;
                        STL["DataGrid"] = G.Name;
                        STL["DataGridTableStyle"] = Stil.MappingName;
                        STL["MappingName"] = GCS.MappingName;
                        STL["HeaderText"] = GCS.HeaderText;
                        STL["Width"] = GCS.Width;
                        STL["Format"] = GCS.Format;
                        Veri.DsGorunum.Tables["Gorunum"].Rows.Add(STL);
                    }                   
                }
            }
        }

        private static void gorunumSil(Form FRM, DataGrid G)
        {
            // Rows match on form name and grid name together, so grids with the same name on
            // different forms are kept apart.
            DataRow[] dtRow = Veri.DsGorunum.Tables["Gorunum"].Select("Form='" + FRM.Name + "' AND DataGrid='" + G.Name + "'");

            if (dtRow.Length > 0)
            {
                foreach (DataRow D in dtRow)
                {
                    Veri.DsGorunum.Tables["Gorunum"].Rows.Remove(D);
                }
            }
        }
    }
}
