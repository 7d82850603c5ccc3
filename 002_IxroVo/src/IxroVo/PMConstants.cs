/*
 * Holds the shared string keys and names that the receiver's components pass to each other:
 * command names with their argument keys, operation and executor names, configuration keys,
 * notification identifiers, and two integer bit-shift amounts. Nothing here runs, and every member
 * is static, so callers read them through the class name without an instance. The const strings
 * are copied into each calling assembly at compile time, so changing a value means rebuilding
 * every project that uses it, while the two int fields are read at run time. Many argument keys
 * repeat the same short string under different command names, so a key only has meaning together
 * with the command it travels with.
 */
using System;

namespace IxroVo
{
    /// <summary>
    /// Sealed, so no class can derive from it. No constructor is declared, so the compiler supplies
    /// a public parameterless one, but no member needs an instance.
    /// </summary>
    public sealed class PMConstants
    {
        /// <summary>
        /// Both shift amounts are static int fields, not const, so any code can reassign them and
        /// every later reader in the process sees the change. A value is placed by shifting left: a
        /// view of 1 becomes 1 &lt;&lt; 20 = 0x100000 and a mode of 2 becomes 2 &lt;&lt; 16 =
        /// 0x20000. Mode values from 0 to 15 stay in bits 16 to 19, but 16 &lt;&lt; 16 equals 1
        /// &lt;&lt; 20 and would land on the view bits.
        /// </summary>
        public static int kFeatureOptionShiftDisplayView = 20;
        public static int kFeatureOptionShiftDisplayMode = 16;

        /// <summary>
        /// Same string as OP_PlayMedia_Ret_Code and OP_PlayRtsp_Ret_Code, so a result read through
        /// any of the three names reads the same key.
        /// </summary>
        public const string ReturnCode = "ErrorCode";
        
        #region Notification
        
        /// <summary>
        /// This notification name has its own payload key on the next line. That key is upper case,
        /// unlike most keys here, and default .NET string equality is ordinal and case-sensitive,
        /// so it must be used exactly as written.
        /// </summary>
        public const string NOTIFICATION_CHECKPOINTS = "Notification_CheckPoints";
        public const string NOTIFICATION_Value = "VALUE";
        
        #endregion
        #region Component
        
        /// <summary>
        /// Component names for the command and data services; unlike the feature and command
        /// values, both begin with "PMCom_".
        /// </summary>
        public const string Com_CommandService = "PMCom_CommandService";
        public const string Com_DataService = "PMCom_DataService";
        
        #endregion
        #region ConferenceService

        public const string PBC_ConferenceService = "PBC_ConferenceService";

        #endregion
        #region Features

        /// <summary>
        /// Feature identifiers do not share one letter case: some use "PM_Feature_" and others
        /// "PM_FEATURE_". Copy the exact values rather than rebuilding them from the pattern.
        /// </summary>
        public const string FEATURE_DESKTOP = "PM_Feature_Desktop";
        public const string FEATURE_CAM = "PM_Feature_Cam";
        public const string FEATURE_FileTransporter = "PM_FEATURE_FileTransporter";
        public const string FEATURE_DocumentShare = "PM_FEATURE_DocumentShare";
        public const string FEATURE_AUDIOINPUTOUTPUT = "PM_Feature_AudioInputOutput";

        public const string FEATURE_DESKTOP_Config_Reconstruct = "PM_Desktop_Reconstruct";
        public const string FEATURE_DESKTOP_Config_Password = "PM_Desktop_Password";

        /// <summary>
        /// These two are the "PM_DESKTOP_CONFIG_" keys for renderer names. The three unprefixed
        /// "VideoFrame_Render_" strings that follow are separate values and carry no PM_ prefix.
        /// </summary>
        public const string FEATURE_DESKTOP_Config_FrameRenderName = "PM_DESKTOP_CONFIG_FrameRenderName";
        public const string FEATURE_DESKTOP_Config_AudioRenderName = "PM_DESKTOP_CONFIG_AudioRenderName";
        public const string FEATURE_DESKTOP_Config_FrameRenderWin = "VideoFrame_Render_Win";
        public const string FEATURE_DESKTOP_Config_FrameRenderInformView = "VideoFrame_Render_InformView";
        public const string FEATURE_DESKTOP_Config_FrameRenderUVCWin = "VideoFrame_Render_UVC_Win";
        public const string FEATURE_DESKTOP_Config_AudioRender_FromVideo = "PM_DESKTOP_CONFIG_AudioRender_FromVideo";
        public const string DESKTOP_CONFIG_SUPPORTMULTICAST = "PM_Desktop_SupportMultiCast";
        
