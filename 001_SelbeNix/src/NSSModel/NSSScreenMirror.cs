/*
 * Drives desktop capture for screen mirroring by posting named notifications, each carrying a
 * one-entry dictionary under "VALUE", through the default NotificationManagerManaged. The posts
 * cover whether sharing is limited to an area and that area's bounds, a reconstruct flag on start,
 * restart and stop, the extended display's name, and the display flags that are re-sent whenever
 * the mode or display ID really changes. The NSSFeature lifecycle hooks tie these together:
 * OnFeatureStart reuses the restart path, and the Did* hooks record the started or stopped status.
 * OnScreenChanged reads that status and raises ScreenChanged.
 */
using System;
using System.Collections.Generic;
using IxroVo;

namespace NSSModel
{
    /// <summary>
    /// 桌面媒体流功能类
    /// </summary>
    public class NSSScreenMirror : NSSFeature
    {
        public delegate void ScreenChangedEventHandler(object Sender);
        /// <summary>
        /// Raised at the end of every OnScreenChanged call, whatever the current status;
        /// subscribers get this instance as the sender.
        /// </summary>
        public event ScreenChangedEventHandler ScreenChanged;
        
        private MirrorMode m_CurrentMode;
        private DisplayID m_CurrentDisplayID;
        private string m_ExtendedDisplayName = "";
        /// <summary>
        /// Kept in step with the last area notification posted, so OnFeatureStop knows whether it
        /// must post an area stop.
        /// </summary>
        private Boolean m_bMirrorArea;
        /// <summary>
        /// Only its initializer sets it, so hasVirtualDisplay reports true for every instance.
        /// </summary>
        private bool m_hasVirtualDisplay = true;

        /// <summary>
        /// Holds a FeatureStatus value cast to int; it starts as stopped and becomes started in
        /// OnFeatureDidStart.
        /// </summary>
        private int m_CurrentStatus;
        private int m_iScreenWidth;
        private int m_iScreenHeight;

        public NSSScreenMirror()
            : base(NSSFeature.FeatureID.kNSSServer_Feature_ScreenMirror)
        {
            // A new instance counts as stopped, so OnScreenChanged skips the size handling until
            // the started hook has run.
            m_CurrentStatus = (int)FeatureStatus.kScreenMirrorStopped;
        }

        /// <summary>
        /// Posts the area flag first and sets the local flag afterwards; it always returns true.
        /// </summary>
        public bool StartMirrorArea()
        {
            Dictionary<String, Object> aOutData = new Dictionary<String, Object>();
            aOutData.Add("VALUE", true);
            NotificationManagerManaged.defaultNotificationManager()
							.PostNotification("PM_Desktop_MirrorArea", aOutData);
            m_bMirrorArea = true;
            return true;
        }

        /// <summary>
        /// Mirrors StartMirrorArea with false, so a later OnFeatureStop posts no second stop.
        /// </summary>
        public void StopMirrorArea()
        {
            Dictionary<String, Object> aOutData = new Dictionary<String, Object>();
            aOutData.Add("VALUE", false);
            NotificationManagerManaged.defaultNotificationManager()
							.PostNotification("PM_Desktop_MirrorArea", aOutData);
            m_bMirrorArea = false;
        }

        /// <summary>
        /// Each bound goes in its own notification, in the order left, top, width, height, with no
        /// check for negative or zero sizes and no change to the area flag.
        /// </summary>
        public void ChangeMirrorArea(int left, int top, int width, int height)
        {

            Dictionary<String, Object> aOutData = new Dictionary<String, Object>();
            aOutData.Add("VALUE", left);
            NotificationManagerManaged.defaultNotificationManager()
													.PostNotification("PM_Desktop_MirrorArea_Left", aOutData);
            Dictionary<String, Object> aOutData1 = new Dictionary<String, Object>();
            aOutData1.Add("VALUE", top);
            NotificationManagerManaged.defaultNotificationManager()
													.PostNotification("PM_Desktop_MirrorArea_Top", aOutData1);
            Dictionary<String, Object> aOutData2 = new Dictionary<String, Object>();
            aOutData2.Add("VALUE", width);
            NotificationManagerManaged.defaultNotificationManager()
													.PostNotification("PM_Desktop_MirrorArea_Width", aOutData2);
            Dictionary<String, Object> aOutData3 = new Dictionary<String, Object>();
            aOutData3.Add("VALUE", height);
            NotificationManagerManaged.defaultNotificationManager()
													.PostNotification("PM_Desktop_MirrorArea_Height", aOutData3);
            // The change flag is posted last, after all four bounds have been sent.
            Dictionary<String, Object> aOutData4 = new Dictionary<String, Object>();
            aOutData4.Add("VALUE", true);
            NotificationManagerManaged.defaultNotificationManager()
													.PostNotification("PM_Desktop_MirrorArea_Change", aOutData4);
        }

        /// <summary>
        /// Start and restart post the same notification, so the reconstruct flag on start also
        /// follows the current mode.
        /// </summary>
        public override void OnFeatureStart()
        {
            OnFeatureRestart();
        }

        /// <summary>
        /// The stored size is reset to 0 by 0 here, which is the baseline OnScreenChanged compares
        /// against.
        /// </summary>
        public override void OnFeatureDidStart()
        {
            m_CurrentStatus = (int)FeatureStatus.kScreenMirrorStarted;
            int iResolutionWidth = 0;
            int iResolutionHeight = 0;

            m_iScreenWidth = iResolutionWidth;
            m_iScreenHeight = iResolutionHeight;
        }

