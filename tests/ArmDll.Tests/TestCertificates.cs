using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace ArmDll.Tests
{
    /// <summary>
    /// Self-signed certificates with private keys, made with openssl (legacy PKCS#12, which mono reads).
    /// </summary>
    static class TestCertificates
    {
        public static X509Certificate2 Make(string name, string title)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string key = Path.Combine(dir, "key.pem"), cert = Path.Combine(dir, "cert.pem"), pfx = Path.Combine(dir, "cert.pfx");
            Run("req -x509 -newkey rsa:2048 -nodes -utf8 -days 30 -keyout \"" + key + "\" -out \"" + cert + "\" -subj \"/CN=" + name + "/title=" + title + "\"");
            Run("pkcs12 -export -legacy -in \"" + cert + "\" -inkey \"" + key + "\" -out \"" + pfx + "\" -passout pass:test");
            return new X509Certificate2(pfx, "test", X509KeyStorageFlags.Exportable);
        }

        private static void Run(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("openssl", arguments) { UseShellExecute = false, RedirectStandardError = true };
            using (Process process = Process.Start(start))
            {
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0) throw new System.Exception("openssl " + arguments + ": " + error);
            }
        }
    }
}
