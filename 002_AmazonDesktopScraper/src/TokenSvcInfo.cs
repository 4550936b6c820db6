namespace AmazonDesktopScraper
{
    /// <summary>
    /// The client's keys and the user's session with the token service.
    /// </summary>
    public class TokenSvcInfo
    {
        public string ClientKey { get; set; }
        public string ClientSecret { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string SessionKey { get; set; }
    }
}