        /// <summary>
        /// Reconstruct is true only in mirror mode; extended mode or any other mode posts false.
        /// </summary>
        public override void OnFeatureRestart()
        {
            bool bReconstruct = false;
            if (CurrentMode == MirrorMode.kSM_MirrorMode)
            {
                bReconstruct = true;
            }
            else
            {
                bReconstruct = false;
            }

            Dictionary<String, Object> aOutData = new Dictionary<String, Object>();
            aOutData.Add("VALUE", bReconstruct);
            NotificationManagerManaged.defaultNotificationManager()
													.PostNotification("PM_Desktop_Reconstruct", aOutData);
        }

        public override void OnFeatureDidRestart()
        {

        }

        /// <summary>
        /// Stopping always posts reconstruct true, whatever the mode, before the area is cleared.
        /// </summary>
        public override void OnFeatureStop()
        {
            bool bReconstruct = true;

            Dictionary<String, Object> aOutData = new Dictionary<String, Object>();
            aOutData.Add("VALUE", bReconstruct);
            NotificationManagerManaged.defaultNotificationManager()
													.PostNotification("PM_Desktop_Reconstruct", aOutData);
            // StopMirrorArea posts the area flag as false and clears the local flag; when no area
            // is active, nothing more is posted.
            if (isMirrorArea)
            {
                StopMirrorArea();
            }
        }

        public override void OnFeatureDidStop()
        {
            m_CurrentStatus = (int)FeatureStatus.kScreenMirrorStopped;
        }

        /// <summary>
        /// Handles the size only while the status is started; a stopped feature still raises
        /// ScreenChanged.
        /// </summary>
        public void OnScreenChanged()
        {
            
            // 比较虚拟屏分辨率
            if (m_CurrentStatus == (int)FeatureStatus.kScreenMirrorStarted)
            {
                int width = 0;
                int height = 0;
                // In both branches ChangeVideoDimension is called with the new size; the stored
                // width and height change only when they differ.
                if (width != m_iScreenWidth || height != m_iScreenHeight)
                {
                    Console.WriteLine("Resolution Change!");
                    m_iScreenWidth = width;
                    m_iScreenHeight = height;
                    m_NSSServer.ChangeVideoDimension(this, width, height);
                }
                else
                {
                    Console.WriteLine("Resolution Change!");
                    m_NSSServer.ChangeVideoDimension(this, width, height);
                }

            }

			if (ScreenChanged != null) ScreenChanged(this);
        }

        /// <summary>
        /// 镜像模式
        /// </summary>
        public MirrorMode CurrentMode
        {
            get { return m_CurrentMode; }
            // Assigning the current value posts nothing; only a real change re-sends all three
            // display notifications through SetDisplayMode2Core.
            set
            {
                if (m_CurrentMode != value)
                {
                    m_CurrentMode = value;
                    SetDisplayMode2Core();
                }
            }
        }

        /// <summary>
        /// 当前显示设备ID
        /// </summary>
        public DisplayID CurrentDisplayID
        {
            get { return m_CurrentDisplayID; }
            // Behaves like the CurrentMode setter, so changing either the mode or the display
            // re-sends the same flag set.
            set
            {
                if (m_CurrentDisplayID != value)
                {
                    m_CurrentDisplayID = value;
                    SetDisplayMode2Core();
                }
            }
        }

        public string ExtendedDisplayName
        {
            get { return m_ExtendedDisplayName; }
            // The name is posted only when it differs from the stored one; the empty initial value
            // means assigning an empty string posts nothing.
            set
            {
                if (m_ExtendedDisplayName != value)
                {
                    m_ExtendedDisplayName = value;
                    Dictionary<String, Object> aOutData = new Dictionary<String, Object>();
                    aOutData.Add("VALUE", m_ExtendedDisplayName);
                    NotificationManagerManaged.defaultNotificationManager()
                                                        .PostNotification("PM_Desktop_Extended_DisplayName", aOutData);
                }
            }
        }

        /// <summary>
        /// Works out two flags from the mode and the display ID. Mirror mode on the main display
        /// posts Extended false and MirrorMain true. Mirror mode on any other display posts false
        /// and false. Extended mode posts true and false. Any other mode keeps the defaults, false
        /// and true.
        /// </summary>
        public void SetDisplayMode2Core()
        {
            bool GetDisplayFromNSS = true;
            bool virtualMode = false;
            if (m_CurrentMode == MirrorMode.kSM_MirrorMode )
            {
                if (m_CurrentDisplayID != DisplayID.kSM_MainDisplay)
                    GetDisplayFromNSS = false;
            }
            else if(m_CurrentMode == MirrorMode.kSM_ExtendedMode)
            {
                GetDisplayFromNSS = false;
                virtualMode = true;
            }
            
            Dictionary<String, Object> aOutData = new Dictionary<String, Object>();
            aOutData.Add("VALUE", virtualMode);
            NotificationManagerManaged.defaultNotificationManager()
                                                .PostNotification("PM_Desktop_Extended", aOutData);

            Dictionary<String, Object> aOutData1 = new Dictionary<String, Object>();
            aOutData1.Add("VALUE", GetDisplayFromNSS);
            NotificationManagerManaged.defaultNotificationManager()
                                                .PostNotification("PM_Desktop_MirrorMain", aOutData1);

            Dictionary<String, Object> aOutData2 = new Dictionary<String, Object>();
            // The OR adds a bit that 3895 lacks, since 3895 is below 8192, so the value posted is
            // 12087 in every mode.
            uint capability = 3895u;
            capability |= 8192u;
            aOutData2.Add("VALUE", capability);
            NotificationManagerManaged.defaultNotificationManager().PostNotification("PM_Desktop_SupportOptions", aOutData2);

        }

        public bool isMirrorArea
        {
            get { return m_bMirrorArea; }
        }
        public bool hasVirtualDisplay
        {
            get { return m_hasVirtualDisplay; }
        }
    }
}
