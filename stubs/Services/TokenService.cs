// STAND-IN for the token service (TokenSvc.IDCParserTokens), a plain sign-in: its users are in
// users.txt beside it ("name password yes|no" a line, yes for subscribed), and the token documents
// it serves are tokens/<identifier>.xml.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.ServiceModel;
using AmazonDesktopScraper.TokenSvc;

namespace ServiceStandIns
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class TokenService : IDCParserTokens
    {
        private readonly string _folder;
        private readonly ConcurrentDictionary<string, string> _sessions = new ConcurrentDictionary<string, string>();

        public TokenService(string folder)
        {
            _folder = folder;
        }

        /// <summary>
        /// A new session key, else "Invalid Credentials" or "Not Subscribed".
        /// </summary>
        public string AuthorizeTokenClient(string uname, string pwd, string clientSecret)
        {
            string[] user = File.ReadAllLines(Path.Combine(_folder, "users.txt"))
                .Select(line => line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .FirstOrDefault(record => record.Length == 3 && record[0] == uname);

            if (user == null || user[1] != pwd)
            {
                return "Invalid Credentials";
            }
            if (user[2] != "yes")
            {
                return "Not Subscribed";
            }

            string sessionKey = Guid.NewGuid().ToString("N");
            _sessions[sessionKey] = uname;
            return sessionKey;
        }

        /// <summary>
        /// The token document of that identifier for a session this service gave to clientKey's
        /// user, else the empty set.
        /// </summary>
        public string GetTokens(string clientKey, string sessionKey, string tokensIdentifier)
        {
            string user;
            string file = TokensFile(tokensIdentifier);
            if (sessionKey != null && _sessions.TryGetValue(sessionKey, out user) && user == clientKey && File.Exists(file))
            {
                return File.ReadAllText(file);
            }
            return "<Tokens></Tokens>";
        }

        /// <summary>
        /// Whether any of those token documents changed after timestamp (UTC ticks).
        /// </summary>
        public bool TokenUpdateAvailable(long timestamp, string[] identifiers)
        {
            return identifiers.Any(identifier => File.Exists(TokensFile(identifier)) && File.GetLastWriteTimeUtc(TokensFile(identifier)).Ticks > timestamp);
        }

        private string TokensFile(string identifier)
        {
            return Path.Combine(_folder, "tokens", identifier + ".xml");
        }
    }
}
