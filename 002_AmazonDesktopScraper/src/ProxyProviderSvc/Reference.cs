namespace AmazonDesktopScraper.ProxyProviderSvc {
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ProxyProviderSvc.ISMProxyProviderSvc")]
    public interface ISMProxyProviderSvc {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMProxyProviderSvc/GetProxyAddress", ReplyAction="http://tempuri.org/ISMProxyProviderSvc/GetProxyAddressResponse")]
        string GetProxyAddress();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMProxyProviderSvc/GetProxiesByNorthAmerica", ReplyAction="http://tempuri.org/ISMProxyProviderSvc/GetProxiesByNorthAmericaResponse")]
        string GetProxiesByNorthAmerica();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ISMProxyProviderSvcChannel : ISMProxyProviderSvc, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SMProxyProviderSvcClient : System.ServiceModel.ClientBase<ISMProxyProviderSvc>, ISMProxyProviderSvc {
        
        public SMProxyProviderSvcClient() {
        }
        
        public SMProxyProviderSvcClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SMProxyProviderSvcClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SMProxyProviderSvcClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SMProxyProviderSvcClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GetProxyAddress() {
            return base.Channel.GetProxyAddress();
        }
        
        public string GetProxiesByNorthAmerica() {
            return base.Channel.GetProxiesByNorthAmerica();
        }
    }
}
