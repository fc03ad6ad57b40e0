/*
 * WCF service contract shared by the client proxy and the service description. It pairs each
 * operation with a synchronous and a Task-returning method. Three operations pass plain values.
 * The rest take and return message classes that each bundle a byte parameter block and a password,
 * and bring back a byte result with a number and a text. The proxy turns those messages into
 * method arguments and out values. Both halves of each pair share one SOAP action, so they are the
 * same call on the wire.
 */
namespace TelriZo.TerminalServer.Classe.wsSyncService {
    /// <summary>
    /// ConfigurationName is the contract name that endpoint elements in the application config must
    /// use. It is how the parameterless proxy constructor finds its endpoint, regardless of this
    /// interface's namespace.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="wsProsuperSync.ISyncService")]
    public interface ISyncService {
        
        /// <summary>
        /// Action is the SOAP action header sent with the request, and ReplyAction is the one
        /// expected on the reply. Both must match the server's contract exactly, or dispatch fails.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retStatusServico", ReplyAction="http://tempuri.org/ISyncService/retStatusServicoResponse")]
        int retStatusServico();
        
        /// <summary>
        /// Uses the same Action and ReplyAction as the synchronous method, so WCF treats the pair
        /// as one operation. The server sees no difference between the two calls.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retStatusServico", ReplyAction="http://tempuri.org/ISyncService/retStatusServicoResponse")]
        global::System.Threading.Tasks.Task<int> retStatusServicoAsync();
        
        /// <summary>
        /// Separate operation from retStatusServico: its action string differs, so the server
        /// dispatches it on its own.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/RetornaStatusServico", ReplyAction="http://tempuri.org/ISyncService/RetornaStatusServicoResponse")]
        int RetornaStatusServico();
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/RetornaStatusServico", ReplyAction="http://tempuri.org/ISyncService/RetornaStatusServicoResponse")]
        global::System.Threading.Tasks.Task<int> RetornaStatusServicoAsync();
        
        /// <summary>
        /// Takes a plain string and returns bytes directly, so it needs no message-contract
        /// wrapper.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/RetornaXmlRecepcao", ReplyAction="http://tempuri.org/ISyncService/RetornaXmlRecepcaoResponse")]
        byte[] RetornaXmlRecepcao(string xTexto);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/RetornaXmlRecepcao", ReplyAction="http://tempuri.org/ISyncService/RetornaXmlRecepcaoResponse")]
        global::System.Threading.Tasks.Task<byte[]> RetornaXmlRecepcaoAsync(string xTexto);
        
        /// <summary>
        /// Takes and returns wrapper classes instead of loose parameters. The request carries
        /// xBytesParametros and xSenha. The response carries the result bytes plus xRetNumero and
        /// xRetTexto, which the proxy exposes as out parameters.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retNNfMovimentacaoAtual", ReplyAction="http://tempuri.org/ISyncService/retNNfMovimentacaoAtualResponse")]
        retNNfMovimentacaoAtualResponse retNNfMovimentacaoAtual(retNNfMovimentacaoAtualRequest request);
        
        /// <summary>
        /// Async half of the pair. It returns the whole response message, since a Task cannot carry
        /// out parameters.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retNNfMovimentacaoAtual", ReplyAction="http://tempuri.org/ISyncService/retNNfMovimentacaoAtualResponse")]
        global::System.Threading.Tasks.Task<retNNfMovimentacaoAtualResponse> retNNfMovimentacaoAtualAsync(retNNfMovimentacaoAtualRequest request);
        
