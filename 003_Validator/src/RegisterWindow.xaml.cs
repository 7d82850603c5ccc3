/*
 * Runs the activation dialog and decides the verification result. RegisterValidation first makes
 * sure the trial-start marker exists in the registry and fills in the trial label. It then either
 * checks a saved configuration without showing the window, or shows the window as a modal dialog.
 * In the dialog the user types or pastes a serial number into six five-character boxes and presses
 * OK. OK registers the key through Verification.RegProduct or, when activation is unchecked, falls
 * back to the trial check. m_verifyResult is the shared state: handlers set it, CloseRegister
 * reads it to decide whether to close, and RegisterValidation returns it after the dialog ends.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Validator
{
    /// <summary>
    /// Interaction logic for registerWindow.xaml
    /// </summary>
    partial class RegisterWindow : Window
    {
        
        /// <summary>
        /// Folder under the application's startup directory that DefaultSetting reads Position.ini
        /// and Bar.bmp from.
        /// </summary>
        public static string m_uiFolder = System.Windows.Forms.Application.StartupPath + "\\UI\\Default\\";
        /// <summary>
        /// Length of each of the six serial groups; six groups of five give the 30 characters
        /// Validation.IsValidSerialNumber requires once the dashes are removed.
        /// </summary>
        private const int TEXTBOXMAXLENGTH = 5;
        /// <summary>
        /// Stays None until a handler or ProductValidation sets it; OnClosing turns a remaining
        /// None into ValidatorClose.
        /// </summary>
        private VerifyResult m_verifyResult = VerifyResult.None;
        /// <summary>
        /// Chained flags read only in TextBoxInputCheck: each one is true only when its box and
        /// every earlier box hold TEXTBOXMAXLENGTH characters.
        /// </summary>
        private bool m_token1 = false;
        private bool m_token2 = false;
        private bool m_token3 = false;
        private bool m_token4 = false;
        /// <summary>
        /// Filled through the out parameter of VerifyProduct or RegProduct; when neither runs, as
        /// on the trial path, RegisterValidation hands back whatever value it still holds.
        /// </summary>
        string m_appParameters;
       
        
        public RegisterWindow()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it writes to controls created there.
            ResetLanguages();

            DefaultSetting();
            
        }

        private void btOK_Click(object sender, RoutedEventArgs e)
        {
            // A checked box selects the activation path; an unchecked box selects the trial path
            // below.
            if (cbActivate.IsChecked == true && cbActivate.IsChecked != null)
            {   
                string serialNumber_1 = tbSerialNumber_1.Text.Trim();
                string serialNumber_2 = tbSerialNumber_2.Text.Trim();
                string serialNumber_3 = tbSerialNumber_3.Text.Trim();
                string serialNumber_4 = tbSerialNumber_4.Text.Trim();
                string serialNumber_5 = tbSerialNumber_5.Text.Trim();
                string serialNumber_6 = tbSerialNumber_6.Text.Trim();

                // The handler's sender and e are passed along so that a DuplicateUUID result can
                // run this handler again.
                m_verifyResult = ProductRegitser(serialNumber_1, serialNumber_2, serialNumber_3, serialNumber_4, serialNumber_5, serialNumber_6, sender, e);
            }
            else if (RegistrySetting.CheckRegistry())
            {

                #region App_Chk_If_Trial

                if (Validation.IsValidTrialDate())
                {
                    Console.WriteLine("1 TrialNoError");
                    m_verifyResult = VerifyResult.TrialNoError;

                }
                else
                {
                    Console.WriteLine("-7 TrialIsOutOfDate");
                    m_verifyResult = VerifyResult.TrialIsOutOfDate;

                }

                #endregion
            }
            // The window closes only for results in CloseRegister's list, so TrialIsOutOfDate or a
            // rejected key keeps the dialog open with its alert.
            CloseRegister();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Finds a window named "Msg" so it does not outlive this one; SingleOrDefault throws
            // if more than one window has that name.
            Window w = System.Windows.Application.Current?.Windows.OfType<Window>().SingleOrDefault(x => x.Name == "Msg");
            if (w != null)
            {
                w.Close();
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Runs for both Close() from CloseRegister and a user close; only an unset result is
            // replaced, so a result such as ProductKeyIsVerified survives the close.
            if (m_verifyResult == VerifyResult.None)
            {
                m_verifyResult = VerifyResult.ValidatorClose;
            }
            
        }

        /// <summary>
        /// Moves focus to the furthest box reachable through full boxes. For example, with boxes 1
        /// to 3 full and box 4 holding two characters, focus goes to box 2, then 3, then 4 and
        /// stays there.
        /// </summary>
        private void TextBoxInputCheck(object sender, TextChangedEventArgs e)
        {
            string serialNumber_1 = tbSerialNumber_1.Text;
            string serialNumber_2 = tbSerialNumber_2.Text;
            string serialNumber_3 = tbSerialNumber_3.Text;
            string serialNumber_4 = tbSerialNumber_4.Text;
            string serialNumber_5 = tbSerialNumber_5.Text;
            string serialNumber_6 = tbSerialNumber_6.Text;

            if (serialNumber_1.Length == TEXTBOXMAXLENGTH)
            {
                m_token1 = true;
                FocusManager.SetFocusedElement(this, tbSerialNumber_2);
            }
            else
                m_token1 = false;

            // The earlier box's flag must also be set, so a full box after a partial one does not
            // pull the focus forward.
            if (serialNumber_2.Length == TEXTBOXMAXLENGTH && m_token1)
            {
                m_token2 = true;
                FocusManager.SetFocusedElement(this, tbSerialNumber_3);
            }
            else
                m_token2 = false;

            if (serialNumber_3.Length == TEXTBOXMAXLENGTH && m_token2)
            {
                m_token3 = true;
                FocusManager.SetFocusedElement(this, tbSerialNumber_4);
            }
            else
                m_token3 = false;

            if (serialNumber_4.Length == TEXTBOXMAXLENGTH && m_token3)
            {
                m_token4 = true;
                FocusManager.SetFocusedElement(this, tbSerialNumber_5);
            }
            else
                m_token4 = false;

            // The sixth box has no flag because no box follows it.
            if (serialNumber_5.Length == TEXTBOXMAXLENGTH && m_token4)
            {
                FocusManager.SetFocusedElement(this, tbSerialNumber_6);
            }


            // This enables OK only when all six boxes are full, whatever the activation checkbox
            // says.
            if (serialNumber_1.Length == TEXTBOXMAXLENGTH && serialNumber_2.Length == TEXTBOXMAXLENGTH && serialNumber_3.Length == TEXTBOXMAXLENGTH && serialNumber_4.Length == TEXTBOXMAXLENGTH && serialNumber_5.Length == TEXTBOXMAXLENGTH && serialNumber_6.Length == TEXTBOXMAXLENGTH)
            {
                btOK.IsEnabled = true;
            }
            else
            {
                btOK.IsEnabled = false;
            }
        }

        private void cbActivate_CheckChanged(object sender, RoutedEventArgs e)
        {
            // When activation is checked, OK needs all six boxes full; when it is unchecked, OK is
            // always enabled because the trial path needs no serial number.
            if (cbActivate.IsChecked != null && cbActivate.IsChecked == true)
            {
                btOK.IsEnabled = false;
                if (tbSerialNumber_1.Text.Length == TEXTBOXMAXLENGTH && tbSerialNumber_2.Text.Length == TEXTBOXMAXLENGTH && tbSerialNumber_3.Text.Length == TEXTBOXMAXLENGTH && tbSerialNumber_4.Text.Length == TEXTBOXMAXLENGTH && tbSerialNumber_5.Text.Length == TEXTBOXMAXLENGTH && tbSerialNumber_6.Text.Length == TEXTBOXMAXLENGTH)
                {
                    btOK.IsEnabled = true;
                }
            }
            else
            {
                btOK.IsEnabled = true;
            }
        }


        private void ResetLanguages()
        {
            // The third argument is the text used when GuiService has no string for the key.
            btOK.Content = GuiService.GetDefaultGuiService().GetLanuageString("bt_ok", "Validator", "OK");
            lbSerialNumber.Content = GuiService.GetDefaultGuiService().GetLanuageString("lb_serial_number", "Validator", "Serial Number");
        }

        private void DefaultSetting()
        {
            tbSerialNumber_1.MaxLength = TEXTBOXMAXLENGTH;
            tbSerialNumber_2.MaxLength = TEXTBOXMAXLENGTH;
            tbSerialNumber_3.MaxLength = TEXTBOXMAXLENGTH;
            tbSerialNumber_4.MaxLength = TEXTBOXMAXLENGTH;
            tbSerialNumber_5.MaxLength = TEXTBOXMAXLENGTH;
            tbSerialNumber_6.MaxLength = TEXTBOXMAXLENGTH;

            // Each box handles Paste itself so that one dash-separated key can fill all six boxes
            // through OnPaste.
            tbSerialNumber_1.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, new ExecutedRoutedEventHandler(OnPaste)));
            tbSerialNumber_2.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, new ExecutedRoutedEventHandler(OnPaste)));
            tbSerialNumber_3.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, new ExecutedRoutedEventHandler(OnPaste)));
            tbSerialNumber_4.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, new ExecutedRoutedEventHandler(OnPaste)));
            tbSerialNumber_5.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, new ExecutedRoutedEventHandler(OnPaste)));
            tbSerialNumber_6.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, new ExecutedRoutedEventHandler(OnPaste)));

            try
            {
                // Reads the window title from Position.ini in the UI folder; if reading fails, the
                // catch falls back to "Register".
                KWorld.GetIniFile iniFile = new KWorld.GetIniFile(m_uiFolder + "\\Position.ini");
                if (iniFile != null)
                {
                    lbBar.Content = iniFile.GetStrValue("Title", "StandbyWindow", "Register");
                    this.Title = iniFile.GetStrValue("Title", "StandbyWindow", "Register");
                    // The Regime suffix is added after the configured title, and also in the
                    // fallback branch.
                    this.Title = this.Title + Regime.ifRDQAServerDescription();
                }
                iniFile.Dispose();
            }
            catch
            {
                lbBar.Content = "Register";
                this.Title = "Register";
                this.Title = this.Title + Regime.ifRDQAServerDescription();
            }

            lbTitle.Content = GuiService.GetDefaultGuiService().GetLanuageString("titleLabel", "Validator", "Please enter your Serial Number");

            lbDesc.Content = GuiService.GetDefaultGuiService().GetLanuageString("descLabel", "Validator", "This product requires activation or you can use 30-day trial version.");
            cbActivate.Content = GuiService.GetDefaultGuiService().GetLanuageString("ActivateCheckBox", "Validator", "This serial number is not valid..");

            try
            {
                // Uses Bar.bmp as the title bar background when the file exists; a missing file or
                // a load error leaves a black bar.
                string imgPath = m_uiFolder + "Bar.bmp";
                if (System.IO.File.Exists(imgPath))
                {
                    
                    Uri imgUri = new Uri(imgPath, UriKind.Absolute);
                    ImageSource imageSource = new BitmapImage(imgUri);
                    if (imageSource != null)
                    {
                        lbBar.Background = new ImageBrush(imageSource);
                    }
                }
                else
                {
                    lbBar.Background = Brushes.Black;
                }
            }
            catch
            {
                lbBar.Background = Brushes.Black;
            }
            
            Tools.WriteLog("\n----------The App is starting----------");
        }

        public VerifyResult ProductValidation()
        {
            // Checks the product without user input and writes the returned parameters into
            // m_appParameters.
            VerifyResult result = Verification.VerifyProduct(out m_appParameters);

            switch (result)
            {
                case VerifyResult.ProductKeyNotExists:
                    lbAlert.IsEnabled = true;
                    lbAlert.Content = GuiService.GetDefaultGuiService().GetLanuageString("WARNING_SERIAL_NUMBER_NOT_EXIST", "Validator", "This serial number is not exist.");
                    // The trial label is hidden for missing, disabled or mismatched keys but stays
                    // visible for expired and unauthorized ones. Results with no case here,
                    // verified ones included, leave the alert untouched.
                    lbTrialTime.Visibility = Visibility.Hidden;
                    break;
                case VerifyResult.ProductKeyIsDisabled:
                    lbAlert.IsEnabled = true;
                    lbAlert.Content = GuiService.GetDefaultGuiService().GetLanuageString("WARNING_SERIAL_NUMBER_NOT_SOME_RESON", "Validator", "This serial number is unable to use by some reasons.");
                    lbTrialTime.Visibility = Visibility.Hidden;
                    break;
                case VerifyResult.ProductKeyIsOutOfDate:
                    lbAlert.IsEnabled = true;
                    lbAlert.Content = GuiService.GetDefaultGuiService().GetLanuageString("WARNING_PRODUCT_KEY_EXPIRED", "Validator", "The product key is expired.");
                    break;
                case VerifyResult.RegInfoNotMatch:
                    lbAlert.IsEnabled = true;
                    lbAlert.Content = GuiService.GetDefaultGuiService().GetLanuageString("WARNING_ACTIVATE_BY_OTHER_SYSTEM", "Validator", "This serial number is activated already on another operating system.");
                    lbTrialTime.Visibility = Visibility.Hidden;
                    break;
                case VerifyResult.IsUnauthorized:
                    lbAlert.IsEnabled = true;
                    lbAlert.Content = GuiService.GetDefaultGuiService().GetLanuageString("WARNING_ACTIVATE_BY_ANNOTHER_SERIAL_NUMBER", "Validator", "This machine is unauthorized by some reasons. Plaeas active another Serial Number.");
                    break;
            }

            return result;
        }

        private VerifyResult ProductRegitser(string serialNumber1, string serialNumber2, string serialNumber3, string serialNumber4, string serialNumber5, string serialNumber6, object sender, RoutedEventArgs e)
        {
            // Clears any alert left from an earlier attempt before a new try.
            lbAlert.IsEnabled = false;
            lbAlert.Content = string.Empty;
            
            // Joins the six groups with dashes, for example six groups of five characters give a
            // 35-character key "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE-FFFFF".
            string appKey = serialNumber1 + "-" + serialNumber2 + "-" + serialNumber3 + "-" + serialNumber4 + "-" + serialNumber5 + "-" + serialNumber6;
            // A new Guid is made on each call, so every attempt, including a retry, sends a
            // different value.
            System.Guid guid = System.Guid.NewGuid();
            string cpuHash = HardwareInfo.GetCPUID().Trim();
            string motherBoardHash = HardwareInfo.GetMotherboardID().Trim();
            string hddHash = HardwareInfo.GetHDDID().Trim();

            string expiredTime = "Unknown";
            string unregUuid = "Unknown";
            string returnMessage = "Unknown";

            // The hardware IDs are trimmed and sent with the key; expiredTime and unregUuid go out
            // as the literal "Unknown".
            VerifyResult result = Verification.RegProduct(Regime.m_productName, Regime.m_productVersion, appKey, guid.ToString(), cpuHash, motherBoardHash, hddHash, expiredTime, ref unregUuid, out returnMessage, out m_appParameters);
            switch (result)
            {
                case VerifyResult.ProductKeyNotExists:
                    lbAlert.IsEnabled = true;
                    lbAlert.Content = GuiService.GetDefaultGuiService().GetLanuageString("WARNING_SERIAL_NUMBER_INCORRECT", "Validator", "The Serial Number is incorrect, please check again.");
                    break;
                case VerifyResult.ProductKeyIsDisabled:
                    lbAlert.IsEnabled = true;
                    lbAlert.Content = GuiService.GetDefaultGuiService().GetLanuageString("WARNING_SERIAL_NUMBER_NOT_SOME_RESON", "Validator", "This serial number is unable to use by some reasons.");
                    break;
                case VerifyResult.DuplicateUUID:
                    {
                        // Runs the OK handler again. It reads the boxes again, calls this method
                        // with a fresh Guid, and runs its own CloseRegister.
                        btOK_Click(sender, e);
                    }
                    break;
                case VerifyResult.RegInfoNotMatch:
                    lbAlert.IsEnabled = true;
                    lbAlert.Content = GuiService.GetDefaultGuiService().GetLanuageString("WARNING_ACTIVATE_BY_OTHER_SYSTEM", "Validator", "This serial number is activated already on another operating system.");
                    break;
                case VerifyResult.ServerError:
                // ServerError falls through to NoInternet, so both show the same connectivity
                // message.
                case VerifyResult.NoInternet:
                    lbAlert.IsEnabled = true;
                    lbAlert.Content = GuiService.GetDefaultGuiService().GetLanuageString("WARNING_CHECK_INTERNET_BY_AUTHORICATION", "Validator", "Please check your internet access. It requires to get authorize from license server to complete.");
                    break;
                case VerifyResult.IsUnauthorized:
                    lbAlert.IsEnabled = true;
                    // An unauthorized result shows the same "incorrect serial number" text as a
                    // missing key.
                    lbAlert.Content = GuiService.GetDefaultGuiService().GetLanuageString("WARNING_SERIAL_NUMBER_INCORRECT", "Validator", "The Serial Number is incorrect, please check again.");
                    break;
            }

            return result;
        }
        
        private bool IsNullOrWhiteSpace(string value)
        {
            if (value == null)
            {
                return true;
            }

            // Treats null, empty and whitespace-only strings as blank.
            return string.IsNullOrEmpty(value.Trim());
        }

        private void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // The "as string" cast yields null for clipboard data that is not text, and the
                // check below then treats it as blank.
                string clipboard = System.Windows.Clipboard.GetData(DataFormats.Text) as string;
                if (IsNullOrWhiteSpace(clipboard))
                {
                    return;
                }
                try
                {
                    // Splits the pasted key on dashes, one group per box. "ABCDE-FGHIJ" fills
                    // boxes 1 and 2, then indexing [2] throws, the inner catch swallows it, and
                    // boxes 3 to 6 keep their old text. Parts after the sixth are ignored.
                    string[] keyArray = clipboard.Split('-');
                    tbSerialNumber_1.Text = keyArray[0].Trim();
                    tbSerialNumber_2.Text = keyArray[1].Trim();
                    tbSerialNumber_3.Text = keyArray[2].Trim();
                    tbSerialNumber_4.Text = keyArray[3].Trim();
                    tbSerialNumber_5.Text = keyArray[4].Trim();
                    tbSerialNumber_6.Text = keyArray[5].Trim();
                }
                catch
                { 
                }
                // Marking the paste handled stops the default paste from putting the whole string
                // into the focused box; a blank clipboard returns earlier and leaves it unhandled.
                e.Handled = true;
            }
            catch
            {
            }
        }

        public void TrialValidCheck()
        {
            Tools.WriteLog("Strat to check trial period...");
            string trialRegistry = RegistrySetting.GetRegistry();
            // Decrypts the trial-start time stored by RegistrySetting.CreateRegistry; a date that
            // does not parse is logged by the catch and leaves lbTrialTime unchanged.
            string temp = Encryption.DecryptFile(trialRegistry, true);
            try
            {
                DateTime serialNumberDate = Convert.ToDateTime(temp);
                // The expiry shown is the start plus 30 days, converted to local time and printed
                // as yyyy/MM/dd; Validation.IsValidTrialDate decides validity separately with
                // AddMonths(1).
                DateTime trialExpiredDate = serialNumberDate.AddDays(30);
                TimeZone tz = TimeZone.CurrentTimeZone;
                DateTime dt = tz.ToLocalTime(trialExpiredDate);

                if (Validation.IsValidTrialDate())
                {
                    lbTrialTime.Content = GuiService.GetDefaultGuiService().GetLanuageString("WARNING_TRIAL_VERSION_WILL_EXPIRED_ON", "Validator", "Your trial version will expired on") + " " + dt.ToString("yyyy/MM/dd") + ".";
                }
                else
                {
                    lbTrialTime.Content = GuiService.GetDefaultGuiService().GetLanuageString("WARNING_TRIAL_VERSION_EXPIRED", "Validator", "Your trial version is expired, please activate.");
                }

                Tools.WriteLog("Checking trial period is successful");
            }
            catch (Exception ex)
            {
                Tools.WriteLog(string.Format("Checking trial period is failed: {0}", ex.Message));
            }
        }

        public VerifyResult RegisterValidation(out string appParameters)
        {   
            // Creates the trial-start marker on first run so that the trial check below has a date
            // to read.
            if (!RegistrySetting.CheckRegistry())
            {
                RegistrySetting.CreateRegistry();
            }

            // Runs before any dialog is shown so that the trial label is already filled in.
            TrialValidCheck();

            if (ConfigSetting.CheckConfig())
            {
                JsonData.Config config = ConfigSetting.LoadConfig();
                // A saved configuration counts only when the object and both hw_param and
                // available_time are present; otherwise the user must register through the dialog.
                if (config != null && config.hw_param != null && config.available_time != null)
                {
                    m_verifyResult = ProductValidation();
                    // The window is never shown on this path; RegisterValidation returns
                    // ProductValidation's result even when it is a failure.
                    CloseRegister();
                }
                else
                {
                    // ShowDialog blocks until the window closes, by CloseRegister or by the user;
                    // m_verifyResult then holds the outcome.
                    this.ShowDialog();
                }
            }
            else
            {
                this.ShowDialog();
            }

            appParameters = m_appParameters;
            return m_verifyResult;
        }

        public void CloseRegister()
        {
            // Only these five results close the dialog; any other result leaves it open so the
            // user can read the alert and retry.
            if (m_verifyResult == VerifyResult.ProductKeyIsVerified || 
                m_verifyResult == VerifyResult.ParameterError ||
                m_verifyResult == VerifyResult.ProductKeyIsOutOfDate ||
                m_verifyResult == VerifyResult.Error ||
                m_verifyResult == VerifyResult.TrialNoError)
            {
                this.Close();
            }
        }
    }
}
