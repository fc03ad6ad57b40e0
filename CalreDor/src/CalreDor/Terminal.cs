/*
 * Serves the ITerminal order (pedido) operations by sending each call either to the TelriZo
 * terminal service or to the local clPedidos class. A few order methods split on the order id. Ids
 * below 1000000 go to the TelriZo service. Larger ids are read or changed through clPedidos, whose
 * RetNumero and RetTexto properties become the out values. The other methods pass every argument
 * unchanged to a new TelriZo service instance and return its result and out values as they are.
 * The static clDatabase.PuxarPedido setting picks between the plain and the transactional
 * clPedidos queries.
 */
using System;
using System.Runtime.Serialization.Json;
using TelriZo.TerminalServer.Classe.negocio;
using System.IO;
using System.ServiceModel;
using TelriZo.TerminalServer.Classe;
using CalreDor.Classes;
using System.Data;
using CalreDor.Classes.Empresa_Local_clNotaFiscal;
using CalreDor.Classes.Empresa_Local_clNotaFiscalEspecie;
using CalreDor.Classes.Empresa_Local_Tributario;

namespace CalreDor
{
    /// <summary>
    /// Has no fields, so an instance needs no setup and each call builds its own service or
    /// clPedidos object; settings shared across calls come through statics such as
    /// clDatabase.PuxarPedido and Log.HabilitarLog.
    /// </summary>
    public class Terminal : ITerminal
    {
        /// <summary>
        /// Returns one order as an XML string; ids below 1000000, including 0 and negatives, are
        /// answered by the TelriZo service, so 999999 is forwarded while 1000000 is built locally.
        /// </summary>
        public string PedidoRetXml(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            if(xIdPedido < 1000000)
                return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoRetXml(xUsuario, xIdPedido, out xRetTexto, out xRetNumero);

            // The XML string is returned without looking at RetNumero, so on this path the caller
            // learns the outcome only from xRetNumero and xRetTexto.
            clPedidos vPedido = new CalreDor.Classes.clPedidos();
            var vStr = vPedido.Retorna_PedidoXML(xUsuario, xIdPedido, 0, 0, 0, 0);
            // Read after the call so both out values reflect the outcome of Retorna_PedidoXML for
            // this order.
            xRetNumero = vPedido.RetNumero;
            xRetTexto = vPedido.RetTexto;
            return vStr;
        }

        /// <summary>
        /// Searches orders; the TelriZo service handles the request when the id is in 1..999999 or
        /// a comanda is given, e.g. id 0 with comanda "12" is forwarded, while id 0 with an empty
        /// comanda is searched locally. Unlike the other split methods, an id of 0 or below does
        /// not by itself send the call to the TelriZo service here.
        /// </summary>
        public DataTable LocalizarTodosPedidos(string xUsuario, int xIdPedido, string xComanda, string xDoc, string xNome, out string xRetTexto, out int xRetNumero, int xQtdRegistros = 0)
        {
            if ((xIdPedido > 0 && xIdPedido < 1000000) || !string.IsNullOrEmpty(xComanda))
                return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarTodosPedidos(xUsuario, xIdPedido, xComanda, xDoc, xNome, out xRetTexto, out xRetNumero, xQtdRegistros);

            // Only the id, document and name reach the local search.
            clPedidos vPedido = new CalreDor.Classes.clPedidos();
            var vDataTable = vPedido.tbLocalizarPedidos(xIdPedido, xDoc, xNome);
            xRetNumero = vPedido.RetNumero;
            xRetTexto = vPedido.RetTexto;
            return vDataTable;
        }

