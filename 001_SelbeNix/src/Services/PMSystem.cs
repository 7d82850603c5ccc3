/*
 * Builds and holds the process-wide player and its managers, and routes their notifications. The
 * constructor prepares a timestamped log file, pruning older logs, and then creates and
 * initializes PMPlayerManaged and takes its belongings and command managers. It registers handlers
 * for domain status and scan reports, logs into the LAN domain, registers a GUI-thread executor
 * and publishes itself through GetDefaultPMSystem. When the domain reports connected, its handle
 * is stored and probing starts. Scan reports go to the optional BelongingsScanObserver, and for
 * codes 1 and 4 they become records that are added or removed by state. LanDomainUserName and
 * LanDomainUserPassword are read by the constructor's login, so setting them afterwards does not
 * affect it.
 */
using System.Diagnostics;
using NSSModel;
using IxroVo;

namespace SelbeNix.Services;

public class PMSystem
{
    public static string LanDomainUserName
    {
        set; get;
    }
    public static string LanDomainUserPassword
    {
        set; get;
    }

    /// <summary>
    /// Returns the instance most recently constructed, or null before any construction or after
    /// ReleaseDefaultPMSystem.
    /// </summary>
    public static PMSystem GetDefaultPMSystem()
    {
        return g_PMSystem;
    }
    /// <summary>
    /// Clears only the static reference; the player and managers are not released here.
    /// </summary>
    public static void ReleaseDefaultPMSystem()
    {
        g_PMSystem = null;
    }

    /// <summary>
    /// Keeps the keepLogNum most recently written files directly in path and deletes the rest,
    /// whatever their names; e.g. with 100 and 103 files, the 3 oldest by LastWriteTime go. A
    /// missing directory is skipped.
    /// </summary>
    private void CheckLogFile(string path, int keepLogNum)
    {
        if (!Path.Exists(path))
        {
            return;
        }

        var filePaths =
            Directory.EnumerateFiles(path)
            .Select(
                (string fileName) =>
                    new FileInfo(fileName))
            .OrderByDescending(
                (FileInfo fileInfo) =>
                    fileInfo.LastWriteTime)
            .Skip(keepLogNum)
            .Select(
                (FileInfo fileInfo) =>
                    fileInfo.FullName);

        // An exception from File.Delete stops pruning and propagates into the constructor.
        foreach (var filePath in filePaths)
        {
            File.Delete(filePath);
        }
    }

    //The all in one object of PMSystem
    static PMSystem g_PMSystem = null;
    public PMSystem()
    {
        PM_EXECUTOR_GUITHREAD_OP_PROCESSHIDEVENT = "ProcessHIDEvent";

        NotificationManagerManaged nfMgr = NotificationManagerManaged.defaultNotificationManager();

        // The directory is created just below if absent, so CheckLogFile's existence check passes
        // here.
        string logFileDir = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\VALNENIX\\LOG";
        string curDir;

        DateTime dt = DateTime.Now;
        // Second-resolution timestamp, so two instances constructed in the same second get the
        // same log file name.
        curDir = dt.ToString("yyyyMMddHHmmss");

        System.IO.Directory.CreateDirectory(logFileDir);

        // Pruning runs before the new log is written, so up to 101 files can remain afterwards.
        CheckLogFile(logFileDir, 100);
        string logFileName = logFileDir + "\\PMPlayer_" + curDir + ".log";
        Dictionary<string, object> dict = new();
        dict.Add("VALUE", logFileName);
        nfMgr.PostNotification(PMSystemDefines.PM_PLAYER_CONFIG_LOGFILE, dict);

        //Create PMPlayer, special case
        m_PMPlayer = new PMPlayerManaged();
        m_PMPlayer.Init();

        //Get other objects from PMPlayer : managed objects
        m_BelongingsManager = m_PMPlayer.GetBelongingsManager();
        m_CommandManager = m_PMPlayer.GetCommandManager();

        //Register notification listener
        nfMgr.AddNotification(PMSystemDefines.PM_NOTIFICATION_DOMAIN_STATUS_CHANGE, OnLanDomainStatusChange);
        //Login default domain
        m_PMPlayer.LoginDomain(PMSystemDefines.PM_LIVEDOMAIN_LAN, LanDomainUserName, LanDomainUserPassword, PMSystemDefines.PM_NOTIFICATION_DOMAIN_STATUS_CHANGE);

        nfMgr.AddNotification(PMSystemDefines.PM_NOTIFICATION_BELONGINGS_SCAN_STATUS, OnBelongingsScanReport);

        //Operation
        string executorQueueName = "GUIThreadExecutor";
        OperationManagerManaged Mgr = OperationManagerManaged.defaultOperationManager();
        // OnExecOperation becomes the executor for the queue named "GUIThreadExecutor".
        Mgr.RegisterExecutor(executorQueueName, OnExecOperation);

        // Published only after the setup above; if any earlier step throws, g_PMSystem keeps its
        // previous value.
        g_PMSystem = this;

        Dictionary<string, object> dict2 = new();
        dict2.Add("VALUE", unchecked((int)0x00010001));
        nfMgr.PostNotification("PM_LanDomain_Config_AdvProtocol", dict2);
    }

