/*
 * Keeps the scraper's settings and a proxy list picker. LoadOptionsInfo copies an OptionsInfo into
 * the text boxes and checkbox. GetOptionsInfo reads them back with fallbacks and drops proxy lines
 * whose host part is not an IP address, and SaveOptionsInfo stores that result as JSON in the
 * application settings. RefreshProxyList calls the proxy web service, groups the returned records
 * by their third field, and fills one box with ca/us/mx proxies and another with the rest, each
 * de-duplicated by IP. The refresh button starts a one-second timer that advances a progress bar
 * on the UI thread and re-enables the button once the bar is full.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;

using DCLogger;
using Newtonsoft.Json;

using AmazonDesktopScraper.ProxyProviderSvc;

namespace AmazonDesktopScraper
{
    /// <summary>
    /// Interaction logic for OptionsCtrl.xaml
    /// </summary>
    public partial class OptionsCtrl : UserControl
    {
        public event EventHandler OnCloseClicked;
        List<ProxyInfo> CurrentProxies = new List<ProxyInfo>();
        /// <summary>
        /// UTC time of the last refresh that produced at least one usable proxy; it is set only in
        /// RefreshProxyList.
        /// </summary>
        DateTime _refreshedStamp = DateTime.UtcNow.AddHours(-2);

        public OptionsCtrl()
        {
            InitializeComponent();
            // Thirty one-second ticks fill the bar, so the refresh button stays disabled for
            // roughly 30 seconds after a click.
            progress_ProxyRefresh.Maximum = 30;
            timer_proxyRefresh = new System.Timers.Timer(1000);
            timer_proxyRefresh.AutoReset = true;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the handler
            // marshals its work to the dispatcher instead of touching controls directly.
            timer_proxyRefresh.Elapsed += new System.Timers.ElapsedEventHandler(timer_proxyRefresh_Elapsed);
        }

        #region static JSON Methods
        public static OptionsInfo OptionsFromJson(string json)
        {
            return JsonConvert.DeserializeObject<OptionsInfo>(json);
        }

        public static string OptionsToJSON(OptionsInfo info)
        {
            return JsonConvert.SerializeObject(info);
        }
        #endregion

        public void LoadOptionsInfo(OptionsInfo info)
        {
            txt_MaxAtOnce.Text = info.MaxThreads.ToString();
            txt_CallInterval.Text = info.CallInterval.ToString();
            chk_UseProxies.IsChecked = info.UseProxies;
            txt_Proxies.Text = info.Proxies.Count > 0 ? string.Join(Environment.NewLine, info.Proxies.ToArray()) : "127.0.0.1";
            txt_OutputPath.Text = info.OutputDirectoryPath.Length > 0 ? info.OutputDirectoryPath : "data";
        }

        /// <summary>
        /// Any failure while reading the controls, serializing or saving is logged and swallowed,
        /// so callers get no signal that the settings were not written.
        /// </summary>
        public void SaveOptionsInfo()
        {
            try
            {
                var info = GetOptionsInfo();
                string json = OptionsToJSON(info);

                Properties.Settings.Default.OptionsInfo = json;
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                Logger.WriteMessage(ex);
            }
        }

        public OptionsInfo GetOptionsInfo()
        {
            var info = new OptionsInfo();

            int number = 0;
            // Text that is not an integer falls back to 5 and 1; any integer that does parse,
            // including zero or a negative, is kept as is.
            info.CallInterval = int.TryParse(txt_CallInterval.Text.Trim(), out number) ? number : 5;
            info.MaxThreads = int.TryParse(txt_MaxAtOnce.Text.Trim(), out number) ? number : 1;
            info.OutputDirectoryPath = txt_OutputPath.Text;

            // An indeterminate (null) checkbox counts as unchecked.
            info.UseProxies = chk_UseProxies.IsChecked.HasValue && chk_UseProxies.IsChecked.Value;
            // Splitting on each newline character with empty entries removed handles both \r\n and
            // \n line endings without producing blank entries.
            var tempProxies = new List<string>(txt_Proxies.Text.Trim().Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries));

            if (tempProxies.Count == 0) { info.Proxies = new List<string>(new[] { "127.0.0.1" }); }
            else
            {
                char[] delimiter = ":".ToCharArray();
                string thisIPStr = string.Empty;
                info.Proxies = new List<string>(tempProxies.Count);

                IPAddress ip;
                for (int ix = 0; ix < tempProxies.Count; ix++)
                {
                    thisIPStr = tempProxies[ix].Split(delimiter)[0];
                    if (IPAddress.TryParse(thisIPStr, out ip)) { info.Proxies.Add(tempProxies[ix]); }
                }
            }
            return info;
        }

        /// <summary>
        /// Makes a synchronous service call on the calling thread with the control disabled; any
        /// error is shown in a message box and the control is re-enabled afterwards.
        /// </summary>
        public void RefreshProxyList()
        {
            this.IsEnabled = false;
            SMProxyProviderSvcClient client = null;

            try
            {
                client = new SMProxyProviderSvcClient();
                client.Open();

                string responseData = client.GetProxiesByNorthAmerica().Trim();
                // The reply is read as ';'-separated records of "address|latency|code" fields; the
                // trailing ';' is removed so an empty reply skips the parsing entirely.
                var records = responseData.TrimEnd(";".ToCharArray());

                if (records.Length > 0)
                {
                    Dictionary<string, List<ProxyInfo>> addresses = new Dictionary<string, List<ProxyInfo>>();
                    string[] thisRecord = records.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries), thisRecordParts = null;

                    for (int ix = 0; ix < thisRecord.Length; ix++)
                    {
                        // A record with fewer than three '|' parts throws here, which ends the
                        // refresh in the catch block before either box is rewritten.
                        thisRecordParts = thisRecord[ix].Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        if (!addresses.ContainsKey(thisRecordParts[2])) { addresses.Add(thisRecordParts[2], new List<ProxyInfo>()); }

                        // Only the latency text is copied, so LatencyMS keeps its default of 0.
                        addresses[thisRecordParts[2]].Add(new ProxyInfo()
                        {
                            Address = thisRecordParts[0],
                            LatencyStr = thisRecordParts[1]
                        });

                    }

                    // The same groups are split two ways: the ca/us/mx groups, and every other
                    // group.
                    List<ProxyInfo> northAmericaAddresses = FilterByHost(addresses, true, "ca", "us", "mx");
                    List<ProxyInfo> globalAddresses = FilterByHost(addresses, false, "ca", "us", "mx");

                    if (northAmericaAddresses.Count > 0 || globalAddresses.Count > 0)
                    { _refreshedStamp = DateTime.UtcNow; }

                    // Both boxes are rewritten only when the reply had records; an empty reply
                    // leaves the previous lists in place.
                    txt_Proxies_NorthAmerica.Text = string.Empty;
                    for (int ix = 0; ix < northAmericaAddresses.Count; ix++)
                    { txt_Proxies_NorthAmerica.AppendText(string.Format("{0}{1}", northAmericaAddresses[ix].Address, Environment.NewLine)); }

                    txt_Proxies_Others.Text = string.Empty;
                    for (int ix = 0; ix < globalAddresses.Count; ix++)
                    { txt_Proxies_Others.AppendText(string.Format("{0}{1}", globalAddresses[ix].Address, Environment.NewLine)); }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ex.GetType().Name, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                // A faulted WCF channel cannot be closed gracefully, so it is aborted; otherwise
                // Close ends the session normally.
                if (client != null) { if (client.State == System.ServiceModel.CommunicationState.Faulted) { client.Abort(); } else { client.Close(); } }
            }
            this.IsEnabled = true;
        }

        private List<ProxyInfo> FilterByHost(Dictionary<string, List<ProxyInfo>> proxyPairs, bool includeFilters, params string[] filters)
        {
            var returnIPs = new Dictionary<string, ProxyInfo>();

            if (filters != null && filters.Length > 0)
            {
                if (includeFilters)
                {
                    for (int ix = 0; ix < filters.Length; ix++)
                    {
                        if (!proxyPairs.ContainsKey(filters[ix])) { continue; }
                        GatherFiltered(proxyPairs[filters[ix]], ref returnIPs);
                    }
                    
                }
                else
                {
                    var filterPairs = new Dictionary<string, bool>(filters.Length);
                    for (int ix = 0; ix < filters.Length; ix++) { filterPairs.Add(filters[ix], true); }

                    foreach (var pair in proxyPairs)
                    {
                        if (filterPairs.ContainsKey(pair.Key)) { continue; }
                        GatherFiltered(pair.Value, ref returnIPs);
                    }
                }
            }
            else
            {
                foreach (var pair in proxyPairs)
                {
                    GatherFiltered(pair.Value, ref returnIPs);
                }
            }

            // An empty result returns a fresh empty list instead of copying.
            if (returnIPs.Count == 0) { return new List<ProxyInfo>(0); }
            
            var retAddr = new ProxyInfo[returnIPs.Count];
            returnIPs.Values.CopyTo(retAddr, 0);
            return new List<ProxyInfo>(retAddr);
        }

        /// <summary>
        /// Adds each proxy whose host part parses as an IP address, keyed by that host, and skips
        /// any host already present.
        /// </summary>
        private void GatherFiltered(List<ProxyInfo> proxies, ref Dictionary<string, ProxyInfo> filtered)
        {
            IPAddress ip;
            char[] delimiter = ":".ToCharArray();
            string thisIPStr = string.Empty;

            for (int ix = 0; ix < proxies.Count; ix++)
            {
                thisIPStr = proxies[ix].Address.Split(delimiter)[0];
                if (IPAddress.TryParse(thisIPStr, out ip) && !filtered.ContainsKey(thisIPStr)) { filtered.Add(thisIPStr, proxies[ix]); }
            }
        }

        private void btn_RefreshProxies_Click(object sender, RoutedEventArgs e)
        {
            timer_proxyRefresh.Stop();
            btn_RefreshProxies.IsEnabled = false;
            progress_ProxyRefresh.Value = 0;
            progress_ProxyRefresh.Visibility = Visibility.Visible;

            // The timer starts before the blocking refresh, so ticks queued during the call run on
            // the dispatcher once RefreshProxyList returns.
            timer_proxyRefresh.Start();
            RefreshProxyList();
            this.UpdateLayout();
        }

        System.Timers.Timer timer_proxyRefresh = null;

        void timer_proxyRefresh_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Ticks are ignored when there is no running Application whose dispatcher could
            // receive them.
            if(Application.Current == null) { return; }
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => UpdateProxyRefreshProgress()));
        }

        void UpdateProxyRefreshProgress()
        {
            // Equality with Maximum ends the cycle: after 30 increments, the next tick stops the
            // timer, hides and resets the bar, and re-enables the button.
            if (progress_ProxyRefresh.Value == progress_ProxyRefresh.Maximum)
            {
                timer_proxyRefresh.Stop();
                btn_RefreshProxies.IsEnabled = true;
                progress_ProxyRefresh.Value = 0;
                progress_ProxyRefresh.Visibility = Visibility.Collapsed;
                return;
            }

            progress_ProxyRefresh.Value += 1;
        }

        private void btn_CloseOptions_Click(object sender, RoutedEventArgs e)
        {
            // The control only raises the event; the host decides what closing does.
            if (OnCloseClicked != null) { OnCloseClicked(this, EventArgs.Empty); }
        }

        private void btn_BrowseForOutputDirectory_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.ShowNewFolderButton = true;
            dlg.Description = "Choose the folder where the data will be written to a file...";
            dlg.SelectedPath = "data";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) { txt_OutputPath.Text = dlg.SelectedPath; }
        }
    }

    /// <summary>
    /// One proxy from the service reply: Address keeps any ":port" suffix, and LatencyStr holds the
    /// raw latency text.
    /// </summary>
    [Serializable]
    public class ProxyInfo
    {
        public string Address { get; set; }
        public int LatencyMS { get; set; }
        public string LatencyStr { get; set; }

        public ProxyInfo()
        {
            LatencyStr = string.Empty;
            Address = string.Empty;
            LatencyMS = 0;
        }
    }

    /// <summary>
    /// Settings round-tripped through JSON; Json.NET runs this constructor first, so any property
    /// missing from the stored JSON keeps these defaults.
    /// </summary>
    [Serializable]
    public class OptionsInfo
    {
        public int MaxThreads { get; set; }
        public int CallInterval {get;set;}
        public string OutputDirectoryPath { get; set; }
        public bool UseProxies { get; set; }
        public List<string> Proxies { get; set; }

        public OptionsInfo()
        {
            UseProxies = false;
            MaxThreads = 1;
            CallInterval = 5;
            Proxies = new List<string>(0);
            OutputDirectoryPath = "data";
        }
    }
}
