using CommunityToolkit.Mvvm.ComponentModel;

namespace SelbeNix.ViewModels
{
    public partial class BaseViewModel: ObservableObject
    {
        public BaseViewModel()
        {
        }
    }
}
