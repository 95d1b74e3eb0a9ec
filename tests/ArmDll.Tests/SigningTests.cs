/*
 * Verifies the detached CMS signatures that DigitalFingerprintingManager.SignMsg produces. The
 * first test signs with two certificates and checks both signer entries against the document with
 * SignedCms. The second test checks the result text of CertificateCheckResultForm.check before and
 * after the signer's certificate is added to the current user's trusted root store, and again for
 * a different document.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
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

            // One signature covers the document for both certificates, so it must carry two signer
            // entries.
            byte[] signature = DigitalFingerprintingManager.SignMsg(document, new[] { sender, recipient });

            Assert.Equal("Сидоров Сидор", DigitalFingerprintingManager.получитьИмяИзПодписи(sender));
            Assert.Equal("Эксперт", DigitalFingerprintingManager.получитьДолжностьИзПодписи(recipient));
            // With the detached flag the document is supplied separately. CheckSignature(true)
            // checks the signatures alone, without building certificate chains.
            SignedCms cms = new SignedCms(new ContentInfo(document), true);
            cms.Decode(signature);
            cms.CheckSignature(true);
            Assert.Equal(2, cms.SignerInfos.Count);
            SignedCms forged = new SignedCms(new ContentInfo(Encoding.UTF8.GetBytes("Другой текст")), true);
            forged.Decode(signature);
            // The same signature checked against other content must fail with a cryptographic
            // exception.
            Assert.ThrowsAny<CryptographicException>(() => forged.CheckSignature(true));
        }

        [Fact]
        public void EditionSignatureIsValidOnlyByATrustedCertificateAndForItsDocument()
        {
            var signer = TestCertificates.Make("Орлов Олег", "Глава");
            byte[] document = Encoding.UTF8.GetBytes("Редакция");
            var form = new ArmPanel.Forms.CertificateCheckResultForm { File = document, Signature = DigitalFingerprintingManager.SignMsg(document, new[] { signer }) };

            // While the signer's certificate is not trusted, check reports the mismatch text even
            // though the document is the signed one.
            Assert.StartsWith("Подпись не соответствует документу", form.check());
            // The certificate is added to the current user's Root store, so from here check
            // accepts the signature and lists the signer.
            X509Store trusted = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            trusted.Open(OpenFlags.ReadWrite);
            trusted.Add(new X509Certificate2(signer.RawData));
            trusted.Close();
            Assert.Equal("Подпись верна. Подписали:\nОрлов Олег", form.check());
            form.File = Encoding.UTF8.GetBytes("Другой текст");
            // A different document is rejected again even though the signer is now trusted.
            Assert.StartsWith("Подпись не соответствует документу", form.check());
        }
    }
}
