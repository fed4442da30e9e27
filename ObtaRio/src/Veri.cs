/*
 * Shared process-wide state and helper routines, all static, that the client's forms read and
 * write directly. Number and discount text is checked here, decimals are formatted for storage or
 * display, and label settings are saved to and loaded from a one-line file in the program folder.
 * The device clock and the licence flag are checked, errors are appended to an HTML log, rights
 * are looked up per user group, document serials are built, and each grid row is marked with its
 * stock status. Several helpers need shared fields to be set first: VT, logFile and logStr, and
 * the "etiketDizayn", "firmaSabitleri" and "yetki" tables in dSet.
 */
namespace ObtaRio
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Holds only static members, so every value here is shared by the whole process and outlives
    /// any form.
    /// </summary>
    internal class Veri
    {
        public static DateTime yeniTarihSaat;
        public static string OsName = "WinCE";
        /// <summary>
        /// Shared DataSet that the helpers below query by table name: "firmaSabitleri", "yetki" and
        /// "etiketDizayn".
        /// </summary>
        public static DataSet dSet = new DataSet();
        /// <summary>
        /// Server-side database object; the helpers use it for the connection test, the program
        /// folder, the catalog name, server queries and stock status.
        /// </summary>
        public static Veritabani VT;
        /// <summary>
        /// Local database object; lisansKontrol runs its local UPDATE through it.
        /// </summary>
        public static VeritabaniCE VTC;
        public static string baglantiMetinCE = string.Empty;
        public static string baglantiMetinSN = string.Empty;
        public static string CeDataFile = string.Empty;
        public static bool TumDataAl = false;
        public static Label lbPanel;
        public static DataRow rFisDetay;
        /// <summary>
        /// Path that every logEkle overload appends to; it must be set before any of them is
        /// called.
        /// </summary>
        public static string logFile;
        /// <summary>
        /// Description text written into each log entry; the overloads that call ToString on it
        /// need it to be non-null.
        /// </summary>
        public static string logStr;
        public static string GorunumFile;
        public static DataSet DsGorunum;
        public static int kullaniciId = 0;
        public static string kullaniciAd = "Seçilmedi";
        public static int kullaniciLokasyon = 0;
        public static int kullaniciFiyatAd = 0;
        /// <summary>
        /// Permission group id; yetkiBul matches it against AS_YETKI_GRUBU.
        /// </summary>
        public static int kullaniciYetkiId = 0;
        public static int kayitSayisi = 100;
        public static int varsayilanCari = 0;
        public static int varsayilanFiyatAd = 0;
        public static bool stokKontrol = false;
        public static string sonObjeTipi;
        public static TextBox txGenel;
        public static string mobileRevision;
        public static string teraziBayrakAdet = "24";
        public static string teraziBayrakTutar = "25";
        public static Veri.ListeTip btnEkleTip = Veri.ListeTip.bos;
        public static string btnEkleDeger = "";
        public static ComboBox txComboBox;
        public static DateTimePicker txDateTimePicker;
        public static string boxReturn;
        public static List<string> teraziBayrakTartim;
        /// <summary>
        /// These three label settings are persisted together by etiketAyarKaydet and restored by
        /// etiketAyarYukle.
        /// </summary>
        public static int etiketLokasyon = 0;
        public static int etiketFiyatAd = 0;
        public static int etiketDizaynVarsayilan = 0;

        public enum ListeTip
        {
            bos,
            stokListe,
            cariListe
        }

        /// <summary>
        /// A trailing current-culture decimal separator gets a "0" appended, so an entry still
        /// being typed, such as "12," under a comma culture, parses as 12,0 and counts as numeric.
        /// Parsing uses float.Parse with the current culture, and any exception, including one on
        /// an empty string, yields false.
        /// </summary>
        public static bool isNumeric(string Metin)
        {
            if (Metin.EndsWith(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator))
            {
                Metin = Metin + "0";
            }
            try
            {
                float.Parse(Metin);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Combines chained discounts written as "a+b+..." multiplicatively and returns the total
        /// percentage in Deger. For "10+5": 100 becomes 90, then 85.5, so Deger is 14.5. Blank or
        /// whitespace input gives 0 and true. Empty pieces, as in "10++5", are skipped. Any
        /// non-numeric piece returns false with Deger left at 0.
        /// </summary>
        public static bool IskontoFormatKontrol(string Metin, ref decimal Deger)
        {
            Deger = 0M;
            if (Metin.Trim().Length == 0)
            {
                Deger = 0M;
                return true;
            }
            decimal kalan = 100M;
            char[] separator = new char[] { '+' };
            string[] parcalar = Metin.Trim().Split(separator);
            if (parcalar.Length == 0)
            {
                return false;
            }
            foreach (string parca in parcalar)
            {
                // The non-short-circuit & evaluates both sides; only a piece that is both
                // non-blank and non-numeric rejects the whole input.
                if (!isNumeric(parca) & (parca.Trim() != ""))
                {
                    return false;
                }
                if (parca.Trim() != "")
                {
                    kalan *= (100M - decimal.Parse(parca.Trim())) / 100M;
                }
            }
            Deger = 100M - kalan;
            return true;
        }

        /// <summary>
        /// Returns one of two marks: the first when VT reports a live connection, the second
        /// otherwise.
        /// </summary>
        public static string BaglantiDurum()
        {
            if (VT.baglantiVarmi())
            {
                return "≡";
            }
            return "≠";
        }

        /// <summary>
        /// Replaces erp12Info.Txt in the program folder with two key=value lines, the program path
        /// and the database catalog. It always returns true; I/O errors surface as exceptions.
        /// </summary>
        public static bool BilgiDosyasi()
        {
            string path = VT.programYolu + @"\erp12Info.Txt";
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            StreamWriter writer = File.CreateText(path);
            writer.WriteLine("path=" + VT.programYolu);
            writer.WriteLine("dbFile=" + VT.catalog);
            writer.Flush();
            writer.Close();
            return true;
        }

        /// <summary>
        /// Writes Metin to the named file in the program folder. Deleting first makes the new text
        /// replace any old content instead of mixing with it. It returns true or throws.
        /// </summary>
        public static bool DosyayaKaydet(string dosyaAdi, string Metin)
        {
            string path = VT.programYolu + @"\" + dosyaAdi;
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            StreamWriter writer = File.CreateText(path);
            writer.Write(Metin);
            writer.Flush();
            writer.Close();
            return true;
        }

        /// <summary>
        /// Stores the three label settings as one pipe-separated line, for example "3|1|7". Despite
        /// the .Xml extension, the content is not XML.
        /// </summary>
        public static bool etiketAyarKaydet()
        {
            string path = VT.programYolu + @"\EtiketSet.Xml";
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            StreamWriter writer = File.CreateText(path);
            writer.Write(etiketLokasyon.ToString() + "|" + etiketFiyatAd + "|" + etiketDizaynVarsayilan.ToString());
            writer.Flush();
            writer.Close();
            return true;
        }

        /// <summary>
        /// Restores the label settings only when the file's first line has exactly three
        /// pipe-separated parts, and then returns true. A non-integer part makes int.Parse throw.
        /// </summary>
        public static bool etiketAyarYukle()
        {
            string path = VT.programYolu + @"\EtiketSet.Xml";
            if (File.Exists(path))
            {
                StreamReader reader = File.OpenText(path);
                string satir = reader.ReadLine();
                if (!string.IsNullOrEmpty(satir))
                {
                    string[] parcalar = satir.Split(new char[] { '|' });
                    if (parcalar.Length == 3)
                    {
                        etiketLokasyon = int.Parse(parcalar[0]);
                        etiketFiyatAd = int.Parse(parcalar[1]);
                        etiketDizaynVarsayilan = int.Parse(parcalar[2]);
                        reader.Close();
                        return true;
                    }
                }
                reader.Close();
            }
            // Fallback when the file is missing or malformed: the user's location and price name,
            // and the ID of the first "etiketDizayn" row, which must exist. The result is false so
            // the caller can tell defaults were applied.
            etiketLokasyon = kullaniciLokasyon;
            etiketFiyatAd = kullaniciFiyatAd;
            etiketDizaynVarsayilan = int.Parse(dSet.Tables["etiketDizayn"].Rows[0]["ID"].ToString());
            return false;
        }

        /// <summary>
        /// Rounds to seven decimals, forces a dot separator, then trims trailing zeros and then a
        /// bare dot. So 12.5 gives "12.5" and 10 gives "10", because the separator stops the zero
        /// trim before the integer digits.
        /// </summary>
        public static string decimaltoStr(decimal Dc)
        {
            return Dc.ToString("#0.#000000").Replace(",", ".").TrimEnd(new char[] { '0' }).TrimEnd(new char[] { '.' });
        }

        /// <summary>
        /// Same rounding and trimming, but it keeps the culture's separator for on-screen text. It
        /// trims either ',' or '.' after the zeros so both culture styles end without a dangling
        /// separator.
        /// </summary>
        public static string decimaltoStrEkran(decimal Dc)
        {
            return Dc.ToString("#0.#000000").TrimEnd(new char[] { '0' }).TrimEnd(new char[] { ',' }).TrimEnd(new char[] { '.' });
        }

        /// <summary>
        /// Adds ten hours to the device time before comparing it with a fixed threshold date. If
        /// the time is still earlier, it warns and calls Application.Exit. It returns true on both
        /// paths, so the result never shows that exit was requested.
        /// </summary>
        public static bool tarihSaatKontrol()
        {
            DateTime time = DateTime.Parse("2019-10-22");
            if (DateTime.Now.AddHours(10.0) < time)
            {
                MessageBox.Show("Cihaz Tarih Saatiniz Hatalı Düzeltiniz\r\nCihaz Tarihi : " + time.ToShortDateString() + " " + time.ToShortTimeString() + "\r\n zamanından büyük olmalıdır.", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                Application.Exit();
            }
            return true;
        }

        /// <summary>
        /// Returns false at once when the "firmaSabitleri" table is absent, null or empty.
        /// Otherwise it loops until the licence flag in row 0, column A, reads as licensed or the
        /// user gives up.
        /// </summary>
        public static bool lisansKontrol()
        {
            if (!dSet.Tables.Contains("firmaSabitleri"))
            {
                return false;
            }
            if (dSet.Tables["firmaSabitleri"] == null)
            {
                return false;
            }
            if (dSet.Tables["firmaSabitleri"].Rows.Count <= 0)
            {
                return false;
            }
            while (true)
            {
                // A DBNull flag is replaced in memory with false so the string test below treats
                // it as unlicensed.
                if (DBNull.Value.Equals(dSet.Tables["firmaSabitleri"].Rows[0]["A"]))
                {
                    dSet.Tables["firmaSabitleri"].Rows[0]["A"] = false;
                }
                string str = dSet.Tables["firmaSabitleri"].Rows[0]["A"].ToString();
                // Any value other than empty or "False", whatever its case, counts as licensed,
                // for example "1" or "True".
                if (!(str == "") && !(str.ToUpper() == "FALSE"))
                {
                    return true;
                }
                if (MessageBox.Show("Lisansınız Bulunamadı...!\r\nSunucudan Lisans Kontrolü Yap", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    return false;
                }
                if (!VT.baglantiVarmi())
                {
                    MessageBox.Show("Sunucu İle Bağlantı Sağlanamadı...!");
                    return false;
                }
                // The server flag is read as ISNULL(A,0) cast to int, and only exactly 1 is
                // accepted.
                if (VT.sqlSayiGetir("SELECT TOP 1 CAST(ISNULL(A,0) AS INT) A FROM FIRMASABITLERI", 0) != 1)
                {
                    MessageBox.Show("Sunucuda Mobile Lisans Yüklü Değil");
                    return false;
                }
                // Writes the flag to the local table and to the in-memory row. The next pass of
                // the loop then sees 1 and returns true.
                VTC.sqlCalistir("UPDATE firmaSabitleri SET A=1 ");
                dSet.Tables["firmaSabitleri"].Rows[0]["A"] = 1;
            }
        }

        /// <summary>
        /// Opens the log for appending. On first creation it writes a UTF-8 meta tag so a browser
        /// decodes the Turkish text. Each entry holds the date and time, logStr, the SQL error
        /// number and message, and the command when it is non-empty. A write failure shows a
        /// message box and returns false instead of throwing.
        /// </summary>
        public static bool logEkle(SqlException LG, string komut)
        {
            try
            {
                StreamWriter writer;
                if (File.Exists(logFile))
                {
                    writer = File.AppendText(logFile);
                }
                else
                {
                    writer = File.CreateText(logFile);
                    writer.WriteLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
                }
                string str = (("<p><b>Tarih : " + DateTime.Now.Date.ToString("yy-MM-dd ddd") + ", Saat:" + DateTime.Now.ToString("HH:mm:ss")) + "</b><br>") + "Aciklama :" + logStr + "<br>";
                str = str + "SQL Hata : [" + LG.Number + "]<br>SQL Açıklama : " + LG.Message + "<br>";
                if (!komut.Equals(""))
                {
                    str = str + "Komut :" + komut + "<br></p>";
                }
                writer.WriteLine(str);
                writer.Close();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Log Yazılamadı\r\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same entry format as the single-command overload, but every non-empty command in the
        /// list gets its own bold "Komut" line.
        /// </summary>
        public static bool logEkle(SqlException LG, List<string> komut)
        {
            try
            {
                StreamWriter writer;
                if (File.Exists(logFile))
                {
                    writer = File.AppendText(logFile);
                }
                else
                {
                    writer = File.CreateText(logFile);
                    writer.WriteLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
                }
                string str = (("<p><b>Tarih : " + DateTime.Now.Date.ToString("yy-MM-dd ddd") + ", Saat:" + DateTime.Now.ToString("HH:mm:ss")) + "</b><br>") + "Aciklama :" + logStr + "<br>";
                str = str + "SQL Hata : [" + LG.Number + "]<br>SQL Açıklama : " + LG.Message + "<br>";
                foreach (string kmt in komut)
                {
                    if (!kmt.Equals(""))
                    {
                        str = str + "<b>Komut :</b>" + kmt + "<br></p>";
                    }
                }
                writer.WriteLine(str);
                writer.Close();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Log Yazılamadı\r\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Logs free text. "[?]" stands where the SQL overloads put an error number.
        /// </summary>
        public static bool logEkle(string LogMetin)
        {
            try
            {
                StreamWriter writer;
                if (File.Exists(logFile))
                {
                    writer = File.AppendText(logFile);
                }
                else
                {
                    writer = File.CreateText(logFile);
                    writer.WriteLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
                }
                string str = "<p><b>Tarih :" + DateTime.Now.Date.ToString("yy-MM-dd ddd") + ", Saat:" + DateTime.Now.ToString("HH:mm:ss") + "</b><br>";
                str = str + "Açıklama :" + logStr.ToString() + "<br>";
                str = str + "Hata :[?] " + LogMetin + "<br><p>";
                writer.WriteLine(str);
                writer.Close();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Log Yazılamadı\r\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// A general Exception has no error number, so its message fills both the bracketed number
        /// slot and the description.
        /// </summary>
        public static bool logEkle(Exception LG, string komut)
        {
            try
            {
                StreamWriter writer;
                if (File.Exists(logFile))
                {
                    writer = File.AppendText(logFile);
                }
                else
                {
                    writer = File.CreateText(logFile);
                    writer.WriteLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
                }
                string str = (("<p><b>Tarih : " + DateTime.Now.Date.ToString("yy-MM-dd ddd") + ", Saat:" + DateTime.Now.ToString("HH:mm:ss")) + "</b><br>") + "Aciklama :" + logStr.ToString() + "<br>";
                str = str + "SQL Hata : [" + LG.Message + "]<br>SQL Açıklama : " + LG.Message + "<br>";
                if (!komut.Equals(""))
                {
                    str = str + "Komut :" + komut + "<br></p>";
                }
                writer.WriteLine(str);
                writer.Close();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Log Yazılamadı\r\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Uses the inner exception's message for the description when one exists; otherwise it
        /// uses the outer message. Each non-empty command is listed on its own line.
        /// </summary>
        public static bool logEkle(Exception LG, List<string> komut)
        {
            try
            {
                StreamWriter writer;
                if (File.Exists(logFile))
                {
                    writer = File.AppendText(logFile);
                }
                else
                {
                    writer = File.CreateText(logFile);
                    writer.WriteLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
                }
                string str = (("<p><b>Tarih : " + DateTime.Now.Date.ToString("yy-MM-dd ddd") + ", Saat:" + DateTime.Now.ToString("HH:mm:ss")) + "</b><br>") + "Aciklama :" + logStr.ToString() + "<br>";
                str = str + "SQL Hata : [" + LG.Message + "]<br>SQL Açıklama : " + (LG.InnerException != null ? LG.InnerException.Message : LG.Message) + "<br>";
                foreach (string kmt in komut)
                {
                    if (!kmt.Equals(""))
                    {
                        str = str + "<b>Komut :</b>" + kmt + "<br></p>";
                    }
                }
                writer.WriteLine(str);
                writer.Close();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Log Yazılamadı\r\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Walks up the Parent chain recursively. It returns the first ancestor whose immediate
        /// base type is named "Form", which means a class derived directly from Form. If the chain
        /// reaches a null Parent first, a NullReferenceException is thrown.
        /// </summary>
        public static Form ControltoForm(Control Cn)
        {
            return (!Cn.Parent.GetType().BaseType.Name.Equals("Form") ? ControltoForm(Cn.Parent) : (Form) Cn.Parent);
        }

        /// <summary>
        /// A permission name missing from the "yetki" table's columns shows a message and returns
        /// false. Otherwise it takes the first row for the user's group and grants only when the
        /// cell reads "TRUE", ignoring case, so DBNull, "False" or a missing row all deny.
        /// </summary>
        public static bool yetkiBul(string yetkiAdi)
        {
            if (!dSet.Tables["yetki"].Columns.Contains(yetkiAdi))
            {
                MessageBox.Show("Yetki Adı Bulunamadı...!\r\n" + yetkiAdi);
                return false;
            }
            DataRow[] satirlar = dSet.Tables["yetki"].Select("AS_YETKI_GRUBU=" + kullaniciYetkiId);
            if (satirlar.Length <= 0)
            {
                return false;
            }
            return satirlar[0][yetkiAdi].ToString().ToUpper() == "TRUE";
        }

        /// <summary>
        /// Builds the serial from the upper-cased first letter of each word in AD, then the last
        /// character of kullaniciId's hash code, then "-" and a yyMMddHHmmss timestamp.
        /// Int32.GetHashCode returns the value itself, so for AD "Satış Faturası" and id 12 the
        /// result is "SF2-" followed by the time. Empty words from repeated spaces are skipped.
        /// </summary>
        public static string FisSeriNo(DataRow RfisTuru)
        {
            string seri = "";
            char[] separator = new char[] { ' ' };
            string[] kelimeler = RfisTuru["AD"].ToString().Split(separator);
            if (kelimeler.Length == 0)
            {
                return "FS" + kullaniciId.GetHashCode().ToString().Substring(kullaniciId.GetHashCode().ToString().Length - 1, 1) + "-" + DateTime.Now.ToString("yyMMddHHmmss");
            }
            foreach (string kelime in kelimeler)
            {
                if (kelime.Length > 0)
                {
                    seri = seri + kelime.Substring(0, 1).ToUpper();
                }
            }
            return seri + kullaniciId.GetHashCode().ToString().Substring(kullaniciId.GetHashCode().ToString().Length - 1, 1) + "-" + DateTime.Now.ToString("yyMMddHHmmss");
        }

        /// <summary>
        /// Returns false for an empty grid. Otherwise it checks every row through VT.stokDurumBul
        /// and writes the result's Description, or "Normal", into the row's "aciklama" column,
        /// which the DataTable must have. If at least one row fails, it moves the check column to
        /// the front and returns true.
        /// </summary>
        public static bool StokKontrolEt(DataGrid grd)
        {
            if (((DataTable) grd.DataSource).Rows.Count <= 0)
            {
                return false;
            }
            DataTable source = (DataTable) grd.DataSource;
            int hataSayisi = 0;
            int index = 0;
            while (true)
            {
                if (index >= source.Rows.Count)
                {
                    if (hataSayisi <= 0)
                    {
                        return false;
                    }
                    GridKontrolKolonGoster(grd);
                    return true;
                }
                // Moving the current row makes the grid follow the row being checked; a grid without
                // its window yet (Mono refuses the move then) stays where it is.
                if (grd.IsHandleCreated) grd.CurrentRowIndex = index;
                StokDurum durum = VT.stokDurumBul(source.Rows[index]);
                if (!durum.Result)
                {
                    source.Rows[index]["aciklama"] = durum.Description;
                    hataSayisi++;
                }
                else
                {
                    source.Rows[index]["aciklama"] = "Normal";
                }
                index++;
            }
        }

        /// <summary>
        /// Rebuilds the grid's table style so the "aciklama" column comes first. The existing
        /// column style is reused when present; otherwise a new 100-wide "Kontrol" column is added.
        /// The other columns follow in their original order. The style keyed by the DataTable's
        /// name must already exist, and every column style must be a DataGridTextBoxColumn or the
        /// foreach cast throws.
        /// </summary>
        public static void GridKontrolKolonGoster(DataGrid grd)
        {
            DataTable source = (DataTable) grd.DataSource;
            DataGridTableStyle yeniStil = new DataGridTableStyle();
            DataGridTableStyle eskiStil = grd.TableStyles[source.TableName];
            yeniStil.MappingName = eskiStil.MappingName;
            foreach (DataGridTextBoxColumn column in eskiStil.GridColumnStyles)
            {
                if (column.MappingName == "aciklama")
                {
                    yeniStil.GridColumnStyles.Add(column);
                }
            }
            if (yeniStil.GridColumnStyles.Count == 0)
            {
                yeniStil.GridColumnStyles.Add(new DataGridTextBoxColumn { 
                    MappingName = "aciklama",
                    HeaderText = "Kontrol",
                    Width = 100
                });
            }
            foreach (DataGridTextBoxColumn column in eskiStil.GridColumnStyles)
            {
                if (column.MappingName != "aciklama")
                {
                    yeniStil.GridColumnStyles.Add(column);
                }
            }
            // Clearing before adding leaves the new style as the only one, so the grid uses it for
            // this table.
            grd.TableStyles.Clear();
            grd.TableStyles.Add(yeniStil);
        }
    }
}
