/*
 * Plays a remote-desktop session into a host window and sends pen and annotation input back over
 * that session. The constructor starts the default inform wall manager, registers this object as
 * display view controller and posts decoder and feature preferences. PlayMedia binds the window
 * and rectangle, acquires a display view and connects a PBC for the record. Player callbacks then
 * read the stored view, and a PBC status callback releases StopMedia's wait. Stroke and annotation
 * calls become HID dictionaries, run through the HID operation kept by SetOperation, mostly via
 * the task queue.
 */
using PInvoke;
using NSSModel;
using IxroVo;
using SelbeNix.Models;

namespace SelbeNix.Services;

public class RxRemoteDesktop : IPMGUIDisplayViewController, IPMPBCGUIDelegate, IInformWall, IPMOperationExecutor
{
    /// <summary>
    /// Action codes sent as ints under the HIDAction keys; members count up from 0 (TOUCH_MOVE is
    /// 16, TX_REVERSECTL_MODE_ANNOTATOR is 20), except ACTION_ENABLE and ACTION_DISABLE, which are
    /// fixed at 0xfe and 0xff.
    /// </summary>
    enum HIDAction
    {
        MOUSE_MOVE,
        MOUSE_LEFT_BUTTON_DOWN,
        MOUSE_LEFT_BUTTON_UP,
        MOUSE_RIGHT_BUTTON_DOWN,
        MOUSE_RIGHT_BUTTON_UP,
        MOUSE_MIDDLE_BUTTON_DOWN,
        MOUSE_MIDDLE_BUTTON_UP,
        MOUSE_WHEEL,
        KEYBOARD_KEYDOWN,
        KEYBOARD_KEYUP,
        RC_PGUP,
        RC_PGDN,
        RC_SLIDESHOW,
        KEYBOARD_SPECIAL_KEYDOWN,
        KEYBOARD_SPECIAL_KEYUP,
        MOUSE_DOUBLE_CLICK,
        TOUCH_MOVE,
        TOUCH_DOWN,
        TOUCH_UP,
        TX_REVERSECTL_MODE_VIRTUAL_CONTROL,
        TX_REVERSECTL_MODE_ANNOTATOR,
        TX_REVERSECTL_COMMAND_UNDO,
        TX_REVERSECTL_COMMAND_CLEAR,
        TX_REVERSECTL_COMMAND_DRAWING_COLOR_ASSIGN,
        TX_REVERSECTL_COMMAND_COLLABSPOT_MODE,
        TX_REVERSECTL_COMMAND_AVANOTE_MODE,
        ACTION_ENABLE = 0x000000fe,
        ACTION_DISABLE = 0x000000ff,
    }

    /// <summary>
    /// Device class codes sent under the HIDType key, counting up from 0; only HID_MOUSE (1) and
    /// HID_TOUCH (4) are used here.
    /// </summary>
    enum HIDType
    {
        HID_NONE,
        HID_MOUSE,
        HID_KEYBOARD,
        HID_RC,
        HID_TOUCH,
        HID_TOUCHPAD,
        HID_UART,
        HID_IR,
    }

    private PMSystem m_System;
    private PMPBCManaged m_PBC;

    /// <summary>
    /// Handle of the connected PBC; together with m_PBC it marks a live session, and both are
    /// cleared by the PBC status callback.
    /// </summary>
    private object m_hPBC;

    /// <summary>
    /// Signalled by OnPBCStatusChanged when the PBC reports state 1004; StopMedia resets it before
    /// disconnecting and then waits on it.
    /// </summary>
    private AutoResetEvent m_StopMediaFinishEvent = new AutoResetEvent(false);

    private object m_DisplayViewHandle;

    private int m_DisplayId;

    private NSInformWallManagerManaged m_InformWallManager;

    private NSInformViewInformManaged m_InformView;

    private bool m_bEnableQuickSync = false;

