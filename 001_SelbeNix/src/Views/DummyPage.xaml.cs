/*
 * A MAUI content page whose code only loads its XAML layout.
 */
namespace SelbeNix.Views;

public partial class DummyPage : Microsoft.Maui.Controls.ContentPage
{
	public DummyPage()
	{
		// Must run first so the XAML-declared controls exist before use.
		InitializeComponent();
	}
}
