/*
 * Resolves a per-user settings folder under LocalApplicationData and keeps a Config.dat file there
 * that holds the registration record. GetSettingFolder builds the folder once and caches it in a
 * static field, and all three Config.dat methods use that cache. CreateConfig serializes a
 * JsonData.Config to JSON, encrypts it through Encryption and writes it out. LoadConfig reads the
 * file back and checks it with Encryption.VerifyFile before it decrypts and deserializes. Each
 * method catches its own exceptions, logs them through Tools.WriteLog and reports failure as false
 * or null instead of throwing.
 */
using System;
using System.IO;
using System.Text;


namespace Validator
{
    class ConfigSetting
    {
        
        /// <summary>
        /// An empty value means the folder is not resolved yet. After the first resolution the path
        /// stays fixed for the rest of the process, even if the INI file changes later.
        /// </summary>
        private static string SettingFolder = "";
        public static void ReadSettingFolder()
        {
            // These defaults are used when the INI file cannot be opened. Any exception is
            // swallowed, so the folder is still built from these two names.
            string Company = "Renmelio";
            string Product = "nScreenShareRx";
            try
            {
                {
                    // The names come from section "Log", keys "Company" and "Product", of
                    // Functions.ini under RegisterWindow.m_uiFolder.
                    KWorld.GetIniFile References = new KWorld.GetIniFile(RegisterWindow.m_uiFolder + "\\Functions.ini");
                    if (References != null)
                    {
                        Company = References.GetStrValue("Log", "Company", "Renmelio");
                        Product = References.GetStrValue("Log", "Product", "nScreenShareRx");
                    }

                }
            }
            catch
            {
            }
            // The result always ends with a backslash. For example, Company "A" and Product "B"
            // give <LocalAppData>\A\B\.
            SettingFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData).ToString() + "\\" + Company + "\\" + Product + "\\";
            
        }

        public static string GetSettingFolder()
        {
            // This lazy initialization is not synchronized, so two threads arriving at once may
            // each call ReadSettingFolder.
            if (SettingFolder == string.Empty)
            {
                ReadSettingFolder();
            }
            return SettingFolder;
        }

        public static bool CheckConfig()
        {
            string fileName = "Config.dat";
            string filePath = Path.Combine(GetSettingFolder(), fileName);
            try
            {
                // Only the file's existence is checked here. A file that later fails verification
                // in LoadConfig still makes this return true.
                if (File.Exists(filePath))
                {
                    Tools.WriteLog("Config is existed");
                    return true;
                }
                else
                {
                    Tools.WriteLog("Config is not existed");
                    return false;

                }
            }
            catch (Exception ex)
            {
                Tools.WriteLog(string.Format("Checking config is failed: {0}", ex.Message));
                return false;
            }
        }

        public static JsonData.Config LoadConfig()
        {
            string fileName = "Config.dat";
            string filePath = Path.Combine(GetSettingFolder(), fileName);
            
            
            Tools.WriteLog("Strat to load config...");
            try
            {
                // A missing file, a failed verification and any exception all give null, so a
                // caller sees the same result for each case.
                if (File.Exists(filePath))
                {
                    //read the config file which is encrypted.
                    string SettingData;
                    using (StreamReader sr = new StreamReader(filePath, Encoding.UTF8))
                    {
                        SettingData = sr.ReadToEnd();
                    }

                    //verify the digital signature of Config.dat for keeping the file's integrity.
                    if (Encryption.VerifyFile(SettingData))
                    {
                        //decrypt the json string by AES
                        string json = Encryption.DecryptFile(SettingData, true);

                        Tools.WriteLog("Loading config is sucessful");

                        return Newtonsoft.Json.JsonConvert.DeserializeObject<JsonData.Config>(json);
                    }
                    else
                    {
                        Tools.WriteLog("Loading config is failed");
                        return null;
                    }

                }
                else
                {
                    Tools.WriteLog("Loading config is failed");
                    return null;
                }


            }
            catch (Exception ex)
            {
                Tools.WriteLog(string.Format("Loading config is failed: {0}", ex.Message));
                return null;
            }
        }

        /// <summary>
        /// The serialNumber parameter is stored in the key property. The spelling vresion matches
        /// the JsonData.Config property, which also becomes the JSON field name.
        /// </summary>
        public static bool CreateConfig(string productName, string vresion, string serialNumber, string uuid, string hw_param, string available_time)
        {
            string fileName = "Config.dat";
            string filePath = Path.Combine(GetSettingFolder(), fileName);
            JsonData.Config config = new JsonData.Config();

            Tools.WriteLog("Strat to create config...");
            try
            {
                //convert the register information to json string
                config.uuid = uuid;
                config.productName = productName;
                config.vresion = vresion;
                config.key = serialNumber; 
                config.hw_param = hw_param;
                config.available_time = available_time;
                string strJson = Newtonsoft.Json.JsonConvert.SerializeObject(config);

                //encrypt the register information by AES
                string CyperText = Encryption.EncryptFile(strJson);
                // The folder is created only at write time, so it may not exist before the first
                // successful CreateConfig.
                if (!Directory.Exists(GetSettingFolder()))
                {
                    Directory.CreateDirectory(GetSettingFolder());
                }
                // Any existing Config.dat is overwritten. WriteAllText uses UTF-8 by default,
                // which matches the UTF-8 reader in LoadConfig.
                File.WriteAllText(filePath, CyperText);

                Tools.WriteLog("Create config is successful");
                return true;
            }
            catch (Exception ex)
            {
                Tools.WriteLog(string.Format("Creating config is failed: {0}", ex.Message));
                return false;
            }


        }


    }

}
