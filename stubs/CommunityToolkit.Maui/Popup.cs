/*
 * Stand-in for CommunityToolkit.Maui's Popup and ShowPopupAsync (the package is not served here).
 * ShowPopupAsync shows the popup as the content of a modal page pushed on the given page's
 * navigation and completes with the value passed to Close, or null when the modal page is taken
 * away without Close.
 */
namespace CommunityToolkit.Maui.Views
{
    public class Popup : ContentView
    {
        ContentPage? host;
        TaskCompletionSource<object?>? result;

        /// <summary> Closes the popup; the ShowPopupAsync that showed it returns <paramref name="result"/>. </summary>
        public void Close(object? result = null)
        {
            if (this.result?.TrySetResult(result) == true && host is ContentPage page)
            {
                page.Dispatcher.Dispatch(async () =>
                {
                    if (page.Navigation.ModalStack.Contains(page))
                        await page.Navigation.PopModalAsync();
                });
            }
        }

        internal Task<object?> Show(Page page)
        {
            result = new TaskCompletionSource<object?>();
            host = new ContentPage { Content = this };
            var shown = host;
            // Hidden by a page pushed over it is not closed; gone from the modal stack is.
            shown.Disappearing += (s, e) => page.Dispatcher.Dispatch(() =>
            {
                if (!page.Navigation.ModalStack.Contains(shown))
                    this.result?.TrySetResult(null);
            });
            page.Dispatcher.Dispatch(async () => await page.Navigation.PushModalAsync(shown));
            return result.Task;
        }
    }

    public static class PopupExtensions
    {
        /// <summary> Shows <paramref name="popup"/> over <paramref name="page"/> and returns the result it is closed with. </summary>
        public static Task<object?> ShowPopupAsync(this Page page, Popup popup) => popup.Show(page);
    }
}
