/*
 * Turns a filter XML into printable HTML order reports. Registro_GerarRelatorio first calls
 * RetRelatorioFiltro, which reads the filter tags and builds two things: SQL condition fragments
 * and a readable summary of the filters. It then passes both to RetRelatorioHTML. That method
 * fetches a DataTable through PedidoDados.Funcoes, wraps the page in the CSS from RetCssHead, and
 * hands the rows to one of five builders chosen by report type. Status is shared through RetNumero
 * and RetTexto: each step resets them, then copies them from the data layer, and a value of 1
 * makes the caller return an empty string. The waiter and cover-charge builders run a second query
 * for a summarized page.
 */
using System;
using System.Data;
using System.Net;
using Zenlenex_Framework.Util;
using System.Text;

namespace TelriZo.TerminalServer.Classe.code
{
    /// <summary>
    /// Report generator that inherits the RetNumero/RetTexto status pair from clPropriedades.
    /// Callers check that pair after every public call, because failures are reported through it
    /// rather than through exceptions.
    /// </summary>
    public class EmissaoRelatorio:clPropriedades
	{
        
		#region Métodos Públicos

         /// <summary>
        /// Método público que faz o gerenciamento completo da emissão dos relatórios HTML do terminal
        /// </summary>
        /// <param name="xTpRelatorio">Parâmetro que define qual o tipo de relatório a ser retornado 0 = Relatório de Vendedor, 1 = Relatório de Vendas, 2 = Relatório de Itens, 3 = Relatório de Garçom, 4 = Relatório de Couvert</param>
        /// <param name="xXMLFiltro">Parâmetro que contém o XML de filtros dos relatórios</param>
        /// <returns></returns>
        public String Registro_GerarRelatorio(string xDominio, string xSistema, int xTpRelatorio, string xXMLFiltro)
        {
            // Every exception from filter parsing, data access or HTML assembly is caught here.
            // The caller always gets a string back and must inspect RetNumero to tell an empty
            // report from a failure.
            try
            {
                // Clears the status left by any earlier call on the same instance, so a stale
                // error code is not reported for a successful run.
                RetNumero = 0;
                RetTexto = string.Empty;

                // Pre-initialised because RetRelatorioFiltro fills it through an out parameter. It
                // starts with " e " for each applied filter and stays empty when no filter tag is
                // present.
                string xFiltroFormatado = string.Empty;
                string _Where;

                // The filter runs first because it produces both inputs that RetRelatorioHTML
                // needs: the SQL fragment for the query and the formatted text for the subtitle.
                _Where = RetRelatorioFiltro(xXMLFiltro, xTpRelatorio, out xFiltroFormatado);

                // RetRelatorioHTML can also return an empty string without throwing, when the data
                // layer sets RetNumero to 1. In that case RetTexto holds the data-layer message
                // rather than the prefixed one below.
                return RetRelatorioHTML(xFiltroFormatado, xDominio, xSistema, xTpRelatorio, _Where);
            }
            catch (Exception ex)
            {
                // 1 is the same error value that the HTML builders check after each data-layer
                // call.
                RetNumero = 1;
                // The fixed prefix identifies the entry point in the message, and the exception
                // text follows it unchanged.
                RetTexto = "GerarRelatorioGestor : " + ex.Message;

                // Returning an empty string instead of partial HTML means a caller never shows a
                // half-built page after an exception.
                return String.Empty;
            }
        }

