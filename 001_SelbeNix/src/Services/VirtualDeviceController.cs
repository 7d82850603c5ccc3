/*
 * Exposes up to four virtual camera, microphone and speaker slots on the PC and feeds them from
 * one paired sender's media streams. A caller first binds a TxItem with InitVDevice, which also
 * subscribes to virtual-device and RTSP status notifications, then calls ActivateVirtualDevice for
 * a slot. When a capture app starts or stops the virtual camera, OnVirtualDevNotified runs
 * VCamPlay or VCamStop, which open or close a playback connection and keep its controller in the
 * item's joiner. Activating the microphone starts an audio feature on the server and blocks until
 * a callback signals a shared AutoResetEvent. Per-slot state lives in parallel four-element arrays
 * indexed by slot number.
 */
using IxroVo;
using System.Runtime.InteropServices;
using NSSModel;
using NSSUIModel;
using System.Collections.Concurrent;
using System.Text.Json;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using WpfControlLibrary;

namespace SelbeNix.Services
{
    /// <summary>
    /// Serves a single active TxItem at a time: every slot event is handled against that one item,
    /// so the slot index chooses the virtual device, not the stream source.
    /// </summary>
    public class VirtualDeviceController
    {

        /// <summary>
        /// Native entry points in vdevice.dll, called with the C calling convention, each returning
        /// an int status.
        /// </summary>
        [DllImport("vdevice.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddVAdapter(int serialNo, uint prefResIdx);
        [DllImport("vdevice.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RemVAdapter(int serialNo);
        [DllImport("vdevice.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddVMon(uint idx, int prefMode);
        [DllImport("vdevice.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RemVMon(uint idx);

        /// <summary>
        /// String keys placed in play-argument dictionaries and used as notification names; the
        /// receiving library looks them up by these exact strings.
        /// </summary>
        string PM_PLAYBACKCONTROL_MULTIMODE = "PBC_MultiMode";    
        string PM_PLAYBACKCONTROL_MULTIMODE_RTSP = "PBC_MultiModeRTSP";
        string PM_UVC_INDEX = "PM_UVC_Index";
        string PM_Display_UseTxResolution = "PM_Display_UseTxResolution";
        string PM_Display_Width = "PM_Display_Width";
        string PM_Display_Height = "PM_Display_Height";
        string PM_UVC_CUSTOMIZED_ADDRESS = "PM_UVC_CUSTOMIZED_ADDRESS";
        string PM_UVC_RTSP_USERNAME = "PM_UVC_RTSP_USERNAME";
        string PM_UVC_RTSP_PASSWORD = "PM_UVC_RTSP_PASSWORD";
        string PM_UVC_VIDEO_CODEC = "PM_UVC_VIDEO_CODEC";
        string PM_UVC_VIDEO_DESC = "PM_UVC_VIDEO_DESC";
        /// <summary>
        /// Resolution and pixel-format keys that ActivateVirtualDevice sets to true or false to
        /// choose which formats the virtual camera offers.
        /// </summary>
        string PM_UVC_360P = "360P";
        string PM_UVC_720P = "720P";
        string PM_UVC_1080P = "1080P";
        string PM_UVC_RGB24 = "RGB24";
        string PM_UVC_RGB32 = "RGB32";
        string PM_UVC_I420 = "I420";
        string PM_UVC_MJPG = "MJPG";
        string PM_UVC_H264 = "H264";
        string PM_UVC_NV12 = "NV12";
        string PM_UVC_YUY2 = "YUY2";
        /// <summary>
        /// Notification subscribed to in InitVDevice; its payload carries Status and DeviceID.
        /// </summary>
        string PM_UVC_RTSP_CONNECTION_STATUS = "PM_UVC_RTSP_CONNECTION_STATUS";

        /// <summary>
        /// Default server, used for its playback controller and the current login record when the
        /// audio feature is started or stopped.
        /// </summary>
        public NSSServer m_Server;
        /// <summary>
        /// Inserted right after the /mjpg path in the RTSP address that VCamPlay builds for RTSP
        /// cameras.
        /// </summary>
        public string m_CameraToken = "";

        /// <summary>
        /// Slot table: entry i holds the device name bound to virtual slot i, or an empty string
        /// when the slot is free, which is what GetFreeVirtualUVCDevice scans for.
        /// </summary>
        private string[] UVCDeviceMap = { "", "", "", "" };
        /// <summary>
        /// Per-slot flags sized to VirtualUVCDeviceCount. The capture flag follows the last start
        /// or stop event from the virtual camera; the activated flags record which devices were
        /// created, so deactivation touches only those.
        /// </summary>
        private bool[] m_bCameraCaptureStart = { false, false, false, false };
        private bool[] m_bCamActivated = { false, false, false, false };
        private bool[] m_bMicActivated = { false, false, false, false };
        private bool[] m_bSpkActivated = { false, false, false, false };

        /// <summary>
        /// The item whose stream feeds every slot; set by InitVDevice and cleared by FreeVDevice.
        /// Several methods read it without a null check, so InitVDevice must run first.
        /// </summary>
        private TxItem ActivatedUVCDevice = null;
        /// <summary>
        /// Handles returned by AddNotification, kept so FreeVDevice can remove exactly these
        /// subscriptions.
        /// </summary>
        private object _uvcEvtHandler = null;
        private object _rtspEvtHandler = null;

        /// <summary>
        /// Must equal the length of the slot arrays, because loops bounded by it index them
        /// directly.
        /// </summary>
        int VirtualUVCDeviceCount = 4;

        /// <summary>
        /// Codec IDs compared with the PM_UVC_VIDEO_CODEC value in a record's play args;
        /// ActivateVirtualDevice tests only for the MJPEG ID and sends every other value down the
        /// H264 branch.
        /// </summary>
        int VS_VideoCode_H264 = 5;
        int VS_VideoCode_MJPEG = 6;

        /// <summary>
        /// Bit flags, so devices combine by OR; camera plus microphone is 0x01 | 0x02 = 0x03.
        /// </summary>
        enum DeviceConfiguration
        {
            eDevConfigCam = 0x01,
            eDevConfigMic = 0x02,
            eDevConfigSpk = 0x04
        }

        /// <summary>
        /// Members take values 0 to 4 in declared order; OnRTSPConnectionStatusChange casts the
        /// incoming Status straight to this enum, so reordering members changes how each value is
        /// read.
        /// </summary>
        enum RTSP_CONNECT_STATUS
        {
            RTSP_DISCONNECT = 0,
            RTSP_CONNECT_FAIL,
            RTSP_CONNECTED,
            RTSP_UNAUTHORIZED,
            RTSP_ABORT
        };


        /// <summary>
        /// Gets the default server and at once posts a service-enable notification with VALUE true.
        /// </summary>
        public VirtualDeviceController()
        {
            m_Server = NSSServer.GetDefaultNSSServer();

            {
                IxroVo.NotificationManagerManaged EventMgr = IxroVo.NotificationManagerManaged.defaultNotificationManager();
                Dictionary<string, object> _notiData = new Dictionary<string, object>();
                _notiData.Add("VALUE", true);
                EventMgr.PostNotification("EZCastService_Enable", _notiData);
            }
        }

        /// <summary>
        /// Binds theTx as the active item and registers both notification handlers, storing their
        /// handles. Call it before activating slots or receiving camera events, and pair each call
        /// with FreeVDevice, which removes the handles stored here.
        /// </summary>
        public void InitVDevice(TxItem? theTx)
        {
            IxroVo.NotificationManagerManaged EventMgr = IxroVo.NotificationManagerManaged.defaultNotificationManager();


            ActivatedUVCDevice = theTx;
            _rtspEvtHandler = EventMgr.AddNotification(PM_UVC_RTSP_CONNECTION_STATUS, OnRTSPConnectionStatusChange);

            _uvcEvtHandler = IxroVo.VirtualUVCDeviceControllerWinManaged.defaultVirtualUVCDeviceController().
            AddNotification(OnVirtualDevNotified);
        }
        /// <summary>
        /// Unsubscribes with the handles saved by InitVDevice and clears the active item, so
        /// activation and camera playback need a new InitVDevice call afterwards.
        /// </summary>
        public void FreeVDevice()
        {
            IxroVo.VirtualUVCDeviceControllerWinManaged.defaultVirtualUVCDeviceController().RemoveNotification(_uvcEvtHandler);
            IxroVo.NotificationManagerManaged EventMgr = IxroVo.NotificationManagerManaged.defaultNotificationManager();
            EventMgr.RemoveNotification(PM_UVC_RTSP_CONNECTION_STATUS, _rtspEvtHandler);
            ActivatedUVCDevice = null;
        }

        /// <summary>
        /// Reacts to RTSP status changes. On failure, disconnect or unauthorized for the active
        /// item's device, it waits for the joiner's pending command to return and then drops the
        /// joiner's playback controller, so a later VCamStop finds no controller and does nothing.
        /// </summary>
        private void OnRTSPConnectionStatusChange(Dictionary<string, object> theData)
        {
            // Status is cast directly to the enum; for example, a value of 3 becomes
            // RTSP_UNAUTHORIZED.
            RTSP_CONNECT_STATUS theStatus = (RTSP_CONNECT_STATUS)theData["Status"];
            string theDeviceName = (string)theData["DeviceID"];
            int i;

            // Finds which slot is bound to this device name; i stops at the match, or at
            // VirtualUVCDeviceCount when no slot holds the name.
            for (i = 0; i < VirtualUVCDeviceCount; i++)
            {
                if (string.Equals(theDeviceName, UVCDeviceMap[i]))
                {
                    break;
                }
            }

            PMSystem.OutputDebugMessage("OnRTSPConnectionStatusChange ----------------------------->  status:{0} deviceName:{1} ", theStatus, theDeviceName);

            if (theStatus == RTSP_CONNECT_STATUS.RTSP_CONNECT_FAIL ||
                theStatus == RTSP_CONNECT_STATUS.RTSP_DISCONNECT ||
                theStatus == RTSP_CONNECT_STATUS.RTSP_UNAUTHORIZED)
            {
                TxItem theTxItem = ActivatedUVCDevice;
                // Only the active item is considered; events naming any other device are ignored.
                // ActivatedUVCDevice must be set when a failure arrives.
                if (string.Equals(theDeviceName, theTxItem.DeviceName))
                {
                    if (theTxItem.joiner != null &&
                        theTxItem.joiner.JoinerPBC != null)
                    {
                        // Blocks the notification thread for up to 20000 ms on the joiner's
                        // command-return event. The result is not checked, so the controller is
                        // cleared even after a timeout.
                        NSSModel.NSSModelUtils.Wait(theTxItem.joiner.m_CMDReturnEvent, TimeSpan.FromMilliseconds(20000));
                        theTxItem.joiner.JoinerPBC = null;
                    }
                }
            }
            else if (theStatus == RTSP_CONNECT_STATUS.RTSP_CONNECTED)
            {
                PMSystem.OutputDebugMessage("OnRTSPConnectionStatusChange ----------------------------->  status:{0} deviceName:{1} CONNECTED ", theStatus, theDeviceName);
            }
            return;
        }


        /// <summary>
        /// Sets up the media pipeline for virtual-camera output through notifications: frame
        /// renderer, audio rendered from the video stream, ffmpeg video decoder, then the audio
        /// decoder's output format, sample rate and channel count. Returns true after posting when
        /// bUVCMode is set; with false it posts nothing and returns false.
        /// </summary>
        private bool EnableUVCMode(bool bUVCMode, UInt32 SampleRate, UInt32 Channels, UInt32 BitsPerSample)
        {
            IxroVo.NotificationManagerManaged EventMgr = IxroVo.NotificationManagerManaged.defaultNotificationManager();
            Dictionary<string, object> _notiData = new Dictionary<string, object>();

            if (bUVCMode)
            {
                // The dictionary is cleared before each Add, because Add throws when a VALUE key
                // is already present.
                _notiData.Clear();
                _notiData.Add("VALUE", "VideoFrame_Render_UVC_Win");
                EventMgr.PostNotification("PM_DESKTOP_CONFIG_FrameRenderName", _notiData);
                _notiData.Clear();
                _notiData.Add("VALUE", "PM_DESKTOP_CONFIG_AudioRender_FromVideo");
                EventMgr.PostNotification("PM_DESKTOP_CONFIG_AudioRenderName", _notiData);

                //Video Decoder
                _notiData.Clear();
                _notiData.Add("VALUE", "Video_Decoder_ffmpeg");
                EventMgr.PostNotification("PM_VSC_VSVideoDecoder_Name", _notiData);

                _notiData.Clear();
                // The output format flag is 1 only for 8-bit samples; 16-bit input, for example,
                // posts 0.
                if (BitsPerSample == 8)
                    _notiData.Add("VALUE", 1);
                else
                    _notiData.Add("VALUE", 0);
                EventMgr.PostNotification("VS_Audio_Decoder_Output_Format", _notiData);

                _notiData.Clear();
                _notiData.Add("VALUE", SampleRate);
                EventMgr.PostNotification("VS_Audio_Decoder_Output_SampleRate", _notiData);

                _notiData.Clear();
                _notiData.Add("VALUE", Channels);
                EventMgr.PostNotification("VS_Audio_Decoder_Output_Channel_Count", _notiData);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts streaming into virtual camera slot index. It reads the image format the capture
        /// app chose and the mic format, configures the pipeline, sets the slot's UVC mode,
        /// connects a player, and stores the returned controller in a new UVCJoiner on the active
        /// item. Nothing happens when width or height is 0.
        /// </summary>
        private void VCamPlay(uint index)
        {
            IxroVo.VirtualUVCDeviceControllerWinManaged EventMgr = IxroVo.VirtualUVCDeviceControllerWinManaged.defaultVirtualUVCDeviceController();

            PMSystem.OutputDebugMessage("C#  execPlayVirtualUVC ------------Play----------------->  index:{0} #", index);
            object width = 0, height = 0, videocode = 0;
            // The wrapper fills these boxed values by ref; they are unboxed as uint below, so they
            // must arrive as uint.
            EventMgr.GetImageFormat(index, ref width, ref height, ref videocode);
            PMSystem.OutputDebugMessage("C#  execPlayVirtualUVC ------------Play----------------->  image:{0}x{1}", width, height);

            object sampleRate = 0, channels = 0, bitsPerSample = 0;
            EventMgr.GetMicFormat(index, ref sampleRate, ref channels, ref bitsPerSample);
            PMSystem.OutputDebugMessage("C#  execPlayVirtualUVC ------------Play----------------->  mic:{0}x{1}", sampleRate, channels);

            // A zero dimension means there is no usable image format, so return before the
            // pipeline or the item is touched.
            if ((uint)width == 0 || (uint)height == 0)
            {
                PMSystem.OutputDebugMessage("C#  execPlayVirtualUVC ----------------------------->  width:{0} height:{1} worng", index, width, height);
                return;
            }
            string strDeviceName = UVCDeviceMap[index];
            {
                IxroVo.PMPBCManaged thePBC = null;
                TxItem theTxItem = ActivatedUVCDevice;
                // The mic's reported format is used only when all three fields are non-zero;
                // otherwise 44100 Hz, 2 channels and 16 bits are used, which posts output format
                // 0.
                if ((uint)sampleRate != 0 && (uint)channels != 0 && (uint)bitsPerSample != 0)
                {
                    EnableUVCMode(true, (uint)sampleRate, (uint)channels, (uint)bitsPerSample);
                }
                else
                {
                    EnableUVCMode(true, 44100, 2, 16);
                }


                // The slot's UVC mode is 0 when the item's isModeSwitch is set and 1 otherwise.
                if (theTxItem.isModeSwitch)
                {
                    EventMgr.SetUVCMode(index, 0);
                }
                else
                {
                    EventMgr.SetUVCMode(index, 1);
                }


                BelongingsRecordManaged record = theTxItem.record;
                // Non-RTSP items reuse the item's own record and change it in place: port,
                // ready-to-connect state, wanted feature and play args are overwritten before
                // connecting.
                if (theTxItem.isRtspCamera == false)
                {
                    PMPlayerError theErr = 0;
                    // Virtual adapter and monitor types pass the negotiated width and height with
                    // UseTxResolution false and connect in multi-mode; all other types pass only
                    // the slot index and connect through the RTSP multi-mode controller.
                    if (record.m_DeviceType == IxroVo.PMDeviceType.PMDeviceTypeVAdapter ||
                        record.m_DeviceType == IxroVo.PMDeviceType.PMDeviceTypeVMonitor
                        )
                    {
                        record.m_Port = 6618; // Win UVC needs port info
                        record.m_DiscoveringState = (BelongingsState)PMBelongingsStatus.BelongingsStateReadyToConnect;
                        record.m_WantedFeature = (uint)PMFeaturePriority.kNSSVideoHIMCNormal;

                        Dictionary<string, object> playArgs = new Dictionary<string, object>();
                        playArgs[PM_UVC_INDEX] = index;
                        playArgs[PM_Display_UseTxResolution] = false;
                        playArgs[PM_Display_Width] = width;
                        playArgs[PM_Display_Height] = height;
                        playArgs["PM_Display_NoView"] = true;
                        record.m_PlayArgs = playArgs;
                        // Connect returns an error code and fills thePBC by reference with the
                        // playback controller when one is created.
                        theErr = PMSystem.GetDefaultPMSystem().m_PMPlayer.Connect(record, PM_PLAYBACKCONTROL_MULTIMODE, ref thePBC);
                    }
                    else
                    {
                        record.m_Port = 6618; // Win UVC needs port info
                        record.m_DiscoveringState = (BelongingsState)PMBelongingsStatus.BelongingsStateReadyToConnect;
                        record.m_WantedFeature = (uint)PMFeaturePriority.kNSSVideoHIMCNormal;

                        Dictionary<string, object> playArgs = new Dictionary<string, object>();
                        playArgs[PM_UVC_INDEX] = index;
                        playArgs["PM_Display_NoView"] = true;
                        record.m_PlayArgs = playArgs;

                        theErr = PMSystem.GetDefaultPMSystem().m_PMPlayer.Connect(record, PM_PLAYBACKCONTROL_MULTIMODE_RTSP, ref thePBC);
                    }

                    // A joiner is created when a controller came back, or, for types other than
                    // adapter and monitor, when Connect reported no error.
                    if ((thePBC != null) || 
                        ((theErr == IxroVo.PMPlayerError.PMPlayerErrorNoError) && 
                        (record.m_DeviceType != IxroVo.PMDeviceType.PMDeviceTypeVMonitor) &&
                        (record.m_DeviceType != IxroVo.PMDeviceType.PMDeviceTypeVAdapter)))
                    {
                        UVCJoiner theJoiner = new UVCJoiner();
                        theJoiner.JoinerPBC = thePBC;
                        // The joiner registers itself as its controller's GUI delegate, when there is
                        // one; VCamStop later sets the delegate back to null.
                        theJoiner.JoinerPBC?.SetGUIDelegate(theJoiner);

                        theTxItem.joiner = theJoiner;
                    }
                }
                else
                {
                    {
                        // RTSP cameras get a freshly built record instead of the item's own; the
                        // item's record supplies only the device address.
                        record = new IxroVo.BelongingsRecordManaged();

                        record.LiveStreamingFlag = true;
                        record.m_Attr = 3;
                        record.m_CommWay = (IxroVo.DiscoveryWay)(IxroVo.DiscoveryWayEnum.DiscoveryWay_SDK);
                        record.m_DefaultFeature = (uint)0;
                        record.m_DeviceType = 12;
                        record.m_DiscoveringState = (IxroVo.BelongingsState)IxroVo.PMBelongingsStatus.BelongingsStateReadyToConnect;
                        record.m_FeatureOptions = 0xFFFF;
                        record.m_Name = theTxItem.DeviceName;
                        record.m_Port = 6618;
                        record.m_SupportedFeatures = (uint)IxroVo.PMFeaturePriority.kNSSVideoHIMCNormal; /* add HIMC_Normal*/
                        record.m_WantedFeature = (uint)IxroVo.PMFeaturePriority.kNSSVideoHIMCNormal; /* add HIMC_Normal*/

                        // The negotiated size goes both into the record and into the stream
                        // address built below.
                        record.VideoWidth = (uint)width;
                        record.VideoHeight = (uint)height;

                        Dictionary<string, object> playArgs = new Dictionary<string, object>();
                        playArgs[PM_UVC_INDEX] = index;
                        playArgs[PM_UVC_CUSTOMIZED_ADDRESS] = "rtsp://" + theTxItem.record.m_Address + ":5554/mjpg" + m_CameraToken + "?w=" + width + "&h="+ height;
                        playArgs["PM_Display_NoView"] = true;
                        record.m_PlayArgs = playArgs;

                        PMPlayerError theErr = PMSystem.GetDefaultPMSystem().m_PMPlayer.Connect(record, PM_PLAYBACKCONTROL_MULTIMODE_RTSP, ref thePBC);

                        // The joiner is stored when a controller came back or Connect reported no
                        // error.
                        if (thePBC != null || theErr == IxroVo.PMPlayerError.PMPlayerErrorNoError)
                        {
                            UVCJoiner theJoiner = new UVCJoiner();
                            theJoiner.JoinerPBC = thePBC;
                            theJoiner.JoinerPBC?.SetGUIDelegate(theJoiner);

                            theTxItem.joiner = theJoiner;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops streaming for a slot: disconnects the active item's controller, waits for the
        /// joiner's command-return event, then detaches the GUI delegate and clears the controller.
        /// With no item, joiner or controller it returns without action, so a second stop is a
        /// no-op.
        /// </summary>
        private void VCamStop(uint index)
        {
            IxroVo.VirtualUVCDeviceControllerWinManaged EventMgr = IxroVo.VirtualUVCDeviceControllerWinManaged.defaultVirtualUVCDeviceController();
            string strDeviceName = UVCDeviceMap[index];
            TxItem? theTxItem = ActivatedUVCDevice;
            if (theTxItem != null && theTxItem.joiner != null && theTxItem.joiner.JoinerPBC != null)
            {
                PMSystem.OutputDebugMessage("C# execStopVirtualUVC -----------Stop--------------------->  index:{0}", index);
                PMSystem.GetDefaultPMSystem().m_PMPlayer.Disconnect(theTxItem.joiner.JoinerPBC);
                PMSystem.OutputDebugMessage("VCamStop WAITING", new object[] { });
                // Waits up to 20000 ms; the result is ignored, so after a timeout the controller
                // is still detached and cleared.
                NSSModel.NSSModelUtils.Wait(theTxItem.joiner.m_CMDReturnEvent, TimeSpan.FromMilliseconds(20000));
                PMSystem.OutputDebugMessage("VCamStop WAITING DONE", new object[] { });

                theTxItem.joiner.JoinerPBC.SetGUIDelegate(null);
                theTxItem.joiner.JoinerPBC = null;
            }
        }

        /// <summary>
        /// Routes virtual-device events, acting only on the camera category. A start event sets the
        /// slot's capture flag and a stop event clears it; VCamPlay runs when the flag turns on,
        /// VCamStop whenever it is off.
        /// </summary>
        private void OnVirtualDevNotified(Dictionary<string, object> theData)
        {
            // INDEX, EVENT and DEVICE are unboxed as uint, so they must arrive as boxed uints, and
            // INDEX must be below VirtualUVCDeviceCount because it indexes the slot arrays
            // directly.
            uint index = (uint)theData["INDEX"];
            uint uEventId = (uint)theData["EVENT"];
            uint Devicecat = (uint)theData["DEVICE"];

            IxroVo.VirtualUVCDeviceControllerWinManaged EventMgr = IxroVo.VirtualUVCDeviceControllerWinManaged.defaultVirtualUVCDeviceController();
            PMSystem.OutputDebugMessage_F("OnVirtualUVCNotified index:{0} eventId:{1} devCat:{2}", index, uEventId, Devicecat);
            if (Devicecat == (uint)PMVirtualDeviceCategory.PMVirtual_Camera)
            {
                bool wasCapturing = m_bCameraCaptureStart[index];
                if (uEventId == (uint)IxroVo.VirtualUVCDeviceControllerWinManaged.VirtualUVCNotificationEvent.VirtualUVCStartEvent)
                {
                    m_bCameraCaptureStart[index] = true;
                }
                else if (uEventId == (uint)IxroVo.VirtualUVCDeviceControllerWinManaged.VirtualUVCNotificationEvent.VirtualUVCStopEvent)
                {
                    m_bCameraCaptureStart[index] = false;
                }

                if (m_bCameraCaptureStart[index] == true)
                {
                    if (!wasCapturing)
                        VCamPlay(index);
                }
                else
                {
                    VCamStop(index);
                }
            }
        }
        /// <summary>
        /// Returns the first slot whose map entry is empty, or -1 when all four are taken; with
        /// slots 0 and 1 in use it returns 2.
        /// </summary>
        private int GetFreeVirtualUVCDevice()
        {
            int index = -1;

            for (int i = 0; i < VirtualUVCDeviceCount; i++)
            {
                if (UVCDeviceMap[i] == "")
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Display names given to the virtual devices; the speakerphone microphone and speakerphone
        /// speaker share one name.
        /// </summary>
        private const string kVCamName = "VALNENIX Room Camera";
        private const string kVSpeakerphoneMicName = "VALNENIX Speakerphone";
        private const string kVSpkName = "VALNENIX Speaker";
        private const string kVSpeakerphoneSpkName = "VALNENIX Speakerphone";

        /// <summary>
        /// Shared by the start and stop audio commands: each command's return callback sets it and
        /// the issuing method waits on it. Being auto-reset, one Set releases a single pending wait
        /// and then resets.
        /// </summary>
        public System.Threading.AutoResetEvent m_AudioIOCMDReturnEvent = new System.Threading.AutoResetEvent(false);

        /// <summary>
        /// Creates the requested virtual devices in slot index for the active item and returns the
        /// last native result, negative on failure. The camera comes first with its advertised
        /// formats, then the speakerphone mic and speaker with the audio feature started, then the
        /// plain speaker. index must lie between 0 and 3 because it indexes the slot arrays.
        /// </summary>
        public int ActivateVirtualDevice(int index, bool bCam, bool bMic, bool bSpk)
        {
            int index1 = -1;
            // InitVDevice must have set the active item, since DeviceName is read without a null
            // check.
            TxItem? theTxItem = ActivatedUVCDevice;

            string strDeviceName = theTxItem.DeviceName;
            string strDeviceMap = theTxItem.DeviceName;
            IxroVo.VirtualUVCDeviceControllerWinManaged vuvcController = IxroVo.VirtualUVCDeviceControllerWinManaged.defaultVirtualUVCDeviceController();
            if (bCam)
            {
                Dictionary<string, object> playArgs = new Dictionary<string, object>();
                // Format flags are filled only when the item has a record; without one the camera
                // is activated with an empty argument dictionary.
                if (theTxItem.record != null)
                {
                    playArgs[PM_UVC_VIDEO_DESC] = true;
                    // For device type 13 the codec stored in the record's play args picks the
                    // formats: the MJPEG ID adds MJPG to RGB32, I420 and YUY2, any other codec
                    // leaves MJPG off, and a missing codec key sets no format flags at all.
                    // m_PlayArgs must be a string-to-object dictionary for these casts.
                    if (theTxItem.record.m_DeviceType == 13)
                    {
                        if (((Dictionary<string, object>)theTxItem.record.m_PlayArgs).ContainsKey(PM_UVC_VIDEO_CODEC))
                        {
                            if ((int)((Dictionary<string, object>)theTxItem.record.m_PlayArgs)[PM_UVC_VIDEO_CODEC] == VS_VideoCode_MJPEG)
                            {
                                playArgs[PM_UVC_RGB24] = false;
                                playArgs[PM_UVC_RGB32] = true;
                                playArgs[PM_UVC_I420] = true;
                                playArgs[PM_UVC_MJPG] = true;
                                playArgs[PM_UVC_H264] = false;
                                playArgs[PM_UVC_NV12] = false;
                                playArgs[PM_UVC_YUY2] = true;
                            }
                            else//VS_VideoCode_H264
                            {
                                playArgs[PM_UVC_RGB24] = false;
                                playArgs[PM_UVC_RGB32] = true;
                                playArgs[PM_UVC_I420] = true;
                                playArgs[PM_UVC_MJPG] = false;
                                playArgs[PM_UVC_H264] = false;
                                playArgs[PM_UVC_NV12] = false;
                                playArgs[PM_UVC_YUY2] = true;
                            }
                        }
                    }
                    else
                    {
                        // Every other device type offers RGB32, I420 and YUY2, the same set as the
                        // non-MJPEG branch.
                        playArgs[PM_UVC_RGB24] = false;
                        playArgs[PM_UVC_RGB32] = true;
                        playArgs[PM_UVC_I420] = true;
                        playArgs[PM_UVC_MJPG] = false;
                        playArgs[PM_UVC_H264] = false;
                        playArgs[PM_UVC_NV12] = false;
                        playArgs[PM_UVC_YUY2] = true;
                    }

                    // All three resolutions are offered whenever the item has a record.
                    playArgs[PM_UVC_360P] = true;
                    playArgs[PM_UVC_720P] = true;
                    playArgs[PM_UVC_1080P] = true;
                }
                // The capture flag is cleared before activation, so the slot's first start event
                // begins from a stopped state.
                m_bCameraCaptureStart[index] = false;
                strDeviceName = kVCamName; //rtsp client VCam
                index1 = vuvcController.ActivateCamDevice(index, strDeviceName, playArgs);
                PMSystem.OutputDebugMessage_F("ActivateCamDevice index:{0} Annotation:{1}", index, strDeviceName);
                if (index1 >= 0)
                {
                    m_bCamActivated[index] = true;
                }
            }

            if (bMic)
            {
                strDeviceName = kVSpeakerphoneMicName;
                // The speakerphone speaker is activated only when the mic was, so both must succeed
                // for audio to start and the mic flag to be set.
                index1 = vuvcController.ActivateMicDevice(index, strDeviceName);

                strDeviceName = kVSpeakerphoneSpkName;
                if (index1 >= 0)
                    index1 = vuvcController.ActivateSpkDevice(index, strDeviceName);
                PMSystem.OutputDebugMessage_F("ActivateMicDevice index:{0} Annotation:{1}", index, strDeviceName);
                if (index1 >= 0)
                {
                    // StartAudioInputOutput can block for up to 20000 ms waiting for the server's
                    // reply, so activation with bMic can take that long.
                    StartAudioInputOutput((uint)index);
                    m_bMicActivated[index] = true;
                }
            }

            // index1 here is the result of the last step that ran: the speaker result when bMic is
            // set, otherwise the camera result; when neither was requested it stays -1 and the
            // slot is not recorded.
            if (index1 >= 0)
            {
                UVCDeviceMap[index] = strDeviceMap;
            }

            // The plain speaker's result becomes the return value but does not change the slot
            // map, which was settled above.
            if (bSpk)
            {
                strDeviceName = kVSpkName;
                index1 = vuvcController.ActivateSpkDevice(index, strDeviceName);
                if (index1 >= 0)
                {
                    m_bSpkActivated[index] = true;
                }
            }
            return index1;
        }

        /// <summary>
        /// Removes the requested devices from slot index, touching only those whose activated flag
        /// is set. The audio feature is stopped before the mic and speakerphone speaker go away,
        /// and a running capture is stopped before the camera is removed. It always returns -1 and,
        /// for a non-negative index, always frees the slot map entry.
        /// </summary>
        public int DeactivateVirtualDevice(int index, bool bCam, bool bMic, bool bSpk)
        {
            int index1 = -1;
            if (index >= 0)
            {
                IxroVo.VirtualUVCDeviceControllerWinManaged vuvcController = IxroVo.VirtualUVCDeviceControllerWinManaged.defaultVirtualUVCDeviceController();
                if (bMic)
                {
                    if (m_bMicActivated[index])
                    {
                        // The audio feature is stopped while the devices still exist; this can
                        // block for up to 20000 ms waiting for the reply.
                        StopAudioInputOutput((uint)index);
                        m_bMicActivated[index] = false;
                        PMSystem.OutputDebugMessage_F("DeactivateMicDevice index:{0}", index);
                        vuvcController.DeactivateMicDevice(index);

                        PMSystem.OutputDebugMessage_F("DeactivateSpkDevice index:{0}", index);
                        vuvcController.DeactivateSpkDevice(index);
                    }
                }
                if (bCam)
                {
                    if (m_bCamActivated[index])
                    {
                        // A running capture is stopped first, and its flag is cleared so a later
                        // stop event finds it already false.
                        if (m_bCameraCaptureStart[index] == true)
                        {
                            m_bCameraCaptureStart[index] = false;
                            VCamStop((uint)index);
                        }
                        m_bCamActivated[index] = false;
                        
                        PMSystem.OutputDebugMessage_F("DeactivateCamDevice index:{0}", index);
                        vuvcController.DeactivateCamDevice(index);
                    }
                }
                if (bSpk)
                {
                    if (m_bSpkActivated[index])
                    {
                        m_bSpkActivated[index] = false;
                        PMSystem.OutputDebugMessage_F("DeactivateSpkDevice index:{0}", index);
                        vuvcController.DeactivateSpkDevice(index);
                    }
                }
                // The slot becomes free for GetFreeVirtualUVCDevice whatever flags were passed,
                // even if some devices were left active.
                UVCDeviceMap[index] = "";
            }
            return index1;
        }

        /// <summary>
        /// Routes audio through the virtual audio devices of slot index by posting configuration
        /// notifications (receiver, decoder, encoder, push mode, render and reader, slot index),
        /// then asks the playback controller to start the audio feature and waits for
        /// OnStartAudioInputOutputReturn. Without a playback controller only the configuration is
        /// posted.
        /// </summary>
        private void StartAudioInputOutput(uint index)
        {
            IxroVo.VirtualUVCDeviceControllerWinManaged EventMgr = IxroVo.VirtualUVCDeviceControllerWinManaged.defaultVirtualUVCDeviceController();

            {
                EventMgr.ResetDevice(2, index, 0);

                IxroVo.NotificationManagerManaged theEventMgr = IxroVo.NotificationManagerManaged.defaultNotificationManager();
                Dictionary<string, object> _notiData = new Dictionary<string, object>();

                _notiData.Clear();
                _notiData.Add("VALUE", "VS_Audio_Receiver_Active");
                theEventMgr.PostNotification("PM_ASC_ASAudioReceiver_Name", _notiData);

                _notiData.Clear();
                _notiData.Add("VALUE", "");
                theEventMgr.PostNotification("PM_ASC_ASAudioDecoder_Name", _notiData);

                _notiData.Clear();
                _notiData.Add("VALUE", "");
                theEventMgr.PostNotification("PM_ASP_ASAudioEncoder_Name", _notiData);
                _notiData.Clear();

                _notiData.Add("VALUE", "PM_VS_Mode_Push");
                theEventMgr.PostNotification("PM_AS_Audio_Mode", _notiData);


                _notiData.Clear();
                _notiData.Add("VALUE", "Audio_Render_UAC_Win");
                theEventMgr.PostNotification("PM_AUDIOINPUTOUTPUT_CONFIG_AudioRenderName", _notiData);
                _notiData.Clear();
                _notiData.Add("VALUE", "Audio_Reader_UAC_Win");
                theEventMgr.PostNotification("PM_AUDIOINPUTOUTPUT_CONFIG_AudioReaderName", _notiData);

                _notiData.Clear();
                _notiData.Add("VALUE", index);
                theEventMgr.PostNotification("PM_AUDIOINPUTOUTPUT_CONFIG_UAC_Index", _notiData);

                _notiData.Clear();


                PMSystem.OutputDebugMessage("StartAudioInputOutput", new object[] { });
                if (m_Server.PlaybackController != null)
                {
                    UInt32 _featureID = (UInt32)PMFeaturePriority.kNSSAudioHIMC2Master;
                    PMSystem.OutputDebugMessage("Feature to start, feature id:{0}", _featureID);

                    int _displayMode = 0/*0,1(sepOutput status_aware)*/;
                    UInt32 _displayID = 0;
                    UInt32 _winWidth = 0, _winHeight = 0;

                    {
                        Dictionary<string, object> CMDArgs = new Dictionary<string, object>();
                        CMDArgs["FeatureID"] = _featureID;
                        CMDArgs["UseHostResolution"] = true;
                        CMDArgs["DisplayMode"] = _displayMode;
                        CMDArgs["DisplayID"] = _displayID;
                        // _winWidth and _winHeight stay 0, so the Width and Height keys are never
                        // added.
                        if (_winWidth != 0)
                            CMDArgs["Width"] = _winWidth;
                        if (_winHeight != 0)
                            CMDArgs["Height"] = _winHeight;


                        // Requirement is a single bit: 1 << 13 = 8192, or 0x2000.
                        CMDArgs["Requirement"] = 0x0000000001 << 13;
                        // GetCurrentLoginRecord must return a record here, since its owner ID is
                        // read directly.
                        CMDArgs["JoinerID"] = m_Server.GetCurrentLoginRecord().m_OwnerID;

                        // When Command returns false the method returns at once without waiting on
                        // the event.
                        if (m_Server.PlaybackController.Command("PM_PBC_CMD_StartFeature", CMDArgs, OnStartAudioInputOutputReturn) == false)
                        {
                            PMSystem.OutputDebugMessage("StartAudioInputOutput End error ", new object[] { });
                            return;
                        }
                    }

                    PMSystem.OutputDebugMessage("StartAudioInputOutput WAITING", new object[] { });
                    {
                        // Waits up to 20000 ms; a timeout is only logged and the method returns
                        // either way.
                        if (!NSSModel.NSSModelUtils.Wait(m_AudioIOCMDReturnEvent, TimeSpan.FromMilliseconds(20000)))
                        {
                            PMSystem.OutputDebugMessage("StartAudioInputOutput TIMEOUT waiting", new object[] { });
                        }
                    }

                    PMSystem.OutputDebugMessage("StartAudioInputOutput WAITING DONE", new object[] { });
                    PMSystem.OutputDebugMessage("StartAudioInputOutput DONE", new object[] { });
                }
            }

        }
        /// <summary>
        /// Mirrors StartAudioInputOutput: resets the device with last argument 1 instead of 0,
        /// sends the stop-feature command for the same feature and joiner, and waits up to 20000 ms
        /// on the shared event for OnStopAudioInputOutputReturn.
        /// </summary>
        private void StopAudioInputOutput(uint index)
        {
            IxroVo.VirtualUVCDeviceControllerWinManaged EventMgr = IxroVo.VirtualUVCDeviceControllerWinManaged.defaultVirtualUVCDeviceController();
            PMSystem.OutputDebugMessage("StopAudioInputOutput", new object[] { });
                EventMgr.ResetDevice(2, index, 1);
             {
                if (m_Server.PlaybackController != null)
                {
                    UInt32 _featureID = (UInt32)(PMFeaturePriority.kNSSAudioHIMC2Master);
                    PMSystem.OutputDebugMessage("Feature to stop, feature id:{0}", _featureID);

                    {
                        Dictionary<string, object> CMDArgs = new Dictionary<string, object>();
                        CMDArgs["FeatureID"] = _featureID;
                        CMDArgs["JoinerID"] = m_Server.GetCurrentLoginRecord().m_OwnerID;

                        if (m_Server.PlaybackController.Command("PM_PBC_CMD_StopFeature", CMDArgs, OnStopAudioInputOutputReturn) == false)
                        {
                            PMSystem.OutputDebugMessage("StopAudioInputOutput End error ", new object[] { });
                            return;
                        }
                    }
                    PMSystem.OutputDebugMessage("StopAudioInputOutput WAITING", new object[] { });
                    {
                        if (!NSSModel.NSSModelUtils.Wait(m_AudioIOCMDReturnEvent, TimeSpan.FromMilliseconds(20000)))
                        {
                            PMSystem.OutputDebugMessage("StopAudioInputOutput TIMEOUT waiting", new object[] { });
                        }
                    }

                    PMSystem.OutputDebugMessage("StopAudioInputOutput WAITING DONE", new object[] { });


                    PMSystem.OutputDebugMessage("StopAudioInputOutput DONE", new object[] { });
                }
            }
        }

        /// <summary>
        /// Reads ErrorCode as an int when present, or uses -1, only for logging, then always sets
        /// the shared event, so the waiting method resumes whether or not the command succeeded.
        /// </summary>
        public void OnStartAudioInputOutputReturn(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            int errcode = -1;
            if (InData.ContainsKey("ErrorCode"))
                errcode = (int)InData["ErrorCode"];

            PMSystem.OutputDebugMessage("Get return from StartAudioInputOutput!!!,error code:{0}", errcode);
            m_AudioIOCMDReturnEvent.Set();
        }
        /// <summary>
        /// Same as the start callback: logs the code and sets the shared event that
        /// StopAudioInputOutput waits on.
        /// </summary>
        public void OnStopAudioInputOutputReturn(Dictionary<string, object> InData, Dictionary<string, object> OutData)
        {
            int errcode = -1;
            if (InData.ContainsKey("ErrorCode"))
                errcode = (int)InData["ErrorCode"];

            PMSystem.OutputDebugMessage("Get return from StopAudioInputOutput!!!,error code:{0}", errcode);
            m_AudioIOCMDReturnEvent.Set();
        }
    }

    /// <summary>
    /// The one sender the controller serves: its name for matching RTSP events, the discovery
    /// record used to connect, the joiner holding the live playback controller, and flags choosing
    /// the RTSP path and the UVC mode.
    /// </summary>
    public class TxItem
    {
        public TxItem()
        {
            this.isRtspCamera = false;
            this.joiner = null;
            this.record = null;
        }
        /// <summary>
        /// Set by VCamPlay after a connect; its JoinerPBC is cleared by VCamStop and by the RTSP
        /// failure handler.
        /// </summary>
        public UVCJoiner? joiner;
        /// <summary>
        /// Reused and changed by VCamPlay for non-RTSP items; for RTSP cameras only its m_Address
        /// is read.
        /// </summary>
        public BelongingsRecordManaged? record;

        public string DeviceName { get; set; }
        public bool isRtspCamera { get; set; }
        public bool isModeSwitch { get; set; }
    }

}