    private NSInformWallCallbackManaged m_WallCB;
    /// <summary>
    /// Window and wall rectangle supplied to PlayMedia and handed back to the wall manager through
    /// GetWallWindowHandle and GetWallRect.
    /// </summary>
    private IntPtr _hWndRenderTarget;
    private NSRectManaged _wallRect = new NSRectManaged(0, 0, 0, 0);
    /// <summary>
    /// HID operation bound through SetOperation; every send path checks it for null and skips the
    /// call when it is unset.
    /// </summary>
    private OperationManaged hidOperation;
    /// <summary>
    /// HID sends are handed to this queue instead of running on the caller's thread.
    /// </summary>
    private SerialQueue _taskQ = new();
    /// <summary>
    /// Chooses the mode code placed in the outer HIDAction of each touch message; updated by
    /// AnnotationMode.
    /// </summary>
    private bool _isAnnotationMode = false;
    /// <summary>
    /// When false, GetDrawColorCode returns its default colour without querying over the session.
    /// </summary>
    private bool _EnableAnnotatorDrawColorAssign = false;
    
    //---------------------------------------------

    public RxRemoteDesktop()
    {
        // The wall manager is started with automatic layout changes before this object registers
        // as display view controller; each failed step is logged.
        m_System = PMSystem.GetDefaultPMSystem();
        m_InformWallManager = NSInformWallManagerManaged.GetDefaultInformWallManager();

        if (m_InformWallManager == null)
        {
            Logger.OutputLog(Logger.LS_ERROR, "Create default informwall manager failed!!!");
        }

        if (!m_InformWallManager.EnableAutoChangeLayout(true))
        {
            Logger.OutputLog(Logger.LS_ERROR, "Enable auto change layout failed!!!");
        }

        if (!m_InformWallManager.Start())
        {
            Logger.OutputLog(Logger.LS_ERROR, "Start informwall manager failed!!!");
        }

        PMDisplayViewManagerManaged displayManager = PMDisplayViewManagerManaged.defaultDisplayViewManager();
        displayManager.SetDisplayMode(-1);
        displayManager.SetDisplayViewController(this);

        SetPreference();
    }


    /// <summary>
    /// Posts a fixed set of player preferences as notifications, each a dictionary with a single
    /// VALUE key; inData0 is cleared before each reuse so every post carries exactly one value.
    /// </summary>
    private void SetPreference()
    {
        NotificationManagerManaged notificationManager = NotificationManagerManaged.defaultNotificationManager();

        int uProtocol = 0x10001;
        // 0x10000 OR 0x10001 still gives 0x10001, so the posted protocol value is 0x10001.
        uProtocol = 0x10000 | uProtocol;
        Dictionary<string, object> inData = new();
        inData.Add("VALUE", uProtocol);
        notificationManager.PostNotification("PM_LanDomain_Config_AdvProtocol", inData);

        Dictionary<string, object> inData0 = new();
        uint supportedFeatures = 28470u;
        inData0.Add("VALUE", supportedFeatures);
        notificationManager.PostNotification("PM_Desktop_SupportOptions", inData0);

        inData0.Clear();
        inData0.Add("VALUE", "");
        notificationManager.PostNotification("PM_VSC_VSFilter_Name", inData0);

        inData0.Clear();
        inData0.Add("VALUE", "VS_Audio_Receiver_Active");
        notificationManager.PostNotification("PM_VSC_VSAudioReceiver_Name", inData0);

        inData0.Clear();
        inData0.Add("VALUE", "Decoder_AAC");
        notificationManager.PostNotification("PM_VSC_VSAudioDecoder_Name", inData0);

        inData0.Clear();
        inData0.Add("VALUE", "PM_VS_Mode_Push");
        notificationManager.PostNotification("PM_VS_Audio_Mode", inData0);

        inData0.Clear();
        uint featureRequirement = 8192u;
        inData0.Add("VALUE", featureRequirement);
        notificationManager.PostNotification("PM_Feature_Requirement", inData0);

        inData0.Clear();
        inData0.Add("VALUE", true);
        notificationManager.PostNotification("PM_VS_EnableVideoStreamResize", inData0);

        string renderName;
        renderName = "NSIW_VideoRenderMAUI";

        inData0.Clear();
        inData0.Add("VALUE", renderName);
        notificationManager.PostNotification("InformWall_VideoRender_Name", inData0);

        inData0.Clear();
        inData0.Add("VALUE", "VideoFrame_Render_InformView");
        notificationManager.PostNotification("PM_DESKTOP_CONFIG_FrameRenderName", inData0);

        inData0.Clear();
        inData0.Add("VALUE", "Video_Decoder_ffmpeg_RenderingService");
        notificationManager.PostNotification("PM_VSC_VSVideoDecoder_Name", inData0);
        // The ffmpeg decoder was just posted as the default, so the flag is reset to match it;
        // EnableQuickSync(true) then goes through its hardware check instead of returning early,
        // and may replace this decoder with QuickSync.
        m_bEnableQuickSync = false;

        EnableQuickSync(true);
    }