    //PMPlayer
    public PMPlayerManaged m_PMPlayer;
    //Observer for scan event
    public BelongingsScanObserver m_BelongingsScanObserver;
    //BelongingsManager
    public BelongingsManagerManaged m_BelongingsManager;
    //CommandManager
    public CommandManagerManaged m_CommandManager;
    /// <summary>
    /// Stays 0 until a connected status arrives; the probe methods pass whatever value it holds.
    /// </summary>
    public IntPtr m_DomainHandle = 0;

    private string PM_EXECUTOR_GUITHREAD_OP_PROCESSHIDEVENT;

    public void SetHostName(string HostName)
    {
        m_PMPlayer.SetHostName(HostName);
    }
    public bool StartScanBelongings()
    {
        m_BelongingsManager.StartScanBelongings();
        // Returns true regardless of the manager's outcome.
        return true;
    }
    public void StopScanBelongings()
    {
        m_BelongingsManager.StopScanBelongings();
    }

    /// <summary>
    /// Uses the stored handle, so before a connected status it passes 0.
    /// </summary>
    public bool StartProbeLanDomain()
    {
        IntPtr LanDomainHandle = m_DomainHandle;
        return m_BelongingsManager.StartProbeDomain(LanDomainHandle);
    }
    public void StopProbeLanDomain()
    {
        IntPtr LanDomainHandle = m_DomainHandle;
        m_BelongingsManager.StopProbeDomain(LanDomainHandle);
    }
    public bool ProbeBelonging(BelongingsRecordManaged rc)
    {
        return m_BelongingsManager.ProbeBelonging(rc);
    }
    /// <summary>
    /// Only CONNECTED acts, storing the handle before probing starts and ignoring the probe result;
    /// other states do nothing. A missing "STATE" key or a value of the wrong type throws.
    /// </summary>
    private void OnLanDomainStatusChange(Dictionary<string, object> theData)
    {
        switch (((PMDomainStatus)theData["STATE"]))
        {
            case PMDomainStatus.P_DOMAINSTATUS_CONNECTING:
                break;
            case PMDomainStatus.P_DOMAINSTATUS_DISCONNECTED:
                break;
            case PMDomainStatus.P_DOMAINSTATUS_CONNECTED:
                m_DomainHandle = (IntPtr)theData["DOMAINHANDLE"];
                StartProbeLanDomain();
                break;
            case PMDomainStatus.P_DOMAINSTATUS_AUTHFAILED:
                break;
            default:
                return;
        }
    }

