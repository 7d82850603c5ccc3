/*
 * Keeps the main page's list of nearby receivers and the favourites list, and drives login to a
 * chosen receiver. RefreshAsync drops live entries, probes each saved favourite by address, and
 * restarts scanning with this object registered as the scan observer. Probe results go through
 * addDiscoverBelongingRecord, which inserts each receiver into PeerRxs on the UI thread at its
 * sorted place: favourites first, then by title. Favourites load from a JSON file in the settings
 * folder at construction, and the whole list is rewritten after each add or remove. A one-second
 * timer, started by OnAppearing and stopped by OnDisappearing, re-reads the network state and
 * refreshes when the connection comes back.
 */
namespace SelbeNix.ViewModels;

public partial class MainViewModel : BaseViewModel, BelongingsScanObserver
{
    /// <summary>
    /// Attribute bits tested against a record's m_Attr. For example, m_Attr 0x0031 sets all three
    /// flags: 0x0031 &amp; 0x0010 == 0x0010 enables CMS, &amp; 0x0020 gives reverse control, and
    /// &amp; 0x0001 allows login without a PIN.
    /// </summary>
    private const int RxSupport_CMS_Bit = 0x0010;
    private const int RxSupport_ReverseCtrl_Bit = 0x0020;
    private const int RxSupport_NoPincodeRequired_Bit = 0x0001;
    IServiceProvider services;
    private readonly ISerializerService serializerService;
    private readonly IFileSaver fileSaver;
    /// <summary>
    /// Guards PeerRxs between the refresh pass and discovery inserts. The dispatched insert takes
    /// it again while already holding it, which works because a C# lock is re-entrant on the same
    /// thread.
    /// </summary>
    private readonly object rxDiscoverLock = new object();
    /// <summary>
    /// Holds only the file name until the constructor prefixes the settings folder, so every method
    /// after construction sees the full path.
    /// </summary>
    private string kFavoriteRxFilePath = "favorite_rx.json";
    /// <summary>
    /// Created from the app dispatcher, so its ticks run on the UI thread.
    /// </summary>
    private IDispatcherTimer timer = Application.Current.Dispatcher.CreateTimer();
    private string _curNetworkIconFileName;
    private PMSystem pmSystem;
    private NSSServer nssServer;

    [ObservableProperty]
    ObservableCollection<RxItem> peerRxs;

    [ObservableProperty]
    ObservableCollection<RxItem> favoriteRxs;

    [ObservableProperty]
    bool isNetworkConnected;

    [ObservableProperty]
    string curNetworkIconFileName;

    [ObservableProperty]
    bool isRxNearby;

    [ObservableProperty]
    string curNetworkSource;

    [ObservableProperty]
    bool isDiscoveringRxDevices;

