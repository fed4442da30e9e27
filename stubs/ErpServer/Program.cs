/*
 * Stand-in for Microsoft SQL Server (the ERP's database server), run as
 * `mono ErpServer.exe <port> [<data folder>]`: listens on 127.0.0.1:<port> and serves the
 * catalogs of its settings (App.config) from the data folder (default: Data beside the program),
 * made from erp.sql on first start.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ErpServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("Usage: mono ErpServer.exe <port> [<data folder>]");
                return 2;
            }
            string klasor = AppDomain.CurrentDomain.BaseDirectory;
            string veri = args.Length > 1 ? Path.GetFullPath(args[1]) : Path.Combine(klasor, "Data");
            Motor motor = new Motor(veri);
            try
            {
                motor.Hazirla(Path.Combine(klasor, "erp.sql"));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("ErpServer: data could not be prepared: " + e.Message);
                return 1;
            }
            TcpListener dinleyici = new TcpListener(IPAddress.Loopback, port);
            dinleyici.Start();
            Console.WriteLine("ErpServer listening on 127.0.0.1:" + port + " (data: " + veri + ")");
            while (true)
            {
                TcpClient istemci = dinleyici.AcceptTcpClient();
                istemci.NoDelay = true;
                Oturum o = new Oturum(istemci, motor);
                Thread t = new Thread(o.Calis);
                t.IsBackground = true;
                t.Start();
            }
        }
    }
}
