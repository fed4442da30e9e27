/*
 * Describes one local table (its name, server source table, ordered columns, default rows and
 * indexes) and turns that description into SQL. tabloOlustur creates the table in the local
 * database or adds missing columns, and a new table also gets its default rows. kolonlar and the
 * komut methods build column lists and parameterized statements from alanlar. The order of alanlar
 * matters: it fixes the column order used when copying, and its first field is the paging sort key
 * in Transfer. Each database method opens its own vCE rather than sharing one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace ZalleVik
{
    class Tablo
    {
        internal string tabloAdi;
        /// <summary>
        /// Server table the data comes from; when it is empty, Transfer skips this table.
        /// </summary>
        internal string transferTablo;
        internal List<tabloAlan> alanlar = new List<tabloAlan>();
        internal bool genel;
        internal List<varsayilanKayit> ilkKayitlar = new List<varsayilanKayit>();
        internal List<sqlIndex> Indexler = new List<sqlIndex>();
        /// <summary>
        /// Accepted type prefixes; tipEklenebilir matches with StartsWith, so nvarchar(50) or
        /// numeric(18,2) pass.
        /// </summary>
        internal string[] tipler = new string[] { "int", "bigint", "numeric", "smallint", "tinyint", "bit", "money", "datetime", "ntext", "nchar", "nvarchar", "binary", "varbinary", "image", "uniqueidentifier" };
        /// <summary>
        /// Holds the latest error text; successful calls do not clear it.
        /// </summary>
        internal string Hata = string.Empty;
        internal string sayfaBaslik = string.Empty;
        /// <summary>
        /// Rows per generated value list; Transfer sets it to 500 before each page.
        /// </summary>
        internal int transferKayitSayisi = 30;
        public Tablo()
        {
            this.transferTablo = "";
        }
        public Tablo(string tabloAdi)
        {
            this.tabloAdi = tabloAdi;
            this.transferTablo = "";
        }
        /// <summary>
        /// Rejects a name already present (compared trimmed and case-insensitively) and any type
        /// that does not start with an accepted prefix. In either case Hata is set and nothing is
        /// added.
        /// </summary>
        public void alanEkle(string alanAdi, string alanTipi, string ozellik)
        {
            
            if (this.alanAdiVar(alanAdi))
            {
                Hata = "Bu Alan Zaten Var;";
                return;
            }
            if (tipEklenebilir(alanTipi))
            {
                tabloAlan alan = new tabloAlan();
                alan.alanAdi = alanAdi;
                alan.alanTipi = alanTipi;
                alan.ozellik = ozellik;
                this.alanlar.Add(alan);
            }
            else
            {
                Hata = "Alan Tipi Geçersiz.. [" + alanTipi + "]";
            }
    
        }
        /// <summary>
        /// A missing table is created and then given its default rows. For an existing table, a
        /// failing SELECT of all declared columns means some are missing. The actual columns are
        /// then read from an empty result and each absent field is added with ALTER TABLE. If any
        /// field was added, the table's Transfer row gets TrnId 0. Returns false when the create or
        /// an ALTER TABLE fails.
        /// </summary>
        public bool tabloOlustur(string baglanti)
        {
            vtCE v = new vtCE();
            bool sonuc = true;
            if (!tabloVarmi(baglanti))
            {
                if (!v.sqlCalistir(tabloCreateString()))
                {
                    Hata = v.Hata;
                    sonuc = false;
                }
                else
                    ilkKayitOlustur();
            }
            else
            {
                //Alan Kontrol..!
                if (!v.sqlCalistir(tabloSelectString() + " where 1=0"))
                {
                    DataTable tb = new DataTable();
                    v.tabloDoldur(ref tb, "SELECT * FROM " + this.tabloAdi + " where 1=0");
                    bool transferKayit = false;
                    foreach (tabloAlan alan in this.alanlar)
                    {
                        if (!tb.Columns.Contains(alan.alanAdi))
                        {
                            if (!v.sqlCalistir("ALTER TABLE " + this.tabloAdi + " ADD " + alan.alanAdi + " " + alan.alanTipi))
                            {
                                this.Hata = v.Hata;
                                sonuc = false;
                            }
                            else
                                transferKayit = true;
                        }
                    }
                    if (transferKayit)
                    {
                        v.sqlCalistir("UPDATE Transfer SET TrnId=0 Where Ad='" + this.tabloAdi + "'");
                    }
                }
            }
            return sonuc;
        }
        /// <summary>
        /// Any failure of the probe query counts as a missing table, not only the table being
        /// absent.
        /// </summary>
        public bool tabloVarmi(string baglanti)
        {
            vtCE v =new vtCE();
            if(v.sqlCalistir("SELECT TOP(1) 1 FROM "+this.tabloAdi+""))
                return true;
            return false;
        }
        public bool tipEklenebilir(string tip)
        {
            foreach (string item in tipler)
            {
                if (tip.StartsWith(item))
                    return true;
            }
            return false;
        }
        public bool alanAdiVar(string alanAd)
        {
            if (alanlar.Count > 0)
            {
                foreach (tabloAlan alan in alanlar)
                {
                    if (alan.alanAdi.Trim().ToUpper() == alanAd.Trim().ToUpper())
                        return true;
                }
                return false;

            }
            else
                return false;
        }
        /// <summary>
        /// Writes each field as name, type and ozellik, with a leading comma from the second field
        /// on. Fields ID int identity and AD nvarchar(50) give CREATE TABLE T( / ID int identity /
        /// ,AD nvarchar(50) / ).
        /// </summary>
        public string tabloCreateString()
        {
            StringBuilder sb = new StringBuilder();
            int s = 0;
            sb.AppendLine("CREATE TABLE " + this.tabloAdi + "(");
            foreach (tabloAlan alan in this.alanlar)
            {
                if (s == 0)
                    sb.AppendLine(alan.alanAdi + " " + alan.alanTipi + " " + alan.ozellik);
                else
                    sb.AppendLine("," + alan.alanAdi + " " + alan.alanTipi + " " + alan.ozellik);
                s++;
            }
            sb.Append(")");
            return sb.ToString();
        }
        /// <summary>
        /// Lists the columns in alanlar order, followed by FROM and the table name; tabloOlustur
        /// appends where 1=0 to test that the columns exist.
        /// </summary>
        public string tabloSelectString()
        {
            string sel = "SELECT ";
            int s = 0;
            foreach (tabloAlan alan in alanlar)
            {
                if (s > 0)
                    sel += ",";
                sel += alan.alanAdi;
                s++;

            }
            sel += " FROM " + tabloAdi;
            return sel;
        }

        /// <summary>
        /// Runs each default command only when SELECT TOP 1 ID with the record's condition finds
        /// nothing, so repeated setup inserts no duplicates. The table therefore needs an ID
        /// column.
        /// </summary>
        public void ilkKayitOlustur()
        {
            if (ilkKayitlar.Count > 0)
            {
                vtCE V = new vtCE();
                foreach (varsayilanKayit kayit in ilkKayitlar)
                {
                    if (V.sqlInt32("SELECT TOP 1 ID FROM " + this.tabloAdi + " WHERE " + kayit.sart, -1) == -1)
                    {
                        if (!V.sqlCalistir(kayit.komut))
                        {
                            this.Hata = V.Hata;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Pairs an insert command with the WHERE condition that tells whether its row already
        /// exists.
        /// </summary>
        public class varsayilanKayit
        {
            internal string komut;
            internal string sart;
            public varsayilanKayit(string Komut, string Sart)
            {
                this.komut = Komut;
                this.sart = Sart;
            }

        }
        /// <summary>
        /// Builds the create and drop commands once in the constructor; changing the fields later
        /// leaves them as built.
        /// </summary>
        public class sqlIndex
        {
            public string ad;
            public string tabloAd;
            public string alanlar;
            public string komutCreate;
            public string komutDelete;
            public sqlIndex(string Ad, string TabloAd, string alan)
            {
                this.ad = Ad;
                this.tabloAd = TabloAd;
                this.alanlar = alan;
                komutOlustur();
            }
            void komutOlustur()
            {
                this.komutCreate = "Create Index Idx_" + ad + "_" + tabloAd + " ON " + tabloAd + "(" + alanlar + ")";
                this.komutDelete = "DROP INDEX " + tabloAd + ".Idx_" + ad + "_" + tabloAd;
            }
        }
        /// <summary>
        /// Comma list of field names in declared order, empty when there are no fields. Transfer
        /// uses the same text for the server SELECT and the local INSERT, which keeps their columns
        /// aligned.
        /// </summary>
        public string kolonlar()
        {
            string columns = "";
            if (alanlar.Count > 0)
            {
                foreach (tabloAlan alan in alanlar)
                {
                    if (columns == "")
                        columns += alan.alanAdi;
                    else
                        columns += "," + alan.alanAdi;
                }
            }
            return columns;
        }
        public string komutInsert(DataRow Rw)
        {

            string r = "INSERT INTO " + this.tabloAdi + " ";
            string alanlar = string.Empty;
            string Paramlar = string.Empty;
            foreach (tabloAlan alan in this.alanlar)
            {
                if (!alan.ozellik.ToLower().Contains("identity"))
                {
                    if (Rw.Table.Columns.Contains(alan.alanAdi))
                    {
                        alanlar += alan.alanAdi + ",";
                        Paramlar += "@" + alan.alanAdi + ",";
                    }
                }
            }
            if (alanlar.Trim().EndsWith(","))
                alanlar = alanlar.Trim().Substring(0, alanlar.Trim().Length - 1);
            if (Paramlar.Trim().EndsWith(","))
                Paramlar = Paramlar.Trim().Substring(0, Paramlar.Trim().Length - 1);
            return r + "(" + alanlar + ") values (" + Paramlar + ")";
        }
        /// <summary>
        /// Works like the overload above but includes every non-identity field, whether or not a
        /// row would supply it.
        /// </summary>
        public string komutInsert()
        {

            string r = "INSERT INTO " + this.tabloAdi + " ";
            string alanlar = string.Empty;
            string Paramlar = string.Empty;
            foreach (tabloAlan alan in this.alanlar)
            {
                if (!alan.ozellik.ToLower().Contains("identity"))
                {    
                    alanlar += alan.alanAdi + ",";
                    Paramlar += "@" + alan.alanAdi + ",";
                    
                }
            }
            if (alanlar.Trim().EndsWith(","))
                alanlar = alanlar.Trim().Substring(0, alanlar.Trim().Length - 1);
            if (Paramlar.Trim().EndsWith(","))
                Paramlar = Paramlar.Trim().Substring(0, Paramlar.Trim().Length - 1);
            return r + "(" + alanlar + ") values (" + Paramlar + ")";
        }
        public string komutIdGetir()
        {
            string kmt = "";
            foreach (tabloAlan alan in this.alanlar)
            {
                if (alan.ozellik.Contains("identity"))
                {
                    kmt = "SELECT Top(1) " + alan.alanAdi + " From " + this.tabloAdi + " where 1=1 ";
                }
                else
                {
                    kmt += " And " + alan.alanAdi + "=@" + alan.alanAdi;
                }
            }
            return kmt;
        }
        public string komutUpdate()
        {
            string r = "Update " + this.tabloAdi + " Set ";
            string alanlar = "";
            string id = "";
            foreach (tabloAlan alan in this.alanlar)
            {
                if (alan.ozellik.Contains("identity"))
                {
                    id = " Where " + alan.alanAdi + "=@" + alan.alanAdi;
                }
                else
                {
                    alanlar += alan.alanAdi + "=@" + alan.alanAdi + ",";
                }
            }
            return r + alanlar.Trim().Substring(0, alanlar.Trim().Length - 1) + id;
        }

    }
}