        /// <summary>
        /// Método público que retorna o filtro do relatório
        /// </summary>
        /// <param name="xXMLFiltro">Parâmetro que contém o XML de filtros dos relatórios</param>
        /// <param name="xTpRelatorio">Parâmetro que define qual o tipo de relatório a ser retornado 0 = Relatório de Vendedor, 1 = Relatório de Vendas, 2 = Relatório de Itens, 3 = Relatório de Garçom, 4 = Relatório de Couvert</param>
        /// <param name="xFiltroFormatado">Parâmetro que contém descrição do filtro aplicado formatado</param>
        public String RetRelatorioFiltro(string xXMLFiltro, int xTpRelatorio, out string xFiltroFormatado)
        {
            // Accumulates SQL conditions, each beginning with " AND ", so an empty result adds no
            // condition at all. Example: type 1 with situacao 1 and vendedor V01 yields " AND
            // pd.ped_indStatus = 1 AND pd.ped_codVendedor LIKE '%V01%' ".
            string xWhere = string.Empty;

            // The out parameter must be assigned on every path, so it is set before the switch.
            // Each filter then appends " e <label>" to it.
            xFiltroFormatado = string.Empty;

            // The report type only decides which status columns the situacao tag constrains: pd
            // columns, pdi columns, or both. The date, seller and client filters below apply the
            // same way to every type.
            switch (xTpRelatorio)
            {
                // Type -1 constrains only pdi.ped_indStatus and places no condition on pd.
                case -1://Não tem filtro de situação
                    // RetTag is read again for every use inside this block. A missing or empty
                    // situacao tag therefore skips both the SQL condition and the summary text.
                    if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                    {
                        // The value goes through Converte.CInt and back to text, so only an
                        // integer rendering of the tag reaches the SQL, never the raw tag content.
                        xWhere += " AND pdi.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                        // Maps the codes 0 to 4 to the labels Em Abertos, Finalizados, Fechados,
                        // Cancelados and Enviados. Any other integer still filters, but the label
                        // is empty, so the summary shows just " e Situacao: ".
                        xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " :
                                                               Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " :
                                                               Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " :
                                                               Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " :
                                                               Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");

                    }
                    // Each case ends with break because C# does not allow fall-through into the
                    // next case when the section has statements.
                    break;
                // Type 0 filters pd by the chosen situacao and always pins pdi to status 0, so
                // only item rows with status 0 are counted.
                case 0://Tem filtro de situação no itens
                    if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                    {
                        // The pd condition uses the requested situacao, while the pdi condition on
                        // the next line stays fixed at 0 whatever was chosen.
                        xWhere += " AND pd.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                        xWhere += " AND pdi.ped_indStatus = 0";
                        // The summary describes only the pd situacao. The fixed item-status
                        // condition never appears in the readable filter text.
                        xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                    }
                    else
                    {
                        // Even without a situacao tag, type 0 restricts pdi to status 0. Its SQL
                        // is therefore never empty, although the summary can be.
                        xWhere += " AND pdi.ped_indStatus = 0";
                    }
                    break;
                // Type 1 filters only pd.ped_indStatus, and only when the situacao tag is present.
                case 1://Tem filtro de situação no master
                    if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                    {
                        // Same integer round-trip as the other cases, applied to pd.
                        xWhere += " AND pd.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                        xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                    }
                    break;
                // Type 2 swaps the roles used by type 0. pd is pinned to status 0 and pdi takes
                // the requested situacao, but both conditions appear only when the tag is present.
                case 2://Tem filtro de situação no itens e Master
                    if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                    {
                        // This fixed pd status is added only inside the situacao branch, so with
                        // no situacao tag type 2 adds no status condition at all.
                        xWhere += " AND pd.ped_indStatus = 0";
                        // The item-level status follows the requested value, for example situacao
                        // 3 gives " AND pdi.ped_indStatus = 3".
                        xWhere += " AND pdi.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                        // The summary reports the requested code, which here refers to the item
                        // status rather than the pd status pinned above.
                        xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                    }
                    break;
                // Type 3 behaves exactly like type 1: one pd condition when situacao is present.
                case 3://Tem filtro de situação no master
                    if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                    {
                        xWhere += " AND pd.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                        xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                    }
                    break;
                // Type 4 also behaves like type 1.
                case 4://Tem filtro de situação no master
                    if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                    {
                        xWhere += " AND pd.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                        xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                    }
                    break;
                // Any other type, including codes such as 31 or 41, falls back to the type 1
                // behaviour on pd.ped_indStatus.
                default://Tem filtro de situação no master
                    if (!ZenlenexXml.RetTag(xXMLFiltro, "situacao").Equals(string.Empty))
                    {
                        xWhere += " AND pd.ped_indStatus = " + Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")).ToString();
                        xFiltroFormatado += " e Situacao: " + (Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 0 ? "Em Abertos " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 1 ? "Finalizados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 2 ? "Fechados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 3 ? "Cancelados " :
                                                                Converte.CInt(ZenlenexXml.RetTag(xXMLFiltro, "situacao")) == 4 ? "Enviados " : "");
                    }
                    break;
            }

            // The start value is copied as text into a quoted SQL literal. Doubling each
            // apostrophe keeps the value inside the literal, and the comparison on pd.sys_dInsert
            // includes the boundary (>=).
            if (!ZenlenexXml.RetTag(xXMLFiltro, "datainicio").Equals(string.Empty))
            {
                xWhere += " AND pd.sys_dInsert >= '" + ZenlenexXml.RetTag(xXMLFiltro, "datainicio").Replace("'", "''") + "' ";
                // The summary shows the raw tag text, not the apostrophe-doubled form used in SQL.
                xFiltroFormatado += " e Data Inicial de busca Maior ou Igual " + ZenlenexXml.RetTag(xXMLFiltro, "datainicio");
            }

            // The end bound on pd.sys_dInsert is also inclusive (<=). It combines with the start
            // bound as a further AND condition.
            if (!ZenlenexXml.RetTag(xXMLFiltro, "datafinal").Equals(string.Empty))
            {
                xWhere += " AND pd.sys_dInsert <= '" + ZenlenexXml.RetTag(xXMLFiltro, "datafinal").Replace("'", "''") + "' ";
                xFiltroFormatado += " e Data Final de busca Menor ou Igual " + ZenlenexXml.RetTag(xXMLFiltro, "datafinal");
            }

            // The seller filter wraps the text in % on both sides, so it matches any seller code
            // that contains the text. For example, V01 also matches XV012.
            if (!ZenlenexXml.RetTag(xXMLFiltro, "vendedor").Equals(string.Empty))
            {
                xWhere += " AND pd.ped_codVendedor LIKE '%" + ZenlenexXml.RetTag(xXMLFiltro, "vendedor").Replace("'", "''") + "%' ";
                // The summary wording is "Igual a", but the SQL above is a substring match, so the
                // summary can look narrower than the real filter.
                xFiltroFormatado += " e Vendedor Igual a " + ZenlenexXml.RetTag(xXMLFiltro, "vendedor");
            }

            // The client filter matches either a name containing the text or a document exactly
            // equal to it.
            if (!ZenlenexXml.RetTag(xXMLFiltro, "cliente").Equals(string.Empty))
            {
                // The opening parenthesis here is closed by the next line. This groups the OR so
                // it cannot detach from the conditions ANDed before it.
                xWhere += " AND (pd.ped_xNomeCliente LIKE '%" + ZenlenexXml.RetTag(xXMLFiltro, "cliente").Replace("'", "''") + "%' ";
                // The document is compared with = rather than LIKE. A partial document number
                // therefore only matches through the name clause.
                xWhere += " OR pd.ped_docCliente = '" + ZenlenexXml.RetTag(xXMLFiltro, "cliente").Replace("'", "''") + "') ";
                xFiltroFormatado += " e Cliente Igual a " + ZenlenexXml.RetTag(xXMLFiltro, "cliente");
            }

            // Returns an empty string when no tag is present and the type adds nothing; type 0
            // always adds its pdi condition.
            return xWhere;
        }

        /// <summary>
        /// Método público que faz o gerenciamento completo da emissão dos relatórios em HTML
        /// </summary>
        /// <param name="xTpRelatorio">Parâmetro que define qual o tipo de relatório a ser retornado 0 = Relatório de Vendedor, 1 = Relatório de Vendas, 2 = Relatório de Itens, 3 = Relatório de Garçom, 4 = Relatório de Couvert</param>
        /// <param name="xWhere">Parâmetro que contém a cláusula de filtros dos relatórios</param>
        public String RetRelatorioHTML(string xFiltroFormatado, string xDominio, string xSistema, int xTpRelatorio, string xWhere)
        {
            // Assembles the full HTML document: head and CSS, the report body from the builder for
            // xTpRelatorio, then the print button.
            string xhtml = string.Empty;

            // Reset so that a failure in an earlier call does not make this run look failed.
            RetNumero = 0;
            RetTexto = string.Empty;

            // A fresh data-access object is made on each call. It is given the local terminal
            // connection string before any query runs.
            PedidoDados.Funcoes xf = new PedidoDados.Funcoes();
            xf.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

            DataTable xret;

            // The same report type both chooses the query in the data layer and, below, the
            // builder that renders the columns. The builder reads columns by name, so the two must
            // agree on column names.
            xret = xf.Registro_RelatorioDados(xTpRelatorio, xWhere);

            // Status is copied from the data object so the caller sees the data-layer outcome
            // through this instance.
            RetTexto = xf.RetTexto;
            RetNumero = xf.RetNumero;

            // On a data error no HTML is produced at all, not even the page shell.
            if (RetNumero == 1) { return string.Empty; }

            // The CSS is inlined in the head, so the string stands alone with no external
            // stylesheet.
            xhtml += "<html><head><style>" + RetCssHead() + "</style></head><body class=\"bdTela\">";

            // Types outside 0 to 4 match no case. The page then contains only the body, the print
            // button and the closing tags.
            switch (xTpRelatorio)
            {
                case 0: //relatorio de vendedor
                    xhtml += RetRelatorioVendedor(xret, xFiltroFormatado, xDominio, xSistema);
                    break;
                case 1: //relatorio de vendas
                    xhtml += RetRelatorioVendas(xret, xFiltroFormatado, xDominio, xSistema);
                    break;
                case 2: //relatorio de itens
                    xhtml += RetRelatorioItens(xret, xFiltroFormatado, xDominio, xSistema);
                    break;
                case 3: //relatorio taxa de servico
                    // The waiter and cover-charge builders also get the data object and the WHERE
                    // fragment, because they run a second summarized query with the same filters.
                    xhtml += RetRelatorioGarcon(xf, xret, xFiltroFormatado, xDominio, xSistema, xWhere);
                    break;
                case 4:
                    xhtml += RetRelatorioCouvert(xf, xret, xFiltroFormatado, xDominio, xSistema, xWhere);
                    break;
            }

            // The print button calls window.print(). The print media rules in RetCssHead hide it,
            // so it does not appear on paper.
            xhtml += "<input class=\"btnImprimir\" onclick=\"window.print();\" type=\"button\" value=\"Imprimir\" />";

            // Closes the body and html opened above. Each builder returns a fragment that goes
            // between them.
            xhtml += "</body></html>";

            return xhtml;
        }

        /// <summary>
        /// Método público que faz retorna o css utilizado nos relatórios em HTML
        /// </summary>
        public String RetCssHead()
        {
            // Builds the stylesheet line by line. Shared fragments such as font, colours and
            // widths are appended into several classes, so changing one variable restyles every
            // class that uses it.
            StringBuilder xcss = new StringBuilder();

            //Variaveis de fonte
            string xfont = "font-family: \"Century Gothic\", CenturyGothic, AppleGothic, sans-serif;";

            //variáveis de cores
            string xcorfonte1 = "color: #000000;";
            // White text, used for the darker header cells (tdTituloCNPJ and the tdCabecalho*
            // classes).
            string xcorfonte2 = "color: #ffffff;";
            // Four grey backgrounds, from darkest to lightest. Fundo1 is for the CNPJ bar, Fundo2
            // for status and section headers, Fundo3 for seller headers and Fundo4 for
            // column-header rows.
            string xcorFundo1 = "   background: #868686;";
            string xcorFundo2 = "   background: #a2a2a2;";
            string xcorFundo3 = "   background: #bdbdbd;";
            string xcorFundo4 = "   background: #d0d0d0;";

            //tamanhos das telas
            string xlargurapagina = "width: 20cm;"; //Tem que ser fixo ou o usuario não ve todas as colunas na tela
            string xalturapagina = "min-height: 28cm;"; //Tem que ser fixo ou tem uma quebra de página no final

            //Variaveis de tamanho de fonte
            string xfonttitulo = "font-size: 18px;";
            // The size named for CNPJ is also reused for the seller and section header cells, not
            // only for the CNPJ bar.
            string xfontcnpj = "font-size: 14px;";
            string xfontsubtitulo = "font-size: 11px;";
            string xfontsemresultado = "font-size: 16px;";
            string xfonttable = "font-size: 12px;";
            // Table headers and data rows currently share 12px, but they are kept as separate
            // variables.
            string xfontlines = "font-size: 12px;";


            // The dark page background frames the white printable area on screen; the print rules
            // reset it to transparent.
            xcss.AppendLine(".bdTela {");
            xcss.AppendLine("   margin: 0;");
            xcss.AppendLine(xfont);
            xcss.AppendLine("   background: #555555;");
            xcss.AppendLine("}");

            // The white sheet container. It is an inline-block with padding, a border and a
            // shadow, with a minimum height taken from xalturapagina.
            xcss.AppendLine(".divImpressao {");
            xcss.AppendLine("   padding: 30px;");
            xcss.AppendLine("   border: 1px solid #000000;");
            xcss.AppendLine("   background: #ffffff;");
            xcss.AppendLine("   display: inline-block;");
            xcss.AppendLine("   position: relative;");
            // Horizontal position derived from the page size: 10cm is half of the 20cm width set
            // through xlargurapagina, with a pixel allowance subtracted for the padding.
            xcss.AppendLine("   left: calc(50% - 10cm - 60px);");
            xcss.AppendLine("   top: 20px;");
            xcss.AppendLine("   box-shadow: 5px 5px 10px rgba(0, 0, 0, 0.3);");
            // Appends the fixed minimum height defined above.
            xcss.AppendLine(xalturapagina);
            xcss.AppendLine("}");

            // Hidden on screen and also in the print rules, so anything given this class never
            // shows.
            xcss.AppendLine(".divControles {");
            xcss.AppendLine("   display: none; ");
            xcss.AppendLine("}");

            // Forces a new printed page after the element. The waiter and cover-charge reports
            // place one between the detailed and summarized sections.
            xcss.AppendLine(".divQuebraPagina {");
            xcss.AppendLine("   page-break-after: always;");
            xcss.AppendLine("}");

            // Round print button fixed at the bottom-right corner, so it stays visible while a
            // long report scrolls.
            xcss.AppendLine(".btnImprimir {");
            xcss.AppendLine("    background: #004c89;");
            xcss.AppendLine("    border: none;");
            xcss.AppendLine("    width: 100px;");
            xcss.AppendLine("    height: 100px;");
            xcss.AppendLine("    border-radius: 100%;");
            xcss.AppendLine("    position: fixed;");
            xcss.AppendLine("    bottom: 10px;");
            xcss.AppendLine("    right: 10px;");
            xcss.AppendLine("    color: #F0F0F0;");
            xcss.AppendLine("    cursor: pointer;");
            xcss.AppendLine("    font-size: 19px;");
            xcss.AppendLine("    font-weight: bold;");
            xcss.AppendLine("    background-repeat: no-repeat;");
            xcss.AppendLine("    background-position: center 20px;");
            xcss.AppendLine("}");
            xcss.AppendLine(".btnImprimir:hover {");
            xcss.AppendLine("   background-color: #084372;");
            xcss.AppendLine("}");
            xcss.AppendLine(".btnImprimir:focus {");
            xcss.AppendLine("   outline-style: none;");
            xcss.AppendLine("}");

            // Outer table style. The print rules below add a page break after each element with
            // this class.
            xcss.AppendLine(".tbTableGlobal {");
            xcss.AppendLine("   border-spacing: 0;");
            xcss.AppendLine("   border-collapse: collapse;");
            xcss.AppendLine("   margin-bottom: 20px;");
            xcss.AppendLine("   background: #ffffff;");
            xcss.AppendLine("}");

            // Both the control table and the data table take the fixed 20cm width, so the title
            // and data columns line up.
            xcss.AppendLine(".tbTableControl {");
            xcss.AppendLine(xlargurapagina);
            xcss.AppendLine("}");
            xcss.AppendLine(".tbTableControlDados {");
            xcss.AppendLine(xlargurapagina);
            xcss.AppendLine("   border: none;");
            xcss.AppendLine("   border-collapse: collapse;");
            xcss.AppendLine("}");
            // Title row style for each report heading, such as "Resumo de Vendedores".
            xcss.AppendLine(".trTitulo {");
            xcss.AppendLine("   height: 30px;");
            xcss.AppendLine("   font-weight: bold;");
            xcss.AppendLine(xfonttitulo);
            xcss.AppendLine(xcorfonte1);
            xcss.AppendLine(xfont);
            xcss.AppendLine("}");

            // Dark grey bar with white text that shows the formatted CNPJ and system name above
            // the data.
            xcss.AppendLine(".tdTituloCNPJ {");
            xcss.AppendLine(xfontcnpj);
            xcss.AppendLine(xcorfonte2);
            xcss.AppendLine(xfont);
            xcss.AppendLine("   height: 25px;");
            xcss.AppendLine(xcorFundo1);
            xcss.AppendLine(xfont);
            xcss.AppendLine("   padding-left: 5px;");
            xcss.AppendLine("}");

            // Small font used for the "Filtro Aplicados" line.
            xcss.AppendLine(".tdSubTitulo {");
            xcss.AppendLine(xfontsubtitulo);
            xcss.AppendLine(xcorfonte1);
            xcss.AppendLine(xfont);
            xcss.AppendLine("}");

            // Tall row that holds the "Nenhum Resultado Encontrado" message when a query returns
            // no rows.
            xcss.AppendLine(".trSemResultado {");
            xcss.AppendLine(xfontsemresultado);
            xcss.AppendLine("   height: 100px;");
            xcss.AppendLine(xcorfonte1);
            xcss.AppendLine(xfont);
            xcss.AppendLine("}");

            // Column-header row on the lightest grey.
            xcss.AppendLine(".trCabecalho {");
            xcss.AppendLine("   height: 25px;");
            xcss.AppendLine(xcorFundo4);
            xcss.AppendLine(xfonttable);
            xcss.AppendLine(xcorfonte1);
            xcss.AppendLine(xfont);
            xcss.AppendLine("}");
            // Used for the column-header row under each seller in the sales report. It is bold and
            // uses the larger size, unlike trCabecalho.
            xcss.AppendLine(".trCabecalhoVendedor {");
            xcss.AppendLine("   padding-left: 5px;");
            xcss.AppendLine("   height: 25px;");
            xcss.AppendLine(xcorFundo4);
            xcss.AppendLine(xfontcnpj);
            xcss.AppendLine("   font-weight: bold;");
            xcss.AppendLine(xcorfonte1);
            xcss.AppendLine(xfont);
            xcss.AppendLine("}");
            // Status group headers in the seller and sales reports.
            xcss.AppendLine(".tdCabecalhoStatus {");
            xcss.AppendLine("   padding-left: 5px;");
            xcss.AppendLine("   height: 30px;");
            xcss.AppendLine(xcorFundo2);
            xcss.AppendLine(xfontcnpj);
            xcss.AppendLine("   font-weight: bold;");
            xcss.AppendLine(xcorfonte2);
            xcss.AppendLine(xfont);
            xcss.AppendLine("}");
            // Seller heading cell in the sales report. It is the only header using the lighter
            // xcorFundo3 grey.
            xcss.AppendLine(".tdCabecalhoVendedor {");
            xcss.AppendLine("   padding-left: 5px;");
            xcss.AppendLine("   height: 30px;");
            xcss.AppendLine(xcorFundo3);
            xcss.AppendLine(xfontcnpj);
            xcss.AppendLine("   font-weight: bold;");
            xcss.AppendLine(xcorfonte2);
            xcss.AppendLine(xfont);
            xcss.AppendLine("}");
            // The items, waiter and cover-charge section headers below repeat the
            // tdCabecalhoStatus style. They are separate classes, so each report can be restyled
            // on its own.
            xcss.AppendLine(".tdCabecalhoItens {");
            xcss.AppendLine("   padding-left: 5px;");
            xcss.AppendLine("   height: 30px;");
            xcss.AppendLine(xcorFundo2);
            xcss.AppendLine(xfontcnpj);
            xcss.AppendLine("   font-weight: bold;");
            xcss.AppendLine(xcorfonte2);
            xcss.AppendLine(xfont);
            xcss.AppendLine("}");
            xcss.AppendLine(".tdCabecalhoGarcon {");
            xcss.AppendLine("   padding-left: 5px;");
            xcss.AppendLine("   height: 30px;");
            xcss.AppendLine(xcorFundo2);
            xcss.AppendLine(xfontcnpj);
            xcss.AppendLine("   font-weight: bold;");
            xcss.AppendLine(xcorfonte2);
            xcss.AppendLine(xfont);
            xcss.AppendLine("}");
            xcss.AppendLine(".tdCabecalhoCouvert {");
            xcss.AppendLine("   padding-left: 5px;");
            xcss.AppendLine("   height: 30px;");
            xcss.AppendLine(xcorFundo2);
            xcss.AppendLine(xfontcnpj);
            xcss.AppendLine("   font-weight: bold;");
            xcss.AppendLine(xcorfonte2);
            xcss.AppendLine(xfont);
            xcss.AppendLine("}");

            // Even-index data rows. The builders alternate with trLinhaAlternada using i % 2,
            // based on the row index.
            xcss.AppendLine(".trLinha {");
            xcss.AppendLine(xfontlines);
            xcss.AppendLine(xcorfonte1);
            xcss.AppendLine(xfont);
            xcss.AppendLine("background-color: #ffffff");
            xcss.AppendLine("}");
            // Odd-index data rows use this light grey for the zebra effect.
            xcss.AppendLine(".trLinhaAlternada {");
            xcss.AppendLine(xfontlines);
            xcss.AppendLine(xcorfonte1);
            xcss.AppendLine(xfont);
            xcss.AppendLine("background-color: #eaeaea");
            xcss.AppendLine("}");
            // Darker, taller rows for totals. They are used for rows whose ped_idPedido is 0 and
            // for the last row of the summarized tables.
            xcss.AppendLine(".trLinhaTotal {");
            xcss.AppendLine("   height: 30px;");
            xcss.AppendLine(xfonttable);
            xcss.AppendLine(xcorfonte1);
            xcss.AppendLine(xfont);
            xcss.AppendLine("background-color: #c5c5c5");
            xcss.AppendLine("}");

            // Right-aligns money and quantity columns. Cells combine it with tdEspacamentoColR in
            // the last column.
            xcss.AppendLine(".tdNumerico {");
            xcss.AppendLine("   text-align: right;");
            xcss.AppendLine("}");
            xcss.AppendLine(".trEspacamento {");
            xcss.AppendLine("   height: 20px;");
            xcss.AppendLine("}");
            // Small left and right padding for the first and last columns, so text does not touch
            // the table edge.
            xcss.AppendLine(".tdEspacamentoColL {");
            xcss.AppendLine("   padding-left: 5px;");
            xcss.AppendLine("}");
            xcss.AppendLine(".tdEspacamentoColR {");
            xcss.AppendLine("   padding-right: 5px;");
            xcss.AppendLine("}");

            // Sets the printed page size to A4, which matches the fixed 20cm width and 28cm
            // minimum height.
            xcss.AppendLine("@page {");
            xcss.AppendLine("    size: A4;");
            xcss.AppendLine("}");

            // Print rules: remove the on-screen framing and keep background colours so the grey
            // headers still print.
            xcss.AppendLine("@media print {");
            xcss.AppendLine("    body {");
            xcss.AppendLine("        background: transparent;");
            // Asks WebKit-based browsers to print background colours exactly instead of dropping
            // them.
            xcss.AppendLine("        -webkit-print-color-adjust: exact;");
            xcss.AppendLine("    }");
            // In print, each outer table loses its on-screen styling and ends with a page break.
            xcss.AppendLine("    .tbTableGlobal {");
            xcss.AppendLine("        margin: 0;");
            xcss.AppendLine("        border: initial;");
            xcss.AppendLine("        border-radius: initial;");
            xcss.AppendLine("        width: initial;");
            xcss.AppendLine("        min-height: initial;");
            xcss.AppendLine("        box-shadow: initial;");
            xcss.AppendLine("        background: initial;");
            xcss.AppendLine("        page-break-after: always;");
            xcss.AppendLine("    }");
            // In print, the sheet container drops padding, border, offset and shadow, so the
            // content starts at the page margin.
            xcss.AppendLine("    .divImpressao {");
            xcss.AppendLine("        padding: 0px;");
            xcss.AppendLine("        display: block;");
            xcss.AppendLine("        border: none;");
            xcss.AppendLine("        background: transparent;");
            xcss.AppendLine("        display: initial;");
            xcss.AppendLine("        position: initial;");
            xcss.AppendLine("        left: auto;");
            xcss.AppendLine("        top: auto;");
            xcss.AppendLine("        box-shadow: none;");
            xcss.AppendLine("    }");
            xcss.AppendLine("    .divControles {");
            xcss.AppendLine("        display: none;");
            xcss.AppendLine("    }");
            // Hides the print button on paper.
            xcss.AppendLine("    .btnImprimir {");
            xcss.AppendLine("        display: none;");
            xcss.AppendLine("    }");
            xcss.AppendLine("}");

            return xcss.ToString();
        }

        /// <summary>
        /// Used for every free-text value (filter summary, seller, client, comanda, product) before
        /// it is placed in the HTML. Characters such as &lt; and &amp; then show as text and do not
        /// become markup.
        /// </summary>
        private static string RetTextoHtml(object xValor)
        {
            // Convert.ToString returns an empty string for null and for DBNull.Value, so empty
            // database columns render as blank cells.
            return WebUtility.HtmlEncode(Convert.ToString(xValor));
        }
        #endregion

        #region Relatório de Vendedores

        /// <summary>
        /// Método público que monta o HTML do relatório de vendedor
        /// </summary>
        /// <param name="xret">dataset com os dados a ser montado o relatório</param>
        /// <param name="xFiltroFormatado">String com o filtro usado formatado</param>
        /// <param name="xDominio">String com o valor do CNPJ para exibir no cabeçalho</param>
        /// <param name="xSistema">String com o valor do Sistema para exibir no Cabeçalho</param>
        public String RetRelatorioVendedor(DataTable xret, string xFiltroFormatado, string xDominio, string xSistema)
        {
            // Seller summary report. It emits one group per status, with a heading and column
            // headers, followed by one row per seller with order count, item quantity and sales
            // total.
            StringBuilder xhtml = new StringBuilder();

            // Opens the sheet container and the outer and control tables. The empty-result branch
            // and the normal path each close these themselves.
            xhtml.AppendLine("<div class=\"divImpressao\">");
            xhtml.AppendLine(" <table class=\"tbTableGlobal\"> ");
            xhtml.AppendLine(" <table class=\"tbTableControl\"> ");
            xhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
            xhtml.AppendLine("     <th>Resumo de Vendedores</th> ");
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
            xhtml.AppendLine("     <td></td> ");
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr> ");
            // Substring(2) drops the leading " e" of the first filter. For example, " e Situacao:
            // Finalizados " becomes " Situacao: Finalizados ". The result is then HTML-encoded.
            xhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + (xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : (RetTextoHtml(xFiltroFormatado.Substring(2)) + "</td> ")));
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr> ");
            xhtml.AppendLine("     <td></td> ");
            xhtml.AppendLine("   </tr> ");


            // With no rows, the CNPJ bar and the no-result message are emitted, and the method
            // returns early after closing its tags.
            if (xret.Rows.Count == 0)
            {
                xhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                xhtml.AppendLine("   <tr> ");
                // The domain goes through Funcoes.FormataDocumento and is upper-cased. The system
                // name is upper-cased too, and the two are joined with " | ".
                xhtml.AppendLine("     <td  class=\"tdTituloCNPJ\" colspan=\"4\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
                xhtml.AppendLine("   </td>");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <br /><br />  ");
                xhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                xhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td></td> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("     </table> ");
                xhtml.AppendLine(" </table> ");
                xhtml.AppendLine(" </div> ");
                xhtml.AppendLine("<br /> <br /> <br /> <br />");
                return xhtml.ToString();
            }

            // The data table is opened only when there are rows, which is why the normal path
            // closes one more table than the empty branch.
            xhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
            xhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
            xhtml.AppendLine("   <tr> ");
            xhtml.AppendLine("     <td  class=\"tdTituloCNPJ\" colspan=\"4\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
            xhtml.AppendLine("   </td>");
            xhtml.AppendLine("   </tr> ");

            // Grouping depends on the rows arriving ordered by ped_indStatus. A heading is emitted
            // each time the status differs from the previous row, so unsorted data would repeat
            // headings.
            for (int i = 0; i < xret.Rows.Count; i++)
            {
                int xAnterior = i - 1;

                // Row 0 always starts a group. For later rows the status is compared with row i-1;
                // the guard on xAnterior keeps the index at 0 or above.
                if (i == 0 || (Converte.CInt(xret.Rows[i]["ped_indStatus"]) != Converte.CInt(xret.Rows[(xAnterior <= 0 ? 0 : xAnterior)]["ped_indStatus"])))
                {
                    // A spacer row goes only between groups, not before the first one.
                    if (i > 0)
                        xhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");

                    xhtml.AppendLine("   <tr> ");
                    xhtml.AppendLine("     <td class=\"tdCabecalhoStatus\" colspan=\"5\"> ");
                    // Status codes 0 to 4 get a heading text. Any other value leaves the status
                    // cell empty, but the group still starts.
                    switch (Converte.CInt(xret.Rows[i]["ped_indStatus"]))
                    {
                        case 0:
                            xhtml.AppendLine("Pedidos Em Aberto");
                            break;
                        case 1:
                            xhtml.AppendLine("Pedidos Finalizados");
                            break;
                        case 2:
                            xhtml.AppendLine("Pedidos Fechados");
                            break;
                        case 3:
                            xhtml.AppendLine("Pedidos Cancelados");
                            break;
                        case 4:
                            xhtml.AppendLine("Pedidos Enviados");
                            break;
                    }
                    xhtml.AppendLine("     </td> ");
                    xhtml.AppendLine("   </tr> ");

                    // Column headers are repeated under each status heading, so every group reads
                    // on its own when printed.
                    xhtml.AppendLine("   <tr class=\"trCabecalho\"> ");
                    xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">Vendedor</td> ");
                    xhtml.AppendLine("     <td class=\"tdNumerico\">Pedidos</td> ");
                    xhtml.AppendLine("     <td class=\"tdNumerico\">Itens</td> ");
                    xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Vendas</td> ");
                    xhtml.AppendLine("   </tr> ");
                }

                // Striping follows the overall row index, not the position inside the group. A new
                // group can therefore begin with either colour.
                if (i % 2 == 0)
                    xhtml.AppendLine("   <tr class=\"trLinha\" > ");
                else
                    xhtml.AppendLine("   <tr class=\"trLinhaAlternada\" > ");

                // The seller code is encoded. The order count on the next line is written as
                // stored, without conversion.
                xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">" + RetTextoHtml(xret.Rows[i]["ped_codVendedor"]) + "</td> ");
                xhtml.AppendLine("     <td class=\"tdNumerico\">" + xret.Rows[i]["ped_qPedido"] + "</td> ");
                // Item quantity and sales total pass through Converte.CDecimal with 2 as the
                // second argument before ToString().
                xhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_qItemPedido"], 2).ToString() + "</td> ");
                xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_tPedido"], 2).ToString() + "</td> ");
                xhtml.AppendLine("   </tr> ");
            }

            // Closes the data table, the control table and the outer table opened above, then the
            // sheet container.
            xhtml.AppendLine("     </table> ");
            xhtml.AppendLine("     </table> ");
            xhtml.AppendLine(" </table> ");
            xhtml.AppendLine(" </div> ");
            xhtml.AppendLine("<br /> <br /> <br /> <br />");

            return xhtml.ToString();
        }

        #endregion

        #region Relatório de Vendas

        /// <summary>
        /// Método público que monta o HTML do relatório de vendas
        /// </summary>
        /// <param name="xret">dataset com os dados a ser montado o relatório</param>
        /// <param name="xFiltroFormatado">String com o valor do Filtro para exibir no cabeçalho</param>
        /// <param name="xDominio">String com o valor do CNPJ para exibir no cabeçalho</param>
        /// <param name="xSistema">String com o valor do Sistema para exibir no Cabeçalho</param>
        public String RetRelatorioVendas(DataTable xret, string xFiltroFormatado, string xDominio, string xSistema)
        {
            // Detailed sales report, grouped by status and then by seller. Each order is one row
            // with id, comanda, client count, document, name and total.
            StringBuilder xhtml = new StringBuilder();

            xhtml.AppendLine("<div class=\"divImpressao\">");
            xhtml.AppendLine(" <table class=\"tbTableGlobal\"> ");
            xhtml.AppendLine(" <table class=\"tbTableControl\"> ");
            xhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
            xhtml.AppendLine("     <th>Detalhado de Vendas</th> ");
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
            xhtml.AppendLine("     <td></td> ");
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr> ");
            xhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + (xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : (RetTextoHtml(xFiltroFormatado.Substring(2)) + "</td> ")));
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr> ");
            xhtml.AppendLine("     <td></td> ");
            xhtml.AppendLine("   </tr> ");

            // The empty branch mirrors the seller report but uses colspan 6 to match the six data
            // columns.
            if (xret.Rows.Count == 0)
            {
                xhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"6\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
                xhtml.AppendLine("     </td>");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <br /><br />  ");
                xhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                xhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td></td> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine(" </table> ");
                xhtml.AppendLine(" </table> ");
                xhtml.AppendLine(" </div> ");
                xhtml.AppendLine("<br /> <br /> <br /> <br />");
                return xhtml.ToString();
            }

            xhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
            xhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
            xhtml.AppendLine("   <tr> ");
            xhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"6\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
            xhtml.AppendLine("     </td>");
            xhtml.AppendLine("   </tr> ");

            // Like the seller report, this relies on rows ordered by status and then by seller.
            // Two nested heading levels are emitted whenever either key changes.
            for (int i = 0; i < xret.Rows.Count; i++)
            {
                int xAnterior = i - 1;
                // Row 0 always starts a status group. After that, a change in ped_indStatus from
                // row i-1 starts a new one.
                if (i == 0 || (Converte.CInt(xret.Rows[i]["ped_indStatus"]) != Converte.CInt(xret.Rows[(xAnterior < 0 ? 0 : xAnterior)]["ped_indStatus"])))
                {
                    if (i > 0)
                        xhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");

                    xhtml.AppendLine("   <tr> ");
                    xhtml.AppendLine("     <td class=\"tdCabecalhoStatus\" colspan=\"6\">");
                    switch (Converte.CInt(xret.Rows[i]["ped_indStatus"]))
                    {
                        case 0:
                            xhtml.AppendLine("Pedidos Em Aberto");
                            break;
                        case 1:
                            xhtml.AppendLine("Pedidos Finalizados");
                            break;
                        case 2:
                            xhtml.AppendLine("Pedidos Fechados");
                            break;
                        case 3:
                            xhtml.AppendLine("Pedidos Cancelados");
                            break;
                        case 4:
                            xhtml.AppendLine("Pedidos Enviados");
                            break;
                    }
                    xhtml.AppendLine("     </td> ");
                    xhtml.AppendLine("   </tr> ");
                }

                // x is the previous row index, clamped to 0 in the comparisons below so row 0
                // compares with itself.
                int x = i;
                x--;

                // A seller heading is emitted when the seller changes or the status changes. For
                // example, rows (status 0, V01), (status 1, V01) produce two V01 headings, one
                // under each status.
                if (i == 0 || (Converte.CString(xret.Rows[i]["ped_codVendedor"]) != Converte.CString(xret.Rows[(x < 0 ? 0 : x)]["ped_codVendedor"]) || Converte.CInt(xret.Rows[i]["ped_indStatus"]) != Converte.CInt(xret.Rows[(x < 0 ? 0 : x)]["ped_indStatus"])))
                {
                    xhtml.AppendLine("   <tr> ");
                    xhtml.AppendLine("     <td class=\"tdCabecalhoVendedor\" colspan=\"6\">" + RetTextoHtml(Converte.CString(xret.Rows[i]["ped_codVendedor"])) + "</td> ");
                    xhtml.AppendLine("   </tr> ");

                    // Column headers repeat under every seller heading, in the bold
                    // trCabecalhoVendedor style.
                    xhtml.AppendLine("   <tr class=\"trCabecalhoVendedor\"> ");
                    xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">Pedido</td> ");
                    xhtml.AppendLine("     <td>Comanda</td> ");
                    xhtml.AppendLine("     <td>Cliente</td> ");
                    xhtml.AppendLine("     <td>Documento</td> ");
                    xhtml.AppendLine("     <td>Nome</td> ");
                    xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Total</td> ");
                    xhtml.AppendLine("   </tr> ");
                }

                if (i % 2 == 0)
                    xhtml.AppendLine("   <tr class=\"trLinha\" > ");
                else
                    xhtml.AppendLine("   <tr class=\"trLinhaAlternada\" > ");

                // The order id and, below, the client count and total are written as stored. Only
                // free-text columns are encoded.
                xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">" + xret.Rows[i]["ped_idPedido"] + "</td> ");
                // An empty comanda shows as "-" instead of a blank cell. The name column below
                // follows the same rule.
                xhtml.AppendLine("     <td>" + (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("") ? "-</td> " :  RetTextoHtml(xret.Rows[i]["ped_nroComanda"]) + "</td> "));
                xhtml.AppendLine("     <td>" + xret.Rows[i]["ped_nroClientes"] + "</td> ");
                // The client document is formatted with Funcoes.FormataDocumento before encoding.
                // An empty document shows "-".
                xhtml.AppendLine("     <td>" + (Converte.CString(xret.Rows[i]["ped_docCliente"]).Equals("") ? "-</td> " : RetTextoHtml(Funcoes.FormataDocumento(Converte.CString(xret.Rows[i]["ped_docCliente"]))) + "</td> "));
                xhtml.AppendLine("     <td>" + (Converte.CString(xret.Rows[i]["ped_xNomeCliente"]).Equals("") ? "-</td> " : RetTextoHtml(xret.Rows[i]["ped_xNomeCliente"])  + "</td> "));
                // The order total is written without the Converte.CDecimal rounding used in the
                // other reports.
                xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + xret.Rows[i]["ped_tPedido"] + "</td> ");                
                xhtml.AppendLine("   </tr> ");
            }