        /// <summary>
        /// The Desktop switches below mostly share the "PM_Desktop_" prefix. The DisableAero key is
        /// the exception, with a "Desktop_Win_Options_" value.
        /// </summary>
        public const string FEATURE_DESKTOP_Config_Enable = "PM_Desktop_Enable";
        public const string FEATURE_DESKTOP_Config_DisableAero = "Desktop_Win_Options_DisableAero";
        public const string FEATURE_DESKTOP_Config_Overlay_Blending = "PM_Desktop_Config_Overlay_Blending";
        public const string FEATURE_DESKTOP_Config_Cursor_Blending = "PM_Desktop_Config_Cursor_Blending";
        public const string FEATURE_DESKTOP_Config_Extended = "PM_Desktop_Extended";
        public const string FEATURE_DESKTOP_Config_ExtendedDisplayName = "PM_Desktop_Extended_DisplayName";
        public const string FEATURE_DESKTOP_Config_MirrorMain = "PM_Desktop_MirrorMain";
        public const string FEATURE_DESKTOP_Config_AutoAdjust = "PM_Desktop_Auto_Adjust";
        /// <summary>
        /// MirrorArea and MirrorArea_Change are separate keys, and the four edge keys describe the
        /// area as left, top, width and height. They differ from the short Left, Top, Width and
        /// Height arguments of the start-feature command.
        /// </summary>
        public const string FEATURE_DESKTOP_Config_MirrorArea = "PM_Desktop_MirrorArea";
        public const string FEATURE_DESKTOP_Config_MirrorAreaChange = "PM_Desktop_MirrorArea_Change";
        public const string FEATURE_DESKTOP_Config_MirrorArea_Left = "PM_Desktop_MirrorArea_Left";
        public const string FEATURE_DESKTOP_Config_MirrorArea_Top = "PM_Desktop_MirrorArea_Top";
        public const string FEATURE_DESKTOP_Config_MirrorArea_Width = "PM_Desktop_MirrorArea_Width";
        public const string FEATURE_DESKTOP_Config_MirrorArea_Height = "PM_Desktop_MirrorArea_Height";

        public const string FEATURE_DESKTOP_Config_AudioReaderName = "PM_DESKTOP_CONFIG_AudioReaderName";
        /// <summary>
        /// Although named under FEATURE_DESKTOP, the value uses the "PM_Cam_Config_" prefix, so
        /// lookups must use this exact string.
        /// </summary>
        public const string FEATURE_DESKTOP_Config_AudioVolBooster = "PM_Cam_Config_Audio_Vol_Booster";

        public const string FEATURE_FT_Config_Enable = "PM_FT_Enable";
        /// <summary>
        /// Holds the plain word "root", not a key in the PM_ style.
        /// </summary>
        public const string FEATURE_FT_Config_DefaultRootPath = "root";
        public const string FEATURE_FT_Config_RootPaths = "PM_FT_RootPaths";

        public const string FEATURE_Requirement = "PM_Feature_Requirement";

        public const string FEATURE_SupportOptions = "PM_Desktop_SupportOptions";

        /// <summary>
        /// Same string as PBC_CMD_STARTFEATURE_ARG_DISPLAYID, so both names refer to one key.
        /// </summary>
        public const string FEATURE_Property_DisplayID = "DisplayID";

        // PMS
        public const string FEATURE_AUDIOINPUTOUTPUT_Config_Enable = "PM_AudioInputOutput_Enable";
        /// <summary>
        /// The audio input/output keys split between "PM_AudioInputOutput_" and upper-case
        /// "PM_AUDIOINPUTOUTPUT_CONFIG_" prefixes.
        /// </summary>
        public const string FEATURE_AUDIOINPUTOUTPUT_SupportOptions = "PM_AudioInputOutput_SupportOptions";
        public const string FEATURE_AUDIOINPUTOUTPUT_AudioRenderName = "PM_AUDIOINPUTOUTPUT_CONFIG_AudioRenderName";
        public const string FEATURE_AUDIOINPUTOUTPUT_AudioReaderName = "PM_AUDIOINPUTOUTPUT_CONFIG_AudioReaderName";
        public const string FEATURE_AUDIOINPUTOUTPUT_UAC_Index = "PM_AUDIOINPUTOUTPUT_CONFIG_UAC_Index";

        #endregion
        #region Display Configs

