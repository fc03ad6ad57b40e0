/*
 * WCF client proxy that sends synchronisation calls from the point-of-sale app to the remote
 * service described by ISyncService. Every call goes through ClientBase.Channel. Most operations
 * that return extra values have three entry points. The first is an explicit interface method that
 * forwards a request message as it is. The second is a public method that builds that request from
 * loose arguments, calls the explicit method, and unpacks the response into a return value and out
 * parameters. The third is an Async method that takes and returns the message objects unchanged.
 * Exceptions raised by the channel reach the caller, since nothing here catches them.
 */
using TelriZo.TerminalServer.Classe.wsSyncService;

namespace Cytanex.PDV.WPF.wsProsuperSync {
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these one-line forwarders, so stepping into
    /// a call lands in the WCF plumbing or the caller, not here.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SyncServiceClient : global::System.ServiceModel.ClientBase<ISyncService>, ISyncService {
        
        /// <summary>
        /// Uses the endpoint in the application configuration whose contract matches the
        /// ConfigurationName set on ISyncService, so the config file must define it.
        /// </summary>
        public SyncServiceClient() {
        }
        
        /// <summary>
        /// Picks a named endpoint element from configuration, for when more than one endpoint uses
        /// this contract.
        /// </summary>
        public SyncServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Takes binding and behaviour from the named endpoint but replaces its address with the
        /// given string, so the server can change at run time without editing config.
        /// </summary>
        public SyncServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Same as the string overload, but takes a ready EndpointAddress, which can also carry
        /// identity and headers.
        /// </summary>
        public SyncServiceClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Needs no configuration at all: the caller supplies the binding and the address in code.
        /// </summary>
        public SyncServiceClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Plain pass-through. The operation has no out values, so it needs no request or response
        /// wrapper and the int comes straight from the channel.
        /// </summary>
        public int retStatusServico() {
            return base.Channel.retStatusServico();
        }
        
        public global::System.Threading.Tasks.Task<int> retStatusServicoAsync() {
            return base.Channel.retStatusServicoAsync();
        }
        
        /// <summary>
        /// A separate service operation with its own SOAP action, not an alias of retStatusServico.
        /// It also forwards the int unchanged.
        /// </summary>
        public int RetornaStatusServico() {
            return base.Channel.RetornaStatusServico();
        }
        
        public global::System.Threading.Tasks.Task<int> RetornaStatusServicoAsync() {
            return base.Channel.RetornaStatusServicoAsync();
        }
        
        /// <summary>
        /// Sends a single string and gets the raw byte array back. With no out values there is no
        /// message wrapper to unpack.
        /// </summary>
        public byte[] RetornaXmlRecepcao(string xTexto) {
            return base.Channel.RetornaXmlRecepcao(xTexto);
        }
        
        public global::System.Threading.Tasks.Task<byte[]> RetornaXmlRecepcaoAsync(string xTexto) {
            return base.Channel.RetornaXmlRecepcaoAsync(xTexto);
        }
        
