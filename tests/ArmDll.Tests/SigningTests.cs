using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Text;
using ArmDll.Services.DigitalFingerprinting;
using Xunit;

namespace ArmDll.Tests
{
    public class SigningTests
    {
        [Fact]
        public void SignatureOfBothCertificatesChecksOutAgainstTheDocumentOnly()
        {
            var sender = TestCertificates.Make("Сидоров Сидор", "Начальник отдела");
            var recipient = TestCertificates.Make("Кузнецов Кузьма", "Эксперт");
            byte[] document = Encoding.UTF8.GetBytes("Акт приема-передачи");

            byte[] signature = DigitalFingerprintingManager.SignMsg(document, new[] { sender, recipient });

            Assert.Equal("Сидоров Сидор", DigitalFingerprintingManager.получитьИмяИзПодписи(sender));
            Assert.Equal("Эксперт", DigitalFingerprintingManager.получитьДолжностьИзПодписи(recipient));
            SignedCms cms = new SignedCms(new ContentInfo(document), true);
            cms.Decode(signature);
            cms.CheckSignature(true);
            Assert.Equal(2, cms.SignerInfos.Count);
            SignedCms forged = new SignedCms(new ContentInfo(Encoding.UTF8.GetBytes("Другой текст")), true);
            forged.Decode(signature);
            Assert.ThrowsAny<CryptographicException>(() => forged.CheckSignature(true));
        }
    }
}
