namespace lorvimex.ResolveConnDataReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.srv.example", ConfigurationName="ResolveConnDataReference.ResolveConnDataSoap")]
    public interface ResolveConnDataSoap {
        
        // CODEGEN: Generating message contract since the operation GetInitString is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.srv.example/GetInitString", ReplyAction="*")]
        GetInitStringResponse GetInitString(GetInitStringRequest request);
        
        // CODEGEN: Generating message contract since the operation GetConnectionData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.srv.example/GetConnectionData", ReplyAction="*")]
        GetConnectionDataResponse GetConnectionData(GetConnectionDataRequest request);
    }
}
