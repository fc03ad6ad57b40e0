/*
 * Defines the WCF contract of the terminal service. Each operation travels as a message whose
 * parts are named after the method and its parameters, so renaming either one changes the wire
 * format that clients depend on. Almost every operation reports its outcome twice: once through
 * its typed return value and once through the out pair xRetTexto and xRetNumero, both in the same
 * reply. Results come as int or bool, as DataTable, as string (including Str twins of many
 * DataTable searches), or as byte arrays whose layout this contract does not fix.
 */
using System.ServiceModel;

namespace TelriZo.TerminalServer.Classe
{
    /// <summary>
    /// Terminal service contract shared by the core terminal (servicos.Terminal) and CalreDor.ITerminal, which adds PedidoBloquear.
    /// </summary>
    [ServiceContract]
    public interface ITerminal
    {
        /// <summary>
        /// Takes no input and is the only operation here without the xRetTexto and xRetNumero pair,
        /// so a client can call it without reading any out values.
        /// </summary>
        [OperationContract]
        int RetornaStatusServico();

        [OperationContract]
        bool LimparDadosBancoSync(string xSenhaWs, out int xRetNumero, out string xRetTexto);

        /// <summary>
        /// The configuration values come back as seven out parameters next to the bool result.
        /// Adding a value means adding an out parameter, and that changes the reply message for
        /// every client.
        /// </summary>
        [OperationContract]
        bool RetornarConfiguracoes(out int xVersaoSync, out string xMultiplicador, out int xTelaPrincipal, out string xInicialComanda, out string xCaminhoImpressora,
            out string xRetTexto, out int xRetNumero);

