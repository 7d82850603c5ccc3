using System.IO;

namespace Validator.Properties
{
    /// <summary>
    /// The certificates MutualSSLAuthentication uses, embedded from this folder (see Validator.csproj).
    /// Both are generated placeholders, not the product's certificates (README): RegimeClientSSLKey.p12
    /// is a client certificate and key (PKCS#12, password "&lt;CLIENT_CERT_PASSWORD&gt;"), RegimeCA.cer
    /// the CA certificate (DER) that signed it and that the server's chain must end at.
    /// </summary>
    internal class Resources
    {
        internal static byte[] RegimeClientSSLKey
        {
            get { return Read("RegimeClientSSLKey.p12"); }
        }

        internal static byte[] RegimeCA
        {
            get { return Read("RegimeCA.cer"); }
        }

        private static byte[] Read(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("Validator.Properties." + name))
            using (MemoryStream bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }
    }
}
