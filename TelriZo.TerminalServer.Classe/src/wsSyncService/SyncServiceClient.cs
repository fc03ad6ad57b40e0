namespace TelriZo.TerminalServer.Classe.wsSyncService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SyncServiceClient : System.ServiceModel.ClientBase<ISyncService>, ISyncService {
    
        public SyncServiceClient() {
        }
    
        public SyncServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
    
        public SyncServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
    
        public SyncServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
    
        public SyncServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
    
        public int RetornaStatusServico() {
            return base.Channel.RetornaStatusServico();
        }
        
        public System.Threading.Tasks.Task<int> RetornaStatusServicoAsync() {
            return base.Channel.RetornaStatusServicoAsync();
        }
        
        public byte[] RetornaXmlRecepcao(string xTexto) {
            return base.Channel.RetornaXmlRecepcao(xTexto);
        }
        
        public System.Threading.Tasks.Task<byte[]> RetornaXmlRecepcaoAsync(string xTexto) {
            return base.Channel.RetornaXmlRecepcaoAsync(xTexto);
        }
        
        public int retStatusServico() {
            return base.Channel.retStatusServico();
        }
        
        public System.Threading.Tasks.Task<int> retStatusServicoAsync() {
            return base.Channel.retStatusServicoAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        retNNfMovimentacaoAtualResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.retNNfMovimentacaoAtual(retNNfMovimentacaoAtualRequest request) {
            return base.Channel.retNNfMovimentacaoAtual(request);
        }

        public byte[] retNNfMovimentacaoAtual(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            retNNfMovimentacaoAtualRequest inValue = new retNNfMovimentacaoAtualRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            retNNfMovimentacaoAtualResponse retVal = ((ISyncService)(this)).retNNfMovimentacaoAtual(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.retNNfMovimentacaoAtualResult;
        }
        
        public System.Threading.Tasks.Task<retNNfMovimentacaoAtualResponse> retNNfMovimentacaoAtualAsync(retNNfMovimentacaoAtualRequest request) {
            return base.Channel.retNNfMovimentacaoAtualAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        retProdutoEstoqueResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.retProdutoEstoque(retProdutoEstoqueRequest request) {
            return base.Channel.retProdutoEstoque(request);
        }

        public byte[] retProdutoEstoque(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            retProdutoEstoqueRequest inValue = new retProdutoEstoqueRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            retProdutoEstoqueResponse retVal = ((ISyncService)(this)).retProdutoEstoque(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.retProdutoEstoqueResult;
        }
        
        public System.Threading.Tasks.Task<retProdutoEstoqueResponse> retProdutoEstoqueAsync(retProdutoEstoqueRequest request) {
            return base.Channel.retProdutoEstoqueAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        retCadastrosResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.retCadastros(retCadastrosRequest request) {
            return base.Channel.retCadastros(request);
        }

        public byte[] retCadastros(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            retCadastrosRequest inValue = new retCadastrosRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            retCadastrosResponse retVal = ((ISyncService)(this)).retCadastros(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.retCadastrosResult;
        }
        
        public System.Threading.Tasks.Task<retCadastrosResponse> retCadastrosAsync(retCadastrosRequest request) {
            return base.Channel.retCadastrosAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        envArqIntegracaoResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.envArqIntegracao(envArqIntegracaoRequest request) {
            return base.Channel.envArqIntegracao(request);
        }

        public byte[] envArqIntegracao(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            envArqIntegracaoRequest inValue = new envArqIntegracaoRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            envArqIntegracaoResponse retVal = ((ISyncService)(this)).envArqIntegracao(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.envArqIntegracaoResult;
        }
        
        public System.Threading.Tasks.Task<envArqIntegracaoResponse> envArqIntegracaoAsync(envArqIntegracaoRequest request) {
            return base.Channel.envArqIntegracaoAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        evProcessarFidelidadeResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.evProcessarFidelidade(evProcessarFidelidadeRequest request) {
            return base.Channel.evProcessarFidelidade(request);
        }

        public byte[] evProcessarFidelidade(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            evProcessarFidelidadeRequest inValue = new evProcessarFidelidadeRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            evProcessarFidelidadeResponse retVal = ((ISyncService)(this)).evProcessarFidelidade(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.evProcessarFidelidadeResult;
        }
        
        public System.Threading.Tasks.Task<evProcessarFidelidadeResponse> evProcessarFidelidadeAsync(evProcessarFidelidadeRequest request) {
            return base.Channel.evProcessarFidelidadeAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        retFidelidadePendenteResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.retFidelidadePendente(retFidelidadePendenteRequest request) {
            return base.Channel.retFidelidadePendente(request);
        }

        public byte[] retFidelidadePendente(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            retFidelidadePendenteRequest inValue = new retFidelidadePendenteRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            retFidelidadePendenteResponse retVal = ((ISyncService)(this)).retFidelidadePendente(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.retFidelidadePendenteResult;
        }
        
        public System.Threading.Tasks.Task<retFidelidadePendenteResponse> retFidelidadePendenteAsync(retFidelidadePendenteRequest request) {
            return base.Channel.retFidelidadePendenteAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        evSalvarPagamentoFinanceiroResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.evSalvarPagamentoFinanceiro(evSalvarPagamentoFinanceiroRequest request) {
            return base.Channel.evSalvarPagamentoFinanceiro(request);
        }

        public byte[] evSalvarPagamentoFinanceiro(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            evSalvarPagamentoFinanceiroRequest inValue = new evSalvarPagamentoFinanceiroRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            evSalvarPagamentoFinanceiroResponse retVal = ((ISyncService)(this)).evSalvarPagamentoFinanceiro(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.evSalvarPagamentoFinanceiroResult;
        }
        
        public System.Threading.Tasks.Task<evSalvarPagamentoFinanceiroResponse> evSalvarPagamentoFinanceiroAsync(evSalvarPagamentoFinanceiroRequest request) {
            return base.Channel.evSalvarPagamentoFinanceiroAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        evDeletarPagamentoFinanceiroResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.evDeletarPagamentoFinanceiro(evDeletarPagamentoFinanceiroRequest request) {
            return base.Channel.evDeletarPagamentoFinanceiro(request);
        }

        public byte[] evDeletarPagamentoFinanceiro(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            evDeletarPagamentoFinanceiroRequest inValue = new evDeletarPagamentoFinanceiroRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            evDeletarPagamentoFinanceiroResponse retVal = ((ISyncService)(this)).evDeletarPagamentoFinanceiro(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.evDeletarPagamentoFinanceiroResult;
        }
        
        public System.Threading.Tasks.Task<evDeletarPagamentoFinanceiroResponse> evDeletarPagamentoFinanceiroAsync(evDeletarPagamentoFinanceiroRequest request) {
            return base.Channel.evDeletarPagamentoFinanceiroAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        evSalvarRevisoesCaixaResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.evSalvarRevisoesCaixa(evSalvarRevisoesCaixaRequest request) {
            return base.Channel.evSalvarRevisoesCaixa(request);
        }

        public byte[] evSalvarRevisoesCaixa(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            evSalvarRevisoesCaixaRequest inValue = new evSalvarRevisoesCaixaRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            evSalvarRevisoesCaixaResponse retVal = ((ISyncService)(this)).evSalvarRevisoesCaixa(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.evSalvarRevisoesCaixaResult;
        }
        
        public System.Threading.Tasks.Task<evSalvarRevisoesCaixaResponse> evSalvarRevisoesCaixaAsync(evSalvarRevisoesCaixaRequest request) {
            return base.Channel.evSalvarRevisoesCaixaAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        evSalvarMovStatusResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.evSalvarMovStatus(evSalvarMovStatusRequest request) {
            return base.Channel.evSalvarMovStatus(request);
        }

        public byte[] evSalvarMovStatus(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            evSalvarMovStatusRequest inValue = new evSalvarMovStatusRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            evSalvarMovStatusResponse retVal = ((ISyncService)(this)).evSalvarMovStatus(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.evSalvarMovStatusResult;
        }
        
        public System.Threading.Tasks.Task<evSalvarMovStatusResponse> evSalvarMovStatusAsync(evSalvarMovStatusRequest request) {
            return base.Channel.evSalvarMovStatusAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        retMovimentacoesResponse TelriZo.TerminalServer.Classe.wsSyncService.ISyncService.retMovimentacoes(retMovimentacoesRequest request) {
            return base.Channel.retMovimentacoes(request);
        }

        public byte[] retMovimentacoes(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            retMovimentacoesRequest inValue = new retMovimentacoesRequest();
            inValue.xBytesParametros = xBytesParametros;
            inValue.xSenha = xSenha;
            retMovimentacoesResponse retVal = ((ISyncService)(this)).retMovimentacoes(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.retMovimentacoesResult;
        }
        
        public System.Threading.Tasks.Task<retMovimentacoesResponse> retMovimentacoesAsync(retMovimentacoesRequest request) {
            return base.Channel.retMovimentacoesAsync(request);
        }
    }
}
