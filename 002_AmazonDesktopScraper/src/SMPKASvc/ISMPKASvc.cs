namespace AmazonDesktopScraper.SMPKASvc
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="SMPKASvc.ISMPKASvc")]
    public interface ISMPKASvc
    {
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMPKASvc/Test", ReplyAction="http://tempuri.org/ISMPKASvc/TestResponse")]
        string Test();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMPKASvc/ActivateProductKey", ReplyAction="http://tempuri.org/ISMPKASvc/ActivateProductKeyResponse")]
        string ActivateProductKey(string username, string password, string productKey, string clientIdentifier);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMPKASvc/ValidateProduct", ReplyAction="http://tempuri.org/ISMPKASvc/ValidateProductResponse")]
        bool ValidateProduct(long validate, string clientIdentifier);
    }
}
