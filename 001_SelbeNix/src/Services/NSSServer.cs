/*
 * Connects this machine to a conference service and drives one shared screen-mirror feature
 * through it. The work is done by a playback controller obtained from PMPlayer.Connect. Login
 * connects, reads capability properties, registers named command handlers and requests the joiner
 * list. Feature, full-screen and document-share calls then send jobs or commands to that
 * controller, and its replies or callbacks update integer status fields that raise change events.
 * Logout removes the handlers, disconnects and blocks until the controller reports the disconnect.
 * The class also keeps one process-wide default instance and saves TxSettings to a JSON file under
 * common application data.
 */
using SelbeNix.Models;
using CommunityToolkit.Mvvm.Input;
using System.Windows;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System.Threading;
using System.Xml.Linq;
using IxroVo;

namespace SelbeNix.Services
{
    /// <summary>
    /// Login passes this instance to the connected controller's SetGUIDelegate, so the controller's
    /// feature, full-screen and status callbacks arrive here and are filtered by the stored
    /// controller and feature handles.
    /// </summary>
    public class NSSServer : IPMPBCGUIDelegate
    {
        /// <summary>
        /// Serializer used by SavePrefSettings and RestorePreferences to turn TxAttributes into a
        /// stream and back.
        /// </summary>
        private ISerializerService serializer;

        /// <summary>
        /// Built from the machine name in the constructor and replaced only when RestorePreferences
        /// deserializes a saved file successfully.
        /// </summary>
        public TxSettings TxAttributes;
        /// <summary>
        /// Both paint windows are created on the STA thread started by the constructor, so they
        /// stay null until that thread has run and belong to that thread's dispatcher.
        /// </summary>
        public WpfControlLibrary.PaintWindow _AnnotatorWindow;
        public WpfControlLibrary.PaintWindow _AVANotePad;

        /// <summary>
        /// The settings file path is this folder joined to kSettingsFilePath with a backslash;
        /// SavePrefSettings and RestorePreferences both build it the same way.
        /// </summary>
        public static string kSettingsFileFolder =
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\VALNENIX";
        const string kSettingsFilePath = "nss_pref_settings.json";

        /// <summary>
        /// Process-wide default instance: the first constructed NSSServer takes it, and later
        /// instances do not replace it until ReleaseDefaultNSSServer clears it.
        /// </summary>
        private static NSSServer g_NSSServer = null;

        /// <summary>
        /// Count of outstanding RetainDocumentShare calls; the document-share stop command is sent
        /// only when ReleaseDocumentShare brings it to zero.
        /// </summary>
        private int m_refDocumentShare;
        private PMDocumentShareManaged m_DocumentShareFeature;
        /// <summary>
        /// Written by OnSetModeReturn and OnStartDocumentShareReturn and read after waiting on
        /// m_CMDReturnEvent; a negative value marks the command as failed.
        /// </summary>
        private int m_WorkingResult;
        private PMPBCManaged m_CSPBC;
        /// <summary>
        /// Handle of the connected controller, compared in OnPBCStatusChanged so that callbacks
        /// from any other controller are ignored.
        /// </summary>
        private object m_hCSPBC;
        /// <summary>
        /// Handle of the running feature, set in BeforeFeatureStart and cleared when the feature
        /// stops; stop and suspend callbacks carrying any other handle are ignored.
        /// </summary>
        private object m_hFeatureDT;
        /// <summary>
        /// These cmdHandle fields hold the tokens returned by AddCommandHandler; RemPBCCmdHandlers
        /// needs each token with its command name, and null means the handler is not registered.
        /// </summary>
        private object cmdHandleChangeToConfCtrl;
        private object cmdHandleChangeToNormal;
        private object cmdHandleAddJoiner;
        private object cmdHandleRemoveJoiner;
        private object cmdHandleUpdateAdmUIPlay;
        private object cmdHandleUpdateAdmUIStop;
        private object cmdHandleUpdateAdmUIFullScreen;
        private object cmdHandleStartFeatureRequest;
        private object cmdHandleNotifyDSSessionStarted;
        private object cmdHandleNotifyDSSessionStopped;
        private object cmdHandleCheckPresentState;
        /// <summary>
        /// Set to 0 or 1 by Login and by the ChangeToNormal and ChangeToConfCtrl commands;
        /// StartJoinerFeature and StopJoinerFeature require 1.
        /// </summary>
        private int m_CurrentControlMode;
        private int m_FullScreenStatus;
        /// <summary>
        /// Updated by the FullScreenStatus setter with the value being replaced, so it always
        /// trails the current full-screen value by one change.
        /// </summary>
        private int m_OldFullScreenStatus;
        private bool m_isAdm;
        private bool m_isConferenceControlDisable;
        private NSSModel.NSSFeature m_CurrentFeature;
        private PMJobManaged m_pWorkingJob;
        private int m_WorkingCallError;
        /// <summary>
        /// True only when this instance's constructor created the PMSystem; ReleaseDefaultNSSServer
        /// releases the default PMSystem only in that case.
        /// </summary>
        private bool m_bOwnPMS;
        private BelongingsRecordManaged m_CurrentLoginRecord;
        /// <summary>
        /// Record reused by Relogin; Login sets it, and Logout copies the current record into it.
        /// </summary>
        private BelongingsRecordManaged m_LastLoginRecord;
        private bool m_bWorkingAdmExist;
        private bool m_isRxControlBackChannel;
        /// <summary>
        /// The joiner whose ID equals the login record's owner ID, found in OnReturnGetJoinerList;
        /// the full-screen methods and handlers read its JoinerID.
        /// </summary>
        private NSSJoiner m_Self;
        /// <summary>
        /// One delegate instance is kept so that the -= in the joiner handlers removes exactly the
        /// handler that += added.
        /// </summary>
        private FeatureIncomingEventHandler m_JoinerFeatureIncomingEventHandler;
        /// <summary>
        /// Reset to 0 by StartFeatureSelf and StopFeatureSelf and set by CancelOperation. A
        /// FeatureStatusChanged subscriber can cancel the pending operation, and its error code is
        /// returned to the caller.
        /// </summary>
        private int m_OperationError;
        /// <summary>
        /// Non-null only while StartJoinerFeature or StopJoinerFeature runs, so a CancelOperation
        /// raised during that call goes to that joiner.
        /// </summary>
        private NSSJoiner m_WorkingJoiner;
        /// <summary>
        /// Decides whether Login registers the document-share session handlers; it has to be set
        /// before Login to take effect.
        /// </summary>
        public bool CreatedHandleNotifyDSSession = true;
        /// <summary>
        /// Starts at 1, the value that a failed Login and a finished Logout restore and that Login
        /// requires before connecting.
        /// </summary>
        private int m_ConnectStatus = 1;
        /// <summary>
        /// Starts at 5, the value a stopped feature returns to; StartFeatureSelf refuses to start
        /// unless the status is 5.
        /// </summary>
        private int m_FeatureStatus = 5;
        /// <summary>
        /// Logout blocks on this event until OnPBCStatusChanged sees the disconnect state while
        /// ConnectStatus is 3; auto-reset means each signal releases one wait.
        /// </summary>
        private AutoResetEvent m_LogoutCompleteEvent = new AutoResetEvent(false);
        /// <summary>
        /// Shared by every call that waits for a command reply, so those calls must not overlap;
        /// the reply handlers set it after storing their result.
        /// </summary>
        private AutoResetEvent m_CMDReturnEvent = new AutoResetEvent(false);
        /// <summary>
        /// Joiners keyed by joiner ID, with NSSJoiner values stored as object; readers cast them
        /// back.
        /// </summary>
        private Dictionary<string, object> m_Joiners = new Dictionary<string, object>();
        private PBCCommandAssistant m_CommandAssistant = new PBCCommandAssistant();
        /// <summary>
        /// When false, Login rejects records older than version 2.0 with error 27 before touching
        /// the connection.
        /// </summary>
        public bool AllowConnectFormerRx = true;

