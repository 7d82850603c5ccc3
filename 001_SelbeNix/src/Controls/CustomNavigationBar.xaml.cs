/*
 * Keeps the header's title in a bindable property whose change callback copies each new value into
 * the title label, and sends the two image buttons' clicks to the navigation stack that hosts the
 * bar. The markup wires the handlers by name.
 */
namespace SelbeNix.Controls;

public partial class CustomNavigationBar : ContentView
{
    /// <summary>
    /// Bindable property to be used to capture the dynamically passed title from XAML instruction
    /// </summary>
    public static readonly BindableProperty TitleTextProperty =
        BindableProperty.Create("TitleText", typeof(string), typeof(CustomNavigationBar), string.Empty, BindingMode.TwoWay, propertyChanged: titleBindablePropertyChanged);
    public CustomNavigationBar()
	{
		// Builds the markup and assigns lblBarTitle, which the title callback writes to, so this
		// must run first.
		InitializeComponent();
    }
    /// <summary>
    /// Navigate back to a previously visited page in the NavigationStack.
    /// </summary>
    void btnBack_Clicked(object sender, EventArgs e)
    {
       
            // Removes only the top page.
            Navigation.PopAsync();
        
    }

    /// <summary>
    /// Navigate back to the first ever page of the application.
    /// </summary>
    void btnHome_Clicked(object sender, EventArgs e)
    {
            
            // Removes every page above the first, so a stack of three pages ends with just the
            // first.
            Navigation.PopToRootAsync();
        
    }
    /// <summary>
    /// Detect the passed title from XAML instruction.
    /// </summary>
    private static void titleBindablePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        ((CustomNavigationBar)bindable).lblBarTitle.Text = newValue?.ToString();
    }
    /// <summary>
    /// Public accessor.
    /// </summary>
    public string TitleText
    {
        // The default is an empty string, so an unset title reads as empty text.
        get { return (string)GetValue(TitleTextProperty); }
        // Going through SetValue triggers the change callback that updates the label.
        set { SetValue(TitleTextProperty, value); }
    }
}