        /// <summary>
        /// Display keys all share the "PM_Display_" prefix. Width and Height here are full keys,
        /// unlike the bare "Width" and "Height" command arguments.
        /// </summary>
        public const string Display_Config_DefaultDisplayView = "PM_Display_DefaultDisplayView";
        public const string Display_Config_Mode = "PM_Display_Mode";
        public const string Display_Config_ViewID = "PM_Display_DisplayViewID";
        public const string Display_Config_View = "PM_Display_DisplayView";
        public const string Display_Config_UseTxResolution = "PM_Display_UseTxResolution";
        public const string Display_Config_Width = "PM_Display_Width";
        public const string Display_Config_Height = "PM_Display_Height";
        public const string Display_Config_NoView = "PM_Display_NoView";
        public const string Display_Config_HIDBindID = "PM_Display_HIDBindID";

        #endregion
        #region AudioStream Configs

        /// <summary>
        /// These VS_ audio keys carry no PM_ prefix. The AAC decoder entry is an unprefixed
        /// "Decoder_" string, set apart from the "VS_Audio_" keys around it.
        /// </summary>
        public const string VS_AudioReceiver_Active = "VS_Audio_Receiver_Active";
        public const string VS_AudioDecoder_AAC = "Decoder_AAC";
        public const string VS_AudioDecoder_OutputFormat = "VS_Audio_Decoder_Output_Format";
        public const string VS_AudioDecoder_OutputSampleRate = "VS_Audio_Decoder_Output_SampleRate";
        public const string VS_AudioDecoder_OutputChannelCount = "VS_Audio_Decoder_Output_Channel_Count";

        #endregion
        #region VideoStream Configs

        /// <summary>
        /// The bare word "Default" has no prefix, unlike the "PM_" stream keys that follow.
        /// </summary>
        public const string VIDEO_STREAM_Config_Default = "Default";
        public const string VIDEO_STREAM_Config_FPS = "PM_Feature_Video_FPS";
        public const string VIDEO_STREAM_Config_VideoEncoderName = "PM_VSP_VSVideoEncoder_Name";
        public const string VIDEO_STREAM_Config_VideoEncoderFilterName = "PM_VSP_VSPFilter_Name";
        public const string VIDEO_STREAM_Config_VideoEncoderOption_Profile = "PM_VS_VideoEncoder_Option_Profile";
        public const string VIDEO_STREAM_Config_VideoEncoderOption_BitRate = "PM_VS_VideoEncoder_Option_BitRate";
        public const string VIDEO_STREAM_Config_VideoEncoderOption_Flags = "PM_VS_VideoEncoder_Option_Flags";
        public const string VIDEO_STREAM_Config_VideoEncoderOptionSet_OEM = "PM_VS_VideoEncoder_OptionSet_OEM";

        /// <summary>
        /// Decoder and filter name keys use "PM_VSC_", while the encoder keys above use "PM_VSP_".
        /// The shared options use "PM_VS_".
        /// </summary>
        public const string VIDEO_STREAM_Config_VideoDecoderName = "PM_VSC_VSVideoDecoder_Name";
        public const string VIDEO_STREAM_Config_VideoDecoderOptionSet_QuickSync = "PM_VS_VideoDecoder_OptionSetQS";
        public const string VIDEO_STREAM_Config_VideoFilterName = "PM_VSC_VSFilter_Name";

        /// <summary>
        /// The decoder option keys all share the "PM_VS_VideoDecoder_Option_" prefix. The
        /// scheduling-type key ends in the short "ST".
        /// </summary>
        public const string VIDEO_STREAM_Config_VideoDecoderOption_MemType = "PM_VS_VideoDecoder_Option_MemType";
        public const string VIDEO_STREAM_Config_VideoDecoderOption_GPUCopy = "PM_VS_VideoDecoder_Option_GPUCopy";
        public const string VIDEO_STREAM_Config_VideoDecoderOption_Deinterlace = "PM_VS_VideoDecoder_Option_Deinterlace";
        public const string VIDEO_STREAM_Config_VideoDecoderOption_ThreadNum = "PM_VS_VideoDecoder_Option_ThreadNum";
        public const string VIDEO_STREAM_Config_VideoDecoderOption_SchedulingType = "PM_VS_VideoDecoder_Option_ST";
        public const string VIDEO_STREAM_Config_VideoDecoderOption_Priority = "PM_VS_VideoDecoder_Option_Priority";
        public const string VIDEO_STREAM_Config_VideoDecoderOption_AsyncDepth = "PM_VS_VideoDecoder_Option_AsyncDepth";

