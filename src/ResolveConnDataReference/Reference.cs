// Client of the ResolveConnData connection-data service (SOAP 1.1, namespace http://www.srv.example),
// in the message-contract form of ResolveConnDataSoap.cs. The endpoint comes from App.config.
namespace lorvimex.ResolveConnDataReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInitStringRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInitString", Namespace="http://www.srv.example", Order=0)]
        public GetInitStringRequestBody Body;
        
        public GetInitStringRequest() {
        }
        
        public GetInitStringRequest(GetInitStringRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class GetInitStringRequestBody {
        
        public GetInitStringRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInitStringResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInitStringResponse", Namespace="http://www.srv.example", Order=0)]
        public GetInitStringResponseBody Body;
        
        public GetInitStringResponse() {
        }
        
        public GetInitStringResponse(GetInitStringResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.srv.example")]
    public partial class GetInitStringResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetInitStringResult;
        
        public GetInitStringResponseBody() {
        }
        
        public GetInitStringResponseBody(string GetInitStringResult) {
            this.GetInitStringResult = GetInitStringResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetConnectionDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetConnectionData", Namespace="http://www.srv.example", Order=0)]
        public GetConnectionDataRequestBody Body;
        
        public GetConnectionDataRequest() {
        }
        
        public GetConnectionDataRequest(GetConnectionDataRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.srv.example")]
    public partial class GetConnectionDataRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string initStr;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string hashStr;
        
        public GetConnectionDataRequestBody() {
        }
        
        public GetConnectionDataRequestBody(string initStr, string hashStr) {
            this.initStr = initStr;
            this.hashStr = hashStr;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetConnectionDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetConnectionDataResponse", Namespace="http://www.srv.example", Order=0)]
        public GetConnectionDataResponseBody Body;
        
        public GetConnectionDataResponse() {
        }
        
        public GetConnectionDataResponse(GetConnectionDataResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.srv.example")]
    public partial class GetConnectionDataResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool GetConnectionDataResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string user;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string pwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string db;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string server;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string port;
        
        public GetConnectionDataResponseBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ResolveConnDataSoapClient : System.ServiceModel.ClientBase<ResolveConnDataSoap>, ResolveConnDataSoap {
        
        public ResolveConnDataSoapClient() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetInitStringResponse ResolveConnDataSoap.GetInitString(GetInitStringRequest request) {
            return WithoutSyncContext(() => this.Channel.GetInitString(request));
        }
        
        public string GetInitString() {
            GetInitStringRequest inValue = new GetInitStringRequest();
            inValue.Body = new GetInitStringRequestBody();
            GetInitStringResponse retVal = ((ResolveConnDataSoap)(this)).GetInitString(inValue);
            return retVal.Body.GetInitStringResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetConnectionDataResponse ResolveConnDataSoap.GetConnectionData(GetConnectionDataRequest request) {
            return WithoutSyncContext(() => this.Channel.GetConnectionData(request));
        }
        
        // The window's SynchronizationContext is taken off for the call: under Mono the HTTP channel
        // posts its completion there, to the thread that is waiting for it, and the call times out.
        private static T WithoutSyncContext<T>(System.Func<T> call) {
            System.Threading.SynchronizationContext ui = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try {
                return call();
            }
            finally {
                System.Threading.SynchronizationContext.SetSynchronizationContext(ui);
            }
        }
        
        public bool GetConnectionData(string initStr, string hashStr, out string user, out string pwd, out string db, out string server, out string port) {
            GetConnectionDataRequest inValue = new GetConnectionDataRequest();
            inValue.Body = new GetConnectionDataRequestBody();
            inValue.Body.initStr = initStr;
            inValue.Body.hashStr = hashStr;
            GetConnectionDataResponse retVal = ((ResolveConnDataSoap)(this)).GetConnectionData(inValue);
            user = retVal.Body.user;
            pwd = retVal.Body.pwd;
            db = retVal.Body.db;
            server = retVal.Body.server;
            port = retVal.Body.port;
            return retVal.Body.GetConnectionDataResult;
        }
    }
}
