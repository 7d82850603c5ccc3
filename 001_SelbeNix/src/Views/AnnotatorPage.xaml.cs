/*
 * Code-behind for the annotation page that binds the view model and forwards appearing and
 * disappearing to it. It also redraws the graphics canvas whenever a frame-arrived message comes
 * through the default weak messenger. Saving renders all drawn lines to an image sized to the
 * bounding box of their points and shows it in GeneratedImage.
 */
using SelbeNix.Utils;
using SelbeNix.ViewModels;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace SelbeNix.Views;

public partial class AnnotatorPage : ContentPage
{

    public AnnotatorPage(AnnotatorViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;

        // The weak messenger holds the page weakly, so this registration does not keep it alive;
        // OnFrameArrived receives the message value but only redraws.
        WeakReferenceMessenger.Default.Register<FrameArrivedMessage>(this, (r, m) =>
        {
            OnFrameArrived(m.Value);
        });
    }

    protected override void OnAppearing()
    {
        (BindingContext as AnnotatorViewModel).OnAppearing();

        GraphicsView gv = (GraphicsView)this.FindByName("graphicsCanvas");
        if (gv != null)
        {
            gv.Invalidate();
        }
    }

    protected override void OnDisappearing()
    {
        (BindingContext as AnnotatorViewModel).OnDisappearing();
    }
    public void OnFrameArrived(string msg)
    {
        GraphicsView gv = (GraphicsView)this.FindByName("graphicsCanvas");
        if (gv != null)
        {
            gv.Invalidate();
        }
    }
    async void SaveClicked(object sender, EventArgs e)
    {
        // Returns when no line has a point, because Max and Min below throw on an empty sequence.
        if (!(BindingContext as AnnotatorViewModel).Lines.SelectMany(x => x.Points).Any())
        {
            return;
        }

        // Size is the extent of all points: for example, X from 10 to 110 and Y from 5 to 45 gives
        // 100 by 40, drawn on a gray background.
        var outputStream = await DrawingView.GetImageStream((BindingContext as AnnotatorViewModel).Lines,
            new Size(
                (BindingContext as AnnotatorViewModel).Lines.ToList()
                    .SelectMany(x => x.Points)
                    .Max(x => x.X) -
                (BindingContext as AnnotatorViewModel).Lines.ToList()
                    .SelectMany(x => x.Points)
                    .Min(x => x.X),
                (BindingContext as AnnotatorViewModel).Lines.ToList()
                    .SelectMany(x => x.Points)
                    .Max(x => x.Y) -
                (BindingContext as AnnotatorViewModel).Lines.ToList()
                    .SelectMany(x => x.Points)
                    .Min(x => x.Y)), Colors.Gray);

        var stream = outputStream;
        GeneratedImage.Source = ImageSource.FromStream(() => stream);
    }
}