    /// <summary>
    /// Switches the video decoder between QuickSync and software H.264 and tracks the choice in
    /// m_bEnableQuickSync. Enabling needs HasQS264 true and render type 0, otherwise it returns
    /// false without posting. A request matching the current state returns true with no post; for
    /// example EnableQuickSync(false) while already off does nothing.
    /// </summary>
    private bool EnableQuickSync(bool enable)
    {
        PropertyManagerManaged propertyManager = PropertyManagerManaged.defaultPropertyManager();

        object inData0 = false;
        object inData1 = 0;

        object hasHardwareHWDecoder_h264 = false;
        object renderType = 0;

        // Both properties land in boxed objects that are unboxed below, so a property stored as
        // any other type throws InvalidCastException.
        propertyManager.GetProperty("PM_Property_Decoder_HasQS264", ref inData0);
        propertyManager.GetProperty("PM_Property_RenderType", ref inData1);

        hasHardwareHWDecoder_h264 = (bool)inData0;
        renderType = (int)inData1;

        if (enable && !m_bEnableQuickSync)
        {
            if (!(bool)hasHardwareHWDecoder_h264 || (int)renderType != 0)
            {
                Logger.OutputLog(Logger.LS_INFO, "Quicksync decoder not support!!!");
                return false;
            }
        }

        if (enable == m_bEnableQuickSync)
            return true;

        if (enable && (bool)hasHardwareHWDecoder_h264 && (int)renderType == 0)
        {
            Dictionary<string, object> inData2 = new();
            NotificationManagerManaged notificationManager = NotificationManagerManaged.defaultNotificationManager();
            inData2.Add("VALUE", "Video_Decoder_QuickSync");
            notificationManager.PostNotification("PM_VSC_VSVideoDecoder_Name", inData2);
            m_bEnableQuickSync = true;
        }
        else if (!enable)
        {
            Dictionary<string, object> inData2 = new();
            NotificationManagerManaged notificationManager = NotificationManagerManaged.defaultNotificationManager();
            inData2.Add("VALUE", "VIDEO_DECODER_Software_h264");
            notificationManager.PostNotification("PM_VSC_VSVideoDecoder_Name", inData2);
            m_bEnableQuickSync = false;
        }

        return true;
    }