        /// <summary>
        /// Explicit implementation of the message-based contract method. EditorBrowsable Advanced
        /// hides it from normal IntelliSense, so callers see the unpacked overload below. It is
        /// reached only through an ISyncService reference.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        retNNfMovimentacaoAtualResponse ISyncService.retNNfMovimentacaoAtual(retNNfMovimentacaoAtualRequest request) {
            return base.Channel.retNNfMovimentacaoAtual(request);
        }
        
        /// <summary>
        /// Copies the two arguments into a new request, then calls through the ISyncService cast so
        /// the explicit method above is used. It splits the response into two out values and a
        /// result. For example, a response with xRetNumero 0, xRetTexto "ok" and a byte result
        /// gives the caller those three values unchanged. The response is not checked, so the out
        /// values mean whatever the server put in them.
        /// </summary>
        public byte[] retNNfMovimentacaoAtual(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            retNNfMovimentacaoAtualRequest inValue = new retNNfMovimentacaoAtualRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            retNNfMovimentacaoAtualResponse retVal = ((ISyncService)(this)).retNNfMovimentacaoAtual(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.retNNfMovimentacaoAtualResult;
        }
        
        /// <summary>
        /// The async form skips the unpacking. The caller gets the whole response object and must
        /// read xRetNumero, xRetTexto and the Result field itself.
        /// </summary>
        public global::System.Threading.Tasks.Task<retNNfMovimentacaoAtualResponse> retNNfMovimentacaoAtualAsync(retNNfMovimentacaoAtualRequest request) {
            return base.Channel.retNNfMovimentacaoAtualAsync(request);
        }
        
        /// <summary>
        /// Hidden message-based forwarder for the stock operation, following the same pattern as
        /// retNNfMovimentacaoAtual.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        retProdutoEstoqueResponse ISyncService.retProdutoEstoque(retProdutoEstoqueRequest request) {
            return base.Channel.retProdutoEstoque(request);
        }
        
        /// <summary>
        /// Same wrap, call and unpack steps as retNNfMovimentacaoAtual, reading
        /// retProdutoEstoqueResult as the returned bytes.
        /// </summary>
        public byte[] retProdutoEstoque(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            retProdutoEstoqueRequest inValue = new retProdutoEstoqueRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            retProdutoEstoqueResponse retVal = ((ISyncService)(this)).retProdutoEstoque(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.retProdutoEstoqueResult;
        }
        
        /// <summary>
        /// Returns the raw response task; the caller unpacks it.
        /// </summary>
        public global::System.Threading.Tasks.Task<retProdutoEstoqueResponse> retProdutoEstoqueAsync(retProdutoEstoqueRequest request) {
            return base.Channel.retProdutoEstoqueAsync(request);
        }
        
        /// <summary>
        /// Hidden message-based forwarder for retCadastros.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        retCadastrosResponse ISyncService.retCadastros(retCadastrosRequest request) {
            return base.Channel.retCadastros(request);
        }
        
        /// <summary>
        /// Builds retCadastrosRequest from the byte parameters and password, then returns
        /// retCadastrosResult with the status number and text as out values.
        /// </summary>
        public byte[] retCadastros(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            retCadastrosRequest inValue = new retCadastrosRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            retCadastrosResponse retVal = ((ISyncService)(this)).retCadastros(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.retCadastrosResult;
        }
        
        public global::System.Threading.Tasks.Task<retCadastrosResponse> retCadastrosAsync(retCadastrosRequest request) {
            return base.Channel.retCadastrosAsync(request);
        }
        
        /// <summary>
        /// Hidden message-based forwarder for envArqIntegracao.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        envArqIntegracaoResponse ISyncService.envArqIntegracao(envArqIntegracaoRequest request) {
            return base.Channel.envArqIntegracao(request);
        }
        
        /// <summary>
        /// Same wrapper pattern. The byte array goes out in the request, and the service's result
        /// bytes come back together with its number and text.
        /// </summary>
        public byte[] envArqIntegracao(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            envArqIntegracaoRequest inValue = new envArqIntegracaoRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            envArqIntegracaoResponse retVal = ((ISyncService)(this)).envArqIntegracao(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.envArqIntegracaoResult;
        }
        
        public global::System.Threading.Tasks.Task<envArqIntegracaoResponse> envArqIntegracaoAsync(envArqIntegracaoRequest request) {
            return base.Channel.envArqIntegracaoAsync(request);
        }
        
        /// <summary>
        /// Hidden message-based forwarder for evProcessarFidelidade.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        evProcessarFidelidadeResponse ISyncService.evProcessarFidelidade(evProcessarFidelidadeRequest request) {
            return base.Channel.evProcessarFidelidade(request);
        }
        
        /// <summary>
        /// Wraps, calls and unpacks like the others, returning evProcessarFidelidadeResult.
        /// </summary>
        public byte[] evProcessarFidelidade(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            evProcessarFidelidadeRequest inValue = new evProcessarFidelidadeRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            evProcessarFidelidadeResponse retVal = ((ISyncService)(this)).evProcessarFidelidade(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.evProcessarFidelidadeResult;
        }
        
        public global::System.Threading.Tasks.Task<evProcessarFidelidadeResponse> evProcessarFidelidadeAsync(evProcessarFidelidadeRequest request) {
            return base.Channel.evProcessarFidelidadeAsync(request);
        }
        
        /// <summary>
        /// Hidden message-based forwarder for retFidelidadePendente.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        retFidelidadePendenteResponse ISyncService.retFidelidadePendente(retFidelidadePendenteRequest request) {
            return base.Channel.retFidelidadePendente(request);
        }
        
        /// <summary>
        /// Same steps, returning retFidelidadePendenteResult with the response's number and text as
        /// out values.
        /// </summary>
        public byte[] retFidelidadePendente(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            retFidelidadePendenteRequest inValue = new retFidelidadePendenteRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            retFidelidadePendenteResponse retVal = ((ISyncService)(this)).retFidelidadePendente(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.retFidelidadePendenteResult;
        }
        
        public global::System.Threading.Tasks.Task<retFidelidadePendenteResponse> retFidelidadePendenteAsync(retFidelidadePendenteRequest request) {
            return base.Channel.retFidelidadePendenteAsync(request);
        }
        
        /// <summary>
        /// Hidden message-based forwarder for evSalvarPagamentoFinanceiro.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        evSalvarPagamentoFinanceiroResponse ISyncService.evSalvarPagamentoFinanceiro(evSalvarPagamentoFinanceiroRequest request) {
            return base.Channel.evSalvarPagamentoFinanceiro(request);
        }
        
        /// <summary>
        /// Same wrap, call and unpack steps, returning evSalvarPagamentoFinanceiroResult.
        /// </summary>
        public byte[] evSalvarPagamentoFinanceiro(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            evSalvarPagamentoFinanceiroRequest inValue = new evSalvarPagamentoFinanceiroRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            evSalvarPagamentoFinanceiroResponse retVal = ((ISyncService)(this)).evSalvarPagamentoFinanceiro(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.evSalvarPagamentoFinanceiroResult;
        }
        
        public global::System.Threading.Tasks.Task<evSalvarPagamentoFinanceiroResponse> evSalvarPagamentoFinanceiroAsync(evSalvarPagamentoFinanceiroRequest request) {
            return base.Channel.evSalvarPagamentoFinanceiroAsync(request);
        }
        
        /// <summary>
        /// Unlike the other operations, this one has no public unpacking overload and no
        /// EditorBrowsable attribute. Callers must cast the client to ISyncService and build
        /// evDeletarPagamentoFinanceiroRequest themselves.
        /// </summary>
        evDeletarPagamentoFinanceiroResponse ISyncService.evDeletarPagamentoFinanceiro(evDeletarPagamentoFinanceiroRequest request) {
            return base.Channel.evDeletarPagamentoFinanceiro(request);
        }
        
        /// <summary>
        /// The async form is also an explicit implementation, so it too can only be called through
        /// an ISyncService reference.
        /// </summary>
        global::System.Threading.Tasks.Task<evDeletarPagamentoFinanceiroResponse> ISyncService.evDeletarPagamentoFinanceiroAsync(evDeletarPagamentoFinanceiroRequest request) {
            return base.Channel.evDeletarPagamentoFinanceiroAsync(request);
        }
        
        /// <summary>
        /// Hidden message-based forwarder for evSalvarRevisoesCaixa.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        evSalvarRevisoesCaixaResponse ISyncService.evSalvarRevisoesCaixa(evSalvarRevisoesCaixaRequest request) {
            return base.Channel.evSalvarRevisoesCaixa(request);
        }
        
        /// <summary>
        /// Same wrapper pattern, returning evSalvarRevisoesCaixaResult.
        /// </summary>
        public byte[] evSalvarRevisoesCaixa(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            evSalvarRevisoesCaixaRequest inValue = new evSalvarRevisoesCaixaRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            evSalvarRevisoesCaixaResponse retVal = ((ISyncService)(this)).evSalvarRevisoesCaixa(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.evSalvarRevisoesCaixaResult;
        }
        
        public global::System.Threading.Tasks.Task<evSalvarRevisoesCaixaResponse> evSalvarRevisoesCaixaAsync(evSalvarRevisoesCaixaRequest request) {
            return base.Channel.evSalvarRevisoesCaixaAsync(request);
        }
        
        /// <summary>
        /// Hidden message-based forwarder for evSalvarMovStatus.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        evSalvarMovStatusResponse ISyncService.evSalvarMovStatus(evSalvarMovStatusRequest request) {
            return base.Channel.evSalvarMovStatus(request);
        }
        
        /// <summary>
        /// Same wrap, call and unpack steps, returning evSalvarMovStatusResult.
        /// </summary>
        public byte[] evSalvarMovStatus(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            evSalvarMovStatusRequest inValue = new evSalvarMovStatusRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            evSalvarMovStatusResponse retVal = ((ISyncService)(this)).evSalvarMovStatus(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.evSalvarMovStatusResult;
        }
        
        public global::System.Threading.Tasks.Task<evSalvarMovStatusResponse> evSalvarMovStatusAsync(evSalvarMovStatusRequest request) {
            return base.Channel.evSalvarMovStatusAsync(request);
        }
        
        /// <summary>
        /// Hidden message-based forwarder for retMovimentacoes.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        retMovimentacoesResponse ISyncService.retMovimentacoes(retMovimentacoesRequest request) {
            return base.Channel.retMovimentacoes(request);
        }
        
        /// <summary>
        /// Same wrapper pattern as the other byte-parameter operations, returning
        /// retMovimentacoesResult with the status out values.
        /// </summary>
        public byte[] retMovimentacoes(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            retMovimentacoesRequest inValue = new retMovimentacoesRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            retMovimentacoesResponse retVal = ((ISyncService)(this)).retMovimentacoes(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.retMovimentacoesResult;
        }
        
        /// <summary>
        /// Returns the whole response task without unpacking.
        /// </summary>
        public global::System.Threading.Tasks.Task<retMovimentacoesResponse> retMovimentacoesAsync(retMovimentacoesRequest request) {
            return base.Channel.retMovimentacoesAsync(request);
        }
    }
}