        /// <summary>
        /// The "Video_Decoder_" and "VIDEO_DECODER_" strings have no PM_ prefix and differ in case.
        /// The HasQuickSync entry is a "PM_Property_" key, like RenderType below.
        /// </summary>
        public const string VIDEO_STREAM_Config_VideoDecoder_QuickSync = "Video_Decoder_QuickSync";
        public const string VIDEO_STREAM_Decoder_HasQuickSync = "PM_Property_Decoder_HasQS264";
        public const string VIDEO_STREAM_Config_VideoDecoder_ffmpeg = "Video_Decoder_ffmpeg";
        public const string VIDEO_STREAM_Config_VideoDecoder_ffmpeg_RS = "Video_Decoder_ffmpeg_RenderingService";
        public const string VIDEO_STREAM_Config_VideoDecoder_Software_h264 = "VIDEO_DECODER_Software_h264";

        /// <summary>
        /// A filter string with a "VSC_Filter_" prefix, separate from the filter-name keys above.
        /// </summary>
        public const string VIDEO_STREAM_Config_VideoFilter_IPP_YU12_BGRA = "VSC_Filter_ipp_yuv420_bgra";


        public const string VIDEO_STREAM_RenderType = "PM_Property_RenderType";

        // Display
        public const string VIDEO_STREAM_Config_ScaleDownHIDPI = "PM_VS_Scale_Down_HiDPI";
        /// <summary>
        /// The bound width and height keys extend the scale-down key on the line above with
        /// "_Width" and "_Height".
        /// </summary>
        public const string VIDEO_STREAM_Config_ScaleDownHIDPI_Bound_Width = "PM_VS_Scale_Down_HiDPI_Width";
        public const string VIDEO_STREAM_Config_ScaleDownHIDPI_Bound_Height = "PM_VS_Scale_Down_HiDPI_Height";

        /// <summary>
        /// These are video-stream audio keys ("PM_VSC_"). They differ from the audio-stream keys
        /// ("PM_ASC_") further down even where the constant names end the same way.
        /// </summary>
        public const string VIDEO_STREAM_Config_AudioReceiverName = "PM_VSC_VSAudioReceiver_Name";
        public const string VIDEO_STREAM_Config_AudioDecoderName = "PM_VSC_VSAudioDecoder_Name";
        public const string VIDEO_STREAM_Config_AudioMode = "PM_VS_Audio_Mode";
        /// <summary>
        /// Push and pull are two distinct mode strings sharing the "PM_VS_Mode_" prefix.
        /// </summary>
        public const string VIDEO_STREAM_Config_AudioMode_Push = "PM_VS_Mode_Push";
        public const string VIDEO_STREAM_Config_AudioMode_Pull = "PM_VS_Mode_Pull";
        public const string VIDEO_STREAM_Config_EnableVideoStreamResize = "PM_VS_EnableVideoStreamResize";
        #endregion
        #region AudioStream Configs

        /// <summary>
        /// Audio-stream receiver and decoder keys use "PM_ASC_", while the encoder key uses
        /// "PM_ASP_". The UAC render and reader strings are unprefixed.
        /// </summary>
        public const string AUDIO_STREAM_Config_AudioReceiverName = "PM_ASC_ASAudioReceiver_Name";
        public const string AUDIO_STREAM_Config_AudioDecoderName = "PM_ASC_ASAudioDecoder_Name";
        public const string AUDIO_STREAM_Config_AudioEncoderName = "PM_ASP_ASAudioEncoder_Name";
        public const string AUDIO_STREAM_Config_AudioRenderUACWin = "Audio_Render_UAC_Win";
        public const string AUDIO_STREAM_Config_AudioReaderUACWin = "Audio_Reader_UAC_Win";
        /// <summary>
        /// Distinct from VIDEO_STREAM_Config_AudioMode ("PM_VS_Audio_Mode"), so the two streams
        /// keep separate mode keys.
        /// </summary>
        public const string AUDIO_STREAM_Config_AudioMode = "PM_AS_Audio_Mode"; 
        #endregion
        #region StreamController CMD

        /// <summary>
        /// Command name plus four argument keys. Width and Height here are the same strings as the
        /// preview and start-feature arguments.
        /// </summary>
        public const string CMD_SetStreamMode = "PM_PBC_CMD_Set_StreamMode";
        public const string CMD_SetStreamMode_ARG_Mode = "Mode";
        public const string CMD_SetStreamMode_ARG_Width = "Width";
        public const string CMD_SetStreamMode_ARG_Height = "Height";
        public const string CMD_SetStreamMode_ARG_FeatureID = "FeatureID";

        #endregion
        #region DataExchange CMD

