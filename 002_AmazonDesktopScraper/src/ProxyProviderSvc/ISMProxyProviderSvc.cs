namespace AmazonDesktopScraper.ProxyProviderSvc {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="ProxyProviderSvc.ISMProxyProviderSvc")]
    public interface ISMProxyProviderSvc {
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMProxyProviderSvc/GetProxyAddress", ReplyAction="http://tempuri.org/ISMProxyProviderSvc/GetProxyAddressResponse")]
        string GetProxyAddress();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMProxyProviderSvc/GetProxiesByNorthAmerica", ReplyAction="http://tempuri.org/ISMProxyProviderSvc/GetProxiesByNorthAmericaResponse")]
        string GetProxiesByNorthAmerica();
    }
}
