/*
 * Stand-in for Microsoft SQL Server (the ERP's database server): one client connection. Answers
 * PRELOGIN (encryption not supported), checks the LOGIN7 login against the server's own settings,
 * then runs SQL batches, RPC calls (sp_executesql with typed parameters) and transaction
 * requests on the chosen catalog, replying with result sets, row counts and errors as SQL Server
 * does.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace ErpServer
{
    class Oturum
    {
        readonly TcpClient istemci;
        readonly Motor motor;
        readonly TdsBaglanti tds;
        readonly Baglam baglam;
        string girisKatalogu = "master";
        bool girisYapildi;

        public Oturum(TcpClient istemci, Motor motor)
        {
            this.istemci = istemci;
            this.motor = motor;
            tds = new TdsBaglanti(istemci.GetStream());
            baglam = new Baglam(motor);
        }

        public void Calis()
        {
            try
            {
                while (true)
                {
                    byte[] veri;
                    byte durum;
                    byte tip = tds.MesajOku(out veri, out durum);
                    // Nothing but pre-login and login before a successful login.
                    if (!girisYapildi && tip != TdsPaket.PreLogin && tip != TdsPaket.Login7)
                        return;
                    if ((durum & (TdsPaket.ResetConnection | TdsPaket.ResetConnectionSkipTran)) != 0)
                        baglam.Sifirla(girisKatalogu);
                    switch (tip)
                    {
                        case TdsPaket.PreLogin: PreLogin(); break;
                        case TdsPaket.Login7:
                            if (!Login(veri))
                                return;
                            break;
                        case TdsPaket.SqlBatch: Batch(veri); break;
                        case TdsPaket.Rpc: Rpc(veri); break;
                        case TdsPaket.Tm: Islem(veri); break;
                        // Any other message type ends the connection, an attention (cancel)
                        // request included; SQL Server instead stops the running request and
                        // answers with a DONE that acknowledges it.
                        default:
                            return;
                    }
                }
            }
            catch (EndOfStreamException) { }
            catch (IOException) { }
            catch (Exception e)
            {
                Console.Error.WriteLine("ErpServer: " + e);
            }
            finally
            {
                baglam.Kapat();
                istemci.Close();
            }
        }

        void PreLogin()
        {
            // Options VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS, terminator.
            byte[][] degerler =
            {
                new byte[] { 12, 0, 0x0F, 0xA0, 0, 0 },
                new byte[] { 2 },
                new byte[] { 0 },
                new byte[] { 0, 0, 0, 0 },
                new byte[] { 0 },
            };
            TokenYazici t = new TokenYazici();
            int yer = degerler.Length * 5 + 1;
            for (int i = 0; i < degerler.Length; i++)
            {
                t.Byte((byte)i);
                t.Byte((byte)(yer >> 8)); t.Byte((byte)yer);
                t.Byte((byte)(degerler[i].Length >> 8)); t.Byte((byte)degerler[i].Length);
                yer += degerler[i].Length;
            }
            t.Byte(0xFF);
            foreach (byte[] d in degerler)
                t.Bytes(d);
            tds.MesajYaz(TdsPaket.Yanit, t.Bayt());
        }

        static string Alan(byte[] veri, int konum)
        {
            int yer = BitConverter.ToUInt16(veri, konum);
            int boy = BitConverter.ToUInt16(veri, konum + 2);
            return Encoding.Unicode.GetString(veri, yer, boy * 2);
        }

        bool Login(byte[] veri)
        {
            int paket = BitConverter.ToInt32(veri, 8);
            string kullanici = Alan(veri, 40);
            int pYer = BitConverter.ToUInt16(veri, 44);
            int pBoy = BitConverter.ToUInt16(veri, 46) * 2;
            byte[] p = new byte[pBoy];
            for (int i = 0; i < pBoy; i++)
            {
                byte b = (byte)(veri[pYer + i] ^ 0xA5);
                p[i] = (byte)((b << 4) | (b >> 4));
            }
            string parola = Encoding.Unicode.GetString(p);
            string katalog = Alan(veri, 68);
            // An empty database name falls back to master here, while SQL Server opens the login's
            // default database.
            if (katalog == "")
                katalog = "master";

            TokenYazici t = new TokenYazici();
            // Only the SQL login name and password from the packet are compared; integrated
            // Windows authentication, which SQL Server also accepts, is not handled.
            if (kullanici != motor.Kullanici || parola != motor.Parola)
            {
                t.Mesaj(true, 18456, 14, "Login failed for user '" + kullanici + "'.", Motor.SunucuAdi, "");
                t.Bitti(TokenYazici.Done, TokenYazici.DoneError, 0, 0);
                tds.MesajYaz(TdsPaket.Yanit, t.Bayt());
                return false;
            }
            string gercek = motor.KatalogBul(katalog);
            if (gercek == null)
            {
                t.Mesaj(true, 4060, 11, "Cannot open database \"" + katalog + "\" requested by the login. The login failed.", Motor.SunucuAdi, "");
                t.Mesaj(true, 18456, 14, "Login failed for user '" + kullanici + "'.", Motor.SunucuAdi, "");
                t.Bitti(TokenYazici.Done, TokenYazici.DoneError, 0, 0);
                tds.MesajYaz(TdsPaket.Yanit, t.Bayt());
                return false;
            }
            girisKatalogu = gercek;
            girisYapildi = true;
            baglam.Sifirla(gercek);
            if (paket >= 512 && paket <= 32767)
                tds.PaketBoyu = paket;
            t.EnvChangeMetin(1, gercek, "master");
            t.Mesaj(false, 5701, 0, "Changed database context to '" + gercek + "'.", Motor.SunucuAdi, "");
            t.EnvChangeHarmanlama();
            t.LoginAck("Microsoft SQL Server");
            t.EnvChangeMetin(4, tds.PaketBoyu.ToString(), "4096");
            t.Bitti(TokenYazici.Done, 0, 0, 0);
            tds.MesajYaz(TdsPaket.Yanit, t.Bayt());
            return true;
        }

        void Batch(byte[] veri)
        {
            TdsOkuyucu r = new TdsOkuyucu(veri, 0);
            r.TumBasliklariAtla();
            string sql = Encoding.Unicode.GetString(veri, r.Yer, veri.Length - r.Yer);
            List<Sonuc> sonuclar = motor.Calistir(baglam, sql, new List<Parametre>());
            TokenYazici t = new TokenYazici();
            Yaz(t, sonuclar, TokenYazici.Done);
            tds.MesajYaz(TdsPaket.Yanit, t.Bayt());
        }

        void Rpc(byte[] veri)
        {
            TdsOkuyucu r = new TdsOkuyucu(veri, 0);
            r.TumBasliklariAtla();
            TokenYazici t = new TokenYazici();
            while (!r.Bitti)
            {
                List<Sonuc> sonuclar;
                try
                {
                    string ad;
                    int boy = r.UShort();
                    if (boy == 0xFFFF)
                    {
                        // Only procedure id 10 (sp_executesql) is recognised; SQL Server also
                        // serves the other well-known ids such as sp_prepare and sp_execute, which
                        // here end in error 2812 with an empty name.
                        ad = r.UShort() == 10 ? "sp_executesql" : "";
                    }
                    else
                        ad = r.Unicode(boy);
                    r.UShort();
                    List<Parametre> prm = new List<Parametre>();
                    while (!r.Bitti)
                    {
                        byte ayirac = r.Byte();
                        if (ayirac == 0x80 || ayirac == 0xFF)
                            break;
                        r.Yer--;
                        prm.Add(Parametre.Oku(r));
                    }
                    // Any procedure called by name other than sp_executesql fails with 2812,
                    // whereas SQL Server runs any stored procedure that exists.
                    if (!ad.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                        throw new SqlHatasi(2812, "Could not find stored procedure '" + ad + "'.");
                    string sql = prm.Count > 0 ? Convert.ToString(prm[0].Deger) : "";
                    // The second argument, the parameter declaration list, is skipped, so names
                    // and types are not checked against it as SQL Server does.
                    sonuclar = motor.Calistir(baglam, sql, prm.Count > 2 ? prm.GetRange(2, prm.Count - 2) : new List<Parametre>());
                }
                catch (SqlHatasi h)
                {
                    sonuclar = new List<Sonuc> { new Sonuc { Hata = h } };
                    r.Yer = veri.Length;
                }
                bool hata = Yaz(t, sonuclar, TokenYazici.DoneInProc);
                if (!hata)
                    t.ReturnStatus(0);
                t.Bitti(TokenYazici.DoneProc, (hata ? TokenYazici.DoneError : 0) | (r.Bitti ? 0 : TokenYazici.DoneMore), 0xE0, 0);
            }
            tds.MesajYaz(TdsPaket.Yanit, t.Bayt());
        }

        /// Transaction manager request: begin, commit or rollback on this connection.
        void Islem(byte[] veri)
        {
            TdsOkuyucu r = new TdsOkuyucu(veri, 0);
            r.TumBasliklariAtla();
            int istek = r.UShort();
            TokenYazici t = new TokenYazici();
            try
            {
                // Any other request type, such as a save point, gets a bare DONE and changes
                // nothing, whereas SQL Server carries it out.
                if (istek == 5)
                {
                    baglam.IslemBaslat();
                    t.EnvChangeIslem(8, baglam.IslemNo, 0);
                }
                else if (istek == 7 || istek == 8)
                {
                    long eski = baglam.IslemNo;
                    baglam.IslemBitir(istek == 7);
                    t.EnvChangeIslem((byte)(istek == 7 ? 9 : 10), 0, eski);
                }
                t.Bitti(TokenYazici.Done, 0, 0, 0);
            }
            catch (Exception e)
            {
                t.Mesaj(true, 3902, 16, e.Message, Motor.SunucuAdi, "");
                t.Bitti(TokenYazici.Done, TokenYazici.DoneError, 0, 0);
            }
            tds.MesajYaz(TdsPaket.Yanit, t.Bayt());
        }

        /// Writes each statement's tokens; every DONE but the last carries DONE_MORE. Returns
        /// true when a statement failed.
        bool Yaz(TokenYazici t, List<Sonuc> sonuclar, byte doneToken)
        {
            bool hata = false;
            for (int i = 0; i < sonuclar.Count; i++)
            {
                Sonuc s = sonuclar[i];
                int more = (i < sonuclar.Count - 1 || doneToken != TokenYazici.Done) ? TokenYazici.DoneMore : 0;
                if (s.Hata != null)
                {
                    hata = true;
                    t.Mesaj(true, s.Hata.Numara, 16, s.Hata.Message, Motor.SunucuAdi, s.Hata.Prosedur ?? "");
                    t.Bitti(doneToken, more | TokenYazici.DoneError, s.Komut, 0);
                    continue;
                }
                if (s.Kume != null)
                {
                    t.KolonBilgisi(s.Kume.Kolonlar);
                    foreach (object[] satir in s.Kume.Satirlar)
                        t.Satir(s.Kume.Kolonlar, satir);
                    t.Bitti(doneToken, more | TokenYazici.DoneCount, 0xC1, s.Kume.Satirlar.Count);
                }
                else if (s.Etkilenen >= 0)
                    t.Bitti(doneToken, more | TokenYazici.DoneCount, s.Komut, s.Etkilenen);
                else
                    t.Bitti(doneToken, more, s.Komut, 0);
            }
            if (sonuclar.Count == 0 && doneToken == TokenYazici.Done)
                t.Bitti(doneToken, 0, 0, 0);
            return hata;
        }
    }
}