        /// <summary>
        /// Opening a message data exchange takes a type and a joiner count, and its results come
        /// back under the two Return keys.
        /// </summary>
        public const string CMD_OpenMsgDataExchange = "PM_PBC_CMD_OpenMsgDataExchange";
        public const string CMD_OpenMsgDataExchange_ARG_ExchangeType = "ExchangeType";
        public const string CMD_OpenMsgDataExchange_ARG_JoinerCount = "JoinerCount";
        /// <summary>
        /// Unlike every other argument key here, this value ends in an underscore and is named as a
        /// base, so it is not a complete key on its own.
        /// </summary>
        public const string CMD_OpenMsgDataExchange_ARG_JoinerID_Base = "JoinerID_";
        public const string CMD_OpenMsgDataExchange_Return_MsgExchangeID = "MsgExchangeID";
        public const string CMD_OpenMsgDataExchange_Return_DataExchangeID = "DataExchangeID";

        #endregion
        #region DataTransport OP

        /// <summary>
        /// GetPreview and GetPreview2 have identical argument key strings. Only the command name
        /// tells the two requests apart.
        /// </summary>
        public const string DTS_CMD_GetPreview = "PM_DTS_CMD_GetPreview";
        public const string DTS_CMD_GetPreview_ARG_Width = "Width";
        public const string DTS_CMD_GetPreview_ARG_Height = "Height";
        public const string DTS_CMD_GetPreview_ARG_Quality = "Quality";
        public const string DTS_CMD_GetPreview_ARG_RxTicket = "RxTicket";
        public const string DTS_CMD_GetPreview_ARG_ExchangeID = "ExchangeID";

        public const string DTS_CMD_GetPreview2 = "PM_DTS_CMD_GetPreview2";
        public const string DTS_CMD_GetPreview2_ARG_Width = "Width";
        public const string DTS_CMD_GetPreview2_ARG_Height = "Height";
        public const string DTS_CMD_GetPreview2_ARG_Quality = "Quality";
        public const string DTS_CMD_GetPreview2_ARG_RxTicket = "RxTicket";
        public const string DTS_CMD_GetPreview2_ARG_ExchangeID = "ExchangeID";

        /// <summary>
        /// The HID executor name has no PM_ prefix. The operation and its attribute key begin with
        /// "PMDT_OP_".
        /// </summary>
        public const string DT_OPExecutor_HID = "GUIHIDExecutor";
        public const string DT_OP_SendHIDEvent = "PMDT_OP_SendHIDEvent";
        public const string DT_OP_SendHIDEvent_Data_HIDType = "HIDType";
        public const string DT_OP_SendHIDEvent_Data_HIDAction = "HIDAction";
        public const string DT_OP_SendHIDEvent_Data_Symbol = "Symbol";
        /// <summary>
        /// Mouse and touch each take two numbered parameter keys. Count and ID are plain words that
        /// also appear as argument names elsewhere.
        /// </summary>
        public const string DT_OP_SendHIDEvent_Data_MouseParam1 = "MouseParam1";
        public const string DT_OP_SendHIDEvent_Data_MouseParam2 = "MouseParam2";
        public const string DT_OP_SendHIDEvent_Data_Count = "Count";
        public const string DT_OP_SendHIDEvent_Data_ID = "ID";
        public const string DT_OP_SendHIDEvent_Data_TouchParam1 = "TouchParam1";
        public const string DT_OP_SendHIDEvent_Data_TouchParam2 = "TouchParam2";
        /// <summary>
        /// The attribute key is the operation name with "_Attribute" appended. The HIDControl keys
        /// are numbered 2 to 5, with no 1.
        /// </summary>
        public const string DT_OP_SendHIDEvent_Attribute = "PMDT_OP_SendHIDEvent_Attribute";
        public const string DT_OP_SendHIDEvent_Attribute_HIDControl2 = "HIDControl2";
        public const string DT_OP_SendHIDEvent_Attribute_HIDControl3 = "HIDControl3";
        public const string DT_OP_SendHIDEvent_Attribute_HIDControl4 = "HIDControl4";
        public const string DT_OP_SendHIDEvent_Attribute_HIDControl5 = "HIDControl5";
        #endregion
        #region PlayMedia OP

        /// <summary>
        /// Executor names share the "GUI...Executor" pattern, while operation names share "PM_OP_".
        /// Each operation group below pairs one executor with its operations.
        /// </summary>
        public const string OPExecutor_PlayMedia = "GUIPlayMediaExecutor";

        public const string OP_PlayMedia = "PM_OP_PlayMedia";
        public const string OP_PlayMedia_Arg_FeatureID = "FeatureID";
        public const string OP_PlayMedia_Arg_ControllerName = "ControllerName";
        public const string OP_PlayMedia_Ret_Code = "ErrorCode";
        #endregion
        #region PlayRtsp OP

