using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.IO;
using System.Linq;
using System.ServiceModel;
using TelriZo.TerminalServer.Classe.code;
using System.Text;
using Zenlenex_Framework;
using Zenlenex_Framework.Util;
using Zenlenex_WebServices.Master.Code.WsMaster;
using Converte = Zenlenex_Framework.Util.Converte;
using System.Security.Cryptography;
using System.Xml.Linq;
using Zenlenex_Framework.ACBr.ACBrMonitor;
using System.Data;
using static TelriZo.TerminalServer.Classe.code.Configuracoes;

namespace TelriZo.TerminalServer.Classe.servicos
{
    /// <summary>
    /// Every instance shares the access limit in QtdAcesso and the static list of admitted devices,
    /// so admission decisions apply across all calls handled in the same process. The static
    /// constructor runs once, before the first instance or static member is used; if it fails or
    /// finds nothing, QtdAcesso keeps the value already stored in the application settings.
    /// </summary>
    public class Terminal: ITerminal
    {
        #region Métodos

        #region Propriedades

        /// <summary>
        /// Limit of distinct IPs that ValidarAcessoSimultaneo admits at once, persisted in the
        /// application settings so it survives a restart; -1 marks a blocked terminal and makes
        /// every new IP be refused. Reading it may first migrate the settings, and writing it saves
        /// immediately.
        /// </summary>
        private static int QtdAcesso
        {
            get
            {
                // When nova_atualizacao is set, Upgrade copies the settings of the previously
                // installed version of the application before qtdAcessos is read; clearing the
                // flag and saving makes this migration happen once per installation instead of on
                // every read.
                if (Properties.Settings.Default.nova_atualizacao)
                {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.nova_atualizacao = false;
                    Properties.Settings.Default.Save();
                }

                return Properties.Settings.Default.qtdAcessos;
            }
            set
            {
                // Saving at once keeps the limit computed by the static constructor for later
                // runs, even when the registration lookup fails on a later start.
                Properties.Settings.Default.qtdAcessos = value;
                Properties.Settings.Default.Save();
            }
        }

        #endregion

        #region Construtor

