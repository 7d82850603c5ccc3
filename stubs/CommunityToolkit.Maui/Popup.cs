/*
 * Stand-in for CommunityToolkit.Maui's Popup and ShowPopupAsync (the package is not served here).
 * ShowPopupAsync lays the popup, centred on a dimmed layer, over the content of the given page (a
 * ContentPage) without navigating, so the page gets no Appearing or Disappearing. Close takes the
 * popup away first, then completes ShowPopupAsync with the value passed to it; a popup shown right
 * after it stays up.
 */
namespace CommunityToolkit.Maui.Views
{
    public class Popup : ContentView
    {
        Action? remove;
        TaskCompletionSource<object?>? result;

        /// <summary> Closes the popup; the ShowPopupAsync that showed it returns <paramref name="result"/>. </summary>
        public void Close(object? result = null)
        {
            OnUIThread(() =>
            {
                Action? removePopup = remove;
                remove = null;
                removePopup?.Invoke();
                this.result?.TrySetResult(result);
            });
        }

        internal Task<object?> Show(Page page)
        {
            var host = (ContentPage)page;
            result = new TaskCompletionSource<object?>();
            OnUIThread(() =>
            {
                View content = host.Content;
                var layer = new Grid();
                var overlay = new Grid { BackgroundColor = Color.FromRgba(0, 0, 0, 0.4) };
                HorizontalOptions = LayoutOptions.Center;
                VerticalOptions = LayoutOptions.Center;
                overlay.Add(this);
                host.Content = layer;
                layer.Add(content);
                layer.Add(overlay);
                // A popup shown over this one wraps the layer; this one then leaves only its overlay.
                remove = () =>
                {
                    layer.Remove(overlay);
                    overlay.Remove(this);
                    if (host.Content == layer)
                    {
                        layer.Remove(content);
                        host.Content = content;
                    }
                };
            });
            return result.Task;
        }

        void OnUIThread(Action action)
        {
            if (Dispatcher.IsDispatchRequired)
                Dispatcher.Dispatch(action);
            else
                action();
        }
    }

    public static class PopupExtensions
    {
        /// <summary> Shows <paramref name="popup"/> over <paramref name="page"/> and returns the result it is closed with. </summary>
        public static Task<object?> ShowPopupAsync(this Page page, Popup popup) => popup.Show(page);
    }
}
