// STAND-IN for the licence server (SMPKASvc.ISMPKASvc): it always refuses, so the program's licence
// check stays in force.
using System.ServiceModel;
using AmazonDesktopScraper.SMPKASvc;

namespace ServiceStandIns
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class LicenceService : ISMPKASvc
    {
        public string Test()
        {
            return "Licence service stand-in";
        }

        public string ActivateProductKey(string username, string password, string productKey, string clientIdentifier)
        {
            return "Refused: this licence server activates no key.";
        }

        public bool ValidateProduct(long validate, string clientIdentifier)
        {
            return false;
        }
    }
}
