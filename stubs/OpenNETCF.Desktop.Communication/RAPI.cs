// Stands for OpenNETCF.Desktop.Communication.RAPI, the desktop's link (ActiveSync remote API) to a
// Windows CE handheld, with the members ZalleVik's main window calls. Here the handheld is this
// machine: a device path under \Windows\ lies in the folder named by the environment variable
// RAPI_WINDOWS (the handheld program's folder), every other device path is a path of this machine
// with backslashes as separators. The device is connected when that folder exists.
using System;
using System.IO;

namespace OpenNETCF.Desktop.Communication
{
    public class RAPI
    {
        bool connected;

        public bool Connected
        {
            get { return connected; }
        }

        public void Connect()
        {
            string windows = Environment.GetEnvironmentVariable("RAPI_WINDOWS");
            connected = !string.IsNullOrEmpty(windows) && Directory.Exists(windows);
        }

        public void Disconnect()
        {
            connected = false;
        }

        public bool DeviceFileExists(string RemoteFileName)
        {
            return File.Exists(DeviceYolu(RemoteFileName));
        }

        public void CopyFileFromDevice(string LocalFileName, string RemoteFileName, bool Overwrite)
        {
            File.Copy(DeviceYolu(RemoteFileName), LocalFileName, Overwrite);
        }

        public void CopyFileToDevice(string LocalFileName, string RemoteFileName, bool Overwrite)
        {
            File.Copy(LocalFileName, DeviceYolu(RemoteFileName), Overwrite);
        }

        static string DeviceYolu(string RemoteFileName)
        {
            string yol = RemoteFileName.Replace('\\', '/');
            if (yol.StartsWith("/Windows/", StringComparison.OrdinalIgnoreCase))
                return Path.Combine(Environment.GetEnvironmentVariable("RAPI_WINDOWS"), yol.Substring("/Windows/".Length));
            return yol;
        }
    }
}