        /// <summary>
        /// Finds one order with the same 1000000 split as PedidoRetXml; the local path reuses the
        /// multi-order search with empty document and name, so only the id filters.
        /// </summary>
        public DataTable LocalizarPedido(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            // The flag is static, set through the type name, so logging stays on for every later
            // call in the same process, not just this one.
            Zenlenex_Framework.Util.Log.HabilitarLog = true;
            if (xIdPedido < 1000000)
                return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarPedido(xUsuario, xIdPedido, out xRetTexto, out xRetNumero);

            clPedidos vPedido = new CalreDor.Classes.clPedidos();
            var vDataTable = vPedido.tbLocalizarPedidos(xIdPedido, string.Empty, string.Empty);
            xRetNumero = vPedido.RetNumero;
            xRetTexto = vPedido.RetTexto;
            return vDataTable;
        }

        /// <summary>
        /// Returns the items of one order; ids below 1000000 are forwarded with the status and
        /// process filters.
        /// </summary>
        public DataTable LocalizarPedidoItens(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            Zenlenex_Framework.Util.Log.HabilitarLog = true;
            if (xIdPedido < 1000000)
                return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarPedidoItens(xUsuario, xIdPedido, xIndStatus, xIndProc, out xRetTexto, out xRetNumero);

            clPedidos vPedido = new CalreDor.Classes.clPedidos();
            DataTable vDataTable;
            // PuxarPedido equal to 0 selects the plain query; any other value, negatives included,
            // selects the transactional variant.
            if (clDatabase.PuxarPedido == 0)
                vDataTable = vPedido.tbLocalizarPedidoItensSemNegativo(xIdPedido);
            else
                vDataTable = vPedido.tbLocalizarPedidoItensSemNegativo_Transacional(xIdPedido);

            // Read after whichever query ran, so they describe that query's outcome.
            xRetNumero = vPedido.RetNumero;
            xRetTexto = vPedido.RetTexto;
            return vDataTable;
        }

