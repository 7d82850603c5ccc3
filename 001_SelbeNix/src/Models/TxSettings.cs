/*
 * Holds transmitter settings as public fields, with defaults set by the constructor, and creates
 * random four-character codes.
 */
using System.Security.Cryptography;

namespace SelbeNix.Models
{
    public class TxSettings
    {
        public string MachineName;
        public string UniqueCode;

        public NSSModel.MirrorMode MirrorMode;
        public bool IsMirrorExtdMode;
        public string PrefLanguage;
        public bool DisplayVideoConGuide;
        public bool Force2k;
        public string AMS_Url;
        public string OTA_Url;
        public bool AutoCheckForUpdate;
        public double VSpkVolBooster;

        public TxSettings(string txName = "")
        {
            MachineName = txName;

            MirrorMode = NSSModel.MirrorMode.kSM_MirrorMode;    // Default behavior is Duplicate
            IsMirrorExtdMode = false;
            PrefLanguage = "";
            DisplayVideoConGuide = true;
            Force2k = true;
            UniqueCode = string.Empty;
            AMS_Url = string.Empty;
            OTA_Url = string.Empty;
            AutoCheckForUpdate = false;
            VSpkVolBooster = 5;
        }

    
        /// <summary>
        /// Returns a code without storing it. Each of its four characters is drawn from 0-9 and A-Z
        /// by the cryptographic generator, giving 36^4 = 1,679,616 possible codes.
        /// </summary>
        public string Generate_UniqueCode()
        {
            string uCode = string.Empty;
            for(int i = 0; i < 4; i++)
            {
                int rNum = RandomNumberGenerator.GetInt32(36);
                char c;
                // Values 0-9 map to digits and 10-35 map to letters: 7 gives '7', 12 gives 'C'
                // ('A' + 2), and 35 gives 'Z'.
                if (rNum < 10)
                    c = (char)('0' + rNum);
                else
                    c = (char)('A' + (rNum - 10));

                uCode += c.ToString();
            }

            return uCode;
        }
    }
}