        [OperationContract]
        int PedidoSalvar(string xUsuario, string xComanda, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// The V2 suffix keeps the operation name distinct. A WCF contract cannot hold two
        /// operations with the same name unless OperationContract's Name is set, so an added
        /// parameter such as xAplicGarcon goes into a new method. The original method stays for
        /// existing clients.
        /// </summary>
        [OperationContract]
        int PedidoSalvarV2(string xUsuario, string xComanda, bool xAplicGarcon, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        int PedidoSalvarMesa(int xIdPedido, int xNroMesa, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        int PedidoSalvarNroCliente(int xIdPedido, int xNroCliente, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        int PedidoImportar(int xIdPedidoOrigem, int xIdPedidoDestino, string xCodVendedor, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        int PedidoSalvarComanda(string xUsuario, int xIdPedido, string xComanda, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool PedidoSalvarCliente(string xUsuario, int xIdPedido, string xDoc, string xNome, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool PedidoSalvarInfAdic(string xUsuario, int xIdPedido, string xInfAdic, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// Takes fourteen inputs in one message. Prices and quantity travel as decimal, so a value
        /// such as 0.1 arrives exactly rather than as a binary floating-point approximation.
        /// </summary>
        [OperationContract]
        int PedidoItensSalvar(string xUsuario, int xIdItem, int xIdPedido, string xCodVendedor, string xCodigo, string xUCom, decimal xVOrig, decimal xVUnCom,
            decimal xQtde, string xInfAdic, string xDescProduto, string xCategoria, string xSubcategoria, string xSetor, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool PedidoItensProcessoInicial(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool PedidoItensProcesso(string xUsuario, int xIdItem, int xIndProc, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// The source is an id, but the destination is given as a comanda string. A client
        /// therefore needs no id lookup for the target.
        /// </summary>
        [OperationContract]
        int PedidoTransferir(string xUsuario, int xIdPedidoOrigem, string xComandaDestino, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        int PedidoTransferirItem(string xUsuario, int xIdItemOrigem, string xComandaDestino, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool PedidoProcesso(string xUsuario, int xNroPedido, int xIndProc, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        int PedidoLocalizarItem(string xUsuario, int xIdPedido, string xCodigo, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool PedidoItensCancelar(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool PedidoCancelar(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool PedidoConfirmar(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool PedidoReabrir(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool PedidoSolicitaFechamento(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool PedidoSolicitaFechamentoClientes(string xUsuario, int xIdPedido, int xNroPessoas, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string PedidoRetXml(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        int PedidoItensOpcoesSalvar(string xUsuario, int xIdItem, string xDescOpcao, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool PedidoItensOpcoesCancelar(string xUsuario, int xIdOpcao, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// The printer path is passed on each call. RetornarConfiguracoes also returns an
        /// xCaminhoImpressora, which a client can hand back here.
        /// </summary>
        [OperationContract]
        bool EvPedidoImprimir(string xUsuario, int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        int TrataDados(string xUsuario, string xTexto, int xIdPedido, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        int TrataDadosV2(string xUsuario, string xTexto, int xIdPedido, bool xAplicGarcon, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        int AlterarServico(string xUsuario, int xIdPedido, bool xAplicGarcon, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// Returns a third out value, a bool, next to the int result and the usual pair. A client
        /// reads all three from the single reply.
        /// </summary>
        [OperationContract]
        int LocalizarPedidoComanda(string xUsuario, string xPedidoComanda, out bool xNovoPedido, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        int LocalizarPedidoComandaAberta(string xUsuario, string xPedidoComanda, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// This is the only operation whose out pair comes as xRetNumero before xRetTexto. Callers
        /// that bind by position, such as generated proxies, must follow this order, not the one
        /// used by the rest of the contract.
        /// </summary>
        [OperationContract]
        bool LocalizarCep(string xCep, out string xEndereco, out string xBairro, out string xMunicipio, out string xUF, out int xCodMun, out int xCodUF, out int xRetNumero, out string xRetTexto);

        /// <summary>
        /// cMun is int?, so a client may send no municipality code. The V2 form below takes the
        /// same fields but puts xAplicGarcon first instead of appending it.
        /// </summary>
        [OperationContract]
        bool PedidoSalvarTodasInformacoes(string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep,
            string xBairro, int? cMun, string xMun, string xUf, string xInfAdic, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool PedidoSalvarTodasInformacoesV2(bool xAplicGarcon, string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep,
            string xBairro, int? cMun, string xMun, string xUf, string xInfAdic, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string PedidoItensOpcoesSelecionados(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// The byte-array operations carry no typed fields: this one returns bytes, and the ones
        /// below take their inputs packed into xBytesParametros. Both sides must agree on the
        /// encoding outside this contract. Names that start in lowercase are still the operation
        /// names on the wire and must keep their exact case.
        /// </summary>
        [OperationContract]
        byte[] retConfiguracoes(out string xRetTexto, out int xRetNumero);

        [OperationContract]
        byte[] retPedidosDados(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        byte[] evPedidoPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        byte[] retPedidoPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        byte[] evPedidoImprimirPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        byte[] retUsuarioDados(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// A DataTable needs a table name to be serialized; AcessoDados.Consultar names its tables
        /// "Table". A table that reaches these operations without a name fails when the reply is
        /// written, not when it is built.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarPedido(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        System.Data.DataTable LocalizarClienteSync(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        System.Data.DataTable LocalizarPedidoTable(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        System.Data.DataTable LocalizarAbertoPedidos(string xUsuario, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// xQtdRegistros has a C# default of 0, but defaults are not part of service metadata. A
        /// proxy generated from that metadata sees a required int, and only callers compiled
        /// against this interface get the default. It sits after the out parameters, which C#
        /// allows for an optional parameter.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarTodosPedidos(string xUsuario, int xIdPedido, string xComanda, string xDoc, string xNome, out string xRetTexto, out int xRetNumero, int xQtdRegistros = 0);

        [OperationContract]
        System.Data.DataTable LocalizarPedidoItens(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        System.Data.DataTable LocalizarPedidoItem(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        System.Data.DataTable LocalizarCliente(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        System.Data.DataTable LocalizarProdutoCategoria(string xUsuario, string xCategoria, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        System.Data.DataTable LocalizarProdutoSubCategoria(string xUsuario, string xCategoria, string xSubCategoria, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        System.Data.DataTable LocalizarProduto(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        System.Data.DataTable LocalizarUsuario(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// The sector filter is a single string, so any set of sectors has to be packed into it in
        /// a form the implementation splits.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarPedidoItensSetores(string xUsuario, string xSetores, int xIndProc, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        System.Data.DataTable LocalizarOpcoes(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        System.Data.DataTable LocalizarPedidoItensOpcoes(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        System.Data.DataTable LocalizarProdutoEstoque(string xUsuario, string xCodigo, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        System.Data.DataTable ListaMesas(string xUsuario, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        System.Data.DataTable LocalizarUltimoValorProdutoCep(string xUsuario, int xIdPedido, string xCodProduto, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// Each Str method from here on has the same parameter list as its DataTable twin above and
        /// differs only in the return type. Change both together or they stop matching.
        /// </summary>
        [OperationContract]
        string LocalizarPedidoStr(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarAbertoPedidosStr(string xUsuario, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarClienteSyncStr(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarPedidoTableStr(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarPedidoItensStr(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarClienteStr(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarProdutoCategoriaStr(string xUsuario, string xCategoria, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarProdutoSubCategoriaStr(string xUsuario, string xCategoria, string xSubCategoria, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarProdutoStr(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarPedidoItensSetoresStr(string xUsuario, string xSetores, int xIndProc, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarOpcoesStr(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarPedidoItensOpcoesStr(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarProdutoEstoqueStr(string xUsuario, string xCodigo, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarUsuarioStr(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string ListaMesasStr(string xUsuario, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// Takes domain and system strings instead of xUsuario, plus an int report type. The filter
        /// arrives as one XML string, so its schema is set by the implementation, not by this
        /// contract.
        /// </summary>
        [OperationContract]
        string GerarRelatorioGestor(string xDominio, string xSistema, int xTpRelatorio, string xXMLFiltro, out string xRetTexto, out int xRetNumero);
    }
}
