namespace SelbeNix.Views;

using CommunityToolkit.Maui.Views;

/// <summary>
/// Shows a title (none when empty) and a message in a popup of the given size, until OK.
/// </summary>
public partial class InfoPage : Popup
{
    public InfoPage(string title, string message, int width, int height)
    {
        InitializeComponent();
        TitleLabel.Text = title;
        TitleLabel.IsVisible = !string.IsNullOrEmpty(title);
        MessageLabel.Text = message;
        InfoGrid.WidthRequest = width;
        InfoGrid.HeightRequest = height;
    }

    private void OnOkClicked(object sender, EventArgs e)
    {
        this.Close(true);
    }
}