    private void OnBelongingsScanReport(Dictionary<string, object> theData)
    {
        // "Status" must be present as a boxed int, or the cast throws.
        int nEventCode = (int)theData["Status"];

        bool bShowDebugInfo = true;
        // Only codes 0 to 5 are handled; any other code returns before the observer is notified.
        switch (nEventCode)
        {
            case 0:
                OutputDebugMessage_F("Domain Scan Start");
                break;
            case 1:
                bShowDebugInfo = false;//dump to many here
                break;
            case 2:
                OutputDebugMessage_F("Domain Scan stopped");
                break;
            case 3:
                OutputDebugMessage_F("Domain probing Start, change UI");
                break;
            case 4:
                OutputDebugMessage_F("Domain probing Inprogress");
                bShowDebugInfo = false;
                break;
            case 5:
                OutputDebugMessage_F("Domain probing Stopped, change UI");
                break;
            default:
                return;
        }

        // The observer hears every handled code, including 1 and 4, before a record is built.
        if (m_BelongingsScanObserver != null)
            m_BelongingsScanObserver.OnScanEvent(nEventCode);

        // Codes 0, 2, 3 and 5 leave the flag true and stop here; only 1 and 4 go on to build a
        // record from the report.
        if (bShowDebugInfo)
        {
            return;
        }

        // Each key below must be present with exactly the cast type, except the three ports, which
        // go through Convert.ToUInt16 and accept any convertible value from 0 to 65535, throwing
        // OverflowException outside it.
        BelongingsRecordManaged newRecord = new BelongingsRecordManaged();
        newRecord.m_bValid = true;
        newRecord.m_SupportedFeatures = (UInt32)theData["m_SupportedFeatures"];
        newRecord.m_WantedFeature = (UInt32)theData["m_WantedFeature"];
        newRecord.m_Name = (string)theData["m_Name"];
        newRecord.m_DisplayVersionNumber = (string)theData["m_DisplayVersionNumber"];
        newRecord.m_Password = (string)theData["m_Password"];
        newRecord.m_Address = (string)theData["m_Address"];
        newRecord.m_Options = (string)theData["m_Options"];
        newRecord.m_Port = (Int32)theData["m_Port"];
        newRecord.m_DeviceType = (Int32)theData["m_DeviceType"];
        newRecord.m_DiscoveringState = (BelongingsState)theData["m_DiscoveringState"];	//BS_DISCOVERED/BS_OFFLINE
        newRecord.m_CommWay = (DiscoveryWay)theData["m_CommWay"];
        newRecord.m_Attr = (Int32)theData["m_Attr"];
        newRecord.m_UIDLength = (Int32)theData["m_UIDLength"];
        // Only the pointer values and lengths are copied into the record, not the bytes they point
        // to.
        newRecord.m_UID = (IntPtr)theData["m_UID"];
        newRecord.m_MACLength = (Int32)theData["m_MACLength"];
        newRecord.m_MAC = (IntPtr)theData["m_MAC"];

        newRecord.jid = (string)theData["jid"];
        newRecord.serverType = (string)theData["serverType"];
        newRecord.xmppSupport = (bool)theData["xmppSupport"];
        newRecord.xfOptions = (Int32)theData["xfOptions"];

        newRecord.wanIP = (UInt32)theData["wanIP"];
        newRecord.wanAuthPort = Convert.ToUInt16(theData["wanAuthPort"]);
        newRecord.wanAudioPort = Convert.ToUInt16(theData["wanAudioPort"]);
        newRecord.wanVideoPort = Convert.ToUInt16(theData["wanVideoPort"]);

        newRecord.DomainHandle = (IntPtr)theData["DomainHandle"];

        newRecord.m_Version = (UInt32)theData["m_Version"];

        // A discovered state adds the record and an offline state removes it; any other state
        // builds the record and drops it.
        if (newRecord.m_DiscoveringState == BelongingsState.BS_DISCOVERED)
        {
            if (m_BelongingsScanObserver != null)
                m_BelongingsScanObserver.addDiscoverBelongingRecord(newRecord);
        }
        else if (newRecord.m_DiscoveringState == BelongingsState.BS_OFFLINE)
        {
            if (m_BelongingsScanObserver != null)
                m_BelongingsScanObserver.delDiscoverBelongingRecord(newRecord);
        }
    }

    private void OnExecOperation(OperationManaged Operation, bool bWait)
    {
        // When Operation.DoesExecutorDef() is true, this executor does nothing with the operation.
        if (Operation.DoesExecutorDef())
        {
            return;
        }

        // Without a current MAUI application the operation is dropped.
        if (Microsoft.Maui.Controls.Application.Current == null)
            return;

        var dispatcher = Microsoft.Maui.Controls.Application.Current.Dispatcher;
        // Without waiting, the operation is queued on the dispatcher. With waiting, a caller off
        // the UI thread blocks until it finishes, while a caller on the UI thread runs it
        // directly, since blocking there on its own dispatcher would never return.
        if (!bWait)
            dispatcher.Dispatch(Operation.ExecOperation);
        else if (dispatcher.IsDispatchRequired)
            dispatcher.DispatchAsync(Operation.ExecOperation).Wait();
        else
            Operation.ExecOperation();

    }

    /// <summary>
    /// Formats and logs at LS_INFO with no prefix, unlike OutputDebugMessage_F.
    /// </summary>
    public static
    void OutputDebugMessage(string sFormat, params object[] objects)
    {
        string s = String.Format(sFormat, objects);
        WrapperUtil.OutputLog(Logger.LS_INFO, s);
    }
    public static
    void OutputDebugMessage_F(string sFormat, params object[] objects)
    {
        // Frame 1 is the direct caller, so the names come from whichever method called this.
        StackFrame oStackFrame = new StackFrame(1, true);
        string funcName = oStackFrame.GetMethod().Name;
        string className = oStackFrame.GetMethod().DeclaringType.Name;
        string s = String.Format(sFormat, objects);
        // A constructor's name ".ctor" starts with ".", so a call from PMSystem's constructor is
        // labelled "PMSystem:PMSystem".
        if (funcName.StartsWith("."))
            funcName = className;

        // The result reads "[NSS] [yyyy-MM-dd HH:mm:ss] Class:Method, message".
        string date = "[NSS] [" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "] ";
        s = date + className + ":" + funcName + ", " + s;
        WrapperUtil.OutputLog(Logger.LS_INFO, s);
    }
}