        public const string OPExecutor_PlayRtsp = "GUIPlayRtspExecutor";

        /// <summary>
        /// The open, start and stop operations share one set of argument keys; DeviceID is the only
        /// one not also in the media-play group.
        /// </summary>
        public const string OP_PlayRtsp_Open = "PM_OP_PlayRtsp_Open";
        public const string OP_PlayRtsp_Start = "PM_OP_PlayRtsp_Start";
        public const string OP_PlayRtsp_Stop = "PM_OP_PlayRtsp_Stop";
        public const string OP_PlayRtsp_Arg_FeatureID = "FeatureID";
        public const string OP_PlayRtsp_Arg_ControllerName = "ControllerName";
        public const string OP_PlayRtsp_Arg_DeviceID = "DeviceID";
        public const string OP_PlayRtsp_Ret_Code = "ErrorCode";
        #endregion
        #region AirView OP

        public const string OPExecutor_AirView = "GUIAirViewExecutor";

        public const string OP_AirView_Control = "PM_OP_AirView_Control";
        /// <summary>
        /// The key is "Enabled", while the show-status-info command uses "Enable". The two are
        /// different strings.
        /// </summary>
        public const string OP_AirView_Arg_Enable = "Enabled";
        #endregion
        #region StatusInfo OP

        public const string OPExecutor_StatusInfo = "GUIStatusInfoExecutor";

        /// <summary>
        /// Status updates come in two forms, a general one and one ending "_Render_FPS". Both take
        /// their values from the argument keys below.
        /// </summary>
        public const string OP_StatusInfo_Update = "PM_OP_StatusInfo_Update";
        public const string OP_StatusInfo_Update_Render_FPS = "PM_OP_StatusInfo_Update_Render_FPS";
        public const string OP_StatusInfo_Arg_DisplayViewID = "DisplayViewID";
        public const string OP_StatusInfo_Arg_FPS = "FPS";
        public const string OP_StatusInfo_Arg_BPS = "BPS";
        public const string OP_StatusInfo_Arg_FPS_MAX = "FPS_MAX";
        public const string OP_StatusInfo_Arg_BPS_MAX = "BPS_MAX";
        /// <summary>
        /// RSSI is reported under two separate keys, one suffixed "_dB" and one "_Percent". A
        /// sender sets the key that matches the form of its value.
        /// </summary>
        public const string OP_StatusInfo_Arg_RSSI_dB = "RSSI_dB";
        public const string OP_StatusInfo_Arg_RSSI_Percent = "RSSI_Percent";
        public const string OP_StatusInfo_Arg_RTT = "RTT";

        public const string PBC_CMD_ShowStatusInfo = "PM_PBC_CMD_ShowStatusInfo";
        public const string PBC_CMD_ShowStatusInfo_ARG_Enable = "Enable";
        /// <summary>
        /// The value uses the "PMS_Command_" prefix rather than "PM_PBC_CMD_". Its argument key is
        /// "Cal_Statistics", not "Enable".
        /// </summary>
        public const string CMD_Cal_Statistics = "PMS_Command_Cal_Statistics";
        public const string CMD_Cal_Statistics_ARG_Enable = "Cal_Statistics";

        public const string LANDOMAIN_AdvProtocol = "PM_LanDomain_Config_AdvProtocol";
        /// <summary>
        /// The routing command takes a gateway address, an interface index and a metric, under
        /// three plain-word argument keys.
        /// </summary>
        public const string HS_CMD_Routing_SetMetricByGateway = "PM_HS_CMD_Routing_SetMetricByGateway";
        public const string HS_CMD_Routing_SetMetricByGateway_ARG_GatewayIP = "GatewayIP";
        public const string HS_CMD_Routing_SetMetricByGateway_ARG_IFIndex = "IFIndex";
        public const string HS_CMD_Routing_SetMetricByGateway_ARG_Metric = "Metric";

        // HostService
        public const string HS_CMD_Set_Network_Adapter = "PM_HS_CMD_Set_Network_Adapter";
        /// <summary>
        /// The count key is the plain word "Count", and the switch is "Enabled", not "Enable".
        /// </summary>
        public const string HS_CMD_Set_Network_Adapter_ARG_DeviceID = "DeviceID";
        public const string HS_CMD_Set_Network_Adapter_ARG_DeviceCount = "Count";
        public const string HS_CMD_Set_Network_Adapter_ARG_Enable = "Enabled";