        /// <summary>
        /// Message-based stock operation with the same request and response layout as
        /// retNNfMovimentacaoAtual.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retProdutoEstoque", ReplyAction="http://tempuri.org/ISyncService/retProdutoEstoqueResponse")]
        retProdutoEstoqueResponse retProdutoEstoque(retProdutoEstoqueRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retProdutoEstoque", ReplyAction="http://tempuri.org/ISyncService/retProdutoEstoqueResponse")]
        global::System.Threading.Tasks.Task<retProdutoEstoqueResponse> retProdutoEstoqueAsync(retProdutoEstoqueRequest request);
        
        /// <summary>
        /// Message-based operation; the proxy unpacks retCadastrosResult from its response.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retCadastros", ReplyAction="http://tempuri.org/ISyncService/retCadastrosResponse")]
        retCadastrosResponse retCadastros(retCadastrosRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retCadastros", ReplyAction="http://tempuri.org/ISyncService/retCadastrosResponse")]
        global::System.Threading.Tasks.Task<retCadastrosResponse> retCadastrosAsync(retCadastrosRequest request);
        
        /// <summary>
        /// Message-based operation that sends the byte block in the request and returns result
        /// bytes with number and text.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/envArqIntegracao", ReplyAction="http://tempuri.org/ISyncService/envArqIntegracaoResponse")]
        envArqIntegracaoResponse envArqIntegracao(envArqIntegracaoRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/envArqIntegracao", ReplyAction="http://tempuri.org/ISyncService/envArqIntegracaoResponse")]
        global::System.Threading.Tasks.Task<envArqIntegracaoResponse> envArqIntegracaoAsync(envArqIntegracaoRequest request);
        
        /// <summary>
        /// Message-based operation with the shared request and response layout.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evProcessarFidelidade", ReplyAction="http://tempuri.org/ISyncService/evProcessarFidelidadeResponse")]
        evProcessarFidelidadeResponse evProcessarFidelidade(evProcessarFidelidadeRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evProcessarFidelidade", ReplyAction="http://tempuri.org/ISyncService/evProcessarFidelidadeResponse")]
        global::System.Threading.Tasks.Task<evProcessarFidelidadeResponse> evProcessarFidelidadeAsync(evProcessarFidelidadeRequest request);
        
        /// <summary>
        /// Message-based operation; the proxy returns retFidelidadePendenteResult.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retFidelidadePendente", ReplyAction="http://tempuri.org/ISyncService/retFidelidadePendenteResponse")]
        retFidelidadePendenteResponse retFidelidadePendente(retFidelidadePendenteRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retFidelidadePendente", ReplyAction="http://tempuri.org/ISyncService/retFidelidadePendenteResponse")]
        global::System.Threading.Tasks.Task<retFidelidadePendenteResponse> retFidelidadePendenteAsync(retFidelidadePendenteRequest request);
        
        /// <summary>
        /// Message-based operation with the shared layout of byte parameters and password.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarPagamentoFinanceiro", ReplyAction="http://tempuri.org/ISyncService/evSalvarPagamentoFinanceiroResponse")]
        evSalvarPagamentoFinanceiroResponse evSalvarPagamentoFinanceiro(evSalvarPagamentoFinanceiroRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarPagamentoFinanceiro", ReplyAction="http://tempuri.org/ISyncService/evSalvarPagamentoFinanceiroResponse")]
        global::System.Threading.Tasks.Task<evSalvarPagamentoFinanceiroResponse> evSalvarPagamentoFinanceiroAsync(evSalvarPagamentoFinanceiroRequest request);
        
        /// <summary>
        /// Declared like the other message-based operations. On the client side, though, it is
        /// implemented only explicitly, with no unpacking overload.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evDeletarPagamentoFinanceiro", ReplyAction="http://tempuri.org/ISyncService/evDeletarPagamentoFinanceiroResponse")]
        evDeletarPagamentoFinanceiroResponse evDeletarPagamentoFinanceiro(evDeletarPagamentoFinanceiroRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evDeletarPagamentoFinanceiro", ReplyAction="http://tempuri.org/ISyncService/evDeletarPagamentoFinanceiroResponse")]
        global::System.Threading.Tasks.Task<evDeletarPagamentoFinanceiroResponse> evDeletarPagamentoFinanceiroAsync(evDeletarPagamentoFinanceiroRequest request);
        
        /// <summary>
        /// Message-based operation; the action strings must match the server for dispatch to
        /// succeed.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarRevisoesCaixa", ReplyAction="http://tempuri.org/ISyncService/evSalvarRevisoesCaixaResponse")]
        evSalvarRevisoesCaixaResponse evSalvarRevisoesCaixa(evSalvarRevisoesCaixaRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarRevisoesCaixa", ReplyAction="http://tempuri.org/ISyncService/evSalvarRevisoesCaixaResponse")]
        global::System.Threading.Tasks.Task<evSalvarRevisoesCaixaResponse> evSalvarRevisoesCaixaAsync(evSalvarRevisoesCaixaRequest request);
        
        /// <summary>
        /// Message-based operation with the shared request and response layout.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarMovStatus", ReplyAction="http://tempuri.org/ISyncService/evSalvarMovStatusResponse")]
        evSalvarMovStatusResponse evSalvarMovStatus(evSalvarMovStatusRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/evSalvarMovStatus", ReplyAction="http://tempuri.org/ISyncService/evSalvarMovStatusResponse")]
        global::System.Threading.Tasks.Task<evSalvarMovStatusResponse> evSalvarMovStatusAsync(evSalvarMovStatusRequest request);
        
        /// <summary>
        /// Message-based operation; its result bytes reach the caller through the proxy's
        /// retMovimentacoes overload.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retMovimentacoes", ReplyAction="http://tempuri.org/ISyncService/retMovimentacoesResponse")]
        retMovimentacoesResponse retMovimentacoes(retMovimentacoesRequest request);
        
        /// <summary>
        /// Async half; it shares the action strings, so it is the same operation on the wire.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyncService/retMovimentacoes", ReplyAction="http://tempuri.org/ISyncService/retMovimentacoesResponse")]
        global::System.Threading.Tasks.Task<retMovimentacoesResponse> retMovimentacoesAsync(retMovimentacoesRequest request);
    }
}
