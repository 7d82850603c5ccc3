namespace SelbeNix.Views;

using SelbeNix.Models;
using SelbeNix.ViewModels;
using CommunityToolkit.Maui.Views;
using System.Diagnostics;

public partial class SettingPage : Popup
{
    private enum ePageId
    {
        eNormalPageId,
        eHelpPageId,
        eAboutPageId
    }
    private int count = 1;
    private ePageId curSelectPage = ePageId.eNormalPageId;
    private Microsoft.Maui.Graphics.Color _White = Microsoft.Maui.Graphics.Color.FromArgb("FFFFFF");
    private Microsoft.Maui.Graphics.Color _Carrot = Microsoft.Maui.Graphics.Color.FromArgb("EE9523");
    private Microsoft.Maui.Graphics.Color _Gray = Microsoft.Maui.Graphics.Color.FromArgb("808080");

    /// <summary> The main page constructors. </summary>
    ///
    /// <param name="viewModel"> The view model. </param>
    public SettingPage(SettingViewModel viewModel)
	{
		InitializeComponent();
        this.BindingContext = viewModel;

        curSelectPage = ePageId.eNormalPageId;
        this.GeneralSettingsBtn.BackgroundColor = _Carrot;
        GeneralSettingsBtn.TextColor = _White;
    }

    /// <summary> Event handler. Called by SettingBtnClose for click events. </summary>
    ///
    /// <param name="sender"> The source of the event.    /// <param name="e">      Event information. </param>
    private void OnSettingBtnClose(object sender, EventArgs e)
    {
        this.Close(true);
    }

    /// <summary> Event handler. Called by GeneralSettings_Clicked for click events. </summary>
    ///
    /// <param name="sender"> The source of the event.    /// <param name="e">      Event information. </param>
    private void GeneralSettings_Clicked(object sender, EventArgs e)
    {
        if (this.curSelectPage == ePageId.eNormalPageId) return;
        this.curSelectPage = ePageId.eNormalPageId;
        this.GeneralSettingsPage.ZIndex = count++;
        _SwitchPage();
    }

    /// <summary> Event handler. Called by Help_Clicked for click events. </summary>
    ///
    /// <param name="sender"> The source of the event.    /// <param name="e">      Event information. </param>
    private void Help_Clicked(object sender, EventArgs e)
    {
        if (this.curSelectPage == ePageId.eHelpPageId) return;
        this.curSelectPage = ePageId.eHelpPageId;
        this.HelpPage.ZIndex = count++;
        _SwitchPage();
    }

    /// <summary> Event handler. Called by About_Clicked for click events. </summary>
    ///
    /// <param name="sender"> The source of the event.    /// <param name="e">      Event information. </param>
    private void About_Clicked(object sender, EventArgs e)
    {
        if (this.curSelectPage == ePageId.eAboutPageId) return;
        this.curSelectPage = ePageId.eAboutPageId;
        this.AboutPage.ZIndex = count++;
        _SwitchPage();
    }

    /// <summary> Switch page. </summary>
    private void _SwitchPage()
    {
        this.GeneralSettingsBtn.BackgroundColor = _White;
        GeneralSettingsBtn.TextColor = _Gray;
        this.HelpBtn.BackgroundColor = _White;
        HelpBtn.TextColor = _Gray;
        this.AboutBtn.BackgroundColor = _White;
        AboutBtn.TextColor = _Gray;

        switch (this.curSelectPage)
        {
            case ePageId.eNormalPageId:
                this.GeneralSettingsBtn.BackgroundColor = _Carrot;
                GeneralSettingsBtn.TextColor = _White;
                break;
            case ePageId.eHelpPageId:
                this.HelpBtn.BackgroundColor = _Carrot;
                HelpBtn.TextColor = _White;
                break;
            case ePageId.eAboutPageId:
                this.AboutBtn.BackgroundColor = _Carrot;
                AboutBtn.TextColor = _White;
                break;
            default:
                break;
        }
    }
}
