using SelbeNix.Services;
using Microsoft.Extensions.DependencyInjection;

namespace SelbeNix.ViewModels
{
    public class ConferenceGuidViewModel: BaseViewModel
    {
        IServiceProvider _service;

        public ConferenceGuidViewModel(IServiceProvider service)
        {
            _service = service;
        }

        public bool IsDisplayVideoConGuide
        {
            get
            {
                return !(_service.GetService<NSSServer>().TxAttributes.DisplayVideoConGuide);
            }

            set
            {
                _service.GetService<NSSServer>().TxAttributes.DisplayVideoConGuide = !value;

                Application.Current.Dispatcher.Dispatch(async () =>

                await _service.GetService<NSSServer>().SavePrefSettings());
            }
        }
    }
}
