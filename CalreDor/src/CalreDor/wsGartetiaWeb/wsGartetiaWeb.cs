namespace CalreDor.wsGartetiaWeb
{
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(IsWrapped=false)]
    public class envArqIntegracaoRequest
    {
        [MessageBodyMemberAttribute(Name="envArqIntegracao", Namespace="http://sync.example/", Order=0)]
        public CalreDor.wsGartetiaWeb.envArqIntegracaoRequestBody Body;
        
        public envArqIntegracaoRequest()
        {
        }
        
        public envArqIntegracaoRequest(CalreDor.wsGartetiaWeb.envArqIntegracaoRequestBody Body)
        {
            this.Body = Body;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContractAttribute(Namespace="http://sync.example/")]
    public class envArqIntegracaoRequestBody
    {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] xBytesParametros;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string xSenha;
        
        public envArqIntegracaoRequestBody()
        {
        }
        
        public envArqIntegracaoRequestBody(byte[] xBytesParametros, string xSenha)
        {
            this.xBytesParametros = xBytesParametros;
            this.xSenha = xSenha;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(IsWrapped=false)]
    public class envArqIntegracaoResponse
    {
        [MessageBodyMemberAttribute(Name="envArqIntegracaoResponse", Namespace="http://sync.example/", Order=0)]
        public CalreDor.wsGartetiaWeb.envArqIntegracaoResponseBody Body;
        
        public envArqIntegracaoResponse()
        {
        }
        
        public envArqIntegracaoResponse(CalreDor.wsGartetiaWeb.envArqIntegracaoResponseBody Body)
        {
            this.Body = Body;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContractAttribute(Namespace="http://sync.example/")]
    public class envArqIntegracaoResponseBody
    {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] envArqIntegracaoResult;
        
        [DataMemberAttribute(Order=1)]
        public int xRetNumero;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string xRetTexto;
        
        public envArqIntegracaoResponseBody()
        {
        }
        
        public envArqIntegracaoResponseBody(byte[] envArqIntegracaoResult, int xRetNumero, string xRetTexto)
        {
            this.envArqIntegracaoResult = envArqIntegracaoResult;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class serviceRecepcaoSoapClient : ClientBase<serviceRecepcaoSoap>, serviceRecepcaoSoap
    {
        
        public serviceRecepcaoSoapClient()
        {
        }
        
        public serviceRecepcaoSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public serviceRecepcaoSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public serviceRecepcaoSoapClient(string endpointConfigurationName, EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public serviceRecepcaoSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public int retStatusServico()
        {
            return base.Channel.retStatusServico();
        }
        
        public System.Threading.Tasks.Task<int> retStatusServicoAsync()
        {
            return base.Channel.retStatusServicoAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalreDor.wsGartetiaWeb.envArqIntegracaoResponse serviceRecepcaoSoap.envArqIntegracao(CalreDor.wsGartetiaWeb.envArqIntegracaoRequest request)
        {
            return base.Channel.envArqIntegracao(request);
        }
        
        public byte[] envArqIntegracao(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            CalreDor.wsGartetiaWeb.envArqIntegracaoRequest inValue = new CalreDor.wsGartetiaWeb.envArqIntegracaoRequest();
            inValue.Body = new CalreDor.wsGartetiaWeb.envArqIntegracaoRequestBody();
            inValue.Body.xBytesParametros = xBytesParametros;
            inValue.Body.xSenha = xSenha;
            CalreDor.wsGartetiaWeb.envArqIntegracaoResponse retVal = ((CalreDor.wsGartetiaWeb.serviceRecepcaoSoap)(this)).envArqIntegracao(inValue);
            xRetNumero = retVal.Body.xRetNumero;
            xRetTexto = retVal.Body.xRetTexto;
            return retVal.Body.envArqIntegracaoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalreDor.wsGartetiaWeb.envArqIntegracaoResponse> serviceRecepcaoSoap.envArqIntegracaoAsync(CalreDor.wsGartetiaWeb.envArqIntegracaoRequest request)
        {
            return base.Channel.envArqIntegracaoAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalreDor.wsGartetiaWeb.envArqIntegracaoResponse> envArqIntegracaoAsync(byte[] xBytesParametros, string xSenha)
        {
            CalreDor.wsGartetiaWeb.envArqIntegracaoRequest inValue = new CalreDor.wsGartetiaWeb.envArqIntegracaoRequest();
            inValue.Body = new CalreDor.wsGartetiaWeb.envArqIntegracaoRequestBody();
            inValue.Body.xBytesParametros = xBytesParametros;
            inValue.Body.xSenha = xSenha;
            return ((CalreDor.wsGartetiaWeb.serviceRecepcaoSoap)(this)).envArqIntegracaoAsync(inValue);
        }
    }
}
