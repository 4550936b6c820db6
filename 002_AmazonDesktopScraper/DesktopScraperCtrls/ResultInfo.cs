using System;
using System.Collections.Generic;

namespace DesktopScraperCtrls
{
    /// <summary>
    /// A section of the store: its title and the address of its page.
    /// </summary>
    public class SubCategory
    {
        public string Title { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// What the parser read from a page.
    /// </summary>
    public class ResultInfo
    {
        /// <summary>
        /// The fields of a product row, in the order of the row and of the CSV file.
        /// </summary>
        public static readonly string[] ProductColumns = { "Rank", "ASIN", "Title", "Price", "Rating", "URL", "Image" };

        public Uri Address { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// The page's own section first, then its subsections.
        /// </summary>
        public List<SubCategory> SubCategories { get; private set; }

        public string Tokens_Products { get; set; }

        /// <summary>
        /// The products of a products page, each with the values of ProductColumns.
        /// </summary>
        public List<string[]> Products { get; private set; }

        public ResultInfo()
        {
            Title = string.Empty;
            SubCategories = new List<SubCategory>();
            Products = new List<string[]>();
        }
    }

    /// <summary>
    /// A page that has loaded: its address and its HTML.
    /// </summary>
    public class WebSource : EventArgs
    {
        public string Address { get; set; }
        public string HtmlSource { get; set; }
    }
}