        /// <summary>
        /// Computes the access limit once per process from the domain registration:
        /// Registro_Localizar_Dominio is asked for CfgDominio, and a null reply or RetNumero 1
        /// leaves the stored QtdAcesso untouched. Every exception is swallowed here; an exception
        /// escaping a static constructor would surface as TypeInitializationException and leave the
        /// type unusable for the rest of the process.
        /// </summary>
        static Terminal()
        {
            try
            {
                Consultas _ws = new Consultas();
                XElement xDominio = _ws.Registro_Localizar_Dominio(Configuracoes.CfgTerminal.CfgDominio, true, false);
                if (xDominio == null || _ws.RetNumero == 1)
                    return;

                try
                {
                    // dadosCobranca or indStatus may be missing; the null-conditional reads then
                    // hand null to Converte.CInt instead of throwing, and the converted status
                    // decides which branch runs.
                    XElement xCobranca = xDominio.Element("dadosCobranca");
                    int xIndStatus = Converte.CInt(xCobranca?.Attribute("indStatus")?.Value);
                    // Only indStatus 0, 2 or 9 admits terminals; any other value stores -1, which
                    // ValidarAcessoSimultaneo turns into "Terminal Bloqueado." for every IP not
                    // already in its list.
                    if (new int[] { 0, 2, 9 }.Contains(xIndStatus))
                    {
                        // The limit is the sum of qCom over the permModulos entries whose
                        // codModulo is 83 and 80, taking the first match of each. For example qCom
                        // 3 on module 83 and 2 on module 80 give QtdAcesso 5. A matching entry
                        // without a qCom attribute throws on .Value, and the inner catch then
                        // leaves QtdAcesso as it was.
                        int xQtdModulo83 = Converte.CInt(xCobranca?.Element("permModulos")?.Elements()
                            .Where(x => x.Attribute("codModulo")?.Value == "83").FirstOrDefault()?.Attribute("qCom").Value);
                        int xQtdModulo80 = Converte.CInt(xCobranca?.Element("permModulos")?.Elements()
                            .Where(x => x.Attribute("codModulo")?.Value == "80").FirstOrDefault()?.Attribute("qCom").Value);

                        // A sum of 0 is possible when neither module is listed; then the free-slot
                        // test in ValidarAcessoSimultaneo never passes, and with an empty list the
                        // idle-replacement test finds nothing either, so no IP is admitted.
                        QtdAcesso = xQtdModulo80 + xQtdModulo83;
                    }
                    else
                        QtdAcesso = -1;
                }
                catch
                {
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// Clears the local sync database through DBTerminal.Registro_LimpezaBanco, guarded by a
        /// password instead of ValidarAcessoSimultaneo. The result is true only when the cleanup
        /// itself reports RetNumero 0; its text and number are passed on unchanged.
        /// </summary>
        public bool LimparDadosBancoSync(string xSenhaWs, out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = 0; xRetTexto = string.Empty;
            try
            {
                // The expected password is rebuilt on every call from the current month multiplied
                // by the current year, so it changes each month and the caller must build it from
                // a clock that agrees with the server on month and year.
                string senha = (DateTime.Now.Month * DateTime.Now.Year) + "WS_SECRET_PLACEHOLDER";
                if (xSenhaWs != ("WS_SECRET_PLACEHOLDER" + senha) )
                {
                    xRetNumero = 1; xRetTexto = "Senha de Consumo de WS Inválida";
                    return false;
                }

                DBTerminal _dbterm = new DBTerminal();

                _dbterm.Registro_LimpezaBanco();
                xRetTexto = _dbterm.RetTexto; xRetNumero = _dbterm.RetNumero;
                return xRetNumero == 0;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "LimparDadosBancoSync: " + err.Message; return false; }
        }

        /// <summary>
        /// Admitted devices, one entry per remote IP, holding the port and time of that IP's latest
        /// admitted call. It lives only in memory, so a restart empties it, and it is shared by all
        /// instances and all calls.
        /// </summary>
        static List<ValidarAcessoTerminal> xListDispositivoAcesso = new List<ValidarAcessoTerminal>();
        /// <summary>
        /// Admits or refuses the current caller, identified by remote IP, against QtdAcesso. The
        /// checks run in a fixed order: an IP already listed is admitted and refreshed, then a
        /// blocked terminal (-1) refuses new IPs, then a free slot is used, then an entry idle for
        /// more than five minutes is replaced; otherwise the call is refused and the connected IPs
        /// are logged. Callers here test only xRetNumero == 1, so the boolean result is
        /// informational.
        /// </summary>
        public bool ValidarAcessoSimultaneo(out int xRetNumero, out string xRetTexto)
        {
            try
            {
                #region identificar se tem permissão, qtd de computadores

                // The caller's address comes from RemoteEndpointMessageProperty on the incoming
                // message; outside a service operation OperationContext.Current is null and the
                // resulting exception ends in the catch below.
                RemoteEndpointMessageProperty endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                ValidarAcessoTerminal xDispositivoAcesso = new ValidarAcessoTerminal();
                xDispositivoAcesso.Ip = endpoint.Address;
                xDispositivoAcesso.Porta = endpoint.Port;
                xDispositivoAcesso.DateAcesso = DateTime.Now;

                // Matching is by IP alone, so several terminals behind one address share one slot,
                // and a call from the same IP on another port still counts as the same device.
                ValidarAcessoTerminal xAcessoTerm = xListDispositivoAcesso.Where(x => x.Ip == xDispositivoAcesso.Ip).FirstOrDefault();
                if (xAcessoTerm != null)
                {
                    // Removing and re-adding refreshes DateAcesso and Porta and moves the entry to
                    // the end of the list; since every admission path does this, the list stays
                    // ordered from least to most recently admitted.
                    xListDispositivoAcesso.Remove(xAcessoTerm);
                    xListDispositivoAcesso.Add(xDispositivoAcesso);

                    Log.SalvarLogDia("-AcessosTerm", endpoint.Address + " - Acesso Liberado|001-" + xListDispositivoAcesso.Count);

                    xRetNumero = 0; xRetTexto = "Acesso Liberado";
                    return true;
                }

                #endregion

                // Only IPs not yet in the list reach the blocked check; QtdAcesso is read through
                // its getter here, so the settings migration may run on this call.
                if (QtdAcesso == -1)
                {
                    xRetNumero = 1; xRetTexto = "Terminal Bloqueado.";
                    return false;
                }

                // With QtdAcesso 3 and two IPs listed, a third new IP is added here; a fourth new
                // IP goes on to the idle check below.
                if (xListDispositivoAcesso.Count < QtdAcesso)
                {
                    xListDispositivoAcesso.Remove(xAcessoTerm);
                    xListDispositivoAcesso.Add(xDispositivoAcesso);

                    Log.SalvarLogDia("-AcessosTerm", endpoint.Address + " - Acesso Liberado|002-" + xListDispositivoAcesso.Count);

                    xRetNumero = 0; xRetTexto = "Acesso Liberado";
                    return true;
                }

                // An entry qualifies when its last admission plus five minutes is earlier than
                // now: with an entry at 10:00, a call at 10:06 replaces it while a call at 10:04
                // does not. Because the list runs from least to most recently admitted,
                // FirstOrDefault picks the least recently admitted idle IP.
                ValidarAcessoTerminal xAcessoTermInativo = xListDispositivoAcesso.Where(x => x.DateAcesso.AddMinutes(5) < xDispositivoAcesso.DateAcesso).FirstOrDefault();
                if (xAcessoTermInativo != null)
                {
                    xListDispositivoAcesso.Remove(xAcessoTermInativo);
                    xListDispositivoAcesso.Add(xDispositivoAcesso);

                    Log.SalvarLogDia("-AcessosTerm", endpoint.Address + " - Acesso Liberado|003-" + xListDispositivoAcesso.Count);

                    xRetNumero = 0; xRetTexto = "Acesso Liberado";
                    return true;
                }

                // The refusal is logged as one multi-line entry in the daily -AcessosTerm log,
                // listing every admitted IP with its port and last admission time in dd/MM/yyyy
                // HH:mm.
                string xStrIps = endpoint.Address + " - Acesso Bloqueado|004-" + xListDispositivoAcesso.Count + Environment.NewLine;
                xStrIps += "            ----------------IPs Conectados----------------" + Environment.NewLine;
                foreach (ValidarAcessoTerminal xDisp in xListDispositivoAcesso)
                    xStrIps += "            |" + xDisp.Ip + ":" + xDisp.Porta + " - " + xDisp.DateAcesso.ToString("dd/MM/yyyy HH:mm") + Environment.NewLine;
                xStrIps += "            ----------------------------------------------" + Environment.NewLine;
                Log.SalvarLogDia("-AcessosTerm", xStrIps);

                xRetNumero = 1; xRetTexto = "Limite de Acesso Simultâneo Atingido";
                return false;
            }
            catch (Exception err)
            {
                // On an exception the number is left at 0 while the text carries the exception
                // message and the result is false; callers that stop only on xRetNumero == 1
                // therefore continue with their operation.
                xRetNumero = 0; xRetTexto = err.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads no state and answers 1 on every call, so a client can use it only to see that the
        /// service responds.
        /// </summary>
        public int RetornaStatusServico()
        {
            return 1;
        }

        /// <summary>
        /// Returns the terminal settings as separate out values: the version through Converte.CInt
        /// of CfgTerminal.Versao, a fixed "*" multiplier, main screen 0, the comanda prefix in
        /// upper case and an empty printer path. A null CfgPrefixo makes ToUpper throw, which the
        /// catch reports with RetNumero 1.
        /// </summary>
        public bool RetornarConfiguracoes(out int xVersaoSync, out string xMultiplicador, out int xTelaPrincipal, out string xInicialComanda, out string xCaminhoImpressora, out string xRetTexto, out int xRetNumero)
        {
            xMultiplicador = ""; xVersaoSync = 0; xTelaPrincipal = 0; xInicialComanda = ""; xCaminhoImpressora = "";
            try
            {
                xVersaoSync = Converte.CInt(Configuracoes.CfgTerminal.Versao);
                xMultiplicador = "*";
                xTelaPrincipal = 0;
                xInicialComanda = Configuracoes.CfgTerminal.CfgPrefixo.ToUpper(); ;
                xCaminhoImpressora = string.Empty;
                
                xRetNumero = 0; xRetTexto = "Configurações configuradas com Sucesso";
                return true;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao localizar as Configurações. Detalhe: " + err.Message; return false; }
        }

        /// <summary>
        /// Resolves typed text to an order through PedidoDados.Registro_LocalizarPedido, passing
        /// the configured waiter percentage and couvert and mode 0. Text containing the configured
        /// prefix anywhere is sent as a comanda with id 0; otherwise it is converted to an order id
        /// with an empty comanda. With prefix "C", "C12" goes as comanda "C12" with id 0, and "57"
        /// goes as id 57.
        /// </summary>
        public int LocalizarPedidoComanda(string xUsuario, string xPedidoComanda, out bool xNovoPedido, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0; xRetTexto = string.Empty; xNovoPedido = false;

            // Admission is checked first; a refusal returns 0 with the refusal text before the
            // input is even validated.
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            if (string.IsNullOrEmpty(xPedidoComanda))
            { xRetNumero = 1; xRetTexto = "Informe o número do pedido ou comanda."; return 0; }
            try
            {
                int xIdPedido = 0;
                string xComanda = string.Empty;

                // With no prefix configured every input is treated as an order number, so a
                // comanda cannot be looked up through this method.
                if (!string.IsNullOrEmpty(Configuracoes.CfgTerminal.CfgPrefixo))
                {
                    if (xPedidoComanda.IndexOf(Configuracoes.CfgTerminal.CfgPrefixo) > -1)
                        xComanda = xPedidoComanda;
                    else
                        xIdPedido = Converte.CInt(xPedidoComanda);
                }
                else
                    xIdPedido = Converte.CInt(xPedidoComanda);

                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.Registro_LocalizarPedido(xIdPedido, xComanda, xUsuario, Configuracoes.CfgTerminal.CfgPGarcon, Configuracoes.CfgTerminal.CfgCouvert, 0);
                xRetTexto = pedido.RetTexto;
                xRetNumero = pedido.RetNumero;
                // xNovoPedido reports whether the order found differs from the id asked for: a
                // comanda lookup sends id 0, so any positive result sets it, while a numeric
                // lookup that comes back with the same id clears it.
                if (pedido.IdPedido == xIdPedido)
                    xNovoPedido = false;
                else
                    xNovoPedido = true;
                return pedido.IdPedido;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "LocalizarPedidoComanda: " + err.Message; xNovoPedido = false; return 0; }
        }

        /// <summary>
        /// Finds an order by comanda in mode 1, always normalizing the text to the prefix plus a
        /// number padded to three digits. With prefix "C", both "C7" and "7" become "C007", and
        /// "1234" becomes "C1234" since the "000" format only sets a minimum width. Without a
        /// configured prefix the call is refused with RetNumero 1.
        /// </summary>
        public int LocalizarPedidoComandaAberta(string xUsuario, string xPedidoComanda, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0; xRetTexto = string.Empty;
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            if (string.IsNullOrEmpty(xPedidoComanda))
            { xRetNumero = 1; xRetTexto = "Informe o número do pedido ou comanda."; return 0; }
            try
            {
                int xIdPedido = 0;
                string xComanda = xPedidoComanda;
                if (!string.IsNullOrEmpty(Configuracoes.CfgTerminal.CfgPrefixo))
                {
                    if (xPedidoComanda.IndexOf(Configuracoes.CfgTerminal.CfgPrefixo) > -1)
                        xComanda = xPedidoComanda.Replace(Configuracoes.CfgTerminal.CfgPrefixo, "");

                    xComanda = Configuracoes.CfgTerminal.CfgPrefixo + Converte.CInt(xComanda).ToString("000");
                }
                else
                { xRetNumero = 1; xRetTexto = "Prefixo de comanda não Configurado."; return 0; }

                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.Registro_LocalizarPedido(xIdPedido, xComanda, xUsuario, Configuracoes.CfgTerminal.CfgPGarcon, Configuracoes.CfgTerminal.CfgCouvert, 1);
                xRetTexto = pedido.RetTexto;
                xRetNumero = pedido.RetNumero;
                xIdPedido = pedido.IdPedido;
                return xIdPedido;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "LocalizarPedidoComanda: " + err.Message; return 0; }
        }

        /// <summary>
        /// Looks a CEP up through the Consultas web service and copies the address fields from the
        /// returned XML. There is no try block here, so an exception from the service, or a missing
        /// child element such as Logradouro whose .Value is read without a null check, propagates
        /// out of the operation instead of becoming RetNumero 1.
        /// </summary>
        public bool LocalizarCep(string xCep, out string xEndereco, out string xBairro, out string xMunicipio
            , out string xUF, out int xCodMun, out int xCodUF, out int xRetNumero, out string xRetTexto)
        {
            xEndereco = string.Empty; xBairro = string.Empty; xMunicipio = string.Empty; xUF = string.Empty;
            xCodMun = 0; xCodUF = 0;
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return false;

            // The success text is set before the lookup and replaced only when Consultas reports
            // RetNumero 1.
            xRetNumero = 0; xRetTexto = "Pesquisa realizada com sucesso.";

            Consultas _ws = new Consultas();
            XElement xRetorno = _ws.Registro_Localizar_CEP(Converte.CStringNumeros(xCep));
            if (_ws.RetNumero == 1)
            { xRetNumero = 1; xRetTexto = _ws.RetTexto; return false; }

            xEndereco = Converte.CString(xRetorno.Element("Logradouro").Value);
            xBairro = Converte.CString(xRetorno.Element("Bairro").Value);
            xMunicipio = Converte.CString(xRetorno.Element("Municipio").Value);
            xCodMun = Converte.CInt(xRetorno.Element("CMun").Value);
            xUF = Converte.CString(xRetorno.Element("UF").Value);
            xCodUF = Converte.CInt(xRetorno.Element("CUF").Value);
            return true;
        }

        /// <summary>
        /// Keeps the older signature, forwarding to PedidoSalvarV2 with the configured waiter
        /// percentage and couvert applied.
        /// </summary>
        public int PedidoSalvar(string xUsuario, string xComanda, out string xRetTexto, out int xRetNumero)
        {
            return PedidoSalvarV2(xUsuario, xComanda, true, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Creates an order for a comanda: IdPedido 0 goes to Registro_Salvar with an empty
        /// customer document and notes and status 0, and the id read back from pedido.IdPedido
        /// afterwards is returned. With xAplicGarcon false the waiter percentage and couvert stay
        /// 0; otherwise both come from CfgTerminal. On a save failure the text comes from
        /// pedido.RetTexto and the returned id is whatever pedido holds.
        /// </summary>
        public int PedidoSalvarV2(string xUsuario, string xComanda, bool xAplicGarcon, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.IdPedido = 0;
                pedido.NroComanda = xComanda;
                pedido.DocCliente = string.Empty;
                pedido.CodVendedor = xUsuario;
                pedido.InfAdic = string.Empty;
                pedido.IndStatus = 0;
                pedido.PercGarcon = 0;
                pedido.VCouvert = 0;
                if (xAplicGarcon)
                {
                    pedido.PercGarcon = Configuracoes.CfgTerminal.CfgPGarcon;
                    pedido.VCouvert = Configuracoes.CfgTerminal.CfgCouvert;
                }
                pedido.Registro_Salvar();
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 0)
                    xRetTexto = "Pedido inserido com Sucesso";
                else
                    xRetTexto = pedido.RetTexto;

                return pedido.IdPedido;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Inserir o Pedido. Detalhe: " + err.Message; return 0; }

        }

        /// <summary>
        /// Sets the table number of an order still at status 0; any status above 0 is refused. The
        /// order is read first only to check that it exists and its status; a fresh PedidoDados
        /// then carries just IdPedido and NroMesa into Registro_Salvar, so the values loaded by
        /// Registro_LocalizarID are not on the object that is saved. A failed save returns 0.
        /// </summary>
        public int PedidoSalvarMesa(int xIdPedido, int xNroMesa, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.IdPedido = xIdPedido;
                pedido.Registro_LocalizarID();
                if (pedido.RetNumero == 1)
                { xRetNumero = 1; xRetTexto = pedido.RetTexto; return 0; }

                if (pedido.IndStatus > 0)
                { xRetNumero = 1; xRetTexto = "O Pedido não pode ser Alterado."; return 0; }

                pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.IdPedido = xIdPedido;
                pedido.NroMesa = xNroMesa;
                pedido.Registro_Salvar();
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 0)
                    xRetTexto = "Pedido inserido com Sucesso";
                else
                { xRetTexto = pedido.RetTexto; return 0; }

                return pedido.IdPedido;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Inserir o Pedido. Detalhe: " + err.Message; return 0; }
        }

        /// <summary>
        /// Same read-check-then-fresh-save sequence as PedidoSalvarMesa, but for NroClientes;
        /// unlike it, a refusal for status above 0 and a failed save both return the order id
        /// rather than 0, so callers must look at xRetNumero to tell success from failure.
        /// </summary>
        public int PedidoSalvarNroCliente(int xIdPedido, int xNroCliente, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.IdPedido = xIdPedido;
                pedido.Registro_LocalizarID();
                if (pedido.RetNumero == 1)
                { xRetNumero = 1; xRetTexto = pedido.RetTexto; return 0; }

                if (pedido.IndStatus > 0)
                { xRetNumero = 1; xRetTexto = "O Pedido não pode ser Alterado."; return pedido.IdPedido; }

                pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.IdPedido = xIdPedido;
                pedido.NroClientes = xNroCliente;
                pedido.Registro_Salvar();
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 0)
                    xRetTexto = "Pedido inserido com Sucesso";
                else
                    xRetTexto = pedido.RetTexto;

                return pedido.IdPedido;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Inserir o Pedido. Detalhe: " + err.Message; return 0; }
        }

        /// <summary>
        /// Copies the items of the origin order into the destination order through
        /// PedidoItens.Registro_Duplicar, recording xCodVendedor, and returns the IdPedido the
        /// items object holds afterwards; neither id is checked here before the call.
        /// </summary>
        public int PedidoImportar(int xIdPedidoOrigem, int xIdPedidoDestino, string xCodVendedor, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            try
            {
                PedidoItens itens = new PedidoItens();
                itens.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                itens.Registro_Duplicar(xIdPedidoOrigem, xIdPedidoDestino, xCodVendedor);
                xRetNumero = itens.RetNumero;
                xRetTexto = itens.RetTexto;
                return itens.IdPedido;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Inserir o Pedido. Detalhe: " + err.Message; return 0; }
        }

        /// <summary>
        /// Changes the comanda of an existing order by saving only IdPedido and NroComanda. It runs
        /// without ValidarAcessoSimultaneo and without the status check the other single-field
        /// updates make, and rejects only ids of 0 or below.
        /// </summary>
        public int PedidoSalvarComanda(string xUsuario, int xIdPedido, string xComanda, out string xRetTexto, out int xRetNumero)
        {
            if (xIdPedido <= 0)
            { xRetNumero = 1; xRetTexto = "Informe o número do pedido."; return 0; }
            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.IdPedido = xIdPedido;
                pedido.NroComanda = xComanda;
                pedido.Registro_Salvar();
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 0)
                    xRetTexto = "Pedido inserido com Sucesso";
                else
                    xRetTexto = pedido.RetTexto;

                return pedido.IdPedido;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Salvar o Pedido. Detalhe: " + err.Message; return 0; }

        }

        /// <summary>
        /// Inserts or updates one order item: xIdItem 0 creates, any other id updates that item,
        /// and the id read back from item.IdItem is returned. The line total is computed here from
        /// quantity and unit price, so callers do not send it, and xVOrig is stored alongside
        /// unchanged.
        /// </summary>
        public int PedidoItensSalvar(string xUsuario, int xIdItem, int xIdPedido, string xCodVendedor, string xCodigo,
                                     string xUCom, decimal xVOrig, decimal xVUnCom, decimal xQtde, string xInfAdic,
                                     string xDescProduto, string xCategoria, string xSubcategoria, string xSetor,
                                     out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            try
            {
                // For example 2.5 units at 4.00 give xVProd 10; decimal arithmetic keeps the cents
                // exact. The order id is checked only after this product, inside the try.
                decimal xVProd = xQtde * xVUnCom;
                if (xIdPedido <= 0)
                { xRetNumero = 1; xRetTexto = "O número do pedido está incorreto."; return 0; }


                PedidoItens item = new PedidoItens();
                item.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                item.IdItem = xIdItem;
                item.IdPedido = xIdPedido;
                item.CodVendedor = xCodVendedor;
                item.CodProduto = xCodigo;
                item.uCom = xUCom;
                item.Vorig = xVOrig;
                item.VunCom = xVUnCom;
                item.Qcom = xQtde;
                item.Vprod = xVProd;
                item.InfAdic = xInfAdic;
                item.DescProduto = xDescProduto;
                item.DescCategoria = xCategoria;
                item.DescSubCategoria = xSubcategoria;
                item.DescSetor = xSetor;
                // A new item starts with processing and status 0; for an existing item both are
                // set to null instead, so this call supplies no processing or status value to
                // Registro_Salvar.
                if (xIdItem == 0)
                {
                    item.IndProc = 0;
                    item.IndStatus = 0;
                }
                else
                {
                    item.IndProc = null;
                    item.IndStatus = null;
                }

                item.Registro_Salvar();
                xRetNumero = item.RetNumero;
                if (item.RetNumero == 0)
                    xRetTexto = "Item inserido com Sucesso";
                else
                    xRetTexto = item.RetTexto;

                return item.IdItem;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Salvar o Item. Detalhe: " + err.Message; return 0; }

        }

        /// <summary>
        /// Finds the most recently inserted item of an order, among items with ped_indStatus 0 and
        /// optionally of one product code, by asking Registro_Consulta for one row ordered by
        /// sys_dInsert descending. A miss is not an error: it returns 0 with RetNumero 0 and "Não
        /// foi encontrado", so callers must test the returned id.
        /// </summary>
        public int PedidoLocalizarItem(string xUsuario, int xIdPedido, string xCodigo, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0; xRetTexto = string.Empty;

            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            if (xIdPedido <= 0)
            { xRetNumero = 1; xRetTexto = "Informe o número do Pedido."; return 0; }
            try
            {
                PedidoItens item = new PedidoItens();
                item.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                StringBuilder xWhere = new StringBuilder();
                xWhere.Append("AND ped_indStatus = 0 ");
                xWhere.Append("AND ped_idPedido = " + xIdPedido.ToString());
                if (!string.IsNullOrEmpty(xCodigo))
                    xWhere.Append("AND ped_codProduto = '" + xCodigo.Replace("'", "''") + "'");
                DataTable dt = item.Registro_Consulta(xWhere.ToString(), "sys_dInsert DESC", 1);

                if (dt == null || dt.Rows.Count == 0)
                { xRetNumero = 0; xRetTexto = "Não foi encontrado"; return 0; }

                xRetTexto = "Item Localizado."; xRetNumero = 0;
                return Converte.CInt(dt.Rows[0]["ped_idItem"]);
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = err.Message; return 0; }
        }

        /// <summary>
        /// Cancels one item by setting its status to 3 through Registro_Status, passing the
        /// caller's usu_permCancItem value. The user is found by calling LocalizarUsuario with
        /// xUsuario as the login; an error, a null table or no rows all end as "Usuário inválido".
        /// The first row is used, so a login matching several users takes the one that sorts first
        /// by usu_xNome.
        /// </summary>
        public bool PedidoItensCancelar(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return false;

            if (xIdItem <= 0)
            { xRetNumero = 1; xRetTexto = "Informe o número do item."; return false; }
            try
            {
                DataTable dtUsuario = LocalizarUsuario(xUsuario, 0, xUsuario, "", "", out xRetTexto, out xRetNumero);
                if (xRetNumero == 1 || dtUsuario == null || dtUsuario.Rows.Count == 0)
                { xRetNumero = 1; xRetTexto = "Usuário inválido"; return false; }

                PedidoItens item = new PedidoItens();
                item.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                item.Registro_Status(xIdItem, 3, null, null, Converte.ToInt(dtUsuario.Rows[0]["usu_permCancItem"]));
                xRetNumero = item.RetNumero;
                if (item.RetNumero == 0)
                    { xRetTexto = "Item cancelado com Sucesso"; return true; }
                else
                {
                    xRetTexto = item.RetTexto; return false;
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Cancelar o Item. Detalhe: " + err.Message; return false; }
        }

        /// <summary>
        /// Sets the processing indicator of one item: only the item id and xIndProc are passed to
        /// Registro_Status, while the status, order number and permission arguments are null. Ids
        /// of 0 or below are refused inside the try.
        /// </summary>
        public bool PedidoItensProcesso(string xUsuario, int xIdItem, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return false;

            try
            {
                if (xIdItem <= 0)
                { xRetNumero = 1; xRetTexto = "O Item não foi Informado"; return false; }

                PedidoItens item = new PedidoItens();
                item.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                item.Registro_Status(xIdItem, null, xIndProc, null, null);
                xRetNumero = item.RetNumero;
                if (item.RetNumero == 0)
                { xRetTexto = "Item foi processado com Sucesso"; return true; }
                else
                { xRetTexto = item.RetTexto; return false; }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Processar o Item. Detalhe: " + err.Message; return false; }
        }

        /// <summary>
        /// Applies xIndProc at order level by passing item id 0 together with the order number to
        /// Registro_Status, the same call shape PedidoItensProcessoInicial uses with a fixed 1. The
        /// success text still speaks of an item.
        /// </summary>
        public bool PedidoProcesso(string xUsuario, int xNroPedido, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return false;

            try
            {
                if (xNroPedido <= 0)
                { xRetNumero = 1; xRetTexto = "O Pedido não foi Informado"; return false; }

                PedidoItens item = new PedidoItens();
                item.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                item.Registro_Status(0, null, xIndProc, xNroPedido, null);
                xRetNumero = item.RetNumero;
                if (item.RetNumero == 0)
                { xRetTexto = "Item foi processado com Sucesso"; return true; }
                else
                { xRetTexto = item.RetTexto; return false; }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Processar o Item. Detalhe: " + err.Message; return false; }
        }

        /// <summary>
        /// Sets the customer of an order still at status 0. When xDoc is a valid document that
        /// differs from the stored one, the customer is searched first in the local sync base and
        /// then in the master base, and a found record fills name, phone and address; when both
        /// searches find nothing the address is cleared. The result is true whenever no exception
        /// occurs, even if the save fails, so the save outcome is only in xRetNumero.
        /// </summary>
        public bool PedidoSalvarCliente(string xUsuario, int xIdPedido, string xDoc, string xNome, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return false;

            try
            {
                bool xLocalizarCliente = false;
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.IdPedido = xIdPedido;
                pedido.Registro_LocalizarID();
                if (pedido.RetNumero == 1)
                { xRetNumero = 1; xRetTexto = pedido.RetTexto; return false; }

                // Both documents go through ToNumericString before comparing, so a document equal
                // to the stored one after that conversion does not trigger a new search.
                if (xDoc.ValidaDocumento() && pedido.DocCliente.ToNumericString() != xDoc.ToNumericString())
                    xLocalizarCliente = true;

                // The status check comes after the document comparison but before anything is
                // written, so an order above status 0 is refused in every case.
                if (pedido.IndStatus > 0)
                { xRetNumero = 1; xRetTexto = "O Pedido não pode ser Alterado."; return false; }

                // A fresh PedidoDados is used for the save, so only the fields assigned below are
                // set on it; values loaded above are not carried over.
                pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.IdPedido = xIdPedido;
                pedido.DocCliente = xDoc;

                DataTable dtCliente = null;
                // LocalizarClienteSync returns null both for no rows and for errors, so either
                // case falls through to LocalizarCliente; the out text and number from these
                // lookups are later overwritten by the save result.
                if (xLocalizarCliente)
                {
                    //Pesquisa na Base Local de Clientes
                    dtCliente = LocalizarClienteSync(xUsuario, xDoc, "", "", "", out xRetTexto, out xRetNumero);

                    //Procura na Base do Master
                    if (dtCliente == null)
                        dtCliente = LocalizarCliente(xUsuario, xDoc, "", "", "", out xRetTexto, out xRetNumero);
                }

                if (dtCliente != null)
                {
                    #region Preenche as informações completas do Cliente

                    //Se o Campo NomeCliente for passado então o nome do cliente encontrado não será alterado
                    if (string.IsNullOrEmpty(xNome))
                        pedido.NomeCliente = Converte.CString(dtCliente.Rows[0]["cli_xnome"]);
                    else
                        pedido.NomeCliente = xNome;

                    pedido.Tel = Converte.CString(dtCliente.Rows[0]["cli_telefone"]);
                    // cli_enderecoFormatado is split on '|' with fixed positions: 0 Xlgr, 1 Nro, 2
                    // xCpl, 3 xBairro, 4 xMun, 5 Cmun, 6 Uf, 7 Cep. A value with fewer than eight
                    // parts makes xEndereco[7] throw, which the catch reports as an error before
                    // anything is saved.
                    string[] xEndereco = Converte.CString(dtCliente.Rows[0]["cli_enderecoFormatado"]).Split('|');
                    pedido.Xlgr = xEndereco[0];
                    pedido.Cep = xEndereco[7];
                    pedido.Nro = xEndereco[1];
                    pedido.xCpl = xEndereco[2];
                    pedido.xBairro = xEndereco[3];
                    pedido.Cmun = Converte.CInt(xEndereco[5]);
                    pedido.xMun = xEndereco[4];
                    pedido.Uf = xEndereco[6];

                    #endregion
                }
                else if (xLocalizarCliente)
                {
                    #region Limpa as informações do Cliente pq não localizou nenhum cadastro

                    // The typed xNome, possibly empty, becomes the name, while every address field
                    // is blanked and Cmun set to 0.
                    pedido.NomeCliente = xNome;
                    pedido.Tel = "";
                    pedido.Xlgr = "";
                    pedido.Cep = "";
                    pedido.Nro = "";
                    pedido.xCpl = "";
                    pedido.xBairro = "";
                    pedido.Cmun = 0;
                    pedido.xMun = "";
                    pedido.Uf = "";

                    #endregion
                }
                else if (pedido.NomeCliente != xNome && xNome.ParseString().Length > 0)
                    pedido.NomeCliente = xNome;

                pedido.Registro_Salvar();
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 0)
                    xRetTexto = "Pedido Atualizado com Sucesso";
                else
                    xRetTexto = pedido.RetTexto;

                return true;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Alterar o Cliente. Detalhe: " + err.Message; return false; }

        }

        /// <summary>
        /// Older signature: forwards to PedidoSalvarTodasInformacoesV2 with the waiter percentage
        /// and couvert applied.
        /// </summary>
        public bool PedidoSalvarTodasInformacoes(string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone
            , string xLgr, string xNumero, string xComplemento, string xCep
            , string xBairro, int? cMun, string xMun, string xUf, string xInfAdic, out string xRetTexto, out int xRetNumero)
        {
            return PedidoSalvarTodasInformacoesV2(true, xUsuario, xIdPedido, xDoc, xNome, xTelefone, xLgr, xNumero,
                                                  xComplemento, xCep, xBairro, cMun, xMun, xUf, xInfAdic, out xRetTexto,
                                                  out xRetNumero);
        }

        /// <summary>
        /// Overwrites customer, address, notes and charges of an order in one save, with no read of
        /// the order first and therefore no status check, unlike PedidoSalvarCliente and
        /// PedidoSalvarInfAdic. Every field is assigned from the arguments, empty ones included,
        /// and cMun may be null. Like PedidoSalvarCliente it returns true whenever no exception
        /// occurs, even on a failed save.
        /// </summary>
        public bool PedidoSalvarTodasInformacoesV2(bool xAplicGarcon, string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone
            , string xLgr, string xNumero, string xComplemento, string xCep
            , string xBairro, int? cMun, string xMun, string xUf, string xInfAdic, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return false;

            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.IdPedido = xIdPedido;
                pedido.DocCliente = xDoc;
                pedido.NomeCliente = xNome;
                pedido.Tel = xTelefone;
                pedido.Cep = xCep;
                pedido.Xlgr = xLgr;
                pedido.Nro = xNumero;
                pedido.xCpl = xComplemento;
                pedido.xBairro = xBairro;
                pedido.Cmun = cMun;
                pedido.xMun = xMun;
                pedido.Uf = xUf;
                pedido.InfAdic = xInfAdic;
                pedido.PercGarcon = 0;
                pedido.VCouvert = 0;
                if (xAplicGarcon)
                {
                    pedido.PercGarcon = Configuracoes.CfgTerminal.CfgPGarcon;
                    pedido.VCouvert = Configuracoes.CfgTerminal.CfgCouvert;
                }
                pedido.Registro_Salvar();
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 0)
                    xRetTexto = "Pedido Atualizado com Sucesso";
                else
                    xRetTexto = pedido.RetTexto;

                return true;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Alterar o Cliente. Detalhe: " + err.Message; return false; }
        }

        /// <summary>
        /// Replaces only the additional notes of an order at status 0, using the
        /// read-check-then-fresh-save sequence of PedidoSalvarMesa; it returns true whenever no
        /// exception occurs, even when the save reports RetNumero 1.
        /// </summary>
        public bool PedidoSalvarInfAdic(string xUsuario, int xIdPedido, string xInfAdic, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return false;

            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.IdPedido = xIdPedido;
                pedido.Registro_LocalizarID();
                if (pedido.RetNumero == 1)
                { xRetNumero = 1; xRetTexto = pedido.RetTexto; return false; }

                if (pedido.IndStatus > 0)
                { xRetNumero = 1; xRetTexto = "O Pedido não pode ser Alterado."; return false; }

                pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.IdPedido = xIdPedido;
                pedido.InfAdic = xInfAdic;
                pedido.Registro_Salvar();
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 0)
                    xRetTexto = "Pedido Atualizado com Sucesso";
                else
                    xRetTexto = pedido.RetTexto;

                return true;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Alterar o Cliente. Detalhe: " + err.Message; return false; }

        }

        /// <summary>
        /// Sets processing indicator 1 for an order by calling Registro_Status with item id 0 and
        /// the order id, the shape PedidoProcesso uses with a caller-chosen value.
        /// </summary>
        public bool PedidoItensProcessoInicial(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return false;

            try
            {
                if (xIdPedido <= 0)
                { xRetNumero = 1; xRetTexto = "Informe o número do pedido."; return false; }

                PedidoItens item = new PedidoItens();
                item.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                item.Registro_Status(0, null, 1, xIdPedido, null);
                xRetNumero = item.RetNumero;
                if (item.RetNumero == 0)
                { xRetTexto = "Os itens do pedido foram processados com Sucesso"; return true; }
                else
                { xRetTexto = item.RetTexto; return false; }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Processar o Item. Detalhe: " + err.Message; return false; }
        }
        /// <summary>
        /// Sets the order status to 3 and, only when that succeeds, generates a CatracaAdvances
        /// integration of type Liberacao for the order and user. It runs without
        /// ValidarAcessoSimultaneo. An exception from the integration is caught and returned as an
        /// error although the status change has already been made.
        /// </summary>
        public bool PedidoCancelar(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty; xRetNumero = 0;

            if (xIdPedido <= 0)
            { xRetNumero = 1; xRetTexto = "Informe o número do pedido."; return false; }
            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.Registro_Status(xIdPedido, string.Empty, 3);
                xRetTexto = pedido.RetTexto;
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 1)
                    return false;

                CatracaAdvances.GerarIntegracaoCatracaAdvances(xIdPedido, xUsuario, CatracaAdvances.TpIntegracao.Liberacao);
                return true;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro: " + err.Message; return false; }
        }

        /// <summary>
        /// Same sequence as PedidoCancelar with status 1, also followed by a Liberacao integration
        /// only after the status change succeeds.
        /// </summary>
        public bool PedidoConfirmar(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty; xRetNumero = 0;
            if (xIdPedido <= 0)
            { xRetNumero = 1; xRetTexto = "Informe o número do pedido."; return false; }
            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.Registro_Status(xIdPedido, string.Empty, 1);
                xRetTexto = pedido.RetTexto;
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 1)
                    return false;

                CatracaAdvances.GerarIntegracaoCatracaAdvances(xIdPedido, xUsuario, CatracaAdvances.TpIntegracao.Liberacao);

                return true;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro: " + err.Message; return false; }
        }

        /// <summary>
        /// Returns the order to status 0 and then generates a Consumo integration rather than the
        /// Liberacao sent on cancel and confirm; the integration runs only when the status change
        /// succeeds.
        /// </summary>
        public bool PedidoReabrir(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty; xRetNumero = 0;
            if (xIdPedido <= 0)
            { xRetNumero = 1; xRetTexto = "Informe o número do pedido."; return false; }
            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.Registro_Status(xIdPedido, string.Empty, 0);
                xRetTexto = pedido.RetTexto;
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 1)
                    return false;

                CatracaAdvances.GerarIntegracaoCatracaAdvances(xIdPedido, xUsuario, CatracaAdvances.TpIntegracao.Consumo);

                return true;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro: " + err.Message; return false; }
        }

        /// <summary>
        /// Moves an order to the destination comanda through Registro_TransferirPedido and returns
        /// the IdPedido the object holds afterwards; 0 signals failure, and only origin ids of 0 or
        /// below are rejected beforehand.
        /// </summary>
        public int PedidoTransferir(string xUsuario, int xIdPedidoOrigem, string xComandaDestino, out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty; xRetNumero = 0;
            if (xIdPedidoOrigem <= 0)
            { xRetNumero = 1; xRetTexto = "Informe o número do pedido Origem."; return 0; }
            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.Registro_TransferirPedido(xIdPedidoOrigem, xComandaDestino);
                xRetTexto = pedido.RetTexto;
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 1)
                    return 0;

                return pedido.IdPedido;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro: " + err.Message; return 0; }
        }

        /// <summary>
        /// Older signature: requests closing without a number of customers, which
        /// PedidoSolicitaFechamentoClientes stores as null.
        /// </summary>
        public bool PedidoSolicitaFechamento(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            return PedidoSolicitaFechamentoClientes(xUsuario, xIdPedido, 0, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Requests closing in two steps on the same PedidoDados: Registro_Status sets status 2,
        /// then Registro_Salvar stores the number of customers. A failure in the first step stops
        /// before the second; a failure in the second leaves status 2 already applied, since
        /// nothing here reverts it.
        /// </summary>
        public bool PedidoSolicitaFechamentoClientes(string xUsuario, int xIdPedido, int xNroClientes, out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty; xRetNumero = 0;

            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return false;

            if (xIdPedido <= 0)
            { xRetNumero = 1; xRetTexto = "Informe o número do pedido."; return false; }
            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                int xIndStatus = 2;

                pedido.Registro_Status(xIdPedido, string.Empty, xIndStatus);
                xRetTexto = pedido.RetTexto;
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 1)
                    return false;

                pedido.IdPedido = xIdPedido;
                // 0 becomes an empty int?, so no count is stored; any other count, such as 4, goes
                // through CIntNullable.
                pedido.NroClientes = xNroClientes != 0 ? xNroClientes.CIntNullable() : new int?();
                pedido.Registro_Salvar();
                xRetTexto = pedido.RetTexto;
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 1)
                    return false;

                return true;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro: " + err.Message; return false; }
        }

        /// <summary>
        /// Returns the order as the XML text produced by Registro_RetXmlImportacao, after checking
        /// that the order exists. The exact text &lt;pedido indStatus="1" /&gt; is answered with
        /// "Pedido já Importado Anteriormente" and an empty string; the comparison is literal, so
        /// other spacing or extra attributes would not match it.
        /// </summary>
        public string PedidoRetXml(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            if (xIdPedido <= 0)
            { xRetNumero = 1; xRetTexto = "Informe o número do pedido."; return string.Empty; }
            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.IdPedido = xIdPedido;
                pedido.Registro_LocalizarID();
                if (pedido.RetNumero == 1)
                { xRetTexto = pedido.RetTexto; xRetNumero = 1; return string.Empty; }
                string strRetorno = pedido.Registro_RetXmlImportacao(xIdPedido);
                xRetTexto = pedido.RetTexto;
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 1)
                    return string.Empty;

                if (strRetorno == "<pedido indStatus=\"1\" />")
                { xRetNumero = 1; xRetTexto = "Pedido já Importado Anteriormente"; return string.Empty; }

                return strRetorno;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro: " + err.Message; return string.Empty; }
        }

        /// <summary>
        /// Moves one item to the order of the destination comanda through Registro_TransferirItem
        /// and returns the order id the items object holds afterwards; 0 signals failure.
        /// </summary>
        public int PedidoTransferirItem(string xUsuario, int xIdItemOrigem, string xComandaDestino, out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty; xRetNumero = 0;
            if (xIdItemOrigem <= 0)
            { xRetNumero = 1; xRetTexto = "Informe o item de Origem."; return 0; }
            try
            {
                PedidoItens itens = new PedidoItens();
                itens.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                itens.Registro_TransferirItem(xIdItemOrigem, xComandaDestino);
                xRetTexto = itens.RetTexto;
                xRetNumero = itens.RetNumero;
                if (itens.RetNumero == 1)
                    return 0;

                return itens.IdPedido;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro: " + err.Message; return 0; }
        }

        /// <summary>
        /// Adds an option text to an item: IdOpcao 0 is set before Registro_Salvar and the id read
        /// back afterwards is returned. xIdItem is not checked here.
        /// </summary>
        public int PedidoItensOpcoesSalvar(string xUsuario, int xIdItem, string xDescOpcao, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            try
            {

                PedidoItensOpcoes opcao = new PedidoItensOpcoes();
                opcao.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                opcao.IdOpcao = 0;
                opcao.IdItem = xIdItem;
                opcao.DescOpcao = xDescOpcao;
                opcao.Registro_Salvar();
                xRetNumero = opcao.RetNumero;
                if (opcao.RetNumero == 0)
                    xRetTexto = "Opção inserida com Sucesso";
                else
                    xRetTexto = opcao.RetTexto;

                return opcao.IdOpcao;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Inserir a Opção. Detalhe: " + err.Message; return 0; }

        }

        /// <summary>
        /// Deletes one option by id through Registro_Deletar; the id is not checked before the
        /// call.
        /// </summary>
        public bool PedidoItensOpcoesCancelar(string xUsuario, int xIdOpcao, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return false;

            try
            {
                PedidoItensOpcoes opcao = new PedidoItensOpcoes();
                opcao.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                opcao.IdOpcao = xIdOpcao;
                opcao.Registro_Deletar();
                xRetNumero = opcao.RetNumero;
                if (opcao.RetNumero == 0)
                { xRetTexto = "Opção deletado com Sucesso"; return true; }
                else
                { xRetTexto = opcao.RetTexto; return false; }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao deletar a Opção. Detalhe: " + err.Message; return false; }
        }

        /// <summary>
        /// Prints the order on the given printer path through
        /// PedidoDados.Funcoes.Registro_ImprimirPedido, which fills the out text and number;
        /// xCobrarCouvertGarcon is passed through unchanged.
        /// </summary>
        public bool EvPedidoImprimir(string xUsuario, int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon, out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty; xRetNumero = 0;
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return false;

            try
            {
                PedidoDados.Funcoes metodos = new PedidoDados.Funcoes();
                return metodos.Registro_ImprimirPedido(xIdPedido, xCaminhoImpressora, xCobrarCouvertGarcon,
                                                       out xRetTexto, out xRetNumero);
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro: " + err.Message; return false; }
        }

        /// <summary>
        /// Returns the print layout text of the order for the given column count instead of
        /// printing it; a refusal or an exception returns null rather than an empty string.
        /// </summary>
        public string retPedidoImprimir(string xUsuario, int xIdPedido, int xQuantidadeDeColunas, bool xCobrarCouvertGarcon, out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty; xRetNumero = 0;

            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return null;

            try
            {
                PedidoDados.Funcoes metodos = new PedidoDados.Funcoes();
                return metodos.Registro_RetornarLayoutImpressaoPedido(xIdPedido, xQuantidadeDeColunas, xCobrarCouvertGarcon,
                                                                      out xRetTexto, out xRetNumero);
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro: " + err.Message; return null; }
        }

        /// <summary>
        /// Older signature: forwards to TrataDadosV2 with the waiter percentage and couvert
        /// applied.
        /// </summary>
        public int TrataDados(string xUsuario, string xTexto, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            return TrataDadosV2(xUsuario, xTexto, xIdPedido, true, out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Interprets free text typed at a terminal through MicroTerminal.Registro_TrataDados,
        /// which returns an order id and a message. When that yields 0 for an existing order and
        /// the text is a valid document, the text is stored as the order's customer through
        /// PedidoSalvarCliente and the existing id is returned with that call's text and number.
        /// Any other result of 0 or below is marked RetNumero 1, while a positive id keeps
        /// RetNumero 0.
        /// </summary>
        public int TrataDadosV2(string xUsuario, string xTexto, int xIdPedido, bool xAplicGarcon, out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty; xRetNumero = 0;

            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            try
            {
                MicroTerminal micro = new MicroTerminal();
                micro.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                int retIdpedido = 0;
                // xAplicGarcon only chooses between the configured waiter percentage and couvert
                // and zeros for both; the two calls are otherwise identical.
                if (xAplicGarcon)
                    retIdpedido = micro.Registro_TrataDados(xUsuario, xTexto, xIdPedido,
                                                               Configuracoes.CfgTerminal.CfgPGarcon,
                                                               Configuracoes.CfgTerminal.CfgCouvert,
                                                               out xRetTexto);
                else
                    retIdpedido = micro.Registro_TrataDados(xUsuario, xTexto, xIdPedido,
                                                               0,
                                                               0,
                                                               out xRetTexto);

                // For example, with order 57 and a valid document typed, if Registro_TrataDados
                // returns 0 the document is stored on order 57 and 57 is returned; the boolean
                // from PedidoSalvarCliente is not used, only its out values.
                if (retIdpedido == 0 && xIdPedido > 0 && xTexto.ValidaDocumento())
                { PedidoSalvarCliente(xUsuario, xIdPedido, xTexto, "", out xRetTexto, out xRetNumero); return xIdPedido; }
                else if (retIdpedido <= 0)
                    xRetNumero = 1;

                return retIdpedido;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "TrataDados : " + err.Message; return 0; }
        }

        /// <summary>
        /// Turns the waiter charge and couvert of an order at status 0 on or off and records
        /// xUsuario as CodVendedor in the same save. Like PedidoSalvarNroCliente, a refusal for
        /// status above 0 returns the order id with RetNumero 1.
        /// </summary>
        public int AlterarServico(string xUsuario, int xIdPedido, bool xAplicGarcon, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return 0;

            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.IdPedido = xIdPedido;
                pedido.Registro_LocalizarID();
                if (pedido.RetNumero == 1)
                { xRetNumero = 1; xRetTexto = pedido.RetTexto; return 0; }

                if (pedido.IndStatus > 0)
                { xRetNumero = 1; xRetTexto = "O Pedido não pode ser Alterado."; return pedido.IdPedido; }

                pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.IdPedido = xIdPedido;
                pedido.CodVendedor = xUsuario;
                pedido.PercGarcon = 0;
                pedido.VCouvert = 0;
                if (xAplicGarcon)
                {
                    pedido.PercGarcon = Configuracoes.CfgTerminal.CfgPGarcon;
                    pedido.VCouvert = Configuracoes.CfgTerminal.CfgCouvert;
                }
                pedido.Registro_Salvar();
                xRetNumero = pedido.RetNumero;
                if (pedido.RetNumero == 0)
                    xRetTexto = "Pedido Atualizado com Sucesso";
                else
                    xRetTexto = pedido.RetTexto;

                return pedido.IdPedido;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Atualizar o Pedido. Detalhe: " + err.Message; return 0; }

        }

        /// <summary>
        /// Returns the options chosen for an item as the text built by
        /// Registro_ConsultaOpcoesSelecionadas. A null from it is returned as null with RetNumero 1
        /// and the object's text, while an exception returns an empty string.
        /// </summary>
        public string PedidoItensOpcoesSelecionados(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty; xRetNumero = 0;
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return string.Empty;

            try
            {
                PedidoItensOpcoes opcao = new PedidoItensOpcoes();
                opcao.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                string strOpescolhida = opcao.Registro_ConsultaOpcoesSelecionadas(xIdItem);
                if (strOpescolhida == null)
                { xRetNumero = 1; xRetTexto = opcao.RetTexto; }
                return strOpescolhida;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "PedidoItensOpcoesSelecionados : " + err.Message; return ""; }
        }

        /// <summary>
        /// Searches orders from filters in an XML request and answers with a compressed XML list,
        /// one PedidoDados element per row. The filters Top, IdPedido, Vendedor, NumComanda,
        /// NumMesa, Documento, xNome and IndStatus/Status shape the WHERE text, ordered by
        /// ped_idPedido. It runs without ValidarAcessoSimultaneo.
        /// </summary>
        public byte[] retPedidosDados(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0; xRetTexto = string.Empty;
            try
            {
                XElement xXmlParametros = null;
                try
                {
                    try
                    {
                        // Parsing is tried on the raw bytes first; if that throws, the bytes are
                        // decompressed with Zip and parsed again, and a failure of that second
                        // attempt ends in "Arquivo de Integração Inválido."
                        xXmlParametros = XElement.Parse(Encoding.UTF8.GetString(xBytesParametros));
                        xXmlParametros.ToString(SaveOptions.DisableFormatting);
                    }
                    catch
                    {
                        xXmlParametros = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytesParametros)));
                    }
                }
                catch
                { xRetTexto = "Arquivo de Integração Inválido."; xRetNumero = 1; return null; }


                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                // String filters read the element through ?.Value, so a missing element gives null
                // before CString; numeric filters go through CIntElement.
                int xIdLogin = xXmlParametros.Element("IdLogin").CIntElement();
                string xLogin = (xXmlParametros.Element("Login")?.Value).CString();
                string xDominio = (xXmlParametros.Element("Dominio")?.Value).CString();
                int xTop = xXmlParametros.Element("Top").CIntElement();
                int xIdPedido = xXmlParametros.Element("IdPedido").CIntElement();
                string xVendedor = (xXmlParametros.Element("Vendedor")?.Value).CString();
                string xNumComanda = (xXmlParametros.Element("NumComanda")?.Value).CString();
                int xNumMesa = xXmlParametros.Element("NumMesa").CIntElement();
                string xDocumento = (xXmlParametros.Element("Documento")?.Value).CString();
                string xNome = (xXmlParametros.Element("xNome")?.Value).CString();
                List<XElement> xIndStatus = xXmlParametros.Element("IndStatus")?.Elements("Status").ToList();

                string xWhere = string.Empty;
                #region Filtros

                if (xIdPedido > 0)
                    xWhere += "AND ped_idpedido = " + xIdPedido.ToString();
                // Text filters double single quotes before being placed in SQL literals; comanda
                // matching applies UPPER to both sides so case is ignored, and the name filter
                // matches anywhere in ped_xNomeCliente through LIKE '%…%'.
                if (xVendedor.Length > 0)
                    xWhere += "AND ped_codVendedor = '" + xVendedor.Replace("'", "''") + "'";
                if (xNumComanda.Length > 0)
                    xWhere += " AND UPPER(ped_nroComanda) = UPPER('" + xNumComanda.Replace("'", "''") + "')";
                if (xNumMesa > 0)
                    xWhere += "AND ped_nroMesa = " + xNumMesa.ToString();
                if (xDocumento.Length > 0)
                    xWhere += " AND ped_docCliente = '" + xDocumento.Replace("'", "''") + "'";
                if (xNome.Length > 0)
                    xWhere += " AND ped_xNomeCliente LIKE '%" + xNome.Replace("'", "''") + "%'";
                // Each Status element is converted to an integer and appended with a trailing
                // comma, which Substring then removes: Status 0 and 2 give " AND ped_indStatus IN
                // (0,2) ". Converting each value to int keeps the list numeric.
                if (xIndStatus?.Count > 0)
                {
                    xWhere += " AND ped_indStatus IN (";
                    foreach (XElement xInd in xIndStatus)
                        xWhere += Converte.CInt(xInd.Value).ToString() + ",";

                    xWhere = xWhere.Substring(0, xWhere.Length - 1) + ") ";
                }

                #endregion

                // Top 0 becomes a limit of 100; any other value is used as given. The XML is built
                // even when RetNumero reports an error, and a null table throws in the loop below
                // and is reported by the catch.
                DataTable dt = pedido.Registro_Consulta(xWhere, "ped_idPedido ASC", xTop == 0 ? 100 : xTop);

                xRetNumero = pedido.RetNumero;
                xRetTexto = pedido.RetTexto;

                XElement xRetorno = new XElement("retPedidosDados");
                foreach (DataRow dr in dt.Rows)
                {
                    xRetorno.Add(new XElement("PedidoDados"
                            , new XAttribute("ped_idPedido", dr["ped_idPedido"])
                            , new XAttribute("ped_nroComanda", dr["ped_nroComanda"])
                            , new XAttribute("ped_nroMesa", dr["ped_nroMesa"])
                            , new XAttribute("ped_nroClientes", dr["ped_nroClientes"])
                            , new XAttribute("ped_codVendedor", dr["ped_codVendedor"])
                            , new XAttribute("ped_docCliente", dr["ped_docCliente"])
                            , new XAttribute("ped_xNomeCliente", dr["ped_xNomeCliente"])
                            , new XAttribute("ped_infAdic", dr["ped_infAdic"])
                            , new XAttribute("ped_indStatus", dr["ped_indStatus"])
                            , new XAttribute("sys_dInsert", dr["sys_dInsert"])
                            , new XAttribute("sys_dUpdate", dr["sys_dUpdate"])
                            , new XAttribute("SID", dr["SID"])
                            , new XAttribute("SIDC", dr["SIDC"])
                            , new XAttribute("ped_vProd", dr["ped_vProd"])
                            , new XAttribute("ped_qCom", dr["ped_qCom"])
                            , new XAttribute("ped_qtdItens", dr["ped_qtdItens"])
                            , new XAttribute("ped_dInsertItem", dr["ped_dInsertItem"])
                            , new XAttribute("ped_ultAlteracao", dr["ped_ultAlteracao"])));
                }
                // The list is serialized without formatting, encoded as UTF-8 and compressed with
                // Zip, the same compressed form accepted on input.
                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRetorno.ToString(SaveOptions.DisableFormatting)));
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Returns the terminal configuration as compressed XML with one Configuracao element: sync
        /// version, upper-cased comanda prefix, comanda and table ranges, an empty printer path and
        /// the idle minutes. No access check is made.
        /// </summary>
        public byte[] retConfiguracoes(out string xRetTexto, out int xRetNumero)
        {
            try
            {
                XElement xRetorno = new XElement("retConfiguracoes");
                xRetorno.Add(new XElement("Configuracao"
                        , new XAttribute("cfg_versaoSync", Converte.CInt(Configuracoes.CfgTerminal.Versao))
                        , new XAttribute("cfg_prefixoComanda", Configuracoes.CfgTerminal.CfgPrefixo.ToUpper())
                        , new XAttribute("cfg_comandaMin", Configuracoes.CfgTerminal.CfgComandaMin.ToString())
                        , new XAttribute("cfg_comandaMax", Configuracoes.CfgTerminal.CfgComandaMax.ToString())
                        , new XAttribute("cfg_mesaMin", Configuracoes.CfgTerminal.CfgMesaMin.ToString())
                        , new XAttribute("cfg_mesaMax", Configuracoes.CfgTerminal.CfgMesaMax.ToString())
                        , new XAttribute("cfg_caminhoImpressora", string.Empty)
                        , new XAttribute("cfg_minutosInativo", Configuracoes.CfgTerminal.CfgMinutosInativo)));
                xRetNumero = 0; xRetTexto = "Configurações configuradas com Sucesso";
                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRetorno.ToString(SaveOptions.DisableFormatting)));
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao localizar as Configurações. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Runs one payment action from an XML request: the payment fields are loaded into
        /// PedidoPagamento, Registro_Procedure is called with the character in IndAcao, and when a
        /// positive IdPagamento results the receipt is printed on DadosImpressora. The answer is
        /// compressed XML holding that IdPagamento.
        /// </summary>
        public byte[] evPedidoPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0; xRetTexto = string.Empty;
            try
            {
                XElement xXmlParametros = null;
                try
                {
                    try
                    {
                        xXmlParametros = XElement.Parse(Encoding.UTF8.GetString(xBytesParametros));
                        xXmlParametros.ToString(SaveOptions.DisableFormatting);
                    }
                    catch
                    {
                        xXmlParametros = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytesParametros)));
                    }
                }
                catch
                { xRetTexto = "Arquivo de Integração Inválido."; xRetNumero = 1; return null; }
                PedidoPagamento pagamento = new PedidoPagamento();
                pagamento.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                pagamento.IdPagamento = xXmlParametros.Element("IdPagamento").CIntElement();
                pagamento.IdPedido = xXmlParametros.Element("IdPedido").CIntElement();
                pagamento.IdPag = xXmlParametros.Element("IdPag").CIntElement();
                pagamento.DescPag = (xXmlParametros.Element("DescPag")?.Value).CString();
                pagamento.UUpdate = (xXmlParametros.Element("Usuario")?.Value).CString();
                pagamento.XNome = (xXmlParametros.Element("XNome")?.Value).CString();
                pagamento.VPag = xXmlParametros.Element("VPag").CDecimalElement(2);
                string strImpressora = (xXmlParametros.Element("DadosImpressora")?.Value).CString();

                // The printer path is required before any database work, whatever the action.
                if (strImpressora.Length == 0)
                { xRetNumero = 1; xRetTexto = "Caminho da Impressora não Informado"; return null; }

                // Convert.ToChar accepts only a string of exactly one character; a missing, empty
                // or longer IndAcao throws and is reported by the outer catch.
                pagamento.Registro_Procedure(Convert.ToChar((xXmlParametros.Element("IndAcao")?.Value).CString()));

                XElement xRetorno = new XElement("evPedidoPagamento");
                xRetorno.Add(new XElement("PedidoPagamento", new XAttribute("ped_idPagamento", pagamento.IdPagamento)));
                // The out values are taken before printing, so they report the procedure's result;
                // the outcome of Registro_ImprimirComprovante does not reach the caller.
                xRetNumero = pagamento.RetNumero;
                xRetTexto = pagamento.RetTexto;

                if (pagamento.IdPagamento > 0)
                    pagamento.Registro_ImprimirComprovante(strImpressora);


                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRetorno.ToString(SaveOptions.DisableFormatting)));
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Lists payments matching the XML filters (IdPagamento, IdPedido, IdPag, DescPag,
        /// IndStatus/Status, Top with 0 meaning 100) as compressed XML, one PedidoPagamento element
        /// per row, ordered by ped_idPagamento. No rows or a null table return null with the
        /// query's text and number, so an empty search and a failed one differ only in xRetNumero.
        /// </summary>
        public byte[] retPedidoPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0; xRetTexto = string.Empty;
            try
            {
                XElement xXmlParametros = null;
                try
                {
                    try
                    {
                        xXmlParametros = XElement.Parse(Encoding.UTF8.GetString(xBytesParametros));
                        xXmlParametros.ToString(SaveOptions.DisableFormatting);
                    }
                    catch
                    {
                        xXmlParametros = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytesParametros)));
                    }
                }
                catch
                { xRetTexto = "Arquivo de Integração Inválido."; xRetNumero = 1; return null; }
                PedidoPagamento pagamento = new PedidoPagamento();
                pagamento.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                int xTop = xXmlParametros.Element("Top").CIntElement();
                int xIdPagamento = xXmlParametros.Element("IdPagamento").CIntElement();
                int xIdPedido = xXmlParametros.Element("IdPedido").CIntElement();
                int xIdPag = xXmlParametros.Element("IdPag").CIntElement();
                string xDescPag = (xXmlParametros.Element("DescPag")?.Value).CString();
                List<XElement> xIndStatus = xXmlParametros.Element("IndStatus")?.Elements("Status").ToList();

                string xWhere = string.Empty;
                #region Filtros

                if (xIdPagamento > 0)
                    xWhere += "AND ped_idPagamento = " + xIdPagamento.ToString();
                if (xIdPedido > 0)
                    xWhere += "AND ped_idPedido = " + xIdPedido.ToString();
                if (xIdPag > 0)
                    xWhere += "AND ped_idPag = " + xIdPag.ToString();
                if (xDescPag.Length > 0)
                    xWhere += " AND ped_descPag = '" + xDescPag.Replace("'", "''") + "'";
                if (xIndStatus?.Count > 0)
                {
                    xWhere += " AND ped_indStatus IN (";
                    foreach (XElement xInd in xIndStatus)
                        xWhere += Converte.CInt(xInd.Value).ToString() + ",";

                    xWhere = xWhere.Substring(0, xWhere.Length - 1) + ") ";
                }

                #endregion

                DataTable dt = pagamento.Registro_Consulta(xWhere, "ped_idPagamento ASC", xTop == 0 ? 100 : xTop);

                xRetNumero = pagamento.RetNumero;
                xRetTexto = pagamento.RetTexto;
                if (dt == null || dt.Rows.Count == 0)
                    return null;

                XElement xRetorno = new XElement("retPedidoPagamento");
                foreach (DataRow dr in dt.Rows)
                {
                    xRetorno.Add(new XElement("PedidoPagamento"
                            , new XAttribute("ped_idPagamento", dr["ped_idPagamento"])
                            , new XAttribute("ped_idPedido", dr["ped_idPedido"])
                            , new XAttribute("ped_idPag", dr["ped_idPag"])
                            , new XAttribute("ped_descPag", dr["ped_descPag"])
                            , new XAttribute("ped_xNome", dr["ped_xNome"])
                            , new XAttribute("ped_vPag", dr["ped_vPag"])
                            , new XAttribute("ped_indStatus", dr["ped_indStatus"])
                            , new XAttribute("sys_dInsert", dr["sys_dInsert"])
                            , new XAttribute("sys_uInsert", dr["sys_uInsert"])
                            , new XAttribute("sys_dUpdate", dr["sys_dUpdate"])
                            , new XAttribute("sys_uUpdate", dr["sys_uUpdate"])));
                }

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRetorno.ToString(SaveOptions.DisableFormatting)));
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Reprints the receipt of an existing payment: the printer path is required, the payment
        /// is loaded by IdPagamento and printed, and the answer echoes the id. The out values are
        /// read after printing, so they reflect the last call on the object,
        /// Registro_ImprimirComprovante.
        /// </summary>
        public byte[] evPedidoImprimirPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0; xRetTexto = string.Empty;
            try
            {
                XElement xXmlParametros = null;
                try
                {
                    try
                    {
                        xXmlParametros = XElement.Parse(Encoding.UTF8.GetString(xBytesParametros));
                        xXmlParametros.ToString(SaveOptions.DisableFormatting);
                    }
                    catch
                    {
                        xXmlParametros = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytesParametros)));
                    }
                }
                catch
                { xRetTexto = "Arquivo de Integração Inválido."; xRetNumero = 1; return null; }

