/*
 * Gathers shared notification names and live-domain keys as public static strings, so callers can
 * refer to them by field name.
 */
namespace NSSModel
{
    class PMSystemDefines
    {

        public PMSystemDefines()
        {
        }

        public static string PM_NOTIFICATION_DOMAIN_STATUS_CHANGE = "PM_Notification_Domain_Status_Changed";
        public static string PM_LIVEDOMAIN_LAN = "LiveDomain_Lan";
        public static string PM_NOTIFICATION_JINGLEDOMAIN_STATUS_CHANGE = "PM_Notification_JingleDomain_Status_Changed";
        public static string PM_LIVEDOMAIN_JINGLE = "LiveDomain_Jingle";

        public static string PM_NOTIFICATION_BELONGINGS_SCAN_STATUS = "PM_Notification_Belongings_Scan_Status";

        public static string PM_PLAYER_CONFIG_LOGFILE = "PM_Player_Config_LogFile";
        
    }

}
