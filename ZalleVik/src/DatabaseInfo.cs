/*
 * Holds one database's connection details and keeps them in step with a connection string in both
 * directions. The five-argument constructor builds the string from the parts with
 * SqlConnectionStringBuilder. Assigning ConnectionString instead parses host, user, password and
 * catalog back out of it. Setting the individual properties afterwards changes neither side. text
 * carries the entry name from the configuration file.
 */
using System;
using System.Data.SqlClient;

namespace ZalleVik
{
    class DatabaseInfo
    {
        private string databaseName;
        private databasetype databaseType;
        private string host;
        private short port;
        private string userid;
        private string password;
        private string dataCatalog;
        /// <summary>
        /// Written only by the ConnectionString setter and the five-argument constructor; the other
        /// setters leave it as it was.
        /// </summary>
        private string connectionString;

        public string DataBaseName
        {
            get { return this.databaseName; }
            set { this.databaseName = value; }
        }
        internal databasetype DatabaseType
        {
            get { return this.databaseType; }
            set { this.databaseType = value; }
        }
        public string Host
        {
            get { return this.host; }
            set { this.host = value; }
        }
        public short Port
        {
            get { return this.port; }
            set { this.port = value; }
        }
        public string Userid
        {
            get { return userid; }
            set { this.userid = value; }
        }
        public string Password
        {
            get { return password; }
            set { this.password = value; }
        }
        public string DataCatalog
        {
            get { return dataCatalog; }
            set { dataCatalog = value; }
        }
        public string ConnectionString
        {
            get { return connectionString; }
            // Parsing runs on every assignment, so any key absent from the new string keeps its
            // previous value.
            set { this.connectionString = value; ConnectionStringtoDetail(); }
        }
        /// <summary>
        /// Name of the connection-string entry this object was read from; ListedenDataBul matches
        /// on it.
        /// </summary>
        internal string text = "";

        #region Enums
        public enum databasetype
        {
            MsSQL,
            Firebird,
            MySQL
        }
        #endregion

        /// <summary>
        /// Defaults to MsSQL and builds no connection string.
        /// </summary>
        public DatabaseInfo()
        {
            this.databaseType = databasetype.MsSQL;
        }
        public DatabaseInfo(databasetype tip)
        { this.databaseType = tip; }

        public DatabaseInfo(databasetype DBType, string HostName, string UserId, string PassWord, string DataCatalog)
        {
            databaseType = DBType;
            host = HostName;
            userid = UserId;
            password = PassWord;
            dataCatalog = DataCatalog;
            connectionString = ConnectionStringCreate();
        }

        /// <summary>
        /// Only MsSQL gets a string, using a SQL login with pooling and multiple active result sets
        /// turned off. Firebird and MySQL yield an empty string, and Port is not included.
        /// </summary>
        private string ConnectionStringCreate()
        {
            if (databaseType == databasetype.MsSQL)
            {
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
                sb.DataSource = Host;
                sb.IntegratedSecurity = false;
                sb.UserID = userid;
                sb.Password = password;
                sb.InitialCatalog = dataCatalog;
                sb.Pooling = false;
                sb.MultipleActiveResultSets = false;
                return sb.ConnectionString;
            }
            else
            {
                return "";
            }
        }
        private void ConnectionStringtoDetail()
        {
            if (connectionString != null && connectionString != "")
            {
                string[] parcalar = connectionString.Split(';');
                if (parcalar.Length > 0)
                {
                    foreach (string item in parcalar)
                    {
                        int index = item.IndexOf("=") + 1;
                        if (item.TrimStart().ToUpper(new System.Globalization.CultureInfo("en-US", false)).StartsWith("DATA SOURCE"))
                        { host = item.Substring(index, item.Length - index); }
                        if (item.TrimStart().ToUpper(new System.Globalization.CultureInfo("en-US", false)).StartsWith("USER ID"))
                        { userid = item.Substring(index, item.Length - index); }
                        if (item.TrimStart().ToUpper(new System.Globalization.CultureInfo("en-US", false)).StartsWith("PASSWORD"))
                        { password = item.Substring(index, item.Length - index); }
                        if (item.TrimStart().ToUpper(new System.Globalization.CultureInfo("en-US", false)).StartsWith("INITIAL CATALOG"))
                        { dataCatalog = item.Substring(index, item.Length - index); }
                    }
                }
            }
        }



    }
}
