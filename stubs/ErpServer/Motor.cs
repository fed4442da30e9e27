/*
 * Stand-in for Microsoft SQL Server (the ERP's database server): the catalogs and the T-SQL that
 * only a server has. Each catalog is a data file of the SQL Server Compact stand-in (SQLite
 * underneath) in the data folder; master is empty, the ERP catalogs are made from erp.sql on first
 * start. A batch is split into statements; EXEC and CREATE PROCEDURE are handled here;
 * sys.views / sys.procedures / sys.databases, SCOPE_IDENTITY and nvarchar(max) are rewritten
 * here; the rest goes to the compact stand-in, which translates the dialect both share (TOP,
 * ISNULL, GETDATE, CAST, OFFSET/FETCH, ...) and types the result columns.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ErpServer
{
    class Motor
    {
        public const string SunucuAdi = "ERPSERVER";
        public readonly string Kullanici, Parola, Klasor;
        public readonly List<string> Kataloglar = new List<string>();
        /// One statement runs at a time: the data files are SQLite files shared by all connections.
        public readonly object Kilit = new object();
        readonly Dictionary<string, List<string>> yaratilanlar = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        readonly Prosedurler prosedurler;

        public Motor(string klasor)
        {
            Klasor = klasor;
            Kullanici = ConfigurationManager.AppSettings["User"];
            Parola = ConfigurationManager.AppSettings["Password"];
            Kataloglar.Add("master");
            foreach (string k in (ConfigurationManager.AppSettings["Catalogs"] ?? "ERP12").Split(','))
                if (k.Trim() != "")
                    Kataloglar.Add(k.Trim());
            prosedurler = new Prosedurler(this);
        }

        public string Dosya(string katalog)
        {
            return Path.Combine(Klasor, katalog + ".sdf");
        }

        /// Makes the data files that are missing: master empty, every other catalog from erp.sql.
        public void Hazirla(string sqlDosyasi)
        {
            Directory.CreateDirectory(Klasor);
            foreach (string k in Kataloglar)
            {
                if (File.Exists(Dosya(k)))
                    continue;
                Depo.Olustur(Dosya(k));
                if (k == "master")
                    continue;
                Baglam b = new Baglam(this);
                b.Sifirla(k);
                try
                {
                    foreach (Sonuc s in Calistir(b, File.ReadAllText(sqlDosyasi, Encoding.UTF8), new List<Parametre>()))
                        if (s.Hata != null)
                            throw new Exception(k + ": " + s.Hata.Message);
                }
                catch
                {
                    b.Kapat();
                    File.Delete(Dosya(k));
                    throw;
                }
                b.Kapat();
            }
        }

        public string KatalogBul(string ad)
        {
            ad = ad.Trim().Trim('[', ']');
            return Kataloglar.FirstOrDefault(k => k.Equals(ad, StringComparison.OrdinalIgnoreCase));
        }

        #region Procedures a catalog lists (sys.procedures)
        string ProsedurDosyasi(string katalog)
        {
            return Path.Combine(Klasor, katalog + ".procedures");
        }

        /// Procedures created with CREATE PROCEDURE, kept in a file beside the catalog's data.
        List<string> Yaratilanlar(string katalog)
        {
            List<string> l;
            if (!yaratilanlar.TryGetValue(katalog, out l))
            {
                l = File.Exists(ProsedurDosyasi(katalog)) ? File.ReadAllLines(ProsedurDosyasi(katalog)).Where(x => x.Trim() != "").ToList() : new List<string>();
                yaratilanlar[katalog] = l;
            }
            return l;
        }

        /// Names sys.procedures lists: the ERP's own procedures (not in master) and those created.
        public List<string> ProsedurListesi(string katalog)
        {
            List<string> l = new List<string>();
            if (katalog != "master")
                l.AddRange(Prosedurler.Hazir);
            l.AddRange(Yaratilanlar(katalog));
            return l;
        }

        public bool ProsedurVar(string katalog, string ad)
        {
            return ProsedurListesi(katalog).Any(x => x.Equals(ad, StringComparison.OrdinalIgnoreCase));
        }

        void ProsedurKaydet(string katalog, string ad)
        {
            List<string> l = Yaratilanlar(katalog);
            l.Add(ad);
            File.WriteAllLines(ProsedurDosyasi(katalog), l.ToArray());
        }
        #endregion

        public List<Sonuc> Calistir(Baglam b, string sql, List<Parametre> prm)
        {
            List<Sonuc> sonuclar = new List<Sonuc>();
            lock (Kilit)
            {
                foreach (string deyim in Bol(sql))
                {
                    try
                    {
                        sonuclar.AddRange(Deyim(b, deyim, prm));
                    }
                    catch (SqlHatasi h)
                    {
                        sonuclar.Add(new Sonuc { Hata = h });
                    }
                    catch (Exception e)
                    {
                        sonuclar.Add(new Sonuc { Hata = new SqlHatasi(50000, e.Message) });
                    }
                    // A batch stops at its first failing statement, while SQL Server goes on after
                    // the many run-time errors that end only the statement.
                    if (sonuclar.Count > 0 && sonuclar[sonuclar.Count - 1].Hata != null)
                        break;
                }
            }
            return sonuclar;
        }

        List<Sonuc> ProsedurCalistir(Baglam b, string ad, List<Parametre> prm)
        {
            if (!ProsedurVar(b.Katalog, ad))
                throw new SqlHatasi(2812, "Could not find stored procedure '" + ad + "'.");
            List<SonucKumesi> kumeler = prosedurler.Calistir(b, ad, prm);
            return kumeler.Select(k => new Sonuc { Kume = k }).ToList();
        }

        static readonly Regex rxExec = new Regex(@"^EXEC\s+(?<ad>\w+)\s*(?<arg>.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex rxProc = new Regex(@"^CREATE\s+PROCEDURE\s+(?<ad>\w+)", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        List<Sonuc> Deyim(Baglam b, string deyim, List<Parametre> prm)
        {
            string ilk = IlkKelime(deyim);
            if (ilk == "EXEC")
            {
                Match m = rxExec.Match(deyim);
                if (!m.Success)
                    throw new SqlHatasi(102, "Incorrect syntax near '" + ilk + "'.");
                List<Sonuc> l = ProsedurCalistir(b, m.Groups["ad"].Value, Argumanlar(m.Groups["arg"].Value));
                return l.Count > 0 ? l : new List<Sonuc> { new Sonuc { Komut = 0xE0 } };
            }
            return new List<Sonuc> { TekDeyim(b, deyim, prm) };
        }

        Sonuc TekDeyim(Baglam b, string deyim, List<Parametre> prm)
        {
            string ilk = IlkKelime(deyim);
            Match m;
            if (ilk == "CREATE")
            {
                m = rxProc.Match(deyim);
                if (m.Success)
                {
                    string ad = m.Groups["ad"].Value;
                    if (ProsedurVar(b.Katalog, ad))
                        throw new SqlHatasi(2714, "There is already an object named '" + ad + "' in the database.");
                    // SQL Server compiles and stores any procedure body; here only the name
                    // Prosedurler.YeniStokKarti is accepted, and only that name is recorded, so
                    // the body text is never kept or run.
                    if (!ad.Equals(Prosedurler.YeniStokKarti, StringComparison.OrdinalIgnoreCase))
                        throw new SqlHatasi(50000, "This server runs only its own procedures; '" + ad + "' has no implementation here.");
                    ProsedurKaydet(b.Katalog, ad);
                    return new Sonuc { Komut = 0xC6 };
                }
            }
            string sql = Cevir(b, deyim);
            if (ilk == "SELECT")
                return new Sonuc { Kume = b.Depo.Sorgu(sql, prm), Komut = 0xC1 };
            int n = b.Depo.Komut(sql, prm);
            int komut = ilk == "INSERT" ? 0xC3 : ilk == "UPDATE" ? 0xC5 : ilk == "DELETE" ? 0xC4 : 0xC6;
            return komut == 0xC6 ? new Sonuc { Komut = komut } : new Sonuc { Etkilenen = n, Komut = komut };
        }

        static string IlkKelime(string deyim)
        {
            Match m = Regex.Match(deyim, @"^(\(|\w+)");
            return m.Success ? m.Value.ToUpperInvariant() : "";
        }

        #region Splitting and literals
        /// Splits a batch at semicolons outside quotes and comments; drops comments and empty
        /// statements.
        public static List<string> Bol(string sql)
        {
            List<string> l = new List<string>();
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == '\'')
                {
                    int j = i + 1;
                    while (j < sql.Length)
                    {
                        if (sql[j] == c)
                        {
                            if (j + 1 < sql.Length && sql[j + 1] == c) { j += 2; continue; }
                            break;
                        }
                        j++;
                    }
                    sb.Append(sql, i, Math.Min(j + 1, sql.Length) - i);
                    i = j + 1;
                    continue;
                }
                if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    sb.Append(' ');
                    continue;
                }
                if (c == ';')
                {
                    if (sb.ToString().Trim() != "") l.Add(sb.ToString().Trim());
                    sb.Clear();
                    i++;
                    continue;
                }
                sb.Append(c);
                i++;
            }
            if (sb.ToString().Trim() != "") l.Add(sb.ToString().Trim());
            return l;
        }

        /// Replaces each string literal by a marker so that rewrites never touch literal text.
        static string Maskele(string sql, List<string> literaller)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                bool n = (c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'' && (i == 0 || !char.IsLetterOrDigit(sql[i - 1]) && sql[i - 1] != '_');
                if (c == '\'' || n)
                {
                    int bas = n ? i + 1 : i;
                    int j = bas + 1;
                    while (j < sql.Length)
                    {
                        if (sql[j] == '\'')
                        {
                            if (j + 1 < sql.Length && sql[j + 1] == '\'') { j += 2; continue; }
                            break;
                        }
                        j++;
                    }
                    literaller.Add(sql.Substring(i, Math.Min(j + 1, sql.Length) - i));
                    sb.Append('\u0001').Append(literaller.Count - 1).Append('\u0001');
                    i = j + 1;
                    continue;
                }
                sb.Append(c);
                i++;
            }
            return sb.ToString();
        }

        static string Ac(string sql, List<string> literaller)
        {
            return Regex.Replace(sql, "\u0001(\\d+)\u0001", m => literaller[int.Parse(m.Groups[1].Value)]);
        }

        /// The value of a T-SQL string literal ('it''s' or N'...').
        public static string LiteralDegeri(string lit)
        {
            if (lit.StartsWith("N", StringComparison.OrdinalIgnoreCase))
                lit = lit.Substring(1);
            return lit.Substring(1, lit.Length - 2).Replace("''", "'");
        }
        #endregion

        #region Server-only rewrites
        static readonly Regex rxSysViews = new Regex(@"\bsys\s*\.\s*views\b", RegexOptions.IgnoreCase);
        static readonly Regex rxSysProcs = new Regex(@"\bsys\s*\.\s*procedures\b", RegexOptions.IgnoreCase);
        static readonly Regex rxSysDbs = new Regex(@"\bsys\s*\.\s*databases\b", RegexOptions.IgnoreCase);
        static readonly Regex rxMax = new Regex(@"\bnvarchar\s*\(\s*max\s*\)", RegexOptions.IgnoreCase);
        static readonly Regex rxIdentity = new Regex(@"SCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", RegexOptions.IgnoreCase);

        /// Rewrites what only a server has into SQL the compact stand-in runs.
        public string Cevir(Baglam b, string sql)
        {
            List<string> lit = new List<string>();
            string s = Maskele(sql, lit);
            if (rxSysViews.IsMatch(s))
            {
                // Only object_id and name are offered, with object_id being the view's SQLite
                // rowid; SQL Server's sys.views has many more columns.
                SistemTablosu(b, "sys_views", "SELECT CAST(rowid AS INT), name FROM main.sqlite_master WHERE type='view'");
                s = rxSysViews.Replace(s, "temp.sys_views");
            }
            if (rxSysProcs.IsMatch(s))
            {
                List<string> p = ProsedurListesi(b.Katalog);
                // Procedure object_ids are made up as 1000 plus the position in the list, instead
                // of the fixed object_id SQL Server gives each object.
                SistemTablosu(b, "sys_procedures", string.Join(" UNION ALL ", p.Select((x, i) => "SELECT " + (1000 + i) + ",'" + x + "'").ToArray()));
                s = rxSysProcs.Replace(s, "temp.sys_procedures");
            }
            if (rxSysDbs.IsMatch(s))
            {
                // database_id follows SQL Server's numbering, with master as 1 and the other
                // catalogs from 5 on, but tempdb, model and msdb, which SQL Server lists as 2 to
                // 4, are absent.
                SistemTablosu(b, "sys_databases", string.Join(" UNION ALL ", Kataloglar.Select((k, i) => "SELECT '" + k + "'," + (i == 0 ? 1 : i + 4)).ToArray()));
                s = rxSysDbs.Replace(s, "temp.sys_databases");
            }
            s = rxMax.Replace(s, "ntext");
            // SCOPE_IDENTITY() and @@IDENTITY give the same value here, the connection's last
            // inserted rowid, whereas SQL Server limits SCOPE_IDENTITY to the current scope, so a
            // trigger's insert changes only @@IDENTITY.
            s = rxIdentity.Replace(s, "CAST(last_insert_rowid() AS NUMERIC(38,0))");
            return Ac(s, lit);
        }

        static readonly Dictionary<string, string> sistemKolonlari = new Dictionary<string, string>
        {
            { "sys_views", "object_id ce_int, name ce_nvarchar(128) COLLATE CE_CI" },
            { "sys_procedures", "object_id ce_int, name ce_nvarchar(128) COLLATE CE_CI" },
            { "sys_databases", "name ce_nvarchar(128) COLLATE CE_CI, database_id ce_int" },
        };

        /// A catalog view of the server as a temporary table of this connection, filled afresh at
        /// each use. Its columns carry the compact stand-in's declared types ("ce_<type>", see its
        /// Translator) so that they come back with SQL Server's types.
        void SistemTablosu(Baglam b, string ad, string doldur)
        {
            List<Parametre> yok = new List<Parametre>();
            b.Depo.Komut("CREATE TEMP TABLE IF NOT EXISTS " + ad + " (" + sistemKolonlari[ad] + ")", yok);
            b.Depo.Komut("DELETE FROM temp." + ad, yok);
            b.Depo.Komut("INSERT INTO temp." + ad + " " + doldur, yok);
        }

        #endregion

        /// EXEC arguments: positional or @name=value; values are literals or numbers.
        static List<Parametre> Argumanlar(string metin)
        {
            List<Parametre> l = new List<Parametre>();
            List<string> lit = new List<string>();
            string s = Maskele(metin, lit).Trim();
            if (s == "")
                return l;
            foreach (string parca in s.Split(','))
            {
                string p = parca.Trim();
                string ad = "";
                Match m = Regex.Match(p, @"^(@\w+)\s*=\s*(.*)$", RegexOptions.Singleline);
                if (m.Success)
                {
                    ad = m.Groups[1].Value;
                    p = m.Groups[2].Value.Trim();
                }
                object deger;
                Match ml = Regex.Match(p, "^\u0001(\\d+)\u0001$");
                if (ml.Success)
                    deger = LiteralDegeri(lit[int.Parse(ml.Groups[1].Value)]);
                else
                {
                    decimal d;
                    // Only literals and numbers are accepted, where SQL Server also takes
                    // variables, DEFAULT and OUTPUT.
                    if (!decimal.TryParse(p, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        throw new SqlHatasi(102, "Incorrect syntax near '" + Ac(p, lit) + "'.");
                    if (d == decimal.Truncate(d) && !p.Contains(".") && Math.Abs(d) <= int.MaxValue)
                        deger = (int)d;
                    else
                        deger = d;
                }
                l.Add(new Parametre(ad, deger));
            }
            return l;
        }
    }

    /// The state of one client connection: its catalog, its open data file, transaction.
    class Baglam
    {
        readonly Motor motor;
        public string Katalog;
        public Depo Depo;
        public long IslemNo;
        static long sonIslem;

        public Baglam(Motor motor)
        {
            this.motor = motor;
        }

        public void KatalogDegistir(string katalog)
        {
            if (Depo != null && katalog == Katalog)
                return;
            if (Depo != null)
                Depo.Kapat();
            Depo = new Depo(motor.Dosya(katalog));
            Katalog = katalog;
        }

        /// Back to the login's catalog, as a pooled connection's reset does.
        public void Sifirla(string katalog)
        {
            lock (motor.Kilit)
            {
                if (IslemNo != 0)
                    IslemBitir(false);
                KatalogDegistir(katalog);
            }
        }

        /// A connection with an open transaction keeps the server to itself until it ends it: the
        /// lock is taken once more here and given back at commit or rollback (same thread).
        public void IslemBaslat()
        {
            lock (motor.Kilit)
            {
                // A nested BEGIN TRANSACTION is ignored and one COMMIT or ROLLBACK ends it all,
                // whereas SQL Server counts nesting in @@TRANCOUNT and commits only at the
                // outermost COMMIT.
                if (IslemNo != 0)
                    return;
                Depo.IslemBaslat();
                System.Threading.Monitor.Enter(motor.Kilit);
                IslemNo = System.Threading.Interlocked.Increment(ref sonIslem);
            }
        }

        public void IslemBitir(bool onayla)
        {
            lock (motor.Kilit)
            {
                if (IslemNo == 0)
                {
                    if (onayla)
                        throw new SqlHatasi(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    throw new SqlHatasi(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                }
                IslemNo = 0;
                System.Threading.Monitor.Exit(motor.Kilit);
                Depo.IslemBitir(onayla);
            }
        }

        public void Kapat()
        {
            lock (motor.Kilit)
            {
                if (IslemNo != 0)
                    IslemBitir(false);
                if (Depo != null)
                    Depo.Kapat();
                Depo = null;
            }
        }
    }
}
