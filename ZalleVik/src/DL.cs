/*
 * The ERP server layer. Every call opens its own System.Data.SqlClient connection from the
 * connection string of the DatabaseInfo it is given (Genel.aktifDB) and closes it again;
 * queryTimeOut is each command's timeout in seconds. Failures are written to the log with the
 * command and never reach the caller: the methods answer false, the default value or an
 * unchanged table instead.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ZalleVik
{
    static class DL
    {
        internal static int queryTimeOut = 30;

        /// <summary>
        /// True when a connection to the server opens; pooling is off, so a pooled connection
        /// never answers for a server that has gone.
        /// </summary>
        public static bool BaglantiTest(DatabaseInfo db)
        {
            try
            {
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(db.ConnectionString);
                sb.Pooling = false;
                using (SqlConnection Conn = new SqlConnection(sb.ConnectionString))
                {
                    Conn.Open();
                    return true;
                }
            }
            catch (Exception Ex)
            {
                Genel.logEkle("Bağlantı [" + db.Host + "] : " + Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// First column of the first row as an int; VDeger when there is no row, the value is
        /// NULL or the command fails.
        /// </summary>
        public static int SQLInt32(string Komut, int VDeger, DatabaseInfo db)
        {
            try
            {
                using (SqlConnection Conn = new SqlConnection(db.ConnectionString))
                using (SqlCommand Cmd = new SqlCommand(Komut, Conn))
                {
                    Cmd.CommandTimeout = queryTimeOut;
                    Conn.Open();
                    object deger = Cmd.ExecuteScalar();
                    if (deger == null || deger == DBNull.Value)
                        return VDeger;
                    return Convert.ToInt32(deger);
                }
            }
            catch (Exception Ex)
            {
                Genel.logEkle(Ex.Message + "<br>Komut : " + Komut);
                return VDeger;
            }
        }

        /// <summary>
        /// Appends the rows of the query to tb; on failure tb is left as it was.
        /// </summary>
        public static void TabloDoldur(ref DataTable tb, string Komut, DatabaseInfo db)
        {
            try
            {
                using (SqlConnection Conn = new SqlConnection(db.ConnectionString))
                using (SqlCommand Cmd = new SqlCommand(Komut, Conn))
                {
                    Cmd.CommandTimeout = queryTimeOut;
                    Conn.Open();
                    SqlDataAdapter DA = new SqlDataAdapter(Cmd);
                    DA.Fill(tb);
                }
            }
            catch (Exception Ex)
            {
                Genel.logEkle(Ex.Message + "<br>Komut : " + Komut);
            }
        }

        /// <summary>
        /// Runs one command; false when it fails.
        /// </summary>
        public static bool SQLCalistir(string Komut, DatabaseInfo db)
        {
            try
            {
                using (SqlConnection Conn = new SqlConnection(db.ConnectionString))
                using (SqlCommand Cmd = new SqlCommand(Komut, Conn))
                {
                    Cmd.CommandTimeout = queryTimeOut;
                    Conn.Open();
                    Cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception Ex)
            {
                Genel.logEkle(Ex.Message + "<br>Komut : " + Komut);
                return false;
            }
        }
    }
}
