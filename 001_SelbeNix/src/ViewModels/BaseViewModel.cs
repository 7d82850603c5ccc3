/*
 * Base for view models, adding an observable Title to ObservableRecipient messaging support.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace SelbeNix.ViewModels
{
    public partial class BaseViewModel: ObservableRecipient
    {
        [ObservableProperty]
        string title;

        public BaseViewModel()
        {
        }
    }
}
