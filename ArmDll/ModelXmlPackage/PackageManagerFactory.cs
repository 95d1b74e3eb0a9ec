/*
 * Picks the package manager for the OutPackageVersion setting of the current session, or hands out
 * the PDF manager. Callers only see the abstract PackageXmlManager.
 */
namespace ArmDll.ModelXmlPackage
{
    using System;
    using ArmDll.Session;
    using ArmDll.ModelXmlPackage.v1;
    using ArmDll.ModelXmlPackage.v2;
    using ArmDll.ModelXmlPackage.pdf;

    public class PackageManagerFactory
    {
        public PackageXmlManager CreatePackageManager()
        {
            switch (CurrentSession.programmSettings.OutPackageVersion)
            {
                case 1:
                    return new v1.PackageXmlManager();

                case 2:
                    return new v2.PackageXmlManager();
                default:
                    // Any version other than 1 or 2 throws NotImplementedException.
                    throw new NotImplementedException();
            }
        }

        public PackageXmlManager CreatePdfPackageManager()
        {
            return new PackagePdfManager();
        }
    }
}