    public MainViewModel(IServiceProvider provider, ISerializerService serializerService, IFileSaver fileSaver)
    {
        this.services = provider;
        this.serializerService = serializerService;
        this.fileSaver = fileSaver;

        // The favourites file is created inside this folder, so the folder must exist before the
        // favourite commands write it.
        Directory.CreateDirectory(NSSServer.kSettingsFileFolder);

        PMSystem.LanDomainUserName = "<LAN_DOMAIN_USER_NAME>";
        PMSystem.LanDomainUserPassword = "<LAN_DOMAIN_PASSWORD>";

        // Both services are resolved here, and nssServer is used straight away, so both must be
        // registered in the container.
        this.pmSystem = this.services.GetService<PMSystem>();
        this.nssServer = this.services.GetService<NSSServer>();
        // Blocks until preferences are loaded, because the language, unique code and update
        // settings read below come from TxAttributes.
        this.nssServer.RestorePreferences().Wait();

        // Set Init Value
        if (nssServer.TxAttributes.PrefLanguage == "")
        {
            // An empty stored language falls back to the app's current language, so SetCulture
            // below always gets a value.
            nssServer.TxAttributes.PrefLanguage = LocalizationResourceManager.Instance.GetCurAppLanguage();
        }

        LocalizationResourceManager.Instance.SetCulture(new CultureInfo(nssServer.TxAttributes.PrefLanguage));

        if (nssServer.TxAttributes.UniqueCode == string.Empty)
        {
            // Generated once and kept in TxAttributes. It forms both the login owner ID and the
            // scan host name as MachineName-UniqueCode.
            nssServer.TxAttributes.UniqueCode = nssServer.TxAttributes.Generate_UniqueCode();
        }

        this.kFavoriteRxFilePath = NSSServer.kSettingsFileFolder + "\\" + this.kFavoriteRxFilePath;

        PeerRxs = new ObservableCollection<RxItem>();

        // A missing or unreadable favourites file is ignored. Any exception leaves FavoriteRxs
        // null, and the check below then starts an empty list.
        try
        {
            using FileStream openStream = File.OpenRead(this.kFavoriteRxFilePath);
            // Copies the file into memory and rewinds to 0, so the serializer reads from the
            // start.
            MemoryStream ms = new MemoryStream();
            openStream.CopyTo(ms);
            ms.Position = 0;
            this.FavoriteRxs = this.serializerService.Deserialize<ObservableCollection<RxItem>>(ms).Result;
        }
        catch (Exception ex)
        {
        }

        if (this.FavoriteRxs == null)
        {
            this.FavoriteRxs = new ObservableCollection<RxItem>();
        }

        // Starts as connected, so a tick only counts as a return from lost connection after a real
        // drop has been seen.
        this.IsNetworkConnected = true;

        // Only configured here; OnAppearing starts the timer.
        timer.Interval = TimeSpan.FromMilliseconds(1000);
        timer.Tick += _timer_Tick;

        if (nssServer.TxAttributes.AutoCheckForUpdate == true)
        {
            // Runs the update check off the UI thread, and only when it is enabled in preferences.
            Task.Run(() =>
            {
                AutoUpdaterDotNET.AutoUpdater.InstallationPath = Path.GetTempPath();
                AutoUpdaterDotNET.AutoUpdater.ExecutablePath = "SelbeNix_Update\\Update.bat"; // use update.bat
                AutoUpdaterDotNET.AutoUpdater.ReportErrors = false; // don't show error if unable to get information
                AutoUpdaterDotNET.AutoUpdater.InstalledVersion = new Version(AppInfo.VersionString);
                AutoUpdaterDotNET.AutoUpdater.ShowSkipButton = false; // not show skip version button
                AutoUpdaterDotNET.AutoUpdater.ShowRemindLaterButton = true; // show remind later button
                AutoUpdaterDotNET.AutoUpdater.SetOwner(Application.Current.Windows.First());
                string url = "https://updates.example/home/OTA";
                // A non-empty OTA_Url from preferences replaces the default base. The fixed XML
                // path is appended in either case.
                if (nssServer.TxAttributes.OTA_Url != string.Empty)
                {
                    url = nssServer.TxAttributes.OTA_Url;
                }
                url += "/SelbeNix/Windows/SelbeNix_UpdateCheck.xml";
                AutoUpdaterDotNET.AutoUpdater.Start(url);
            });
        }
    }
    /// <summary>
    /// Logs in to the chosen receiver and, on success, stops discovery and opens the dashboard.
    /// Receivers flagged PIN-free try an empty-password login on a worker thread. Others show
    /// LoginPage: a bool result is the login outcome, and any other result is a cancel, which ends
    /// the command quietly. A failed login removes the receiver from PeerRxs and shows the timeout
    /// message. A null selection does nothing.
    /// </summary>
    [RelayCommand]
    async void ConnectRx(RxItem curSelectRx)
    {
        bool loginSuccessful;
        IxroVo.PMPlayerError errCode;
        if (curSelectRx != null)
        {
            // Identifies this sender by the same MachineName-UniqueCode string that RefreshAsync
            // sets as the host name.
            curSelectRx.RxRecord.m_OwnerID = nssServer.TxAttributes.MachineName + "-" + nssServer.TxAttributes.UniqueCode;
            loginSuccessful = false;
            bool loginCanceled = false;
            // probe the enhanced security key of the rx
            IxroVo.BelongingsRecordManaged rec = curSelectRx.RxRecord;
            // m_Attr is read from this same record right after the probe, so the PIN check uses
            // the probed record.
            pmSystem.ProbeBelonging(rec);
            if ((rec.m_Attr & RxSupport_NoPincodeRequired_Bit) == RxSupport_NoPincodeRequired_Bit)
            {
                curSelectRx.RxRecord.m_Password = ""; // always login without pin

                // attempt to login without pin
                errCode = Sys_PMErrCode.PMPLAYER_BelongingsWrongPassword;
                // Only PMP_RCODE_OK counts as success. Any other code leaves loginSuccessful false
                // and leads to the failure branch.
                await Task.Run(() =>
                {
                    errCode = this.nssServer.Login(curSelectRx.RxRecord);
                    if (errCode == Sys_PMErrCode.PMP_RCODE_OK)
                    {
                        loginSuccessful = true;
                    }
                });
            }
            else
            {
                // ask user to input pin
                var result = await Shell.Current.CurrentPage.ShowPopupAsync(new LoginPage(this, this.nssServer, curSelectRx));
                if (result is bool retVal)
                {
                    loginSuccessful = retVal;
                }
                else
                {
                    // user cannceld the login procedure ( pressed the cancel button)
                    loginCanceled = true;
                }
            }

            if (!loginCanceled)
            {
                if (loginSuccessful)
                {
                    // Scanning and LAN probing stop before the page is left; RefreshAsync restarts
                    // them when this page appears again.
                    this.pmSystem.StopScanBelongings();
                    this.pmSystem.StopProbeLanDomain();

                    // The dashboard receives the receiver and the password used, which is empty
                    // for a PIN-free login.
                    await Shell.Current.GoToAsync($"///RxDashboardPage", true, new Dictionary<string, object> { { "Rx", curSelectRx }, { "PIN", curSelectRx.RxRecord.m_Password } });
                }
                else
                {
                    // The receiver reappears only if a later refresh or scan reports it again.
                    PeerRxs.Remove(curSelectRx);
                    string errorTitle = string.Format(LocalizationResourceManager.Instance["Login_Fail_Timeout_Title"].ToString());
                    string errorMsg = string.Format(LocalizationResourceManager.Instance["Login_Fail_Timeout"].ToString());
                    await Shell.Current.CurrentPage.ShowPopupAsync(new InfoPage(errorTitle, errorMsg, 320, 150));
                }
            }
        }
    }
    /// <summary>
    /// Saves a stream under the given name through the injected file saver, passing on the
    /// cancellation token.
    /// </summary>
    async Task SaveToFile(Stream stream, string fileName, CancellationToken cancellationToken)
    {
        var fileSaverResult = await this.fileSaver.SaveAsync(fileName, stream, cancellationToken);
        bool isSuccessful = fileSaverResult.IsSuccessful;
    }
    /// <summary>
    /// Marks the receiver as a favourite, appends it, and rewrites the whole favourites file. If a
    /// peer with the same name and address is listed, its sorted position is computed on a copy.
    /// The move is applied on the UI thread after half a second. For example, peers [A, B, C] with
    /// none favourite: favouring C sorts the copy to [C, A, B], so Move(2, 0).
    /// </summary>
    [RelayCommand]
    async Task AddToFavoriteRxAsync(RxItem theRx)
    {
        theRx.IsActiveFavori = true;
        this.FavoriteRxs.Add(theRx);

        // Serialized before the file is opened, so File.Create, which truncates, runs only once
        // the data is ready.
        MemoryStream ms = (MemoryStream)await serializerService.Serialize<ObservableCollection<RxItem>>(FavoriteRxs);

        try
        {
            using FileStream fs = File.Create(this.kFavoriteRxFilePath);
            ms.WriteTo(fs);

            int idx;
            List<RxItem> tempRxList = PeerRxs.ToList();
            idx = tempRxList.FindIndex(0, tempRxList.Count, c => c.RxRecord.m_Name == theRx.RxRecord.m_Name && c.RxRecord.m_Address == theRx.RxRecord.m_Address);
            if (idx != -1)
            {
                // Items match by name and address, so the listed peer gets the flag even when
                // theRx is a separate object, as in login by address.
                tempRxList[idx].IsActiveFavori = true;
                List<RxItem> filteredItem = tempRxList.OrderBy(x => !x.IsActiveFavori).ThenBy(x => x.Title).ToList();
                int newIdx = filteredItem.FindIndex(0, filteredItem.Count, c => c.RxRecord.m_Name == theRx.RxRecord.m_Name && c.RxRecord.m_Address == theRx.RxRecord.m_Address);
                // The delay and dispatch run off the caller, and Move is marshalled to the UI
                // thread because PeerRxs is bound to the view.
                Task.Run(() =>
                {
                    Task.Delay(500).Wait();
                    Application.Current.Dispatcher.Dispatch(() =>
                    {
                        // The list may have changed during the delay: the indexes are taken again.
                        RxItem peer = tempRxList[idx];
                        tempRxList = PeerRxs.ToList();
                        idx = tempRxList.IndexOf(peer);
                        newIdx = tempRxList.OrderBy(x => !x.IsActiveFavori).ThenBy(x => x.Title).ToList().IndexOf(peer);
                        if (idx != -1)
                            PeerRxs.Move(idx, newIdx);
                    });
                });
            }
        }
        finally
        {
            if (ms != null)
                await ms.DisposeAsync();
        }
    }
    /// <summary>
    /// Reverse of AddToFavoriteRxAsync. Removes the first favourite with the same name and address
    /// and rewrites the file even when none matched. Then it clears the flag on the matching peer
    /// and moves that peer into the non-favourite block. For example, peers [C*, A, B], where C is
    /// the favourite: unfavouring C sorts to [A, B, C], so Move(0, 2).
    /// </summary>
    [RelayCommand]
    async Task RemoveRxAsync(RxItem theRx)
    {
        List<RxItem> tempFavoriteRxs = this.FavoriteRxs.ToList();
        int idx = tempFavoriteRxs.FindIndex(0, tempFavoriteRxs.Count, c => c.RxRecord.m_Name == theRx.RxRecord.m_Name && c.RxRecord.m_Address == theRx.RxRecord.m_Address);
        if (idx != -1)
        {
            this.FavoriteRxs.Remove(this.FavoriteRxs[idx]);
        }

        MemoryStream ms = (MemoryStream)await serializerService.Serialize<ObservableCollection<RxItem>>(FavoriteRxs);

        try
        {
            using FileStream fs = File.Create(this.kFavoriteRxFilePath);
            ms.WriteTo(fs);

            int idx2;
            List<RxItem> tempRxList = this.PeerRxs.ToList();
            idx2 = tempRxList.FindIndex(0, tempRxList.Count, c => c.RxRecord.m_Name == theRx.RxRecord.m_Name && c.RxRecord.m_Address == theRx.RxRecord.m_Address);
            if (idx2 != -1)
            {
                tempRxList[idx2].IsActiveFavori = false;
                List<RxItem> filteredItem = tempRxList.OrderBy(x => !x.IsActiveFavori).ThenBy(x => x.Title).ToList();
                int newIdx = filteredItem.FindIndex(0, filteredItem.Count, c => c.RxRecord.m_Name == theRx.RxRecord.m_Name && c.RxRecord.m_Address == theRx.RxRecord.m_Address);
                Task.Run(() =>
                {
                    Task.Delay(500).Wait();
                    Application.Current.Dispatcher.Dispatch(() =>
                    {
                        // The list may have changed during the delay: the indexes are taken again.
                        RxItem peer = tempRxList[idx2];
                        tempRxList = PeerRxs.ToList();
                        idx2 = tempRxList.IndexOf(peer);
                        newIdx = tempRxList.OrderBy(x => !x.IsActiveFavori).ThenBy(x => x.Title).ToList().IndexOf(peer);
                        if (idx2 != -1)
                            PeerRxs.Move(idx2, newIdx);
                    });
                });
            }
        }
        finally
        {
            if (ms != null)
                await ms.DisposeAsync();
        }
    }
    public void OnAppearing()
    {
        // Starts a refresh without awaiting it, then starts the timer.
        this.RefreshAsync();
        this.timer.Start();
    }
    public void OnDisappearing()
    {
        this.timer.Stop();
    }

