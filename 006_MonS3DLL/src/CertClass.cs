/*
 * Checks or loads an X.509 certificate, taken either from a password-protected file or by serial
 * number from the current user's personal store. Validate reports the outcome as a
 * CertClassValidateResult, while CreateCert returns the certificate itself or null.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace MonS3DLL
{
    class CertClass
    {
        public static CertClassValidateResult Validate(bool CertIsFile, string CertFileOrSN, string CertFilePass)
        {
            X509Certificate2 Cert;

            try
            {
                if (CertIsFile)
                {
                    if (!File.Exists(CertFileOrSN))
                    {
                        return CertClassValidateResult.NotFound;
                    }

                    Cert = new X509Certificate2(CertFileOrSN, CertFilePass);
                }
                else
                {
                    // The parameterless store is the current user's personal store. The last Find
                    // argument keeps only certificates that pass validation, so in this branch one
                    // outside its validity period is reported as NotFound. The first match is
                    // used.
                    var Store = new X509Store();
                    Store.Open(OpenFlags.ReadOnly);
                    var Certs = Store.Certificates.Find(X509FindType.FindBySerialNumber, CertFileOrSN, true);

                    if (Certs.Count == 0)
                    {
                        return CertClassValidateResult.NotFound;
                    }

                    Cert = Certs[0];
                    Store.Close();
                }

                // NotBefore and NotAfter are in local time, so they are compared with
                // DateTime.Now.
                if (DateTime.Now < Cert.NotBefore)
                {
                    return CertClassValidateResult.TooSoon;
                }

                if (DateTime.Now > Cert.NotAfter)
                {
                    return CertClassValidateResult.Expired;
                }

                return CertClassValidateResult.OK;
            }
            catch
            {
                // Any exception, such as an unreadable file or a wrong password, becomes
                // OtherError.
                return CertClassValidateResult.OtherError;
            }
        }

        /// <summary>
        /// Loads the certificate the same way as Validate, but without the time check or exception
        /// handling. A missing file or no store match gives null, and load errors reach the caller.
        /// </summary>
        public static X509Certificate2 CreateCert(bool CertIsFile, string CertFileOrSN, string CertFilePass)
        {
            X509Certificate2 Cert;

            if (CertIsFile)
            {
                if (!File.Exists(CertFileOrSN))
                {
                    return null;
                }

                Cert = new X509Certificate2(CertFileOrSN, CertFilePass);
            }
            else
            {
                var Store = new X509Store();
                Store.Open(OpenFlags.ReadOnly);
                var Certs = Store.Certificates.Find(X509FindType.FindBySerialNumber, CertFileOrSN, true);

                if (Certs.Count == 0)
                {
                    Cert = null;
                }
                else
                {
                    Cert = Certs[0];
                }

                Store.Close();
            }

            return Cert;
        }
    }
}
