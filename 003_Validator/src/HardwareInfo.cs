/*
 * Reads machine identifiers through WMI: processor ID, system product UUID, the MAC address of an
 * IP-enabled adapter, the OS caption, and the serial number of the disk that holds the system
 * drive. The four single-property getters go through GetHardwareInfo, which takes the first object
 * a query returns. GetHDDID instead walks WMI associations from logical disk to partition to
 * physical drive. Because GetHardwareInfo swallows errors, its getters give null when a query
 * fails or finds nothing, while GetHDDID returns the exception message on failure.
 */
using System;
using System.Management;
using System.Net.NetworkInformation;

namespace Validator
{
    class HardwareInfo
    {
        /// <summary>
        /// Writes the property of the first returned object into response and leaves response
        /// untouched when there are no results. It returns true in that case too, and false only on
        /// an exception, which includes a null property value whose ToString throws.
        /// </summary>
        public static bool GetHardwareInfo(string queryString, string targetProperty, ref string response)
        {
            try
            {
                // Retrieve managemnet object searcher
                ManagementClass managementClass = new System.Management.ManagementClass();
                ManagementObjectSearcher moSearch = new System.Management.ManagementObjectSearcher(queryString);

                // Query target and look for installed updates
                ManagementObjectCollection moCollection = moSearch.Get();

                foreach (System.Management.ManagementObject moc in moCollection)
                {
                    // With several matches, such as multiple adapters, only the first one WMI
                    // enumerates is used.
                    response = moc.Properties[targetProperty].Value.ToString();
                    break;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
       
        public static string GetCPUID()
        {
            try
            {
                string response = null;
                string queryString = "SELECT * FROM Win32_Processor";
                string targetProperty = "ProcessorId";
                // The boolean result is ignored, so a null response covers both "nothing found"
                // and "query failed".
                GetHardwareInfo(queryString, targetProperty, ref response);
                return response;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

        public static string GetMotherboardID()
        {
            try
            {
                string response = null;
                string queryString = "SELECT * FROM Win32_ComputerSystemProduct";
                string targetProperty = "UUID";
                GetHardwareInfo(queryString, targetProperty, ref response);
                return response;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static string GetMacAddress()
        {
            try
            {
                string response = null;
                // Only adapters with IP enabled are considered, and the first one's address is
                // returned.
                string queryString = "SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = True";
                string targetProperty = "MACAddress";
                GetHardwareInfo(queryString, targetProperty, ref response);
                return response;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static string GetOSVersion()
        {
            try
            {
                string response = null;
                string queryString = "SELECT * FROM Win32_OperatingSystem";
                string targetProperty = "Caption";
                GetHardwareInfo(queryString, targetProperty, ref response);
                return response;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        

        public static string GetHDDID()
        {
            try
            {
                // SystemDrive has the form "C:", which is the format Win32_LogicalDisk uses for
                // DeviceID.
                string diskLetter = Environment.GetEnvironmentVariable("SystemDrive");
                // If no drive is found, this plain object's ToString gives "System.Object" as the
                // result.
                object SerialNumber = new object();

                //diskLetter= "C:"
                using (ManagementObjectSearcher devices = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDisk WHERE DeviceID='" + diskLetter + "'"))
                {
                    foreach (ManagementObject disk in devices.Get())
                    {
                        foreach (ManagementObject partition in disk.GetRelated("Win32_DiskPartition"))
                        {
                            // whatever, here we need to use foreach and "get" to indeed
                            // access the elements in 'partition.GetRelated("Win32_DiskDrive")'.
                            foreach (ManagementObject drive in partition.GetRelated("Win32_DiskDrive"))
                            {
                                // Each drive overwrites the previous value, so the last drive
                                // enumerated wins.
                                SerialNumber = drive["SerialNumber"].ToString();
                            }
                        }
                    }
                }
                return SerialNumber.ToString();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }
    }
}