    /// <summary>
    /// Restarts discovery. Network state is updated first, scanning and probing stop, and PeerRxs
    /// keeps only entries whose record state is Disconnected. Each favourite is then probed by its
    /// saved address on a worker thread, and each successful probe is passed to
    /// addDiscoverBelongingRecord. Finally the host name is set and scanning restarts with this
    /// object as the observer.
    /// </summary>
    [RelayCommand]
    public async Task RefreshAsync()
    {
        await this.updateConnectionState();
        this.IsDiscoveringRxDevices = false;
        pmSystem.StopScanBelongings();
        pmSystem.StopProbeLanDomain();
        lock (this.rxDiscoverLock)
        {
            List<RxItem> tempRxList = PeerRxs.ToList();
            // Removing from the end keeps the remaining indexes valid; the copy taken first is
            // then filtered back in.
            for (int i = PeerRxs.Count() - 1; i >= 0; i--)
            {
                PeerRxs.RemoveAt(i);
            }
            foreach (RxItem rex in tempRxList)
            {
                if (rex.RxRecord.m_DiscoveringState == IxroVo.BelongingsState.Belongings_State_Disconnected)
                {
                    PeerRxs.Add(rex);
                }
            }
        }

        Task.Run(() =>
        {
            List<RxItem> tempFavoriteRxs = this.FavoriteRxs.ToList();
            foreach (RxItem theRx in tempFavoriteRxs)
            {
                // Sets only the saved address, the fixed port 6618 and the connection options.
                // addDiscoverBelongingRecord later reads the name, MAC and attributes from this
                // record.
                IxroVo.BelongingsRecordManaged managedRecord = new()
                {
                    m_Address = theRx.Ip_Add,
                    m_bValid = true,
                    m_Port = 6618,
                    m_WantedFeature = IxroVo.RequestOfBService.RequestSingleConnection,
                    m_DiscoveringState = IxroVo.BelongingsState.Belongings_State_Disconnected,
                    m_CommWay = IxroVo.DiscoveryWay.Belongings_DiscoveryWay_AnyCast,
                    m_Password = "",
                    DomainHandle = PMSystem.GetDefaultPMSystem().m_DomainHandle,
                };
                if (PMSystem.GetDefaultPMSystem().ProbeBelonging(managedRecord))
                {
                    Task.Run(() =>
                    {
                        // Setting Disconnected lets the next refresh keep this entry in PeerRxs.
                        managedRecord.m_DiscoveringState = IxroVo.BelongingsState.Belongings_State_Disconnected;
                        this.addDiscoverBelongingRecord(managedRecord);
                    });
                }
            }

        });

        // Same MachineName-UniqueCode string as the login owner ID.
        string HostName = nssServer.TxAttributes.MachineName + "-" + nssServer.TxAttributes.UniqueCode;
        Task.Run(() =>
        {
            pmSystem.SetHostName(HostName);
            this.pmSystem.m_BelongingsScanObserver = this;
            this.pmSystem.StartScanBelongings();
            this.pmSystem.StartProbeLanDomain();
        });
        await Task.CompletedTask;
    }
    /// <summary>
    /// Reads the access type, network source and connection profile from NetworkService on a worker
    /// thread. Any exception keeps the defaults, which count as disconnected. Returns true only
    /// when the profile is known now and IsNetworkConnected was false before. Also sets IsRxNearby
    /// from the peer count and picks the Ethernet or WiFi icon; any other profile keeps the
    /// previous icon.
    /// </summary>
    private async Task<bool> updateConnectionState()
    {
        bool isBackFromLostConnection = false;
        bool isConnected = false;
        NetworkAccess accessType = NetworkAccess.Unknown;
        string _CurNetworkSource = "";
        ConnectionProfile connectionProfile = ConnectionProfile.Unknown;

        await Task.Run(async () =>
        {
            try
            {
                accessType = services.GetService<NetworkService>().GetAccessType();
                _CurNetworkSource = services.GetService<NetworkService>().GetCurrentNetworkSource();
                connectionProfile = services.GetService<NetworkService>().GetConnectionProfile;
            }
            catch (Exception)
            {

            }
        });
        if (connectionProfile != ConnectionProfile.Unknown)
        {
            isConnected = true;
            if (IsNetworkConnected == false)
            {
                isBackFromLostConnection = true;
            }
        }
        this.IsNetworkConnected = isConnected;
        this.CurNetworkSource = _CurNetworkSource;
        if (PeerRxs.Count == 0)
        {
            this.IsRxNearby = false;
        }
        else
        {
            this.IsRxNearby = true;
        }
        switch (connectionProfile)
        {
            case ConnectionProfile.Ethernet: CurNetworkIconFileName = "ethernet.png"; break;
            case ConnectionProfile.WiFi: CurNetworkIconFileName = "wifi.png"; break;
        }
        return isBackFromLostConnection;
    }
    async void _timer_Tick(object sender, EventArgs e)
    {
        // Refreshes only on the change from disconnected to connected, not on every tick.
        if (await updateConnectionState())
        {
            await RefreshAsync();
        }
    }

