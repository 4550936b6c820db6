// STAND-IN host for the three web services of AmazonDesktopScraper's maker (licence, proxy provider,
// token service), which can't be had here. It serves them with basicHttpBinding at the 127.0.0.1
// addresses of the program's App.config until it is stopped.
using System;
using System.ServiceModel;
using System.Threading;
using AmazonDesktopScraper.ProxyProviderSvc;
using AmazonDesktopScraper.SMPKASvc;
using AmazonDesktopScraper.TokenSvc;

namespace ServiceStandIns
{
    public class Program
    {
        public static void Main()
        {
            string data = AppDomain.CurrentDomain.BaseDirectory;
            Open(new LicenceService(), typeof(ISMPKASvc), "http://127.0.0.1:8731/SMPKASvc");
            Open(new ProxyProviderService(data), typeof(ISMProxyProviderSvc), "http://127.0.0.1:8732/ProxyProviderSvc");
            Open(new TokenService(data), typeof(IDCParserTokens), "http://127.0.0.1:8733/TokenSvc");
            Thread.Sleep(Timeout.Infinite);
        }

        private static void Open(object service, Type contract, string address)
        {
            ServiceHost host = new ServiceHost(service);
            host.AddServiceEndpoint(contract, new BasicHttpBinding(), address);
            host.Open();
            Console.WriteLine("{0} listening at {1}", contract.Name, address);
        }
    }
}