        /// <summary>
        /// Only validates the id: 0 or below yields false with RetNumero 1 and a prompt for the
        /// order number, and any positive id returns true with RetNumero 0 and empty text, without
        /// calling the TelriZo service or clPedidos.
        /// </summary>
        public bool PedidoBloquear(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            // Set first so the success path returns 0 and an empty string.
            xRetTexto = string.Empty;
            xRetNumero = 0;

            if(xIdPedido <= 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe o número do pedido.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Confirms an order, split at 1000000 like the other order methods.
        /// </summary>
        public bool PedidoConfirmar(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            if (xIdPedido < 1000000)
                return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoConfirmar(xUsuario, xIdPedido, out xRetTexto, out xRetNumero);

            clPedidos vPedido = new CalreDor.Classes.clPedidos();
            vPedido.Registro_ConfirmarPedido(xIdPedido, xUsuario);
            xRetNumero = vPedido.RetNumero;
            xRetTexto = vPedido.RetTexto;

            // Only RetNumero 1 counts as failure; any other code, e.g. 2 or -1, still returns
            // true, so callers should inspect xRetNumero as well as the bool.
            if (xRetNumero == 1)
                return false;

            return true;
        }

        /// <summary>
        /// Reopens an order. Unlike the id-split methods, every id is first sent to the TelriZo
        /// service. clPedidos is used only when that call throws, whatever the id.
        /// </summary>
        public bool PedidoReabrir(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoReabrir(xUsuario, xIdPedido, out xRetTexto, out xRetNumero);
            }
            catch (Exception e)
            {
                // Fallback path: the caught exception's details are dropped, and an exception
                // thrown by clPedidos here reaches the caller, since nothing catches it.
                clPedidos vPedido = new CalreDor.Classes.clPedidos();
                vPedido.Registro_ReabrirPedido(xIdPedido, xUsuario);
                xRetNumero = vPedido.RetNumero;
                xRetTexto = vPedido.RetTexto;

                // Same rule as PedidoConfirmar: only RetNumero 1 maps to false.
                if (xRetNumero == 1)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Returns the open orders as XML text built from a clPedidos DataTable; any exception,
        /// including a null table, turns into an empty string with RetNumero 1 and the exception
        /// message appended to a fixed prefix.
        /// </summary>
        public string LocalizarAbertoPedidosStr(string xUsuario, out string xRetTexto, out int xRetNumero)
        {
            try
            {

                clPedidos vPedido = new CalreDor.Classes.clPedidos();
                DataTable vDataTable;
                // PuxarPedido 0 picks the plain query, and any other value the transactional one.
                if (clDatabase.PuxarPedido == 0)
                    vDataTable = vPedido.Registro_RetornaPedido_Geral(0, string.Empty, string.Empty);
                else
                    vDataTable = vPedido.Registro_RetornaPedido_Geral_Transacional(0, string.Empty, string.Empty);
                // These are set before the XML is written; a later exception overwrites them in
                // the catch.
                xRetNumero = vPedido.RetNumero;
                xRetTexto = vPedido.RetTexto;

                // Sorting goes through DefaultView, and the ped_nroComanda column must exist in
                // the returned table, or setting Sort throws and the catch below answers with an
                // empty string.
                vDataTable.DefaultView.Sort = "ped_nroComanda";
                // DataTable.WriteXml refuses to serialize a table with no name, and this name also
                // becomes the element name of each row in the output.
                vDataTable.TableName = "tbPedidoDados";

                // The writer is disposed only after ToString has produced the returned text.
                using (System.IO.StringWriter writer = new System.IO.StringWriter())
                {
                    vDataTable.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception e)
            {
                // Out values must be assigned on every return path, so the catch sets them too.
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar Pedido (Table) Str :" + e.Message;
                return "";
            }
        }

        /// <summary>
        /// Health check that always returns 1 without touching any data, so a reply only shows that
        /// the service answered.
        /// </summary>
        public int RetornaStatusServico()
        {
            return 1;
        }

        /// <summary>
        /// Reads terminal settings from the TelriZo service; any exception from that call gives
        /// false.
        /// </summary>
        public bool RetornarConfiguracoes(out int xVersaoSync, out string xMultiplicador, out int xTelaPrincipal, out string xInicialComanda, out string xCaminhoImpressora, out string xRetTexto, out int xRetNumero)
        {
            // Defaults come first because out arguments handed to the inner call are not
            // definitely assigned inside the catch. After a failure the caller gets zeros and
            // empty strings, with RetNumero 0, except for values the inner call had already
            // written by reference before throwing.
            xVersaoSync = 0;
            xMultiplicador = string.Empty;
            xTelaPrincipal = 0;
            xInicialComanda = string.Empty;
            xCaminhoImpressora = string.Empty;
            xRetNumero = 0;
            xRetTexto = string.Empty;

            try
            {
                return new TelriZo.TerminalServer.Classe.servicos.Terminal().RetornarConfiguracoes(out xVersaoSync, out xMultiplicador, out xTelaPrincipal, out xInicialComanda, out xCaminhoImpressora, out xRetTexto, out xRetNumero);
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// From here on, each method passes all arguments unchanged to a new TelriZo service
        /// instance and returns its result and out values as they are; none applies the 1000000
        /// split, so high ids also go to that service.
        /// </summary>
        public int PedidoSalvar(string xUsuario, string xComanda, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoSalvar(xUsuario, xComanda, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Same as PedidoSalvar plus the xAplicGarcon flag, passed in the same position.
        /// </summary>
        public int PedidoSalvarV2(string xUsuario, string xComanda, bool xAplicGarcon, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoSalvarV2(xUsuario, xComanda, xAplicGarcon, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Takes no user name, unlike most methods here; only the order id and table number are
        /// passed on, unchecked.
        /// </summary>
        public int PedidoSalvarMesa(int xIdPedido, int xNroMesa, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoSalvarMesa(xIdPedido, xNroMesa, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Like PedidoSalvarMesa, no user name is sent; the customer number is not range-checked
        /// here.
        /// </summary>
        public int PedidoSalvarNroCliente(int xIdPedido, int xNroCliente, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoSalvarNroCliente(xIdPedido, xNroCliente, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Source and destination ids are not compared or checked here, so equal or non-positive
        /// ids reach the service as given.
        /// </summary>
        public int PedidoImportar(int xIdPedidoOrigem, int xIdPedidoDestino, string xCodVendedor, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoImportar(xIdPedidoOrigem, xIdPedidoDestino, xCodVendedor, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Works by order id, not by the comanda text, which is forwarded as received.
        /// </summary>
        public int PedidoSalvarComanda(string xUsuario, int xIdPedido, string xComanda, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoSalvarComanda(xUsuario, xIdPedido, xComanda, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Document and name are not validated or trimmed here; empty strings pass through.
        /// </summary>
        public bool PedidoSalvarCliente(string xUsuario, int xIdPedido, string xDoc, string xNome, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoSalvarCliente(xUsuario, xIdPedido, xDoc, xNome, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// The free text is forwarded without length checks.
        /// </summary>
        public bool PedidoSalvarInfAdic(string xUsuario, int xIdPedido, string xInfAdic, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoSalvarInfAdic(xUsuario, xIdPedido, xInfAdic, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// All fourteen inputs are passed in the order received; the three decimal values go
        /// through without rounding or range checks.
        /// </summary>
        public int PedidoItensSalvar(string xUsuario, int xIdItem, int xIdPedido, string xCodVendedor, string xCodigo, string xUCom, decimal xVOrig, decimal xVUnCom, decimal xQtde, string xInfAdic, string xDescProduto, string xCategoria, string xSubcategoria, string xSetor, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoItensSalvar(xUsuario, xIdItem, xIdPedido, xCodVendedor, xCodigo, xUCom, xVOrig, xVUnCom, xQtde, xInfAdic, xDescProduto, xCategoria, xSubcategoria, xSetor, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Acts on a whole order by id; the per-item variant follows and needs an item id instead.
        /// </summary>
        public bool PedidoItensProcessoInicial(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoItensProcessoInicial(xUsuario, xIdPedido, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// xIndProc is passed as an int with no range check here; the service decides which values
        /// it accepts.
        /// </summary>
        public bool PedidoItensProcesso(string xUsuario, int xIdItem, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoItensProcesso(xUsuario, xIdItem, xIndProc, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Takes xNroPedido rather than xIdPedido; it is forwarded in the same position an order id
        /// would take.
        /// </summary>
        public bool PedidoProcesso(string xUsuario, int xNroPedido, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoProcesso(xUsuario, xNroPedido, xIndProc, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Returns an int from the service; its meaning is set there, not here.
        /// </summary>
        public int PedidoLocalizarItem(string xUsuario, int xIdPedido, string xCodigo, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoLocalizarItem(xUsuario, xIdPedido, xCodigo, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Cancels by item id, so no order id is needed or checked.
        /// </summary>
        public bool PedidoItensCancelar(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoItensCancelar(xUsuario, xIdItem, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Cancels a whole order by id with no local confirmation step.
        /// </summary>
        public bool PedidoCancelar(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoCancelar(xUsuario, xIdPedido, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Closing request for a whole order; the variant below adds a person count.
        /// </summary>
        public bool PedidoSolicitaFechamento(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoSolicitaFechamento(xUsuario, xIdPedido, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// xNroPessoas is not checked, so zero or negative counts reach the service.
        /// </summary>
        public bool PedidoSolicitaFechamentoClientes(string xUsuario, int xIdPedido, int xNroPessoas, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoSolicitaFechamentoClientes(xUsuario, xIdPedido, xNroPessoas, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// The option description is sent as free text against one item id.
        /// </summary>
        public int PedidoItensOpcoesSalvar(string xUsuario, int xIdItem, string xDescOpcao, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoItensOpcoesSalvar(xUsuario, xIdItem, xDescOpcao, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Takes an option id, not an item id, unlike the option save above.
        /// </summary>
        public bool PedidoItensOpcoesCancelar(string xUsuario, int xIdOpcao, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoItensOpcoesCancelar(xUsuario, xIdOpcao, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Printer path and the couvert flag are forwarded exactly as the caller gives them.
        /// </summary>
        public bool EvPedidoImprimir(string xUsuario, int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().EvPedidoImprimir(xUsuario, xIdPedido, xCaminhoImpressora, xCobrarCouvertGarcon, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// The raw text is passed to the service unparsed.
        /// </summary>
        public int TrataDados(string xUsuario, string xTexto, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().TrataDados(xUsuario, xTexto, xIdPedido, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// V2 of TrataDados: identical except for the added xAplicGarcon flag.
        /// </summary>
        public int TrataDadosV2(string xUsuario, string xTexto, int xIdPedido, bool xAplicGarcon, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().TrataDadosV2(xUsuario, xTexto, xIdPedido, xAplicGarcon ,out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Only the flag and order id are sent; no text is involved.
        /// </summary>
        public int AlterarServico(string xUsuario, int xIdPedido, bool xAplicGarcon, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().AlterarServico(xUsuario, xIdPedido, xAplicGarcon, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// xNovoPedido is set solely by the service call.
        /// </summary>
        public int LocalizarPedidoComanda(string xUsuario, string xPedidoComanda, out bool xNovoPedido, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarPedidoComanda(xUsuario, xPedidoComanda, out xNovoPedido, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// The out order ends with xRetNumero before xRetTexto, the reverse of most methods here,
        /// so callers and any signature change must keep this order.
        /// </summary>
        public bool LocalizarCep(string xCep, out string xEndereco, out string xBairro, out string xMunicipio, out string xUF, out int xCodMun, out int xCodUF, out int xRetNumero, out string xRetTexto)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarCep(xCep, out xEndereco, out xBairro, out xMunicipio, out xUF, out xCodMun, out xCodUF, out xRetNumero, out xRetTexto);
        }
        /// <summary>
        /// cMun may be null and is passed on as is; no field is validated here.
        /// </summary>
        public bool PedidoSalvarTodasInformacoes(string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep, string xBairro, int? cMun, string xMun, string xUf, string xInfAdic, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoSalvarTodasInformacoes(xUsuario, xIdPedido, xDoc, xNome, xTelefone, xLgr, xNumero, xComplemento, xCep, xBairro, cMun, xMun, xUf, xInfAdic, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// V2 takes xAplicGarcon as its first parameter, not after the order data as in
        /// PedidoSalvarV2.
        /// </summary>
        public bool PedidoSalvarTodasInformacoesV2(bool xAplicGarcon, string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep, string xBairro, int? cMun, string xMun, string xUf, string xInfAdic, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoSalvarTodasInformacoesV2(xAplicGarcon, xUsuario, xIdPedido, xDoc, xNome, xTelefone, xLgr, xNumero, xComplemento, xCep, xBairro, cMun, xMun, xUf, xInfAdic, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Returns a string built by the service for one item id.
        /// </summary>
        public string PedidoItensOpcoesSelecionados(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoItensOpcoesSelecionados(xUsuario, xIdItem, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// The DataTable lookups from here on have no local clPedidos path, so every id is answered
        /// by the TelriZo service.
        /// </summary>
        public DataTable LocalizarClienteSync(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarClienteSync(xUsuario, xDoc, xNome, xEndereco, xTelefone, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Unlike LocalizarPedido, this never uses clPedidos, so ids of 1000000 and above also go
        /// to the TelriZo service.
        /// </summary>
        public DataTable LocalizarPedidoTable(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarPedidoTable(xUsuario, xIdPedido, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Open orders straight from the TelriZo service, whereas LocalizarAbertoPedidosStr reads
        /// them locally through clPedidos.
        /// </summary>
        public DataTable LocalizarAbertoPedidos(string xUsuario, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarAbertoPedidos(xUsuario, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Looks up a single item by item id, not by order id.
        /// </summary>
        public DataTable LocalizarPedidoItem(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarPedidoItem(xUsuario, xIdItem, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Takes the same filters as LocalizarClienteSync above and forwards them the same way.
        /// </summary>
        public DataTable LocalizarCliente(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarCliente(xUsuario, xDoc, xNome, xEndereco, xTelefone, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// The category text is forwarded as the only filter besides the user name.
        /// </summary>
        public DataTable LocalizarProdutoCategoria(string xUsuario, string xCategoria, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarProdutoCategoria(xUsuario, xCategoria, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Both category and subcategory are passed; neither is required here.
        /// </summary>
        public DataTable LocalizarProdutoSubCategoria(string xUsuario, string xCategoria, string xSubCategoria, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarProdutoSubCategoria(xUsuario, xCategoria, xSubCategoria, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Four filter strings are forwarded in the given order; empty ones are not stripped.
        /// </summary>
        public DataTable LocalizarProduto(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarProduto(xUsuario, xCategoria, xSubcategoria, xCodigo, xDescricao, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Credentials, including xSenha, are passed through as received, with no check or
        /// transformation here.
        /// </summary>
        public DataTable LocalizarUsuario(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarUsuario(xUsuario, xCodigo, xUsuarioTerm, xNome, xSenha, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// xSetores is one string handed over whole; it is not split here.
        /// </summary>
        public DataTable LocalizarPedidoItensSetores(string xUsuario, string xSetores, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarPedidoItensSetores(xUsuario, xSetores, xIndProc, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Options for one item id; the next method queries the item's chosen options instead.
        /// </summary>
        public DataTable LocalizarOpcoes(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarOpcoes(xUsuario, xIdItem, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Selected options of an item, by item id.
        /// </summary>
        public DataTable LocalizarPedidoItensOpcoes(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarPedidoItensOpcoes(xUsuario, xIdItem, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Stock lookup keyed only by product code.
        /// </summary>
        public DataTable LocalizarProdutoEstoque(string xUsuario, string xCodigo, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarProdutoEstoque(xUsuario, xCodigo, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Takes only the user name; there are no filters to forward.
        /// </summary>
        public DataTable ListaMesas(string xUsuario, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().ListaMesas(xUsuario, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Combines order id and product code in one request; neither is checked here.
        /// </summary>
        public DataTable LocalizarUltimoValorProdutoCep(string xUsuario, int xIdPedido, string xCodProduto, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarUltimoValorProdutoCep(xUsuario, xIdPedido, xCodProduto, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// The string-returning lookups from here on also go straight to the TelriZo service and
        /// never through clPedidos.
        /// </summary>
        public string LocalizarPedidoStr(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarPedidoStr(xUsuario, xIdPedido, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// String form of LocalizarClienteSync, with the same four filters.
        /// </summary>
        public string LocalizarClienteSyncStr(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarClienteSyncStr(xUsuario, xDoc, xNome, xEndereco, xTelefone, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Forwards even ids of 1000000 and above, unlike the local path of LocalizarPedido.
        /// </summary>
        public string LocalizarPedidoTableStr(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarPedidoTableStr(xUsuario, xIdPedido, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// String form of the item lookup; unlike LocalizarPedidoItens, no id split and no
        /// PuxarPedido choice apply.
        /// </summary>
        public string LocalizarPedidoItensStr(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarPedidoItensStr(xUsuario, xIdPedido, xIndStatus, xIndProc, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// String form of LocalizarCliente.
        /// </summary>
        public string LocalizarClienteStr(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarClienteStr(xUsuario, xDoc, xNome, xEndereco, xTelefone, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// String form of LocalizarProdutoCategoria.
        /// </summary>
        public string LocalizarProdutoCategoriaStr(string xUsuario, string xCategoria, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarProdutoCategoriaStr(xUsuario, xCategoria, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// String form of LocalizarProdutoSubCategoria.
        /// </summary>
        public string LocalizarProdutoSubCategoriaStr(string xUsuario, string xCategoria, string xSubCategoria, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarProdutoSubCategoriaStr(xUsuario, xCategoria, xSubCategoria, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// String form of LocalizarProduto, same filter order.
        /// </summary>
        public string LocalizarProdutoStr(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarProdutoStr(xUsuario, xCategoria, xSubcategoria, xCodigo, xDescricao, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// String form of LocalizarPedidoItensSetores.
        /// </summary>
        public string LocalizarPedidoItensSetoresStr(string xUsuario, string xSetores, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarPedidoItensSetoresStr(xUsuario, xSetores, xIndProc, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// String form of LocalizarOpcoes.
        /// </summary>
        public string LocalizarOpcoesStr(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarOpcoesStr(xUsuario, xIdItem, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// String form of LocalizarPedidoItensOpcoes.
        /// </summary>
        public string LocalizarPedidoItensOpcoesStr(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarPedidoItensOpcoesStr(xUsuario, xIdItem, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// String form of LocalizarProdutoEstoque.
        /// </summary>
        public string LocalizarProdutoEstoqueStr(string xUsuario, string xCodigo, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarProdutoEstoqueStr(xUsuario, xCodigo, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// As with LocalizarUsuario, the password parameter is forwarded unchanged.
        /// </summary>
        public string LocalizarUsuarioStr(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarUsuarioStr(xUsuario, xCodigo, xUsuarioTerm, xNome, xSenha, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// String form of ListaMesas.
        /// </summary>
        public string ListaMesasStr(string xUsuario, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().ListaMesasStr(xUsuario, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Domain, system, report type and XML filter are forwarded as given; the filter text is
        /// not parsed here.
        /// </summary>
        public string GerarRelatorioGestor(string xDominio, string xSistema, int xTpRelatorio, string xXMLFiltro, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().GerarRelatorioGestor(xDominio, xSistema, xTpRelatorio, xXMLFiltro, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Out order is xRetNumero then xRetTexto, as in LocalizarCep; the password argument is
        /// passed on without any check here.
        /// </summary>
        public bool LimparDadosBancoSync(string xSenhaWs, out int xRetNumero, out string xRetTexto)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LimparDadosBancoSync(xSenhaWs, out xRetNumero, out xRetTexto);
        }
        /// <summary>
        /// Takes a comanda string, not an order id, so the 1000000 split cannot apply.
        /// </summary>
        public int LocalizarPedidoComandaAberta(string xUsuario, string xPedidoComanda, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().LocalizarPedidoComandaAberta(xUsuario, xPedidoComanda, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Moves an order to a destination comanda named by text; both values are forwarded
        /// unchecked.
        /// </summary>
        public int PedidoTransferir(string xUsuario, int xIdPedidoOrigem, string xComandaDestino, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoTransferir(xUsuario, xIdPedidoOrigem, xComandaDestino, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Item-level version of PedidoTransferir, keyed by item id.
        /// </summary>
        public int PedidoTransferirItem(string xUsuario, int xIdItemOrigem, string xComandaDestino, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().PedidoTransferirItem(xUsuario, xIdItemOrigem, xComandaDestino, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// The byte-array methods from here on carry opaque byte arrays; this class neither reads
        /// nor validates them and returns the service's bytes as they are.
        /// </summary>
        public byte[] retConfiguracoes(out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().retConfiguracoes(out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Parameters arrive as bytes and are handed over untouched.
        /// </summary>
        public byte[] retPedidosDados(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().retPedidosDados(xBytesParametros, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Same byte-array pattern, for the payment event.
        /// </summary>
        public byte[] evPedidoPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().evPedidoPagamento(xBytesParametros, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Same byte-array pattern, for reading payment data.
        /// </summary>
        public byte[] retPedidoPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().retPedidoPagamento(xBytesParametros, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Same byte-array pattern, for the payment printing event.
        /// </summary>
        public byte[] evPedidoImprimirPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().evPedidoImprimirPagamento(xBytesParametros, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Same byte-array pattern, for user data.
        /// </summary>
        public byte[] retUsuarioDados(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            return new TelriZo.TerminalServer.Classe.servicos.Terminal().retUsuarioDados(xBytesParametros, out xRetTexto, out xRetNumero);
        }
    } 
}