    /// <summary>
    /// Adds a receiver on the UI thread. A listed entry with the same name, address and attributes
    /// is left as it is; one whose attributes changed is removed and rebuilt. A new item gets the
    /// MAC text, the CMS and reverse-control flags, the display version and the device type. It is
    /// marked favourite when the favourites list holds the same name and address. It is appended,
    /// then moved to its index in a copy sorted favourites first and then by title.
    /// </summary>
    public void addDiscoverBelongingRecord(IxroVo.BelongingsRecordManaged record)
    {
        Application.Current.Dispatcher.Dispatch(() =>
        {
            lock (this.rxDiscoverLock)
            {
                List<RxItem> tempRxList = PeerRxs.ToList();
                RxItem tempRxItem = tempRxList.Find(c => c.RxRecord.m_Name == record.m_Name && c.RxRecord.m_Address == record.m_Address);
                if (tempRxItem != null)
                {
                    if (tempRxItem.Attributes != record.m_Attr)
                    {
                        tempRxList.Remove(tempRxItem);
                        try
                        {
                            PeerRxs.Remove(tempRxItem);
                        }
                        catch (Exception ex)
                        {
                        }
                        finally
                        {
                            tempRxItem = null;
                        }
                    }
                }
                if (tempRxItem == null)
                {
                    // Copies m_MACLength bytes from the m_MAC pointer. BitConverter renders them
                    // as hyphen-separated hex pairs, such as 00-1A-2B-3C-4D-5E.
                    byte[] v = new byte[record.m_MACLength];

                    System.Runtime.InteropServices.Marshal.Copy(record.m_MAC, v, 0, v.Length);

                    tempRxItem = FavoriteRxs.ToList().Find(c => c.RxRecord.m_Name == record.m_Name && c.RxRecord.m_Address == record.m_Address);

                    RxItem newRx = new()
                    {
                        Mac_Add = BitConverter.ToString(v),
                        Ip_Add = record.m_Address,
                        Title = record.m_Name,
                        Description = record.m_Address,
                        RxRecord = record,
                        Attributes = record.m_Attr,
                        Enable_CMS = (record.m_Attr & RxSupport_CMS_Bit) == RxSupport_CMS_Bit,
                        TxReverseCtrl = (record.m_Attr & RxSupport_ReverseCtrl_Bit) == RxSupport_ReverseCtrl_Bit,
                    };
                    newRx.SetDisplayVersion(record.m_DisplayVersionNumber);
                    newRx.CheckDeviceType();
                    if (tempRxItem != null)
                    {
                        newRx.IsActiveFavori = true;
                    }

                    lock (rxDiscoverLock)
                    {
                        PeerRxs.Add(newRx);
                    }
                    tempRxList.Add(newRx);

                    // For example, peers [B, D] plus a new C sort to [B, C, D], so newIdx is 1.
                    List<RxItem> filteredItem = tempRxList.OrderBy(x => !x.IsActiveFavori).ThenBy(x => x.Title).ToList();
                    int newIdx = filteredItem.FindIndex(0, filteredItem.Count, c => c.RxRecord.m_Name == newRx.RxRecord.m_Name && c.RxRecord.m_Address == newRx.RxRecord.m_Address);
                    lock (rxDiscoverLock)
                    {
                        // After Add the new item is last, hence Count - 1 as the source index.
                        PeerRxs.Move(PeerRxs.Count - 1, newIdx);
                    }
                }
            }
        });
    }

