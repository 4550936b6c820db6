/*
 * Code-behind of a control with a browser, a title, a list of section checkboxes and a status box.
 * Initialize makes a SectionScraper from the settings and navigates only on its first call. Each
 * finished page load raises OnReadyForResultInfo with the address and HTML, and LoadResultSelector
 * lists a ResultInfo's sections as checkboxes. Scrape runs the checked ones on a worker task, with
 * progress posted back to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace DesktopScraperCtrls
{
    /// <summary>
    /// The page in which the user browses the store and picks the sections to scrape.
    /// </summary>
    public partial class ScraperResultBuilder : UserControl
    {
        public event EventHandler<WebSource> OnReadyForResultInfo;

        public string OutputDirectoryPath { get; set; }

        /// <summary>
        /// The URL it was first initialized with.
        /// </summary>
        public string DefaultURL { get; private set; }

        /// <summary>
        /// Set by Initialize and replaced by each later call; a scrape uses the one present when
        /// the button is clicked.
        /// </summary>
        private SectionScraper _scraper;
        private ResultInfo _result = new ResultInfo();

        public ScraperResultBuilder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Goes to url when first called; a later call takes the new settings and stays on the page.
        /// </summary>
        public void Initialize(string url, List<string> proxies, bool useProxies, int maxThreads, int callInterval, string tokensProducts)
        {
            _scraper = new SectionScraper(proxies, useProxies, maxThreads, callInterval, tokensProducts);
            if (DefaultURL == null)
            {
                DefaultURL = url;
                SetCurrentAddress(url);
            }
        }

        public void SetCurrentAddress(string address)
        {
            browser.Navigate(address);
        }

        private void browser_LoadCompleted(object sender, NavigationEventArgs e)
        {
            dynamic document = browser.Document;
            // The document is read through dynamic, and its root element's outerHTML gives the
            // page's current markup; with no document the handlers get an empty string.
            string html = document == null ? string.Empty : (string)document.documentElement.outerHTML;

            if (OnReadyForResultInfo != null)
            {
                OnReadyForResultInfo(this, new WebSource() { Address = e.Uri == null ? null : e.Uri.AbsoluteUri, HtmlSource = html });
            }
        }

        /// <summary>
        /// Shows the page's title and its sections, each to pick.
        /// </summary>
        public void LoadResultSelector(ResultInfo info)
        {
            _result = info;
            txt_Title.Text = info.Title;
            list_Sections.Items.Clear();
            foreach (SubCategory category in info.SubCategories)
            {
                // Each checkbox keeps its SubCategory in Tag, which btn_Scrape_Click reads back
                // for the checked ones.
                list_Sections.Items.Add(new CheckBox() { Content = category.Title, Tag = category });
            }
        }

        private void btn_Scrape_Click(object sender, RoutedEventArgs e)
        {
            List<SubCategory> picked = list_Sections.Items.OfType<CheckBox>().Where(box => box.IsChecked == true).Select(box => (SubCategory)box.Tag).ToList();
            if (picked.Count == 0)
            {
                txt_Status.Text = "Pick the sections to scrape.";
                return;
            }

            btn_Scrape.IsEnabled = false;
            txt_Status.Text = string.Empty;
            // Scraper, title and folder are copied to locals so the worker uses the values from
            // the click, even if Initialize or LoadResultSelector run meanwhile.
            SectionScraper scraper = _scraper;
            string title = _result.Title;
            string folder = OutputDirectoryPath;

            // Scrape runs on the thread pool, so each report is posted through the Dispatcher. The
            // continuation runs on the UI context to re-enable the button and show a fault's
            // innermost message.
            Task.Run(() => scraper.Scrape(title, picked, folder, message => Dispatcher.BeginInvoke(new Action(() => txt_Status.AppendText(message + Environment.NewLine)))))
                .ContinueWith(scrape =>
                {
                    btn_Scrape.IsEnabled = true;
                    if (scrape.IsFaulted)
                    {
                        txt_Status.AppendText(scrape.Exception.GetBaseException().Message + Environment.NewLine);
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
