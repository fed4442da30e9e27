// xunit fixture for the ERP SQL Server stand-in (stubs/ErpServer): starts the built ErpServer.exe
// under mono on a free loopback port with a fresh data folder (schema and demo data of erp.sql),
// and kills it on Dispose. Host/User/Password/Catalog are what a program's settings take; Sql and
// Scalar check through System.Data.SqlClient what reached the server.
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;

public sealed class ErpFixture : IDisposable
{
    readonly Process server;
    readonly string dataFolder;

    public string Host { get; private set; }
    public string User { get; private set; }
    public string Password { get; private set; }
    public string Catalog { get { return "ERP12"; } }

    public ErpFixture()
    {
        string exe = ServerExe();
        var settings = XDocument.Load(exe + ".config").Descendants("add").ToDictionary(a => (string)a.Attribute("key"), a => (string)a.Attribute("value"));
        User = settings["User"];
        Password = settings["Password"];
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Host = "127.0.0.1," + port;
        dataFolder = Path.Combine(Path.GetTempPath(), "ErpServer-" + Guid.NewGuid().ToString("N"));
        server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + dataFolder + "\"")
        {
            UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true,
        });
        string line = server.StandardOutput.ReadLine();
        if (line == null || !line.StartsWith("ErpServer listening"))
        {
            string error = server.StandardError.ReadToEnd();
            Dispose();
            throw new InvalidOperationException("ErpServer did not start: " + line + " " + error);
        }
        // Drain what the server still writes so that it never blocks on a full pipe.
        new Thread(() => server.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
        new Thread(() => server.StandardError.ReadToEnd()) { IsBackground = true }.Start();
    }

    /// The built server beside the tests' build: <repo>/stubs/ErpServer/bin/<configuration>/net48.
    static string ServerExe()
    {
        DirectoryInfo output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        string configuration = output.Parent.Name;
        for (DirectoryInfo d = output; d != null; d = d.Parent)
        {
            string exe = Path.Combine(d.FullName, "stubs", "ErpServer", "bin", configuration, output.Name, "ErpServer.exe");
            if (File.Exists(exe))
                return exe;
        }
        throw new FileNotFoundException("ErpServer.exe is not built (stubs/ErpServer)");
    }

    string ConnectionString
    {
        get { return "Data Source=" + Host + ";Initial Catalog=" + Catalog + ";User ID=" + User + ";Password=" + Password + ";Pooling=false"; }
    }

    public void Sql(string sql)
    {
        using (var c = new SqlConnection(ConnectionString))
        {
            c.Open();
            new SqlCommand(sql, c).ExecuteNonQuery();
        }
    }

    public object Scalar(string sql)
    {
        using (var c = new SqlConnection(ConnectionString))
        {
            c.Open();
            return new SqlCommand(sql, c).ExecuteScalar();
        }
    }

    public void Dispose()
    {
        try
        {
            if (!server.HasExited)
            {
                server.Kill();
                server.WaitForExit(5000);
            }
        }
        catch (InvalidOperationException) { }
        for (int i = 0; i < 10 && Directory.Exists(dataFolder); i++)
        {
            try { Directory.Delete(dataFolder, true); }
            catch (IOException) { Thread.Sleep(100); }
        }
    }
}
