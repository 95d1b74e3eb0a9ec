using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace ArmDll.Services.DigitalFingerprinting
{
    /// <summary>
    /// Электронная подпись документов сертификатами пользователей
    /// </summary>
    public static class DigitalFingerprintingManager
    {
        /// <summary>
        /// Имя владельца сертификата (CN)
        /// </summary>
        public static string получитьИмяИзПодписи(X509Certificate2 certificate)
        {
            return certificate.GetNameInfo(X509NameType.SimpleName, false);
        }

        /// <summary>
        /// Должность владельца сертификата (T), пустая строка, если не указана
        /// </summary>
        public static string получитьДолжностьИзПодписи(X509Certificate2 certificate)
        {
            // UseNewLines puts each RDN on its own line, and Trim also strips a trailing '\r'.
            // Only the first T= field is returned, as decoded.
            foreach (string part in certificate.SubjectName.Decode(X500DistinguishedNameFlags.UseNewLines).Split('\n'))
            {
                string field = part.Trim();
                if (field.StartsWith("T=")) return field.Substring(2);
            }
            return "";
        }

        /// <summary>
        /// Отсоединенная подпись CMS данных каждым из сертификатов
        /// </summary>
        public static byte[] SignMsg(byte[] data, X509Certificate2[] certificates)
        {
            // Detached: the encoded result holds only signatures, not data. Verifying it needs the
            // original bytes. Each certificate adds one signer and must have a private key.
            SignedCms signedCms = new SignedCms(new ContentInfo(data), true);
            foreach (X509Certificate2 certificate in certificates)
            {
                signedCms.ComputeSignature(new CmsSigner(certificate));
            }
            return signedCms.Encode();
        }
    }
}
