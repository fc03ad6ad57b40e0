namespace Cytanex.PDV.WPF.wsTerminalSync {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoRetXml", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoRetXmlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xTpMov;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int xTpAmb;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int xIdLoja;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int xNumCaixa;
        
        public PedidoRetXmlRequest() {
        }
        
        public PedidoRetXmlRequest(string xUsuario, int xIdPedido, int xTpMov, int xTpAmb, int xIdLoja, int xNumCaixa) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xTpMov = xTpMov;
            this.xTpAmb = xTpAmb;
            this.xIdLoja = xIdLoja;
            this.xNumCaixa = xNumCaixa;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoRetXmlResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoRetXmlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string PedidoRetXmlResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoRetXmlResponse() {
        }
        
        public PedidoRetXmlResponse(string PedidoRetXmlResult, string xRetTexto, int xRetNumero) {
            this.PedidoRetXmlResult = PedidoRetXmlResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarTodosPedidos", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarTodosPedidosRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xComanda;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xDoc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xNome;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int xQtdRegistros;
        
        public LocalizarTodosPedidosRequest() {
        }
        
        public LocalizarTodosPedidosRequest(string xUsuario, int xIdPedido, string xComanda, string xDoc, string xNome, int xQtdRegistros) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xComanda = xComanda;
            this.xDoc = xDoc;
            this.xNome = xNome;
            this.xQtdRegistros = xQtdRegistros;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarTodosPedidosResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarTodosPedidosResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarTodosPedidosResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarTodosPedidosResponse() {
        }
        
        public LocalizarTodosPedidosResponse(System.Data.DataTable LocalizarTodosPedidosResult, string xRetTexto, int xRetNumero) {
            this.LocalizarTodosPedidosResult = LocalizarTodosPedidosResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedido", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        public LocalizarPedidoRequest() {
        }
        
        public LocalizarPedidoRequest(string xUsuario, int xIdPedido) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarPedidoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoResponse() {
        }
        
        public LocalizarPedidoResponse(System.Data.DataTable LocalizarPedidoResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoResult = LocalizarPedidoResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItens", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xIndStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int xIndProc;
        
        public LocalizarPedidoItensRequest() {
        }
        
        public LocalizarPedidoItensRequest(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xIndStatus = xIndStatus;
            this.xIndProc = xIndProc;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarPedidoItensResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoItensResponse() {
        }
        
        public LocalizarPedidoItensResponse(System.Data.DataTable LocalizarPedidoItensResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoItensResult = LocalizarPedidoItensResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoConfirmar", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoConfirmarRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        public PedidoConfirmarRequest() {
        }
        
        public PedidoConfirmarRequest(string xUsuario, int xIdPedido) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoConfirmarResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoConfirmarResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoConfirmarResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoConfirmarResponse() {
        }
        
        public PedidoConfirmarResponse(bool PedidoConfirmarResult, string xRetTexto, int xRetNumero) {
            this.PedidoConfirmarResult = PedidoConfirmarResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornarConfiguracoes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RetornarConfiguracoesRequest {
        
        public RetornarConfiguracoesRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornarConfiguracoesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RetornarConfiguracoesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool RetornarConfiguracoesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xVersaoSync;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xMultiplicador;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int xTelaPrincipal;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xInicialComanda;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string xCaminhoImpressora;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int xRetNumero;
        
        public RetornarConfiguracoesResponse() {
        }
        
        public RetornarConfiguracoesResponse(bool RetornarConfiguracoesResult, int xVersaoSync, string xMultiplicador, int xTelaPrincipal, string xInicialComanda, string xCaminhoImpressora, string xRetTexto, int xRetNumero) {
            this.RetornarConfiguracoesResult = RetornarConfiguracoesResult;
            this.xVersaoSync = xVersaoSync;
            this.xMultiplicador = xMultiplicador;
            this.xTelaPrincipal = xTelaPrincipal;
            this.xInicialComanda = xInicialComanda;
            this.xCaminhoImpressora = xCaminhoImpressora;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvar", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xComanda;
        
        public PedidoSalvarRequest() {
        }
        
        public PedidoSalvarRequest(string xUsuario, string xComanda) {
            this.xUsuario = xUsuario;
            this.xComanda = xComanda;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int PedidoSalvarResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarResponse() {
        }
        
        public PedidoSalvarResponse(int PedidoSalvarResult, string xRetTexto, int xRetNumero) {
            this.PedidoSalvarResult = PedidoSalvarResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarV2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarV2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xComanda;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public bool xAplicGarcon;
        
        public PedidoSalvarV2Request() {
        }
        
        public PedidoSalvarV2Request(string xUsuario, string xComanda, bool xAplicGarcon) {
            this.xUsuario = xUsuario;
            this.xComanda = xComanda;
            this.xAplicGarcon = xAplicGarcon;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarV2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarV2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int PedidoSalvarV2Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarV2Response() {
        }
        
        public PedidoSalvarV2Response(int PedidoSalvarV2Result, string xRetTexto, int xRetNumero) {
            this.PedidoSalvarV2Result = PedidoSalvarV2Result;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarMesa", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarMesaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xNroMesa;
        
        public PedidoSalvarMesaRequest() {
        }
        
        public PedidoSalvarMesaRequest(int xIdPedido, int xNroMesa) {
            this.xIdPedido = xIdPedido;
            this.xNroMesa = xNroMesa;
        }
    }
}