    /// <summary>
    /// Starts playback of the record into the given window and rectangle. Returns 0 on success, 31
    /// when no display view can be acquired, or the player's error code as an int when Connect
    /// fails. The record is filled with the view size, wanted feature and render options before it
    /// is passed to Connect.
    /// </summary>
    public int PlayMedia(BelongingsRecordManaged record, System.IntPtr hWnd, int x, int y, int w, int h)
    {
        _hWndRenderTarget = hWnd;
        _wallRect.x = x;
        _wallRect.y = y;
        _wallRect.width = w;
        _wallRect.height = h;
        // Cleared so HID sends are skipped until a new HID operation is bound through
        // SetOperation.
        hidOperation = null;

        // Makes this object the wall whose window and rectangle, set above, are returned by
        // GetWallWindowHandle and GetWallRect.
        m_InformWallManager.SetInformWall(this);

        int err = 0;

        AcquireDisplayHelper requestWall = new(m_InformWallManager);

        object displayView_handle = requestWall.AcquireDisplayView();

        if (displayView_handle == null)
        {
            err = 31;
            return err;
        }

        m_DisplayViewHandle = displayView_handle;

        // The view's ID becomes the current display ID and is what AcquireDisplayView and
        // execReleaseDisplayView compare against.
        m_InformView = m_InformWallManager.GetInformViewInform(displayView_handle);
        m_DisplayId = m_InformView.ID;

        string pbcType = "PBC_MultiMode";
        string pbcTypeM2R = "PBC_MultiModeRTSP";

        uint wantedFeatures = 2048u;

        // Asks for feature 2048 when the record supports that bit and falls back to 1 otherwise;
        // supported features 0x0801 keep 2048, while 0x0001 gives 1.
        if ((record.m_SupportedFeatures & 2048u) == 0) // not av pbc
            wantedFeatures = 1u;

        record.m_WantedFeature = wantedFeatures;

        record.VideoWidth = (uint)m_InformView.Rect.width;
        record.VideoHeight = (uint)m_InformView.Rect.height;
        // Packs the view ID into the feature options by shifting it left by
        // kFeatureOptionShiftDisplayView and ORing it in, keeping any bits already set.
        record.m_FeatureOptions |= m_InformView.ID << PMConstants.kFeatureOptionShiftDisplayView;

        Dictionary<string, object> renderOption = new()
            {
                { "PM_Display_UseTxResolution"            ,false },
                { "PM_Display_Width"                      ,m_InformView.Rect.width},
                { "PM_Display_Height"                     ,m_InformView.Rect.height},
                { "PM_Display_Mode"                       ,0},
                { "PM_Display_DisplayViewID"              ,m_InformView.ID},
            };

        record.m_PlayArgs = renderOption;

        string operatorName;

        // Device type 12 uses the RTSP variant of the multi-mode PBC and also sets the discovering
        // state to 2; every other type uses PBC_MultiMode.
        if (record.m_DeviceType == 12)
        {
            record.m_DiscoveringState = (BelongingsState)2;
            operatorName = pbcTypeM2R;
        }
        else
        {
            operatorName = pbcType;
        }

        NotificationManagerManaged notificationManager = NotificationManagerManaged.defaultNotificationManager();

        Dictionary<string, object> inData0 = new();

        // Posts null for the audio decoder output format, sample rate and channel count before the
        // preferences are reapplied.
        inData0.Clear();
        inData0.Add("VALUE", null);
        notificationManager.PostNotification("VS_Audio_Decoder_Output_Format", inData0);

        inData0.Clear();
        inData0.Add("VALUE", null);
        notificationManager.PostNotification("VS_Audio_Decoder_Output_SampleRate", inData0);

        inData0.Clear();
        inData0.Add("VALUE", null);
        notificationManager.PostNotification("VS_Audio_Decoder_Output_Channel_Count", inData0);

        SetPreference();

        // The executor is registered only around Connect and unregistered on both outcomes; a HID
        // operation bound through SetOperation in between stays in hidOperation after
        // unregistering.
        string actionName = "GUIHIDExecutor";
        OperationManagerManaged operationManager = OperationManagerManaged.defaultOperationManager();
        object observerRef = operationManager.RegisterExecutor(actionName, this);

        PMPBCManaged PBC = null;
        PMPlayerError error = m_System.m_PMPlayer.Connect(record, operatorName, ref PBC);

        if (error != PMPlayerError.kPMPlayerError_NoError)
        {
            err = (int)error;
            operationManager.UnregisterExecutor(actionName, observerRef);
        }
        else
        {
            operationManager.UnregisterExecutor(actionName, observerRef);
            m_PBC = PBC;
            // This object becomes the GUI delegate, so OnPBCStatusChanged can clear the session
            // and release StopMedia.
            m_PBC.SetGUIDelegate(this);
            m_hPBC = m_PBC.GetHandle();
        }

        return err;
    }

