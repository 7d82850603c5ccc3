/*
 * Holds the lines drawn on the annotation page and logs each finished line as JSON. Its
 * OnAppearing and OnDisappearing methods are called by the page to set IsActive. Each time the
 * page appears, the lines are cleared before drawing starts.
 */
using CommunityToolkit.Maui.Core.Primitives;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using System.Text.Json;
using SelbeNix.Utils;
using Microsoft.Win32;
using Microsoft.UI.Xaml.Media.Imaging;

namespace SelbeNix.ViewModels;

public partial class AnnotatorViewModel : BaseViewModel
{
    [ObservableProperty]
    ObservableCollection<IDrawingLine> lines;

    [ObservableProperty]
    ImageSource imageSrc;

    [ObservableProperty]
    WriteableBitmap writeableBitmap;

    public AnnotatorViewModel() : base()
    {
        Lines = new ObservableCollection<IDrawingLine>();
        Title = "Annate Image";
    }

    [RelayCommand]
    private void Clear()
    {
        if (Lines != null && Lines.Count > 0)
        {
            // Assigns a new collection through the generated property so bindings receive the new
            // instance; a null or already empty collection is left as it is.
            Lines = new ObservableCollection<IDrawingLine>();
        }
    }

    IRelayCommand<IDrawingLine> drawingLineCompletedCommand;

    public IRelayCommand<IDrawingLine> DrawingLineCompletedCommand
    {
        // Created on first access and reused on every later access.
        get { return drawingLineCompletedCommand ??= new RelayCommand<IDrawingLine>(OnDrawingLineCompleted); }
    }

    void OnDrawingLineCompleted(IDrawingLine line)
    {
        // The serialized line is only written to the debug log and is not kept anywhere.
        string lineAsJson = JsonSerializer.Serialize(line);
        Log.Debug($"{lineAsJson}");
    }

    public void OnAppearing()
    {
        base.IsActive = true;
        ClearCommand.Execute(null);
    }

    public void OnDisappearing()
    {
        base.IsActive = false;
    }
}