                string xStrImpressora = (xXmlParametros.Element("DadosImpressora")?.Value).CString();

                if (xStrImpressora.Length == 0)
                { xRetNumero = 1; xRetTexto = "Caminho da Impressora não Informado"; return null; }

                PedidoPagamento pagamento = new PedidoPagamento();
                pagamento.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                pagamento.IdPagamento = xXmlParametros.Element("IdPagamento").CIntElement();
                pagamento.Registro_LocalizarID();

                XElement xRetorno = new XElement("evPedidoPagamento");
                xRetorno.Add(new XElement("PedidoPagamento", new XAttribute("ped_idPagamento", pagamento.IdPagamento)));
                pagamento.Registro_ImprimirComprovante(xStrImpressora);

                xRetNumero = pagamento.RetNumero;
                xRetTexto = pagamento.RetTexto;
                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRetorno.ToString(SaveOptions.DisableFormatting)));
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Returns users matching IdLogin, Login, xNome and Senha from
        /// DBCliente.Registro_RetornaUsuarios as compressed XML, one UsuarioDados element per row
        /// with its id, login, name, password and permission columns. A null table is reported as a
        /// server command error; an empty one gives an empty retUsuarioDados element.
        /// </summary>
        public byte[] retUsuarioDados(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0; xRetTexto = string.Empty;
            try
            {
                XElement xXmlParametros = null;
                try
                {
                    try
                    {
                        xXmlParametros = XElement.Parse(Encoding.UTF8.GetString(xBytesParametros));
                        xXmlParametros.ToString(SaveOptions.DisableFormatting);
                    }
                    catch
                    {
                        xXmlParametros = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytesParametros)));
                    }
                }
                catch
                { xRetTexto = "Arquivo de Integração Inválido."; xRetNumero = 1; return null; }


                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                int xTop = xXmlParametros.Element("Top").CIntElement();
                int xIdLogin = xXmlParametros.Element("IdLogin").CIntElement();
                string xLogin = (xXmlParametros.Element("Login")?.Value).CString();
                string xxNome = (xXmlParametros.Element("xNome")?.Value).CString();
                string xSenha = (xXmlParametros.Element("Senha")?.Value).CString();


                //Chama Metodo no Servidor
                DataTable dt = DBCliente.Registro_RetornaUsuarios(xIdLogin, xLogin, xSenha, xxNome);
                if (dt == null)
                { xRetNumero = 1; xRetTexto = "Erro ao executar o Comando no Servidor"; return null; }

                //Monta XML de Retorno
                xRetNumero = 0; xRetTexto = "Comando Executado com Sucesso";
                XElement xRetorno = new XElement("retUsuarioDados");
                foreach (DataRow dr in dt.Rows)
                {
                    xRetorno.Add(new XElement("UsuarioDados"
                            , new XAttribute("usu_idUsuario", dr["usu_idUsuario"])
                            , new XAttribute("usu_usuario", dr["usu_usuario"])
                            , new XAttribute("usu_xNome", dr["usu_xNome"])
                            , new XAttribute("usu_senha", dr["usu_senha"])
                            , new XAttribute("usu_permAbrirTerminal", dr["usu_permAbrirTerminal"])
                            , new XAttribute("usu_permTpDescItem", dr["usu_permTpDescItem"])
                            , new XAttribute("usu_permAcrescItem", dr["usu_permAcrescItem"])
                            , new XAttribute("usu_permDescMaximo", dr["usu_permDescMaximo"])
                            , new XAttribute("usu_permCancItem", dr["usu_permCancItem"])
                            , new XAttribute("usu_permCancCupom", dr["usu_permCancCupom"])
                            ));
                }

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRetorno.ToString(SaveOptions.DisableFormatting)));
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar os Usuários. Detalhe: " + err.Message; return null; }

        }

        /// <summary>
        /// Returns the order with the given id as a table named tbPedidoDados, sorted by
        /// ped_idpedido. The name matters to LocalizarPedidoStr, because DataTable.WriteXml refuses
        /// a table without a name. A null from Registro_Consulta throws at DefaultView and ends in
        /// the catch.
        /// </summary>
        public DataTable LocalizarPedido(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                string xWHERE = "and ped_idpedido = " + xIdPedido.ToString();
                DataTable dt = pedido.Registro_Consulta(xWHERE, "", 0);

                xRetNumero = pedido.RetNumero; xRetTexto = pedido.RetTexto;
                // Setting Sort and then calling ToTable returns a new table holding the rows in
                // sorted order and the source table's name, which is what the ...Str wrappers
                // serialize.
                dt.DefaultView.Sort = "ped_idpedido";
                dt.TableName = "tbPedidoDados";
                return dt.DefaultView.ToTable();
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar o Pedido. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Like LocalizarPedido but through Registro_ConsultaTable, and ids of 0 or below are
        /// rejected before any query.
        /// </summary>
        public DataTable LocalizarPedidoTable(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            if (xIdPedido <= 0)
            { xRetNumero = 1; xRetTexto = "Informe o número do pedido."; return null; }
            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                DataTable dt = pedido.Registro_ConsultaTable(" AND ped_idPedido = " + xIdPedido.ToString(), "", 0);
                xRetNumero = pedido.RetNumero; xRetTexto = pedido.RetTexto;
                dt.DefaultView.Sort = "ped_idpedido";
                dt.TableName = "tbPedidoDados";
                return dt.DefaultView.ToTable();
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Consultar o Pedido. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Lists orders at status 0 or 2, at most 1000, ordered by comanda both in the query and in
        /// the returned view.
        /// </summary>
        public DataTable LocalizarAbertoPedidos(string xUsuario, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                string xWHERE = string.Empty;
                xWHERE += " AND ped_indStatus IN (0,2) ";
                DataTable dt = pedido.Registro_Consulta(xWHERE, "ped_nroComanda", 1000);

                xRetNumero = pedido.RetNumero; xRetTexto = pedido.RetTexto;
                dt.DefaultView.Sort = "ped_nroComanda";
                dt.TableName = "tbPedidoDados";
                return dt.DefaultView.ToTable();
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar Pedidos Abertos. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Searches orders by id, or else among orders at status 0 or 2, optionally narrowed by
        /// comanda ignoring case, document and a name fragment. The query orders by id descending
        /// with a limit of xQtdRegistros, or 100 when 0, so the highest ids are fetched, and they
        /// are then returned sorted ascending. A null comanda, document or name makes .Length
        /// throw, which the catch reports.
        /// </summary>
        public DataTable LocalizarTodosPedidos(string xUsuario, int xIdPedido, string xComanda, string xDoc, string xNome, out string xRetTexto, out int xRetNumero, int xQtdRegistros = 0)
        {
            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                string xWHERE = string.Empty;
                if (xIdPedido > 0)
                    xWHERE += "AND ped_idpedido = " + xIdPedido.ToString();
                else
                    xWHERE += " AND ped_indStatus IN (0,2) ";

                if (xComanda.Length > 0)
                    xWHERE += " AND UPPER(ped_nroComanda) = UPPER('" + xComanda.Replace("'", "''") + "')";
                if (xDoc.Length > 0)
                    xWHERE += " AND ped_docCliente = '" + xDoc.Replace("'", "''") + "'";
                if (xNome.Length > 0)
                    xWHERE += " AND ped_xNomeCliente LIKE '%" + xNome.Replace("'", "''") + "%'";

                if (xWHERE.Length == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Informe o Filtro para Buscar os Pedidos";
                    return null;
                }
                else
                {
                    DataTable dt = pedido.Registro_Consulta(xWHERE, "ped_idPedido desc", xQtdRegistros == 0 ? 100 : xQtdRegistros);

                    xRetNumero = pedido.RetNumero;
                    xRetTexto = pedido.RetTexto;
                    dt.DefaultView.Sort = "ped_idpedido";
                    dt.TableName = "tbPedidoDados";
                    return dt.DefaultView.ToTable();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar o Pedido. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Lists the items of an order; a negative xIndStatus or xIndProc disables that filter. For
        /// example status -1 and proc 0 return every item at processing 0 whatever its status. Only
        /// id 0 is refused before the query; negative ids are queried.
        /// </summary>
        public DataTable LocalizarPedidoItens(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc
            , out string xRetTexto, out int xRetNumero)
        {
            try
            {
                if (xIdPedido == 0)
                {
                    xRetTexto = "Selecione um Pedido para Visualizar os Itens";
                    xRetNumero = 1;
                    return null;
                }

                PedidoItens itens = new PedidoItens();
                itens.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                string xWHERE = "and ped_idpedido = " + xIdPedido.ToString();
                if (xIndStatus >= 0)
                    xWHERE += " and ped_indstatus = " + xIndStatus.ToString();
                if (xIndProc >= 0)
                    xWHERE += " and ped_indproc = " + xIndProc.ToString();
                DataTable dt = itens.Registro_ConsultaView(xWHERE, "ped_idItem", 0, "");

                xRetNumero = itens.RetNumero; xRetTexto = itens.RetTexto;
                dt.TableName = "tbPedidoItens";
                return dt.DefaultView.ToTable();
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar o Pedido Itens. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Returns the view row of one item by ped_idItem, sorted and named tbPedidoItens; id 0 is
        /// refused, negative ids are queried.
        /// </summary>
        public DataTable LocalizarPedidoItem(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                if (xIdItem == 0)
                {
                    xRetTexto = "Selecione um Item para Visualizar";
                    xRetNumero = 1;
                    return null;
                }

                PedidoItens itens = new PedidoItens();
                itens.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                string xWHERE = "and ped_idItem = " + xIdItem.ToString();
                DataTable dt = itens.Registro_ConsultaView(xWHERE, "", 0, "");

                xRetNumero = itens.RetNumero; xRetTexto = itens.RetTexto;
                dt.DefaultView.Sort = "ped_idItem";
                dt.TableName = "tbPedidoItens";
                return dt.DefaultView.ToTable();
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar o Pedido Itens. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Lists items at processing indicator xIndProc for the sectors in xSetores through
        /// Registro_IndProcesso, sorted by sys_dInsert, oldest first. The items object is created
        /// before the try, so an exception in its construction is not caught here.
        /// </summary>
        public DataTable LocalizarPedidoItensSetores(string xUsuario, string xSetores, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            PedidoItens itens = new PedidoItens();
            itens.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
            try
            {
                DataTable dt = itens.Registro_IndProcesso(xIndProc, xSetores, 0);

                xRetNumero = itens.RetNumero; xRetTexto = itens.RetTexto;
                dt.DefaultView.Sort = "sys_dInsert";
                dt.TableName = "tbPedidoItens";
                return dt.DefaultView.ToTable();
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar o Pedido Itens Setores. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Returns the option view of an item through Registro_ConsultaView, sorted by descOpcao as
        /// tbPedidoItensOpcoes; ids of 0 or below are refused.
        /// </summary>
        public DataTable LocalizarOpcoes(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            if (xIdItem <= 0)
            { xRetNumero = 1; xRetTexto = "Informe o item."; return null; }
            PedidoItensOpcoes opcao = new PedidoItensOpcoes();
            opcao.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
            try
            {
                DataTable dt = opcao.Registro_ConsultaView(xIdItem);
                xRetNumero = opcao.RetNumero; xRetTexto = opcao.RetTexto;
                dt.DefaultView.Sort = "descOpcao";
                dt.TableName = "tbPedidoItensOpcoes";
                return dt.DefaultView.ToTable();
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar o Pedido Itens Opcoes. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Returns the option rows stored for an item through Registro_Consulta, sorted by
        /// ped_idOpcao, under the same table name LocalizarOpcoes uses.
        /// </summary>
        public DataTable LocalizarPedidoItensOpcoes(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            if (xIdItem <= 0)
            { xRetNumero = 1; xRetTexto = "Informe o item."; return null; }
            PedidoItensOpcoes opcao = new PedidoItensOpcoes();
            opcao.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
            try
            {
                string xWHERE = "and ped_idItem = " + xIdItem.ToString();
                DataTable dt = opcao.Registro_Consulta(xWHERE, "", 0);
                xRetNumero = opcao.RetNumero; xRetTexto = opcao.RetTexto;
                dt.DefaultView.Sort = "ped_idOpcao";
                dt.TableName = "tbPedidoItensOpcoes";
                return dt.DefaultView.ToTable();
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar o Pedido Itens Opcoes. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Builds the table list from configuration alone, one mesa_nro row per number from
        /// CfgMesaMin to CfgMesaMax inclusive: min 1 and max 3 give rows 1, 2 and 3, and a min
        /// above the max gives an empty table. No database is read.
        /// </summary>
        public DataTable ListaMesas(string xUsuario, out string xRetTexto, out int xRetNumero)
        {
            DataTable dt = new DataTable("tbMesaDados");
            try
            {
                dt.Columns.Add("mesa_nro", typeof(int));
                for (int xNroMesa = Configuracoes.CfgTerminal.CfgMesaMin; xNroMesa <= Configuracoes.CfgTerminal.CfgMesaMax; xNroMesa++)
                    dt.Rows.Add(new object[] { xNroMesa });

                dt.DefaultView.Sort = "mesa_nro";
                dt.TableName = "tbMesaDados";
                xRetNumero = 0; xRetTexto = "Mesas Listadas com sucesso";
                return dt.DefaultView.ToTable();            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Listar as Mesas. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Returns one row for a product in an order with two prices: ped_vUltimoProduto from
        /// Registro_LocalizarUltimoProdutoCep for the order's CEP and ped_vProduto from
        /// Registro_LocalizarProdutoPedido, each through Converte.CDecimal with 2. The order must
        /// exist and its CEP must have exactly 8 characters after CStringNumeros; every failure
        /// returns null before the row is added to the table.
        /// </summary>
        public DataTable LocalizarUltimoValorProdutoCep(string xUsuario, int xIdPedido, string xCodProduto
            , out string xRetTexto, out int xRetNumero)
        {
            xRetTexto= string.Empty; xRetNumero = 0;

            try
            {
                DataTable dt = new DataTable("tbPedidoItens");
                dt.Columns.Add("ped_idPedido");
                dt.Columns.Add("ped_codProduto");
                dt.Columns.Add("ped_vProduto");
                dt.Columns.Add("ped_vUltimoProduto");
                DataRow drNovo = dt.NewRow();
                drNovo["ped_idPedido"] = xIdPedido;
                drNovo["ped_codProduto"] = xCodProduto;

                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                pedido.Id_Master = 999;
                pedido.IdPedido = xIdPedido;
                pedido.Registro_LocalizarID();
                if (pedido.RetNumero == 1)
                { xRetTexto = pedido.RetTexto; xRetNumero = 1; return null; }

                //Localiza o Cep do Pedido
                if (Converte.CStringNumeros(pedido.Cep).Length != 8)
                { xRetTexto = "O CEP do Pedido não foi Informado Corretamente"; xRetNumero = 1; return null; }

                PedidoItens itens = new PedidoItens();
                itens.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                itens.Id_Master = 999;
                itens.CodProduto = xCodProduto;
                itens.IdPedido = xIdPedido;
                itens.Registro_LocalizarUltimoProdutoCep(Converte.CStringNumeros(pedido.Cep));
                if (itens.RetNumero == 1)
                { xRetTexto = itens.RetTexto; xRetNumero = 1; return null; }

                // The same PedidoItens object is reused: VunCom is copied into the row after the
                // CEP lookup and before Registro_LocalizarProdutoPedido loads it again, so the
                // order of these two steps decides which column gets which value.
                drNovo["ped_vUltimoProduto"] = Converte.CDecimal(itens.VunCom, 2);

                itens.Registro_LocalizarProdutoPedido();
                if (itens.RetNumero == 1)
                { xRetTexto = itens.RetTexto; xRetNumero = 1; return null; }

                drNovo["ped_vProduto"] = Converte.CDecimal(itens.VunCom, 2);
                dt.Rows.Add(drNovo);
                return dt;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "LocalizarUltimoValorProdutoCep : " + err.Message; return null; }

        }

        /// <summary>
        /// Searches customers through DBCliente.Registro_RetornaCliente and needs at least one of
        /// document, name, address or phone. A null table is reported as "Não foram encontrados
        /// registros." with RetNumero 1, an empty table returns null with RetNumero 0, and a
        /// non-empty one is sorted by cli_xNome as tbClientes.
        /// </summary>
        public DataTable LocalizarCliente(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero)
        {
            if (xDoc.IsNullOrEmpty() && xNome.IsNullOrEmpty() && xEndereco.IsNullOrEmpty() && xTelefone.IsNullOrEmpty())
            {
                xRetNumero = 1;
                xRetTexto = "Informe o Documento, Nome, Endereço ou Telefone do Cliente.";
                return null;
            }

            try
            {
                DataTable dt = DBCliente.Registro_RetornaCliente(xDoc, xNome, xEndereco, xTelefone);
                if (dt == null)
                { xRetNumero = 1; xRetTexto = "Não foram encontrados registros."; return null; }

                xRetNumero = 0; xRetTexto = "Comando Executado com Sucesso";
                if (dt.Rows.Count == 0)
                    return null;
                dt.DefaultView.Sort = "cli_xNome";
                dt.TableName = "tbClientes";
                return dt.DefaultView.ToTable();
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar os Clientes. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Searches the customers kept in the local order database through
        /// Registro_ConsultaClientes, ordered by name and then by cli_dPedido descending, at most
        /// 100 rows. Null and empty results return null as in LocalizarCliente, which is why
        /// PedidoSalvarCliente falls back to LocalizarCliente on any null.
        /// </summary>
        public DataTable LocalizarClienteSync(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero)
        {
            if (xDoc.IsNullOrEmpty() && xNome.IsNullOrEmpty() && xEndereco.IsNullOrEmpty() && xTelefone.IsNullOrEmpty())
            {
                xRetNumero = 1;
                xRetTexto = "Informe o Documento, Nome, Endereço ou Telefone do Cliente.";
                return null;
            }
            try
            {
                PedidoDados pedido = new PedidoDados();
                pedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                DataTable retTable = pedido.Registro_ConsultaClientes(Converte.CStringNumeros(xDoc)
                    , xNome.CString()
                    , xEndereco.CString()
                    , xTelefone.CString()
                    , " cli_xnome asc,cli_dPedido desc "
                    , 100);

                if (retTable == null)
                { xRetNumero = 1; xRetTexto = "Não foram encontrados registros."; return null; }

                xRetNumero = 0; xRetTexto = "Comando Executado com Sucesso";
                if (retTable.Rows.Count == 0)
                    return null;
                retTable.TableName = "tbClientes";
                return retTable;
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar os Clientes. Detalhe: " + err.Message; return null; }

        }

        /// <summary>
        /// Lists product categories matching xCategoria from DBCliente, sorted by pro_descCategoria
        /// as tbCategorias; no rows return null with RetNumero 0.
        /// </summary>
        public DataTable LocalizarProdutoCategoria(string xUsuario, string xCategoria, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = DBCliente.Registro_RetornaCategoria(xCategoria);
                if (dt == null)
                { xRetNumero = 1; xRetTexto = "Erro ao executar o Comando no Servidor"; return null; }

                xRetNumero = 0; xRetTexto = "Comando Executado com Sucesso";
                if (dt.Rows.Count == 0)
                    return null;

                dt.DefaultView.Sort = "pro_descCategoria";
                dt.TableName = "tbCategorias";
                return dt.DefaultView.ToTable();
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar as Categorias. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Lists subcategories for a category and subcategory text from DBCliente, sorted by
        /// pro_descSubcategoria as tbSubcategorias; no rows return null with RetNumero 0.
        /// </summary>
        public DataTable LocalizarProdutoSubCategoria(string xUsuario, string xCategoria, string xSubCategoria
            , out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = DBCliente.Registro_RetornaSubcategoria(xCategoria, xSubCategoria);
                if (dt == null)
                { xRetNumero = 1; xRetTexto = "Erro ao executar o Comando no Servidor"; return null; }

                xRetNumero = 0; xRetTexto = "Comando Executado com Sucesso";
                if (dt.Rows.Count == 0)
                    return null;
                dt.DefaultView.Sort = "pro_descSubcategoria";
                dt.TableName = "tbSubcategorias";
                return dt.DefaultView.ToTable();
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar as Subcategorias. Detalhe: " + err.Message; return null; }

        }

        /// <summary>
        /// Searches products through DBCliente.Registro_RetornaProduto. A code with '|' carries a
        /// store id before it: "3|ABC" searches code ABC in store 3, while a code without '|' uses
        /// store 0. Only the first two parts are used, so "3|ABC|X" also searches ABC.
        /// </summary>
        public DataTable LocalizarProduto(string xUsuario, string xCategoria, string xSubcategoria
            , string xCodigo, string xDescricao, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                int xIdLoja = 0;
                if (xCodigo.Contains("|"))
                {
                    string[] xPartesCodigo = xCodigo.Split(new string[] { "|" }, StringSplitOptions.None);
                    if (xPartesCodigo.Length > 1)
                    {
                        xIdLoja = Converte.ToInt(xPartesCodigo[0]);
                        xCodigo = xPartesCodigo[1];
                    }
                }

                DataTable dt = DBCliente.Registro_RetornaProduto(
                                                                  xCodigo,
                                                                  xDescricao,
                                                                  xCategoria,
                                                                  xSubcategoria,
                                                                  xIdLoja);

                if (dt == null)
                { xRetNumero = 1; xRetTexto = "Erro ao executar o Comando no Servidor"; return null; }

                xRetNumero = 0; xRetTexto = "Comando Executado com Sucesso";
                if (dt.Rows.Count == 0)
                    return null;
                dt.DefaultView.Sort = "pro_descproduto";
                dt.TableName = "tbProdutos";
                return dt.DefaultView.ToTable();
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar os Produtos. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Returns users matching code, login, name and password from DBCliente, sorted by
        /// usu_xNome. Unlike the other lookups an empty result comes back as an empty table, which
        /// PedidoItensCancelar checks by row count.
        /// </summary>
        public DataTable LocalizarUsuario(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = DBCliente.Registro_RetornaUsuarios(xCodigo, xUsuarioTerm, xSenha, xNome);
                if (dt == null)
                { xRetNumero = 1; xRetTexto = "Erro ao executar o Comando no Servidor"; return null; }

                xRetNumero = 0; xRetTexto = "Comando Executado com Sucesso";
                dt.DefaultView.Sort = "usu_xNome";
                dt.TableName = "tbUsuarios";
                return dt.DefaultView.ToTable();
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar os Usuários. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Gets stock for a product code from clWebService.Registro_RetornaProdutoEstoque; the
        /// service's RetNumero 1 is passed on, and a null or empty table returns null with the
        /// service's text and RetNumero 0.
        /// </summary>
        public DataTable LocalizarProdutoEstoque(string xUsuario, string xCodigo, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                clWebService xClWebService = new clWebService();

                //Chama Metodo no Servidor 
                DataTable dt = xClWebService.Registro_RetornaProdutoEstoque(xCodigo);

                if (xClWebService.RetNumero == 1)
                { xRetNumero = 1; xRetTexto = xClWebService.RetTexto; return null; }
                xRetTexto = xClWebService.RetTexto; xRetNumero = 0;
                if (dt == null || dt.Rows.Count == 0)
                    return null;
                dt.DefaultView.Sort = "descproduto";
                dt.TableName = "tbProdutos";
                return dt.DefaultView.ToTable();
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar os Produto Estoque. Detalhe: " + err.Message; return null; }
        }

        /// <summary>
        /// Serializes LocalizarPedido's table with DataTable.WriteXml. When the inner call returns
        /// null, WriteXml throws NullReferenceException and the catch replaces the inner text and
        /// number with RetNumero 1, so the lookup's own message is lost in that case.
        /// </summary>
        public string LocalizarPedidoStr(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = this.LocalizarPedido(xUsuario, xIdPedido, out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao LocalizarItens Pedido Str :" + err.Message; return ""; }

        }

        /// <summary>
        /// Same wrapper pattern for the open orders; a failed inner query surfaces as this method's
        /// own error text.
        /// </summary>
        public string LocalizarAbertoPedidosStr(string xUsuario, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = this.LocalizarAbertoPedidos(xUsuario, out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar Pedido (Table) Str :" + err.Message; return ""; }

        }

        /// <summary>
        /// Same wrapper for LocalizarPedidoTable; an id of 0 or below gives a null table, so it
        /// reaches the caller as the exception text with RetNumero 1 instead of "Informe o número
        /// do pedido."
        /// </summary>
        public string LocalizarPedidoTableStr(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = this.LocalizarPedidoTable(xUsuario, xIdPedido, out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar Pedido (Table) Str :" + err.Message; return ""; }
        }

        /// <summary>
        /// Same wrapper for LocalizarPedidoItens; the null returned for id 0 surfaces here as an
        /// exception text with RetNumero 1.
        /// </summary>
        public string LocalizarPedidoItensStr(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc
            , out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = this.LocalizarPedidoItens(xUsuario, xIdPedido, xIndStatus, xIndProc,
                    out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao LocalizarItens Pedido Str :" + err.Message; return ""; }
        }

        /// <summary>
        /// Same wrapper for the sector item list; the table is serialized in the sys_dInsert order
        /// set by LocalizarPedidoItensSetores.
        /// </summary>
        public string LocalizarPedidoItensSetoresStr(string xUsuario, string xSetores, int xIndProc
            , out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = this.LocalizarPedidoItensSetores(xUsuario, xSetores, xIndProc,
                    out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao LocalizarPedidoItensSetores Str :" + err.Message; return ""; }
        }

        /// <summary>
        /// LocalizarCliente returns null with RetNumero 0 when nothing matches, so through this
        /// wrapper an empty search comes back as RetNumero 1 with the exception text.
        /// </summary>
        public string LocalizarClienteStr(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = LocalizarCliente(xUsuario, xDoc, xNome, xEndereco, xTelefone, out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar as Cliente Str. Detalhe: " + err.Message; return ""; }
        }

        /// <summary>
        /// Same wrapper for the local customer search; its null for no rows also becomes RetNumero
        /// 1 here.
        /// </summary>
        public string LocalizarClienteSyncStr(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = LocalizarClienteSync(xUsuario, xDoc, xNome, xEndereco, xTelefone, out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar as Cliente Str. Detalhe: " + err.Message; return ""; }
        }

        /// <summary>
        /// Same wrapper for categories; an empty category list turns into RetNumero 1 through the
        /// null table.
        /// </summary>
        public string LocalizarProdutoCategoriaStr(string xUsuario, string xCategoria, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = this.LocalizarProdutoCategoria(xUsuario, xCategoria, out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar as Categorias Str. Detalhe: " + err.Message; return ""; }
        }

        /// <summary>
        /// Same wrapper for subcategories, with the same handling of a null table.
        /// </summary>
        public string LocalizarProdutoSubCategoriaStr(string xUsuario, string xCategoria, string xSubCategoria, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = this.LocalizarProdutoSubCategoria(xUsuario, xCategoria, xSubCategoria, out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar as SubCategorias Str. Detalhe: " + err.Message; return ""; }
        }

        /// <summary>
        /// Same wrapper for the option view; ids of 0 or below give a null table and so an
        /// exception text.
        /// </summary>
        public string LocalizarOpcoesStr(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = this.LocalizarOpcoes(xUsuario, xIdItem, out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar as Itens Opções Str. Detalhe: " + err.Message; return ""; }
        }

        /// <summary>
        /// Same wrapper for the stored option rows, with the same null handling as
        /// LocalizarOpcoesStr.
        /// </summary>
        public string LocalizarPedidoItensOpcoesStr(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = this.LocalizarPedidoItensOpcoes(xUsuario, xIdItem, out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar as Itens Opções Str. Detalhe: " + err.Message; return ""; }
        }

        /// <summary>
        /// Same wrapper for the product search, including the store prefix handling done by
        /// LocalizarProduto.
        /// </summary>
        public string LocalizarProdutoStr(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo
            , string xDescricao, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = this.LocalizarProduto(xUsuario, xCategoria, xSubcategoria, xCodigo, xDescricao, out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar as LocalizarProduto Str. Detalhe: " + err.Message; return ""; }
        }

        /// <summary>
        /// Same wrapper for stock; a null or empty stock table becomes RetNumero 1 here.
        /// </summary>
        public string LocalizarProdutoEstoqueStr(string xUsuario, string xCodigo, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = this.LocalizarProdutoEstoque(xUsuario, xCodigo, out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao Localizar as Localizar Produto Estoque Str. Detalhe: " + err.Message; return ""; }
        }

        /// <summary>
        /// LocalizarUsuario returns an empty table instead of null, so an empty search serializes
        /// to a document with no rows rather than an error.
        /// </summary>
        public string LocalizarUsuarioStr(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = this.LocalizarUsuario(xUsuario, xCodigo, xUsuarioTerm, xNome, xSenha, out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao LocalizarUsuarioStr: " + err.Message; return ""; }
        }

        /// <summary>
        /// ListaMesas returns null only on an exception, so this wrapper yields the table list,
        /// empty when the minimum exceeds the maximum.
        /// </summary>
        public string ListaMesasStr(string xUsuario, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                DataTable dt = this.ListaMesas(xUsuario, out xRetTexto, out xRetNumero);
                using (StringWriter writer = new StringWriter())
                {
                    dt.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception err)
            { xRetNumero = 1; xRetTexto = "Erro ao ListarMesasStr: " + err.Message; return ""; }
        }

        /// <summary>
        /// Generates a management report through EmissaoRelatorio.Registro_GerarRelatorio for the
        /// given domain, system, report type and XML filter, after the access check. There is no
        /// try block, so an exception from report generation propagates out of the operation.
        /// </summary>
        public String GerarRelatorioGestor(String xDominio, String xSistema, int xTpRelatorio, String xXMLFiltro, out String xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty; xRetNumero = 0;
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return string.Empty;
            
            EmissaoRelatorio emRel = new EmissaoRelatorio();
            string retorno = emRel.Registro_GerarRelatorio(xDominio, xSistema, xTpRelatorio, xXMLFiltro);
            xRetNumero = emRel.RetNumero;
            xRetTexto = emRel.RetTexto;
            return retorno;
        }

        #endregion
    }
}
