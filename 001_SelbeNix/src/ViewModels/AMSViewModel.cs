/*
 * Fetches a gateway configuration from the AMS web service and pushes it to a peer receiver over a
 * WebSocket, reporting progress through the bound Ams_Status text. The constructor settles the AMS
 * host from stored preferences and saves it back. GetGatewayConfig reads the receiver address from
 * the dashboard view model, then calls WaitAsynchronouslyGetGatewayConfig, which stores the reply
 * in _gatewayConfig, and only then WaitAsynchronouslySend, which sends that stored reply. The
 * host, receiver address and config are shared fields, so the fetch must run before the send.
 */
using SelbeNix.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using System.Net.Http.Headers;
using System.Net.Sockets;
using WebSocketSharp;

namespace SelbeNix.ViewModels
{
    public partial class AMSViewModel: BaseViewModel
    {
        /// <summary>
        /// Used to resolve NSSServer and RxDashboardViewModel on each use; GetService returns null
        /// for an unregistered type, so every lookup here assumes registration.
        /// </summary>
        IServiceProvider _service;
        
        [ObservableProperty]
        public string deviceToken = string.Empty;

        [ObservableProperty]
        public string rxDeviceName = string.Empty;

        [ObservableProperty]
        public string ams_Status = string.Empty;

        string _AMS_IP = "ams.example";
        string _Rx_IP =string.Empty;
        string _Token_Id = string.Empty;
        /// <summary>
        /// Raw response body of the config request, later sent unchanged over the WebSocket.
        /// </summary>
        string _gatewayConfig = string.Empty;

        [RelayCommand]
        private async Task GetGatewayConfig()
        {
            // The peer receiver's Description is taken as its IP address or host name.
            _Rx_IP = _service.GetService<RxDashboardViewModel>().PeerRx.Description;

            if (!string.IsNullOrEmpty(_Rx_IP))
            {
                if (await WaitAsynchronouslyGetGatewayConfig())
                {
                    Ams_Status = "Get getway config OK.";
                    // If sending fails, the status keeps the exception message set inside
                    // WaitAsynchronouslySend rather than the earlier success text.
                    if(await WaitAsynchronouslySend())
                    {
                        DeviceToken = "Send Token Ok";
                        Ams_Status = "Send config to Rx done.";
                    }
                }
                else
                    Ams_Status = "Get getway config fail.";
            }
            else
            {
                Ams_Status = "No Rx IP.";
            }
        }

        public AMSViewModel(IServiceProvider service)
        {
            _service= service;
            
            // An empty stored URL keeps the default host.
            if(_service.GetService<NSSServer>().TxAttributes.AMS_Url != string.Empty)
            {
                _AMS_IP = _service.GetService<NSSServer>().TxAttributes.AMS_Url;
            }
            // Runs on both branches, so the default host is also written back when nothing was
            // stored.
            _Save_AMS_IP_PrefSetting();
        }

        private void _Save_AMS_IP_PrefSetting()
        {
            _service.GetService<NSSServer>().TxAttributes.AMS_Url = _AMS_IP;

            // Saving is queued on the UI dispatcher and not awaited, so the constructor returns
            // before preferences are written.
            Application.Current.Dispatcher.Dispatch(async () =>
            await _service.GetService<NSSServer>().SavePrefSettings());


        }

        public async Task<bool> WaitAsynchronouslySend()
        {
            WebSocket cw;
            int TestPort = 9099;
            string CowboyHost = _Rx_IP;
            int CowboyPortTls = TestPort;
            string Path = "/";

            cw = new WebSocket($"ws://{CowboyHost}:{CowboyPortTls}{Path}");

            try
            {
                // Connect and Send block, so they run on a thread-pool thread; the one-second
                // sleep holds the socket open before Close is called.
                await Task.Run(() =>
                {
                    cw.Connect();

                    cw.Send(_gatewayConfig);
                    Thread.Sleep(1000);
                });
            }
            catch (Exception e)
            {
                Ams_Status = e.Message ?? "";
                cw.Close();
                return false;
            }
            cw.Close();
            return true;
        }


        public async Task<bool> WaitAsynchronouslyLogin()
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    var uri = "https://" + _AMS_IP + "/api/v1/authentication/apikey";
                    using (var request = new HttpRequestMessage(new HttpMethod("POST"), uri))
                    {
                        request.Headers.TryAddWithoutValidation("Accept", "application/json");

                        request.Content = new StringContent("{\n  \"apiKey\": \"<API_KEY>\"\n}");
                        request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");

                        var response = await httpClient.SendAsync(request);
                        response.EnsureSuccessStatusCode();
                        var Result = await response.Content.ReadAsStringAsync();

                        // The reply is split on commas instead of parsed as JSON. For an element
                        // "tokenId":"abc", Substring(11) removes the key, colon and opening quote,
                        // giving abc", and Remove drops the closing quote. With no matching
                        // element, _Token_Id keeps its old value and true is still returned.
                        string[] words = Result.Split(',');

                        // Convert the array to a list
                        List<string> wordList = words.ToList();

                        // Iterate over each element in the list
                        for (int i = 0; i < wordList.Count(); i++)
                        {
                            // Check if the element contains "tokenId"
                            if (wordList[i].Contains("tokenId"))
                            {
                                _Token_Id = wordList[i];
                                _Token_Id = _Token_Id.Substring(11);
                                _Token_Id = _Token_Id.Remove(_Token_Id.Length - 1, 1);

                                break; // Exit the loop once found
                            }
                        }
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }

        }
        public async Task<bool> WaitAsynchronouslyGetGatewayConfig()
        {
            string API_PATH = "/api/v1/devicesNoAuth/getAndroidGatewayConfigByAccessToken";
            try
            {
                using (var httpClient = new HttpClient())
                {
                    string URL = "https://" + _AMS_IP + API_PATH;
                    using (var request = new HttpRequestMessage(new HttpMethod("POST"), URL))
                    {
                        request.Headers.TryAddWithoutValidation("Accept", "application/xml");

                        // The body carries the view's DeviceToken; the request asks for an XML
                        // reply while sending JSON.
                        string tempTXD = "{\n  \"platform\": \"Android\",\n  \"accessToken\":\""+DeviceToken+"\"\n}";
                        request.Content = new StringContent(tempTXD);
                        request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");

                        var response = await httpClient.SendAsync(request);
                        // Non-success status codes throw here and reach the catch, returning false
                        // just like network errors.
                        response.EnsureSuccessStatusCode();
                        var Result = await response.Content.ReadAsStringAsync();

                        _gatewayConfig = Result;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the AMS host's root page in the system browser; OpenAsync is not awaited, so a
        /// launch failure goes unobserved here.
        /// </summary>
        [RelayCommand]
        private void GoToAMS_Url()
        {
            Uri uri = new("https://" + _AMS_IP);
            Browser.Default.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }
    }
}