    /// <summary>
    /// Does nothing without a live PBC. Otherwise it disconnects and blocks with no timeout until
    /// OnPBCStatusChanged reports state 1004, which also clears m_PBC and m_hPBC; the event is
    /// reset first so an earlier signal cannot end the wait early.
    /// </summary>
    public void StopMedia()
    {
        if (m_PBC is null || m_hPBC == null)
        {
            return;
        }

        m_StopMediaFinishEvent.Reset();
        m_System.m_PMPlayer.Disconnect(m_PBC);

        NSSModelUtils.Wait(m_StopMediaFinishEvent, NSSModelUtils.InfiniteTimeout); //Wait PBC finish
    }

    public int GetCurrentDisplayID()
    {
        return m_DisplayId;
    }

    public bool StartService()
    {
        return m_System.m_PMPlayer.StartService();
    }

    public void StopService()
    {
        m_System.m_PMPlayer.StopService();

        return;
    }

    public PMPBCManaged GetPBC() {
        return m_PBC;
    }

    public void SetPBC(PMPBCManaged pPBC) {
        m_PBC = pPBC;
    }

    public void EnableAnnotatorDrawColorAssign(bool enable) {
        _EnableAnnotatorDrawColorAssign = enable;
    }

    #region IPMGUIDisplayViewController

    bool IPMGUIDisplayViewController.ChangeDisplayMode(int NewModeID)
    {
        return false;
    }

    bool IPMGUIDisplayViewController.ChangeAppearance(int ViewID, Dictionary<string, object> Info)
    {
        bool noerr = true;
        // The change runs on a thread-pool task, so this call returns without waiting for it.
        _ = Task.Run(() => noerr = m_InformWallManager.ChangeAppearance(ViewID, Info));
        return noerr;
    }

    /// <summary>
    /// Hands back the stored view handle only for the view acquired in PlayMedia; any other ID, or
    /// no current view, returns false.
    /// </summary>
    bool IPMGUIDisplayViewController.AcquireDisplayView(int ViewID, ref Object ViewHandle)
    {
        if (m_InformView == null)
        {
            return false;
        }

        if (m_InformView.ID != ViewID)
        {
            return false;
        }

        ViewHandle = m_DisplayViewHandle;
        return true;
    }

    void IPMGUIDisplayViewController.ReleaseDisplayView(int ViewID)
    {
        // Release runs on a thread-pool task: the view is released first, then this object is
        // detached as the inform wall.
        _ = Task.Run(() =>
        {
            execReleaseDisplayView(ViewID);
            m_InformWallManager.SetInformWall(null);
        });

    }

    int IPMGUIDisplayViewController.GetDisplayMode()
    {
        // Reports 0 while auto layout is on, otherwise the wall manager's current layout as an
        // int.
        if (m_InformWallManager.IsAutoChangeLayout())
            return 0;

        return (int)m_InformWallManager.GetCurrentLayout();
    }

    /// <summary>
    /// Ignores any ID other than the current view's; on a match it releases the view through the
    /// helper and clears the stored view and handle.
    /// </summary>
    private void execReleaseDisplayView(int ViewID)
    {
        if (m_InformView is null)
        {
            return;
        }

        if (m_InformView.ID != ViewID)
        {
            return;
        }

        PMSystem.OutputDebugMessage("execReleaseDisplayView enter");

        ReleaseDisplayHelper displayHelper = new(m_InformWallManager);
        displayHelper.ReleaseDisplayView(ViewID);

        m_InformView = null;
        m_DisplayViewHandle = null;
    }
    #endregion

