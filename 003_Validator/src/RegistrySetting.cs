/*
 * Keeps two values under the current user's registry hive. SOFTWARE\UUID holds "Tag", the
 * encrypted network time of first run, which the trial checks read as the trial start.
 * SOFTWARE\Server holds "Uri". Each key has a Check, Create and Get method. Each Create method
 * writes only when the key is absent, so an existing trial start is never overwritten.
 */
using System;

using Microsoft.Win32;

namespace Validator
{
    class RegistrySetting
    {
        /// <summary>
        /// Check app registry.
        /// </summary>
        /// <returns>If app registry has existed, return true;otherwise, return false.</returns>
        public static bool CheckRegistry()
        {
            Tools.WriteLog("Strat to check registry...");
            try
            {
                // The key's presence alone means the trial marker exists; its "Tag" value is not
                // checked here.
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\UUID"))
                {
                    if (key != null)
                    {
                        Tools.WriteLog("Registry is existed");
                        return true;

                    }
                    Tools.WriteLog("Registry is not existed");
                    return false;
                    
                }
            }
            catch (Exception ex)
            {
                Tools.WriteLog(string.Format("Checking registry is failed: {0}", ex.Message));
                // A failed registry read is treated the same as a missing key.
                return false;
            }
        }

        /// <summary>
        /// Create app registry
        /// </summary>
        /// <returns>If app registry is created successfully, return true;otherwise, return false.</returns>
        public static bool CreateRegistry()
        {
            // Returns false both when the key already exists and when writing fails, so callers
            // cannot tell these two cases apart by the return value.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\UUID"))
            {
                if (key == null)
                {
                    Tools.WriteLog("Strat to create registry...");
                    try
                    {
                        // The trial start comes from Tools.GetNtpTime rather than the local clock;
                        // it is stored as text after Encryption.EncryptFile.
                        DateTime ntpTime = Tools.GetNtpTime(0);
                        Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\UUID", "Tag", Encryption.EncryptFile(ntpTime.ToString()), Microsoft.Win32.RegistryValueKind.String);
                        Tools.WriteLog("Creating registry is successful");
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Tools.WriteLog(string.Format("Creating registry is failed: {0}", ex.Message));
                        return false;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Get app registry.
        /// </summary>
        /// <returns>if get app registry successfully, return registry string;otherwise, return null.</returns>
        public static string GetRegistry()
        {
            string temp = string.Empty;
            Tools.WriteLog("Strat to get registry...");
            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\UUID"))
                {
                    if (key != null)
                    {

                        // When "Tag" is missing, the default -1 is an int, so the string cast
                        // throws and the catch returns null.
                        temp = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\UUID", "Tag", -1);

                        Tools.WriteLog("Getting registry is sucessful");
                        return temp;
                    }
                    Tools.WriteLog("Getting registry is failed");

                    // Null means the key is absent; a present key returns the stored encrypted
                    // text for the caller to decrypt.
                    return null;
                }
            }
            catch (Exception ex)
            {
                Tools.WriteLog(string.Format("Getting registry is failed: {0}", ex.Message));
                return null;
            }
        }

        /// <summary>
        /// No try block here, so a registry exception reaches the caller.
        /// </summary>
        public static bool CheckServerRegistry()
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Server"))
            {
                if (key != null)
                {                    
                    return true;
                }
                return false;
            }
        }

        public static bool CreateServerRegistry()
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Server"))
            {
                if (key == null)
                {
                    try
                    {

                        // Writes a fixed server Uri only when the Server key is absent; an
                        // existing value is kept.
                        Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Server", "Uri", "license-server.example");
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                return false;
            }
        }

        public static string GetServerRegistry()
        {
            string temp = string.Empty;

            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Server"))
            {
                if (key != null)
                {

                    temp = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Server", "Uri", -1);

                    return temp;
                }

                // A missing key returns the text "No registry" rather than null, so callers must
                // compare against that string.
                return "No registry";
            }
        }

    }
}