        /// <summary>
        /// The SoftAP commands have no argument keys here. The names of their inputs are not among
        /// these constants.
        /// </summary>
        public const string HS_CMD_Set_SoftAP_SSID = "PM_HS_CMD_Set_SoftAP_SSID";
        public const string HS_CMD_Set_SoftAP_PWD = "PM_HS_CMD_Set_SoftAP_PWD";
        public const string HS_CMD_Enable_SoftAP = "PM_HS_CMD_Enable_SoftAP";
        public const string HS_CMD_Disable_SoftAP = "PM_HS_CMD_Disable_SoftAP";

        /// <summary>
        /// The Path, CodeSwitch and LoginCode entries are full "PM_HS_CMD_Copy_AirView_" strings,
        /// not the short plain words most command arguments use.
        /// </summary>
        public const string HS_CMD_Copy_AirView = "PM_HS_CMD_Copy_AirView";
        public const string HS_CMD_Copy_AirView_Path = "PM_HS_CMD_Copy_AirView_Path";
        public const string HS_CMD_Copy_AirView_CodeSwitch = "PM_HS_CMD_Copy_AirView_CodeSwitch";
        public const string HS_CMD_Copy_AirView_LoginCode = "PM_HS_CMD_Copy_AirView_LoginCode";

        // Conference Control
        public const string PBC_CMD_STARTFEATURE = "PM_PBC_CMD_StartFeature";
        /// <summary>
        /// The start-feature command takes joiner, feature, display, resolution, area and
        /// requirement arguments. The same short strings recur in the stop, suspend and resume
        /// groups.
        /// </summary>
        public const string PBC_CMD_STARTFEATURE_ARG_JOINERID = "JoinerID";
        public const string PBC_CMD_STARTFEATURE_ARG_FEATUREID = "FeatureID";
        public const string PBC_CMD_STARTFEATURE_ARG_FEATURENAME = "FeatureName";
        public const string PBC_CMD_STARTFEATURE_ARG_DISPLAYMODE = "DisplayMode";
        public const string PBC_CMD_STARTFEATURE_ARG_DISPLAYID = "DisplayID";
        public const string PBC_CMD_STARTFEATURE_ARG_USEHOSTRESOLUTION = "UseHostResolution";
        public const string PBC_CMD_STARTFEATURE_ARG_LEFT = "Left";
        public const string PBC_CMD_STARTFEATURE_ARG_TOP = "Top";
        public const string PBC_CMD_STARTFEATURE_ARG_WIDTH = "Width";
        public const string PBC_CMD_STARTFEATURE_ARG_HEIGHT = "Height";
        public const string PBC_CMD_STARTFEATURE_ARG_REQUIREMENT = "Requirement";

        /// <summary>
        /// An index key and an initial audio-suspend flag, both extra start-feature arguments.
        /// </summary>
        public const string PBC_CMD_STARTFEATURE_ARG_rtd1185_ResIndex = "RTD1185_ResIndex";
        public const string PBC_CMD_STARTFEATURE_ARG_InitAudioSuspend = "InitAudioSuspend";

        /// <summary>
        /// Stop, suspend and resume each take the same three argument strings: JoinerID, FeatureID
        /// and FeatureName.
        /// </summary>
        public const string PBC_CMD_STOPFEATURE = "PM_PBC_CMD_StopFeature";
        public const string PBC_CMD_STOPFEATURE_ARG_JOINERID = "JoinerID";
        public const string PBC_CMD_STOPFEATURE_ARG_FEATUREID = "FeatureID";
        public const string PBC_CMD_STOPFEATURE_ARG_FEATURENAME = "FeatureName";

        public const string PBC_CMD_SUSPENDFEATURE = "PM_PBC_CMD_SuspendFeature";
        public const string PBC_CMD_SUSPENDFEATURE_ARG_JOINERID = "JoinerID";
        public const string PBC_CMD_SUSPENDFEATURE_ARG_FEATUREID = "FeatureID";
        public const string PBC_CMD_SUSPENDFEATURE_ARG_FEATURENAME = "FeatureName";

        public const string PBC_CMD_RESUMEFEATURE = "PM_PBC_CMD_ResumeFeature";
        public const string PBC_CMD_RESUMEFEATURE_ARG_JOINERID = "JoinerID";
        public const string PBC_CMD_RESUMEFEATURE_ARG_FEATUREID = "FeatureID";
        public const string PBC_CMD_RESUMEFEATURE_ARG_FEATURENAME = "FeatureName";

