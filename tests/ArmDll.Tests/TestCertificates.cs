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
        /// <summary>
        /// The certificate with its key put into the current user's store My, with mono's certmgr
        /// </summary>
        public static void Store(string name, string title)
        {
            // mono reads no key back from its store for some keys ("Incomplete private key - missing CRT.", README):
            // such a certificate, which the program's signing refuses, is removed and made again
            for (int attempt = 1; ; attempt++)
            {
                // Each attempt makes a new key pair, because retrying with the same key would fail
                // the same way.
                string pfx = Pfx(name, title);
                Run("certmgr", "-add -c -p test My \"" + pfx + "\"");
                // The certificate and its private key come from the same pfx file with the same
                // password.
                Run("certmgr", "-importKey -c -p test My \"" + pfx + "\"");
                X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);
                // Found by the thumbprint of the pfx file, so the store's own copy is the one
                // probed.
                X509Certificate2 stored = store.Certificates.Find(X509FindType.FindByThumbprint, new X509Certificate2(pfx, "test").Thumbprint, false)[0];
                try
                {
                    // Signing one byte shows whether the key read back from the store can be used
                    // for signing.
                    ArmDll.Services.DigitalFingerprinting.DigitalFingerprintingManager.SignMsg(new byte[] { 1 }, new[] { stored });
                    return;
                }
                catch (System.Exception) when (attempt < 5)
                {
                    // Only the first four failures are retried. After the fifth, the exception
                    // leaves Store.
                    store.Remove(stored);
                }
                finally
                {
                    // Also runs on return, so the store is closed on every path.
                    store.Close();
                }
            }
        }

        public static X509Certificate2 Make(string name, string title)
        {
            // Exportable, so the key can be used and copied once loaded.
            return new X509Certificate2(Pfx(name, title), "test", X509KeyStorageFlags.Exportable);
        }

        private static string Pfx(string name, string title)
        {
            // A new random folder on each call, so the fixed file names of two calls never
            // collide. The files are not deleted.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string key = Path.Combine(dir, "key.pem"), cert = Path.Combine(dir, "cert.pem"), pfx = Path.Combine(dir, "cert.pfx");
            // The key is written unencrypted (-nodes). -utf8 keeps the Cyrillic subject intact,
            // and the title attribute is where the signer's post is read from.
            Run("openssl", "req -x509 -newkey rsa:2048 -nodes -utf8 -days 30 -keyout \"" + key + "\" -out \"" + cert + "\" -subj \"/CN=" + name + "/title=" + title + "\"");
            Run("openssl", "pkcs12 -export -legacy -in \"" + cert + "\" -inkey \"" + key + "\" -out \"" + pfx + "\" -passout pass:test");
            return pfx;
        }

        private static void Run(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                // Standard output is drained before waiting, so a full pipe cannot stall the child
                // process.
                process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // A nonzero exit code throws, with the command line and its error output in the
                // message.
                if (process.ExitCode != 0) throw new System.Exception(program + " " + arguments + ": " + error);
            }
        }
    }
}
