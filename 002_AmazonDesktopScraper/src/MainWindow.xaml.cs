/*
 * Runs the main window of a desktop scraping tool: it checks the product licence with a remote
 * service, activates it from a product key if needed, and then shows the page-browsing result
 * builder. At load, a background worker asks the licence service whether this installation is
 * valid. Success leads through the token check to the result builder, and starts a ten-minute
 * licence re-check timer. Failure shows the product key screen. Parser tokens are stored encrypted
 * in user settings and refreshed through a separate token service, with a thirty-minute
 * single-shot timer that reschedules itself. Every timer callback is sent back to the UI
 * dispatcher before it touches any controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Threading;
using System.Timers;
using System.ComponentModel;

using System.Net;
using System.Net.NetworkInformation;

using System.Reflection;
using System.Security.Cryptography;

using System.Diagnostics;
using System.Management;

using DesktopScraperCtrls;

using System.ServiceModel;

using Application = System.Windows.Application;
using HorizontalAlignment = System.Windows.HorizontalAlignment;

namespace AmazonDesktopScraper
{
    #region main window class

    public partial class MainWindow : Window
    {
        #region private variables and constants

        /// <summary>
        /// Username typed on the product key screen, kept so the form can be refilled if activation
        /// is rejected.
        /// </summary>
        string productKeyUsername = String.Empty;

        private NotifyIcon sysTrayIcon;

        private static readonly string _defaultStartURL = "http://www.amazon.com/gp/site-directory";

        /// <summary>
        /// Shared list of proxies declared on the class; the result builder gets its proxies from
        /// the saved options instead.
        /// </summary>
        private static List<string> Proxies = new List<string>();

        /// <summary>
        /// Credentials holder for the token service; only SessionKey is changed later, when the
        /// user logs in to update tokens.
        /// </summary>
        public TokenSvcInfo _TokenSvcInfo;

        /// <summary>
        /// Delay before the next token update check: 30 * 60 * 1000 = 1,800,000 ms, or thirty
        /// minutes.
        /// </summary>
        private static int _tokenUpdateCheckInterval = 30 * 60 * 1000;

        /// <summary>
        /// Passphrase used by Utilities.Encrypt/Decrypt for the tokens stored in user settings;
        /// changing it makes tokens saved earlier unreadable.
        /// </summary>
        private static readonly string _phrase = "<token-storage-passphrase>";

        /// <summary>
        /// Identifier sent to the token service to select the category token set; it pairs with the
        /// product identifier below in every availability query and download.
        /// </summary>
        private static string _identifier_TokensCategories = "60DA9684-F83B-42B0-B88D-BA7352E75429";
        private static string _identifier_TokensProducts = "5D479BA4-A069-433A-9821-0E62FA5F4B39";

        /// <summary>
        /// Decrypted token sets shared by the parser and the result builder; an empty string means
        /// no usable tokens have been loaded yet.
        /// </summary>
        public static string TokensCategories = String.Empty;
        public static string TokensProducts = String.Empty;

        /// <summary>
        /// UTC tick count of the last successful token download, sent to the token service to ask
        /// whether newer tokens exist.
        /// </summary>
        private static long Timestamp_LastTokenUpdate = 0;

        /// <summary>
        /// The storyboards are looked up from window resources and bound to named elements in the
        /// constructor.
        /// </summary>
        private Storyboard sb_TokenUpdateFlash;
        private Storyboard sb_TokenUpdateReminder;
        private Storyboard sb_HideTokenUpdateNotification;

        private Storyboard sb_ShowGlobalMessage;
        private Storyboard sb_HideGlobalMessage;

        /// <summary>
        /// Count of licence checks in a row that failed while the network was reachable; it is
        /// reset to zero by a successful check.
        /// </summary>
        private static int _checkFailedCount = 0;

        #endregion

        #region contructor, etc...

        /// <summary>
        /// Cached options panel, reused so it keeps its state between openings.
        /// </summary>
        OptionsCtrl ctrlOptions = null;

        public MainWindow()
        {
            // Must run before the storyboard targets below are set, because those named elements
            // only exist once the XAML is loaded.
            InitializeComponent();

            Loaded += MainWindow_Loaded;

            // All token service credentials start blank; the session key is filled after a token
            // login.
            _TokenSvcInfo = new TokenSvcInfo();
            _TokenSvcInfo.ClientKey = "";
            _TokenSvcInfo.ClientSecret = "";
            _TokenSvcInfo.Username = "";
            _TokenSvcInfo.Password = "";
            _TokenSvcInfo.SessionKey = "";

            sb_TokenUpdateFlash = (Storyboard)this.FindResource("TokenUpdateFlash");
            // The flash loops until clicking the notification stops it.
            sb_TokenUpdateFlash.RepeatBehavior = RepeatBehavior.Forever;

            sb_TokenUpdateReminder = (Storyboard)this.FindResource("TokenUpdateReminder");
            // When the reminder animation finishes, the endless flash starts, so the notification
            // keeps drawing attention.
            sb_TokenUpdateReminder.Completed += sb_TokenUpdateReminder_Completed;

            sb_ShowGlobalMessage = (Storyboard)this.FindResource("ShowGlobalMessage");
            // Finishing the show animation blurs the content behind the message, and finishing the
            // hide animation clears the blur and the text.
            sb_ShowGlobalMessage.Completed += sb_ShowGlobalMessage_Completed;

            sb_HideGlobalMessage = (Storyboard)this.FindResource("HideGlobalMessage");
            sb_HideGlobalMessage.Completed += sb_HideGlobalMessage_Completed;

            sb_HideTokenUpdateNotification = (Storyboard)this.FindResource("HideTokenUpdateNotification");

            Storyboard.SetTarget(sb_TokenUpdateFlash, stack_UpdateAvailable);
            Storyboard.SetTarget(sb_TokenUpdateReminder, border_TokenUpdateAvailable);
            Storyboard.SetTarget(sb_HideTokenUpdateNotification, border_TokenUpdateAvailable);
            Storyboard.SetTarget(sb_ShowGlobalMessage, border_OuterMessage);
            Storyboard.SetTarget(sb_HideGlobalMessage, border_OuterMessage);

            // Reads both token sets saved from an earlier run back from encrypted settings.
            TokensCategories = Utilities.Decrypt(Properties.Settings.Default.Tokens_Categories, _phrase);
            TokensProducts = Utilities.Decrypt(Properties.Settings.Default.Tokens_Products, _phrase);

            // If either token set is missing, a fixed past timestamp is used instead of the saved
            // one, so the next availability query compares against an old date rather than the
            // last download time.
            Timestamp_LastTokenUpdate = (TokensCategories.Length == 0 || TokensProducts.Length == 0) ? new DateTime(2015, 1, 1).ToUniversalTime().Ticks : Properties.Settings.Default.Timestamp_LastTokenUpdate;
        }

        /// <summary>
        /// Builds the notification area icon with a disabled version label, a separator and an Exit
        /// item, then logs the icon text.
        /// </summary>
        private void InitializeSysTray()
        {
            sysTrayIcon = new NotifyIcon();
            sysTrayIcon.Visible = true;
            sysTrayIcon.Icon = Properties.Resources.AmazonScraper;
            sysTrayIcon.Text = "TorsaDex Desktop (Amazon Edition)";
            sysTrayIcon.BalloonTipIcon = ToolTipIcon.Info;

            ContextMenuStrip menuStrip = new ContextMenuStrip();
            { // Add label for version
                ToolStripMenuItem item = new ToolStripMenuItem("v" + Assembly.GetExecutingAssembly().GetName().Version.ToString());
                item.Enabled = false;
                item.Image = Properties.Resources._125.ToBitmap();
                menuStrip.Items.Add(item);
            }
            { // Create menu seperator
                menuStrip.Items.Add(new ToolStripSeparator());
            }
            { // Create menu item Exit and add it.
                ToolStripMenuItem item = new ToolStripMenuItem("Exit");
                item.Image = Properties.Resources._220.ToBitmap();
                item.Click += new EventHandler(sysTrayMenuItem_Exit_Click);
                menuStrip.Items.Add(item);
            }


            sysTrayIcon.ContextMenuStrip = menuStrip;
            
            DCLogger.Logger.WriteMessage(string.Format("Version: {0}", sysTrayIcon.Text), DCLogger.Verbosity.Required);
        }

        /// <summary>
        /// Closing the window from the tray menu takes the same path as the window's own close
        /// button.
        /// </summary>
        void sysTrayMenuItem_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        void sb_ShowGlobalMessage_Completed(object sender, EventArgs e)
        {
            this.border_Content.Effect = new BlurEffect() { Radius = 6 };
            this.UpdateLayout();
        }

        void sb_HideGlobalMessage_Completed(object sender, EventArgs e)
        {
            this.border_Content.Effect = null;
            this.txt_Message.Text = string.Empty;
            this.txt_MessageTitle.Text = string.Empty;
            this.UpdateLayout();
        }

        void sb_TokenUpdateReminder_Completed(object sender, EventArgs e)
        {
            sb_TokenUpdateFlash.Begin();
        }

        
        /// <summary>
        /// Shows an "Initializing..." progress screen and disables Options until the licence check
        /// finishes. OpenMainCtrl turns Options back on for the next screen.
        /// </summary>
        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            //load system tray icon
            InitializeSysTray();

            OpenProgressCtrl("Initializing...");
            btn_Options.IsEnabled = false;
            Initialize();
        }
        
        #endregion

        #region product initialization

        /// <summary>
        /// Runs the licence check on a background thread so the UI stays responsive; the result is
        /// handled on the UI thread in the completed handler.
        /// </summary>
        private void Initialize()
        {
            BackgroundWorker wrkr = new BackgroundWorker();
            wrkr.RunWorkerCompleted += wrkr_Initialize_RunWorkerCompleted;
            wrkr.DoWork += wrkr_Initialize_DoWork;
            wrkr.RunWorkerAsync();            
        }

        /// <summary>
        /// Sets e.Result to true or false for the licence state. Throws a PingException when the
        /// product isn't valid and the licence host can't be pinged, so the completed handler can
        /// tell "no connection" from "not activated".
        /// </summary>
        private void wrkr_Initialize_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = string.Empty;

            SMPKASvc.SMPKASvcClient proxy = null;
            
            try
            {
                //check if product is installed...
                bool installed = ValidateProduct();

                //return activation state via the result
                e.Result = installed;

                //if the product is not installed, throw an exception indicating required connection to the mothership...
                if (!installed && !ValidateServerComm())
                {
                    // The message is shown again in the completed handler, which picks the dialog
                    // by exception type.
                    throw new PingException("Could not connect to torsadex.com. Please try again in a few moments. If the problem persists, contact support@torsadex.com for further assistance.");
                }
            }
            catch (Exception ex)
            {
                DCLogger.Logger.WriteMessage(ex);
                // The rethrown exception reaches RunWorkerCompleted as e.Error.
                throw ex;
            }
            finally
            {
                if (proxy != null)
                {
                    proxy.Close();
                }
            }
        }

        void wrkr_Initialize_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is checked first because reading Result after DoWork threw raises an exception
            // of its own.
            if (e.Error != null)
            {
                // Connection failures (ping failure or an unreachable service endpoint) get a
                // specific dialog; any other exception shows its own message. Both paths close the
                // window.
                if (e.Error.GetType().Equals(typeof(PingException)) || e.Error.GetType().Equals(typeof(EndpointNotFoundException)))
                {
                    System.Windows.MessageBox.Show("Could not connect to torsadex.com. Please try again in a few moments. If the problem persists, contact support@torsadex.com for further assistance.\r\n\r\nThis TorsaDex Desktop will now close.", "Could not connect to torsadex.com", MessageBoxButton.OK, MessageBoxImage.Information);
                    Close();
                    return;
                }

                System.Windows.MessageBox.Show(e.Error.Message, "Exception", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                Close();
                return;
            }

            bool productActivated;
            // Result is parsed from its string form; "True" opens the app, "False" opens the
            // product key screen, and anything else closes the window.
            if (bool.TryParse(e.Result.ToString(), out productActivated))
            {
                if (productActivated)
                {
                    // Passing true makes the token check decide the next screen. GetTokens opens
                    // either the token login or the result builder.
                    OpenResultsBuilderCtrls(true); // true to verify TokenUpdate required before opening

                    BeginPeriodicVerification();
                }
                else
                {
                    OpenProductKeyCtrl();
                }
            }
            else
            {
                DCLogger.Logger.WriteMessage("Response from server could not be read.");
                System.Windows.MessageBox.Show("Response from server could not be read.");
                Close();
            }
        }

        /// <summary>
        /// Timer callbacks arrive on a thread-pool thread, so the check is sent to the UI
        /// dispatcher. Application.Current is null during shutdown, and the callback then does
        /// nothing.
        /// </summary>
        private void timer_Verify_Elapsed(Object sender, ElapsedEventArgs e)
        {
            if (Application.Current == null)
                return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                {
                    VerifyProduct();
                }
                ));
        }
        
        /// <summary>
        /// Starts a repeating licence check every 600,000 ms (ten minutes). Each tick starts a new
        /// background check through VerifyProduct.
        /// </summary>
        private void BeginPeriodicVerification()
        {
            System.Timers.Timer timer_Verify = new System.Timers.Timer();
            timer_Verify.AutoReset = true;
            timer_Verify.Interval = 600000; //10 minutes
            timer_Verify.Elapsed += timer_Verify_Elapsed;
            timer_Verify.Start();
        }

        private void VerifyProduct()
        {
            BackgroundWorker wrkr = new BackgroundWorker();
            wrkr.RunWorkerCompleted += wrkr_Verify_RunWorkerCompleted;
            wrkr.DoWork += wrkr_Verify_DoWork;
            wrkr.RunWorkerAsync();
        }

        /// <summary>
        /// Runs one licence check. A failure counts only when the licence host or the general
        /// connectivity host answers a ping, so being offline does not use up attempts. When the
        /// count is above 5 at the start of a run, the process is killed outright.
        /// </summary>
        private void wrkr_Verify_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = false;

            // With a count that has gone past 5, for example 6, the log is closed before Kill so
            // its last line is kept.
            if (_checkFailedCount > 5)
            {
                DCLogger.Logger.WriteMessage(string.Format("LICENSE CHECK ERROR 5 OR MORE TIMES - KILLING PROCESS"));
                DCLogger.Logger.Close();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }

            if (ValidateProduct())
            {
                e.Result = true;
                // Any successful check clears the failure streak.
                _checkFailedCount = 0;
            }
            else
            {
                if (ValidateServerComm() || ValidateConnectivity())
                {
                    _checkFailedCount++;
                    DCLogger.Logger.WriteMessage(string.Format("LICENSE CHECK ERROR ({0})", _checkFailedCount));
                }
            }
        }

        /// <summary>
        /// Shows a closing message once the failure count passes 3 (the fourth counted failure,
        /// about forty minutes of failed checks at ten-minute intervals) or when the check itself
        /// threw. It then closes the window ten seconds later.
        /// </summary>
        private void wrkr_Verify_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_checkFailedCount > 3 || e.Error != null)
            {
                ShowGlobalMessage("License check error", "Could not validate license...TorsaDex Desktop (Amazon Edition) will now close.");
                DCLogger.Logger.WriteMessage("License Check Error Message Displayed, application will close shortly.");

                //Message will be displayed for 10 seconds, then close...
                System.Timers.Timer timer_Close = new System.Timers.Timer();
                // Single-shot timer: 10,000 ms gives the user ten seconds to read the message
                // before Close.
                timer_Close.AutoReset = false;
                timer_Close.Interval = 10000;
                timer_Close.Elapsed += timer_Close_Elapsed;
                timer_Close.Start();
            }
        }

        /// <summary>
        /// Sends the delayed Close to the UI thread; does nothing if the application is already
        /// shutting down.
        /// </summary>
        private void timer_Close_Elapsed(Object sender, ElapsedEventArgs e)
        {
            if (Application.Current == null)
                return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
            {
                Close();
            }
                ));                       
        }

        //returns true if can access torsadex webservice
        private static bool ValidateServerComm()
        {
            bool result = false;
            try
            {
                Ping ping = new Ping();
                // The host name comes from the ServerCommHost app setting, with a 5,000 ms
                // timeout; any exception, such as a missing setting or name lookup failure, leaves
                // the result false.
                PingReply pingReply = ping.Send(System.Configuration.ConfigurationManager.AppSettings["ServerCommHost"], 5000);
                result = pingReply.Status == IPStatus.Success;
            }
            catch (System.Exception) { }
            return result;
        }

        //returns true if has network connectivity
        private static bool ValidateConnectivity()
        {
            bool result = false;
            try
            {
                Ping ping = new Ping();
                // Pings the ConnectivityHost app setting with a 10,000 ms timeout, to tell a
                // general network outage apart from licence host trouble.
                PingReply pingReply = ping.Send(System.Configuration.ConfigurationManager.AppSettings["ConnectivityHost"], 10000);
                result = pingReply.Status == IPStatus.Success;
            }
            catch (System.Exception) { }
            return result;
        }



        /// <summary>
        /// Asks the licence service whether this installation, identified by
        /// Utilities.MakeInstallationID, is valid, sending the current UTC ticks. Any exception
        /// counts as invalid, and the client is closed in every case.
        /// </summary>
        private static bool ValidateProduct()
        {
            bool result = false;

            SMPKASvc.SMPKASvcClient proxy = null;
            try
            {
                proxy = new SMPKASvc.SMPKASvcClient();
                string installationID = Utilities.MakeInstallationID();
                result = proxy.ValidateProduct(DateTime.UtcNow.Ticks, installationID);
            }
            catch (System.Exception) { }
            finally
            {
                if (proxy != null)
                    proxy.Close();
            }

            return result;
        }
        
        //Replaces the main content with the given control
        private void OpenMainCtrl(UIElement ctrl)
        {
            //clear the form's border, and assign new content...
            this.grid_OuterContent.Children.Clear();
            // Grid placement is set before the control is added, so it never appears outside the
            // content cells.
            PlaceInContent(ctrl);
            this.grid_OuterContent.Children.Add(ctrl);

            //enable content specific controls on top bar
            btn_Options.IsEnabled = true;

            // Forces a layout pass so the new screen is measured right away.
            this.UpdateLayout();
        }

        //the content grid's cells inside its margins
        private static void PlaceInContent(UIElement ctrl)
        {
            // Row 1 spanning three rows, column 1: the inner cells of the outer content grid.
            Grid.SetRow(ctrl, 1);
            Grid.SetRowSpan(ctrl, 3);
            Grid.SetColumn(ctrl, 1);
        }

        private void OpenProgressCtrl(string message = "Processing...")
        {
            // Progress spinner with a caption; the negative margin and fixed 110 width place the
            // circle within the content cells.
            ProgressCtrl ctrl = new ProgressCtrl()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                CircleMessage = message,
                FontSize = 12,
                Margin = new Thickness(-10, -15, 0, 0),
                Width = 110,
                Effect = new DropShadowEffect() { ShadowDepth = 1, BlurRadius = 1, Opacity = 3 }
            };

            OpenMainCtrl(ctrl);
        }

        private void OpenProductKeyCtrl(string username = "", string message = "")
        {
            ProductKeyCtrl keyCtrl = new ProductKeyCtrl();
            keyCtrl.HorizontalAlignment = HorizontalAlignment.Stretch;
            keyCtrl.VerticalAlignment = VerticalAlignment.Stretch;

            // Empty defaults give a blank form; a retry passes the saved username and a short
            // error text.
            keyCtrl.Username = username;
            keyCtrl.ErrorMessage = message;
            keyCtrl.OnUseProductKey += productKeyCtrl_OnUseProductKey;

            OpenMainCtrl(keyCtrl);
        }
        
        /// <summary>
        /// Opens the token login screen. If the current first child is a ResultsTabs, it is kept in
        /// the login control's Tag, because OpenMainCtrl clears the grid and cancelling should put
        /// those tabs back.
        /// </summary>
        private void OpenUpdateTokensCtrl()
        {
            LoginCtrl ctrlTokenLogin = new LoginCtrl() {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch
            };
            ctrlTokenLogin.OnCancel += tokenUpdateCtrl_OnCancel;
            ctrlTokenLogin.OnLogin += tokenUpdateCtrl_OnLogin;

            if (this.grid_OuterContent.Children.Count > 0)
            {
                if (this.grid_OuterContent.Children[0].GetType().Equals(typeof(ResultsTabs)))
                    ctrlTokenLogin.Tag = this.grid_OuterContent.Children[0];
                else
                    ctrlTokenLogin.Tag = null;
            }

            OpenMainCtrl(ctrlTokenLogin);
        }

        /// <summary>
        /// Shows a progress screen while the update runs. UpdateTokens makes its service calls on
        /// the UI thread, then either reopens the login on failure or opens the result builder
        /// without a fresh token check.
        /// </summary>
        void tokenUpdateCtrl_OnLogin(object sender, EventArgs e)
        {
            LoginCtrl ctrl = (LoginCtrl)sender;
            string uname = ctrl.Username;
            string pwd = ctrl.Password;

            OpenProgressCtrl("Updating...");
             
            // UpdateTokens already opens the next screen itself on some paths (login again on bad
            // credentials, result builder on success), so this call may replace that screen again.
            if (!UpdateTokens(uname, pwd)){
                OpenUpdateTokensCtrl();
            } else {
                OpenResultsBuilderCtrls(false); //false to skip verification
            }
            ctrl = null;
        }

        /// <summary>
        /// Restarts the reminder animation, whose completion restarts the flash, so the pending
        /// update is still shown.
        /// </summary>
        void tokenUpdateCtrl_OnCancel(object sender, EventArgs e)
        {
            //make sure alert goes off again in a bit...
            sb_TokenUpdateReminder.Begin();

            // Restores the saved ResultsTabs when the login was opened over them; otherwise a new
            // result builder is opened.
            if (((LoginCtrl)sender).Tag != null)
            {
                if (((LoginCtrl)sender).Tag.GetType().Equals(typeof(ResultsTabs)))
                {
                    this.grid_OuterContent.Children.Clear();
                    this.grid_OuterContent.Children.Add((ResultsTabs)((LoginCtrl)sender).Tag);
                    this.grid_OuterContent.Effect = null;
                    return;
                }                
            }

            OpenResultsBuilderCtrls(false); //false to skip verification
        }

        /// <summary>
        /// Reads the key form's fields and sends them to the activation worker as an object array
        /// in the order key, installation ID, username, password, which wr_UseKey_DoWork reads by
        /// position.
        /// </summary>
        void productKeyCtrl_OnUseProductKey(object sender, EventArgs e)
        {
            ProductKeyCtrl ctrl = (ProductKeyCtrl)sender;

            OpenProgressCtrl("Validating...");
            
            productKeyUsername = ctrl.Username; //save off username in case we need to reopen the window on failure...

            BackgroundWorker wrkr = new BackgroundWorker();
            wrkr.RunWorkerCompleted += wrkr_UseKey_RunWorkerCompleted;
            wrkr.DoWork += wrkr_UseKey_DoWork;
            wrkr.RunWorkerAsync(new Object[]{ 
                 ctrl.Productkey,
                 ctrl.InstallationID,
                 ctrl.Username,
                 ctrl.Password
            });
            
            this.UpdateLayout();
        }

        /// <summary>
        /// Unpacks the four arguments and calls the activation service; the service's string reply
        /// becomes the result, and exceptions reach the completed handler as e.Error.
        /// </summary>
        void wrkr_UseKey_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] args = (Object[])e.Argument;
            string productKey = args[0].ToString();
            string installationID = args[1].ToString();
            string username = args[2].ToString();
            string password = args[3].ToString();

            SMPKASvc.SMPKASvcClient proxy = new SMPKASvc.SMPKASvcClient();
            e.Result = proxy.ActivateProductKey(username, password, productKey, installationID);
        }

        void wrkr_UseKey_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //if an exception was throw by the web service, or no response was received by the server...
            if (e.Error != null || e.Result == null || e.Result.ToString().Length == 0)
            {
                string errorMessage = (e.Error != null) ? e.Error.Message : "Response from server could not be read.";
                // Long errors are cut to 50 characters plus "...". For example, a 70-character
                // message shows its first 50 characters and the ellipsis. The username is cleared
                // on this path.
                OpenProductKeyCtrl(String.Empty, (errorMessage.Length > 50 ? errorMessage.Substring(0, 50) + "..." : errorMessage));
                if (e.Error != null)
                    DCLogger.Logger.WriteMessage(e.Error);
                return;
            }


            string response = e.Result.ToString();
            // Only the exact reply "ACTIVATED" counts as success; any other reply is shown as the
            // error on a reopened key form, which keeps the saved username.
            if (response.Equals("ACTIVATED")){
                //user activated! additional initialization has been performed on the server...

                DCLogger.Logger.WriteMessage("Product activated.");

                //get processing controls...
                OpenResultsBuilderCtrls(true);

                //set up periodic internet/module authentication checks...
                BeginPeriodicVerification();
            } else {
                DCLogger.Logger.WriteMessage(string.Format("Product activation failed: {0}", e.Result.ToString()));

                //produce error message and reopen product key control...
                OpenProductKeyCtrl(productKeyUsername, e.Result.ToString());
            }
        }

        #endregion
        
        //Opens a new webbrowser page to allow the user to choose a section of Amazon to scrape, then will load the appropriate TorsaDex Desktop controls
        private void OpenResultsBuilderCtrls(bool verifyTokens)
        {
            if (verifyTokens){
                if (!GetTokens()){
                    DCLogger.Logger.WriteMessage(string.Format("GetTokens has returned false!"));
                    return;
                }
            } else {
                //load selected proxies for resultBuilder
                OptionsInfo info = OptionsCtrl.OptionsFromJson(Properties.Settings.Default.OptionsInfo);

                //verify output directory exists, create it if it doesn't...
                if (!System.IO.Directory.Exists(info.OutputDirectoryPath))
                {
                    // When the saved output folder doesn't exist, a "data" folder next to the
                    // entry assembly is used and created if needed; this fallback isn't written
                    // back to the settings.
                    info.OutputDirectoryPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "data");
                    if (!System.IO.Directory.Exists(info.OutputDirectoryPath))
                    {
                        System.IO.Directory.CreateDirectory(info.OutputDirectoryPath);
                    }
                }

                //create browser tabs window...
                ScraperResultBuilder resultBuilder = new ScraperResultBuilder()
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Margin = new Thickness(0, 0, 0, 0)
                };
                    
                resultBuilder.OnReadyForResultInfo += resultBuilder_OnReadyForResultInfo;
                resultBuilder.OutputDirectoryPath = info.OutputDirectoryPath;
                // The builder starts at the default start address, using the saved proxy, thread
                // and call-interval options and the product tokens.
                resultBuilder.Initialize(_defaultStartURL, info.Proxies, info.UseProxies, info.MaxThreads, info.CallInterval, TokensProducts);                

                OpenMainCtrl(resultBuilder);
            }
        }

        /// <summary>
        /// Called by a result builder when a page has loaded. A missing address or empty HTML
        /// yields an empty ResultInfo; otherwise the page is parsed. The result goes to the
        /// builder's selector, and the tab title is updated if tabs are the first child of the
        /// grid.
        /// </summary>
        void resultBuilder_OnReadyForResultInfo(object sender, WebSource e)
        {
            ResultInfo result = (e.Address == null || e.HtmlSource == null || e.HtmlSource.Length == 0) ? new ResultInfo() : GetResultInfo(e.Address, e.HtmlSource);
            
            ScraperResultBuilder ctrl = (ScraperResultBuilder)sender;
            ctrl.LoadResultSelector(result);
            
            if (this.grid_OuterContent.Children.Count > 0)
            {
                //while the tabs window is shown, change the title as soon as possible...
                if (this.grid_OuterContent.Children[0].GetType().Equals(typeof(ResultsTabs)))
                {
                    ResultsTabs tabs = this.grid_OuterContent.Children[0] as ResultsTabs;
                    if (tabs != null)
                    {
                        tabs.ChangeTabTitle(ctrl, result);
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the builder's event before clearing the grid, so a removed builder no longer
        /// calls back into this window.
        /// </summary>
        private void CloseResultsBuilderCtrls()
        {
            if (this.grid_OuterContent.Children.Count > 0)
            {
                if (this.grid_OuterContent.Children[0].GetType().Equals(typeof(ScraperResultBuilder)))
                {
                    ScraperResultBuilder ctrl = (ScraperResultBuilder)this.grid_OuterContent.Children[0];
                    ctrl.OnReadyForResultInfo -= resultBuilder_OnReadyForResultInfo;
                }
            }
            this.grid_OuterContent.Children.Clear();
        }

        /// <summary>
        /// Parses a page with the category tokens into a ResultInfo. An invalid absolute address,
        /// or empty HTML, returns an empty info. Missing tokens trigger GetTokens, which can also
        /// switch the main content.
        /// </summary>
        private ResultInfo GetResultInfo(string address, string html)
        {
            ResultInfo info = new ResultInfo();

            Uri uri;
            if (String.IsNullOrEmpty(address) || !Uri.TryCreate(address, UriKind.Absolute, out uri) || String.IsNullOrEmpty(html))
            {
                DCLogger.Logger.WriteMessage(string.Format("GetResultInfo: address and/or html was null or empty"));
                return info;
            }
            
            info.Address = uri;

            if (string.IsNullOrEmpty(TokensCategories) || string.IsNullOrEmpty(TokensProducts))
            {
                //Could not load tokens from disk, or two sets are not available... Update again!
                if (!GetTokens())
                {
                    System.Windows.MessageBox.Show("TorsaDex Data Extraction Tokens could not be found...these are required...\r\nIf the issue persists, please contact support@torsadex.com with your user account name/email for further assistance.", "[363] TorsaDex Cannot Extract Data...", MessageBoxButton.OK, MessageBoxImage.Information);
                    DCLogger.Logger.WriteMessage(string.Format("GetResultInfo: tokens were null or empty"));
                    return info;
                }
            }            

            info.Tokens_Products = TokensProducts;

            DCParser.Parser parser = new DCParser.Parser();
            // When sub-categories are found, the first one's title becomes the result title. A
            // single sub-category with no Url takes the page address, so the selection still
            // points at a page.
            if (parser.GetResult(TokensCategories, html, ref info))
            {
                //check result title for sub category listing...
                if (info.SubCategories.Count > 0)
                {
                    info.Title = info.SubCategories[0].Title;
                    if (info.SubCategories.Count == 1 && info.SubCategories[0].Url.Length == 0)
                    {
                        info.SubCategories[0].Url = address;
                    }
                }
            }
            return info;
        }

        


        #region token update functions

        /// <summary>
        /// Asks the token service whether newer tokens exist than Timestamp_LastTokenUpdate. If
        /// they do, it starts the reminder animation. Otherwise, or on any error, it schedules
        /// another check thirty minutes later. It skips the query while the update notice is
        /// already showing.
        /// </summary>
        private void CheckForTokenUpdates()
        {
            if (border_TokenUpdateAvailable.Visibility == Visibility.Visible)
                return;

            try
            {
                TokenSvc.DCParserTokensClient proxy = new TokenSvc.DCParserTokensClient();
                proxy.Open();
                bool tokenUpdateAvailable = proxy.TokenUpdateAvailable(Timestamp_LastTokenUpdate, new string[]{_identifier_TokensCategories, _identifier_TokensProducts});
                proxy.Close();
                if (tokenUpdateAvailable)
                {
                    sb_TokenUpdateReminder.Begin();
                }
                else
                {
                    //again in 30mins...
                    StartTokenUpdateCheckInterval();
                }
            }
            catch (System.Exception ex)
            {
                DCLogger.Logger.WriteMessage(ex);
                StartTokenUpdateCheckInterval();
            }   
        }

        /// <summary>
        /// Checks for a token update and opens the next screen: the token login when an update
        /// exists or the query fails, otherwise the result builder. It also schedules the
        /// thirty-minute check. It returns false only when the service call threw, even though the
        /// login screen is still opened in that case.
        /// </summary>
        private bool GetTokens()
        {
            TokenSvc.DCParserTokensClient proxy = null;
            try
            {
                proxy = new TokenSvc.DCParserTokensClient();
                proxy.Open();
                bool tokenUpdateAvailable = proxy.TokenUpdateAvailable(Timestamp_LastTokenUpdate, new string[] { _identifier_TokensCategories, _identifier_TokensProducts });
                proxy.Close();

                if (tokenUpdateAvailable)
                {
                    OpenUpdateTokensCtrl();
                }
                else
                {
                    //again in 30mins...
                    StartTokenUpdateCheckInterval();
                    // Passing false here avoids calling back into GetTokens.
                    OpenResultsBuilderCtrls(false);
                }
            }
            catch (System.Exception ex)
            {
                DCLogger.Logger.WriteMessage(ex);
                OpenUpdateTokensCtrl();
                return false;
            }

            return true;
        }
        

        /// <summary>
        /// Each call creates a new single-shot timer; the chain continues only because each check
        /// schedules the next one.
        /// </summary>
        private void StartTokenUpdateCheckInterval()
        {
            System.Timers.Timer timer_TokenUpdateCheck = new System.Timers.Timer();
            timer_TokenUpdateCheck.AutoReset = false;
            timer_TokenUpdateCheck.Interval = _tokenUpdateCheckInterval;
            timer_TokenUpdateCheck.Elapsed += timer_TokenUpdateCheck_Elapsed;
            timer_TokenUpdateCheck.Start();
        }

        /// <summary>
        /// Sends the token check to the UI thread, since it starts storyboards; does nothing during
        /// shutdown.
        /// </summary>
        private void timer_TokenUpdateCheck_Elapsed(Object sender, ElapsedEventArgs e)
        {
            if (Application.Current == null)
                return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
            {
                CheckForTokenUpdates();
            }
                ));  
        }

        /// <summary>
        /// Clicking the update notice stops the endless flash, hides the notice and opens the token
        /// login.
        /// </summary>
        private void border_TokenUpdateAvailable_MouseDown(object sender, MouseButtonEventArgs e)
        {
            sb_TokenUpdateFlash.Stop();
            sb_HideTokenUpdateNotification.Begin();
            OpenUpdateTokensCtrl();
        }

        /// <summary>
        /// Logs in to the token service to get a session key, then downloads both token sets. It
        /// succeeds only when both are non-empty and neither is the empty
        /// "&lt;Tokens&gt;&lt;/Tokens&gt;" document. On success it stores them in memory and
        /// encrypted in settings, and records the download time.
        /// </summary>
        private bool UpdateTokens(string uname, string pwd)
        {
            bool result = false;
            
            TokenSvc.DCParserTokensClient proxy = null;
            
            string tokensForCategories = string.Empty;
            string tokensForProducts = string.Empty;
            try {
                proxy = new TokenSvc.DCParserTokensClient();
                _TokenSvcInfo.SessionKey = proxy.AuthorizeTokenClient(uname, pwd, _TokenSvcInfo.ClientSecret);

                // The session key string also carries the error text: an empty key, or one
                // containing "Invalid Credentials" or "Not Subscribed", stops the update. That
                // early return skips the thirty-minute reschedule below.
                if (_TokenSvcInfo.SessionKey.Length == 0 || _TokenSvcInfo.SessionKey.Contains("Invalid Credentials") || _TokenSvcInfo.SessionKey.Contains("Not Subscribed"))
                {
                    if (_TokenSvcInfo.SessionKey.Contains("Not Subscribed"))
                    {
                        ShowGlobalMessage("Token Update Cancelled - Not Subscribed.", "The token update service requires an active subscription.\r\n\r\nVisit TorsaDex.com to subscribe to this valuable service. The TorsaDex Token Update Service ensures your scrapers stay reliable and accurate no matter how many times their target source changes!");
                    } else {
                        ShowGlobalMessage("Token Update Cancelled - Invalid Credentials.", "Could not access token update service with those credentials...");
                    }

                    OpenUpdateTokensCtrl();
                    return false;                    
                }

                tokensForCategories = proxy.GetTokens(uname, _TokenSvcInfo.SessionKey, _identifier_TokensCategories);
                tokensForProducts = proxy.GetTokens(uname, _TokenSvcInfo.SessionKey, _identifier_TokensProducts);

                result = tokensForCategories.Length > 0 && tokensForProducts.Length > 0 && !tokensForCategories.Equals("<Tokens></Tokens>") && !tokensForProducts.Equals("<Tokens></Tokens>");
            }
            catch (System.Exception ex)
            {
                DCLogger.Logger.WriteMessage(ex);
            }
            finally
            {
                if(proxy != null)
                {
                    // A faulted channel can't be closed cleanly, so it is aborted instead.
                    if (proxy.State == CommunicationState.Faulted) { proxy.Abort(); } else { proxy.Close(); }
                }
            }

            if (result)
            {                
                TokensCategories = tokensForCategories;
                TokensProducts = tokensForProducts;
                    
                Properties.Settings.Default.Tokens_Categories = Utilities.Encrypt(tokensForCategories, _phrase);
                Properties.Settings.Default.Tokens_Products = Utilities.Encrypt(tokensForProducts, _phrase);
                // The same UTC tick count goes to both the setting and the static field, so later
                // availability checks compare against this download.
                Properties.Settings.Default.Timestamp_LastTokenUpdate = Timestamp_LastTokenUpdate = DateTime.UtcNow.Ticks;

                Properties.Settings.Default.Save();                               
                ShowGlobalMessage("Token Update Successful.", "TorsaDex Tokens were updated successfully.\r\n\r\nHappy Scraping!");                

                //no verification required...
                OpenResultsBuilderCtrls(false);
            }
            else
            {
                ShowGlobalMessage("Token Update Cancelled.", "TorsaDex Tokens could not be updated.\r\nIf the issue persists, contact support@torsadex.com for assistance.");
            }
            
            //check for token updates again in 30mins...
            StartTokenUpdateCheckInterval();

            return result;
        }

        #endregion

        #region misc. functions

        string GetSource()
        {
            string source = string.Empty;

            return source;
        }

        /// <summary>
        /// Fills in the overlay text before starting the show animation; its Completed handler then
        /// blurs the content behind.
        /// </summary>
        void ShowGlobalMessage(string title, string message)
        {
            this.txt_MessageTitle.Text = title;
            this.txt_Message.Text = message;
            this.sb_ShowGlobalMessage.Begin();
        }
        
        #endregion

        #region custom event listeners

        private void tabs_Browsers_OnTabAdded(object sender, EventArgs e)
        {
        }

        private void tabs_Browsers_OnLoadStarted(object sender, EventArgs e)
        {
        }

        private void tabs_Browsers_OnLoadStopped(object sender, EventArgs e)
        {
        }


        #endregion

        #region minimize, maximize, close buttons


        private void btn_WindowMinimize_Click(object sender, RoutedEventArgs e)
        {
            // These caption buttons drive the window state directly.
            WindowState = WindowState.Minimized;
        }

        private void btn_WindowMaximize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
        } 

        private void btn_WindowClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion

        #region titlebar drag, and double click functions

        /// <summary>
        /// A double click toggles maximize. A single press on a maximized window first restores it
        /// and moves it to Top = 2, then DragMove lets the window follow the mouse.
        /// </summary>
        private void border_TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                //double click... maximize or restore
                WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
                return;
            }

            if (WindowState == WindowState.Maximized)
            {
                WindowState = WindowState.Normal;
                this.Top = 2;
            }

            DragMove();
        }

        #endregion
        
        /// <summary>
        /// Starts the hide animation; its Completed handler clears the blur and the message text.
        /// </summary>
        private void btn_MessageOK_Click(object sender, RoutedEventArgs e)
        {
            sb_HideGlobalMessage.Begin();
        }
                
        /// <summary>
        /// Lays the options panel over the current screen as the last child of the grid instead of
        /// replacing it. It does nothing if that panel is already on top. Options stays disabled
        /// until the panel is closed.
        /// </summary>
        private void btn_Options_Click(object sender, RoutedEventArgs e)
        {
            //if options control is already open, return...
            if (this.grid_OuterContent.Children.Count > 0 && this.grid_OuterContent.Children[this.grid_OuterContent.Children.Count - 1].GetType().Equals(typeof(OptionsCtrl)))
            {
                return;
            }

            btn_Options.IsEnabled = false;

            OptionsCtrl ctrl = null;
            if(ctrlOptions != null)
            {
                ctrl = ctrlOptions;
            } else {

                ctrl = new OptionsCtrl()
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch
                };
                ctrl.OnCloseClicked += optionsCtrl_OnCloseClicked;
            }

            OptionsInfo info = null;
            try {
                // A saved value of two characters or fewer, such as "{}" or "", gives default
                // options; a parse error is logged and also falls back to defaults.
                info = (Properties.Settings.Default.OptionsInfo.Length > 2) ? OptionsCtrl.OptionsFromJson(Properties.Settings.Default.OptionsInfo) : new OptionsInfo();
            } catch (Exception ex) {
                DCLogger.Logger.WriteMessage(ex);
            }

            ctrl.LoadOptionsInfo((info == null) ? new OptionsInfo() : info);

            //add to outerContent grid - 
            PlaceInContent(ctrl);
            this.grid_OuterContent.Children.Add(ctrl);
        }

        /// <summary>
        /// Saves the options and applies them to an open result builder. It also sets the
        /// process-wide default web proxy, caches the panel and removes it from the top of the
        /// grid. Options is re-enabled even if applying them throws.
        /// </summary>
        void optionsCtrl_OnCloseClicked(object sender, EventArgs e)
        {
            OptionsCtrl ctrl = null; 

            if (grid_OuterContent.Children[grid_OuterContent.Children.Count - 1].GetType().Equals(typeof(OptionsCtrl)))
            {
                try {
                    ctrl = (OptionsCtrl)grid_OuterContent.Children[grid_OuterContent.Children.Count - 1];
                    ctrl.SaveOptionsInfo();

                    //get the saved options and apply them to the open result builder...
                    OptionsInfo info = ctrl.GetOptionsInfo();                    
                    
                    if (grid_OuterContent.Children.Count > 0 && grid_OuterContent.Children[0].GetType().Equals(typeof(ScraperResultBuilder)))
                    {
                        ScraperResultBuilder resultBuilder = (ScraperResultBuilder)grid_OuterContent.Children[0];
                        resultBuilder.OutputDirectoryPath = info.OutputDirectoryPath;
                        // Re-initializes the open builder at its own default address with the new
                        // proxy, thread and interval settings.
                        resultBuilder.Initialize(resultBuilder.DefaultURL, info.Proxies, info.UseProxies, info.MaxThreads, info.CallInterval, TokensProducts);
                    }

                    //set WebRequest default Web Proxy
                    if (info.UseProxies && info.Proxies.Count > 0){
                        // The first proxy "host:port" sets the default proxy: "host:8080" gives
                        // port 8080, while "host" or "host:abc" falls back to port 80. With
                        // proxies turned off, the default proxy is cleared.
                        string[] split = info.Proxies[0].Split(":".ToCharArray());
                        int port = 0;
                        WebRequest.DefaultWebProxy = new WebProxy(split[0], (split.Length > 1 && Int32.TryParse(split[1], out port)) ? port : 80);
                    } else {
                        WebRequest.DefaultWebProxy = null;
                    }                    
                } catch (Exception ex) {
                     DCLogger.Logger.WriteMessage(ex);
                }
                finally
                {
                    btn_Options.IsEnabled = true;
                }                
                ctrlOptions = ctrl;
                this.grid_OuterContent.Children.RemoveAt(grid_OuterContent.Children.Count - 1);
            }
        }

        
        private void LoadContentCtrlByOptions(OptionsInfo info)
        {

        }
        
        /// <summary>
        /// A maximized window gets 4 units of outer padding and a normal one none, so the frame
        /// stays fully visible in both states.
        /// </summary>
        private void windowMain_StateChanged(object sender, EventArgs e)
        {
            // Adjust padding for maximized state  
            if (windowMain.WindowState == WindowState.Maximized)
            {
                border_Outermost.Padding = new Thickness(4);
                            }
            else // Adjust padding for normal state  
            {
                border_Outermost.Padding = new Thickness(0);
            }
            this.UpdateLayout();
        }

        /// <summary>
        /// Clicking the logo sends an open result builder back to the default start address; it
        /// does nothing when the first child of the grid is anything else.
        /// </summary>
        private void border_LogoStack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //navigates to the default website only if the result builder is open...
            ScraperResultBuilder resultBuilder = (this.grid_OuterContent.Children.Count) > 0 ? this.grid_OuterContent.Children[0] as ScraperResultBuilder : null;
            if (resultBuilder == null)
                return;

            resultBuilder.SetCurrentAddress(_defaultStartURL);            
        }
                
    }
    #endregion
        
}