        /// <summary>
        /// Start and stop document share each take a single "Type" argument. The start command's
        /// value reads "StartDocumentShare".
        /// </summary>
        public const string PBC_CMD_SartDocumentShare = "PM_PBC_CMD_StartDocumentShare";
        public const string PBC_CMD_SartDocumentShare_ARG_Type = "Type";

        public const string PBC_CMD_StopDocumentShare = "PM_PBC_CMD_StopDocumentShare";
        public const string PBC_CMD_StopDocumentShare_ARG_Type = "Type";

        /// <summary>
        /// Suspend and resume of feature audio reuse the same three argument strings as the feature
        /// commands, declared again under their own names.
        /// </summary>
        public const string PBC_CMD_SuspendFeatureAudio = "PM_PBC_CMD_SuspendFeatureAudio";
        public const string PBC_CMD_SuspendFeatureAudio_ARG_JoinerID = "JoinerID";
        public const string PBC_CMD_SuspendFeatureAudio_ARG_FeatureID = "FeatureID";
        public const string PBC_CMD_SuspendFeatureAudio_ARG_FeatureName = "FeatureName";
        public const string PBC_CMD_ResumeFeatureAudio = "PM_PBC_CMD_ResumeFeatureAudio";
        public const string PBC_CMD_ResumeFeatureAudio_ARG_JoinerID = "JoinerID";
        public const string PBC_CMD_ResumeFeatureAudio_ARG_FeatureID = "FeatureID";
        public const string PBC_CMD_ResumeFeatureAudio_ARG_FeatureName = "FeatureName";

        #endregion
        #region Configs

        // PMS
        public const string PMS_AIRVIEW_Config_Enable = "AirView_Enable";
        /// <summary>
        /// The AirView config values carry no PM_ or PMS_ prefix, although the constant names start
        /// with PMS_.
        /// </summary>
        public const string PMS_AIRVIEW_Config_Width = "AirView_Width";
        public const string PMS_AIRVIEW_Config_Height = "AirView_Height";
        public const string PMS_AIRVIEW_Config_Quality = "AirView_Quality";
        /// <summary>
        /// Each mirroring service has an "_Enable" switch and an "_Attributes" key. The short
        /// attribute names beneath them repeat across services, so DeviceName appears in both sets.
        /// </summary>
        public const string PMS_AirplayService_Enable = "AirplayService_Enable";
        public const string PMS_AirplayService_Attributes = "AirplayService_Attributes";
        public const string PMS_AirplayService_Attributes_DeviceName = "DeviceName";
        public const string PMS_AirplayService_Attributes_MacAddress = "MacAddress";
        public const string PMS_AirplayService_Attributes_IPAddress = "IPAddress";
        public const string PMS_AirplayService_Attributes_ScreenWidth = "ScreenWidth";
        public const string PMS_AirplayService_Attributes_ScreenHeight = "ScreenHeight";
        public const string PMS_AirplayService_Attributes_EnablePassCode = "EnablePassCode";
        public const string PMS_AirplayService_Attributes_EnableYoutube = "EnableYoutube";
        public const string PMS_AirplayService_Attributes_ExclusiveMode = "ExclusiveMode";
        /// <summary>
        /// "Verson", "Company" and "Product" are attribute key strings used exactly as spelled
        /// here.
        /// </summary>
        public const string PMS_RTSPService_Enable = "RTSPService_Enable";
        public const string PMS_RTSPService_Attributes = "RTSPService_Attributes";
        public const string PMS_RTSPService_Attributes_DeviceName = "DeviceName";
        public const string PMS_RTSPService_Attributes_Verson = "Verson";
        public const string PMS_RTSPService_Attributes_Company = "Company";
        public const string PMS_RTSPService_Attributes_Product = "Product";

        // Notify
        public const string Notify_View_Change = "PM_Notify_View_Change";
        /// <summary>
        /// Change notifications carry a count and full-view mode and ID keys. The count key is
        /// again the plain word "Count".
        /// </summary>
        public const string Notify_View_Change_Presenters_Count = "Count";
        public const string Notify_View_Change_Full_View_Mode = "Full_View_Mode";
        public const string Notify_View_Change_Full_View_ID = "Full_View_ID";
        /// <summary>
        /// The status notification's single argument is "Enable", the same string as the
        /// show-status-info command argument.
        /// </summary>
        public const string Notify_UFHD_Status = "PM_Notify_UFHD_Status";
        public const string Notify_UFHD_Status_Enable = "Enable";

        /// <summary>
        /// The last service switch follows the unprefixed "Service_Enable" form of the other
        /// service enable keys above.
        /// </summary>
        public const string PMS_EZCastService_Enable = "EZCastService_Enable";

        #endregion
    }
}