            xhtml.AppendLine("     </table> ");
            xhtml.AppendLine(" </table> ");
            xhtml.AppendLine(" </table> ");
            xhtml.AppendLine(" </div> ");
            xhtml.AppendLine("<br /> <br /> <br /> <br />");

            return xhtml.ToString();
        }

        #endregion

        #region Relatório de Itens

        /// <summary>
        /// Método público que monta o HTML do relatório de itens
        /// </summary>
        /// <param name="xret">dataset com os dados a ser montado o relatório</param>
        /// <param name="xFiltroFormatado">String com o valor do Filtro formatado para exibir no cabeçalho</param>
        /// <param name="xDominio">String com o valor do CNPJ para exibir no cabeçalho</param>
        /// <param name="xSistema">String com o valor do Sistema para exibir no Cabeçalho</param>
        public String RetRelatorioItens(DataTable xret, string xFiltroFormatado, string xDominio, string xSistema)
        {
            // Best-selling products report: one flat table with code, description, unit value,
            // quantity with unit and line total.
            StringBuilder xhtml = new StringBuilder();

            xhtml.AppendLine("<div class=\"divImpressao\">");
            xhtml.AppendLine(" <table class=\"tbTableGlobal\"> ");
            xhtml.AppendLine(" <table class=\"tbTableControl\"> ");
            xhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
            xhtml.AppendLine("     <th>Produtos mais Vendidos</th> ");
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
            xhtml.AppendLine("     <td></td> ");
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr> ");
            xhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + (xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : (RetTextoHtml(xFiltroFormatado.Substring(2)) + "</td> ")));
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr> ");
            xhtml.AppendLine("     <td></td> ");
            xhtml.AppendLine("   </tr> ");

            // Unlike the two reports above, the empty branch does not return early. The loop below
            // then runs zero times and the shared closing tags finish the page.
            if (xret.Rows.Count == 0)
            {
                xhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"5\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
                xhtml.AppendLine("     </td>");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <br /><br />  ");
                xhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                xhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td></td> ");
                xhtml.AppendLine("   </tr> ");
            }
            else
            {
                xhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
                xhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"5\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
                xhtml.AppendLine("     </td>");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr> ");
                // A single section heading and column-header row, because this report has no
                // grouping.
                xhtml.AppendLine("     <td class=\"tdCabecalhoItens\" colspan=\"5\">Itens Vendidos</td> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr class=\"trCabecalho\"> ");
                xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">Código</td> ");
                xhtml.AppendLine("     <td>Descrição</td> ");
                xhtml.AppendLine("     <td class=\"tdNumerico\">Valor</td> ");
                xhtml.AppendLine("     <td class=\"tdNumerico\">Quantidade</td> ");
                xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Valor Total</td> ");
                xhtml.AppendLine("   </tr> ");
            }

            // Row order is kept exactly as the data layer returns it.
            for (int i = 0; i < xret.Rows.Count; i++)
            {

                if (i % 2 == 0)
                    xhtml.AppendLine("   <tr class=\"trLinha\" > ");
                else
                    xhtml.AppendLine("   <tr class=\"trLinhaAlternada\" > ");

                xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">" + RetTextoHtml(xret.Rows[i]["ped_codProduto"]) + "</td> ");
                xhtml.AppendLine("     <td>" + RetTextoHtml(xret.Rows[i]["ped_descProduto"]) + "</td> ");
                xhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_vUnCom"], 2).ToString() + "</td> ");
                // Quantity is rounded through CDecimal with 2, then followed by a space and the
                // encoded unit, for example "3 UN".
                xhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_qProd"], 2).ToString() + " " + RetTextoHtml(xret.Rows[i]["ped_uCom"]) + "</td> ");
                xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\" > " + Converte.CDecimal(xret.Rows[i]["ped_tProd"], 2).ToString() + "</td> ");
                xhtml.AppendLine("   </tr> ");
            }

            xhtml.AppendLine("     </table> ");
            xhtml.AppendLine(" </table> ");
            xhtml.AppendLine(" </table> ");
            xhtml.AppendLine(" </div> ");
            xhtml.AppendLine("<br /> <br /> <br /> <br />");

            return xhtml.ToString();
        }

        #endregion

        #region Relatório de Garcom

        /// <summary>
        /// Método público que monta o HTML do relatório de Garçom
        /// </summary>
        /// <param name="xf">Class com o objeto de dados para buscar os dados</param>
        /// <param name="xret">dataset com os dados a ser montado o relatório</param>
        /// <param name="xFiltroFormatado">String com o valor do Filtro formatado para exibir no cabeçalho</param>
        /// <param name="xDominio">String com o valor do CNPJ para exibir no cabeçalho</param>
        /// <param name="xSistema">String com o valor do Sistema para exibir no Cabeçalho</param>
        public String RetRelatorioGarcon(PedidoDados.Funcoes xf, DataTable xret, string xFiltroFormatado, string xDominio, string xSistema, string xWhere)
        {
            // Waiter service-fee report with two parts. First, per-order rows with subtotal rows;
            // then, after a page break, a summarized per-seller table from a second query.
            StringBuilder xhtml = new StringBuilder();
            
            // Reset here because this builder runs its own query, whose status it copies below.
            RetNumero = 0;
            RetTexto = string.Empty;

            xhtml.AppendLine("<div class=\"divImpressao\">");
            xhtml.AppendLine(" <table class=\"tbTableGlobal\"> ");
            xhtml.AppendLine(" <table class=\"tbTableControl\"> ");
            xhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
            xhtml.AppendLine("     <th>Taxas de Atendimento</th> ");
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
            xhtml.AppendLine("     <td></td> ");
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr> ");
            xhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + (xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : (RetTextoHtml(xFiltroFormatado.Substring(2)) + "</td> ")));
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr> ");
            xhtml.AppendLine("     <td></td> ");
            xhtml.AppendLine("   </tr> ");

            // With no first-part rows, the second query is skipped entirely, so no summarized page
            // appears.
            if (xret.Rows.Count == 0)
            {
                xhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"7\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
                xhtml.AppendLine("     </td>");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <br /><br />  ");
                xhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                xhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td></td> ");
                xhtml.AppendLine("   </tr> ");
            }
            else
            {
                xhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
                xhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"7\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper());
                xhtml.AppendLine("     </td>");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td class=\"tdCabecalhoGarcon\" colspan=\"7\">Valores do Garçon por Pedido</td> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr class=\"trCabecalho\"> ");
                xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">Pedido</td> ");
                xhtml.AppendLine("     <td>Vendedor</td> ");
                xhtml.AppendLine("     <td>Comanda</td> ");
                xhtml.AppendLine("     <td>Mesa</td> ");
                xhtml.AppendLine("     <td class=\"tdNumerico\">% Garçon</td> ");
                xhtml.AppendLine("     <td class=\"tdNumerico\">Total do Pedido</td> ");
                xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Valor do Garçon</td> ");
                xhtml.AppendLine("   </tr> ");

                // Rows keep the order the data layer returns, so subtotal rows appear wherever the
                // query puts them.
                for (int i = 0; i < xret.Rows.Count; i++)
                {
                    // A row with ped_idPedido 0 is treated as a total row. It is drawn with ∑ in
                    // the order column and the darker trLinhaTotal style, and all other columns
                    // are filled the same way.
                    if (Converte.CInt(xret.Rows[i]["ped_idPedido"]) != 0)
                    {
                        if (i % 2 == 0)
                            xhtml.AppendLine("   <tr class=\"trLinha\"> ");
                        else
                            xhtml.AppendLine("   <tr class=\"trLinhaAlternada\"> ");

                        xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">" + xret.Rows[i]["ped_idPedido"] + "</td> ");
                        xhtml.AppendLine("     <td>" + RetTextoHtml(xret.Rows[i]["ped_codVendedor"]) + "</td> ");
                        // A comanda of "0" or "" leaves the cell blank. Any other value is
                        // encoded.
                        xhtml.AppendLine("     <td>" + (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("0") ? "</td> " : (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("") ? "</td> " : RetTextoHtml(xret.Rows[i]["ped_nroComanda"]) + "</td> ")) );
                        // Table 0 leaves the cell blank; other numbers are written as stored.
                        xhtml.AppendLine("     <td>" + (Converte.CInt(xret.Rows[i]["ped_nroMesa"]) == 0 ? "</td> " : xret.Rows[i]["ped_nroMesa"] + "</td> "));
                        // The waiter percentage is rounded through CDecimal with 2 and formatted
                        // with "G0".
                        xhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_percGarcon"], 2).ToString("G0") + "</td> ");
                        xhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_tPedido"], 2).ToString() + "</td> ");
                        xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_vGarc"], 2).ToString() + "</td> ");
                        xhtml.AppendLine("   </tr> ");
                    }
                    else
                    {
                        // Total row: same columns as an order row, but without striping, so it
                        // always stands out.
                        xhtml.AppendLine("   <tr class=\"trLinhaTotal\"> ");
                        xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">∑</td> ");
                        xhtml.AppendLine("     <td>" + RetTextoHtml(xret.Rows[i]["ped_codVendedor"]) + "</td> ");
                        xhtml.AppendLine("     <td>" + (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("0") ? "</td> " : (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("") ? "</td> " : RetTextoHtml(xret.Rows[i]["ped_nroComanda"]) + "</td> ")));
                        xhtml.AppendLine("     <td>" + (Converte.CInt(xret.Rows[i]["ped_nroMesa"]) == 0 ? "</td> " : xret.Rows[i]["ped_nroMesa"] + "</td> "));
                        xhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_percGarcon"], 2).ToString("G0") + "</td> ");
                        xhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_tPedido"], 2).ToString() + "</td> ");
                        xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_vGarc"], 2).ToString() + "</td> ");
                        xhtml.AppendLine("   </tr> ");
                    }
                }

                // Closes the first part. The divQuebraPagina div then pushes the summary onto a
                // new printed page.
                xhtml.AppendLine("     </table> ");
                xhtml.AppendLine(" </table> ");
                xhtml.AppendLine(" </div> ");
                xhtml.AppendLine("<br /> <br /> <br /> <br />");

                xhtml.AppendLine("<div class=\"divQuebraPagina\"></div>");

                DataTable xret2;

                // Query type 31 reuses the same WHERE fragment. The summary therefore covers
                // exactly the filters applied to the detail.
                xret2 = xf.Registro_RelatorioDados(31, xWhere);

                // Status from the second query replaces the one copied by RetRelatorioHTML after
                // the first query.
                RetTexto = xf.RetTexto;
                RetNumero = xf.RetNumero;

                // A failure here returns an empty string, discarding the detail HTML already
                // built. RetRelatorioHTML then appends only its shell around it.
                if (RetNumero == 1) { return string.Empty; }

                // The summary container opens only a control table, not another tbTableGlobal.
                xhtml.AppendLine("<div class=\"divImpressao\">");
                xhtml.AppendLine(" <table class=\"tbTableControl\"> ");
                xhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
                xhtml.AppendLine("     <th>Taxas de Atendimento - Sumarizado </th> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
                xhtml.AppendLine("     <td></td> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + (xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : (RetTextoHtml(xFiltroFormatado.Substring(2)) + "</td> ")));
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td></td> ");
                xhtml.AppendLine("   </tr> ");

                // With no summary rows, the CNPJ bar and no-result message are shown with colspan
                // 4, matching the four summary columns.
                if (xret2.Rows.Count == 0)
                {
                    xhtml.AppendLine("   <tr> ");
                    xhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"4\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper() + " </td> ");
                    xhtml.AppendLine("   </tr> ");
                    xhtml.AppendLine("   <br /> <br /> ");
                    xhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                    xhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                    xhtml.AppendLine("   </tr> ");
                    xhtml.AppendLine("   <tr> ");
                    xhtml.AppendLine("     <td></td> ");
                    xhtml.AppendLine("   </tr> ");
                }
                else
                {
                    xhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
                    xhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                    xhtml.AppendLine("   <tr> ");
                    xhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"4\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper() + " </td> ");
                    xhtml.AppendLine("   </tr> ");
                    xhtml.AppendLine("   <tr> ");
                    xhtml.AppendLine("     <td class=\"tdCabecalhoGarcon\" colspan=\"4\">Valores do Garçon por Pedido</td> ");
                    xhtml.AppendLine("   </tr> ");
                    xhtml.AppendLine("   <tr class=\"trCabecalho\"> ");
                    xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">Vendedor</td> ");
                    xhtml.AppendLine("     <td class=\"tdNumerico\">% Garçon</td> ");
                    xhtml.AppendLine("     <td class=\"tdNumerico\">Total do Pedido</td> ");
                    xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Valor do Garçon</td> ");
                    xhtml.AppendLine("   </tr> ");
                    xhtml.AppendLine("   <tr> ");
                    xhtml.AppendLine("     <td></td> ");
                    xhtml.AppendLine("   </tr> ");

                    // The last summary row is always styled as the total. Earlier rows alternate
                    // by index, so a single-row result shows only a total row.
                    for (int i = 0; i < xret2.Rows.Count; i++)
                    {
                        if (i == (xret2.Rows.Count - 1))
                            xhtml.AppendLine("   <tr class=\"trLinhaTotal\"> ");
                        else if (i % 2 == 0)
                            xhtml.AppendLine("   <tr class=\"trLinha\"> ");
                        else
                            xhtml.AppendLine("   <tr class=\"trLinhaAlternada\"> ");

                        xhtml.AppendLine("     <td  class=\"tdEspacamentoColL\">" + RetTextoHtml(xret2.Rows[i]["ped_codVendedor"]) + "</td> ");
                        // The percentage uses the same CDecimal-then-"G0" formatting as the detail
                        // rows.
                        xhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret2.Rows[i]["ped_percGarcon"], 2).ToString("G0") + "</td> ");
                        xhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret2.Rows[i]["ped_tPedido"], 2).ToString() + "</td> ");
                        xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + Converte.CDecimal(xret2.Rows[i]["ped_vGarc"], 2).ToString() + "</td> ");
                        xhtml.AppendLine("   </tr> ");
                    }
                }
            }

            // Shared closing tags for both the empty first-part path and the full two-part path.
            xhtml.AppendLine("     </table> ");
            xhtml.AppendLine(" </table> ");
            xhtml.AppendLine(" </table> ");
            xhtml.AppendLine(" </div> ");
            xhtml.AppendLine("<br /> <br /> <br /> <br />");

            return xhtml.ToString();
        }

        #endregion

        #region Relatório de Couvert

        /// <summary>
        /// Método público que monta o HTML do relatório de Couvert
        /// </summary>
        /// <param name="xf">Class com o objeto de dados para buscar os dados</param>
        /// <param name="xret">dataset com os dados a ser montado o relatório</param>
        /// <param name="xFiltroFormatado">String com o valor do Filtro formatado para exibir no cabeçalho</param>
        /// <param name="xDominio">String com o valor do CNPJ para exibir no cabeçalho</param>
        /// <param name="xSistema">String com o valor do Sistema para exibir no Cabeçalho</param>
        public String RetRelatorioCouvert(PedidoDados.Funcoes xf, DataTable xret, string xFiltroFormatado, string xDominio, string xSistema, string xWhere)
        {
            // Cover-charge report with the same two-part structure as the waiter report: per-order
            // rows with subtotals, then a per-seller summary from query type 41 after a page
            // break.
            StringBuilder xhtml = new StringBuilder();

            // Reset before the second query below overwrites the status with its own outcome.
            RetNumero = 0;
            RetTexto = string.Empty;

            xhtml.AppendLine("<div class=\"divImpressao\">");
            xhtml.AppendLine(" <table class=\"tbTableGlobal\"> ");
            xhtml.AppendLine(" <table class=\"tbTableControl\"> ");
            xhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
            xhtml.AppendLine("     <th>Resumo de Couvert Artístico</th> ");
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
            xhtml.AppendLine("     <td></td> ");
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr> ");
            xhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + (xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : (RetTextoHtml(xFiltroFormatado.Substring(2)) + "</td> ")));
            xhtml.AppendLine("   </tr> ");
            xhtml.AppendLine("   <tr> ");
            xhtml.AppendLine("     <td></td> ");
            xhtml.AppendLine("   </tr> ");

            // With no rows, only the no-result message is shown, and the summary query is not run.
            if (xret.Rows.Count == 0)
            {
                xhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"7\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper() + "</td> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <br /> <br />  ");
                xhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                xhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td></td> ");
                xhtml.AppendLine("   </tr> ");
            }

            else
            {
                xhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
                xhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"7\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper() + "</td> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td class=\"tdCabecalhoCouvert\" colspan=\"7\">Valores do Couvert por Pedido</td> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr class=\"trCabecalho\"> ");
                xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">Pedido</td> ");
                xhtml.AppendLine("     <td>Vendedor</td> ");
                xhtml.AppendLine("     <td>Comanda</td> ");
                xhtml.AppendLine("     <td>Mesa</td> ");
                xhtml.AppendLine("     <td class=\"tdNumerico\">Cliente</td> ");
                xhtml.AppendLine("     <td class=\"tdNumerico\">Couvert</td> ");
                xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Valor Total</td> ");
                xhtml.AppendLine("   </tr> ");

                // Row order comes from the data layer. Subtotal rows are recognised by
                // ped_idPedido 0, not by their position.
                for (int i = 0; i < xret.Rows.Count; i++)
                {
                    // Rows with an order id are striped by overall index; rows with id 0 are drawn
                    // as totals.
                    if (Converte.CInt(xret.Rows[i]["ped_idPedido"]) != 0)
                    {
                        if (i % 2 == 0)
                            xhtml.AppendLine("   <tr class=\"trLinha\"> ");
                        else
                            xhtml.AppendLine("   <tr class=\"trLinhaAlternada\"> ");

                        xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">" + xret.Rows[i]["ped_idPedido"] + "</td> ");
                        xhtml.AppendLine("     <td>" + RetTextoHtml(xret.Rows[i]["ped_codVendedor"]) + "</td> ");
                        // A comanda of "0" or empty gives a blank cell, the same rule as in the
                        // waiter report.
                        xhtml.AppendLine("     <td>" + (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("0") ? "</td>" : (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("") ? "</td>" : RetTextoHtml(xret.Rows[i]["ped_nroComanda"]) + "</td> ")));
                        xhtml.AppendLine("     <td>" + (Converte.CInt(xret.Rows[i]["ped_nroMesa"]) == 0 ? "</td>" : xret.Rows[i]["ped_nroMesa"] + "</td> "));
                        // The client count is written as stored. The cover value and cover total
                        // are rounded through CDecimal with 2.
                        xhtml.AppendLine("     <td class=\"tdNumerico\">" + xret.Rows[i]["ped_nroClientes"] + "</td> ");
                        xhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_vCouvert"], 2).ToString() + "</td> ");
                        xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_vTCouvert"], 2).ToString() + "</td> ");
                        xhtml.AppendLine("   </tr> ");
                    }
                    else
                    {
                        // Total row with the ∑ marker in the order column and the darker style.
                        xhtml.AppendLine("   <tr class=\"trLinhaTotal\"> ");
                        xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">∑</td> ");
                        xhtml.AppendLine("     <td>" + RetTextoHtml(xret.Rows[i]["ped_codVendedor"]) + "</td> ");
                        xhtml.AppendLine("     <td>" + (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("0") ? "</td>" : (Converte.CString(xret.Rows[i]["ped_nroComanda"]).Equals("") ? "</td>" : RetTextoHtml(xret.Rows[i]["ped_nroComanda"]) + "</td> ")));
                        xhtml.AppendLine("     <td>" + (Converte.CInt(xret.Rows[i]["ped_nroMesa"]) == 0 ? "</td>" : xret.Rows[i]["ped_nroMesa"] + "</td> "));
                        xhtml.AppendLine("     <td class=\"tdNumerico\">" + xret.Rows[i]["ped_nroClientes"] + "</td> ");
                        xhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_vCouvert"], 2).ToString() + "</td> ");
                        xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + Converte.CDecimal(xret.Rows[i]["ped_vTCouvert"], 2).ToString() + "</td> ");
                        xhtml.AppendLine("   </tr> ");
                    }
                }

                // Closes the first part, then inserts a page break so the summary prints on its
                // own page.
                xhtml.AppendLine("     </table> ");
                xhtml.AppendLine(" </table> ");
                xhtml.AppendLine(" </div> ");
                xhtml.AppendLine("<br /> <br /> <br /> <br />");

                xhtml.AppendLine("<div class=\"divQuebraPagina\"></div>");

                DataTable xret2;

                // Query type 41 with the same WHERE fragment as the detail, so both parts cover
                // the same orders.
                xret2 = xf.Registro_RelatorioDados(41, xWhere);

                RetTexto = xf.RetTexto;
                RetNumero = xf.RetNumero;

                // On a data error the whole report, including the detail part, is replaced by an
                // empty string.
                if (RetNumero == 1) { return string.Empty; }

                xhtml.AppendLine("<div class=\"divImpressao\">");
                xhtml.AppendLine(" <table class=\"tbTableControl\"> ");
                xhtml.AppendLine("   <tr class=\"trTitulo\" rowspan=\"2\"> ");
                xhtml.AppendLine("     <th>Resumo de Couvert Artístico - Sumarizado</th> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr class=\"trEspacamento\"> ");
                xhtml.AppendLine("     <td></td> ");
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td class=\"tdSubTitulo\">Filtro Aplicados: " + (xFiltroFormatado.Equals(string.Empty) ? "Sem Filtro</td> " : (RetTextoHtml(xFiltroFormatado.Substring(2)) + "</td> ")));
                xhtml.AppendLine("   </tr> ");
                xhtml.AppendLine("   <tr> ");
                xhtml.AppendLine("     <td></td> ");
                xhtml.AppendLine("   </tr> ");

                // An empty summary shows the no-result message with colspan 4.
                if (xret2.Rows.Count == 0)
                {
                    xhtml.AppendLine("   <tr> ");
                    xhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"4\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper() + "</td> ");
                    xhtml.AppendLine("   </tr> ");
                    xhtml.AppendLine("   <br /> <br /> ");
                    xhtml.AppendLine("   <tr class=\"trSemResultado\" rowspan=\"2\"> ");
                    xhtml.AppendLine("     <td>Nenhum Resultado Encontrado</td> ");
                    xhtml.AppendLine("   </tr> ");
                    xhtml.AppendLine("   <tr> ");
                    xhtml.AppendLine("     <td></td> ");
                    xhtml.AppendLine("   </tr> ");
                }

                else
                {
                    xhtml.AppendLine(" <table class=\"tbTableControlDados\"> ");
                    xhtml.AppendLine("   <tr class=\"trEspacamento\"></tr>");
                    xhtml.AppendLine("   <tr> ");
                    xhtml.AppendLine("     <td class=\"tdTituloCNPJ\" colspan=\"4\">CNPJ: " + Funcoes.FormataDocumento(xDominio).ToUpper() + " | " + xSistema.ToUpper() + "</td> ");
                    xhtml.AppendLine("   </tr> ");
                    xhtml.AppendLine("   <tr> ");
                    xhtml.AppendLine("     <td class=\"tdCabecalhoCouvert\" colspan=\"4\">Valores do Couvert por Pedido</td> ");
                    xhtml.AppendLine("   </tr> ");
                    xhtml.AppendLine("   <tr class=\"trCabecalho\"> ");
                    xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">Vendedor</td> ");
                    xhtml.AppendLine("     <td class=\"tdNumerico\">Cliente</td> ");
                    xhtml.AppendLine("     <td class=\"tdNumerico\">Couvert</td> ");
                    xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">Valor Total</td> ");
                    xhtml.AppendLine("   </tr> ");
                    // The last summary row gets the total style, and the others alternate by
                    // index.
                    for (int i = 0; i < xret2.Rows.Count; i++)
                    {
                        if (i == (xret2.Rows.Count - 1))
                            xhtml.AppendLine("   <tr class=\"trLinhaTotal\"> ");
                        else if (i % 2 == 0)
                            xhtml.AppendLine("   <tr class=\"trLinha\"> ");
                        else
                            xhtml.AppendLine("   <tr class=\"trLinhaAlternada\"> ");

                        xhtml.AppendLine("     <td class=\"tdEspacamentoColL\">" + RetTextoHtml(xret2.Rows[i]["ped_codVendedor"]) + "</td> ");
                        // The summary client count goes through Converte.CInt, while the detail
                        // part prints the stored value directly.
                        xhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CInt(xret2.Rows[i]["ped_nroClientes"]).ToString() + "</td> ");
                        xhtml.AppendLine("     <td class=\"tdNumerico\">" + Converte.CDecimal(xret2.Rows[i]["ped_vCouvert"], 2).ToString() + "</td> ");
                        xhtml.AppendLine("     <td class=\"tdEspacamentoColR tdNumerico\">" + Converte.CDecimal(xret2.Rows[i]["ped_vTCouvert"], 2).ToString() + "</td> ");
                        xhtml.AppendLine("   </tr> ");
                    }
                }

                // This close belongs only to the path that reached the summary. The empty
                // first-part path relies on the closing tags after this block.
                xhtml.AppendLine("     </table> ");
            }

            // Shared closing tags for the outer tables and the sheet container, followed by
            // trailing line breaks before the print button.
            xhtml.AppendLine(" </table> ");
            xhtml.AppendLine(" </table> ");
            xhtml.AppendLine(" </div> ");
            xhtml.AppendLine("<br /> <br /> <br /> <br />");

            return xhtml.ToString();
        }
        #endregion
	}
}
