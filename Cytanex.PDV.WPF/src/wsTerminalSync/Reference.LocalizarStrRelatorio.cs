namespace Cytanex.PDV.WPF.wsTerminalSync {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoEstoqueStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoEstoqueStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarProdutoEstoqueStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarProdutoEstoqueStrResponse() {
        }
        
        public LocalizarProdutoEstoqueStrResponse(string LocalizarProdutoEstoqueStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoEstoqueStrResult = LocalizarProdutoEstoqueStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarUsuarioStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarUsuarioStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xCodigo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xUsuarioTerm;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xNome;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xSenha;
        
        public LocalizarUsuarioStrRequest() {
        }
        
        public LocalizarUsuarioStrRequest(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha) {
            this.xUsuario = xUsuario;
            this.xCodigo = xCodigo;
            this.xUsuarioTerm = xUsuarioTerm;
            this.xNome = xNome;
            this.xSenha = xSenha;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarUsuarioStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarUsuarioStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarUsuarioStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarUsuarioStrResponse() {
        }
        
        public LocalizarUsuarioStrResponse(string LocalizarUsuarioStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarUsuarioStrResult = LocalizarUsuarioStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListaMesasStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListaMesasStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        public ListaMesasStrRequest() {
        }
        
        public ListaMesasStrRequest(string xUsuario) {
            this.xUsuario = xUsuario;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListaMesasStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListaMesasStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string ListaMesasStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public ListaMesasStrResponse() {
        }
        
        public ListaMesasStrResponse(string ListaMesasStrResult, string xRetTexto, int xRetNumero) {
            this.ListaMesasStrResult = ListaMesasStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GerarRelatorioGestor", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GerarRelatorioGestorRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xDominio;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSistema;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xTpRelatorio;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xXMLFiltro;
        
        public GerarRelatorioGestorRequest() {
        }
        
        public GerarRelatorioGestorRequest(string xDominio, string xSistema, int xTpRelatorio, string xXMLFiltro) {
            this.xDominio = xDominio;
            this.xSistema = xSistema;
            this.xTpRelatorio = xTpRelatorio;
            this.xXMLFiltro = xXMLFiltro;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GerarRelatorioGestorResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GerarRelatorioGestorResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GerarRelatorioGestorResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public GerarRelatorioGestorResponse() {
        }
        
        public GerarRelatorioGestorResponse(string GerarRelatorioGestorResult, string xRetTexto, int xRetNumero) {
            this.GerarRelatorioGestorResult = GerarRelatorioGestorResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