        /// <summary>
        /// Sets up settings and the default-instance registration, posts two audio configuration
        /// notifications, then starts the annotation window thread; construction does not connect
        /// anything.
        /// </summary>
        public NSSServer(ISerializerService serializerSvc)
        {
            serializer = serializerSvc;
            TxAttributes = new TxSettings(System.Environment.MachineName);

            // A PMSystem is created, with the LAN domain credentials applied first, only when no
            // default exists; m_bOwnPMS records that this instance created it.
            if (PMSystem.GetDefaultPMSystem() == null)
            {
                PMSystem.LanDomainUserName = NSSDefaultSetting.LanDomainUserName;
                PMSystem.LanDomainUserPassword = NSSDefaultSetting.LanDomainUserPassword;

                PMSystem pmSys = new PMSystem();
                this.m_bOwnPMS = true;
            }

            // Only the first instance becomes the default; a second NSSServer still works but
            // GetDefaultNSSServer keeps returning the first.
            if (g_NSSServer == null)
                g_NSSServer = this;
            
            m_JoinerFeatureIncomingEventHandler = new FeatureIncomingEventHandler(OnJoinersFeatureIncoming);

            // The same dictionary is cleared and refilled for each notification, and each payload
            // carries its value under the key VALUE.
            NotificationManagerManaged nc = NotificationManagerManaged.defaultNotificationManager();
            Dictionary<string, object> nCenter_Data = new Dictionary<string, object>();
            nCenter_Data.Clear();
            nCenter_Data["VALUE"] = 1;
            nc.PostNotification("PM_AUDIOINPUTOUTPUT_CONFIG_UAC_Index", nCenter_Data);
            nCenter_Data.Clear();
            nCenter_Data["VALUE"] = "Audio_Reader_UAC_Win";
            nc.PostNotification("PM_DESKTOP_CONFIG_AudioReaderName", nCenter_Data);

            // WPF windows need a single-threaded apartment with its own message loop. The thread
            // is marked STA and runs Dispatcher.Run, and IsBackground keeps it from holding the
            // process open at exit.
            Thread newWindowThread = new Thread(new ThreadStart(AnnotatorThread));
            newWindowThread.SetApartmentState(ApartmentState.STA);
            newWindowThread.IsBackground = true;
            newWindowThread.Start(); 
        }

        /// <summary>
        /// Runs on the thread started by the constructor. Windows created here are tied to this
        /// thread's dispatcher, so other threads must go through that dispatcher to use them.
        /// Dispatcher.Run blocks until the dispatcher shuts down.
        /// </summary>
        private void AnnotatorThread()
        {
            //Creation of annotation window
            _AnnotatorWindow = new WpfControlLibrary.PaintWindow();
            _AVANotePad = new WpfControlLibrary.PaintWindow();
            System.Windows.Threading.Dispatcher.Run();
        }