    /// <summary>
    /// Has no body, so PeerRxs changes only through refresh, a failed login or an attribute change.
    /// </summary>
    public void delDiscoverBelongingRecord(IxroVo.BelongingsRecordManaged record)
    {
    }

    /// <summary>
    /// for BelongingsScanObserver
    /// </summary>
    /// <param name="status"></param>
    public void OnScanEvent(int status)
    {
        // Status 3 or 4 sets IsDiscoveringRxDevices true and any other value sets it false. The
        // checks raise a change notification only when the value actually flips.
        switch (status)
        {
            case 3:
            case 4:
                if (IsDiscoveringRxDevices == false)
                {
                    this.IsDiscoveringRxDevices = true;
                }
                break;
            default:
                if (IsDiscoveringRxDevices == true)
                {
                    this.IsDiscoveringRxDevices = false;
                }
                break;

        }
    }

    [RelayCommand]
    async Task GoToSettingPage()
    {
        // Shows the settings popup bound to the SettingViewModel resolved from the container.
        var result = await Shell.Current.CurrentPage.ShowPopupAsync(new SettingPage(services.GetService<SettingViewModel>()));
    }
    [RelayCommand]
    async Task GoToLoginByIP()
    {
        // A non-string result does nothing. An empty string shows the discovery failure message.
        // Otherwise a listed peer with that address is used. If there is none, a record is probed
        // at that address on port 6618 and built into an RxItem as in addDiscoverBelongingRecord.
        var result = await Shell.Current.CurrentPage.ShowPopupAsync(new IPInputPage());
        if (result is string retVal)
        {
            if (retVal.Length == 0)
            {
                string errorTitle = "";
                string errorMsg = string.Format(LocalizationResourceManager.Instance["LoginByIP_Discovery_Fail"].ToString());
                await Shell.Current.CurrentPage.ShowPopupAsync(new InfoPage(errorTitle, errorMsg, 320, 150));
            }
            else
            {
                // Matches by address only, unlike the name-and-address matching used elsewhere.
                RxItem retValRx = PeerRxs.ToList().Find(c => c.RxRecord.m_Address == retVal);
                if (retValRx == null)
                {
                    IxroVo.BelongingsRecordManaged managedRecord = new()
                    {
                        m_Address = retVal,
                        m_bValid = true,
                        m_Port = 6618,
                        m_WantedFeature = IxroVo.RequestOfBService.RequestSingleConnection,
                        m_DiscoveringState = IxroVo.BelongingsState.Belongings_State_Disconnected,
                        m_CommWay = IxroVo.DiscoveryWay.Belongings_DiscoveryWay_AnyCast,
                        m_Password = "",
                        DomainHandle = PMSystem.GetDefaultPMSystem().m_DomainHandle,
                    };
                    if (PMSystem.GetDefaultPMSystem().ProbeBelonging(managedRecord))
                    {
                        byte[] v = new byte[managedRecord.m_MACLength];

                        System.Runtime.InteropServices.Marshal.Copy(managedRecord.m_MAC, v, 0, v.Length);
                        RxItem newRx = new()
                        {
                            Mac_Add = BitConverter.ToString(v),
                            Ip_Add = managedRecord.m_Address,
                            Title = managedRecord.m_Name,
                            Description = managedRecord.m_Address,
                            RxRecord = managedRecord,
                            Attributes = managedRecord.m_Attr,
                            Enable_CMS = (managedRecord.m_Attr & RxSupport_CMS_Bit) == RxSupport_CMS_Bit,
                            TxReverseCtrl = (managedRecord.m_Attr & RxSupport_ReverseCtrl_Bit) == RxSupport_ReverseCtrl_Bit
                        };
                        newRx.SetDisplayVersion(managedRecord.m_DisplayVersionNumber);
                        newRx.CheckDeviceType();

                        retValRx = newRx;
                    }
                }
                if (retValRx != null)
                {
                    // The receiver is saved as a favourite, unless it is one already, and then
                    // logged in. Neither call is awaited, so both start before this method returns.
                    if (!this.FavoriteRxs.Any(c => c.RxRecord.m_Name == retValRx.RxRecord.m_Name && c.RxRecord.m_Address == retValRx.RxRecord.m_Address))
                        this.AddToFavoriteRxAsync(retValRx);
                    this.ConnectRx(retValRx);
                }
                else
                {
                    string errorTitle = "";
                    string errorMsg = string.Format(LocalizationResourceManager.Instance["LoginByIP_Discovery_Fail"].ToString());
                    // Shown when the probe at the typed address fails.
                    await Shell.Current.CurrentPage.ShowPopupAsync(new InfoPage(errorTitle, errorMsg, 320, 150));
                }
            }
        }
    }
    [RelayCommand]
    async Task GoToTroubleShootingGuide()
    {
        // Same popup as the error messages but taller, 320 by 320, to fit the guide text.
        string errorTitle = string.Format(LocalizationResourceManager.Instance["RxDiscovery_TroubleShooting"].ToString());
        string errorMsg = string.Format(LocalizationResourceManager.Instance["RxDiscovery_TroubleShooting_Content"].ToString());
        await Shell.Current.CurrentPage.ShowPopupAsync(new InfoPage(errorTitle, errorMsg, 320, 320));
    }
    [RelayCommand]
    async void Quit()
    {
        // Closes the main window through the application.
        Application.Current?.CloseWindow(Application.Current.MainPage.Window);
    }
    [RelayCommand]
    async void Minimize()
    {
        // Gets the WinUI AppWindow from the native handle of the first window and minimizes it
        // through its overlapped presenter.
        AppWindow appWindow = AppWindow.GetFromWindowId(Win32Interop.GetWindowIdFromWindow(WinRT.Interop.WindowNative.GetWindowHandle(Application.Current.Windows.First().Handler.PlatformView)));
        (appWindow.Presenter as OverlappedPresenter).Minimize();
    }
}
