using System.Windows.Controls;

namespace DesktopScraperCtrls
{
    /// <summary>
    /// Tabs of result builders.
    /// </summary>
    public class ResultsTabs : TabControl
    {
        /// <summary>
        /// Sets the header of the builder's tab to the result's title.
        /// </summary>
        public void ChangeTabTitle(ScraperResultBuilder builder, ResultInfo result)
        {
            foreach (object item in Items)
            {
                TabItem tab = item as TabItem;
                if (tab != null && tab.Content == builder)
                {
                    tab.Header = result.Title;
                }
            }
        }
    }
}
