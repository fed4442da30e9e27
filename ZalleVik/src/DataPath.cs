/*
 * Loads the connection strings from the ERP configuration file into DBListe. DBBul first makes
 * sure a copy of that file sits in the application folder. It then clears the cached configuration
 * and points the AppDomain at the copy, so the following read of
 * ConfigurationManager.ConnectionStrings comes from that file. Each entry becomes a DatabaseInfo
 * whose text is the entry name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ZalleVik
{
    class DataPath
    {
        internal List<DatabaseInfo> DBListe = new List<DatabaseInfo>();

        public void DBBul()
        {
            //Config Dosyası Bul..
            ErpConfigBul();
            ResetConfiguration();
            BindConfiguration("Erp12.exe.config");

            //ConnectionString tag bulunuması..
            DBListe.Clear();
            // This collection also includes entries inherited from machine-level configuration,
            // not only those in the ERP file.
            foreach (ConnectionStringSettings configData in ConfigurationManager.ConnectionStrings)
            {
                DatabaseInfo db = new DatabaseInfo();
                db.text = configData.Name;
                db.ConnectionString = configData.ConnectionString;
                DBListe.Add(db);
            }
        }

        /// <summary>
        /// Copies the file into the application folder only when it is missing there, trying a
        /// folder on drive C before one on drive D, then the folder named by ERP12_KLASOR. The D
        /// folder is checked only when no C copy exists; a failed copy from either is shown.
        /// </summary>
        void ErpConfigBul()
        {
            bool dosyaVar = System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\Erp12.exe.config");
            if (dosyaVar == false)
            {
                dosyaVar = System.IO.File.Exists(@"C:\ERP12\Erp12.exe.config");
                if (dosyaVar == true)
                {
                    try
                    {
                        System.IO.File.Copy(@"C:\ERP12\Erp12.exe.config", AppDomain.CurrentDomain.BaseDirectory + @"\Erp12.exe.config");
                    }
                    catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message); }
                }
                if (dosyaVar == false)
                {
                    dosyaVar = System.IO.File.Exists(@"D:\ERP12\Erp12.exe.config");
                    if (dosyaVar == true)
                    {
                        try
                        {
                            System.IO.File.Copy(@"D:\ERP12\Erp12.exe.config", AppDomain.CurrentDomain.BaseDirectory + @"\Erp12.exe.config");
                        }
                        catch (Exception ex)
                        { System.Windows.Forms.MessageBox.Show(ex.Message); }
                    }

                }
                // A machine without drives C and D names the ERP's folder in ERP12_KLASOR.
                string erpKlasor = Environment.GetEnvironmentVariable("ERP12_KLASOR");
                if (dosyaVar == false && erpKlasor != null && System.IO.File.Exists(Path.Combine(erpKlasor, "Erp12.exe.config")))
                    System.IO.File.Copy(Path.Combine(erpKlasor, "Erp12.exe.config"), AppDomain.CurrentDomain.BaseDirectory + @"\Erp12.exe.config");
            }
        }
        /// <summary>
        /// Deletes the local copy so that the lookup that follows copies a fresh one from the
        /// fallback folders.
        /// </summary>
        public void ErpConfigYenile()
        {
            if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\Erp12.exe.config"))
                System.IO.File.Delete(AppDomain.CurrentDomain.BaseDirectory + @"\Erp12.exe.config");
            ErpConfigBul();
        }
        /// <summary>
        /// Returns the first entry whose name equals DataAd exactly, or null.
        /// </summary>
        public DatabaseInfo ListedenDataBul(string DataAd)
        {
            foreach (DatabaseInfo db in DBListe)
            {
                if (db.text == DataAd)
                    return db;
            }
            return null;
        }

        /// <summary>
        /// Clears ConfigurationManager's private cached state through reflection, so the next
        /// access initializes again and reads whatever APP_CONFIG_FILE then names.
        /// </summary>
        private static void ResetConfiguration()
        {
            // Mono has none of the fields below: it keeps the loaded file in its
            // ClientConfigurationSystem's cfg, and clearing that makes the next access load again.
            object monoSistem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
            if (monoSistem != null) { monoSistem.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(monoSistem, null); return; }
            // Force re-init of static internal vars to null (to bypass Singleton) 
            typeof(ConfigurationManager).GetField("s_initState", BindingFlags.NonPublic | BindingFlags.Static).SetValue(
null, 0);
            typeof(ConfigurationManager).GetField("s_configSystem", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(ConfigurationManager).Assembly
                .GetTypes()
                .Where(x => x.FullName == "System.Configuration.ClientConfigPaths")
                .First()
                .GetField("s_current", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// Keeps the folder of the current configuration file and swaps only the file name, e.g.
        /// folder\App.exe.config becomes folder\Erp12.exe.config.
        /// </summary>
        private static void BindConfiguration(string EXEN= "Erp12.exe.config")
        {
            var setup = AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE");
            string dir = Path.GetDirectoryName(setup.ToString());
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", Path.Combine(dir,EXEN));
            // Mono reads the file name from the domain's own setup, which SetData leaves as it was.
            AppDomainSetup monoKurulum = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(AppDomain.CurrentDomain) as AppDomainSetup;
            if (monoKurulum != null) monoKurulum.ConfigurationFile = Path.Combine(dir, EXEN);
        }
    }


}
