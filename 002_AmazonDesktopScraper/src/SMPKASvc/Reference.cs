namespace AmazonDesktopScraper.SMPKASvc {
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SMPKASvc.ISMPKASvc")]
    public interface ISMPKASvc {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMPKASvc/Test", ReplyAction="http://tempuri.org/ISMPKASvc/TestResponse")]
        string Test();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMPKASvc/ActivateProductKey", ReplyAction="http://tempuri.org/ISMPKASvc/ActivateProductKeyResponse")]
        string ActivateProductKey(string username, string password, string productKey, string clientIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMPKASvc/ValidateProduct", ReplyAction="http://tempuri.org/ISMPKASvc/ValidateProductResponse")]
        bool ValidateProduct(long validate, string clientIdentifier);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ISMPKASvcChannel : ISMPKASvc, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SMPKASvcClient : System.ServiceModel.ClientBase<ISMPKASvc>, ISMPKASvc {
        
        public SMPKASvcClient() {
        }
        
        public SMPKASvcClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SMPKASvcClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SMPKASvcClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SMPKASvcClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string Test() {
            return base.Channel.Test();
        }
        
        public string ActivateProductKey(string username, string password, string productKey, string clientIdentifier) {
            return base.Channel.ActivateProductKey(username, password, productKey, clientIdentifier);
        }
        
        public bool ValidateProduct(long validate, string clientIdentifier) {
            return base.Channel.ValidateProduct(validate, clientIdentifier);
        }
    }
}
