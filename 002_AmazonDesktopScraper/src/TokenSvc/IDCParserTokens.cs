namespace AmazonDesktopScraper.TokenSvc {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="TokenSvc.IDCParserTokens")]
    public interface IDCParserTokens {
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDCParserTokens/TokenUpdateAvailable", ReplyAction="http://tempuri.org/IDCParserTokens/TokenUpdateAvailableResponse")]
        bool TokenUpdateAvailable(long timestamp, string[] identifiers);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDCParserTokens/AuthorizeTokenClient", ReplyAction="http://tempuri.org/IDCParserTokens/AuthorizeTokenClientResponse")]
        string AuthorizeTokenClient(string uname, string pwd, string clientSecret);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDCParserTokens/GetTokens", ReplyAction="http://tempuri.org/IDCParserTokens/GetTokensResponse")]
        string GetTokens(string clientKey, string sessionKey, string tokensIdentifier);
    }
}
