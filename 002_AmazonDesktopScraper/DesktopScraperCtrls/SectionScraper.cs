/*
 * Fetches section pages in parallel, reads product rows from each with the products tokens through
 * Parser, and writes all rows to one CSV file. Scrape spaces task starts by the call interval and
 * bounds how many run at once with a semaphore. Each task stores its rows in its own array slot,
 * so rows come out in section order whatever order the tasks finish in. Progress and failures go
 * through the report callback, called from worker threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DCParser;

namespace DesktopScraperCtrls
{
    /// <summary>
    /// The work behind ScraperResultBuilder's Scrape: fetches the section pages, reads their
    /// products with the products tokens and writes them to a CSV file.
    /// </summary>
    public class SectionScraper
    {
        private readonly List<string> _proxies;
        private readonly bool _useProxies;
        private readonly int _maxThreads;
        private readonly int _callInterval;
        private readonly string _tokensProducts;

        public SectionScraper(List<string> proxies, bool useProxies, int maxThreads, int callInterval, string tokensProducts)
        {
            _proxies = proxies;
            _useProxies = useProxies;
            _maxThreads = maxThreads;
            _callInterval = callInterval;
            _tokensProducts = tokensProducts;
        }

        /// <summary>
        /// Fetches the sections, no more than maxThreads at once and callInterval seconds apart, and
        /// writes their products to "title_time.csv" in outputDirectoryPath; a section that fails is
        /// reported and the others go on. Gives the path of the file.
        /// </summary>
        public string Scrape(string title, IList<SubCategory> sections, string outputDirectoryPath, Action<string> report)
        {
            List<string[]>[] products = new List<string[]>[sections.Count];
            Task[] reads = new Task[sections.Count];

            // Math.Max keeps at least one slot, so a maxThreads of 0 still reads sections one at a
            // time.
            using (SemaphoreSlim slots = new SemaphoreSlim(Math.Max(1, _maxThreads)))
            {
                for (int i = 0; i < sections.Count; i++)
                {
                    if (i > 0)
                    {
                        // The pause comes before every start but the first, so with three sections
                        // and an interval of 5 the starts fall at least 0, 5 and 10 seconds in,
                        // later when no slot is free.
                        Thread.Sleep(TimeSpan.FromSeconds(_callInterval));
                    }
                    // Taken on the calling thread and released in the task's finally, so a read
                    // that throws still frees its slot.
                    slots.Wait();

                    // Copying i gives each lambda its own index; the for loop's variable is shared
                    // by every iteration.
                    int index = i;
                    reads[i] = Task.Run(() =>
                    {
                        try
                        {
                            products[index] = Read(sections[index].Url, index);
                            report(string.Format("{0}: {1} products", sections[index].Title, products[index].Count));
                        }
                        catch (Exception ex)
                        {
                            report(string.Format("{0} failed: {1}", sections[index].Title, ex.Message));
                        }
                        finally
                        {
                            slots.Release();
                        }
                    });
                }
                Task.WaitAll(reads);
            }

            StringBuilder csv = new StringBuilder(string.Join(",", ResultInfo.ProductColumns)).AppendLine();
            foreach (List<string[]> rows in products)
            {
                // A section that failed left null in its slot and adds no rows.
                foreach (string[] row in rows ?? new List<string[]>())
                {
                    // Every value is quoted and inner quotes doubled, e.g. 12" Screen becomes
                    // "12"" Screen".
                    csv.AppendLine(string.Join(",", Array.ConvertAll(row, value => "\"" + value.Replace("\"", "\"\"") + "\"")));
                }
            }

            Directory.CreateDirectory(outputDirectoryPath);
            // Splitting on invalid file-name characters and joining with underscores cleans the
            // title, e.g. A/B becomes A_B, followed by the local time as yyyyMMdd-HHmmss.
            string path = Path.Combine(outputDirectoryPath, string.Format("{0}_{1:yyyyMMdd-HHmmss}.csv", string.Join("_", title.Split(Path.GetInvalidFileNameChars())), DateTime.Now));
            File.WriteAllText(path, csv.ToString(), Encoding.UTF8);
            report("Wrote " + path);
            return path;
        }

        /// <summary>
        /// The products of one page; with useProxies, the proxies are taken in turn ("ip[:port]", port 80 by default).
        /// </summary>
        private List<string[]> Read(string url, int index)
        {
            WebRequest request = WebRequest.Create(url);
            if (_useProxies && _proxies.Count > 0)
            {
                // Proxies are picked by section index, so with two proxies section 3 uses
                // proxies[1]. An entry with no colon, or a port that does not parse, gets port 80.
                string[] split = _proxies[index % _proxies.Count].Split(':');
                int port = 0;
                request.Proxy = new WebProxy(split[0], (split.Length > 1 && Int32.TryParse(split[1], out port)) ? port : 80);
            }

            string html;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                html = reader.ReadToEnd();
            }

            ResultInfo info = new ResultInfo() { Address = new Uri(url) };
            // GetResult gives false when the tokens or HTML are empty or no token matched. That is
            // turned into an exception, which Scrape reports as a failed section.
            if (!new Parser().GetResult(_tokensProducts, html, ref info))
            {
                throw new InvalidDataException("no products found");
            }
            return info.Products;
        }
    }
}