    #region IPMPBCGUIDelegate

    bool IPMPBCGUIDelegate.CanFeatureStart(string FeatureName)
    {
        return true;
    }

    void IPMPBCGUIDelegate.BeforeFeatureStart(string FeatureName, object FeatureHandle)
    {       
    }

    void IPMPBCGUIDelegate.OnFeatureStatusChanged(string FeatureName, object FeatureHandle, int State, Dictionary<string, object> Info)
    {
    }

    /// <summary>
    /// State 1004 ends the session: the PBC references are dropped and StopMedia's wait is
    /// released. Other states are ignored.
    /// </summary>
    void IPMPBCGUIDelegate.OnPBCStatusChanged(object PBCHandle, int State, Dictionary<string, object> Info)
    {
        if (State == 1004)
        {
            m_PBC = null;
            m_hPBC = null;

            m_StopMediaFinishEvent.Set();
        }
    }
    #endregion

    #region IInformWall

    public IntPtr GetWallWindowHandle() {
       return _hWndRenderTarget;
    }

    public void LayoutDidChanged(int type) {
    }

    public void ViewAcquired(NSInformViewInformManaged viewInform) {
    }

    public void ViewRelease(NSInformViewInformManaged viewInform) {
    }

    public void ViewAppearanceChanged(NSInformViewInformManaged viewInform) {
    }

    public NSRectManaged GetWallRect() {
        return _wallRect;
    }

    public void SetCallback(NSInformWallCallbackManaged callback) {
        m_WallCB = callback;
    } 
    #endregion

    #region IPMOperationExecutor

    public bool ExecOperation(OperationManaged Operation, bool bWait)
    {
        return true;
    }

    public bool ExecSelfOperation(string OperationName, Dictionary<string, object> InData, Dictionary<string, object> OutData)
    {
        return true;
    }

    /// <summary>
    /// Keeps only the operation named PMDT_OP_SendHIDEvent; others are accepted and ignored, and
    /// every call returns true.
    /// </summary>
    public bool SetOperation(OperationManaged Operation, uint BindingID)
    {
        string strOperationName = Operation.GetOperationName();

        if (strOperationName == "PMDT_OP_SendHIDEvent")
        {
            hidOperation = Operation;
        }

        return true;
    }

    public bool RemoveOperation(uint BindingID)
    {
        return true;
    }
    #endregion

    #region IAnnotator
    /// <summary>
    /// Builds one touch message from coordinates scaled onto a 3840 by 2160 grid and truncated to
    /// int, so x 0.25 and y 0.5 become 960 and 1080. The outer HIDAction carries the annotator or
    /// virtual-control mode, while the single point, keyed "0" with Count 1, carries the touch
    /// action.
    /// </summary>
    private void sendHIDAction(double x, double y, int actionId) {
        double flawW = 3840.0;
        double flawH = 2160.0;
        int flawX = (int)(x * flawW);
        int flawY = (int)(y * flawH);
        int hidAction = _isAnnotationMode ? (int)(HIDAction.TX_REVERSECTL_MODE_ANNOTATOR) :
            (int)HIDAction.TX_REVERSECTL_MODE_VIRTUAL_CONTROL;

        Dictionary<string, object> point = new() {
            { "ID", 0 },
            { "HIDAction", actionId },
            { "TouchParam1", flawX },
            { "TouchParam2", flawY },
        };

        Dictionary<string, object> opAction = new() {
            { "HIDType", (int)HIDType.HID_TOUCH },
            { "HIDAction", hidAction },
            { "Count", 1 },
            {"0", point }
        };

        // The send is queued; with no HID operation bound, the queued work does nothing.
        _ = _taskQ.Enqueue(() => {
            Dictionary<string, object> outData = new();
            _ = hidOperation?.ExecOperation(opAction, ref outData);
        });
    }
    
