/*
 * A MAUI page that binds to its RxDashboardViewModel, forwards navigation and disappearance to it,
 * resets a volume toggle on each arrival, gives focus to dummy_focus_btn once loaded, and spins
 * pressed image buttons.
 */
using SelbeNix.ViewModels;
using CommunityToolkit.Maui.Views;
using SelbeNix.Controls;

namespace SelbeNix.Views;

public partial class RxDashboardPage : ContentPage
{
    RxDashboardViewModel ViewModel;
    public RxDashboardPage(RxDashboardViewModel viewModel)
    {
        Unloaded += OnUnloaded;
        Loaded += OnLoaded;
        InitializeComponent();

        // Set the binding context to access the RxDashboardViewModel
        BindingContext = ViewModel = viewModel;
    }

    protected override async void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        var VolumeBtn = this.FindByName("VolumeBtn") as ToggleImageButton;
        // Each arrival turns VolumeBtn off, and UpdateSource refreshes its image to match.
        VolumeBtn.IsOn = false;
        VolumeBtn.UpdateSource();

        ViewModel.OnNavigatedTo();
    }

    protected override async void OnDisappearing()
    {
        // The view model's async cleanup finishes before the base handler runs.
        await ViewModel.OnDisappearingAsync();
        base.OnDisappearing();
    }

    async void OnUnloaded(object? sender, EventArgs e)
    {
    }

    async void OnLoaded(object? sender, EventArgs e)
    {
        dummy_focus_btn.Focus();
    }

    async void OnImageButtonPressed(object sender, EventArgs e)
    {
        ImageButton imgBtn = (ImageButton)sender;

        var rotationAnimation = new Animation();
        rotationAnimation.Add(0, 1, new Animation(v => imgBtn.Rotation = v, 0, 360, Easing.SinOut));
        rotationAnimation.Add(0, 1, new Animation(v => imgBtn.BackgroundColor = Colors.Yellow, 0, 0));
        await Task.Delay(700);
        // After a 700 ms wait, the button turns 0 to 360 degrees with SinOut over 5000 ms at 16 ms
        // frames and turns yellow; the repeat callback returns true, so the cycle restarts.
        rotationAnimation.Commit(imgBtn, "ComplexAnimation", 16, 5000, null, null, () => true);
    }
}
