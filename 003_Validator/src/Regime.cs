/*
 * Holds the product server, name, version and a public key in static fields. ReadConfig loads them
 * once from Position.ini in the default UI folder and uses built-in defaults when that fails.
 * ifRDQAServerDescription returns a suffix when a server other than the default is configured.
 */
using System;
using System.Windows.Forms;

namespace Validator
{
    class Regime
    {
        /// <summary>
        /// The path already ends in a backslash, so appending "\\Position.ini" gives a doubled
        /// separator.
        /// </summary>
        private static string m_uiFolder = Application.StartupPath + "\\UI\\Default\\";
        public static string m_productServer = null;
        public static string m_productName;
        public static string m_productVersion;
        public static string m_productHwinfoPublicKey;

        public static void ReadConfig()
        {
            string defaultPublicKey = "-----BEGIN PUBLIC KEY-----MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQCnVPM7pnYLpRfM231xpBb/5jFHWm9gjJqxefxo4Dk5n2qOcwfEvKNRIHXK1gdf/tTyFxg2w6J7XBsVXcf6ZPO3jH1RzteZWbmS8dmVs0S7VEkmpQBB2vgtSCpxt4Q4K0Hi0Spuo8c6UKucskvFwcApx6NNB9tAxMRwcvzOp1p4lwIDAQAB-----END PUBLIC KEY-----";
            // This null check makes later calls do nothing once the server has been set.
            if (m_productServer == null)
            {
                try
                {
                    KWorld.GetIniFile References = new KWorld.GetIniFile(m_uiFolder + "\\Position.ini");
                    if (References != null)
                    {
                        m_productServer = References.GetStrValue("Validator", "productServer", "productreg.example");
                        m_productName = References.GetStrValue("Validator", "productName", "viewsyncshare");
                        m_productVersion = References.GetStrValue("Validator", "productVersion", "syvomex_1");
                        m_productHwinfoPublicKey = References.GetStrValue("Validator", "productHwinfoPublicKey", defaultPublicKey);
                    }
                    // Any exception while reading resets all four fields to the same defaults.
                    References.Dispose();
                }
                catch
                {
                    m_productServer = "productreg.example";
                    m_productName = "viewsyncshare";
                    m_productVersion = "syvomex_1";
                    m_productHwinfoPublicKey = defaultPublicKey;
                }
            }
        }
        public static string ifRDQAServerDescription()
        {
            string strServerDescription = string.Empty;
            // Lowercasing makes the comparison case-insensitive; for example, "Test.Host" gives "
            // - RD/QA test server test.host". This throws if ReadConfig has not set
            // m_productServer.
            if (!m_productServer.ToLower().Equals("productreg.example"))
            {
                strServerDescription = " - RD/QA test server " + m_productServer.ToLower() ;            
            }
            return strServerDescription;
        }
    }
}
