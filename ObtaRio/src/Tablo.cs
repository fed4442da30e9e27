/*
 * Describes one table as a list of fields, default rows and indexes, and turns that list into SQL.
 * Callers first add fields with alanEkle and default rows to ilkKayitlar, then call tabloOlustur,
 * which either creates the table and seeds it or brings an existing table's columns into line. The
 * komut* methods reuse the same field list to build insert, update and id-lookup commands. Some
 * commands are built with @name parameters and others with values inlined by alanDegerSQL.
 * Failures are not thrown: the last error text is left in Hata.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

namespace ObtaRio
{
    class Tablo
    {            
        internal string tabloAdi;
        internal string transferTablo ;
        internal bool genel;
        internal List<tabloAlan> alanlar = new List<tabloAlan>();
        internal List<varsayilanKayit> ilkKayitlar = new List<varsayilanKayit>();
        internal List<sqlIndex> Indexler = new List<sqlIndex>();
        /// <summary>
        /// Allowed type prefixes; tipEklenebilir matches a declared type by prefix, so
        /// "nvarchar(50)" and "numeric(18,2)" both pass.
        /// </summary>
        internal string[] tipler = { "int", "bigint", "numeric", "smallint", "tinyint", "bit", "money", "datetime", 
                                 "ntext", "nchar", "nvarchar", "binary", "varbinary", "image", "uniqueidentifier"};
        /// <summary>
        /// Holds only the most recent error message; each new failure overwrites it, and success
        /// never clears it.
        /// </summary>
        internal string Hata = string.Empty;
        internal string sayfaBaslik = string.Empty;
        internal int transferKayitSayisi = 20;
        public Tablo()
        {
            transferTablo = "";
        }
        public Tablo(string tabloAdi)
        {
            this.tabloAdi = tabloAdi;
            this.transferTablo = "";
        }
        /// <summary>
        /// A default row: komut is the insert to run, and sart is a WHERE condition that detects
        /// whether the row already exists.
        /// </summary>
        public class varsayilanKayit
        {
            internal string komut;
            internal string sart;
            internal bool sanal;
            public varsayilanKayit(string Komut, string Sart)
            {
                this.komut = Komut;
                this.sart = Sart;
                this.sanal = false;
            }
            public varsayilanKayit(string Komut, string Sart, bool Sanal)
            {
                this.komut = Komut;
                this.sart = Sart;
                this.sanal = Sanal;
            }
        }
        /// <summary>
        /// Builds the create and drop commands for an index once, in the constructor; changing the
        /// fields afterwards does not rebuild them.
        /// </summary>
        public class sqlIndex
        {
            public string ad;
            public string tabloAd;
            public string alanlar;
            public string komutCreate;
            public string komutDelete;
            
            public sqlIndex(string Ad,string TabloAd,string alan)
            {
                ad = Ad;tabloAd=TabloAd;alanlar=alan;
                komutOlustur();
            }
            private void komutOlustur()
            {
                // Example: ad "Kod", tabloAd "Stok" and alanlar "Kod" give "Create Index
                // Idx_Kod_Stok ON Stok(Kod)".
                komutCreate = "Create Index Idx_" + ad + "_" + tabloAd + " ON " + tabloAd + "(" + alanlar + ")";
                komutDelete = "DROP INDEX "+tabloAd+".Idx_" + ad + "_" + tabloAd;
            }
        }
        /// <summary>
        /// Rejects a duplicate name or an unknown type by setting Hata and leaving the field list
        /// unchanged.
        /// </summary>
        public void alanEkle(string alanAdi, string alanTipi,string ozellik)
        {
            if (!alanAdiVar(alanAdi))
            {
                if (tipEklenebilir(alanTipi))
                {
                    tabloAlan alan = new tabloAlan();
                    alan.alanAdi = alanAdi;
                    alan.alanTipi = alanTipi;
                    alan.ozellik = ozellik;
                    alanlar.Add(alan);
                }
                else
                {
                    Hata = "Alan Tipi Geçersiz.. [" + alanTipi + "]";
                }
               
            }
            else
            {
                Hata = "Bu Alan Zaten Var;";
            }
        }
        public void alanEkle(string alanAdi, string alanTipi)
        {
            alanEkle(alanAdi, alanTipi, "");
        }
        /// <summary>
        /// If the table is missing, it is created and seeded. If it exists, the column schema is
        /// compared only when selecting every declared column fails. That means a type change
        /// alone, with no column missing, is not applied here. Returns false when a create, add or
        /// alter fails.
        /// </summary>
        public bool tabloOlustur(string baglanti)
        {
            bool sonuc = true;
            VeritabaniCE vcm = new VeritabaniCE();
            if (!tabloVarmi(baglanti))
            {
                
                if (!vcm.sqlCalistir( tabloCreateString()))
                {
                    Hata = vcm.Hata;
                    sonuc = false;
                }
                else
                {
                    ilkKayitOlustur();
                }
            }
            else if (!vcm.sqlCalistir(this.tabloSelectString() + " where 1=0"))
            {
                DataTable TMP = new DataTable();
                vcm.tabloDoldur(ref TMP, "SELECT ORDINAL_POSITION,COLUMN_NAME,DATA_TYPE "
                    + ",NUMERIC_PRECISION,NUMERIC_SCALE,CHARACTER_MAXIMUM_LENGTH,CHARACTER_OCTET_LENGTH "
                    + "FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='" + tabloAdi + "'");
                bool alanEklendi = false;
                foreach (tabloAlan alan in alanlar)
                {
                    // Each column is looked up by its exact name in the INFORMATION_SCHEMA result.
                    DataRow[] drs = TMP.Select("COLUMN_NAME='" + alan.alanAdi + "'");
                    if (drs.Length == 0)
                    {
                        if (!vcm.sqlCalistir("ALTER TABLE " + tabloAdi + " ADD " + alan.alanAdi + " " + alan.alanTipi))
                        {
                            Hata = vcm.Hata;
                            sonuc = false;
                        }
                        else
                        {
                            alanEklendi = true;
                        }

                    }
                    else if (drs.Length > 0)
                    {

                        // Rebuilds the live type in the same form the field declares it, for
                        // example "nvarchar(50)" or "numeric(18,2)". Other types stay bare.
                        string mevcutTip = drs[0]["DATA_TYPE"].ToString().ToLower();
                        if (mevcutTip == "nvarchar")
                        {
                            mevcutTip = mevcutTip + "(" + drs[0]["CHARACTER_MAXIMUM_LENGTH"].ToString() + ")";
                        }
                        if (mevcutTip == "numeric")
                        {
                            mevcutTip = mevcutTip + "(" + drs[0]["NUMERIC_PRECISION"].ToString() + "," + drs[0]["NUMERIC_SCALE"].ToString() + ")";
                        }
                        // The comparison is exact text. A declaration with upper case or spaces,
                        // such as "numeric(18, 2)", differs from the rebuilt form and is altered
                        // again.
                        if (mevcutTip != alan.alanTipi)
                        {
                            if (!vcm.sqlCalistir("ALTER TABLE " + tabloAdi + " ALTER COLUMN " + alan.alanAdi + " " + alan.alanTipi))
                            {
                                Hata = vcm.Hata;
                                sonuc = false;
                            }
                            else
                            {
                                alanEklendi = true;
                            }
                        }
                    }

                }
                // Resets the table's row in Transfer only when at least one column was added or
                // altered.
                if (alanEklendi)
                {
                    vcm.sqlCalistir("UPDATE Transfer SET TrnId=0 Where Ad='" + tabloAdi + "'");
                }


            }
            return sonuc;
        }
        /// <summary>
        /// Any failure of the probe query counts as the table being absent.
        /// </summary>
        public bool tabloVarmi(string baglanti)
        {
            VeritabaniCE vcm = new VeritabaniCE();
            if (vcm.sqlCalistir("SELECT TOP(1) 1 FROM " + tabloAdi)) { return true; }
            else { return false; }

        }
        public bool tipEklenebilir(string tip)
        {
            foreach (string alanTipi in tipler)
            {
                if (tip.StartsWith(alanTipi))
                {
                    return true; 
                }
            }        
            return false;
        }
        public bool alanAdiVar(string alanAd)
        {
            if (alanlar.Count > 0)
            {
                foreach (tabloAlan alan in alanlar)
                {
                    // Names are compared trimmed and in upper case, so " kod" and "KOD" count as
                    // the same field.
                    if (alan.alanAdi.Trim().ToUpper()==alanAd.Trim().ToUpper()) { return true; }
                }
                return false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Example: fields (ID, int, identity) and (Ad, nvarchar(50), empty) give "CREATE TABLE
        /// T(", then "ID int identity", then ",Ad nvarchar(50) ", then ")". Only the first field
        /// has no leading comma.
        /// </summary>
        public string tabloCreateString()
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            sb.AppendLine("CREATE TABLE " + tabloAdi + "(");                
            foreach (tabloAlan alan in alanlar)
            {
                if (i == 0)
                {
                    sb.AppendLine(alan.alanAdi + " " + alan.alanTipi + " " + alan.ozellik);
                }
                else
                {
                    sb.AppendLine("," + alan.alanAdi + " " + alan.alanTipi + " " + alan.ozellik);
                }
                i++;
            }
            sb.Append(")");
            return sb.ToString();
        }
        public string tabloSelectString()
        {
            string s = "SELECT ";
            int i = 0;            
            foreach (tabloAlan alan in alanlar)
            {
                if (i > 0) { s = s + ","; }
                s = s + alan.alanAdi;
                i++;
            }
            s = s.TrimEnd(new char[] { ',' }) + " FROM " + tabloAdi;
            return s;
        }
        /// <summary>
        /// Runs each default row only when the sart query finds no match, so repeated calls do not
        /// insert duplicates. It relies on the table having an ID column, with -1 serving as the
        /// "no row" result.
        /// </summary>
        public void ilkKayitOlustur()
        {
            if (ilkKayitlar.Count>0)
            {
                VeritabaniCE vcm = new VeritabaniCE();
                foreach (varsayilanKayit VK in ilkKayitlar)
                {
                    if (vcm.sqlInt32("SELECT TOP 1 ID FROM " + tabloAdi + " WHERE " + VK.sart, -1) == -1)
                    {
                        if (!vcm.sqlCalistir(VK.komut))
                        {
                            Hata = vcm.Hata;
                        }
                    }
                }    
            }            
            
        }
        /// <summary>
        /// Same as the other overload, but runs only the entries flagged sanal.
        /// </summary>
        public void ilkKayitOlustur(bool Sanal)
        {
            if (ilkKayitlar.Count>0)
            {
                VeritabaniCE vcm = new VeritabaniCE();
                foreach (varsayilanKayit VK in ilkKayitlar)
                {
                    if (VK.sanal)
                    {
                        if (vcm.sqlInt32("SELECT TOP 1 ID FROM " + tabloAdi + " WHERE " + VK.sart, -1) == -1)
                        {
                            if (!vcm.sqlCalistir(VK.komut))
                            {
                                Hata = vcm.Hata;
                            }
                        } 
                    }
                }    
            }            
        }
        /// <summary>
        /// Returns the field names joined by commas, or an empty string when there are no fields.
        /// </summary>
        public string kolonlar()
        {
            string kolon = "";
            if (alanlar.Count>0)
            {
                foreach (tabloAlan alan in alanlar)
                {
                    if (kolon=="")
                    {
                        kolon = kolon + alan.alanAdi;
                    }
                    else
                    {
                        kolon = kolon + "," + alan.alanAdi;    
                    }
                    
                }
            }
            return kolon;
        }
        /// <summary>
        /// Leaves out identity fields and any field the row's table lacks, then inlines each value
        /// through alanDegerSQL.
        /// </summary>
        public string komutInsert(DataRow Rw)
        {
            string sql = "INSERT INTO " + tabloAdi + " ";
            string kolonlar = string.Empty;
            string degerler = string.Empty;
            foreach (tabloAlan alan in alanlar)
            {
                // The lower-case conversion makes "IDENTITY" in ozellik count as identity here.
                if (!alan.ozellik.ToLower().Contains("identity")&&Rw.Table.Columns.Contains(alan.alanAdi))
                {
                    kolonlar = kolonlar + alan.alanAdi + ",";
                    degerler = degerler + alanDegerSQL(alan,Rw) + ",";
                }
            }
            // Removes the trailing comma left by the loop; "A,B," becomes "A,B".
            if (kolonlar.Trim().EndsWith(","))
            {
                kolonlar = kolonlar.Trim().Substring(0, kolonlar.Trim().Length - 1);
            }
            if (degerler.Trim().EndsWith(","))
            {
                degerler = degerler.Trim().Substring(0, degerler.Trim().Length - 1);
            }
            return sql + "(" + kolonlar + ") values (" + degerler + ")";
        }
        /// <summary>
        /// Turns a row value into SQL literal text according to the field's declared type. A DBNull
        /// becomes the word null; binary, varbinary and image values become 0x hex literals. A
        /// type with no branch returns null.
        /// </summary>
        public string alanDegerSQL(tabloAlan alan,DataRow R)
        {
            if (R[alan.alanAdi]==DBNull.Value) { return "null"; }
            if (alan.alanTipi=="int"||alan.alanTipi=="bigint"||alan.alanTipi=="smallint"||alan.alanTipi=="tinyint")
            {
                return R[alan.alanAdi].ToString();
            }
            else if (alan.alanTipi.StartsWith("numeric")||alan.alanTipi=="money")
            {
                // Formats with seven decimal places and swaps a comma decimal separator for a dot.
                // For example, 12.5 becomes "12.5000000", and a comma culture's "3,25" becomes
                // "3.2500000".
                return decimal.Parse(R[alan.alanAdi].ToString()).ToString("#0.#000000").Replace(",", ".");
            }
            else if (alan.alanTipi=="datetime")
            {
                DateTime d = DateTime.Parse(R[alan.alanAdi].ToString());
                // A fixed year-month-day pattern keeps the literal independent of the device
                // culture.
                return "'"+d.ToString("yyyy-MM-dd HH:mm:ss")+"'";
            }
            else if (alan.alanTipi=="bit"&&bool.Parse(R[alan.alanAdi].ToString()))
            {
                return "1";
            }
            else if (alan.alanTipi=="bit"&&!bool.Parse(R[alan.alanAdi].ToString()))
            {
                return "0";
            }
            else if (alan.alanTipi=="ntext"||alan.alanTipi.StartsWith("nvarchar")||alan.alanTipi.StartsWith("nchar")||alan.alanTipi=="uniqueidentifier")
            {
                // Doubles embedded quotes, so O'Neil becomes 'O''Neil'.
                return "'"+R[alan.alanAdi].ToString().Replace("'", "''")+"'";
            }
            else if (alan.alanTipi.StartsWith("binary")||alan.alanTipi.StartsWith("varbinary")||alan.alanTipi=="image")
            {
                return "0x"+BitConverter.ToString((byte[])R[alan.alanAdi]).Replace("-", "");
            }
            return null;
        }
        public string komutInsert()
        {
            string sql = "INSERT INTO " + tabloAdi + " ";
            string kolonlar = string.Empty;
            string degerler = string.Empty;
            foreach (tabloAlan alan in alanlar)
            {
                if (!alan.ozellik.ToLower().Contains("identity"))
                {
                    kolonlar = kolonlar + alan.alanAdi + ",";
                    degerler = degerler + "@" + alan.alanAdi + ",";
                }
            }
            if (kolonlar.Trim().EndsWith(","))
            {
                kolonlar = kolonlar.Trim().Substring(0, kolonlar.Trim().Length - 1);
            }
            if (degerler.Trim().EndsWith(","))
            {
                degerler = degerler.Trim().Substring(0, degerler.Trim().Length - 1);
            }
            return sql + "(" + kolonlar + ") values (" + degerler + ")";
        }
        /// <summary>
        /// Builds a query that returns the newest identity value among rows whose other fields
        /// equal the bound parameters. Meeting the identity field resets the text, so any field
        /// declared before it is dropped from the condition. The match on "identity" is
        /// case-sensitive here.
        /// </summary>
        public string komutIdGetir()
        {
            string sql = "";
            string son = "";
            foreach (tabloAlan alan in alanlar)
            {
                if (alan.ozellik.Contains("identity"))
                {
                    sql = "SELECT Top(1) " + alan.alanAdi + " From " + tabloAdi + " where 1=1 ";
                    son = " Order By " + alan.alanAdi + " desc";
                }
                else
                {
                    sql = sql + " And " + alan.alanAdi + "=@" + alan.alanAdi;
                }
            }
            return sql + son;
        }
        public string komutUpdate()
        {
            string sql = "Update " + tabloAdi + " Set ";
            string kolonlar = "";
            string Where = "";
            foreach (tabloAlan alan in alanlar)
            {
                if (alan.ozellik.ToLowerInvariant().Contains("identity"))
                {
                    Where = " Where " + alan.alanAdi + "=@" + alan.alanAdi;
                }
                else
                {
                    kolonlar = kolonlar + alan.alanAdi + "=@" + alan.alanAdi + ",";
                }
            }          
            return sql + kolonlar.Trim().Substring(0, kolonlar.Trim().Length - 1) + Where;
        }
        /// <summary>
        /// Same shape as the parameterized update, but the values are inlined through alanDegerSQL,
        /// leaving out any field the row's table lacks, as the insert does. The key value comes
        /// from Veri.VTC.sqlDeger.
        /// </summary>
        public string komutUpdate(DataRow RW)
        {
            string sql = "Update " + tabloAdi + " Set ";
            string kolonlar = "";
            string Where = "";
            foreach (tabloAlan alan in alanlar)
            {
                if (alan.ozellik.ToLowerInvariant().Contains("identity"))
                {
                    Where = " Where " + alan.alanAdi + "=" + Veri.VTC.sqlDeger(RW, alan);
                }
                else if (RW.Table.Columns.Contains(alan.alanAdi))
                {
                    kolonlar = kolonlar + alan.alanAdi + "=" + alanDegerSQL(alan, RW) + ",";
                }
            }
            return sql + kolonlar.Trim().Substring(0, kolonlar.Trim().Length - 1) + Where;
        }        
    }
}
