using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using DRADEVIO.OpenAPISDK.Common.Logging;
using DRADEVIO.OpenAPISDK.Common.SdkException;

namespace DRADEVIO.OpenAPISDK.BaseLayer.DevRequest
{
    /// <summary>
    /// Server certificate helpers for the device-request server over HTTPS.
    /// </summary>
    internal static class SSLCertificateUtility
    {
        /// <summary>
        /// Whether the file is PEM text holding a certificate (else it is taken for PKCS#12)
        /// </summary>
        /// <param name="certificateFile">Certificate file</param>
        public static bool IsPemFile(string certificateFile)
        {
            // Checks the file content, not its extension. A missing file gives false, so the
            // PKCS#12 load that follows reports it.
            return File.Exists(certificateFile) && File.ReadAllText(certificateFile).Contains("-----BEGIN CERTIFICATE-----");
        }

        /// <summary>
        /// Reads the unencrypted RSA or EC private key of a PEM file
        /// </summary>
        /// <param name="pemFile">PEM file holding the key (and the certificate)</param>
        /// <param name="log">Log output class object</param>
        public static AsymmetricAlgorithm GeneratePrivateKey(string pemFile, LoggingAbstract log)
        {
            string pem = File.ReadAllText(pemFile);
            // Tries RSA, then ECDsa. ImportFromPem throws when the text has no unencrypted key of
            // that type; that key object is disposed and the next type is tried. If neither type
            // loads, SdkException is thrown.
            foreach (Func<AsymmetricAlgorithm> create in new Func<AsymmetricAlgorithm>[] { RSA.Create, ECDsa.Create })
            {
                AsymmetricAlgorithm key = create();
                try
                {
                    key.ImportFromPem(pem);
                    return key;
                }
                catch (Exception e) when (e is ArgumentException || e is CryptographicException)
                {
                    key.Dispose();
                }
            }
            if (log != null)
            {
                log.Fatal(null, "SSLCertificateUtility.GeneratePrivateKey() no unencrypted RSA or EC private key in " + pemFile);
            }
            throw new SdkException("SSLCertificateUtility.GeneratePrivateKey() no unencrypted RSA or EC private key in " + pemFile);
        }

        /// <summary>
        /// The certificate with its private key attached (the supported replacement of setting X509Certificate2.PrivateKey)
        /// </summary>
        /// <param name="certificate">Certificate</param>
        /// <param name="privateKey">RSA or ECDsa key of the certificate</param>
        public static X509Certificate2 AttachPrivateKey(X509Certificate2 certificate, AsymmetricAlgorithm privateKey)
        {
            // CopyWithPrivateKey returns a new certificate; the one passed in stays without a key.
            X509Certificate2 withKey = privateKey is ECDsa ecdsa ? certificate.CopyWithPrivateKey(ecdsa) : certificate.CopyWithPrivateKey((RSA)privateKey);
            // Windows TLS cannot serve with an ephemeral key: a PKCS#12 round trip gives it a stored one
            return OperatingSystem.IsWindows() ? X509CertificateLoader.LoadPkcs12(withKey.Export(X509ContentType.Pkcs12), null) : withKey;
        }
    }
}
