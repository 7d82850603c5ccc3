/*
 * Backs the conference guide's setting. The bound flag is the inverse of NSSServer's
 * DisplayVideoConGuide preference, and setting the flag saves the preferences.
 */
using SelbeNix.Services;
using Microsoft.Extensions.DependencyInjection;

namespace SelbeNix.ViewModels
{
    public class ConferenceGuideViewModel: BaseViewModel
    {
        IServiceProvider _service;

        public ConferenceGuideViewModel(IServiceProvider service)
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
                // Stores the inverse, then queues the save on the UI dispatcher without waiting
                // for it.
                _service.GetService<NSSServer>().TxAttributes.DisplayVideoConGuide = !value;

                Application.Current.Dispatcher.Dispatch(async () =>

                await _service.GetService<NSSServer>().SavePrefSettings());
            }
        }
    }
}
