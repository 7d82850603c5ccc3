/*
 * Backs the settings screen: the constructor builds the language name list from the localization
 * manager and the theme list from the current app theme, while the bound properties read the IP
 * address, version and device name through services resolved on every access. The language and
 * theme commands run their work on the UI dispatcher. A language change sets the culture, rebuilds
 * the display names, stores the culture code and saves preferences through NSSServer. The update
 * command configures the static AutoUpdater on a worker thread and starts a check against an XML
 * manifest whose base address can come from saved attributes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SelbeNix.Services;
using Microsoft.Extensions.DependencyInjection;
using System.Threading.Tasks;
using System.IO;
using System.Text.Json;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Controls = Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Dispatching;
using Path = System.IO.Path;

namespace SelbeNix.ViewModels;

public partial class SettingViewModel : BaseViewModel
{
#region For Component Events
    /// <summary>
    /// Every property and command resolves NetworkService and NSSServer through this provider at
    /// call time, so no service instance is kept here.
    /// </summary>
    IServiceProvider _service;

    //preference 언어 선택된 index file
    [ObservableProperty]
    private int curLanguageIdx;

    //Preference theme file  AppTheme.Unspecified->system, AppTheme.Dark, AppTheme.Light
    [ObservableProperty]
    private AppTheme curSelectTheme;

    /// <summary>
    /// _InitTheme fills this with only Light and Dark, so a follow-the-system choice is never
    /// offered.
    /// </summary>
    [ObservableProperty]
    ObservableCollection<AppTheme> _themeList;

    //language list https://www.loc.gov/standards/iso639-2/php/code_changes.php
    [ObservableProperty]
    private List<String> languageNameList;
    #endregion
    #region For Meta_Data
    public String LocalIpAddress//moved to NetworkService
    {
        get => _service.GetService<NetworkService>().GetLocalIPAddress();
    }

    public string SoftwareVersion
    {
        // Parsing through Version throws if AppInfo.VersionString is not a valid version string.
        get => new Version(AppInfo.VersionString).ToString();
    }

    public String MachineName//moved to NSSServer
    {
        get => _service.GetService<NSSServer>().TxAttributes.MachineName;
        set
        {
            // Comparing first means PropertyChanged is raised only on a real change, which keeps a
            // two-way binding from echoing the same value back.
            if (_service.GetService<NSSServer>().TxAttributes.MachineName != value)
            {
                _service.GetService<NSSServer>().TxAttributes.MachineName = value;
                OnPropertyChanged();

            }
        }
    }

    #endregion
    #region For Base_Setups
    public String IPAddr//moved to NetworkService
    {
        get => _service.GetService<NetworkService>().GetLocalIPAddress();
    }

    #endregion
    #region For_Preference

    [RelayCommand]
    async Task SavePrefSettings()
    {
        await _service.GetService<NSSServer>().SavePrefSettings();
    }
    #endregion

#region Preference Change
    public SettingViewModel(IServiceProvider service)
    {
        _service = service;
        // Both init steps must run in the constructor so the lists and selected values exist
        // before the view binds to them.
        _InitLanguage();
        _InitTheme();
    }

    [RelayCommand]
    void LanguageChanged(Microsoft.Maui.Controls.Picker picker)
    {
        Microsoft.Maui.Controls.Application.Current.Dispatcher.Dispatch(async () =>
        {
            // The picker index maps to a code only because LanguageNameList is built in the same
            // order as SupportedLanguages; for example, index 1 picks the second supported code.
            string cultureCode =  LocalizationResourceManager.Instance.SupportedLanguages[CurLanguageIdx];
            LocalizationResourceManager.Instance.SetCulture(new System.Globalization.CultureInfo(cultureCode));

            int LanguageCount = LocalizationResourceManager.Instance.SupportedLanguages.Count;
            // Names are rebuilt after SetCulture so each one is read through the newly chosen
            // culture.
            // A new list, so that the picker is told and shows the new names.
            List<string> languageNames = new List<string>();
            for (int i = 0; i < LanguageCount; i++)
            {
                string code = LocalizationResourceManager.Instance.SupportedLanguages[i];
                languageNames.Add(
                    string.Format(LocalizationResourceManager.Instance[code].ToString())
                );
            }
            LanguageNameList = languageNames;
            // The code is stored before saving so that the saved preferences contain the new
            // language.
            _service.GetService<NSSServer>().TxAttributes.PrefLanguage = cultureCode;
            await _service.GetService<NSSServer>().SavePrefSettings();

        });
    }
    private void _InitLanguage()
    {
        // If no supported code equals this value, CurLanguageIdx keeps its default of 0.
        string currCultureInfo = LocalizationResourceManager.Instance.GetCurAppLanguage();
        LanguageNameList = new List<string>();

        for (int i = 0; i < LocalizationResourceManager.Instance.SupportedLanguages.Count; i++)
        {
            LanguageNameList.Add(
                string.Format(LocalizationResourceManager.Instance[LocalizationResourceManager.Instance.SupportedLanguages[i]].ToString())
            );

            if (LocalizationResourceManager.Instance.SupportedLanguages[i].Equals(currCultureInfo))
            {
                CurLanguageIdx = i;
            }
        }

    }

    private void _InitTheme()
    {
        AppTheme curApptheme = Microsoft.Maui.Controls.Application.Current.UserAppTheme;

        ThemeList = new ObservableCollection<AppTheme>();
        ThemeList.Add(AppTheme.Light);
        ThemeList.Add(AppTheme.Dark);

        // If UserAppTheme is Unspecified, it is not in the list, so Light is selected, but the app
        // theme itself is left unchanged here.
        if(ThemeList.Any(x => x.Equals(curApptheme)))
        {
            CurSelectTheme = curApptheme;
        }
        else //if system or unspecified mode
        {
            CurSelectTheme = AppTheme.Light;
        }
    }


    [RelayCommand]
    void ThemeChanged()
    {
        Microsoft.Maui.Controls.Application.Current.Dispatcher.Dispatch(() =>
        {
            // CurSelectTheme already holds the picker's value through the binding, so this step
            // only applies it on the UI thread.
            Microsoft.Maui.Controls.Application.Current.UserAppTheme = CurSelectTheme;
        });
    }
    #endregion

#region OTA_process
    [RelayCommand]
    void ApplySetting()
    {
        Microsoft.Maui.Controls.Application.Current.Dispatcher.Dispatch(async () =>
        {
            await _service.GetService<NSSServer>().SavePrefSettings();
        });
    }

    [RelayCommand]
    async Task CheckingUpdate()
    {
        await Task.Run(() =>
        {
            // These AutoUpdater settings are static, so every check sets them all again before
            // Start.
            AutoUpdaterDotNET.AutoUpdater.InstallationPath = Path.GetTempPath();
            AutoUpdaterDotNET.AutoUpdater.ExecutablePath = "SelbeNix_Update\\Update.bat";
            AutoUpdaterDotNET.AutoUpdater.ReportErrors = true;
            AutoUpdaterDotNET.AutoUpdater.InstalledVersion = new Version(AppInfo.VersionString);
            AutoUpdaterDotNET.AutoUpdater.ShowSkipButton = false;
            AutoUpdaterDotNET.AutoUpdater.ShowRemindLaterButton = false;
            // First() throws if the application has no open window.
            AutoUpdaterDotNET.AutoUpdater.SetOwner(Microsoft.Maui.Controls.Application.Current.Windows.First());
            // Clears any pending remind-later state so that the check runs now.
            AutoUpdaterDotNET.AutoUpdater.CancelRemindmeLater();

            String updateXmlPath = "https://www.belridex.com/OTA";
            // An empty OTA_Url keeps the built-in base, and the suffix is appended in both cases,
            // for example base "X" gives "X/SelbeNix/Windows/SelbeNix_UpdateCheck.xml".
            if (_service.GetService<NSSServer>().TxAttributes.OTA_Url != string.Empty)
            {
                updateXmlPath = _service.GetService<NSSServer>().TxAttributes.OTA_Url;
            }
            updateXmlPath += "/SelbeNix/Windows/SelbeNix_UpdateCheck.xml";

            AutoUpdaterDotNET.AutoUpdater.Start(updateXmlPath);
        });
    }
    #endregion


    /// <summary>
    /// Pairs a culture code with a display name, and the constructor copies both arguments into the
    /// properties.
    /// </summary>
    public class LanguageInfo
    {
        public string CultureCode
        {
            get; set;
        }
        public string CultureName
        {
            get; set;
        }

        public LanguageInfo(string CultureCode, string CultureName)
        {
            this.CultureCode = CultureCode;
            this.CultureName = CultureName;
        }
    }
}
