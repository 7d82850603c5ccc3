/*
 * Checks serial numbers and the trial period. IsValidSerialNumber checks shape and checksum: 30
 * characters without dashes, and mapped character values that sum to a multiple of 32.
 * IsValidSerialNumberDate accepts only serials that pass that check, then compares the date
 * encoded in the sixth group with network time. IsValidTrialDate reads the trial start from
 * RegistrySetting and allows one calendar month from it. Every method logs through Tools.WriteLog
 * and turns exceptions into a false or -1 result.
 */
using System;
using System.Linq;

namespace Validator
{
    class Validation
    {
        /// <summary>
        /// Check whether serial number is out of date
        /// </summary>
        /// <param name="serialNumber">Serial Number</param>
        /// <returns>Comparison of the serial number's valid date with the current date; -1 if the check fails.</returns>
        public static int IsValidSerialNumberDate(string serialNumber)
        {
            Tools.WriteLog("Strat to check date of SN...");
            try
            {
                if (IsValidSerialNumber(serialNumber))
                {
                    DateTime serialNumberDate = Tools.GetNtpTime(0);
                    string[] temp = serialNumber.Split('-');
                    DateTime validDate = Tools.GetValidDate(temp[5]);
                    // Compares calendar days only: positive when the serial's date is later than
                    // today's network date, 0 on the same day, negative once it has passed.
                    int result = validDate.Date.CompareTo(serialNumberDate.Date);

                    Tools.WriteLog("Checking date of SN is successful");
                    return result;
                }
                Tools.WriteLog("Checking date of SN is faild, due to unmaching of SN");
                // An invalid serial and a thrown exception both return -1, the same value a passed
                // date can give.
                return -1;
            }
            catch (Exception ex)
            {
                Tools.WriteLog(string.Format("Checking date of SN is failed: {0}", ex.Message));
                return -1;
            }
        }

        /// <summary>
        /// Check whether serial number is valid.
        /// </summary>
        /// <param name="serialNumber">Serial Number</param>
        /// <returns>If serial number is valid, return true.</returns>
        public static bool IsValidSerialNumber(string serialNumber)
        {
            // The dashes are removed before Replace runs inside try, so a null serialNumber throws
            // to the caller instead of returning false.
            string tempSerialNumber = serialNumber.Replace("-", string.Empty);
            char[] tempSerialNumberArray = tempSerialNumber.ToArray();
            int tempSerialNumberSum = 0;
            int divisor = 0;
            Tools.WriteLog("Start to check SN...");
            try
            {
                foreach (char tempChar in tempSerialNumberArray)
                {
                    tempSerialNumberSum += Tools.KeyMapping(tempChar);
                }
                // For example, 30 characters whose mapped values add up to 320 give 320 % 32 == 0
                // and pass; a sum of 321 fails.
                divisor = tempSerialNumberSum % 32;
                if (tempSerialNumber.Length == 30 && divisor == 0)
                {
                    Tools.WriteLog("the SN is valid");
                    return true;
                }
                Tools.WriteLog("the SN is invalid");
                return false;
            }
            catch (Exception ex)
            {
                Tools.WriteLog(string.Format("Checking SN is failed: {0}", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Check whether serial number is in trial period.
        /// </summary>
        /// <returns>If serial number is in trial period, return true.</returns>
        public static bool IsValidTrialDate()
        {
            Tools.WriteLog("Start to check SN is successful");
            try
            {
                // No trial registry key means no trial, with no exception raised.
                if (RegistrySetting.CheckRegistry())
                {
                    string trialRegistry = RegistrySetting.GetRegistry();
                    string temp = Encryption.DecryptFile(trialRegistry, true);
                    DateTime serialNumberDate = Convert.ToDateTime(temp);
                    DateTime serverTime = Tools.GetNtpTime(0);
                    // AddMonths keeps the day of the month, clamped to the month's length, so a
                    // start on day 31 ends on the last day of a shorter next month.
                    DateTime trialExpiredDate = serialNumberDate.AddMonths(1);
                    int result = trialExpiredDate.Date.CompareTo(serverTime.Date);

                    // Compares days only, so the trial still counts on the expiry day itself and
                    // ends the day after.
                    if (result >= 0)
                    {
                        Tools.WriteLog("The app is in trial period");
                        return true;
                    }
                    Tools.WriteLog("The app is not in trial period");
                    return false;

                }
                return false;
            }
            catch (Exception ex)
            {
                Tools.WriteLog(string.Format("Checking Trial preriod is failed: {0}", ex.Message));
                // Failures such as an unparseable decrypted date or a failed time lookup count as
                // outside the trial.
                return false;
            }
        }
    }
}
