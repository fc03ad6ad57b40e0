namespace Cytanex.PDV.WPF.wsTerminalSync
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TerminalClient : System.ServiceModel.ClientBase<ITerminal>, ITerminal
    {
        
        public TerminalClient()
        {
        }
        
        public TerminalClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public TerminalClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public TerminalClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public TerminalClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoRetXmlResponse ITerminal.PedidoRetXml(PedidoRetXmlRequest request)
        {
            return base.Channel.PedidoRetXml(request);
        }
        
        public string PedidoRetXml(string xUsuario, int xIdPedido, int xTpMov, int xTpAmb, int xIdLoja, int xNumCaixa, out string xRetTexto, out int xRetNumero)
        {
            PedidoRetXmlRequest inValue = new PedidoRetXmlRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xTpMov = xTpMov;
            inValue.xTpAmb = xTpAmb;
            inValue.xIdLoja = xIdLoja;
            inValue.xNumCaixa = xNumCaixa;
            PedidoRetXmlResponse retVal = ((ITerminal)(this)).PedidoRetXml(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoRetXmlResult;
        }
        
        public System.Threading.Tasks.Task<PedidoRetXmlResponse> PedidoRetXmlAsync(PedidoRetXmlRequest request)
        {
            return base.Channel.PedidoRetXmlAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarTodosPedidosResponse ITerminal.LocalizarTodosPedidos(LocalizarTodosPedidosRequest request)
        {
            return base.Channel.LocalizarTodosPedidos(request);
        }
        
        public System.Data.DataTable LocalizarTodosPedidos(string xUsuario, int xIdPedido, string xComanda, string xDoc, string xNome, int xQtdRegistros, out string xRetTexto, out int xRetNumero)
        {
            LocalizarTodosPedidosRequest inValue = new LocalizarTodosPedidosRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xComanda = xComanda;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xQtdRegistros = xQtdRegistros;
            LocalizarTodosPedidosResponse retVal = ((ITerminal)(this)).LocalizarTodosPedidos(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarTodosPedidosResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarTodosPedidosResponse> LocalizarTodosPedidosAsync(LocalizarTodosPedidosRequest request)
        {
            return base.Channel.LocalizarTodosPedidosAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarPedidoResponse ITerminal.LocalizarPedido(LocalizarPedidoRequest request)
        {
            return base.Channel.LocalizarPedido(request);
        }
        
        public System.Data.DataTable LocalizarPedido(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            LocalizarPedidoRequest inValue = new LocalizarPedidoRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            LocalizarPedidoResponse retVal = ((ITerminal)(this)).LocalizarPedido(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarPedidoResponse> LocalizarPedidoAsync(LocalizarPedidoRequest request)
        {
            return base.Channel.LocalizarPedidoAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarPedidoItensResponse ITerminal.LocalizarPedidoItens(LocalizarPedidoItensRequest request)
        {
            return base.Channel.LocalizarPedidoItens(request);
        }
        
        public System.Data.DataTable LocalizarPedidoItens(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            LocalizarPedidoItensRequest inValue = new LocalizarPedidoItensRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xIndStatus = xIndStatus;
            inValue.xIndProc = xIndProc;
            LocalizarPedidoItensResponse retVal = ((ITerminal)(this)).LocalizarPedidoItens(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoItensResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarPedidoItensResponse> LocalizarPedidoItensAsync(LocalizarPedidoItensRequest request)
        {
            return base.Channel.LocalizarPedidoItensAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoConfirmarResponse ITerminal.PedidoConfirmar(PedidoConfirmarRequest request)
        {
            return base.Channel.PedidoConfirmar(request);
        }
        
        public bool PedidoConfirmar(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            PedidoConfirmarRequest inValue = new PedidoConfirmarRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            PedidoConfirmarResponse retVal = ((ITerminal)(this)).PedidoConfirmar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoConfirmarResult;
        }
        
        public System.Threading.Tasks.Task<PedidoConfirmarResponse> PedidoConfirmarAsync(PedidoConfirmarRequest request)
        {
            return base.Channel.PedidoConfirmarAsync(request);
        }
        
        public int RetornaStatusServico()
        {
            return base.Channel.RetornaStatusServico();
        }
        
        public System.Threading.Tasks.Task<int> RetornaStatusServicoAsync()
        {
            return base.Channel.RetornaStatusServicoAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetornarConfiguracoesResponse ITerminal.RetornarConfiguracoes(RetornarConfiguracoesRequest request)
        {
            return base.Channel.RetornarConfiguracoes(request);
        }
        
        public bool RetornarConfiguracoes(out int xVersaoSync, out string xMultiplicador, out int xTelaPrincipal, out string xInicialComanda, out string xCaminhoImpressora, out string xRetTexto, out int xRetNumero)
        {
            RetornarConfiguracoesRequest inValue = new RetornarConfiguracoesRequest();
            RetornarConfiguracoesResponse retVal = ((ITerminal)(this)).RetornarConfiguracoes(inValue);
            xVersaoSync = retVal.xVersaoSync;
            xMultiplicador = retVal.xMultiplicador;
            xTelaPrincipal = retVal.xTelaPrincipal;
            xInicialComanda = retVal.xInicialComanda;
            xCaminhoImpressora = retVal.xCaminhoImpressora;
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.RetornarConfiguracoesResult;
        }
        
        public System.Threading.Tasks.Task<RetornarConfiguracoesResponse> RetornarConfiguracoesAsync(RetornarConfiguracoesRequest request)
        {
            return base.Channel.RetornarConfiguracoesAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoSalvarResponse ITerminal.PedidoSalvar(PedidoSalvarRequest request)
        {
            return base.Channel.PedidoSalvar(request);
        }
        
        public int PedidoSalvar(string xUsuario, string xComanda, out string xRetTexto, out int xRetNumero)
        {
            PedidoSalvarRequest inValue = new PedidoSalvarRequest();
            inValue.xUsuario = xUsuario;
            inValue.xComanda = xComanda;
            PedidoSalvarResponse retVal = ((ITerminal)(this)).PedidoSalvar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarResult;
        }
        
        public System.Threading.Tasks.Task<PedidoSalvarResponse> PedidoSalvarAsync(PedidoSalvarRequest request)
        {
            return base.Channel.PedidoSalvarAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoSalvarV2Response ITerminal.PedidoSalvarV2(PedidoSalvarV2Request request)
        {
            return base.Channel.PedidoSalvarV2(request);
        }
        
        public int PedidoSalvarV2(string xUsuario, string xComanda, bool xAplicGarcon, out string xRetTexto, out int xRetNumero)
        {
            PedidoSalvarV2Request inValue = new PedidoSalvarV2Request();
            inValue.xUsuario = xUsuario;
            inValue.xComanda = xComanda;
            inValue.xAplicGarcon = xAplicGarcon;
            PedidoSalvarV2Response retVal = ((ITerminal)(this)).PedidoSalvarV2(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarV2Result;
        }
        
        public System.Threading.Tasks.Task<PedidoSalvarV2Response> PedidoSalvarV2Async(PedidoSalvarV2Request request)
        {
            return base.Channel.PedidoSalvarV2Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoSalvarMesaResponse ITerminal.PedidoSalvarMesa(PedidoSalvarMesaRequest request)
        {
            return base.Channel.PedidoSalvarMesa(request);
        }
        
        public int PedidoSalvarMesa(int xIdPedido, int xNroMesa, out string xRetTexto, out int xRetNumero)
        {
            PedidoSalvarMesaRequest inValue = new PedidoSalvarMesaRequest();
            inValue.xIdPedido = xIdPedido;
            inValue.xNroMesa = xNroMesa;
            PedidoSalvarMesaResponse retVal = ((ITerminal)(this)).PedidoSalvarMesa(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarMesaResult;
        }
        
        public System.Threading.Tasks.Task<PedidoSalvarMesaResponse> PedidoSalvarMesaAsync(PedidoSalvarMesaRequest request)
        {
            return base.Channel.PedidoSalvarMesaAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoSalvarNroClienteResponse ITerminal.PedidoSalvarNroCliente(PedidoSalvarNroClienteRequest request)
        {
            return base.Channel.PedidoSalvarNroCliente(request);
        }
        
        public int PedidoSalvarNroCliente(int xIdPedido, int xNroCliente, out string xRetTexto, out int xRetNumero)
        {
            PedidoSalvarNroClienteRequest inValue = new PedidoSalvarNroClienteRequest();
            inValue.xIdPedido = xIdPedido;
            inValue.xNroCliente = xNroCliente;
            PedidoSalvarNroClienteResponse retVal = ((ITerminal)(this)).PedidoSalvarNroCliente(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarNroClienteResult;
        }
        
        public System.Threading.Tasks.Task<PedidoSalvarNroClienteResponse> PedidoSalvarNroClienteAsync(PedidoSalvarNroClienteRequest request)
        {
            return base.Channel.PedidoSalvarNroClienteAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoImportarResponse ITerminal.PedidoImportar(PedidoImportarRequest request)
        {
            return base.Channel.PedidoImportar(request);
        }
        
        public int PedidoImportar(int xIdPedidoOrigem, int xIdPedidoDestino, string xCodVendedor, out string xRetTexto, out int xRetNumero)
        {
            PedidoImportarRequest inValue = new PedidoImportarRequest();
            inValue.xIdPedidoOrigem = xIdPedidoOrigem;
            inValue.xIdPedidoDestino = xIdPedidoDestino;
            inValue.xCodVendedor = xCodVendedor;
            PedidoImportarResponse retVal = ((ITerminal)(this)).PedidoImportar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoImportarResult;
        }
        
        public System.Threading.Tasks.Task<PedidoImportarResponse> PedidoImportarAsync(PedidoImportarRequest request)
        {
            return base.Channel.PedidoImportarAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoSalvarComandaResponse ITerminal.PedidoSalvarComanda(PedidoSalvarComandaRequest request)
        {
            return base.Channel.PedidoSalvarComanda(request);
        }
        
        public int PedidoSalvarComanda(string xUsuario, int xIdPedido, string xComanda, out string xRetTexto, out int xRetNumero)
        {
            PedidoSalvarComandaRequest inValue = new PedidoSalvarComandaRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xComanda = xComanda;
            PedidoSalvarComandaResponse retVal = ((ITerminal)(this)).PedidoSalvarComanda(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarComandaResult;
        }
        
        public System.Threading.Tasks.Task<PedidoSalvarComandaResponse> PedidoSalvarComandaAsync(PedidoSalvarComandaRequest request)
        {
            return base.Channel.PedidoSalvarComandaAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoSalvarClienteResponse ITerminal.PedidoSalvarCliente(PedidoSalvarClienteRequest request)
        {
            return base.Channel.PedidoSalvarCliente(request);
        }
        
        public bool PedidoSalvarCliente(string xUsuario, int xIdPedido, string xDoc, string xNome, out string xRetTexto, out int xRetNumero)
        {
            PedidoSalvarClienteRequest inValue = new PedidoSalvarClienteRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            PedidoSalvarClienteResponse retVal = ((ITerminal)(this)).PedidoSalvarCliente(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarClienteResult;
        }
        
        public System.Threading.Tasks.Task<PedidoSalvarClienteResponse> PedidoSalvarClienteAsync(PedidoSalvarClienteRequest request)
        {
            return base.Channel.PedidoSalvarClienteAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoSalvarInfAdicResponse ITerminal.PedidoSalvarInfAdic(PedidoSalvarInfAdicRequest request)
        {
            return base.Channel.PedidoSalvarInfAdic(request);
        }
        
        public bool PedidoSalvarInfAdic(string xUsuario, int xIdPedido, string xInfAdic, out string xRetTexto, out int xRetNumero)
        {
            PedidoSalvarInfAdicRequest inValue = new PedidoSalvarInfAdicRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xInfAdic = xInfAdic;
            PedidoSalvarInfAdicResponse retVal = ((ITerminal)(this)).PedidoSalvarInfAdic(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarInfAdicResult;
        }
        
        public System.Threading.Tasks.Task<PedidoSalvarInfAdicResponse> PedidoSalvarInfAdicAsync(PedidoSalvarInfAdicRequest request)
        {
            return base.Channel.PedidoSalvarInfAdicAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoItensSalvarResponse ITerminal.PedidoItensSalvar(PedidoItensSalvarRequest request)
        {
            return base.Channel.PedidoItensSalvar(request);
        }
        
        public int PedidoItensSalvar(string xUsuario, int xIdItem, int xIdPedido, string xCodVendedor, string xCodigo, string xUCom, decimal xVOrig, decimal xVUnCom, decimal xQtde, string xInfAdic, string xDescProduto, string xCategoria, string xSubcategoria, string xSetor, out string xRetTexto, out int xRetNumero)
        {
            PedidoItensSalvarRequest inValue = new PedidoItensSalvarRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            inValue.xIdPedido = xIdPedido;
            inValue.xCodVendedor = xCodVendedor;
            inValue.xCodigo = xCodigo;
            inValue.xUCom = xUCom;
            inValue.xVOrig = xVOrig;
            inValue.xVUnCom = xVUnCom;
            inValue.xQtde = xQtde;
            inValue.xInfAdic = xInfAdic;
            inValue.xDescProduto = xDescProduto;
            inValue.xCategoria = xCategoria;
            inValue.xSubcategoria = xSubcategoria;
            inValue.xSetor = xSetor;
            PedidoItensSalvarResponse retVal = ((ITerminal)(this)).PedidoItensSalvar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensSalvarResult;
        }
        
        public System.Threading.Tasks.Task<PedidoItensSalvarResponse> PedidoItensSalvarAsync(PedidoItensSalvarRequest request)
        {
            return base.Channel.PedidoItensSalvarAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoItensProcessoInicialResponse ITerminal.PedidoItensProcessoInicial(PedidoItensProcessoInicialRequest request)
        {
            return base.Channel.PedidoItensProcessoInicial(request);
        }
        
        public bool PedidoItensProcessoInicial(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            PedidoItensProcessoInicialRequest inValue = new PedidoItensProcessoInicialRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            PedidoItensProcessoInicialResponse retVal = ((ITerminal)(this)).PedidoItensProcessoInicial(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensProcessoInicialResult;
        }
        
        public System.Threading.Tasks.Task<PedidoItensProcessoInicialResponse> PedidoItensProcessoInicialAsync(PedidoItensProcessoInicialRequest request)
        {
            return base.Channel.PedidoItensProcessoInicialAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoItensProcessoResponse ITerminal.PedidoItensProcesso(PedidoItensProcessoRequest request)
        {
            return base.Channel.PedidoItensProcesso(request);
        }
        
        public bool PedidoItensProcesso(string xUsuario, int xIdItem, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            PedidoItensProcessoRequest inValue = new PedidoItensProcessoRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            inValue.xIndProc = xIndProc;
            PedidoItensProcessoResponse retVal = ((ITerminal)(this)).PedidoItensProcesso(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensProcessoResult;
        }
        
        public System.Threading.Tasks.Task<PedidoItensProcessoResponse> PedidoItensProcessoAsync(PedidoItensProcessoRequest request)
        {
            return base.Channel.PedidoItensProcessoAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoProcessoResponse ITerminal.PedidoProcesso(PedidoProcessoRequest request)
        {
            return base.Channel.PedidoProcesso(request);
        }
        
        public bool PedidoProcesso(string xUsuario, int xNroPedido, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            PedidoProcessoRequest inValue = new PedidoProcessoRequest();
            inValue.xUsuario = xUsuario;
            inValue.xNroPedido = xNroPedido;
            inValue.xIndProc = xIndProc;
            PedidoProcessoResponse retVal = ((ITerminal)(this)).PedidoProcesso(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoProcessoResult;
        }
        
        public System.Threading.Tasks.Task<PedidoProcessoResponse> PedidoProcessoAsync(PedidoProcessoRequest request)
        {
            return base.Channel.PedidoProcessoAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoLocalizarItemResponse ITerminal.PedidoLocalizarItem(PedidoLocalizarItemRequest request)
        {
            return base.Channel.PedidoLocalizarItem(request);
        }
        
        public int PedidoLocalizarItem(string xUsuario, int xIdPedido, string xCodigo, out string xRetTexto, out int xRetNumero)
        {
            PedidoLocalizarItemRequest inValue = new PedidoLocalizarItemRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xCodigo = xCodigo;
            PedidoLocalizarItemResponse retVal = ((ITerminal)(this)).PedidoLocalizarItem(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoLocalizarItemResult;
        }
        
        public System.Threading.Tasks.Task<PedidoLocalizarItemResponse> PedidoLocalizarItemAsync(PedidoLocalizarItemRequest request)
        {
            return base.Channel.PedidoLocalizarItemAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoItensCancelarResponse ITerminal.PedidoItensCancelar(PedidoItensCancelarRequest request)
        {
            return base.Channel.PedidoItensCancelar(request);
        }
        
        public bool PedidoItensCancelar(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            PedidoItensCancelarRequest inValue = new PedidoItensCancelarRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            PedidoItensCancelarResponse retVal = ((ITerminal)(this)).PedidoItensCancelar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensCancelarResult;
        }
        
        public System.Threading.Tasks.Task<PedidoItensCancelarResponse> PedidoItensCancelarAsync(PedidoItensCancelarRequest request)
        {
            return base.Channel.PedidoItensCancelarAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoCancelarResponse ITerminal.PedidoCancelar(PedidoCancelarRequest request)
        {
            return base.Channel.PedidoCancelar(request);
        }
        
        public bool PedidoCancelar(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            PedidoCancelarRequest inValue = new PedidoCancelarRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            PedidoCancelarResponse retVal = ((ITerminal)(this)).PedidoCancelar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoCancelarResult;
        }
        
        public System.Threading.Tasks.Task<PedidoCancelarResponse> PedidoCancelarAsync(PedidoCancelarRequest request)
        {
            return base.Channel.PedidoCancelarAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoReabrirResponse ITerminal.PedidoReabrir(PedidoReabrirRequest request)
        {
            return base.Channel.PedidoReabrir(request);
        }
        
        public bool PedidoReabrir(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            PedidoReabrirRequest inValue = new PedidoReabrirRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            PedidoReabrirResponse retVal = ((ITerminal)(this)).PedidoReabrir(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoReabrirResult;
        }
        
        public System.Threading.Tasks.Task<PedidoReabrirResponse> PedidoReabrirAsync(PedidoReabrirRequest request)
        {
            return base.Channel.PedidoReabrirAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoSolicitaFechamentoResponse ITerminal.PedidoSolicitaFechamento(PedidoSolicitaFechamentoRequest request)
        {
            return base.Channel.PedidoSolicitaFechamento(request);
        }
        
        public bool PedidoSolicitaFechamento(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            PedidoSolicitaFechamentoRequest inValue = new PedidoSolicitaFechamentoRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            PedidoSolicitaFechamentoResponse retVal = ((ITerminal)(this)).PedidoSolicitaFechamento(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSolicitaFechamentoResult;
        }
        
        public System.Threading.Tasks.Task<PedidoSolicitaFechamentoResponse> PedidoSolicitaFechamentoAsync(PedidoSolicitaFechamentoRequest request)
        {
            return base.Channel.PedidoSolicitaFechamentoAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoSolicitaFechamentoClientesResponse ITerminal.PedidoSolicitaFechamentoClientes(PedidoSolicitaFechamentoClientesRequest request)
        {
            return base.Channel.PedidoSolicitaFechamentoClientes(request);
        }
        
        public bool PedidoSolicitaFechamentoClientes(string xUsuario, int xIdPedido, int xNroPessoas, out string xRetTexto, out int xRetNumero)
        {
            PedidoSolicitaFechamentoClientesRequest inValue = new PedidoSolicitaFechamentoClientesRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xNroPessoas = xNroPessoas;
            PedidoSolicitaFechamentoClientesResponse retVal = ((ITerminal)(this)).PedidoSolicitaFechamentoClientes(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSolicitaFechamentoClientesResult;
        }
        
        public System.Threading.Tasks.Task<PedidoSolicitaFechamentoClientesResponse> PedidoSolicitaFechamentoClientesAsync(PedidoSolicitaFechamentoClientesRequest request)
        {
            return base.Channel.PedidoSolicitaFechamentoClientesAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoItensOpcoesSalvarResponse ITerminal.PedidoItensOpcoesSalvar(PedidoItensOpcoesSalvarRequest request)
        {
            return base.Channel.PedidoItensOpcoesSalvar(request);
        }
        
        public int PedidoItensOpcoesSalvar(string xUsuario, int xIdItem, string xDescOpcao, out string xRetTexto, out int xRetNumero)
        {
            PedidoItensOpcoesSalvarRequest inValue = new PedidoItensOpcoesSalvarRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            inValue.xDescOpcao = xDescOpcao;
            PedidoItensOpcoesSalvarResponse retVal = ((ITerminal)(this)).PedidoItensOpcoesSalvar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensOpcoesSalvarResult;
        }
        
        public System.Threading.Tasks.Task<PedidoItensOpcoesSalvarResponse> PedidoItensOpcoesSalvarAsync(PedidoItensOpcoesSalvarRequest request)
        {
            return base.Channel.PedidoItensOpcoesSalvarAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoItensOpcoesCancelarResponse ITerminal.PedidoItensOpcoesCancelar(PedidoItensOpcoesCancelarRequest request)
        {
            return base.Channel.PedidoItensOpcoesCancelar(request);
        }
        
        public bool PedidoItensOpcoesCancelar(string xUsuario, int xIdOpcao, out string xRetTexto, out int xRetNumero)
        {
            PedidoItensOpcoesCancelarRequest inValue = new PedidoItensOpcoesCancelarRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdOpcao = xIdOpcao;
            PedidoItensOpcoesCancelarResponse retVal = ((ITerminal)(this)).PedidoItensOpcoesCancelar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensOpcoesCancelarResult;
        }
        
        public System.Threading.Tasks.Task<PedidoItensOpcoesCancelarResponse> PedidoItensOpcoesCancelarAsync(PedidoItensOpcoesCancelarRequest request)
        {
            return base.Channel.PedidoItensOpcoesCancelarAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EvPedidoEnviaWsResponse ITerminal.EvPedidoEnviaWs(EvPedidoEnviaWsRequest request)
        {
            return base.Channel.EvPedidoEnviaWs(request);
        }
        
        public bool EvPedidoEnviaWs(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            EvPedidoEnviaWsRequest inValue = new EvPedidoEnviaWsRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            EvPedidoEnviaWsResponse retVal = ((ITerminal)(this)).EvPedidoEnviaWs(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.EvPedidoEnviaWsResult;
        }
        
        public System.Threading.Tasks.Task<EvPedidoEnviaWsResponse> EvPedidoEnviaWsAsync(EvPedidoEnviaWsRequest request)
        {
            return base.Channel.EvPedidoEnviaWsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EvPedidoImprimirResponse ITerminal.EvPedidoImprimir(EvPedidoImprimirRequest request)
        {
            return base.Channel.EvPedidoImprimir(request);
        }
        
        public bool EvPedidoImprimir(string xUsuario, int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon, out string xRetTexto, out int xRetNumero)
        {
            EvPedidoImprimirRequest inValue = new EvPedidoImprimirRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xCaminhoImpressora = xCaminhoImpressora;
            inValue.xCobrarCouvertGarcon = xCobrarCouvertGarcon;
            EvPedidoImprimirResponse retVal = ((ITerminal)(this)).EvPedidoImprimir(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.EvPedidoImprimirResult;
        }
        
        public System.Threading.Tasks.Task<EvPedidoImprimirResponse> EvPedidoImprimirAsync(EvPedidoImprimirRequest request)
        {
            return base.Channel.EvPedidoImprimirAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TrataDadosResponse ITerminal.TrataDados(TrataDadosRequest request)
        {
            return base.Channel.TrataDados(request);
        }
        
        public int TrataDados(string xUsuario, string xTexto, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            TrataDadosRequest inValue = new TrataDadosRequest();
            inValue.xUsuario = xUsuario;
            inValue.xTexto = xTexto;
            inValue.xIdPedido = xIdPedido;
            TrataDadosResponse retVal = ((ITerminal)(this)).TrataDados(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.TrataDadosResult;
        }
        
        public System.Threading.Tasks.Task<TrataDadosResponse> TrataDadosAsync(TrataDadosRequest request)
        {
            return base.Channel.TrataDadosAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TrataDadosV2Response ITerminal.TrataDadosV2(TrataDadosV2Request request)
        {
            return base.Channel.TrataDadosV2(request);
        }
        
        public int TrataDadosV2(string xUsuario, string xTexto, int xIdPedido, bool xAplicGarcon, out string xRetTexto, out int xRetNumero)
        {
            TrataDadosV2Request inValue = new TrataDadosV2Request();
            inValue.xUsuario = xUsuario;
            inValue.xTexto = xTexto;
            inValue.xIdPedido = xIdPedido;
            inValue.xAplicGarcon = xAplicGarcon;
            TrataDadosV2Response retVal = ((ITerminal)(this)).TrataDadosV2(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.TrataDadosV2Result;
        }
        
        public System.Threading.Tasks.Task<TrataDadosV2Response> TrataDadosV2Async(TrataDadosV2Request request)
        {
            return base.Channel.TrataDadosV2Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AlterarServicoResponse ITerminal.AlterarServico(AlterarServicoRequest request)
        {
            return base.Channel.AlterarServico(request);
        }
        
        public int AlterarServico(string xUsuario, int xIdPedido, bool xAplicGarcon, out string xRetTexto, out int xRetNumero)
        {
            AlterarServicoRequest inValue = new AlterarServicoRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xAplicGarcon = xAplicGarcon;
            AlterarServicoResponse retVal = ((ITerminal)(this)).AlterarServico(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.AlterarServicoResult;
        }
        
        public System.Threading.Tasks.Task<AlterarServicoResponse> AlterarServicoAsync(AlterarServicoRequest request)
        {
            return base.Channel.AlterarServicoAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarPedidoComandaResponse ITerminal.LocalizarPedidoComanda(LocalizarPedidoComandaRequest request)
        {
            return base.Channel.LocalizarPedidoComanda(request);
        }
        
        public int LocalizarPedidoComanda(string xUsuario, string xPedidoComanda, out bool xNovoPedido, out string xRetTexto, out int xRetNumero)
        {
            LocalizarPedidoComandaRequest inValue = new LocalizarPedidoComandaRequest();
            inValue.xUsuario = xUsuario;
            inValue.xPedidoComanda = xPedidoComanda;
            LocalizarPedidoComandaResponse retVal = ((ITerminal)(this)).LocalizarPedidoComanda(inValue);
            xNovoPedido = retVal.xNovoPedido;
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoComandaResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarPedidoComandaResponse> LocalizarPedidoComandaAsync(LocalizarPedidoComandaRequest request)
        {
            return base.Channel.LocalizarPedidoComandaAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarCepResponse ITerminal.LocalizarCep(LocalizarCepRequest request)
        {
            return base.Channel.LocalizarCep(request);
        }
        
        public bool LocalizarCep(string xCep, out string xEndereco, out string xBairro, out string xMunicipio, out string xUF, out int xCodMun, out int xCodUF, out int xRetNumero, out string xRetTexto)
        {
            LocalizarCepRequest inValue = new LocalizarCepRequest();
            inValue.xCep = xCep;
            LocalizarCepResponse retVal = ((ITerminal)(this)).LocalizarCep(inValue);
            xEndereco = retVal.xEndereco;
            xBairro = retVal.xBairro;
            xMunicipio = retVal.xMunicipio;
            xUF = retVal.xUF;
            xCodMun = retVal.xCodMun;
            xCodUF = retVal.xCodUF;
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.LocalizarCepResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarCepResponse> LocalizarCepAsync(LocalizarCepRequest request)
        {
            return base.Channel.LocalizarCepAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoSalvarTodasInformacoesResponse ITerminal.PedidoSalvarTodasInformacoes(PedidoSalvarTodasInformacoesRequest request)
        {
            return base.Channel.PedidoSalvarTodasInformacoes(request);
        }
        
        public bool PedidoSalvarTodasInformacoes(string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep, string xBairro, System.Nullable<int> cMun, string xMun, string xUf, string xInfAdic, out string xRetTexto, out int xRetNumero)
        {
            PedidoSalvarTodasInformacoesRequest inValue = new PedidoSalvarTodasInformacoesRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xTelefone = xTelefone;
            inValue.xLgr = xLgr;
            inValue.xNumero = xNumero;
            inValue.xComplemento = xComplemento;
            inValue.xCep = xCep;
            inValue.xBairro = xBairro;
            inValue.cMun = cMun;
            inValue.xMun = xMun;
            inValue.xUf = xUf;
            inValue.xInfAdic = xInfAdic;
            PedidoSalvarTodasInformacoesResponse retVal = ((ITerminal)(this)).PedidoSalvarTodasInformacoes(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarTodasInformacoesResult;
        }
        
        public System.Threading.Tasks.Task<PedidoSalvarTodasInformacoesResponse> PedidoSalvarTodasInformacoesAsync(PedidoSalvarTodasInformacoesRequest request)
        {
            return base.Channel.PedidoSalvarTodasInformacoesAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoSalvarTodasInformacoesV2Response ITerminal.PedidoSalvarTodasInformacoesV2(PedidoSalvarTodasInformacoesV2Request request)
        {
            return base.Channel.PedidoSalvarTodasInformacoesV2(request);
        }
        
        public bool PedidoSalvarTodasInformacoesV2(bool xAplicGarcon, string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep, string xBairro, System.Nullable<int> cMun, string xMun, string xUf, string xInfAdic, out string xRetTexto, out int xRetNumero)
        {
            PedidoSalvarTodasInformacoesV2Request inValue = new PedidoSalvarTodasInformacoesV2Request();
            inValue.xAplicGarcon = xAplicGarcon;
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xTelefone = xTelefone;
            inValue.xLgr = xLgr;
            inValue.xNumero = xNumero;
            inValue.xComplemento = xComplemento;
            inValue.xCep = xCep;
            inValue.xBairro = xBairro;
            inValue.cMun = cMun;
            inValue.xMun = xMun;
            inValue.xUf = xUf;
            inValue.xInfAdic = xInfAdic;
            PedidoSalvarTodasInformacoesV2Response retVal = ((ITerminal)(this)).PedidoSalvarTodasInformacoesV2(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarTodasInformacoesV2Result;
        }
        
        public System.Threading.Tasks.Task<PedidoSalvarTodasInformacoesV2Response> PedidoSalvarTodasInformacoesV2Async(PedidoSalvarTodasInformacoesV2Request request)
        {
            return base.Channel.PedidoSalvarTodasInformacoesV2Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PedidoItensOpcoesSelecionadosResponse ITerminal.PedidoItensOpcoesSelecionados(PedidoItensOpcoesSelecionadosRequest request)
        {
            return base.Channel.PedidoItensOpcoesSelecionados(request);
        }
        
        public string PedidoItensOpcoesSelecionados(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            PedidoItensOpcoesSelecionadosRequest inValue = new PedidoItensOpcoesSelecionadosRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            PedidoItensOpcoesSelecionadosResponse retVal = ((ITerminal)(this)).PedidoItensOpcoesSelecionados(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensOpcoesSelecionadosResult;
        }
        
        public System.Threading.Tasks.Task<PedidoItensOpcoesSelecionadosResponse> PedidoItensOpcoesSelecionadosAsync(PedidoItensOpcoesSelecionadosRequest request)
        {
            return base.Channel.PedidoItensOpcoesSelecionadosAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarClienteSyncResponse ITerminal.LocalizarClienteSync(LocalizarClienteSyncRequest request)
        {
            return base.Channel.LocalizarClienteSync(request);
        }
        
        public System.Data.DataTable LocalizarClienteSync(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero)
        {
            LocalizarClienteSyncRequest inValue = new LocalizarClienteSyncRequest();
            inValue.xUsuario = xUsuario;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xEndereco = xEndereco;
            inValue.xTelefone = xTelefone;
            LocalizarClienteSyncResponse retVal = ((ITerminal)(this)).LocalizarClienteSync(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarClienteSyncResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarClienteSyncResponse> LocalizarClienteSyncAsync(LocalizarClienteSyncRequest request)
        {
            return base.Channel.LocalizarClienteSyncAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarPedidoTableResponse ITerminal.LocalizarPedidoTable(LocalizarPedidoTableRequest request)
        {
            return base.Channel.LocalizarPedidoTable(request);
        }
        
        public System.Data.DataTable LocalizarPedidoTable(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            LocalizarPedidoTableRequest inValue = new LocalizarPedidoTableRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            LocalizarPedidoTableResponse retVal = ((ITerminal)(this)).LocalizarPedidoTable(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoTableResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarPedidoTableResponse> LocalizarPedidoTableAsync(LocalizarPedidoTableRequest request)
        {
            return base.Channel.LocalizarPedidoTableAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarAbertoPedidosResponse ITerminal.LocalizarAbertoPedidos(LocalizarAbertoPedidosRequest request)
        {
            return base.Channel.LocalizarAbertoPedidos(request);
        }
        
        public System.Data.DataTable LocalizarAbertoPedidos(string xUsuario, out string xRetTexto, out int xRetNumero)
        {
            LocalizarAbertoPedidosRequest inValue = new LocalizarAbertoPedidosRequest();
            inValue.xUsuario = xUsuario;
            LocalizarAbertoPedidosResponse retVal = ((ITerminal)(this)).LocalizarAbertoPedidos(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarAbertoPedidosResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarAbertoPedidosResponse> LocalizarAbertoPedidosAsync(LocalizarAbertoPedidosRequest request)
        {
            return base.Channel.LocalizarAbertoPedidosAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarPedidoItemResponse ITerminal.LocalizarPedidoItem(LocalizarPedidoItemRequest request)
        {
            return base.Channel.LocalizarPedidoItem(request);
        }
        
        public System.Data.DataTable LocalizarPedidoItem(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            LocalizarPedidoItemRequest inValue = new LocalizarPedidoItemRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            LocalizarPedidoItemResponse retVal = ((ITerminal)(this)).LocalizarPedidoItem(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoItemResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarPedidoItemResponse> LocalizarPedidoItemAsync(LocalizarPedidoItemRequest request)
        {
            return base.Channel.LocalizarPedidoItemAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarClienteResponse ITerminal.LocalizarCliente(LocalizarClienteRequest request)
        {
            return base.Channel.LocalizarCliente(request);
        }
        
        public System.Data.DataTable LocalizarCliente(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero)
        {
            LocalizarClienteRequest inValue = new LocalizarClienteRequest();
            inValue.xUsuario = xUsuario;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xEndereco = xEndereco;
            inValue.xTelefone = xTelefone;
            LocalizarClienteResponse retVal = ((ITerminal)(this)).LocalizarCliente(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarClienteResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarClienteResponse> LocalizarClienteAsync(LocalizarClienteRequest request)
        {
            return base.Channel.LocalizarClienteAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarProdutoCategoriaResponse ITerminal.LocalizarProdutoCategoria(LocalizarProdutoCategoriaRequest request)
        {
            return base.Channel.LocalizarProdutoCategoria(request);
        }
        
        public System.Data.DataTable LocalizarProdutoCategoria(string xUsuario, string xCategoria, out string xRetTexto, out int xRetNumero)
        {
            LocalizarProdutoCategoriaRequest inValue = new LocalizarProdutoCategoriaRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCategoria = xCategoria;
            LocalizarProdutoCategoriaResponse retVal = ((ITerminal)(this)).LocalizarProdutoCategoria(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoCategoriaResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarProdutoCategoriaResponse> LocalizarProdutoCategoriaAsync(LocalizarProdutoCategoriaRequest request)
        {
            return base.Channel.LocalizarProdutoCategoriaAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarProdutoSubCategoriaResponse ITerminal.LocalizarProdutoSubCategoria(LocalizarProdutoSubCategoriaRequest request)
        {
            return base.Channel.LocalizarProdutoSubCategoria(request);
        }
        
        public System.Data.DataTable LocalizarProdutoSubCategoria(string xUsuario, string xCategoria, string xSubCategoria, out string xRetTexto, out int xRetNumero)
        {
            LocalizarProdutoSubCategoriaRequest inValue = new LocalizarProdutoSubCategoriaRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCategoria = xCategoria;
            inValue.xSubCategoria = xSubCategoria;
            LocalizarProdutoSubCategoriaResponse retVal = ((ITerminal)(this)).LocalizarProdutoSubCategoria(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoSubCategoriaResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarProdutoSubCategoriaResponse> LocalizarProdutoSubCategoriaAsync(LocalizarProdutoSubCategoriaRequest request)
        {
            return base.Channel.LocalizarProdutoSubCategoriaAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarProdutoResponse ITerminal.LocalizarProduto(LocalizarProdutoRequest request)
        {
            return base.Channel.LocalizarProduto(request);
        }
        
        public System.Data.DataTable LocalizarProduto(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao, out string xRetTexto, out int xRetNumero)
        {
            LocalizarProdutoRequest inValue = new LocalizarProdutoRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCategoria = xCategoria;
            inValue.xSubcategoria = xSubcategoria;
            inValue.xCodigo = xCodigo;
            inValue.xDescricao = xDescricao;
            LocalizarProdutoResponse retVal = ((ITerminal)(this)).LocalizarProduto(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarProdutoResponse> LocalizarProdutoAsync(LocalizarProdutoRequest request)
        {
            return base.Channel.LocalizarProdutoAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarUsuarioResponse ITerminal.LocalizarUsuario(LocalizarUsuarioRequest request)
        {
            return base.Channel.LocalizarUsuario(request);
        }
        
        public System.Data.DataTable LocalizarUsuario(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha, out string xRetTexto, out int xRetNumero)
        {
            LocalizarUsuarioRequest inValue = new LocalizarUsuarioRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCodigo = xCodigo;
            inValue.xUsuarioTerm = xUsuarioTerm;
            inValue.xNome = xNome;
            inValue.xSenha = xSenha;
            LocalizarUsuarioResponse retVal = ((ITerminal)(this)).LocalizarUsuario(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarUsuarioResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarUsuarioResponse> LocalizarUsuarioAsync(LocalizarUsuarioRequest request)
        {
            return base.Channel.LocalizarUsuarioAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarPedidoItensSetoresResponse ITerminal.LocalizarPedidoItensSetores(LocalizarPedidoItensSetoresRequest request)
        {
            return base.Channel.LocalizarPedidoItensSetores(request);
        }
        
        public System.Data.DataTable LocalizarPedidoItensSetores(string xUsuario, string xSetores, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            LocalizarPedidoItensSetoresRequest inValue = new LocalizarPedidoItensSetoresRequest();
            inValue.xUsuario = xUsuario;
            inValue.xSetores = xSetores;
            inValue.xIndProc = xIndProc;
            LocalizarPedidoItensSetoresResponse retVal = ((ITerminal)(this)).LocalizarPedidoItensSetores(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoItensSetoresResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarPedidoItensSetoresResponse> LocalizarPedidoItensSetoresAsync(LocalizarPedidoItensSetoresRequest request)
        {
            return base.Channel.LocalizarPedidoItensSetoresAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarOpcoesResponse ITerminal.LocalizarOpcoes(LocalizarOpcoesRequest request)
        {
            return base.Channel.LocalizarOpcoes(request);
        }
        
        public System.Data.DataTable LocalizarOpcoes(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            LocalizarOpcoesRequest inValue = new LocalizarOpcoesRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            LocalizarOpcoesResponse retVal = ((ITerminal)(this)).LocalizarOpcoes(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarOpcoesResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarOpcoesResponse> LocalizarOpcoesAsync(LocalizarOpcoesRequest request)
        {
            return base.Channel.LocalizarOpcoesAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarPedidoItensOpcoesResponse ITerminal.LocalizarPedidoItensOpcoes(LocalizarPedidoItensOpcoesRequest request)
        {
            return base.Channel.LocalizarPedidoItensOpcoes(request);
        }
        
        public System.Data.DataTable LocalizarPedidoItensOpcoes(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            LocalizarPedidoItensOpcoesRequest inValue = new LocalizarPedidoItensOpcoesRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            LocalizarPedidoItensOpcoesResponse retVal = ((ITerminal)(this)).LocalizarPedidoItensOpcoes(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoItensOpcoesResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarPedidoItensOpcoesResponse> LocalizarPedidoItensOpcoesAsync(LocalizarPedidoItensOpcoesRequest request)
        {
            return base.Channel.LocalizarPedidoItensOpcoesAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarProdutoEstoqueResponse ITerminal.LocalizarProdutoEstoque(LocalizarProdutoEstoqueRequest request)
        {
            return base.Channel.LocalizarProdutoEstoque(request);
        }
        
        public System.Data.DataTable LocalizarProdutoEstoque(string xUsuario, string xCodigo, out string xRetTexto, out int xRetNumero)
        {
            LocalizarProdutoEstoqueRequest inValue = new LocalizarProdutoEstoqueRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCodigo = xCodigo;
            LocalizarProdutoEstoqueResponse retVal = ((ITerminal)(this)).LocalizarProdutoEstoque(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoEstoqueResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarProdutoEstoqueResponse> LocalizarProdutoEstoqueAsync(LocalizarProdutoEstoqueRequest request)
        {
            return base.Channel.LocalizarProdutoEstoqueAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListaMesasResponse ITerminal.ListaMesas(ListaMesasRequest request)
        {
            return base.Channel.ListaMesas(request);
        }
        
        public System.Data.DataTable ListaMesas(string xUsuario, out string xRetTexto, out int xRetNumero)
        {
            ListaMesasRequest inValue = new ListaMesasRequest();
            inValue.xUsuario = xUsuario;
            ListaMesasResponse retVal = ((ITerminal)(this)).ListaMesas(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.ListaMesasResult;
        }
        
        public System.Threading.Tasks.Task<ListaMesasResponse> ListaMesasAsync(ListaMesasRequest request)
        {
            return base.Channel.ListaMesasAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarUltimoValorProdutoCepResponse ITerminal.LocalizarUltimoValorProdutoCep(LocalizarUltimoValorProdutoCepRequest request)
        {
            return base.Channel.LocalizarUltimoValorProdutoCep(request);
        }
        
        public System.Data.DataTable LocalizarUltimoValorProdutoCep(string xUsuario, int xIdPedido, string xCodProduto, out string xRetTexto, out int xRetNumero)
        {
            LocalizarUltimoValorProdutoCepRequest inValue = new LocalizarUltimoValorProdutoCepRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xCodProduto = xCodProduto;
            LocalizarUltimoValorProdutoCepResponse retVal = ((ITerminal)(this)).LocalizarUltimoValorProdutoCep(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarUltimoValorProdutoCepResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarUltimoValorProdutoCepResponse> LocalizarUltimoValorProdutoCepAsync(LocalizarUltimoValorProdutoCepRequest request)
        {
            return base.Channel.LocalizarUltimoValorProdutoCepAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarPedidoStrResponse ITerminal.LocalizarPedidoStr(LocalizarPedidoStrRequest request)
        {
            return base.Channel.LocalizarPedidoStr(request);
        }
        
        public string LocalizarPedidoStr(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            LocalizarPedidoStrRequest inValue = new LocalizarPedidoStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            LocalizarPedidoStrResponse retVal = ((ITerminal)(this)).LocalizarPedidoStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoStrResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarPedidoStrResponse> LocalizarPedidoStrAsync(LocalizarPedidoStrRequest request)
        {
            return base.Channel.LocalizarPedidoStrAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarClienteSyncStrResponse ITerminal.LocalizarClienteSyncStr(LocalizarClienteSyncStrRequest request)
        {
            return base.Channel.LocalizarClienteSyncStr(request);
        }
        
        public string LocalizarClienteSyncStr(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero)
        {
            LocalizarClienteSyncStrRequest inValue = new LocalizarClienteSyncStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xEndereco = xEndereco;
            inValue.xTelefone = xTelefone;
            LocalizarClienteSyncStrResponse retVal = ((ITerminal)(this)).LocalizarClienteSyncStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarClienteSyncStrResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarClienteSyncStrResponse> LocalizarClienteSyncStrAsync(LocalizarClienteSyncStrRequest request)
        {
            return base.Channel.LocalizarClienteSyncStrAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarPedidoTableStrResponse ITerminal.LocalizarPedidoTableStr(LocalizarPedidoTableStrRequest request)
        {
            return base.Channel.LocalizarPedidoTableStr(request);
        }
        
        public string LocalizarPedidoTableStr(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            LocalizarPedidoTableStrRequest inValue = new LocalizarPedidoTableStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            LocalizarPedidoTableStrResponse retVal = ((ITerminal)(this)).LocalizarPedidoTableStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoTableStrResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarPedidoTableStrResponse> LocalizarPedidoTableStrAsync(LocalizarPedidoTableStrRequest request)
        {
            return base.Channel.LocalizarPedidoTableStrAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarPedidoItensStrResponse ITerminal.LocalizarPedidoItensStr(LocalizarPedidoItensStrRequest request)
        {
            return base.Channel.LocalizarPedidoItensStr(request);
        }
        
        public string LocalizarPedidoItensStr(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            LocalizarPedidoItensStrRequest inValue = new LocalizarPedidoItensStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xIndStatus = xIndStatus;
            inValue.xIndProc = xIndProc;
            LocalizarPedidoItensStrResponse retVal = ((ITerminal)(this)).LocalizarPedidoItensStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoItensStrResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarPedidoItensStrResponse> LocalizarPedidoItensStrAsync(LocalizarPedidoItensStrRequest request)
        {
            return base.Channel.LocalizarPedidoItensStrAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarClienteStrResponse ITerminal.LocalizarClienteStr(LocalizarClienteStrRequest request)
        {
            return base.Channel.LocalizarClienteStr(request);
        }
        
        public string LocalizarClienteStr(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero)
        {
            LocalizarClienteStrRequest inValue = new LocalizarClienteStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xEndereco = xEndereco;
            inValue.xTelefone = xTelefone;
            LocalizarClienteStrResponse retVal = ((ITerminal)(this)).LocalizarClienteStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarClienteStrResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarClienteStrResponse> LocalizarClienteStrAsync(LocalizarClienteStrRequest request)
        {
            return base.Channel.LocalizarClienteStrAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarProdutoCategoriaStrResponse ITerminal.LocalizarProdutoCategoriaStr(LocalizarProdutoCategoriaStrRequest request)
        {
            return base.Channel.LocalizarProdutoCategoriaStr(request);
        }
        
        public string LocalizarProdutoCategoriaStr(string xUsuario, string xCategoria, out string xRetTexto, out int xRetNumero)
        {
            LocalizarProdutoCategoriaStrRequest inValue = new LocalizarProdutoCategoriaStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCategoria = xCategoria;
            LocalizarProdutoCategoriaStrResponse retVal = ((ITerminal)(this)).LocalizarProdutoCategoriaStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoCategoriaStrResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarProdutoCategoriaStrResponse> LocalizarProdutoCategoriaStrAsync(LocalizarProdutoCategoriaStrRequest request)
        {
            return base.Channel.LocalizarProdutoCategoriaStrAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarProdutoSubCategoriaStrResponse ITerminal.LocalizarProdutoSubCategoriaStr(LocalizarProdutoSubCategoriaStrRequest request)
        {
            return base.Channel.LocalizarProdutoSubCategoriaStr(request);
        }
        
        public string LocalizarProdutoSubCategoriaStr(string xUsuario, string xCategoria, string xSubCategoria, out string xRetTexto, out int xRetNumero)
        {
            LocalizarProdutoSubCategoriaStrRequest inValue = new LocalizarProdutoSubCategoriaStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCategoria = xCategoria;
            inValue.xSubCategoria = xSubCategoria;
            LocalizarProdutoSubCategoriaStrResponse retVal = ((ITerminal)(this)).LocalizarProdutoSubCategoriaStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoSubCategoriaStrResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarProdutoSubCategoriaStrResponse> LocalizarProdutoSubCategoriaStrAsync(LocalizarProdutoSubCategoriaStrRequest request)
        {
            return base.Channel.LocalizarProdutoSubCategoriaStrAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarProdutoStrResponse ITerminal.LocalizarProdutoStr(LocalizarProdutoStrRequest request)
        {
            return base.Channel.LocalizarProdutoStr(request);
        }
        
        public string LocalizarProdutoStr(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao, out string xRetTexto, out int xRetNumero)
        {
            LocalizarProdutoStrRequest inValue = new LocalizarProdutoStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCategoria = xCategoria;
            inValue.xSubcategoria = xSubcategoria;
            inValue.xCodigo = xCodigo;
            inValue.xDescricao = xDescricao;
            LocalizarProdutoStrResponse retVal = ((ITerminal)(this)).LocalizarProdutoStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoStrResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarProdutoStrResponse> LocalizarProdutoStrAsync(LocalizarProdutoStrRequest request)
        {
            return base.Channel.LocalizarProdutoStrAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarPedidoItensSetoresStrResponse ITerminal.LocalizarPedidoItensSetoresStr(LocalizarPedidoItensSetoresStrRequest request)
        {
            return base.Channel.LocalizarPedidoItensSetoresStr(request);
        }
        
        public string LocalizarPedidoItensSetoresStr(string xUsuario, string xSetores, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            LocalizarPedidoItensSetoresStrRequest inValue = new LocalizarPedidoItensSetoresStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xSetores = xSetores;
            inValue.xIndProc = xIndProc;
            LocalizarPedidoItensSetoresStrResponse retVal = ((ITerminal)(this)).LocalizarPedidoItensSetoresStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoItensSetoresStrResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarPedidoItensSetoresStrResponse> LocalizarPedidoItensSetoresStrAsync(LocalizarPedidoItensSetoresStrRequest request)
        {
            return base.Channel.LocalizarPedidoItensSetoresStrAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarOpcoesStrResponse ITerminal.LocalizarOpcoesStr(LocalizarOpcoesStrRequest request)
        {
            return base.Channel.LocalizarOpcoesStr(request);
        }
        
        public string LocalizarOpcoesStr(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            LocalizarOpcoesStrRequest inValue = new LocalizarOpcoesStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            LocalizarOpcoesStrResponse retVal = ((ITerminal)(this)).LocalizarOpcoesStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarOpcoesStrResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarOpcoesStrResponse> LocalizarOpcoesStrAsync(LocalizarOpcoesStrRequest request)
        {
            return base.Channel.LocalizarOpcoesStrAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarPedidoItensOpcoesStrResponse ITerminal.LocalizarPedidoItensOpcoesStr(LocalizarPedidoItensOpcoesStrRequest request)
        {
            return base.Channel.LocalizarPedidoItensOpcoesStr(request);
        }
        
        public string LocalizarPedidoItensOpcoesStr(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            LocalizarPedidoItensOpcoesStrRequest inValue = new LocalizarPedidoItensOpcoesStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            LocalizarPedidoItensOpcoesStrResponse retVal = ((ITerminal)(this)).LocalizarPedidoItensOpcoesStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoItensOpcoesStrResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarPedidoItensOpcoesStrResponse> LocalizarPedidoItensOpcoesStrAsync(LocalizarPedidoItensOpcoesStrRequest request)
        {
            return base.Channel.LocalizarPedidoItensOpcoesStrAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarProdutoEstoqueStrResponse ITerminal.LocalizarProdutoEstoqueStr(LocalizarProdutoEstoqueStrRequest request)
        {
            return base.Channel.LocalizarProdutoEstoqueStr(request);
        }
        
        public string LocalizarProdutoEstoqueStr(string xUsuario, string xCodigo, out string xRetTexto, out int xRetNumero)
        {
            LocalizarProdutoEstoqueStrRequest inValue = new LocalizarProdutoEstoqueStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCodigo = xCodigo;
            LocalizarProdutoEstoqueStrResponse retVal = ((ITerminal)(this)).LocalizarProdutoEstoqueStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoEstoqueStrResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarProdutoEstoqueStrResponse> LocalizarProdutoEstoqueStrAsync(LocalizarProdutoEstoqueStrRequest request)
        {
            return base.Channel.LocalizarProdutoEstoqueStrAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocalizarUsuarioStrResponse ITerminal.LocalizarUsuarioStr(LocalizarUsuarioStrRequest request)
        {
            return base.Channel.LocalizarUsuarioStr(request);
        }
        
        public string LocalizarUsuarioStr(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha, out string xRetTexto, out int xRetNumero)
        {
            LocalizarUsuarioStrRequest inValue = new LocalizarUsuarioStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCodigo = xCodigo;
            inValue.xUsuarioTerm = xUsuarioTerm;
            inValue.xNome = xNome;
            inValue.xSenha = xSenha;
            LocalizarUsuarioStrResponse retVal = ((ITerminal)(this)).LocalizarUsuarioStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarUsuarioStrResult;
        }
        
        public System.Threading.Tasks.Task<LocalizarUsuarioStrResponse> LocalizarUsuarioStrAsync(LocalizarUsuarioStrRequest request)
        {
            return base.Channel.LocalizarUsuarioStrAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListaMesasStrResponse ITerminal.ListaMesasStr(ListaMesasStrRequest request)
        {
            return base.Channel.ListaMesasStr(request);
        }
        
        public string ListaMesasStr(string xUsuario, out string xRetTexto, out int xRetNumero)
        {
            ListaMesasStrRequest inValue = new ListaMesasStrRequest();
            inValue.xUsuario = xUsuario;
            ListaMesasStrResponse retVal = ((ITerminal)(this)).ListaMesasStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.ListaMesasStrResult;
        }
        
        public System.Threading.Tasks.Task<ListaMesasStrResponse> ListaMesasStrAsync(ListaMesasStrRequest request)
        {
            return base.Channel.ListaMesasStrAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GerarRelatorioGestorResponse ITerminal.GerarRelatorioGestor(GerarRelatorioGestorRequest request)
        {
            return base.Channel.GerarRelatorioGestor(request);
        }
        
        public string GerarRelatorioGestor(string xDominio, string xSistema, int xTpRelatorio, string xXMLFiltro, out string xRetTexto, out int xRetNumero)
        {
            GerarRelatorioGestorRequest inValue = new GerarRelatorioGestorRequest();
            inValue.xDominio = xDominio;
            inValue.xSistema = xSistema;
            inValue.xTpRelatorio = xTpRelatorio;
            inValue.xXMLFiltro = xXMLFiltro;
            GerarRelatorioGestorResponse retVal = ((ITerminal)(this)).GerarRelatorioGestor(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.GerarRelatorioGestorResult;
        }
        
        public System.Threading.Tasks.Task<GerarRelatorioGestorResponse> GerarRelatorioGestorAsync(GerarRelatorioGestorRequest request)
        {
            return base.Channel.GerarRelatorioGestorAsync(request);
        }
    }
}
