// STAND-IN for the proxy provider service (ProxyProviderSvc.ISMProxyProviderSvc): it serves the
// proxies listed in proxies.txt beside it, one "address:port latency country" a line.
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using AmazonDesktopScraper.ProxyProviderSvc;

namespace ServiceStandIns
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ProxyProviderService : ISMProxyProviderSvc
    {
        private readonly string _file;

        public ProxyProviderService(string folder)
        {
            _file = Path.Combine(folder, "proxies.txt");
        }

        /// <summary>
        /// "address:port|latency|country;" a proxy, with lower-case country codes.
        /// </summary>
        public string GetProxiesByNorthAmerica()
        {
            return string.Concat(Records().Select(record => string.Format("{0}|{1}|{2};", record[0], record[1], record[2].ToLowerInvariant())));
        }

        public string GetProxyAddress()
        {
            string[][] records = Records();
            return records[new Random().Next(records.Length)][0];
        }

        private string[][] Records()
        {
            return File.ReadAllLines(_file)
                .Select(line => line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(record => record.Length == 3 && !record[0].StartsWith("#"))
                .ToArray();
        }
    }
}
