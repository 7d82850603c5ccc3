/*
 * Registers, checks and releases a product licence against a remote licence server, and turns
 * outcomes into localized messages. Each server call first runs local checks: serial format and
 * date for registration, and for the other two the registry file, the config kept by ConfigSetting
 * and a signature over hardware IDs. Then MutualSSLAuthentication.RunClient sends product,
 * version, the serial without its last four characters, uuid and hardware IDs. The JSON reply
 * becomes a JsonData.Response, and its integer result is matched against regResultParam and mapped
 * to VerifyResult or unregResultParam. RegProduct stores the signed hw_param through
 * ConfigSetting.CreateConfig; VerifyProduct and UnregProduct refuse a config whose hw_param is
 * null, which UnregProduct writes on success.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using System.Windows;
using System.IO;
using res = Validator.Properties.Resources;
using System.Net.Mail;
using System;
using System.Net.Sockets;

namespace Validator
{
    /// <summary>
    /// Stateless holder of static methods; nothing is cached between calls, so every call re-reads
    /// config, hardware IDs and network state.
    /// </summary>
    internal class Verification
    {
        /// <summary>
        /// Picks a localized text for a result through GuiService.GetLanuageString(key, section,
        /// fallback). For LM results it passes msg through unchanged. For internal errors the enum
        /// name is appended through string concatenation, so with the fallback text DuplicateUUID
        /// gives "Internal error DuplicateUUID".
        /// </summary>
        public static string VerifyResultString(VerifyResult r, string msg)
        {
            GuiService gs =GuiService.GetDefaultGuiService();

            // Stays empty for every value without a case, such as NoError, ProductKeyIsVerified
            // (same value), None and TrialNoError. Callers get an empty string there.
            string m = string.Empty;
            switch (r)
            {
                // The caller supplies the warning text; msg is ignored by every case except
                // LMWarning and the three LM cases below.
                case VerifyResult.LMWarning:
                    m = msg;
                    break;
                case VerifyResult.ParameterError:
                    // The same fallback text is used for ParameterError, DuplicateUUID, Error and
                    // ValidatorClose; only the appended enum name tells them apart.
                    m = gs.GetLanuageString("WARNING_INTERNAL_ERROR","Validator","Internal error") + " " + r;
                    break;
                case VerifyResult.ProductKeyNotExists:
                    m = gs.GetLanuageString("WARNING_NOT_VALID","Validator","This serial number is not valid.");
                    break;
                case VerifyResult.ProductKeyIsDisabled:
                    m = gs.GetLanuageString("WARNING_SERIAL_NUMBER_DISABLE","Validator","This serial number is disabled.");
                    break;
                case VerifyResult.ProductKeyIsOutOfDate:
                    m = gs.GetLanuageString("WARNING_SERIAL_NUMBER_EXPIRED","Validator","This serial number is expired.");
                    break;
                case VerifyResult.DuplicateUUID:
                    m = gs.GetLanuageString("WARNING_INTERNAL_ERROR","Validator","Internal error") + " " + r;
                    break;
                case VerifyResult.RegInfoNotMatch:
                    m = gs.GetLanuageString("WARNING_USED_BY_OTHER_DEVICE","Validator","This serial number is used by other device.");
                    break;
                case VerifyResult.TrialIsOutOfDate:
                    m = gs.GetLanuageString("WARNING_TRIAL_LICENSE_EXPIRED","Validator","Trial license is expired.");
                    break;
                case VerifyResult.NoInternet:
                    m = gs.GetLanuageString("WARNING_CHECK_INTERNET","Validator","Please check Internet connection. It requires to get authorize from license server.");
                    break;
                case VerifyResult.IsUnauthorized:
                    m = gs.GetLanuageString("WARNING_UNAUTHORIZED","Validator","Can not use this software on unauthorized device.");
                    break;
                case VerifyResult.Error:
                    m = gs.GetLanuageString("WARNING_INTERNAL_ERROR","Validator","Internal error") + " " + r;
                    break;
                case VerifyResult.ServerError:
                     m = gs.GetLanuageString("WARNING_NOT_CONNECT_SERVER","Validator","Cannot connect to license management server.");             
                     break;
                case VerifyResult.ValidatorClose:
                    m = gs.GetLanuageString("WARNING_INTERNAL_ERROR","Validator","Internal error") + " " + r;
                    break;
                // The three LM results fall through to one branch and show msg as given.
                case VerifyResult.LMServerError:
                case VerifyResult.LMError:
                case VerifyResult.LMExpired:
                    m = msg;
                    break;
                // Both results leave m empty on purpose, so a caller showing the text shows
                // nothing.
                case VerifyResult.NoInternetSignatureOK:
                case VerifyResult.ExpiredSignatureOK:
                    break;
            }
            return m;
        }

        /// <summary>
        /// Activates a serial on this machine. Local checks run first, then the server call. On a
        /// server NoError the answer is written to the config through ConfigSetting.CreateConfig.
        /// hw_param is ref: the caller's value is kept unless the reply carries a non-null
        /// hw_param.
        /// </summary>
        public static VerifyResult RegProduct(string productName, string version, 
                                            string serialNumber, 
                                            string uuid, string cpu_id, 
                                            string main_board_id, string hdd_id, 
                                            string mac_address, ref string hw_param,
                                            out string available_time, 
                                            out string appParameters)
        {
            // Set before any early return so callers always get non-null strings, even on a failed
            // local check.
            appParameters = string.Empty;
            available_time = string.Empty;

            // Format and date checks come before the network test, so a bad serial is reported
            // even offline and never reaches the server.
            if (!Validation.IsValidSerialNumber(serialNumber))
            {
                return VerifyResult.ProductKeyNotExists;
            }

            // Only a negative result from IsValidSerialNumberDate counts as expired; zero or
            // positive passes.
            if (Validation.IsValidSerialNumberDate(serialNumber) < 0)
            {
                return VerifyResult.ProductKeyIsOutOfDate;
            }

            // No network is reported at once, without trying the server.
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return VerifyResult.NoInternet;
            }
            // Drops the last four characters before sending; a serial shorter than four characters
            // makes Remove throw ArgumentOutOfRangeException, which is not caught here.
            string key = serialNumber.Remove(serialNumber.Length - 4, 4);
            // The first argument true selects the registering request; UnregProduct passes false.
            string responseJson = MutualSSLAuthentication.RunClient(true, productName, version, key, uuid, cpu_id, main_board_id, hdd_id, mac_address);
            // RunClient signals a failed connection either with null or with this exact text; both
            // become ServerError.
            if (responseJson == null || responseJson == "Client connect to Server error")
            {
                return VerifyResult.ServerError;
            }
            JsonData.Response response = null;
            try
            {
                response = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonData.Response>(responseJson);
                // All three outputs are filled only when the reply has hw_param. A reply without
                // it leaves hw_param as the caller passed it and the other two empty.
                if (response != null && response.hw_param != null)
                {
                    hw_param = response.hw_param;
                    available_time = response.available_time;
                    appParameters = response.app_param;
                }
            }
            catch
            {
                // Any parse failure of the reply counts as Error, not as a server error.
                return VerifyResult.Error;
            }
            // Deserializing the JSON literal null gives a null object without an exception, so it
            // is checked apart from the catch.
            if (response == null)
            {
                return VerifyResult.Error;
            }
            // Server codes are matched by regResultParam name and mapped to the VerifyResult of
            // the same name. The values differ: regResultParam.NoInternet (-10) becomes
            // VerifyResult.NoInternet (-8). Codes not listed, such as ResponseNull, land in
            // default.
            switch (response.result)
            {
                case (int)regResultParam.NoError:
                    {
                        Console.WriteLine("0 NoError");
                        // The full serialNumber, with its last four characters, is stored,
                        // together with the hw_param signature and available_time from the reply.
                        if (ConfigSetting.CreateConfig(productName, version, serialNumber, uuid.ToString(), hw_param, available_time))
                        {
                            return VerifyResult.NoError;
                        }
                        else
                        {
                            // A failed config write is shown to the user in a blocking error box;
                            // the method then returns Error even though the server accepted the
                            // key.
                            string message = GuiService.GetDefaultGuiService().GetLanuageString("WARNING_WRITE_CONFIG", "Validator", "Writing config is failed.");
                            string title = GuiService.GetDefaultGuiService().GetLanuageString("WARNING_WRITE_CONFIG_TITL", "Validator", "Fail to write Message");
                            MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        return VerifyResult.Error;
                    }
                case (int)regResultParam.ParameterError:
                    Console.WriteLine("-1 ParameterError");
                    return VerifyResult.ParameterError;
                case (int)regResultParam.ProductKeyNotExists:
                    Console.WriteLine("-2 ProductKeyNotExists");
                    return VerifyResult.ProductKeyNotExists;
                case (int)regResultParam.ProductKeyIsDisabled:
                    Console.WriteLine("-3 ProductKeyIsDisabled");
                    return VerifyResult.ProductKeyIsDisabled;
                case (int)regResultParam.ProductKeyIsOutOfDate:
                    Console.WriteLine("-4 ProductKeyIsOutOfDate");
                    return VerifyResult.ProductKeyIsOutOfDate;
                case (int)regResultParam.DuplicateUUID:
                    Console.WriteLine("-5 DuplicateUUID");
                    return VerifyResult.DuplicateUUID;
                case (int)regResultParam.RegInfoNotMatch:
                    Console.WriteLine("-6 RegInfoNotMatch");
                    return VerifyResult.RegInfoNotMatch;
                case (int)regResultParam.NoInternet:
                    Console.WriteLine("-8 NoInternet");
                    return VerifyResult.NoInternet;
                case (int)regResultParam.ServerError:
                    Console.WriteLine("-11 ServerError");
                    return VerifyResult.ServerError;
                // Any unlisted result code, including ResponseNull, ResponseJsonFail and
                // ResponseJsonNull, becomes Error.
                default:
                    Console.WriteLine("-10 Error");
                    return VerifyResult.Error;
            }
        }

        /// <summary>
        /// Checks an existing activation at startup. Local checks decide whether the software may
        /// run; the server is asked only when online. If it is unreachable the local result stands
        /// and NoError is returned. appParameters is filled only from a parsed server reply.
        /// </summary>
        public static VerifyResult VerifyProduct(out string appParameters)
        {
            //验证注册表
            appParameters = string.Empty;
            // The registry file's own check comes first, so a failed one gives IsUnauthorized even
            // when no config exists.
            var registry = Validator.RegistrySetting.GetRegistry();
            if (!Encryption.VerifyFile(registry))
            {
                Console.WriteLine("-9 IsUnauthorized");
                return VerifyResult.IsUnauthorized;
            }
            //验证配置文件是否存在
            if (!ConfigSetting.CheckConfig()) 
            {
                // No config means nothing is activated yet; None tells that apart from a failure.
                return VerifyResult.None;
            }
            //验证配置文件是否有篡改
            var config = ConfigSetting.LoadConfig();   
            // A config missing key or hw_param, including one cleared by UnregProduct, is treated
            // as unauthorized.
            if (config == null || config.key == null || config.hw_param == null)
            {
                Console.WriteLine("-9 IsUnauthorized");
                return VerifyResult.IsUnauthorized;
            }
            //取得配置文件的数据
            string productName = config.productName;
            string version = config.vresion;    
            string key = config.key;
            string uuid = config.uuid; 

            //获取本机信息
            string cpu_id = HardwareInfo.GetCPUID().Trim();
            string main_board_id = HardwareInfo.GetMotherboardID().Trim();
            string hdd_id = HardwareInfo.GetHDDID().Trim();
            //本机硬件的签名校验 如果不成功则不让使用
            string mac_address = "Unknown";
            // hw_param holds the signature as Base64; a malformed value makes FromBase64String
            // throw FormatException, which this method does not catch.
            byte[] b3 = Convert.FromBase64String(config.hw_param);
            // The signed message is uuid, CPU ID and mainboard ID, each followed by "\n"; the HDD
            // ID is read but not part of it. With uuid U, CPU C and board B the bytes are the
            // UTF-8 of "U\nC\nB\n". Any change in whitespace or order makes the check fail.
            string md = uuid + "\n" + cpu_id + "\n" + main_board_id + "\n";   //签名通过的正确消息        
            byte[] b5 = Encoding.UTF8.GetBytes(md);

            // Fails when the config came from other hardware or was edited, so a copied config
            // does not work on another machine.
            bool hwsignal = Encryption.VerifySignature(b5, b3); //硬件签名校验
            if (!hwsignal)
            {
                return VerifyResult.IsUnauthorized;
            }
            string serial = key.Remove(key.Length - 4, 4);
            // Once the local signature passes, being offline still counts as NoError, so the
            // software runs without the server.
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return VerifyResult.NoError;
            }            
                      

            //远程验证产品
            string responseJson = MutualSSLAuthentication.RunClient(true, productName, version, serial, uuid, cpu_id, main_board_id, hdd_id, mac_address);
            // An unreachable server is treated like being offline: NoError on the strength of the
            // local checks.
            if (responseJson == null || responseJson == "Client connect to Server error")//清连接到授权服务器失败
            {
                return VerifyResult.NoError;
            }
            JsonData.Response response = null;
            try
            {
                response = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonData.Response>(responseJson);
            }
            catch
            {
                return VerifyResult.Error;
            }
            if (response == null)
            {
                return VerifyResult.Error;
            }
            // Taken from any parsed reply, even one whose result is an error code.
            appParameters = response.app_param;


            // Same name-based mapping as in RegProduct, but no config is written on NoError.
            switch (response.result)
            {
                case (int)regResultParam.NoError:
                    Console.WriteLine("0 NoError");
                    return VerifyResult.NoError;
                case (int)regResultParam.ParameterError:
                    Console.WriteLine("-1 ParameterError");
                    return VerifyResult.ParameterError;
                case (int)regResultParam.ProductKeyNotExists:
                    Console.WriteLine("-2 ProductKeyNotExists");
                    return VerifyResult.ProductKeyNotExists;
                case (int)regResultParam.ProductKeyIsDisabled:
                    Console.WriteLine("-3 ProductKeyIsDisabled");
                    return VerifyResult.ProductKeyIsDisabled;
                case (int)regResultParam.ProductKeyIsOutOfDate:
                    Console.WriteLine("-4 ProductKeyIsOutOfDate");
                    return VerifyResult.ProductKeyIsOutOfDate;
                case (int)regResultParam.DuplicateUUID:
                    Console.WriteLine("-5 DuplicateUUID");
                    return VerifyResult.DuplicateUUID;
                case (int)regResultParam.RegInfoNotMatch:
                    Console.WriteLine("-6 RegInfoNotMatch");
                    return VerifyResult.RegInfoNotMatch;
                case (int)regResultParam.NoInternet:
                    Console.WriteLine("-8 NoInternet");
                    return VerifyResult.NoInternet;
                case (int)regResultParam.ServerError:
                    Console.WriteLine("-11 ServerError");
                    return VerifyResult.ServerError;
                default:
                    Console.WriteLine("-10 Error");
                    return VerifyResult.Error;
            }
        }

        /// <summary>
        /// Deactivates this machine's licence so the key can be activated again. It needs a valid
        /// config and hardware signature, an NTP time, an unexpired key and a server NoError. Only
        /// then is the config rewritten with hw_param and available_time set to null.
        /// </summary>
        public static unregResultParam UnregProduct()
        {
            //验证配置文件是否存在
            if (!ConfigSetting.CheckConfig())
            {
                Console.WriteLine("-2 ProductKeyNotExists");
                // A missing config is reported as ConfigNotExisits; the server's
                // ProductKeyNotExists code maps to this same value below.
                return unregResultParam.ConfigNotExisits;
            }
            //验证配置文件是否有篡改
            var config = ConfigSetting.LoadConfig();
            if (config == null || config.key == null || config.hw_param == null)
            {
                Console.WriteLine("-12 IsUnauthorized");
                return unregResultParam.IsUnauthorized;
            }
            //取得配置文件的数据
            string productName = config.productName;
            string version= config.vresion;
            string key = config.key;
            string uuid = config.uuid;

            //获取本机信息
            string cpu_id = HardwareInfo.GetCPUID().Trim();
            string main_board_id = HardwareInfo.GetMotherboardID().Trim();
            string hdd_id = HardwareInfo.GetHDDID().Trim();
            //本机硬件的签名校验 如果不成功则不让使用
            string mac_address = "Unknown";
            // Same hardware signature check as VerifyProduct; invalid Base64 throws
            // FormatException out of this method.
            byte[] b3 = Convert.FromBase64String(config.hw_param);
            string md = config.uuid + "\n" + cpu_id + "\n" + main_board_id + "\n";   //签名通过的正确消息        
            byte[] b5 = Encoding.UTF8.GetBytes(md);

            bool hwsignal = Encryption.VerifySignature(b5, b3); //硬件签名校验
            if (!hwsignal)
            {
                Console.WriteLine("-12 IsUnauthorized");
                return unregResultParam.IsUnauthorized;
            }

            // The full stored key, with its last four characters, is split on '-'; keyParts[5]
            // below needs at least six parts, or IndexOutOfRangeException is thrown.
            string[] keyParts = config.key.Split('-');
            //取得license的产品验证时间
            DateTime dateNow;
            try
            {
                // The current time comes from NTP, not the local clock. Any exception there is
                // reported as NoInternet, before the network check further down.
                dateNow = Tools.GetNtpTime(0);//NTP服务的时间
            }
            catch
            {
                Console.WriteLine("-11 NoInternet");
                return unregResultParam.NoInternet;
            }
            // The sixth dash-separated part of the key is handed to Tools.GetValidDate to get the
            // key's date.
            DateTime dateProductKey = Tools.GetValidDate(keyParts[5]);

            // Hardware IDs are read a second time and must equal the first read; any difference
            // between the two reads returns IsUnauthorized.
            string cpuid = HardwareInfo.GetCPUID().Trim();
            string macid = HardwareInfo.GetMotherboardID().Trim();
            string hddid = HardwareInfo.GetHDDID().Trim();
            string serial = key.Remove(key.Length - 4, 4);
            //如果cpu等硬件不一致
            if (cpuid != cpu_id || macid != main_board_id || hddid != hdd_id)
            {
                Console.WriteLine("-12 IsUnauthorized");
                return unregResultParam.IsUnauthorized;
            }
            //如果产品的验证时间再次过期，不可以注销
            if (dateProductKey.Date.CompareTo(dateNow.Date) < 0)
            {
                // Only the day parts are compared. A key day one day before the NTP day gives
                // CompareTo < 0 and blocks deactivation; the same day still passes.
                Console.WriteLine("-4 ProductKeyIsOutOfDate");
                return unregResultParam.ProductKeyIsOutOfDate;
            }
            // Checked after the local checks, so hardware or date problems are reported even
            // offline.
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                Console.WriteLine("-11 NoInternet");
                return unregResultParam.NoInternet;
            }
            
            //远程验证产品
            string responseJson = MutualSSLAuthentication.RunClient(false, productName, version, serial, uuid, cpu_id, main_board_id, hdd_id, mac_address);
           
            // Null or the connection-error text gives ServerError (-9 in unregResultParam).
            if (responseJson == null || responseJson == "Client connect to Server error")//清连接到授权服务器失败
            {
                Console.WriteLine("-9 ServerError");
                return unregResultParam.ServerError;
            }

            // The try also covers the config rewrite below, so an exception from EncryptFile or
            // File.WriteAllText is returned as ResponseJsonFail.
            try
            {
                JsonData.Response response = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonData.Response>(responseJson);

                // A JSON null reply deserializes without exception and is caught here.
                if (response == null)
                {
                    Console.WriteLine("-10 ResponseJsonFail");
                    return unregResultParam.ResponseJsonFail;
                }

                // Server codes are matched by regResultParam name, but several map to differently
                // named unregResultParam values, as listed in the cases below.
                switch (response.result)
                {
                    case (int)regResultParam.NoError:              
                        Console.WriteLine("0 NoError");
                        //连接服务器成功，清除配置文件中的授权信息，以便下次激活此产品
                        string fileName = "Config.dat";
                        string folderPath = ConfigSetting.GetSettingFolder();
                        string filePath = Path.Combine(folderPath, fileName);
                        // uuid, product name, version and full key are kept. hw_param and
                        // available_time are nulled, so later VerifyProduct and UnregProduct calls
                        // return IsUnauthorized until RegProduct writes a new config.
                        var jsonNull = new JsonData.Config()
                        {
                            uuid = uuid,
                            productName = productName,
                            vresion = version,
                            key = key,
                            hw_param = null,
                            available_time = null
                        };

                        string jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(jsonNull);
                        // The JSON is encrypted with Encryption.EncryptFile; File.WriteAllText
                        // replaces any existing Config.dat in the settings folder.
                        string encdata = Encryption.EncryptFile(jsonStr);
                        File.WriteAllText(filePath, encdata);
                        return unregResultParam.NoError;
                    case (int)regResultParam.ParameterError:
                        Console.WriteLine("-1 ParameterError");
                        return unregResultParam.ParameterError;
                    case (int)regResultParam.ProductKeyNotExists:
                        Console.WriteLine("-2 ProductKeyNotExists");
                        // The server's ProductKeyNotExists shares ConfigNotExisits with a missing
                        // local config, so callers cannot tell the two apart.
                        return unregResultParam.ConfigNotExisits;
                    case (int)regResultParam.ProductKeyIsDisabled:
                        Console.WriteLine("-3 ProductKeyIsDisabled");
                        return unregResultParam.ProductKeyIsDisabled;
                    case (int)regResultParam.ProductKeyIsOutOfDate:
                        Console.WriteLine("-4 ProductKeyIsOutOfDate");
                        return unregResultParam.ProductKeyIsOutOfDate;
                    // Server code -5 becomes ProductKeyIsNotReg and -6 becomes
                    // UnregCountHasBeenUsedUp; ResponseNull (-7) becomes RegInfoNotMatch.
                    case (int)regResultParam.DuplicateUUID:
                        Console.WriteLine("-5 ProductKeyIsNotReg");
                        return unregResultParam.ProductKeyIsNotReg;
                    case (int)regResultParam.RegInfoNotMatch:
                        Console.WriteLine("-6 UnregCountHasBeenUsedUp");
                        return unregResultParam.UnregCountHasBeenUsedUp;
                    case (int)regResultParam.ResponseNull:
                        Console.WriteLine("-7 RegInfoNotMatch");
                        return unregResultParam.RegInfoNotMatch;
                    // Every other code, including NoInternet and ServerError sent by the server,
                    // gives Error.
                    default:
                        Console.WriteLine("-13 Error");
                        return unregResultParam.Error;
                }
            }
            catch 
            {
                // Reached on a parse failure and also on any exception from the config rewrite,
                // since both sit in the same try.
                Console.WriteLine("-10 ResponseJsonFail");
                return unregResultParam.ResponseJsonFail;
            }
        }
    }

    /// <summary>
    /// 返回结果的定義
    /// </summary>
    public enum VerifyResult
    {
        /// <summary>
        /// 含有警告信息
        /// </summary>
        LMWarning = 3,
        /// <summary>
        /// 无结果
        /// </summary>
        None = 2,
        /// <summary>
        /// 试用版验证通过
        /// </summary>
        TrialNoError = 1,
        /// <summary>
        /// 无错误
        /// </summary>
        NoError = 0,
        /// <summary>
        /// 参数错误
        /// </summary>
        ParameterError = -1,
        /// <summary>
        /// 序列号不存在
        /// </summary>
        ProductKeyNotExists = -2,
        /// <summary>
        /// 序列号被禁用
        /// </summary>
        ProductKeyIsDisabled = -3,
        /// <summary>
        /// 序列号过期
        /// </summary>
        ProductKeyIsOutOfDate = -4,
        /// <summary>
        /// 重复的UUID
        /// </summary>
        DuplicateUUID = -5,
        /// <summary>
        /// 序列已经被其他机器激活
        /// </summary>
        RegInfoNotMatch = -6,
        /// <summary>
        /// 试用版过期
        /// </summary>
        TrialIsOutOfDate = -7,
        /// <summary>
        /// 没有联网
        /// </summary>
        NoInternet = -8,
        /// <summary>
        /// 授权错误
        /// </summary>
        IsUnauthorized = -9,
        /// <summary>
        /// 其他错误
        /// </summary>
        Error = -10,
        /// <summary>
        /// 远程授权服务器连接错误
        /// </summary>
        ServerError = -11,
        /// <summary>
        /// 关闭
        /// </summary>
        ValidatorClose = -12,
        //LicenseManagerが切れる
        LMExpired = -13,
        //LicenseManagerのエラー
        LMError = -14,
        //LicenseManagerのサーバーエラー
        LMServerError = -15,
        /// <summary>
        /// VerifyResultString returns an empty string for this value and the next one.
        /// </summary>
        NoInternetSignatureOK = 4,
        ExpiredSignatureOK = 5,
        /// <summary>
        /// 序列号已验证
        /// </summary>
        ProductKeyIsVerified = NoError,
    }

    /// <summary>
    /// Integer result codes in JsonData.Response.result. They are compared after casting to int,
    /// and names rather than values decide which VerifyResult or unregResultParam is returned.
    /// </summary>
    enum regResultParam
    {
        /// <summary>
        /// 没有错误
        /// </summary>
        NoError = 0,
        /// <summary>
        /// 参数错误
        /// </summary>
        ParameterError = -1,
        /// <summary>
        /// 没有序列号
        /// </summary>
        ProductKeyNotExists = -2,
        /// <summary>
        /// 序列号被禁用
        /// </summary>
        ProductKeyIsDisabled = -3,
        /// <summary>
        /// 序列号的试用版超时
        /// </summary>
        ProductKeyIsOutOfDate = -4,
        /// <summary>
        /// UUID重复(一机不可激活二次)
        /// </summary>
        DuplicateUUID = -5,
        /// <summary>
        /// 序列号已经被其他机器激活
        /// </summary>
        RegInfoNotMatch = -6,
        /// <summary>
        /// 远程授权服务器连接返回结果的字符串为空
        /// </summary>
        ResponseNull = -7,
        /// <summary>
        /// 远程授权服务器连接返回结果的字符串转换成类反序列化失败
        /// </summary>
        ResponseJsonFail = -8,
        /// <summary>
        /// 远程授权服务器连接返回结果的对象为NULL
        /// </summary>
        ResponseJsonNull = -9,
        /// <summary>
        /// 没有联网
        /// </summary>
        NoInternet = -10,
        /// <summary>
        /// 远程授权服务器连接错误
        /// </summary>
        ServerError = -11,



    }
    /// <summary>
    /// Results of UnregProduct. Its numbers differ from regResultParam and VerifyResult for the
    /// same names, such as NoInternet being -11 here, so they must not be cast across enums.
    /// </summary>
    public enum unregResultParam
    {
        /// <summary>
        /// The only value returned after the config has been rewritten.
        /// </summary>
        NoError = 0,
        /// <summary>
        /// 参数错误
        /// </summary>
        ParameterError = -1,
        /// <summary>
        /// 没有序列号
        /// </summary>
        ProductKeyNotExists = -2,
        /// <summary>
        /// 序列号被禁用
        /// </summary>
        ProductKeyIsDisabled = -3,
        /// <summary>
        /// 序列号的试用版超时
        /// </summary>
        ProductKeyIsOutOfDate = -4,
        /// <summary>
        /// 序列号不用激活
        /// </summary>
        ProductKeyIsNotReg = -5,
        /// <summary>
        /// 反激活次数已经被使用过超过规定次数
        /// </summary>
        UnregCountHasBeenUsedUp = -6,
        /// <summary>
        /// 反激活的机器与序列号对应的机器不同
        /// </summary>
        RegInfoNotMatch = -7,
        /// <summary>
        /// 配置文件不存在
        /// </summary>
        ConfigNotExisits = -8,
        /// <summary>
        /// 远程授权服务器连接错误
        /// </summary>
        ServerError = -9,
        /// <summary>
        /// 远程授权服务器连接返回结果的字符串转换成类反序列化失败
        /// </summary>
        ResponseJsonFail = -10,
        /// <summary>
        /// 没有联网
        /// </summary>
        NoInternet = -11,
        /// <summary>
        /// 验证未通过，验证代码被篡改
        /// </summary>
        IsUnauthorized = -12,
        /// <summary>
        /// 未知错误
        /// </summary>
        Error = -13,
    }
}
