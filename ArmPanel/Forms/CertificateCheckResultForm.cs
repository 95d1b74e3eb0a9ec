/*
 * Checks, when the form loads, a detached CMS signature in Signature against the bytes in File. It
 * shows either the simple names of the signers or the reason the check failed.
 */
using System;
using System.Security.Cryptography.Pkcs;

namespace ArmPanel.Forms
{
    /// <summary>
    /// Проверка ЭЦП редакции: подпись (CMS, отсоединенная) против документа, с именами подписавших
    /// </summary>
    public partial class CertificateCheckResultForm : Arm.Form.ArmForm
    {
        public CertificateCheckResultForm()
        {
            InitializeComponent();
            // check runs on Load, so File and Signature must be set before the form is shown.
            Load += (s, e) => lblResult.Text = check();
        }

        public byte[] File { get; set; }
        public byte[] Signature { get; set; }

        internal string check()
        {
            if (Signature == null || Signature.Length == 0) return "Редакция не подписана";
            try
            {
                // Detached mode: the signed content is not inside Signature but is supplied from
                // File.
                SignedCms cms = new SignedCms(new ContentInfo(File), true);
                cms.Decode(Signature);
                // Passing false makes the check cover the signer certificates as well as the
                // signature.
                cms.CheckSignature(false);
                string result = "Подпись верна. Подписали:";
                foreach (SignerInfo signer in cms.SignerInfos)
                {
                    result += "\n" + signer.Certificate.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, false);
                }
                return result;
            }
            catch (Exception ex)
            {
                // Any failure, whether decoding, the signature, a certificate or a null File, is
                // reported with the exception message.
                return "Подпись не соответствует документу: " + ex.Message;
            }
        }
    }
}
