namespace Cytanex.PDV.WPF.wsTerminalSync {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSolicitaFechamento", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSolicitaFechamentoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        public PedidoSolicitaFechamentoRequest() {
        }
        
        public PedidoSolicitaFechamentoRequest(string xUsuario, int xIdPedido) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSolicitaFechamentoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSolicitaFechamentoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoSolicitaFechamentoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSolicitaFechamentoResponse() {
        }
        
        public PedidoSolicitaFechamentoResponse(bool PedidoSolicitaFechamentoResult, string xRetTexto, int xRetNumero) {
            this.PedidoSolicitaFechamentoResult = PedidoSolicitaFechamentoResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSolicitaFechamentoClientes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSolicitaFechamentoClientesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xNroPessoas;
        
        public PedidoSolicitaFechamentoClientesRequest() {
        }
        
        public PedidoSolicitaFechamentoClientesRequest(string xUsuario, int xIdPedido, int xNroPessoas) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xNroPessoas = xNroPessoas;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSolicitaFechamentoClientesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSolicitaFechamentoClientesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoSolicitaFechamentoClientesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSolicitaFechamentoClientesResponse() {
        }
        
        public PedidoSolicitaFechamentoClientesResponse(bool PedidoSolicitaFechamentoClientesResult, string xRetTexto, int xRetNumero) {
            this.PedidoSolicitaFechamentoClientesResult = PedidoSolicitaFechamentoClientesResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensOpcoesSalvar", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensOpcoesSalvarRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xDescOpcao;
        
        public PedidoItensOpcoesSalvarRequest() {
        }
        
        public PedidoItensOpcoesSalvarRequest(string xUsuario, int xIdItem, string xDescOpcao) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
            this.xDescOpcao = xDescOpcao;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensOpcoesSalvarResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensOpcoesSalvarResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int PedidoItensOpcoesSalvarResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoItensOpcoesSalvarResponse() {
        }
        
        public PedidoItensOpcoesSalvarResponse(int PedidoItensOpcoesSalvarResult, string xRetTexto, int xRetNumero) {
            this.PedidoItensOpcoesSalvarResult = PedidoItensOpcoesSalvarResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensOpcoesCancelar", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensOpcoesCancelarRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdOpcao;
        
        public PedidoItensOpcoesCancelarRequest() {
        }
        
        public PedidoItensOpcoesCancelarRequest(string xUsuario, int xIdOpcao) {
            this.xUsuario = xUsuario;
            this.xIdOpcao = xIdOpcao;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensOpcoesCancelarResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensOpcoesCancelarResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoItensOpcoesCancelarResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoItensOpcoesCancelarResponse() {
        }
        
        public PedidoItensOpcoesCancelarResponse(bool PedidoItensOpcoesCancelarResult, string xRetTexto, int xRetNumero) {
            this.PedidoItensOpcoesCancelarResult = PedidoItensOpcoesCancelarResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EvPedidoEnviaWs", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class EvPedidoEnviaWsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        public EvPedidoEnviaWsRequest() {
        }
        
        public EvPedidoEnviaWsRequest(string xUsuario, int xIdPedido) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EvPedidoEnviaWsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class EvPedidoEnviaWsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool EvPedidoEnviaWsResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public EvPedidoEnviaWsResponse() {
        }
        
        public EvPedidoEnviaWsResponse(bool EvPedidoEnviaWsResult, string xRetTexto, int xRetNumero) {
            this.EvPedidoEnviaWsResult = EvPedidoEnviaWsResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EvPedidoImprimir", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class EvPedidoImprimirRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xCaminhoImpressora;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public bool xCobrarCouvertGarcon;
        
        public EvPedidoImprimirRequest() {
        }
        
        public EvPedidoImprimirRequest(string xUsuario, int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xCaminhoImpressora = xCaminhoImpressora;
            this.xCobrarCouvertGarcon = xCobrarCouvertGarcon;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EvPedidoImprimirResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class EvPedidoImprimirResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool EvPedidoImprimirResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public EvPedidoImprimirResponse() {
        }
        
        public EvPedidoImprimirResponse(bool EvPedidoImprimirResult, string xRetTexto, int xRetNumero) {
            this.EvPedidoImprimirResult = EvPedidoImprimirResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TrataDados", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class TrataDadosRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xIdPedido;
        
        public TrataDadosRequest() {
        }
        
        public TrataDadosRequest(string xUsuario, string xTexto, int xIdPedido) {
            this.xUsuario = xUsuario;
            this.xTexto = xTexto;
            this.xIdPedido = xIdPedido;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TrataDadosResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class TrataDadosResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int TrataDadosResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public TrataDadosResponse() {
        }
        
        public TrataDadosResponse(int TrataDadosResult, string xRetTexto, int xRetNumero) {
            this.TrataDadosResult = TrataDadosResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TrataDadosV2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class TrataDadosV2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public bool xAplicGarcon;
        
        public TrataDadosV2Request() {
        }
        
        public TrataDadosV2Request(string xUsuario, string xTexto, int xIdPedido, bool xAplicGarcon) {
            this.xUsuario = xUsuario;
            this.xTexto = xTexto;
            this.xIdPedido = xIdPedido;
            this.xAplicGarcon = xAplicGarcon;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TrataDadosV2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class TrataDadosV2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int TrataDadosV2Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public TrataDadosV2Response() {
        }
        
        public TrataDadosV2Response(int TrataDadosV2Result, string xRetTexto, int xRetNumero) {
            this.TrataDadosV2Result = TrataDadosV2Result;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AlterarServico", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class AlterarServicoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public bool xAplicGarcon;
        
        public AlterarServicoRequest() {
        }
        
        public AlterarServicoRequest(string xUsuario, int xIdPedido, bool xAplicGarcon) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xAplicGarcon = xAplicGarcon;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AlterarServicoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class AlterarServicoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int AlterarServicoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public AlterarServicoResponse() {
        }
        
        public AlterarServicoResponse(int AlterarServicoResult, string xRetTexto, int xRetNumero) {
            this.AlterarServicoResult = AlterarServicoResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoComanda", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoComandaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xPedidoComanda;
        
        public LocalizarPedidoComandaRequest() {
        }
        
        public LocalizarPedidoComandaRequest(string xUsuario, string xPedidoComanda) {
            this.xUsuario = xUsuario;
            this.xPedidoComanda = xPedidoComanda;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoComandaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoComandaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int LocalizarPedidoComandaResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool xNovoPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int xRetNumero;
        
        public LocalizarPedidoComandaResponse() {
        }
        
        public LocalizarPedidoComandaResponse(int LocalizarPedidoComandaResult, bool xNovoPedido, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoComandaResult = LocalizarPedidoComandaResult;
            this.xNovoPedido = xNovoPedido;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarCep", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarCepRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xCep;
        
        public LocalizarCepRequest() {
        }
        
        public LocalizarCepRequest(string xCep) {
            this.xCep = xCep;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarCepResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarCepResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool LocalizarCepResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xEndereco;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xBairro;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xMunicipio;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xUF;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int xCodMun;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public int xCodUF;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string xRetTexto;
        
        public LocalizarCepResponse() {
        }
        
        public LocalizarCepResponse(bool LocalizarCepResult, string xEndereco, string xBairro, string xMunicipio, string xUF, int xCodMun, int xCodUF, int xRetNumero, string xRetTexto) {
            this.LocalizarCepResult = LocalizarCepResult;
            this.xEndereco = xEndereco;
            this.xBairro = xBairro;
            this.xMunicipio = xMunicipio;
            this.xUF = xUF;
            this.xCodMun = xCodMun;
            this.xCodUF = xCodUF;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarTodasInformacoes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarTodasInformacoesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xDoc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xNome;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xTelefone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string xLgr;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string xNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string xComplemento;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string xCep;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string xBairro;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public System.Nullable<int> cMun;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public string xMun;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string xUf;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string xInfAdic;
        
        public PedidoSalvarTodasInformacoesRequest() {
        }
        
        public PedidoSalvarTodasInformacoesRequest(string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep, string xBairro, System.Nullable<int> cMun, string xMun, string xUf, string xInfAdic) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xDoc = xDoc;
            this.xNome = xNome;
            this.xTelefone = xTelefone;
            this.xLgr = xLgr;
            this.xNumero = xNumero;
            this.xComplemento = xComplemento;
            this.xCep = xCep;
            this.xBairro = xBairro;
            this.cMun = cMun;
            this.xMun = xMun;
            this.xUf = xUf;
            this.xInfAdic = xInfAdic;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarTodasInformacoesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarTodasInformacoesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoSalvarTodasInformacoesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarTodasInformacoesResponse() {
        }
        
        public PedidoSalvarTodasInformacoesResponse(bool PedidoSalvarTodasInformacoesResult, string xRetTexto, int xRetNumero) {
            this.PedidoSalvarTodasInformacoesResult = PedidoSalvarTodasInformacoesResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarTodasInformacoesV2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarTodasInformacoesV2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool xAplicGarcon;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xDoc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xNome;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string xTelefone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string xLgr;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string xNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string xComplemento;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string xCep;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string xBairro;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public System.Nullable<int> cMun;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string xMun;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string xUf;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string xInfAdic;
        
        public PedidoSalvarTodasInformacoesV2Request() {
        }
        
        public PedidoSalvarTodasInformacoesV2Request(bool xAplicGarcon, string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep, string xBairro, System.Nullable<int> cMun, string xMun, string xUf, string xInfAdic) {
            this.xAplicGarcon = xAplicGarcon;
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xDoc = xDoc;
            this.xNome = xNome;
            this.xTelefone = xTelefone;
            this.xLgr = xLgr;
            this.xNumero = xNumero;
            this.xComplemento = xComplemento;
            this.xCep = xCep;
            this.xBairro = xBairro;
            this.cMun = cMun;
            this.xMun = xMun;
            this.xUf = xUf;
            this.xInfAdic = xInfAdic;
        }
    }
}
