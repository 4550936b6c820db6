/*
 * Checks the scraping path end to end. Parser.GetResult applies a Tokens document of named-group
 * regular expressions to a page and fills a ResultInfo. SectionScraper.Scrape fetches each section
 * from a local PageServer, parses it the same way and writes one CSV file. xUnit builds a new
 * instance for each test, so each test gets its own server and temporary folder, and Dispose stops
 * the server and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using DCParser;
using DesktopScraperCtrls;
using TestPages;
using Xunit;

namespace AmazonDesktopScraper.Tests
{
    public class ScrapeTests : IDisposable
    {
        /// <summary>
        /// Each Token names a field and holds a regex whose named groups feed the result; XElement
        /// escapes the pattern's angle brackets in the element text.
        /// </summary>
        private static readonly string CategoryTokens = new XElement("Tokens",
            Token("SubCategory", "<li class=\"sub\"><a href=\"(?<Url>[^\"]+)\">(?<Title>[^<]+)</a>"),
            Token("Section", "<h1>(?<Title>[^<]+)</h1>")).ToString();

        /// <summary>
        /// The groups come in the order Rank, URL, ASIN, Image, Title, Price, Rating, but rows are
        /// expected as Rank, ASIN, Title, Price, Rating, URL, Image, so the parser sets the column
        /// order, not the pattern.
        /// </summary>
        private static readonly string ProductTokens = new XElement("Tokens",
            Token("Product", "<div class=\"item\"><b>(?<Rank>\\d+)\\.</b>\\s*<a href=\"(?<URL>[^\"]+)\" data-asin=\"(?<ASIN>\\w+)\"><img src=\"(?<Image>[^\"]+)\">(?<Title>[^<]+)</a>\\s*<i>(?<Price>[^<]+)</i>\\s*<u>(?<Rating>[^<]+)</u></div>")).ToString();

        private const string CategoryPage = "<html><body><h1>Books</h1><ul>\n" +
            "<li class=\"sub\"><a href=\"arts\">Arts &amp; Photography</a></li>\n" +
            "<li class=\"sub\"><a href=\"http://shop.test/biographies\">Biographies</a></li></ul></body></html>";

        /// <summary>
        /// The first title holds quotes and a line break and the second a comma, so both whitespace
        /// handling and CSV quoting are exercised.
        /// </summary>
        private const string ProductsPage = "<html><body>\n" +
            "<div class=\"item\"><b>1.</b> <a href=\"/dp/B0001\" data-asin=\"B0001\"><img src=\"/img/1.jpg\">The \"First\"\n Book</a> <i>$9.99</i> <u>4.5 out of 5 stars</u></div>\n" +
            "<div class=\"item\"><b>2.</b> <a href=\"/dp/B0002\" data-asin=\"B0002\"><img src=\"/img/2.jpg\">Second, Book</a> <i>$5.00</i> <u>4.0 out of 5 stars</u></div>\n" +
            "</body></html>";

        private readonly PageServer server = new PageServer();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "scrape tests " + Guid.NewGuid().ToString("N"));

        private static XElement Token(string field, string pattern)
        {
            return new XElement("Token", new XAttribute("field", field), pattern);
        }

        public void Dispose()
        {
            server.Dispose();
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void CategoryPageGivesItsSectionThenSubsections()
        {
            ResultInfo info = new ResultInfo() { Address = new Uri("http://shop.test/books/") };

            Assert.True(new Parser().GetResult(CategoryTokens, CategoryPage, ref info));
            // The Section match comes ahead of the SubCategory matches, and &amp; comes back
            // decoded.
            Assert.Equal(new[] { "Books", "Arts & Photography", "Biographies" }, info.SubCategories.ConvertAll(c => c.Title));
            // The section gets an empty Url, "arts" resolves against the trailing-slash address to
            // .../books/arts, and the absolute link is kept as it is.
            Assert.Equal(new[] { "", "http://shop.test/books/arts", "http://shop.test/biographies" }, info.SubCategories.ConvertAll(c => c.Url));
        }

        [Fact]
        public void ProductsPageGivesRows()
        {
            ResultInfo info = new ResultInfo() { Address = new Uri("http://shop.test/books/arts") };

            Assert.True(new Parser().GetResult(ProductTokens, ProductsPage, ref info));
            Assert.Equal(2, info.Products.Count);
            // The line break and space in the first title collapse to one space, and /dp/B0001
            // resolves against the host root.
            Assert.Equal(new[] { "1", "B0001", "The \"First\" Book", "$9.99", "4.5 out of 5 stars", "http://shop.test/dp/B0001", "http://shop.test/img/1.jpg" }, info.Products[0]);
        }

        [Fact]
        public void EmptyTokensOrPageOrNoMatchGiveFalse()
        {
            ResultInfo info = new ResultInfo();

            Assert.False(new Parser().GetResult(string.Empty, CategoryPage, ref info));
            Assert.False(new Parser().GetResult("<Tokens></Tokens>", CategoryPage, ref info));
            Assert.False(new Parser().GetResult(CategoryTokens, string.Empty, ref info));
            Assert.False(new Parser().GetResult(ProductTokens, CategoryPage, ref info));
            // Four failing parses on the same info add nothing to SubCategories.
            Assert.Empty(info.SubCategories);
        }

        [Fact]
        public void ScrapeWritesTheSectionsThatLoad()
        {
            server.Pages["/arts"] = ProductsPage;
            List<string> reports = new List<string>();
            List<SubCategory> sections = new List<SubCategory>()
            {
                new SubCategory() { Title = "Missing", Url = server.Url("/missing") },
                new SubCategory() { Title = "Arts", Url = server.Url("/arts") }
            };

            // The lock guards the list in case the callback runs on more than one thread.
            string path = new SectionScraper(new List<string>(), false, 2, 0, ProductTokens).Scrape("Books/All", sections, folder, message => { lock (reports) { reports.Add(message); } });

            Assert.Equal(folder, Path.GetDirectoryName(path));
            // The file name starts with the scrape name, with / turned into _.
            Assert.StartsWith("Books_All_", Path.GetFileName(path));
            // The header is followed by one row per product, with every field quoted, inner quotes
            // doubled, and the comma kept inside its quotes.
            Assert.Equal(new[]
            {
                "Rank,ASIN,Title,Price,Rating,URL,Image",
                "\"1\",\"B0001\",\"The \"\"First\"\" Book\",\"$9.99\",\"4.5 out of 5 stars\",\"" + server.Url("/dp/B0001") + "\",\"" + server.Url("/img/1.jpg") + "\"",
                "\"2\",\"B0002\",\"Second, Book\",\"$5.00\",\"4.0 out of 5 stars\",\"" + server.Url("/dp/B0002") + "\",\"" + server.Url("/img/2.jpg") + "\""
            }, File.ReadAllLines(path));
            // A section that fails to load is reported and skipped, and the other section is still
            // written.
            Assert.Contains(reports, report => report.StartsWith("Missing failed: "));
            Assert.Contains("Arts: 2 products", reports);
        }

        [Fact]
        public void ScrapeGoesThroughTheProxies()
        {
            server.Pages["/arts"] = ProductsPage;
            // The proxy entry is the server's host:port, with no scheme and no trailing slash.
            List<string> proxies = new List<string>() { server.Url("").Substring("http://".Length).TrimEnd('/') };
            List<SubCategory> sections = new List<SubCategory>() { new SubCategory() { Title = "Arts", Url = "http://shop.test/arts" } };

            string path = new SectionScraper(proxies, true, 1, 0, ProductTokens).Scrape("Arts", sections, folder, message => { });

            // The absolute URI in the request line shows that the server received the request as a
            // proxy for shop.test.
            Assert.Contains("GET http://shop.test/arts HTTP/1.1", server.Requests);
            Assert.Equal(3, File.ReadAllLines(path).Length);
        }
    }
}
