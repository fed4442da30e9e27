/*
 * Shared state of the program, all static: the Input, Output and Log folders and the file paths
 * that Program.cs sets at start, the database chosen in the main window (aktifDB), the server
 * address the handheld is told to use (WfServerName, kept per database in the one-line file
 * wfInfo) and the daily HTML log that logEkle appends to.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ZalleVik
{
    static class Genel
    {
        internal static string pathIn;
        internal static string pathOut;
        internal static string pathLog;
        internal static string PathApp;
        /// <summary>
        /// Data file built for the handheld; vtCE creates and fills it.
        /// </summary>
        internal static string CEDataFile;
        /// <summary>
        /// Sunucu.Xml written for the handheld when its server settings are sent.
        /// </summary>
        internal static string CEWifiFile;
        internal static string logFile;
        /// <summary>
        /// Server address for the handheld; empty until NYeniData fills it from wfInfo or from the
        /// chosen database's host.
        /// </summary>
        internal static string WfServerName = "";
        /// <summary>
        /// One-line file holding WfServerName for the chosen database; the main window sets it
        /// with the choice.
        /// </summary>
        internal static string wfInfo;
        internal static DatabaseInfo aktifDB;

        /// <summary>
        /// Creates the Input, Output and Log folders when they are missing.
        /// </summary>
        public static void klasorOlustur()
        {
            if (!Directory.Exists(pathIn)) Directory.CreateDirectory(pathIn);
            if (!Directory.Exists(pathOut)) Directory.CreateDirectory(pathOut);
            if (!Directory.Exists(pathLog)) Directory.CreateDirectory(pathLog);
        }

        /// <summary>
        /// Appends one entry with the date, time and text to logFile; a new file starts with the
        /// charset line so the browser shows the Turkish letters.
        /// </summary>
        public static void logEkle(string LogMetin)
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
                string kayit = "<p><b>Tarih :" + DateTime.Now.Date.ToString("yy-MM-dd ddd") + ", Saat:" + DateTime.Now.ToString("HH:mm:ss") + "</b><br>";
                kayit = kayit + "Açıklama :" + LogMetin + "<br><p>";
                writer.WriteLine(kayit);
                writer.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Log Yazılamadı\r\n" + ex.Message);
            }
        }
    }
}
