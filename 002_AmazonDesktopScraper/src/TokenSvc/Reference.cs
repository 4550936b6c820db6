namespace AmazonDesktopScraper.TokenSvc {
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IDCParserTokensChannel : IDCParserTokens, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DCParserTokensClient : System.ServiceModel.ClientBase<IDCParserTokens>, IDCParserTokens {
        
        public DCParserTokensClient() {
        }
        
        public DCParserTokensClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DCParserTokensClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DCParserTokensClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DCParserTokensClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool TokenUpdateAvailable(long timestamp, string[] identifiers) {
            return base.Channel.TokenUpdateAvailable(timestamp, identifiers);
        }
        
        public string AuthorizeTokenClient(string uname, string pwd, string clientSecret) {
            return base.Channel.AuthorizeTokenClient(uname, pwd, clientSecret);
        }
        
        public string GetTokens(string clientKey, string sessionKey, string tokensIdentifier) {
            return base.Channel.GetTokens(clientKey, sessionKey, tokensIdentifier);
        }
    }
}
