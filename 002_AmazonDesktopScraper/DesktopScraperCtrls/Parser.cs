using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DesktopScraperCtrls;

namespace DCParser
{
    public class Parser
    {
        private static readonly string[] Links = { "Url", "URL", "Image" };

        /// <summary>
        /// Applies a token document to a page's HTML and fills info; true when a token matched.
        /// A token document is
        ///   &lt;Tokens&gt;
        ///     &lt;Token field="Section"&gt;pattern&lt;/Token&gt;      the page's own section, first in SubCategories: groups Title and Url (may be empty)
        ///     &lt;Token field="SubCategory"&gt;pattern&lt;/Token&gt;  each match a subsection: groups Title and Url
        ///     &lt;Token field="Product"&gt;pattern&lt;/Token&gt;      each match a product row: groups named as ResultInfo.ProductColumns
        ///   &lt;/Tokens&gt;
        /// where each pattern (plain text or CDATA) is a regular expression (case-insensitive, "." takes newlines too) whose
        /// named groups give the values: HTML-decoded, with spaces collapsed, and links (Url, URL,
        /// Image) made absolute against info.Address. &lt;Tokens&gt;&lt;/Tokens&gt; is the empty set.
        /// </summary>
        public bool GetResult(string tokens, string html, ref ResultInfo info)
        {
            if (string.IsNullOrEmpty(tokens) || string.IsNullOrEmpty(html))
            {
                return false;
            }

            bool found = false;
            foreach (XElement token in XElement.Parse(tokens).Elements("Token"))
            {
                string field = (string)token.Attribute("field");
                Regex pattern = new Regex(token.Value, RegexOptions.IgnoreCase | RegexOptions.Singleline);

                foreach (Match match in pattern.Matches(html))
                {
                    found = true;
                    Uri address = info.Address;
                    if (field == "Product")
                    {
                        info.Products.Add(Array.ConvertAll(ResultInfo.ProductColumns, column => Value(match, column, address)));
                    }
                    else if (field == "SubCategory")
                    {
                        info.SubCategories.Add(new SubCategory() { Title = Value(match, "Title", address), Url = Value(match, "Url", address) });
                    }
                    else if (field == "Section")
                    {
                        info.SubCategories.Insert(0, new SubCategory() { Title = Value(match, "Title", address), Url = Value(match, "Url", address) });
                        break; //a page has one own section
                    }
                }
            }
            return found;
        }

        private static string Value(Match match, string group, Uri address)
        {
            string value = Regex.Replace(WebUtility.HtmlDecode(match.Groups[group].Value), @"\s+", " ").Trim();

            Uri link;
            if (value.Length > 0 && address != null && Array.IndexOf(Links, group) >= 0 && Uri.TryCreate(address, value, out link))
            {
                value = link.AbsoluteUri;
            }
            return value;
        }
    }
}