        /// <summary>
        /// Serializes TxAttributes into memory, then overwrites the settings file with the whole
        /// buffer. WriteTo copies everything regardless of the stream position. Exceptions from
        /// File.Create, such as a missing folder, reach the caller after the finally block disposes
        /// the stream.
        /// </summary>
        public async Task SavePrefSettings()
        {
            MemoryStream stream = (await serializer.Serialize<TxSettings>(TxAttributes) as MemoryStream)!;
            try
            {
                using (FileStream fs = File.Create(kSettingsFileFolder + @"\" + kSettingsFilePath))
                {
                    stream.WriteTo(fs);
                }
            }
            finally
            {
                if (stream != null)
                    await stream.DisposeAsync();
            }
        }

        /// <summary>
        /// Loads the settings file and replaces TxAttributes only when both reading and
        /// deserializing succeed. If the file is missing or unreadable, the empty stream fails to
        /// deserialize, that error is also swallowed, and the previous TxAttributes stays. Either
        /// way the current volume booster value is posted afterwards.
        /// </summary>
        public async Task RestorePreferences()
        {
            MemoryStream stream = new MemoryStream();
            try
            {
                using (FileStream fileStream = File.OpenRead(kSettingsFileFolder + @"\" + kSettingsFilePath))
                {
                    fileStream.CopyTo(stream);
                    // Rewinds after the copy so that the deserializer reads from the first byte
                    // rather than from the end.
                    stream.Position = 0;
                }
            }
            catch (Exception)
            {
            }

            try
            {
                var newTxSettings = await serializer.Deserialize<TxSettings>(stream);
                TxAttributes = newTxSettings;
            }
            catch (Exception)
            {
            }
            
            NotificationManagerManaged nc = NotificationManagerManaged.defaultNotificationManager();
            Dictionary<string, object> nCenter_Data = new Dictionary<string, object>();
            nCenter_Data.Clear();
            // Posted from whichever TxAttributes is in effect after the attempts above, so a
            // failed restore still publishes the existing value.
            nCenter_Data["VALUE"] = TxAttributes.VSpkVolBooster;
            nc.PostNotification("PM_Cam_Config_Audio_Vol_Booster", nCenter_Data);
        }

        /// <summary>
        /// Returns whatever PMSystem is the default, which another owner may have created.
        /// </summary>
        public PMSystem GetPMSystem()
        {
            return PMSystem.GetDefaultPMSystem();
        }


        /// <summary>
        /// Null before the first NSSServer is constructed and after ReleaseDefaultNSSServer.
        /// </summary>
        public static NSSServer GetDefaultNSSServer()
        {
            return g_NSSServer;
        }

        /// <summary>
        /// Release the default NSSServer object and, if it owns it, the corresponding PMSystem object
        /// </summary>
        public static void ReleaseDefaultNSSServer()
        {
            // Only the default instance's ownership flag is checked. Clearing g_NSSServer does not
            // log out or dispose that instance, and the next constructed NSSServer becomes the
            // default.
            if ((g_NSSServer != null) && g_NSSServer.m_bOwnPMS)
            {
                PMSystem.ReleaseDefaultPMSystem();
            }

            g_NSSServer = null;
        }


        /// <summary>
        /// Setting the current value raises nothing. A change raises ConnectStatusChanged
        /// synchronously on the caller's thread with old and new values; a successful Login raises
        /// it twice, 1 to 2 and then 2 to 0.
        /// </summary>
        public int ConnectStatus {
            get { return this.m_ConnectStatus; }
            set
            {
                if (this.m_ConnectStatus == value)
                {
                    return;
                }

                int oldValue = this.m_ConnectStatus;
                this.m_ConnectStatus = value;

                if (this.ConnectStatusChanged != null)
                {
                    this.ConnectStatusChanged(this, oldValue, value);
                }
            }
        }
        
        /// <summary>
        /// Same pattern as ConnectStatus. Because the event runs synchronously inside the setter, a
        /// subscriber can call CancelOperation before StartFeatureSelf or StopFeatureSelf
        /// continues.
        /// </summary>
        public int FeatureStatus
        {
            get
            {
                return this.m_FeatureStatus;
            }
            set
            {
                if (this.m_FeatureStatus == value)
                {
                    return;
                }

                int oldValue = this.m_FeatureStatus;
                this.m_FeatureStatus = value;

                if (this.FeatureStatusChanged != null)
                {
                    this.FeatureStatusChanged(this, oldValue, value);
                }
            }
        }

        /// <summary>
        /// Stores a new value silently; unlike FullScreenStatus it raises no event.
        /// </summary>
        public int OldFullScreenStatus
        {
            get { return this.m_OldFullScreenStatus; }
            set
            {
                if (this.m_OldFullScreenStatus == value)
                {
                    return;
                }
                this.m_OldFullScreenStatus = value;
            }
        }

        /// <summary>
        /// Copies the replaced value into m_OldFullScreenStatus before storing the new one. After a
        /// change from 0 to 1, OldFullScreenStatus is 0 and FullScreenStatusChanged receives 0 and
        /// 1.
        /// </summary>
        public int FullScreenStatus
        {
            get
            {
                return this.m_FullScreenStatus;
            }
            set
            {
                if (this.m_FullScreenStatus == value)
                {
                    return;
                }

                int oldValue = this.m_FullScreenStatus;
                this.m_OldFullScreenStatus = oldValue;
                this.m_FullScreenStatus = value;

                if (this.FullScreenStatusChanged != null)
                {
                    this.FullScreenStatusChanged(this, oldValue, value);
                }
            }
        }

        /// <summary>
        /// Raises ControlModeChanged only when the value actually changes, so Login setting 0 twice
        /// in a row produces at most one event.
        /// </summary>
        public int CurrentControlMode
        {
            get
            {
                return this.m_CurrentControlMode;
            }
            set
            {
                if (this.m_CurrentControlMode == value)
                {
                    return;
                }

                int oldValue = this.m_CurrentControlMode;
                this.m_CurrentControlMode = value;

                if (this.ControlModeChanged != null)
                {
                    this.ControlModeChanged(this, oldValue, value);
                }
            }
        }

        /// <summary>
        /// Plain flag with no change event; Login resets it to false, and StartJoinerFeature and
        /// StopJoinerFeature require it to be true.
        /// </summary>
        public bool isAdm
        {
            get { return this.m_isAdm; }
            set { this.m_isAdm = value; }
        }

        /// <summary>
        /// Becomes true in Login when a controller of version 1.2 or later reports
        /// IsConferenceControlDisable; this class has no path that sets it back to false.
        /// </summary>
        public bool isConferenceControlDisable
        {
            get { return this.m_isConferenceControlDisable; }
        }

        /// <summary>
        /// Reflects m_bWorkingAdmExist, which Login fills from the IsAdminExist property or from
        /// the CheckAdminExist reply.
        /// </summary>
        public bool isAdminExist
        {
            get {
                return this.m_bWorkingAdmExist;
            }
            set
            {
            }
        }

        /// <summary>
        /// Becomes true in Login only for records of version 2.0 or later whose controller reports
        /// IsRxControlBackChannel.
        /// </summary>
        public bool isRxControlBackChannel
        {
            get { return this.m_isRxControlBackChannel; }
        }

        /// <summary>
        /// Plain field access; setting null does not detach the feature, so callers clear its
        /// m_NSSServer themselves, as the stop paths do.
        /// </summary>
        public NSSModel.NSSFeature CurrentFeature
        {
            get { return m_CurrentFeature; }
            set { m_CurrentFeature = value; }
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so callers see joiners added and removed
        /// by the command handlers.
        /// </summary>
        public Dictionary<string, object> Joiners
        {
            get { return this.m_Joiners; }
        }

        /// <summary>
        /// Null before Login and after Logout; RetainDocumentShare and ReleaseDocumentShare
        /// dereference it directly.
        /// </summary>
        public PMPBCManaged PlaybackController
        {
            get { return m_CSPBC; }
        }

        public delegate void ConnectStatusChangedEventHandler(object Sender, int oldValue, int newValue);
        public event ConnectStatusChangedEventHandler ConnectStatusChanged;

        public event FeatureStatusChangedEventHandler FeatureStatusChanged;

        public event FullScreenStatusChangedEventHandler FullScreenStatusChanged;

        public delegate void ControlModeChangedEventHandler(object Sender, int oldValue, int newValue);
        public event ControlModeChangedEventHandler ControlModeChanged;

        /// <summary>
        /// State is 0 when OnAddJoiner reports new joiners and 1 when OnRemoveJoiner reports
        /// removed ones; changeList maps joiner ID to NSSJoiner.
        /// </summary>
        public delegate void JoinersChangedEventHandler(object Sender, int State, Dictionary<string, object> changeList);
        public event JoinersChangedEventHandler JoinersChanged;

        /// <summary>
        /// FeatureIncoming lets a subscriber supply, through the ref argument, the feature object
        /// that a start begun elsewhere binds to; JoinerFeatureIncoming passes on the same request
        /// from individual joiners.
        /// </summary>
        public event FeatureIncomingEventHandler FeatureIncoming;
        public event FeatureIncomingEventHandler JoinerFeatureIncoming;

        private delegate void SetModeContextInGUIThread(int controlMode, bool bAdm);
        private delegate void SetOutContextInGUIThread();

        /// <summary>
        /// Sets the mode before the admin flag, so ControlModeChanged subscribers still see the
        /// previous isAdm value.
        /// </summary>
        private void execSetModeContextInGUIThread(int controlMode, bool bAdm)
        {
            CurrentControlMode = controlMode;
            isAdm = bAdm;
        }

        /// <summary>
        /// When a feature handle is already recorded, a different handle is logged and ignored;
        /// with none recorded, any handle is accepted. m_CurrentFeature must already be set,
        /// normally by BeforeFeatureStart or StartFeatureSelf, because OnFeatureDidStart is called
        /// without a null check.
        /// </summary>
        private void execSetScreenMirroringContextInGUIThread(string FeatureName, object hFeature, Dictionary<string, object> Info)
        {
            if (m_hFeatureDT != null && !m_hFeatureDT.Equals(hFeature))
            {
                PMSystem.OutputDebugMessage("Logic error, new running feautre is not the same as the current feature. running feature:{0}, new feature:{1}", new object[] { m_hFeatureDT, hFeature });
                return;
            }

            m_CurrentFeature.OnFeatureDidStart();
            FeatureStatus = 2;
        }

        /// <summary>
        /// Returns at once when the status is already 5, so repeated stop notifications do nothing.
        /// FeatureStatus is set to 5 before CurrentFeature is detached, so FeatureStatusChanged
        /// subscribers can still read the stopped feature.
        /// </summary>
        private void execSetScreenMirrorStoppedContextInGUIThread(string FeatureName, object hFeature)
        {
            if (FeatureStatus == 5)
            {
                return;
            }

            PMSystem.OutputDebugMessage("Mirroring stop, feature handle:0x{0}", new object[] { m_hFeatureDT });
            if (m_CurrentFeature != null)
            {
                m_CurrentFeature.OnFeatureDidStop();
            }

            m_hFeatureDT = null;
            FeatureStatus = 5;

            if (CurrentFeature != null)
            {
                CurrentFeature.m_NSSServer = null;
                CurrentFeature = null;
            }
        }

        /// <summary>
        /// Does no handle check of its own; OnFeatureStatusChanged has already compared the handle
        /// before routing here.
        /// </summary>
        private void execSetScreenSuspendContextInGUIThread(string FeatureName, object hFeature)
        {
            FeatureStatus = 3;
        }

        public bool CanFeatureStart(string FeatureName)
        {
            bool canStart = true;
            if (canStart)
            {
                FeatureStatus = -1;
            }
            return canStart;
        }

        /// <summary>
        /// Handles only the screen-mirror feature. When no feature is current, as when a start
        /// begins outside StartFeatureSelf, FeatureIncoming subscribers may supply one, and
        /// otherwise a new NSSFeature is built; a feature already set by StartFeatureSelf is kept.
        /// Either way the handle is recorded and the status becomes 1 before OnFeatureStart runs.
        /// </summary>
        public void BeforeFeatureStart(string FeatureName, object FeatureHandle)
        {
            if (NSSModel.NSSFeature.TranslateFeatureName(FeatureName) != NSSModel.NSSFeature.FeatureID.kNSSServer_Feature_ScreenMirror)
            {
                return;
            }

            if (m_CurrentFeature == null)
            {
                NSSModel.NSSFeature bindingFeature = null;
                if (this.FeatureIncoming != null)
                {
                    this.FeatureIncoming(this, NSSModel.NSSFeature.TranslateFeatureName(FeatureName), ref bindingFeature);
                }

                if (bindingFeature == null)
                {
                    m_CurrentFeature = new NSSModel.NSSFeature(NSSModel.NSSFeature.TranslateFeatureName(FeatureName));
                    m_CurrentFeature.m_NSSServer = this;
                }
                else
                {
                    m_CurrentFeature = bindingFeature;
                    m_CurrentFeature.m_NSSServer = this;
                }
            }

            m_hFeatureDT = FeatureHandle;
            FeatureStatus = 1;

            if (m_CurrentFeature != null)
            {
                m_CurrentFeature.OnFeatureStart();
            }
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            if (FeatureStatus == 2)
            {
                int width = 0;
                int height = 0;
                if (CurrentFeature is NSSModel.NSSScreenMirror screenMirror)
                {
                    ChangeVideoDimension(screenMirror, width, height);
                }
            }
        }

        /// <summary>
        /// Ignores every feature except the screen mirror. State 1002 is routed before the handle
        /// checks, because the start path does its own handle comparison. States 1004 and 1005 are
        /// acted on only for the recorded handle, and any other state is ignored. Every branch also
        /// returns early when no MAUI Application is running.
        /// </summary>
        public void OnFeatureStatusChanged(string FeatureName, object FeatureHandle, int State, Dictionary<string, object> Info)
        {
            if (NSSModel.NSSFeature.TranslateFeatureName(FeatureName) != NSSModel.NSSFeature.FeatureID.kNSSServer_Feature_ScreenMirror)
            {
                return;
            }

            if (State == 1002)
            {
                if (Microsoft.Maui.Controls.Application.Current == null)
                {
                    return;
                }
                execSetScreenMirroringContextInGUIThread(FeatureName, FeatureHandle, null);
                return;
            }
            
            if (m_hFeatureDT == null)
            {
                return;
            }
            if (!m_hFeatureDT.Equals(FeatureHandle))
            {
                return;
            }

            if (State == 1004)
            {
                if (Microsoft.Maui.Controls.Application.Current == null)
                {
                    return;
                }
                execSetScreenMirrorStoppedContextInGUIThread(FeatureName, FeatureHandle);
            }
            else if (State == 1005)
            {
                if (Microsoft.Maui.Controls.Application.Current == null)
                {
                    return;
                }
                execSetScreenSuspendContextInGUIThread(FeatureName, FeatureHandle);
            }
        }

        /// <summary>
        /// Maps State 1 to FullScreenStatus 1 and State 0 to FullScreenStatus 0; other values are
        /// ignored. OnUpdateAdmUIFullScreen calls it for this machine's own joiner.
        /// </summary>
        public void OnFullScreenStatusChanged(int State)
        {
            if (State == 1) {
                if (Microsoft.Maui.Controls.Application.Current == null)
                {
                    return;
                }

                execSetFullScreenContextInGUIThread();
                return;
            }

            if (State == 0) {
                if (Microsoft.Maui.Controls.Application.Current == null)
                {
                    return;
                }
                execFullScreenStoppingContextInGUIThread();
                return;
            }
            
        }

        private void execSetFullScreenContextInGUIThread()
        {
            this.FullScreenStatus = 1;
        }

        private void execFullScreenStoppingContextInGUIThread()
        {
            this.FullScreenStatus = 0;
        }
        

        /// <summary>
        /// Acts only on the connected controller's handle and only on state 1004. During Logout
        /// (ConnectStatus 3) it just releases the thread waiting in Logout, which finishes the
        /// cleanup itself. Otherwise it cancels pending command waits and returns ConnectStatus to
        /// 1 without clearing the controller or joiners.
        /// </summary>
        public void OnPBCStatusChanged(object PBCHandle, int State, Dictionary<string, object> Info)
        {
            if (m_hCSPBC == null)
            {
                return;
            }
            if (!m_hCSPBC.Equals(PBCHandle))
            {
                return;
            }

            if (State == 1004)
            {
                if (m_ConnectStatus == 3)
                {
                    m_LogoutCompleteEvent.Set();
                    return;
                }

                if (Microsoft.Maui.Controls.Application.Current == null)
                {
                    return;
                }
               

                m_CommandAssistant.CancelWait();
                ConnectStatus = 1;
            }
        }

        /// <summary>
        /// Maps each command name the controller may send to its handler and keeps the returned
        /// token. The two document-share session handlers are added only when
        /// CreatedHandleNotifyDSSession is true. Login calls this once the controller is stored.
        /// </summary>
        private void AddPBCCmdHandlers()
        {
            this.cmdHandleChangeToConfCtrl = m_CSPBC.AddCommandHandler("ChangeToConfCtrl", new CommandHandler(this.OnChangeToConfCtrl));

            this.cmdHandleChangeToNormal = m_CSPBC.AddCommandHandler("ChangeToNormal", new CommandHandler(this.OnChangeToNormal));

            this.cmdHandleStartFeatureRequest = m_CSPBC.AddCommandHandler("NS_CMD_Replay", new CommandHandler(this.OnStartFeatureRequest));

            this.cmdHandleAddJoiner = m_CSPBC.AddCommandHandler("AddJoiner", new CommandHandler(this.OnAddJoiner));
            this.cmdHandleRemoveJoiner = m_CSPBC.AddCommandHandler("RemoveJoiner", new CommandHandler(this.OnRemoveJoiner));
            this.cmdHandleUpdateAdmUIPlay = m_CSPBC.AddCommandHandler("UpdateAdmUIPlay", new CommandHandler(this.OnUpdateAdmUIPlay));
            this.cmdHandleUpdateAdmUIStop = m_CSPBC.AddCommandHandler("UpdateAdmUIStop", new CommandHandler(this.OnUpdateAdmUIStop));
            this.cmdHandleUpdateAdmUIFullScreen = m_CSPBC.AddCommandHandler("UpdateAdmUIFullScreen", new CommandHandler(this.OnUpdateAdmUIFullScreen));

            if (CreatedHandleNotifyDSSession)
            {
                this.cmdHandleNotifyDSSessionStarted = m_CSPBC.AddCommandHandler("NotifyDS_ShareSessionStarted", new CommandHandler(this.OnNotifyDSSessionStarted));
                this.cmdHandleNotifyDSSessionStopped = m_CSPBC.AddCommandHandler("NotifyDS_ShareSessionStopped", new CommandHandler(this.OnNotifyDSSessionStopped));
            }

            this.cmdHandleCheckPresentState = m_CSPBC.AddCommandHandler("NSS_CMD_CheckPresentState", new CommandHandler(this.OnCheckPresentState));

        }

        /// <summary>
        /// Removes each registered handler under the same name used to add it and nulls the token,
        /// so a second call does nothing. It needs m_CSPBC to be non-null, which is why Logout
        /// calls it before disconnecting.
        /// </summary>
        private void RemPBCCmdHandlers()
        {
            if (cmdHandleChangeToConfCtrl != null)
            {
                m_CSPBC.RemoveCommandHandler("ChangeToConfCtrl", cmdHandleChangeToConfCtrl);
                cmdHandleChangeToConfCtrl = null;
            }
            if (cmdHandleChangeToNormal != null)
            {
                m_CSPBC.RemoveCommandHandler("ChangeToNormal", cmdHandleChangeToNormal);
                cmdHandleChangeToNormal = null;
            }
            if (cmdHandleAddJoiner != null)
            {
                m_CSPBC.RemoveCommandHandler("AddJoiner", cmdHandleAddJoiner);
                cmdHandleAddJoiner = null;
            }
            if (cmdHandleRemoveJoiner != null)
            {
                m_CSPBC.RemoveCommandHandler("RemoveJoiner", cmdHandleRemoveJoiner);
                cmdHandleRemoveJoiner = null;
            }
            if (cmdHandleUpdateAdmUIPlay != null)
            {
                m_CSPBC.RemoveCommandHandler("UpdateAdmUIPlay", cmdHandleUpdateAdmUIPlay);
                cmdHandleUpdateAdmUIPlay = null;
            }
            if (cmdHandleUpdateAdmUIStop != null)
            {
                m_CSPBC.RemoveCommandHandler("UpdateAdmUIStop", cmdHandleUpdateAdmUIStop);
                cmdHandleUpdateAdmUIStop = null;
            }
          
            if (cmdHandleStartFeatureRequest != null)
            {
                m_CSPBC.RemoveCommandHandler("NS_CMD_Replay", cmdHandleStartFeatureRequest);
                cmdHandleStartFeatureRequest = null;
            }
            if (cmdHandleNotifyDSSessionStarted != null)
            {
                m_CSPBC.RemoveCommandHandler("NotifyDS_ShareSessionStarted", cmdHandleNotifyDSSessionStarted);
                cmdHandleNotifyDSSessionStarted = null;
            }
            if (cmdHandleNotifyDSSessionStopped != null)
            {
                m_CSPBC.RemoveCommandHandler("NotifyDS_ShareSessionStopped", cmdHandleNotifyDSSessionStopped);
                cmdHandleNotifyDSSessionStopped = null;
            }
            if (cmdHandleUpdateAdmUIFullScreen != null)
            {
                m_CSPBC.RemoveCommandHandler("UpdateAdmUIFullScreen", cmdHandleUpdateAdmUIFullScreen);
                cmdHandleUpdateAdmUIFullScreen = null;
            }
            if (cmdHandleCheckPresentState != null)
            {
                m_CSPBC.RemoveCommandHandler("NSS_CMD_CheckPresentState", cmdHandleCheckPresentState);
                cmdHandleCheckPresentState = null;
            }
        }

        /// <summary>
        /// Requires ConnectStatus 1, returning 18 otherwise, and may reject old records when
        /// AllowConnectFormerRx is false. It connects, then reads capabilities by record version:
        /// at 2.0 or later both the 2.0 block and the 1.2 block run; at 1.2 to below 2.0 only the
        /// 1.2 block; at 1.0 to below 1.2 only IsAdminExist is read; below 1.0 the CheckAdminExist
        /// command is issued. It then registers handlers and requests the joiner list.
        /// </summary>
        public PMPlayerError Login(BelongingsRecordManaged record)
        {
            if (m_ConnectStatus != 1)
            {
                return (PMPlayerError)18;
            }
            if (!AllowConnectFormerRx && record.IsVersionLessThan(2, 0))
            {
                return (PMPlayerError)27;
            }

            PMPlayerManaged player = PMSystem.GetDefaultPMSystem().m_PMPlayer;
            // The caller's record is modified in place with a fixed valid flag, port and wanted
            // feature before it is used to connect.
            record.m_bValid = true;
            record.m_Port = 6618;
            record.m_WantedFeature = 128;

            ConnectStatus = 2;
            CurrentControlMode = 0;
            isAdm = false;

            PMPBCManaged pbc = null;
            // On failure ConnectStatus goes back to 1 and nothing is stored, so Login can simply
            // be called again.
            PMPlayerError error = player.Connect(record, "PBC_ConferenceService", ref pbc);
            if (error != 0)
            {
                ConnectStatus = 1;
                return error;
            }

            m_CSPBC = pbc;
            // The GUI delegate makes the controller's callbacks reach this instance, and the
            // handle is kept to filter them in OnPBCStatusChanged.
            m_CSPBC.SetGUIDelegate(this);
            m_hCSPBC = m_CSPBC.GetHandle();
            m_CurrentLoginRecord = record;
            m_LastLoginRecord = record;

            Dictionary<string, object> actionData = new Dictionary<string, object>();
            // Cleared before the property reads so that a previous session's admin state cannot
            // carry over.
            m_bWorkingAdmExist = false;

            if (record.IsVersionGreaterThan_EqualTo(2, 0))
            {
                object rxControlBackChannel = false;
                m_CSPBC.GetProperty("IsRxControlBackChannel", ref rxControlBackChannel);
                if ((bool)rxControlBackChannel)
                {
                    m_isRxControlBackChannel = true;
                }
            }

            if (record.IsVersionGreaterThan_EqualTo(1, 2))
            {
                object conferenceControlDisable = false;
                m_CSPBC.GetProperty("IsConferenceControlDisable", ref conferenceControlDisable);
                if ((bool)conferenceControlDisable)
                {
                    m_isConferenceControlDisable = true;
                }

                object adminExist = false;
                m_CSPBC.GetProperty("IsAdminExist", ref adminExist);
                if ((bool)adminExist)
                {
                    m_bWorkingAdmExist = true;
                }
            }
            else if (record.IsVersionGreaterThan_EqualTo(1, 0))
            {
                object adminExist = false;
                m_CSPBC.GetProperty("IsAdminExist", ref adminExist);
                if ((bool)adminExist)
                {
                    m_bWorkingAdmExist = true;
                }
            }
            else if (m_CommandAssistant.IssueTo(m_CSPBC, "CheckAdminExist", actionData, new PBCReturnHandler(this.OnCheckAdminExistReturn), 0, true, false, 30) != 0)
            {
                Console.WriteLine("issue command check admin exist failed!!!");
            }

            // With an admin present the mode becomes 1, otherwise 0; in both cases this machine
            // starts as a non-admin.
            if (m_bWorkingAdmExist)
            {
                CurrentControlMode = 1;
                isAdm = false;
            }
            else
            {
                CurrentControlMode = 0;
                isAdm = false;
            }

            // Handlers are registered before the joiner list is requested; OnReturnGetJoinerList
            // merges its reply with any joiners already added by AddJoiner commands.
            AddPBCCmdHandlers();
            m_CommandAssistant.IssueTo(m_CSPBC, "GetJoinerList", actionData, new PBCReturnHandler(this.OnReturnGetJoinerList), 0, false, false, 0);
            // Feature status is reset before ConnectStatus becomes 0, so ConnectStatusChanged
            // subscribers already see an idle feature.
            FeatureStatus = 5;
            ConnectStatus = 0;
            return 0;
        }

        /// <summary>
        /// Returns 22 when no login has happened yet; otherwise logs in again with the last record,
        /// which Logout refreshes from the current one.
        /// </summary>
        public PMPlayerError Relogin()
        {
            if (m_LastLoginRecord == null)
            {
                return (PMPlayerError)22;
            }
            return Login(m_LastLoginRecord);
        }

        /// <summary>
        /// Does nothing unless connected (ConnectStatus 0) with the feature idle (status 5), so a
        /// running feature has to be stopped first. ConnectStatus 3 is set before Disconnect so
        /// that OnPBCStatusChanged signals this thread instead of resetting state itself.
        /// </summary>
        public void Logout()
        {
            if (m_ConnectStatus != 0)
            {
                return;
            }
            if (m_FeatureStatus != 5)
            {
                return;
            }

            RemPBCCmdHandlers();
            ConnectStatus = 3;
            PMSystem.GetDefaultPMSystem().m_PMPlayer.Disconnect(m_CSPBC);
            // Waits without a timeout until OnPBCStatusChanged reports the disconnect for this
            // controller.
            m_LogoutCompleteEvent.WaitOne();
            m_CommandAssistant.CancelWait();
            ConnectStatus = 1;

            if (m_CSPBC != null)
            {
                m_CSPBC = null;
                m_hCSPBC = null;
            }

            // Joiners are dropped without raising JoinersChanged, and the current record moves to
            // m_LastLoginRecord for Relogin.
            m_Joiners.Clear();
            m_LastLoginRecord = m_CurrentLoginRecord;
            m_CurrentLoginRecord = null;
        }

        public BelongingsRecordManaged GetCurrentLoginRecord()
        {
            return m_CurrentLoginRecord;
        }

        public int StartFeature(NSSModel.NSSFeature Feature)
        {
            return StartFeature(Feature, null);
        }

        /// <summary>
        /// Returns -1 when not logged in; both values of the control mode lead to StartFeatureSelf.
        /// </summary>
        public int StartFeature(NSSModel.NSSFeature Feature, Dictionary<string, object> Options)
        {
            if (m_CSPBC == null)
            {
                return -1;
            }
            if (m_CurrentControlMode == 0)
            {
                return StartFeatureSelf(Feature, Options);
            }
            return StartFeatureSelf(Feature, Options);
        }

        /// <summary>
        /// Stopping while not logged in, or while the status is not 2 or 3, counts as success and
        /// returns 0 without sending anything.
        /// </summary>
        public int StopFeature(NSSModel.NSSFeature Feature)
        {
            if (m_CSPBC == null)
            {
                return 0;
            }
            if (m_FeatureStatus != 2 && m_FeatureStatus != 3)
            {
                return 0;
            }
            if (m_CurrentControlMode == 0)
            {
                return StopFeatureSelf(Feature);
            }
            return StopFeatureSelf(Feature);
        }

        /// <summary>
        /// Returns -1 for a feature that is not current or for any status other than 2 or 3; status
        /// 3 is already suspended and returns 0. For example, a call while starting (status 1)
        /// returns -1.
        /// </summary>
        public int SuspendFeature(NSSModel.NSSFeature Feature)
        {
            if (m_CSPBC == null)
            {
                return 0;
            }
            if (CurrentFeature != Feature)
            {
                return -1;
            }
            if (m_FeatureStatus == 3)
            {
                return 0;
            }
            if (m_FeatureStatus != 2)
            {
                return -1;
            }
            if (m_CurrentControlMode == 0)
            {
                return SuspendFeatureSelf(Feature);
            }
            return SuspendFeatureSelf(Feature);
        }

        /// <summary>
        /// Mirror of SuspendFeature: status 2 returns 0 because the feature is already running,
        /// status 3 is resumed, and any other status returns -1.
        /// </summary>
        public int ResumeFeature(NSSModel.NSSFeature Feature)
        {
            if (m_CSPBC == null)
            {
                return 0;
            }
            if (CurrentFeature != Feature)
            {
                return -1;
            }
            if (m_FeatureStatus == 2)
            {
                return 0;
            }
            if (m_FeatureStatus != 3)
            {
                return -1;
            }
            if (m_CurrentControlMode == 0)
            {
                return ResumeFeatureSelf(Feature);
            }
            return ResumeFeatureSelf(Feature);
        }

        /// <summary>
        /// Requires status 2 or 3, and m_Self must have been set by OnReturnGetJoinerList. A failed
        /// job forces FullScreenStatus to 0. On success the status is left for the
        /// UpdateAdmUIFullScreen command to update.
        /// </summary>
        public int StartFullScreen()
        {
            if (m_FeatureStatus != 2 && m_FeatureStatus != 3)
            {
                return -1;
            }

            int result = 0;
            Dictionary<string, object> jobData = new Dictionary<string, object>();
            jobData["EnterFullViewMode"] = m_Self.JoinerID;
            // Any previous job reference is dropped; IssueJobTo fills m_pWorkingJob again through
            // its ref parameter.
            if (m_pWorkingJob != null)
            {
                m_pWorkingJob = null;
            }
            result = m_CommandAssistant.IssueJobTo(m_CSPBC, "EnterFullViewMode", jobData, ref m_pWorkingJob, true, false, 30);
            if (result != 0)
            {
                FullScreenStatus = 0;
            }
            return result;
        }

        /// <summary>
        /// Same preconditions as StartFullScreen; a failed job forces FullScreenStatus back to 1.
        /// </summary>
        public int StopFullScreen()
        {
            if (m_FeatureStatus != 2 && m_FeatureStatus != 3)
            {
                return -1;
            }

            int result = 0;
            Dictionary<string, object> jobData = new Dictionary<string, object>();
            jobData["LeaveFullViewMode"] = m_Self.JoinerID;
            if (m_pWorkingJob != null)
            {
                m_pWorkingJob = null;
            }
            result = m_CommandAssistant.IssueJobTo(m_CSPBC, "LeaveFullViewMode", jobData, ref m_pWorkingJob, true, false, 30);
            if (result != 0)
            {
                FullScreenStatus = 1;
            }
            return result;
        }

        /// <summary>
        /// The joiner is looked up by ID only, and -1 is returned when no entry is stored under
        /// that ID.
        /// </summary>
        public int StartJoinerFullScreen(NSSJoiner Joiner)
        {
            if (m_Joiners.GetValueOrDefault(Joiner.JoinerID) == null)
            {
                return -1;
            }
            return Joiner.StartFullScreen();
        }

        public int StopJoinerFullScreen(NSSJoiner Joiner)
        {
            if (m_Joiners.GetValueOrDefault(Joiner.JoinerID) == null)
            {
                return -1;
            }
            return Joiner.StopFullScreen();
        }

        /// <summary>
        /// Needs the given feature to be current and running (status 2); not being logged in
        /// returns 0. It returns as soon as the controller accepts the command. The reply still
        /// reaches OnSetModeReturn, which sets m_WorkingResult and signals m_CMDReturnEvent.
        /// </summary>
        public int ChangeStreamMode(NSSModel.NSSFeature Feature, PMStream_AttributeSet mode)
        {
            if (m_CSPBC == null)
            {
                return 0;
            }
            if (CurrentFeature != Feature)
            {
                return -1;
            }
            if (m_FeatureStatus != 2)
            {
                return -1;
            }

            Dictionary<string, object> actionData = new Dictionary<string, object>();
            actionData["Mode"] = (int)mode;
            actionData["FeatureID"] = NSSModel.NSSFeature.TranslateFeatureID(Feature.m_FeatureID);
            if (m_CSPBC.Command("PM_PBC_CMD_Set_StreamMode", actionData, new PBCReturnHandler(this.OnSetModeReturn)))
            {
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// Sends stream mode 3 with the new size and blocks until OnSetModeReturn stores the reply
        /// code. A rejected command skips the wait and returns -1, as does a negative reply code.
        /// </summary>
        public int ChangeVideoDimension(NSSModel.NSSFeature Feature, int Width, int Height)
        {
            if (m_CSPBC == null)
            {
                return 0;
            }
            if (CurrentFeature != Feature)
            {
                return -1;
            }
            if (m_FeatureStatus != 2)
            {
                return -1;
            }

            Dictionary<string, object> actionData = new Dictionary<string, object>();
            actionData["Mode"] = 3;
            actionData["FeatureID"] = NSSModel.NSSFeature.TranslateFeatureID(Feature.m_FeatureID);
            actionData["Width"] = Width;
            actionData["Height"] = Height;
            // Clears any signal left by an earlier reply that nobody waited for, such as
            // ChangeStreamMode's, so the wait below matches this command's reply.
            m_CMDReturnEvent.Reset();
            bool succeeded = m_CSPBC.Command("PM_PBC_CMD_Set_StreamMode", actionData, new PBCReturnHandler(this.OnSetModeReturn));
            if (succeeded)
                NSSModel.NSSModelUtils.Wait(m_CMDReturnEvent, NSSModel.NSSModelUtils.InfiniteTimeout);
            if (m_WorkingResult < 0)
            {
                succeeded = false;
            }
            if (succeeded)
            {
                return 0;
            }
            return -1;
        }

        public int StartJoinerFeature(NSSJoiner Joiner, NSSModel.NSSFeature Feature)
        {
            return StartJoinerFeature(Joiner, Feature, null);
        }

        /// <summary>
        /// Allowed only when logged in, in control mode 1 and admin. The stored joiner for the ID
        /// does the work, and m_WorkingJoiner points at it for the duration so that CancelOperation
        /// calls are forwarded there.
        /// </summary>
        public int StartJoinerFeature(NSSJoiner Joiner, NSSModel.NSSFeature Feature, Dictionary<string, object> Options)
        {
            if (m_CSPBC == null)
            {
                return -1;
            }
            if (m_CurrentControlMode != 1)
            {
                return -1;
            }
            if (!m_isAdm)
            {
                return -1;
            }

            m_WorkingJoiner = (NSSJoiner)m_Joiners.GetValueOrDefault(Joiner.JoinerID);
            if (m_WorkingJoiner == null)
            {
                return -1;
            }
            int result = m_WorkingJoiner.StartFeature(Feature, Options);
            m_WorkingJoiner = null;
            return result;
        }

        /// <summary>
        /// Same checks and CancelOperation routing as StartJoinerFeature, but the joiner is asked
        /// to stop the feature.
        /// </summary>
        public int StopJoinerFeature(NSSJoiner Joiner, NSSModel.NSSFeature Feature)
        {
            if (m_CSPBC == null)
            {
                return -1;
            }
            if (m_CurrentControlMode != 1)
            {
                return -1;
            }
            if (!m_isAdm)
            {
                return -1;
            }

            m_WorkingJoiner = (NSSJoiner)m_Joiners.GetValueOrDefault(Joiner.JoinerID);
            if (m_WorkingJoiner == null)
            {
                return -1;
            }
            int result = m_WorkingJoiner.StopFeature(Feature);
            m_WorkingJoiner = null;
            return result;
        }

        /// <summary>
        /// During a joiner operation the error goes to that joiner. Otherwise it is stored for
        /// StartFeatureSelf or StopFeatureSelf, which check it right after changing FeatureStatus.
        /// </summary>
        public void CancelOperation(int errorCode)
        {
            if (m_WorkingJoiner != null)
            {
                m_WorkingJoiner.CancelOperation(errorCode);
                return;
            }
            m_OperationError = errorCode;
        }

        /// <summary>
        /// Requires status 5. It builds the transfer job, adding Options after the reserved keys,
        /// so an option named JobName, NextName or FeatureID makes Dictionary.Add throw
        /// ArgumentException. Status 1 is set and then checked for a cancel raised from
        /// FeatureStatusChanged, after which the feature is made current and the job is issued.
        /// </summary>
        private int StartFeatureSelf(NSSModel.NSSFeature Feature, Dictionary<string, object> Options)
        {
            Console.WriteLine("StartFeatureSelf enter!!!");
            if (m_FeatureStatus != 5)
            {
                return -1;
            }

            int result;
            Dictionary<string, object> jobData = new Dictionary<string, object>();
            jobData["JobName"] = "NS_CMD_Transfer";
            jobData["NextName"] = m_CurrentLoginRecord.m_OwnerID;
            jobData["FeatureID"] = NSSModel.NSSFeature.TranslateFeatureID(Feature.m_FeatureID);
            if (Options != null)
            {
                foreach (KeyValuePair<string, object> option in Options)
                {
                    jobData.Add(option.Key, option.Value);
                }
            }

            m_OperationError = 0;
            FeatureStatus = 1;
            if (m_OperationError != 0)
            {
                result = m_OperationError;
            }
            else
            {
                CurrentFeature = Feature;
                // Clearing the recorded handle lets BeforeFeatureStart and the mirroring callback
                // accept whatever handle the new feature starts with.
                m_hFeatureDT = null;
                m_OperationError = 0;
                CurrentFeature.m_NSSServer = this;
                if (m_OperationError != 0)
                {
                    result = m_OperationError;
                }
                else
                {
                    if (m_pWorkingJob != null)
                    {
                        m_pWorkingJob = null;
                    }
                    result = m_CommandAssistant.IssueJobTo(m_CSPBC, "NS_CMD_Transfer", jobData, ref m_pWorkingJob, true, false, 30);
                }
            }

            // A result of -10 is only logged when callbacks have already moved the status away
            // from 1, for example to 2 once mirroring began. If the status is still 1, -10 is
            // rolled back like any other error: the feature is detached and the status returns to
            // 5.
            if (result == -10 && FeatureStatus != 1)
            {
                PMSystem.OutputDebugMessage("Issue command without ack!!! cmd name:{0}", new object[] { "NS_CMD_Transfer" });
            }
            else if (result != 0)
            {
                if (CurrentFeature != null)
                {
                    CurrentFeature.m_NSSServer = null;
                }
                CurrentFeature = null;
                FeatureStatus = 5;
            }
            return result;
        }

        /// <summary>
        /// Saves the current status, sets 4 and calls OnFeatureStop, so m_CurrentFeature must be
        /// non-null. A cancel from FeatureStatusChanged skips both requests; otherwise the stop job
        /// is issued and PM_PBC_CMD_StopFeature is sent whatever the job returned.
        /// </summary>
        private int StopFeatureSelf(NSSModel.NSSFeature Feature)
        {
            int result = 0;
            int oldStatus = m_FeatureStatus;
            Dictionary<string, object> jobData = new Dictionary<string, object>();
            jobData["JobName"] = "NSS_CMD_StopFeature";
            jobData["JoinerID"] = m_CurrentLoginRecord.m_OwnerID;
            jobData["Requester"] = m_CurrentLoginRecord.m_OwnerID;
            jobData["FeatureID"] = NSSModel.NSSFeature.TranslateFeatureID(Feature.m_FeatureID);

            m_OperationError = 0;
            FeatureStatus = 4;
            m_CurrentFeature.OnFeatureStop();
            if (m_OperationError != 0)
            {
                result = m_OperationError;
            }
            else
            {
                if (m_pWorkingJob != null)
                {
                    m_pWorkingJob = null;
                }
                result = m_CommandAssistant.IssueJobTo(m_CSPBC, "NSS_CMD_StopFeature", jobData, ref m_pWorkingJob, true, false, 30);

                Dictionary<string, object> actionData = new Dictionary<string, object>();
                actionData["FeatureID"] = NSSModel.NSSFeature.TranslateFeatureID(Feature.m_FeatureID);
                m_CSPBC.Command("PM_PBC_CMD_StopFeature", actionData, null);
            }

            // Like the start path, -10 is tolerated when the status has already left 4. Any other
            // failure restores the saved status; for example, a stop from 2 that fails goes back
            // to 2.
            if (result == -10 && FeatureStatus != 4)
            {
                PMSystem.OutputDebugMessage("Issue command without ack!!! cmd name:{0}", new object[] { "NSS_CMD_StopFeature" });
            }
            else if (result != 0)
            {
                FeatureStatus = oldStatus;
            }
            return result;
        }

        /// <summary>
        /// Leaves FeatureStatus alone; status 3 is set later, when the suspend callback arrives.
        /// </summary>
        private int SuspendFeatureSelf(NSSModel.NSSFeature Feature)
        {
            Dictionary<string, object> jobData = new Dictionary<string, object>();
            jobData["JobName"] = "NSS_CMD_SuspendFeature";
            jobData["JoinerID"] = m_CurrentLoginRecord.m_OwnerID;
            jobData["Requester"] = m_CurrentLoginRecord.m_OwnerID;
            jobData["FeatureID"] = NSSModel.NSSFeature.TranslateFeatureID(Feature.m_FeatureID);
            if (m_pWorkingJob != null)
            {
                m_pWorkingJob = null;
            }
            return m_CommandAssistant.IssueJobTo(m_CSPBC, "NSS_CMD_SuspendFeature", jobData, ref m_pWorkingJob, true, false, 30);
        }

        /// <summary>
        /// Leaves FeatureStatus alone; the job result is returned as is.
        /// </summary>
        private int ResumeFeatureSelf(NSSModel.NSSFeature Feature)
        {
            Dictionary<string, object> jobData = new Dictionary<string, object>();
            jobData["JobName"] = "NSS_CMD_ResumeFeature";
            jobData["JoinerID"] = m_CurrentLoginRecord.m_OwnerID;
            jobData["Requester"] = m_CurrentLoginRecord.m_OwnerID;
            jobData["FeatureID"] = NSSModel.NSSFeature.TranslateFeatureID(Feature.m_FeatureID);
            if (m_pWorkingJob != null)
            {
                m_pWorkingJob = null;
            }
            return m_CommandAssistant.IssueJobTo(m_CSPBC, "NSS_CMD_ResumeFeature", jobData, ref m_pWorkingJob, true, false, 30);
        }

        /// <summary>
        /// InData must hold a bool under AdminExist; a missing key or another type throws from this
        /// handler.
        /// </summary>
        private void OnCheckAdminExistReturn(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            Console.WriteLine("Check Admin Exist return");
            m_bWorkingAdmExist = (bool)InData["AdminExist"];
        }


        /// <summary>
        /// Remote switch to control mode 1, ignored while no MAUI Application is running; isAdm is
        /// not changed.
        /// </summary>
        private void OnChangeToConfCtrl(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            if (Microsoft.Maui.Controls.Application.Current == null)
            {
                return;
            }
            CurrentControlMode = 1;
        }

        /// <summary>
        /// Remote switch back to control mode 0, with the same Application check.
        /// </summary>
        private void OnChangeToNormal(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            if (Microsoft.Maui.Controls.Application.Current == null)
            {
                return;
            }
            CurrentControlMode = 0;
        }

        public delegate void StartFeatureRequestEventHandler(object Sender, uint FeatureID);
        public event StartFeatureRequestEventHandler StartFeatureRequest;
        private delegate void StartFeatureRequestInGUIThread(uint FeatureID);

        /// <summary>
        /// Raises StartFeatureRequest directly, so at least one subscriber must be attached before
        /// this is called.
        /// </summary>
        void execStartFeatureRequestInGUIThread(uint FeatureID)
        {
            StartFeatureRequest(this, FeatureID);
        }


        private void OnStartFeatureRequest(Dictionary<string, object> InData, Dictionary<string, object> OutData) {
            if (Microsoft.Maui.Controls.Application.Current == null)
            {
                return;
            }
            if (InData.ContainsKey("FeatureID"))
            {
                uint featureID = System.Convert.ToUInt32(InData["FeatureID"]);
            }
        }

        /// <summary>
        /// Ignores requests without a State entry. When the remote state is 1004 while the local
        /// feature is not idle, it asks the controller to stop the current feature; the status
        /// itself changes later through the feature callbacks.
        /// </summary>
        private void OnCheckPresentState(Dictionary<string, object> InData, Dictionary<string, object> OutData) {
            if (Microsoft.Maui.Controls.Application.Current == null)
            {
                return;
            }
            int newState;

            if (InData.ContainsKey("State"))
            {
                newState = System.Convert.ToInt32(InData["State"]);
            }
            else
            {
                return;
            }

            if ( newState == 1004 && FeatureStatus != 5)
            {
                Dictionary<string, object> actionData = new Dictionary<string, object>();
                actionData["FeatureID"] = NSSModel.NSSFeature.TranslateFeatureID(CurrentFeature.m_FeatureID);
                this.m_CSPBC.Command("PM_PBC_CMD_StopFeature", actionData, null);
            }
        }

        /// <summary>
        /// ErrorCode is required. A true FirstAuth entry overrides it with 1 before the waiting
        /// thread is released.
        /// </summary>
        private void OnSetAttrReturn(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            Console.WriteLine("Set Attribute return");
            m_WorkingCallError = (int)InData["ErrorCode"];
            if (InData.ContainsKey("FirstAuth") && (bool)InData["FirstAuth"])
            {
                m_WorkingCallError = 1;
            }
            m_CMDReturnEvent.Set();
        }

        /// <summary>
        /// An empty reply is ignored. Only the values are used as joiner IDs; the keys are just
        /// logged. A joiner already in m_Joiners is reused and its handler removed and re-added, so
        /// each joiner keeps exactly one subscription. For example, a reply of A and B with A
        /// already present adds only B. No JoinersChanged event is raised.
        /// </summary>
        private void OnReturnGetJoinerList(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            if (InData.Count == 0)
            {
                return;
            }


            foreach (var joiner in InData) {
                System.Console.WriteLine("Key = {0}, Value = {1}", joiner.Key, joiner.Value);
                String newJoinerID = joiner.Value.ToString();
                // A new NSSJoiner is built for every entry and discarded below when the ID is
                // already known.
                NSSJoiner newJoiner = new NSSJoiner(newJoinerID, m_CSPBC, this);
                if (!m_Joiners.ContainsKey(newJoinerID))
                {
                    m_Joiners.Add(newJoinerID, newJoiner);
                }
                else
                {
                    newJoiner = (NSSJoiner)m_Joiners[newJoinerID];
                    newJoiner.FeatureIncoming -= m_JoinerFeatureIncomingEventHandler;
                }
                // The owner ID from the login record identifies this machine's own joiner among
                // the list.
                if (newJoinerID.Equals(m_CurrentLoginRecord.m_OwnerID))
                {
                    m_Self = newJoiner;
                }
                newJoiner.FeatureIncoming += m_JoinerFeatureIncomingEventHandler;
            }
        }

        /// <summary>
        /// Only the entry keyed JoinerID is used, and dictionary keys are unique, so each command
        /// adds at most one joiner. A duplicate ID makes Add throw; the exception is logged, the
        /// existing joiner stays, and no event is raised for it.
        /// </summary>
        private void OnAddJoiner(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            Dictionary<string, object> newJoinerList = new Dictionary<string, object>();
            foreach (var item in InData)
            {
                if (item.Key == "JoinerID")
                {
                    try
                    {
                        String newJoinerID = item.Value.ToString();
                        NSSJoiner newJoiner = new NSSJoiner(newJoinerID, m_CSPBC, this);
                        m_Joiners.Add(newJoinerID, newJoiner);
                        newJoiner.FeatureIncoming += m_JoinerFeatureIncomingEventHandler;
                        newJoinerList.Add(newJoinerID, newJoiner);
                    }
                    catch (System.Exception e)
                    {
                        System.Console.WriteLine(e);
                    }
                }
            }
            if (newJoinerList.Count > 0)
            {
                JoinersChanged?.Invoke(this, 0, newJoinerList);
            }
        }

        /// <summary>
        /// Same single JoinerID entry as OnAddJoiner. An unknown ID throws KeyNotFoundException
        /// from the indexer, which is logged and produces no event; otherwise the joiner is
        /// unsubscribed, removed and reported with state 1.
        /// </summary>
        private void OnRemoveJoiner(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            Dictionary<string, object> removedList = new Dictionary<string, object>();
            foreach (var item in InData)
            {
                if (item.Key == "JoinerID")
                {
                    try
                    {
                        String removedJoinerID = item.Value.ToString();
                        NSSJoiner removedJoiner = (NSSJoiner)(m_Joiners[removedJoinerID]);
                        removedList.Add(removedJoinerID, removedJoiner);
                        removedJoiner.FeatureIncoming -= m_JoinerFeatureIncomingEventHandler;
                        m_Joiners.Remove(removedJoinerID);
                    }
                    catch (System.Exception e)
                    {
                        System.Console.WriteLine(e);
                    }
                }
            }
            if (removedList.Count > 0)
            {
                JoinersChanged?.Invoke(this, 1, removedList);
            }
        }

        /// <summary>
        /// The Presenter lookup is outside the try, so a missing key escapes this handler. An
        /// unknown presenter throws inside the try and is only logged. This machine's own joiner is
        /// skipped, and other presenters get status 2 with the feature name, or an empty name when
        /// the value is null.
        /// </summary>
        private void OnUpdateAdmUIPlay(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            System.Object presenter = InData["Presenter"];
            if (presenter == null)
            {
                return;
            }

            try
            {
                String presenterID = presenter.ToString();
                NSSJoiner p = (NSSJoiner)(m_Joiners[presenterID]);
                if (p == null)
                {
                    return;
                }
                if (p == m_Self)
                {
                    return;
                }

                System.Object featureName = InData["FeatureName"];
                String featureNameStr = "";
                if (featureName != null)
                {
                    featureNameStr = featureName.ToString();
                }
                p.OnFeatureStatusChanged(featureNameStr, 2);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Unlike the Play handler, unknown presenters are checked with ContainsKey and return
        /// quietly. Known remote presenters get status 5.
        /// </summary>
        private void OnUpdateAdmUIStop(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            System.Object presenter = InData["Presenter"];
            if (presenter == null)
            {
                return;
            }

            try
            {
                String presenterID = presenter.ToString();
                if (!m_Joiners.ContainsKey(presenterID))
                {
                    return;
                }

                var p = (NSSJoiner)m_Joiners[presenterID];
                if (p == m_Self)
                {
                    return;
                }

                System.Object featureName = InData["FeatureName"];
                String featureNameStr = "";
                if (featureName != null)
                {
                    featureNameStr = featureName.ToString();
                }
                p.OnFeatureStatusChanged(featureNameStr, 5);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Presenter and Status must be present and m_Self must be set. Status 1 goes to this
        /// instance or to the matching joiner, comparing IDs without case. Status 0 clears only the
        /// first joiner found in full screen: with this machine not full screen and joiner X full
        /// screen, X is cleared and the loop stops. Other status values are ignored.
        /// </summary>
        private void OnUpdateAdmUIFullScreen(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            String presenterID = InData["Presenter"].ToString();
            int status = System.Convert.ToInt32(InData["Status"].ToString());
            if (status == 1) {
                if (String.Compare(presenterID, m_Self.JoinerID, true) == 0) {
                    this.OnFullScreenStatusChanged(status);
                } else {
                    var tmpJoiner = (NSSJoiner)(Joiners.GetValueOrDefault(presenterID));
                    tmpJoiner?.OnFullScreenStatusChanged(status);
                }
            }
            else if (status == 0)
            {
                foreach (var joiner in Joiners)
                {
                    if (String.Compare(joiner.Key, m_Self.JoinerID, true) == 0)
                    {
                        if (FullScreenStatus == 1)
                        {
                            this.OnFullScreenStatusChanged(status);
                            break;
                        }
                        continue;
                    }
                    var tmpJoiner = (NSSJoiner)(Joiners[joiner.Key]);
                    if (tmpJoiner.FullScreenStatus == 1)
                    {
                        tmpJoiner.OnFullScreenStatusChanged(status);
                        break;
                    }
                }
            }
        }
  
        /// <summary>
        /// Stores the reply's ErrorCode and releases whichever thread waits on m_CMDReturnEvent; a
        /// missing key throws before the release.
        /// </summary>
        private void OnSetModeReturn(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            Console.WriteLine("OnSetModeReturn");
            m_WorkingResult = (int)InData["ErrorCode"];
            m_CMDReturnEvent.Set();
        }

        /// <summary>
        /// Passes a joiner's request on with the joiner as Sender, and returns through the ref
        /// argument any feature that a subscriber supplies.
        /// </summary>
        private void OnJoinersFeatureIncoming(Object Sender, NSSModel.NSSFeature.FeatureID id, ref NSSModel.NSSFeature bindingFeature)
        {
            if (this.JoinerFeatureIncoming == null)
            {
                return;
            }
            this.JoinerFeatureIncoming(Sender, id, ref bindingFeature);
        }
        /// <summary>
        /// Reference-counted. Only the first call starts document sharing and waits without a
        /// timeout for the reply. A rejection returns null without counting, and success binds a
        /// new feature object. Later calls just count up: two calls send one start command and
        /// leave the count at 2. It requires a logged-in controller.
        /// </summary>
        public PMDocumentShareManaged RetainDocumentShare()
        {
            if (this.m_DocumentShareFeature == null)
            {
                Dictionary<string, object> ActionData = new Dictionary<string, object>();
                ActionData["Type"] = 0;
                m_WorkingResult = 0;
                m_CMDReturnEvent.Reset();
                if (!this.PlaybackController.Command("PM_PBC_CMD_StartDocumentShare", ActionData,
                                                new PBCReturnHandler(this.OnStartDocumentShareReturn)))
                {
                    return null;
                }
                NSSModel.NSSModelUtils.Wait(m_CMDReturnEvent, NSSModel.NSSModelUtils.InfiniteTimeout);

                if (this.m_WorkingResult < 0)
                {
                    return null;
                }

                this.m_DocumentShareFeature = new PMDocumentShareManaged();
                this.PlaybackController.BindFeature("PM_FEATURE_DocumentShare", this.m_DocumentShareFeature);
            }
            ++this.m_refDocumentShare;
            return this.m_DocumentShareFeature;
        }

        /// <summary>
        /// Each call must pair with a successful RetainDocumentShare, because the stop command is
        /// sent only when the count lands exactly on zero. The stop is not waited on; its reply
        /// reuses the start handler and signals m_CMDReturnEvent.
        /// </summary>
        public void ReleaseDocumentShare()
        {
            --this.m_refDocumentShare;
            if (this.m_refDocumentShare == 0)
            {
                Dictionary<string, object> ActionData = new Dictionary<string, object>();
                ActionData["Type"] = 0;
                m_WorkingResult = 0;
                this.PlaybackController.Command("PM_PBC_CMD_StopDocumentShare", ActionData,
                                                new PBCReturnHandler(this.OnStartDocumentShareReturn));
                this.m_DocumentShareFeature = null;
            }
        }

        /// <summary>
        /// Shared by the document-share start and stop commands: stores ErrorCode in
        /// m_WorkingResult and signals the waiting thread.
        /// </summary>
        private void OnStartDocumentShareReturn(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            this.m_WorkingResult = (int)InData["ErrorCode"];
            this.m_CMDReturnEvent.Set();
        }

        public delegate void DocumentShareEventHandler(object Sender, int Type, string FromJoiner, uint SessionID, int FileCount, List<string> FilePathes);
        public event DocumentShareEventHandler DocumentShareEvent;

        /// <summary>
        /// Reads FileCount names from keys File0 to File(n-1), each Base64 text that decodes to
        /// UTF-8 bytes; with FileCount 2 it reads File0 and File1. A missing key or invalid Base64
        /// throws from this handler.
        /// </summary>
        private void OnNotifyDSSessionStarted(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            if (Microsoft.Maui.Controls.Application.Current == null)
            {
                return;
            }
            uint sessionId = System.Convert.ToUInt32(InData["SessionID"]);
            String FromJoinerID = (string)InData["FromJoinerID"];
            List<String> sharedFiles = new List<String>();
            int fileCount = System.Convert.ToInt32(InData["FileCount"]);
            for (int idx = 0; idx < fileCount; idx++)
            {
                String dicKey = "File" + System.Convert.ToString(idx);
                byte[] inBytes = System.Convert.FromBase64String((string)InData[dicKey]);
                string filename = System.Text.Encoding.UTF8.GetString(inBytes);
                sharedFiles.Add(filename);
            }
        }

        /// <summary>
        /// SessionID and FromJoinerID are required entries; a missing key throws
        /// KeyNotFoundException from this handler.
        /// </summary>
        private void OnNotifyDSSessionStopped(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            if (Microsoft.Maui.Controls.Application.Current == null)
            {
                return;
            }
            uint sessionId = System.Convert.ToUInt32(InData["SessionID"]);
            String FromJoinerID = (string)InData["FromJoinerID"];
        }
    }

}
