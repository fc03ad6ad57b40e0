namespace Cytanex.PDV.WPF.wsTerminalSync
{


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "wsTerminalSync.ITerminal")]
    public interface ITerminal
    {

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoRetXml", ReplyAction = "http://tempuri.org/ITerminal/PedidoRetXmlResponse")]
        PedidoRetXmlResponse PedidoRetXml(PedidoRetXmlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoRetXml", ReplyAction = "http://tempuri.org/ITerminal/PedidoRetXmlResponse")]
        System.Threading.Tasks.Task<PedidoRetXmlResponse> PedidoRetXmlAsync(PedidoRetXmlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarTodosPedidos", ReplyAction = "http://tempuri.org/ITerminal/LocalizarTodosPedidosResponse")]
        LocalizarTodosPedidosResponse LocalizarTodosPedidos(LocalizarTodosPedidosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarTodosPedidos", ReplyAction = "http://tempuri.org/ITerminal/LocalizarTodosPedidosResponse")]
        System.Threading.Tasks.Task<LocalizarTodosPedidosResponse> LocalizarTodosPedidosAsync(LocalizarTodosPedidosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedido", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoResponse")]
        LocalizarPedidoResponse LocalizarPedido(LocalizarPedidoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedido", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoResponse")]
        System.Threading.Tasks.Task<LocalizarPedidoResponse> LocalizarPedidoAsync(LocalizarPedidoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoItens", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoItensResponse")]
        LocalizarPedidoItensResponse LocalizarPedidoItens(LocalizarPedidoItensRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoItens", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoItensResponse")]
        System.Threading.Tasks.Task<LocalizarPedidoItensResponse> LocalizarPedidoItensAsync(LocalizarPedidoItensRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoConfirmar", ReplyAction = "http://tempuri.org/ITerminal/PedidoConfirmarResponse")]
        PedidoConfirmarResponse PedidoConfirmar(PedidoConfirmarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoConfirmar", ReplyAction = "http://tempuri.org/ITerminal/PedidoConfirmarResponse")]
        System.Threading.Tasks.Task<PedidoConfirmarResponse> PedidoConfirmarAsync(PedidoConfirmarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/RetornaStatusServico", ReplyAction = "http://tempuri.org/ITerminal/RetornaStatusServicoResponse")]
        int RetornaStatusServico();
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/RetornaStatusServico", ReplyAction = "http://tempuri.org/ITerminal/RetornaStatusServicoResponse")]
        System.Threading.Tasks.Task<int> RetornaStatusServicoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/RetornarConfiguracoes", ReplyAction = "http://tempuri.org/ITerminal/RetornarConfiguracoesResponse")]
        RetornarConfiguracoesResponse RetornarConfiguracoes(RetornarConfiguracoesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/RetornarConfiguracoes", ReplyAction = "http://tempuri.org/ITerminal/RetornarConfiguracoesResponse")]
        System.Threading.Tasks.Task<RetornarConfiguracoesResponse> RetornarConfiguracoesAsync(RetornarConfiguracoesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvar", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarResponse")]
        PedidoSalvarResponse PedidoSalvar(PedidoSalvarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvar", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarResponse")]
        System.Threading.Tasks.Task<PedidoSalvarResponse> PedidoSalvarAsync(PedidoSalvarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarV2", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarV2Response")]
        PedidoSalvarV2Response PedidoSalvarV2(PedidoSalvarV2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarV2", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarV2Response")]
        System.Threading.Tasks.Task<PedidoSalvarV2Response> PedidoSalvarV2Async(PedidoSalvarV2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarMesa", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarMesaResponse")]
        PedidoSalvarMesaResponse PedidoSalvarMesa(PedidoSalvarMesaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarMesa", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarMesaResponse")]
        System.Threading.Tasks.Task<PedidoSalvarMesaResponse> PedidoSalvarMesaAsync(PedidoSalvarMesaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarNroCliente", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarNroClienteResponse")]
        PedidoSalvarNroClienteResponse PedidoSalvarNroCliente(PedidoSalvarNroClienteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarNroCliente", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarNroClienteResponse")]
        System.Threading.Tasks.Task<PedidoSalvarNroClienteResponse> PedidoSalvarNroClienteAsync(PedidoSalvarNroClienteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoImportar", ReplyAction = "http://tempuri.org/ITerminal/PedidoImportarResponse")]
        PedidoImportarResponse PedidoImportar(PedidoImportarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoImportar", ReplyAction = "http://tempuri.org/ITerminal/PedidoImportarResponse")]
        System.Threading.Tasks.Task<PedidoImportarResponse> PedidoImportarAsync(PedidoImportarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarComanda", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarComandaResponse")]
        PedidoSalvarComandaResponse PedidoSalvarComanda(PedidoSalvarComandaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarComanda", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarComandaResponse")]
        System.Threading.Tasks.Task<PedidoSalvarComandaResponse> PedidoSalvarComandaAsync(PedidoSalvarComandaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarCliente", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarClienteResponse")]
        PedidoSalvarClienteResponse PedidoSalvarCliente(PedidoSalvarClienteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarCliente", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarClienteResponse")]
        System.Threading.Tasks.Task<PedidoSalvarClienteResponse> PedidoSalvarClienteAsync(PedidoSalvarClienteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarInfAdic", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarInfAdicResponse")]
        PedidoSalvarInfAdicResponse PedidoSalvarInfAdic(PedidoSalvarInfAdicRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarInfAdic", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarInfAdicResponse")]
        System.Threading.Tasks.Task<PedidoSalvarInfAdicResponse> PedidoSalvarInfAdicAsync(PedidoSalvarInfAdicRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoItensSalvar", ReplyAction = "http://tempuri.org/ITerminal/PedidoItensSalvarResponse")]
        PedidoItensSalvarResponse PedidoItensSalvar(PedidoItensSalvarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoItensSalvar", ReplyAction = "http://tempuri.org/ITerminal/PedidoItensSalvarResponse")]
        System.Threading.Tasks.Task<PedidoItensSalvarResponse> PedidoItensSalvarAsync(PedidoItensSalvarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoItensProcessoInicial", ReplyAction = "http://tempuri.org/ITerminal/PedidoItensProcessoInicialResponse")]
        PedidoItensProcessoInicialResponse PedidoItensProcessoInicial(PedidoItensProcessoInicialRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoItensProcessoInicial", ReplyAction = "http://tempuri.org/ITerminal/PedidoItensProcessoInicialResponse")]
        System.Threading.Tasks.Task<PedidoItensProcessoInicialResponse> PedidoItensProcessoInicialAsync(PedidoItensProcessoInicialRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoItensProcesso", ReplyAction = "http://tempuri.org/ITerminal/PedidoItensProcessoResponse")]
        PedidoItensProcessoResponse PedidoItensProcesso(PedidoItensProcessoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoItensProcesso", ReplyAction = "http://tempuri.org/ITerminal/PedidoItensProcessoResponse")]
        System.Threading.Tasks.Task<PedidoItensProcessoResponse> PedidoItensProcessoAsync(PedidoItensProcessoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoProcesso", ReplyAction = "http://tempuri.org/ITerminal/PedidoProcessoResponse")]
        PedidoProcessoResponse PedidoProcesso(PedidoProcessoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoProcesso", ReplyAction = "http://tempuri.org/ITerminal/PedidoProcessoResponse")]
        System.Threading.Tasks.Task<PedidoProcessoResponse> PedidoProcessoAsync(PedidoProcessoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoLocalizarItem", ReplyAction = "http://tempuri.org/ITerminal/PedidoLocalizarItemResponse")]
        PedidoLocalizarItemResponse PedidoLocalizarItem(PedidoLocalizarItemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoLocalizarItem", ReplyAction = "http://tempuri.org/ITerminal/PedidoLocalizarItemResponse")]
        System.Threading.Tasks.Task<PedidoLocalizarItemResponse> PedidoLocalizarItemAsync(PedidoLocalizarItemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoItensCancelar", ReplyAction = "http://tempuri.org/ITerminal/PedidoItensCancelarResponse")]
        PedidoItensCancelarResponse PedidoItensCancelar(PedidoItensCancelarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoItensCancelar", ReplyAction = "http://tempuri.org/ITerminal/PedidoItensCancelarResponse")]
        System.Threading.Tasks.Task<PedidoItensCancelarResponse> PedidoItensCancelarAsync(PedidoItensCancelarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoCancelar", ReplyAction = "http://tempuri.org/ITerminal/PedidoCancelarResponse")]
        PedidoCancelarResponse PedidoCancelar(PedidoCancelarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoCancelar", ReplyAction = "http://tempuri.org/ITerminal/PedidoCancelarResponse")]
        System.Threading.Tasks.Task<PedidoCancelarResponse> PedidoCancelarAsync(PedidoCancelarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoReabrir", ReplyAction = "http://tempuri.org/ITerminal/PedidoReabrirResponse")]
        PedidoReabrirResponse PedidoReabrir(PedidoReabrirRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoReabrir", ReplyAction = "http://tempuri.org/ITerminal/PedidoReabrirResponse")]
        System.Threading.Tasks.Task<PedidoReabrirResponse> PedidoReabrirAsync(PedidoReabrirRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSolicitaFechamento", ReplyAction = "http://tempuri.org/ITerminal/PedidoSolicitaFechamentoResponse")]
        PedidoSolicitaFechamentoResponse PedidoSolicitaFechamento(PedidoSolicitaFechamentoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSolicitaFechamento", ReplyAction = "http://tempuri.org/ITerminal/PedidoSolicitaFechamentoResponse")]
        System.Threading.Tasks.Task<PedidoSolicitaFechamentoResponse> PedidoSolicitaFechamentoAsync(PedidoSolicitaFechamentoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSolicitaFechamentoClientes", ReplyAction = "http://tempuri.org/ITerminal/PedidoSolicitaFechamentoClientesResponse")]
        PedidoSolicitaFechamentoClientesResponse PedidoSolicitaFechamentoClientes(PedidoSolicitaFechamentoClientesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSolicitaFechamentoClientes", ReplyAction = "http://tempuri.org/ITerminal/PedidoSolicitaFechamentoClientesResponse")]
        System.Threading.Tasks.Task<PedidoSolicitaFechamentoClientesResponse> PedidoSolicitaFechamentoClientesAsync(PedidoSolicitaFechamentoClientesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoItensOpcoesSalvar", ReplyAction = "http://tempuri.org/ITerminal/PedidoItensOpcoesSalvarResponse")]
        PedidoItensOpcoesSalvarResponse PedidoItensOpcoesSalvar(PedidoItensOpcoesSalvarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoItensOpcoesSalvar", ReplyAction = "http://tempuri.org/ITerminal/PedidoItensOpcoesSalvarResponse")]
        System.Threading.Tasks.Task<PedidoItensOpcoesSalvarResponse> PedidoItensOpcoesSalvarAsync(PedidoItensOpcoesSalvarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoItensOpcoesCancelar", ReplyAction = "http://tempuri.org/ITerminal/PedidoItensOpcoesCancelarResponse")]
        PedidoItensOpcoesCancelarResponse PedidoItensOpcoesCancelar(PedidoItensOpcoesCancelarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoItensOpcoesCancelar", ReplyAction = "http://tempuri.org/ITerminal/PedidoItensOpcoesCancelarResponse")]
        System.Threading.Tasks.Task<PedidoItensOpcoesCancelarResponse> PedidoItensOpcoesCancelarAsync(PedidoItensOpcoesCancelarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/EvPedidoEnviaWs", ReplyAction = "http://tempuri.org/ITerminal/EvPedidoEnviaWsResponse")]
        EvPedidoEnviaWsResponse EvPedidoEnviaWs(EvPedidoEnviaWsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/EvPedidoEnviaWs", ReplyAction = "http://tempuri.org/ITerminal/EvPedidoEnviaWsResponse")]
        System.Threading.Tasks.Task<EvPedidoEnviaWsResponse> EvPedidoEnviaWsAsync(EvPedidoEnviaWsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/EvPedidoImprimir", ReplyAction = "http://tempuri.org/ITerminal/EvPedidoImprimirResponse")]
        EvPedidoImprimirResponse EvPedidoImprimir(EvPedidoImprimirRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/EvPedidoImprimir", ReplyAction = "http://tempuri.org/ITerminal/EvPedidoImprimirResponse")]
        System.Threading.Tasks.Task<EvPedidoImprimirResponse> EvPedidoImprimirAsync(EvPedidoImprimirRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/TrataDados", ReplyAction = "http://tempuri.org/ITerminal/TrataDadosResponse")]
        TrataDadosResponse TrataDados(TrataDadosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/TrataDados", ReplyAction = "http://tempuri.org/ITerminal/TrataDadosResponse")]
        System.Threading.Tasks.Task<TrataDadosResponse> TrataDadosAsync(TrataDadosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/TrataDadosV2", ReplyAction = "http://tempuri.org/ITerminal/TrataDadosV2Response")]
        TrataDadosV2Response TrataDadosV2(TrataDadosV2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/TrataDadosV2", ReplyAction = "http://tempuri.org/ITerminal/TrataDadosV2Response")]
        System.Threading.Tasks.Task<TrataDadosV2Response> TrataDadosV2Async(TrataDadosV2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/AlterarServico", ReplyAction = "http://tempuri.org/ITerminal/AlterarServicoResponse")]
        AlterarServicoResponse AlterarServico(AlterarServicoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/AlterarServico", ReplyAction = "http://tempuri.org/ITerminal/AlterarServicoResponse")]
        System.Threading.Tasks.Task<AlterarServicoResponse> AlterarServicoAsync(AlterarServicoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoComanda", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoComandaResponse")]
        LocalizarPedidoComandaResponse LocalizarPedidoComanda(LocalizarPedidoComandaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoComanda", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoComandaResponse")]
        System.Threading.Tasks.Task<LocalizarPedidoComandaResponse> LocalizarPedidoComandaAsync(LocalizarPedidoComandaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarCep", ReplyAction = "http://tempuri.org/ITerminal/LocalizarCepResponse")]
        LocalizarCepResponse LocalizarCep(LocalizarCepRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarCep", ReplyAction = "http://tempuri.org/ITerminal/LocalizarCepResponse")]
        System.Threading.Tasks.Task<LocalizarCepResponse> LocalizarCepAsync(LocalizarCepRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarTodasInformacoes", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarTodasInformacoesResponse")]
        PedidoSalvarTodasInformacoesResponse PedidoSalvarTodasInformacoes(PedidoSalvarTodasInformacoesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarTodasInformacoes", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarTodasInformacoesResponse")]
        System.Threading.Tasks.Task<PedidoSalvarTodasInformacoesResponse> PedidoSalvarTodasInformacoesAsync(PedidoSalvarTodasInformacoesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarTodasInformacoesV2", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarTodasInformacoesV2Response")]
        PedidoSalvarTodasInformacoesV2Response PedidoSalvarTodasInformacoesV2(PedidoSalvarTodasInformacoesV2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoSalvarTodasInformacoesV2", ReplyAction = "http://tempuri.org/ITerminal/PedidoSalvarTodasInformacoesV2Response")]
        System.Threading.Tasks.Task<PedidoSalvarTodasInformacoesV2Response> PedidoSalvarTodasInformacoesV2Async(PedidoSalvarTodasInformacoesV2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoItensOpcoesSelecionados", ReplyAction = "http://tempuri.org/ITerminal/PedidoItensOpcoesSelecionadosResponse")]
        PedidoItensOpcoesSelecionadosResponse PedidoItensOpcoesSelecionados(PedidoItensOpcoesSelecionadosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/PedidoItensOpcoesSelecionados", ReplyAction = "http://tempuri.org/ITerminal/PedidoItensOpcoesSelecionadosResponse")]
        System.Threading.Tasks.Task<PedidoItensOpcoesSelecionadosResponse> PedidoItensOpcoesSelecionadosAsync(PedidoItensOpcoesSelecionadosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarClienteSync", ReplyAction = "http://tempuri.org/ITerminal/LocalizarClienteSyncResponse")]
        LocalizarClienteSyncResponse LocalizarClienteSync(LocalizarClienteSyncRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarClienteSync", ReplyAction = "http://tempuri.org/ITerminal/LocalizarClienteSyncResponse")]
        System.Threading.Tasks.Task<LocalizarClienteSyncResponse> LocalizarClienteSyncAsync(LocalizarClienteSyncRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoTable", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoTableResponse")]
        LocalizarPedidoTableResponse LocalizarPedidoTable(LocalizarPedidoTableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoTable", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoTableResponse")]
        System.Threading.Tasks.Task<LocalizarPedidoTableResponse> LocalizarPedidoTableAsync(LocalizarPedidoTableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarAbertoPedidos", ReplyAction = "http://tempuri.org/ITerminal/LocalizarAbertoPedidosResponse")]
        LocalizarAbertoPedidosResponse LocalizarAbertoPedidos(LocalizarAbertoPedidosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarAbertoPedidos", ReplyAction = "http://tempuri.org/ITerminal/LocalizarAbertoPedidosResponse")]
        System.Threading.Tasks.Task<LocalizarAbertoPedidosResponse> LocalizarAbertoPedidosAsync(LocalizarAbertoPedidosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoItem", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoItemResponse")]
        LocalizarPedidoItemResponse LocalizarPedidoItem(LocalizarPedidoItemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoItem", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoItemResponse")]
        System.Threading.Tasks.Task<LocalizarPedidoItemResponse> LocalizarPedidoItemAsync(LocalizarPedidoItemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarCliente", ReplyAction = "http://tempuri.org/ITerminal/LocalizarClienteResponse")]
        LocalizarClienteResponse LocalizarCliente(LocalizarClienteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarCliente", ReplyAction = "http://tempuri.org/ITerminal/LocalizarClienteResponse")]
        System.Threading.Tasks.Task<LocalizarClienteResponse> LocalizarClienteAsync(LocalizarClienteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProdutoCategoria", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoCategoriaResponse")]
        LocalizarProdutoCategoriaResponse LocalizarProdutoCategoria(LocalizarProdutoCategoriaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProdutoCategoria", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoCategoriaResponse")]
        System.Threading.Tasks.Task<LocalizarProdutoCategoriaResponse> LocalizarProdutoCategoriaAsync(LocalizarProdutoCategoriaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProdutoSubCategoria", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoSubCategoriaResponse")]
        LocalizarProdutoSubCategoriaResponse LocalizarProdutoSubCategoria(LocalizarProdutoSubCategoriaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProdutoSubCategoria", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoSubCategoriaResponse")]
        System.Threading.Tasks.Task<LocalizarProdutoSubCategoriaResponse> LocalizarProdutoSubCategoriaAsync(LocalizarProdutoSubCategoriaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProduto", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoResponse")]
        LocalizarProdutoResponse LocalizarProduto(LocalizarProdutoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProduto", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoResponse")]
        System.Threading.Tasks.Task<LocalizarProdutoResponse> LocalizarProdutoAsync(LocalizarProdutoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarUsuario", ReplyAction = "http://tempuri.org/ITerminal/LocalizarUsuarioResponse")]
        LocalizarUsuarioResponse LocalizarUsuario(LocalizarUsuarioRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarUsuario", ReplyAction = "http://tempuri.org/ITerminal/LocalizarUsuarioResponse")]
        System.Threading.Tasks.Task<LocalizarUsuarioResponse> LocalizarUsuarioAsync(LocalizarUsuarioRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoItensSetores", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoItensSetoresResponse")]
        LocalizarPedidoItensSetoresResponse LocalizarPedidoItensSetores(LocalizarPedidoItensSetoresRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoItensSetores", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoItensSetoresResponse")]
        System.Threading.Tasks.Task<LocalizarPedidoItensSetoresResponse> LocalizarPedidoItensSetoresAsync(LocalizarPedidoItensSetoresRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarOpcoes", ReplyAction = "http://tempuri.org/ITerminal/LocalizarOpcoesResponse")]
        LocalizarOpcoesResponse LocalizarOpcoes(LocalizarOpcoesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarOpcoes", ReplyAction = "http://tempuri.org/ITerminal/LocalizarOpcoesResponse")]
        System.Threading.Tasks.Task<LocalizarOpcoesResponse> LocalizarOpcoesAsync(LocalizarOpcoesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoItensOpcoes", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoItensOpcoesResponse")]
        LocalizarPedidoItensOpcoesResponse LocalizarPedidoItensOpcoes(LocalizarPedidoItensOpcoesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoItensOpcoes", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoItensOpcoesResponse")]
        System.Threading.Tasks.Task<LocalizarPedidoItensOpcoesResponse> LocalizarPedidoItensOpcoesAsync(LocalizarPedidoItensOpcoesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProdutoEstoque", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoEstoqueResponse")]
        LocalizarProdutoEstoqueResponse LocalizarProdutoEstoque(LocalizarProdutoEstoqueRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProdutoEstoque", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoEstoqueResponse")]
        System.Threading.Tasks.Task<LocalizarProdutoEstoqueResponse> LocalizarProdutoEstoqueAsync(LocalizarProdutoEstoqueRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/ListaMesas", ReplyAction = "http://tempuri.org/ITerminal/ListaMesasResponse")]
        ListaMesasResponse ListaMesas(ListaMesasRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/ListaMesas", ReplyAction = "http://tempuri.org/ITerminal/ListaMesasResponse")]
        System.Threading.Tasks.Task<ListaMesasResponse> ListaMesasAsync(ListaMesasRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarUltimoValorProdutoCep", ReplyAction = "http://tempuri.org/ITerminal/LocalizarUltimoValorProdutoCepResponse")]
        LocalizarUltimoValorProdutoCepResponse LocalizarUltimoValorProdutoCep(LocalizarUltimoValorProdutoCepRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarUltimoValorProdutoCep", ReplyAction = "http://tempuri.org/ITerminal/LocalizarUltimoValorProdutoCepResponse")]
        System.Threading.Tasks.Task<LocalizarUltimoValorProdutoCepResponse> LocalizarUltimoValorProdutoCepAsync(LocalizarUltimoValorProdutoCepRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoStrResponse")]
        LocalizarPedidoStrResponse LocalizarPedidoStr(LocalizarPedidoStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoStrResponse")]
        System.Threading.Tasks.Task<LocalizarPedidoStrResponse> LocalizarPedidoStrAsync(LocalizarPedidoStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarClienteSyncStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarClienteSyncStrResponse")]
        LocalizarClienteSyncStrResponse LocalizarClienteSyncStr(LocalizarClienteSyncStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarClienteSyncStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarClienteSyncStrResponse")]
        System.Threading.Tasks.Task<LocalizarClienteSyncStrResponse> LocalizarClienteSyncStrAsync(LocalizarClienteSyncStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoTableStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoTableStrResponse")]
        LocalizarPedidoTableStrResponse LocalizarPedidoTableStr(LocalizarPedidoTableStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoTableStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoTableStrResponse")]
        System.Threading.Tasks.Task<LocalizarPedidoTableStrResponse> LocalizarPedidoTableStrAsync(LocalizarPedidoTableStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoItensStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoItensStrResponse")]
        LocalizarPedidoItensStrResponse LocalizarPedidoItensStr(LocalizarPedidoItensStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoItensStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoItensStrResponse")]
        System.Threading.Tasks.Task<LocalizarPedidoItensStrResponse> LocalizarPedidoItensStrAsync(LocalizarPedidoItensStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarClienteStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarClienteStrResponse")]
        LocalizarClienteStrResponse LocalizarClienteStr(LocalizarClienteStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarClienteStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarClienteStrResponse")]
        System.Threading.Tasks.Task<LocalizarClienteStrResponse> LocalizarClienteStrAsync(LocalizarClienteStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProdutoCategoriaStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoCategoriaStrResponse")]
        LocalizarProdutoCategoriaStrResponse LocalizarProdutoCategoriaStr(LocalizarProdutoCategoriaStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProdutoCategoriaStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoCategoriaStrResponse")]
        System.Threading.Tasks.Task<LocalizarProdutoCategoriaStrResponse> LocalizarProdutoCategoriaStrAsync(LocalizarProdutoCategoriaStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProdutoSubCategoriaStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoSubCategoriaStrResponse")]
        LocalizarProdutoSubCategoriaStrResponse LocalizarProdutoSubCategoriaStr(LocalizarProdutoSubCategoriaStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProdutoSubCategoriaStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoSubCategoriaStrResponse")]
        System.Threading.Tasks.Task<LocalizarProdutoSubCategoriaStrResponse> LocalizarProdutoSubCategoriaStrAsync(LocalizarProdutoSubCategoriaStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProdutoStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoStrResponse")]
        LocalizarProdutoStrResponse LocalizarProdutoStr(LocalizarProdutoStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProdutoStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoStrResponse")]
        System.Threading.Tasks.Task<LocalizarProdutoStrResponse> LocalizarProdutoStrAsync(LocalizarProdutoStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoItensSetoresStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoItensSetoresStrResponse")]
        LocalizarPedidoItensSetoresStrResponse LocalizarPedidoItensSetoresStr(LocalizarPedidoItensSetoresStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoItensSetoresStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoItensSetoresStrResponse")]
        System.Threading.Tasks.Task<LocalizarPedidoItensSetoresStrResponse> LocalizarPedidoItensSetoresStrAsync(LocalizarPedidoItensSetoresStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarOpcoesStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarOpcoesStrResponse")]
        LocalizarOpcoesStrResponse LocalizarOpcoesStr(LocalizarOpcoesStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarOpcoesStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarOpcoesStrResponse")]
        System.Threading.Tasks.Task<LocalizarOpcoesStrResponse> LocalizarOpcoesStrAsync(LocalizarOpcoesStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoItensOpcoesStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoItensOpcoesStrResponse")]
        LocalizarPedidoItensOpcoesStrResponse LocalizarPedidoItensOpcoesStr(LocalizarPedidoItensOpcoesStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarPedidoItensOpcoesStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarPedidoItensOpcoesStrResponse")]
        System.Threading.Tasks.Task<LocalizarPedidoItensOpcoesStrResponse> LocalizarPedidoItensOpcoesStrAsync(LocalizarPedidoItensOpcoesStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProdutoEstoqueStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoEstoqueStrResponse")]
        LocalizarProdutoEstoqueStrResponse LocalizarProdutoEstoqueStr(LocalizarProdutoEstoqueStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarProdutoEstoqueStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarProdutoEstoqueStrResponse")]
        System.Threading.Tasks.Task<LocalizarProdutoEstoqueStrResponse> LocalizarProdutoEstoqueStrAsync(LocalizarProdutoEstoqueStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarUsuarioStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarUsuarioStrResponse")]
        LocalizarUsuarioStrResponse LocalizarUsuarioStr(LocalizarUsuarioStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/LocalizarUsuarioStr", ReplyAction = "http://tempuri.org/ITerminal/LocalizarUsuarioStrResponse")]
        System.Threading.Tasks.Task<LocalizarUsuarioStrResponse> LocalizarUsuarioStrAsync(LocalizarUsuarioStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/ListaMesasStr", ReplyAction = "http://tempuri.org/ITerminal/ListaMesasStrResponse")]
        ListaMesasStrResponse ListaMesasStr(ListaMesasStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/ListaMesasStr", ReplyAction = "http://tempuri.org/ITerminal/ListaMesasStrResponse")]
        System.Threading.Tasks.Task<ListaMesasStrResponse> ListaMesasStrAsync(ListaMesasStrRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/GerarRelatorioGestor", ReplyAction = "http://tempuri.org/ITerminal/GerarRelatorioGestorResponse")]
        GerarRelatorioGestorResponse GerarRelatorioGestor(GerarRelatorioGestorRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ITerminal/GerarRelatorioGestor", ReplyAction = "http://tempuri.org/ITerminal/GerarRelatorioGestorResponse")]
        System.Threading.Tasks.Task<GerarRelatorioGestorResponse> GerarRelatorioGestorAsync(GerarRelatorioGestorRequest request);
    }
}
