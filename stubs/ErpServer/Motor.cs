/*
 * Stand-in for Microsoft SQL Server (the ERP's database server): the catalogs and the T-SQL that
 * only a server has. Each catalog is a data file of the SQL Server Compact stand-in (SQLite
 * underneath) in the data folder; master is empty, the ERP catalogs are made from erp.sql on first
 * start. A batch is split into statements; USE, SET, IF/ELSE, EXEC, CREATE/DROP PROCEDURE and
 * transactions are handled here; sys.views / sys.tables / sys.procedures / sys.databases,
 * OBJECT_ID, DB_NAME, @@VERSION, SCOPE_IDENTITY and (n)varchar(max) are rewritten here; the rest
 * goes to the compact stand-in, which translates the dialect both share (TOP, ISNULL, GETDATE,
 * CAST, OFFSET/FETCH, ...) and types the result columns.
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

        void ProsedurKaydet(string katalog, string ad, bool ekle)
        {
            List<string> l = Yaratilanlar(katalog);
            l.RemoveAll(x => x.Equals(ad, StringComparison.OrdinalIgnoreCase));
            if (ekle)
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
                    if (sonuclar.Count > 0 && sonuclar[sonuclar.Count - 1].Hata != null)
                        break;
                }
            }
            return sonuclar;
        }

        public List<Sonuc> ProsedurCagir(Baglam b, string ad, List<Parametre> prm)
        {
            lock (Kilit)
            {
                try
                {
                    return ProsedurCalistir(b, ad, prm);
                }
                catch (SqlHatasi h)
                {
                    return new List<Sonuc> { new Sonuc { Hata = h } };
                }
                catch (Exception e)
                {
                    return new List<Sonuc> { new Sonuc { Hata = new SqlHatasi(50000, e.Message) } };
                }
            }
        }

        List<Sonuc> ProsedurCalistir(Baglam b, string ad, List<Parametre> prm)
        {
            ad = Regex.Replace(ad.Trim(), @"^(\[?\w+\]?\s*\.\s*)*", m => "").Trim('[', ']');
            if (ad.Equals("sp_databases", StringComparison.OrdinalIgnoreCase))
            {
                SonucKumesi k = new SonucKumesi();
                k.Kolonlar.Add(new Kolon("DATABASE_NAME", KolonTuru.Metin, 256));
                k.Kolonlar.Add(new Kolon("DATABASE_SIZE", KolonTuru.Int, 4));
                k.Kolonlar.Add(new Kolon("REMARKS", KolonTuru.Metin, 508));
                foreach (string katalog in Kataloglar)
                    k.Satirlar.Add(new object[] { katalog, (int)(new FileInfo(Dosya(katalog)).Length / 1024), DBNull.Value });
                return new List<Sonuc> { new Sonuc { Kume = k } };
            }
            if (ad.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                if (prm.Count == 0 || !(prm[0].Deger is string))
                    throw new SqlHatasi(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.");
                List<Sonuc> l = Calistir(b, (string)prm[0].Deger, prm.Skip(2).ToList());
                SqlHatasi h = l.Select(x => x.Hata).FirstOrDefault(x => x != null);
                if (h != null)
                    throw h;
                return l;
            }
            if (!ProsedurVar(b.Katalog, ad))
                throw new SqlHatasi(2812, "Could not find stored procedure '" + ad + "'.");
            List<SonucKumesi> kumeler = prosedurler.Calistir(b, ad, prm);
            return kumeler.Select(k => new Sonuc { Kume = k }).ToList();
        }

        static readonly Regex rxUse = new Regex(@"^USE\s+(\[[^\]]+\]|\S+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex rxExec = new Regex(@"^EXEC(UTE)?\s+(@\w+\s*=\s*)?(?<ad>(\[[^\]]+\]|[\w#]+)(\s*\.\s*(\[[^\]]+\]|\w+))*)\s*(?<arg>.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex rxProc = new Regex(@"^(CREATE|ALTER|CREATE\s+OR\s+ALTER)\s+PROC(EDURE)?\s+(?<ad>(\[[^\]]+\]|\w+)(\s*\.\s*(\[[^\]]+\]|\w+))*)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex rxDropProc = new Regex(@"^DROP\s+PROC(EDURE)?\s+(IF\s+EXISTS\s+)?(?<ad>(\[[^\]]+\]|\w+)(\s*\.\s*(\[[^\]]+\]|\w+))*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex rxSetOnek = new Regex(@"^SET\s+(\w+\s*,\s*)*\w+\s+(ON|OFF)\s+(?=\S)", RegexOptions.IgnoreCase);

        static readonly Regex rxIf = new Regex(@"^IF\s+", RegexOptions.IgnoreCase);
        static readonly Regex rxDeyimBasi = new Regex(@"\b(EXEC|EXECUTE|SELECT|INSERT|UPDATE|DELETE|PRINT|SET|CREATE|DROP|ALTER|USE)\b", RegexOptions.IgnoreCase);

        List<Sonuc> Deyim(Baglam b, string deyim, List<Parametre> prm)
        {
            // "SET NOCOUNT ON SELECT ..." without a semicolon: the option is dropped.
            Match mo = rxSetOnek.Match(deyim);
            if (mo.Success)
                deyim = deyim.Substring(mo.Length);
            if (rxIf.IsMatch(deyim))
                return Eger(b, deyim, prm);
            string ilk = IlkKelime(deyim);
            if (ilk == "EXEC" || ilk == "EXECUTE")
            {
                // EXEC ('...'): the text is run as a batch of its own.
                Match md = Regex.Match(deyim, @"^EXEC(UTE)?\s*\(\s*N?'((?:[^']|'')*)'\s*\)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (md.Success)
                {
                    List<Sonuc> d = Calistir(b, md.Groups[2].Value.Replace("''", "'"), prm);
                    SqlHatasi h = d.Select(x => x.Hata).FirstOrDefault(x => x != null);
                    if (h != null)
                        throw h;
                    return d;
                }
                Match m = rxExec.Match(deyim);
                if (!m.Success)
                    throw new SqlHatasi(102, "Incorrect syntax near '" + ilk + "'.");
                List<Sonuc> l = ProsedurCalistir(b, m.Groups["ad"].Value, Argumanlar(m.Groups["arg"].Value, prm));
                return l.Count > 0 ? l : new List<Sonuc> { new Sonuc { Komut = 0xE0 } };
            }
            return new List<Sonuc> { TekDeyim(b, deyim, prm) };
        }

        /// IF condition statement [ELSE statement]: the condition is worked out with a SELECT CASE.
        List<Sonuc> Eger(Baglam b, string deyim, List<Parametre> prm)
        {
            List<string> lit = new List<string>();
            string s = Maskele(deyim, lit);
            int bas = UstDuzeyde(s, rxDeyimBasi, 3);
            if (bas < 0)
                throw new SqlHatasi(102, "Incorrect syntax near 'IF'.");
            string kosul = s.Substring(3, bas - 3).Trim();
            int degilse = UstDuzeyde(s, new Regex(@"\bELSE\b", RegexOptions.IgnoreCase), bas);
            string ise = degilse < 0 ? s.Substring(bas) : s.Substring(bas, degilse - bas);
            string yoksa = degilse < 0 ? null : s.Substring(degilse + 4);
            SonucKumesi k = b.Depo.Sorgu(Cevir(b, "SELECT CASE WHEN " + Ac(kosul, lit) + " THEN 1 ELSE 0 END"), prm);
            bool dogru = k.Satirlar.Count > 0 && Convert.ToInt32(k.Satirlar[0][0]) == 1;
            string secilen = dogru ? ise : yoksa;
            if (secilen == null || secilen.Trim() == "")
                return new List<Sonuc>();
            return Deyim(b, Ac(secilen, lit).Trim(), prm);
        }

        /// Where a word of the pattern first stands outside parentheses, from a position on.
        static int UstDuzeyde(string s, Regex kelime, int bas)
        {
            int derinlik = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '(') derinlik++;
                else if (s[i] == ')') derinlik--;
                else if (i >= bas && derinlik == 0 && (i == 0 || !char.IsLetterOrDigit(s[i - 1]) && s[i - 1] != '_'))
                {
                    Match m = kelime.Match(s, i);
                    if (m.Success && m.Index == i)
                        return i;
                }
            }
            return -1;
        }

        Sonuc TekDeyim(Baglam b, string deyim, List<Parametre> prm)
        {
            string ilk = IlkKelime(deyim);
            Match m;
            switch (ilk)
            {
                case "USE":
                    m = rxUse.Match(deyim);
                    string yeni = m.Success ? KatalogBul(m.Groups[1].Value) : null;
                    if (yeni == null)
                        throw new SqlHatasi(911, "Database '" + (m.Success ? m.Groups[1].Value.Trim('[', ']') : deyim) + "' does not exist. Make sure that the name is entered correctly.");
                    string eski = b.Katalog;
                    b.KatalogDegistir(yeni);
                    return new Sonuc { YeniKatalog = yeni, EskiKatalog = eski };
                case "SET":
                case "PRINT":
                    return new Sonuc { Komut = 0xC2 };
                case "BEGIN":
                    if (Regex.IsMatch(deyim, @"^BEGIN\s+TRAN(SACTION)?\b", RegexOptions.IgnoreCase))
                    {
                        b.IslemBaslat();
                        return new Sonuc { Komut = 0xD4 };
                    }
                    break;
                case "COMMIT":
                case "ROLLBACK":
                    b.IslemBitir(ilk == "COMMIT");
                    return new Sonuc { Komut = 0xD5 };
                case "CREATE":
                case "ALTER":
                    m = rxProc.Match(deyim);
                    if (m.Success)
                    {
                        string ad = SonAd(m.Groups["ad"].Value);
                        if (ilk == "CREATE" && !Regex.IsMatch(deyim, @"^CREATE\s+OR\s+ALTER", RegexOptions.IgnoreCase) && ProsedurVar(b.Katalog, ad))
                            throw new SqlHatasi(2714, "There is already an object named '" + ad + "' in the database.");
                        if (!Prosedurler.Hazir.Contains(ad, StringComparer.OrdinalIgnoreCase) && !ad.Equals(Prosedurler.YeniStokKarti, StringComparison.OrdinalIgnoreCase))
                            throw new SqlHatasi(50000, "This server runs only its own procedures; '" + ad + "' has no implementation here.");
                        if (!Prosedurler.Hazir.Contains(ad, StringComparer.OrdinalIgnoreCase))
                            ProsedurKaydet(b.Katalog, ad, true);
                        return new Sonuc { Komut = 0xC6 };
                    }
                    break;
                case "DROP":
                    m = rxDropProc.Match(deyim);
                    if (m.Success)
                    {
                        string ad = SonAd(m.Groups["ad"].Value);
                        if (!Yaratilanlar(b.Katalog).Contains(ad, StringComparer.OrdinalIgnoreCase))
                        {
                            if (m.Groups[2].Success)
                                return new Sonuc { Komut = 0xC6 };
                            throw new SqlHatasi(3701, "Cannot drop the procedure '" + ad + "', because it does not exist or you do not have permission.");
                        }
                        ProsedurKaydet(b.Katalog, ad, false);
                        return new Sonuc { Komut = 0xC6 };
                    }
                    break;
            }
            string sql = Cevir(b, deyim);
            if (ilk == "SELECT" || ilk == "WITH" || ilk == "(")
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

        static string SonAd(string ad)
        {
            string[] p = ad.Split('.');
            return p[p.Length - 1].Trim().Trim('[', ']');
        }

        #region Splitting and literals
        /// Splits a batch at semicolons outside quotes, brackets and comments; drops comments and
        /// empty statements.
        public static List<string> Bol(string sql)
        {
            List<string> l = new List<string>();
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == '\'' || c == '"' || c == '[')
                {
                    char son = c == '[' ? ']' : c;
                    int j = i + 1;
                    while (j < sql.Length)
                    {
                        if (sql[j] == son)
                        {
                            if (j + 1 < sql.Length && sql[j + 1] == son) { j += 2; continue; }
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
                if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int j = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = j < 0 ? sql.Length : j + 2;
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
            // A CREATE PROCEDURE takes the rest of the batch as its body.
            for (int k = 0; k < l.Count - 1; k++)
                if (rxProc.IsMatch(l[k]))
                {
                    l[k] = string.Join(";", l.Skip(k).ToArray());
                    l.RemoveRange(k + 1, l.Count - k - 1);
                }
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
        static readonly Regex rxSysViews = new Regex(@"(\[?\w+\]?\s*\.\s*)?\[?sys\]?\s*\.\s*\[?views\]?(?!\w)", RegexOptions.IgnoreCase);
        static readonly Regex rxSysTables = new Regex(@"(\[?\w+\]?\s*\.\s*)?\[?sys\]?\s*\.\s*\[?tables\]?(?!\w)", RegexOptions.IgnoreCase);
        static readonly Regex rxSysProcs = new Regex(@"(\[?\w+\]?\s*\.\s*)?\[?sys\]?\s*\.\s*\[?procedures\]?(?!\w)", RegexOptions.IgnoreCase);
        static readonly Regex rxSysDbs = new Regex(@"(\[?\w+\]?\s*\.\s*)?\[?sys\]?\s*\.\s*\[?databases\]?(?!\w)|(\[?master\]?\s*\.\s*(\[?dbo\]?|\[?sys\]?)?\s*\.\s*)?\[?sysdatabases\]?(?!\w)", RegexOptions.IgnoreCase);
        static readonly Regex rxObjectId = new Regex("OBJECT_ID\\s*\\(\\s*\u0001(\\d+)\u0001\\s*(,\\s*\u0001\\d+\u0001\\s*)?\\)", RegexOptions.IgnoreCase);
        static readonly Regex rxDbName = new Regex(@"DB_NAME\s*\(\s*\)", RegexOptions.IgnoreCase);
        static readonly Regex rxVersion = new Regex(@"@@VERSION\b", RegexOptions.IgnoreCase);
        static readonly Regex rxMax = new Regex(@"\b(n?varchar|varbinary)\s*\(\s*max\s*\)", RegexOptions.IgnoreCase);
        static readonly Regex rxIdentity = new Regex(@"SCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", RegexOptions.IgnoreCase);
        static readonly Regex rxDbo = new Regex(@"(\[?\w+\]?\s*\.\s*)?\[?dbo\]?\s*\.\s*(?=[\[\w])", RegexOptions.IgnoreCase);

        /// Rewrites what only a server has into SQL the compact stand-in runs.
        public string Cevir(Baglam b, string sql)
        {
            List<string> lit = new List<string>();
            string s = Maskele(sql, lit);
            if (rxSysViews.IsMatch(s))
            {
                SistemTablosu(b, "sys_views", "SELECT CAST(rowid AS INT), name, 'V', 1 FROM main.sqlite_master WHERE type='view'");
                s = rxSysViews.Replace(s, "temp.sys_views");
            }
            if (rxSysTables.IsMatch(s))
            {
                SistemTablosu(b, "sys_tables", "SELECT CAST(rowid AS INT), name, 'U', 1 FROM main.sqlite_master WHERE type='table' AND substr(name,1,7)<>'sqlite_'");
                s = rxSysTables.Replace(s, "temp.sys_tables");
            }
            if (rxSysProcs.IsMatch(s))
            {
                List<string> p = ProsedurListesi(b.Katalog);
                SistemTablosu(b, "sys_procedures", string.Join(" UNION ALL ", p.Select((x, i) => "SELECT " + (1000 + i) + ",'" + x + "','P',1").ToArray()));
                s = rxSysProcs.Replace(s, "temp.sys_procedures");
            }
            if (rxSysDbs.IsMatch(s))
            {
                SistemTablosu(b, "sys_databases", string.Join(" UNION ALL ", Kataloglar.Select((k, i) => "SELECT '" + k + "'," + (i == 0 ? 1 : i + 4) + "," + (i == 0 ? 1 : i + 4) + ",'2024-01-01 00:00:00','2024-01-01 00:00:00',0,'ONLINE'").ToArray()));
                s = rxSysDbs.Replace(s, "temp.sys_databases");
            }
            s = rxObjectId.Replace(s, m => NesneNo(b, LiteralDegeri(lit[int.Parse(m.Groups[1].Value)])));
            s = rxDbName.Replace(s, "'" + b.Katalog + "'");
            s = rxVersion.Replace(s, "'Microsoft SQL Server 2014 (ERP stand-in on SQLite)'");
            s = rxMax.Replace(s, m => m.Groups[1].Value.ToLowerInvariant() == "varbinary" ? "image" : "ntext");
            s = rxIdentity.Replace(s, "CAST(last_insert_rowid() AS NUMERIC(38,0))");
            s = rxDbo.Replace(s, "");
            return Ac(s, lit);
        }

        static readonly Dictionary<string, string> sistemKolonlari = new Dictionary<string, string>
        {
            { "sys_views", "object_id ce_int, name ce_nvarchar(128) COLLATE CE_CI, type ce_nchar(2) COLLATE CE_CI, schema_id ce_int" },
            { "sys_tables", "object_id ce_int, name ce_nvarchar(128) COLLATE CE_CI, type ce_nchar(2) COLLATE CE_CI, schema_id ce_int" },
            { "sys_procedures", "object_id ce_int, name ce_nvarchar(128) COLLATE CE_CI, type ce_nchar(2) COLLATE CE_CI, schema_id ce_int" },
            { "sys_databases", "name ce_nvarchar(128) COLLATE CE_CI, database_id ce_int, dbid ce_smallint, crdate ce_datetime_text, create_date ce_datetime_text, state ce_tinyint, state_desc ce_nvarchar(60) COLLATE CE_CI" },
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

        /// OBJECT_ID('name'): an id for a table, view or procedure of the catalog, else NULL.
        string NesneNo(Baglam b, string ad)
        {
            if (Regex.IsMatch(ad.Replace(" ", ""), @"(^|\.)sys(databases|objects)$|(^|\.)sys\.(databases|views|tables|procedures|objects)$", RegexOptions.IgnoreCase))
                return "-105";
            string kisa = SonAd(ad);
            List<string> p = ProsedurListesi(b.Katalog);
            int i = p.FindIndex(x => x.Equals(kisa, StringComparison.OrdinalIgnoreCase));
            if (i >= 0)
                return (1000 + i).ToString(CultureInfo.InvariantCulture);
            SonucKumesi k = b.Depo.Sorgu("SELECT CAST(rowid AS INT) FROM sqlite_master WHERE type IN ('table','view') AND name=@ad COLLATE NOCASE", new List<Parametre> { new Parametre("@ad", kisa) });
            return k.Satirlar.Count > 0 ? Convert.ToString(k.Satirlar[0][0], CultureInfo.InvariantCulture) : "NULL";
        }
        #endregion

        /// EXEC arguments: positional or @name=value; values are literals, numbers, NULL or
        /// parameters of the request.
        static List<Parametre> Argumanlar(string metin, List<Parametre> prm)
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
                p = Regex.Replace(p, @"\s+(OUT|OUTPUT)$", "", RegexOptions.IgnoreCase);
                object deger;
                Match ml = Regex.Match(p, "^\u0001(\\d+)\u0001$");
                if (ml.Success)
                    deger = LiteralDegeri(lit[int.Parse(ml.Groups[1].Value)]);
                else if (p.Equals("NULL", StringComparison.OrdinalIgnoreCase) || p.Equals("DEFAULT", StringComparison.OrdinalIgnoreCase))
                    deger = DBNull.Value;
                else if (p.StartsWith("@"))
                {
                    Parametre v = prm.FirstOrDefault(x => x.Ad.Equals(p, StringComparison.OrdinalIgnoreCase));
                    if (v == null)
                        throw new SqlHatasi(137, "Must declare the scalar variable \"" + p + "\".");
                    deger = v.Deger;
                }
                else
                {
                    decimal d;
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

    /// The state of one client connection: current catalog, its open data file, transaction.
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
            if (IslemNo != 0 && katalog != Katalog)
                throw new SqlHatasi(3902, "USE is not allowed inside a transaction here.");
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