    /// <summary>
    /// Returns 0xef963f unless colour assignment is enabled; when it is, it asks synchronously on
    /// the caller's thread, not through the queue, and reads StrokeColorRGB from the reply.
    /// </summary>
    public uint GetDrawColorCode() {
        uint defaultColor = 0xef963f;

        if (!_EnableAnnotatorDrawColorAssign) {
            return defaultColor;
        }

        Dictionary<string, object> getColorCode = new() {
            { "HIDType", (int)HIDType.HID_MOUSE },
            { "HIDAction", (int)HIDAction.TX_REVERSECTL_COMMAND_DRAWING_COLOR_ASSIGN },
            { "TouchParam1", 0 },
            { "TouchParam2", 0 },
        };

        Dictionary<string, object> outData = new();
        _ = hidOperation?.ExecOperation(getColorCode, ref outData);   // blocking call

        // A missing key or a non-int value throws and is swallowed, leaving the default; a
        // negative int also throws in ToUInt32 and keeps the default.
        try {
            defaultColor = Convert.ToUInt32((int)outData["StrokeColorRGB"]);
        } catch (Exception) {
        }

        return defaultColor;
    }

    /// <summary>
    /// Sends a command without coordinates as a mouse-type message, with TouchParam1 and
    /// TouchParam2 fixed at 0.
    /// </summary>
    private void sendAnnotationAction(int actionId) {
        Dictionary<string, object> opAction = new() {
            { "HIDType", (int)HIDType.HID_MOUSE },
            { "HIDAction", actionId },
            { "TouchParam1", 0 },
            { "TouchParam2", 0 },
        };

        _ = _taskQ.Enqueue(() => {
            Dictionary<string, object> outData = new();
            _ = hidOperation?.ExecOperation(opAction, ref outData);
        });
    }

    public void OnStrokeStart(double x, double y) {
        sendHIDAction(x, y, (int)HIDAction.TOUCH_DOWN);
    }

    public void OnStrokeMove(double x, double y) {
        sendHIDAction(x, y, (int)HIDAction.TOUCH_MOVE);
    }

    public void OnStrokeEnd(double x, double y) {
        sendHIDAction(x, y, (int)HIDAction.TOUCH_UP);
    }

    /// <summary>
    /// Passes the caller's action code through unchanged and unchecked.
    /// </summary>
    public void OnAnnotationAction(int action) {
        sendAnnotationAction(action);
    }

    /// <summary>
    /// The mode command is queued before the flag changes, so strokes sent after this call carry
    /// the new mode in their outer HIDAction.
    /// </summary>
    public void AnnotationMode(bool start) {
        if (start) {
            sendAnnotationAction((int)HIDAction.TX_REVERSECTL_MODE_ANNOTATOR);
        }
        else {
            sendAnnotationAction((int)HIDAction.TX_REVERSECTL_MODE_VIRTUAL_CONTROL);
        }
        _isAnnotationMode = start;
    }

    public void OnAnnotationUndo() {
        sendAnnotationAction((int)HIDAction.TX_REVERSECTL_COMMAND_UNDO);
    }

    public void OnAnnotationClear() {
        sendAnnotationAction((int)HIDAction.TX_REVERSECTL_COMMAND_CLEAR);
    }

    /// <summary>
    /// Switches between the collabspot and avanote commands; no local state records which one is
    /// active.
    /// </summary>
    public void CollabspotMode(bool bEnable) {
        if (bEnable) {
            sendAnnotationAction((int)HIDAction.TX_REVERSECTL_COMMAND_COLLABSPOT_MODE);
        }
        else {
            sendAnnotationAction((int)HIDAction.TX_REVERSECTL_COMMAND_AVANOTE_MODE);
        }
    }
    #endregion
}
