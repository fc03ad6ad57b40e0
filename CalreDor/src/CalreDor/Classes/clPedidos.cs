/*
 * Reads and updates customer orders and their item lines over OLE DB, and turns one order into an
 * XML envelope with a header and a list of products. Each method opens its own ConexaoOle from
 * clDatabase.StringConexao and reports its outcome through the inherited RetNumero and RetTexto.
 * Callers must read those after every call, because failures come back as void, null, 0 or an
 * empty string. clDatabase.PuxarPedido picks the tables the lookups read: 0 uses FAPEDIDO and
 * FAITEPED, any other value uses DADOSVEN and ITENSVEN through the _Transacional methods.
 * Retorna_PedidoXML takes its header from tbLocalizarPedidos and its items from
 * Retornar_ProdutosXML, which spreads the order's negative discount lines over the sold items. The
 * update methods write PEINDPDV, PESTATUS and ITSTATUS, the same columns the lookups filter on.
 */
using Zenlenex_Framework.Util;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace CalreDor.Classes
{
    /// <summary>
    /// RetNumero and RetTexto come from clPropriedades and hold only the outcome of the most recent
    /// call. Every method overwrites them, so a caller that makes several calls in a row has to
    /// read the status after each one. RetNumero 0 means success and 1 means failure;
    /// Registro_ConsultaPedido also uses 2.
    /// </summary>
    public class clPedidos : clPropriedades
    {
        /// <summary>
        /// Sets PEINDPDV to 1 for the order. Every order lookup in this class requires PEINDPDV =
        /// 0, so after this call the order no longer appears in tbLocalizarPedidos or in the Geral
        /// lists. Registro_ReabrirPedido writes 0 back. RetNumero ends as 0 on success, or 1 when
        /// the connection, the statement or any step throws.
        /// </summary>
        public void Registro_ConfirmarPedido(int xIdPedido, string xUsuario)
        {
            // Both fields are set to success first and stay that way unless a later check or the
            // catch replaces them.
            RetNumero = 0;
            RetTexto = "Atualização do status realizada com sucesso";

            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                // AbreConexaoOledb signals failure through da.RetNumero == 1 rather than by
                // throwing. The method therefore tests that value and returns at once with
                // RetNumero 1, without running any statement.
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - ConfirmarPedido";
                    return;
                }
                string sql = string.Empty;

                // With PuxarPedido 0 only FAPEDIDO is flagged. Any other value writes the same
                // flag into both FAPEDIDO and DADOSVEN, so the order drops out of both sets of
                // lookups, and a later reopen has to clear it in both tables as well.
                if (clDatabase.PuxarPedido == 0)
                {
                    sql = string.Format(@"UPDATE FAPEDIDO SET PEINDPDV = 1 WHERE CAST(PENUMERO AS NUMERIC) = {0}", xIdPedido);
                    da.ExecutaSqlOledb(sql);
                }
                else
                {
                    sql = string.Format(@"UPDATE FAPEDIDO SET PEINDPDV = 1 WHERE CAST(PENUMERO AS NUMERIC) = {0}", xIdPedido);
                    da.ExecutaSqlOledb(sql);

                    da.AbreConexaoOledb();

                    sql = string.Format(@"UPDATE DADOSVEN SET PEINDPDV = 1 WHERE CAST(PENUMERO AS NUMERIC) = {0}", xIdPedido);
                    da.ExecutaSqlOledb(sql);
                }

                // da.RetNumero is read once, after the last statement has run. When it reports a
                // failure, the connection object's own message is passed to the caller in
                // RetTexto.
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                }
            }
            catch (Exception er)
            {
                // No exception escapes. Any throw becomes RetNumero 1 with the exception message
                // appended to a fixed prefix.
                RetNumero = 1;
                RetTexto = "ConfirmarPedido - " + er.Message;
            }
        }
        /// <summary>
        /// This is the inverse of Registro_ConfirmarPedido. It writes PEINDPDV = 0, so the order
        /// shows up again in the lookups, but only while its PESTATUS is still 2 or 3, because the
        /// lookups require that as well.
        /// </summary>
        public void Registro_ReabrirPedido(int xIdPedido, string xUsuario)
        {
            RetNumero = 0;
            RetTexto = "Atualização do status realizada com sucesso";

            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - ConfirmarPedido";
                    return;
                }
                string sql = string.Empty;

                // The table choice is the same as in the confirm method: FAPEDIDO alone when
                // PuxarPedido is 0, otherwise both FAPEDIDO and DADOSVEN.
                if (clDatabase.PuxarPedido == 0)
                {
                    sql = string.Format(@"UPDATE FAPEDIDO SET PEINDPDV = 0 WHERE CAST(PENUMERO AS NUMERIC) = {0}", xIdPedido);
                    da.ExecutaSqlOledb(sql);
                }
                else
                {
                    sql = string.Format(@"UPDATE FAPEDIDO SET PEINDPDV = 0 WHERE CAST(PENUMERO AS NUMERIC) = {0}", xIdPedido);
                    da.ExecutaSqlOledb(sql);

                    da.AbreConexaoOledb();

                    sql = string.Format(@"UPDATE DADOSVEN SET PEINDPDV = 0 WHERE CAST(PENUMERO AS NUMERIC) = {0}", xIdPedido);
                    da.ExecutaSqlOledb(sql);
                }

                // Only the status left after the final statement is checked, and da.RetTexto
                // becomes the caller's message.
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                }
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "ConfirmarPedido - " + er.Message;
            }
        }
        /// <summary>
        /// Checks whether FAPEDIDO holds an order with this number and returns the result through
        /// RetNumero alone. The three outcomes are 0 when a row is found, 2 when none is, and 1
        /// when the connection or query fails. It reads FAPEDIDO whatever the value of PuxarPedido,
        /// and it does not look at status or PEINDPDV.
        /// </summary>
        public void Registro_ConsultaPedido(int xIdPedido)
        {
            RetNumero = 0;
            RetTexto = "Consulta feita com sucesso";

            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Pagamento Opções";
                    return;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT PENUMERO ");
                // The number is compared after CAST(PENUMERO AS NUMERIC), so the match is numeric.
                // For example, xIdPedido 123 produces the condition "= 123 ".
                sql.AppendLine("FROM FAPEDIDO WHERE CAST(PENUMERO AS NUMERIC) = " + xIdPedido.ToString() + " ");

                DataTable dtConsulta = da.OleDataTable(sql.ToString());

                // OleDataTable returns null when the query itself fails. The reason is then in
                // da.RetTexto, which the method hands on to the caller.
                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    return;
                }

                if (dtConsulta.Rows.Count == 0)
                {
                    // A missing order gets RetNumero 2 rather than 1, so callers can tell "not an
                    // order" apart from a database failure.
                    RetNumero = 2;
                    RetTexto = "Não é um pedido";
                    return;
                }

                RetNumero = 0;
                RetTexto = "É um pedido";
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = er.Message;
            }
        }
        /// <summary>
        /// Writes ITSTATUS on the FAITEPED lines of the order whose trimmed ITCODBAR equals the
        /// barcode. Every matching line changes, not only the first. The item queries in this class
        /// select only ITSTATUS = 3, so once a line is set to 5 or 6 it is no longer returned to
        /// Retornar_ProdutosXML.
        /// </summary>
        public void Registro_UpdateStatusItemPedido(int xIdPedido, string xCodBarras, int xMod)
        {
            RetNumero = 0;
            RetTexto = "Atualização do status realizada com sucesso";

            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Registro_UpdateStatusItemPedido()";
                    return;
                }

                // A null barcode becomes empty text, and apostrophes are removed so the value
                // stays inside the quoted SQL literal. For example, AB'12 is sent as AB12.
                string codBarras = (xCodBarras ?? string.Empty).Replace("'", "");

                StringBuilder sql = new StringBuilder();
                // xMod 40 writes status 6. Any other value, including 0, writes 5.
                if (xMod == 40)
                {
                    sql.AppendLine("UPDATE FAITEPED SET ITSTATUS = 6 WHERE CAST(ITPEDIDO AS NUMERIC) = " + xIdPedido.ToString() + " AND ALLTRIM(ITCODBAR) = '" + codBarras + "'");
                }
                else
                {
                    sql.AppendLine("UPDATE FAITEPED SET ITSTATUS = 5 WHERE CAST(ITPEDIDO AS NUMERIC) = " + xIdPedido.ToString() + " AND ALLTRIM(ITCODBAR) = '" + codBarras + "'");
                }

                da.ExecutaSqlOledb(sql.ToString());

                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                }
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Registro_UpdateStatusItemPedido()" + er.Message;
            }
        }
        /// <summary>
        /// Writes PESTATUS on FAPEDIDO only, whatever PuxarPedido holds, so DADOSVEN is not
        /// touched. The lookups list only PESTATUS 2 or 3, so either value written here removes the
        /// order from the FAPEDIDO lists.
        /// </summary>
        public void Registro_UpdateStatusPedido(int xPedido, int xMod)
        {
            RetNumero = 0;
            RetTexto = "Atualização do status realizada com sucesso";

            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Update_StatusPedidoProsuper()";
                    return;
                }
                StringBuilder sql = new StringBuilder();

                // The mapping is the same as for items: 40 gives 6 and every other xMod gives 5.
                if (xMod == 40)
                {
                    sql.AppendLine("UPDATE FAPEDIDO SET PESTATUS = 6 WHERE CAST(PENUMERO AS NUMERIC) = " + xPedido.ToString());
                }
                else
                {
                    sql.AppendLine("UPDATE FAPEDIDO SET PESTATUS = 5 WHERE CAST(PENUMERO AS NUMERIC) = " + xPedido.ToString());
                }

                da.ExecutaSqlOledb(sql.ToString());

                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                }
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Update_StatusPedidoProsuper() - " + er.Message;
            }
        }
        /// <summary>
        /// Stores the till number and the receipt number on every FAORDITE row whose OIPEDIDO
        /// matches the order. Both are written as fixed-width text.
        /// </summary>
        public void Registro_UpdateFaordite(int xNumCai, int xCupom, int xIdPedido)
        {
            RetNumero = 0;
            RetTexto = "Atualização do status realizada com sucesso";

            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Update_ProsuperFaordite()";
                    return;
                }
                StringBuilder sql = new StringBuilder();
                // PadLeft pads with spaces on the left but never shortens. For example, xNumCai 7
                // becomes " 7" and xCupom 1234 becomes "    1234", while 123 in the two-wide field
                // stays "123".
                sql.AppendLine("UPDATE FAORDITE SET OINUMCAI = '" + Converte.CString(xNumCai).PadLeft(2, ' ') + "', OINUMCUP = '" + Converte.CString(xCupom).PadLeft(8, ' ') + "' WHERE CAST(OIPEDIDO AS NUMERIC) = " + xIdPedido.ToString());

                da.ExecutaSqlOledb(sql.ToString());

                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                }
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Update_StatusPedidoProsuper() - " + er.Message;
            }
        }
        /// <summary>
        /// Writes the same till and receipt pair into FAORDPED, matching the row by ORNUMERO rather
        /// than by order number. Registro_ConsultaNroOrdemFaordite returns an OINUMERO from
        /// FAORDITE for a given order number.
        /// </summary>
        public void Registro_UpdateFaordped(int xOinumero, int xNumCai, int xCupom)
        {
            RetNumero = 0;
            RetTexto = "Atualização do status realizada com sucesso";

            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Update_ProsuperFaordped()";
                    return;
                }
                StringBuilder sql = new StringBuilder();
                // The numbers are turned to text with int.ToString here instead of
                // Converte.CString, but the padding rule is the same: 7 becomes " 7".
                sql.AppendLine("UPDATE FAORDPED SET ORNUMCAI = '" + xNumCai.ToString().PadLeft(2, ' ') + "', ORNUMCUP = '" + xCupom.ToString().PadLeft(8, ' ') + "' WHERE CAST(ORNUMERO AS NUMERIC) = " + xOinumero.ToString());

                da.ExecutaSqlOledb(sql.ToString());

                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                }
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Update_StatusPedidoProsuper() - " + er.Message;
            }
        }
        /// <summary>
        /// Counts the FAITEPED lines of the order with a quantity above zero, so negative discount
        /// lines and zero lines are left out. The result is also 0 on any failure. Check RetNumero
        /// to tell apart "no lines" (0 with RetNumero 0) from an error (0 with RetNumero 1).
        /// </summary>
        public int Registro_ConsultaQntdItens(int xPedido)
        {
            // Only RetNumero is reset. On success RetTexto still holds whatever the previous call
            // left in it.
            RetNumero = 0;
            

            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - ConsultaQntItensPedido()";
                    // Besides setting RetTexto, the connection failure message is passed to
                    // Log.SalvarLogDia under TerminalServer.
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return 0;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT COUNT(ITPEDIDO) AS ped FROM FAITEPED WHERE CAST(ITPEDIDO AS NUMERIC) = " + xPedido.ToString() + " AND ITQTDPED > 0 ");

                DataTable dtConsulta = da.OleDataTable(sql.ToString());

                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    return 0;
                }

                // A COUNT query normally yields exactly one row. An empty result is therefore
                // treated as a failure, with RetNumero 1.
                if (dtConsulta.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "ConsultaQntItensPedido() - Consulta igual a 0";
                    return 0;
                }

                // The value comes from the single row's ped column, the alias given to COUNT in
                // the query.
                return Converte.CInt(dtConsulta.Rows[0]["ped"]);
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Consulta_QntItensPedido() : " + er.Message;
                return 0;
            }
        }
        /// <summary>
        /// Returns OINUMERO from the first FAORDITE row whose OIPEDIDO matches the order. The query
        /// has no ORDER BY, so when several rows match, the database decides which comes first.
        /// Unlike Registro_ConsultaPedido, no match gives RetNumero 1 and a result of 0.
        /// </summary>
        public int Registro_ConsultaNroOrdemFaordite(int xPedido)
        {
            RetNumero = 0;


            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - ConsultaQntItensPedido()";
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return 0;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT OINUMERO FROM FAORDITE WHERE CAST(OIPEDIDO AS NUMERIC) = " + xPedido.ToString());

                DataTable dtConsulta = da.OleDataTable(sql.ToString());

                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    return 0;
                }

                // No FAORDITE row for the order is reported as a failure (RetNumero 1) and returns
                // 0, the same value a connection or query error returns.
                if (dtConsulta.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "ConsultaQntItensPedido() - Consulta igual a 0";
                    return 0;
                }

                // Only the first row is read, and its OINUMERO goes through Converte.CInt.
                return Converte.CInt(dtConsulta.Rows[0]["OINUMERO"]);
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Consulta_QntItensPedido() : " + er.Message;
                return 0;
            }
        }


        /// <summary>
        /// Builds the env document for one order: a header from tbLocalizarPedidos, then the
        /// produtos block from Retornar_ProdutosXML. On an exception it returns an empty string
        /// with RetNumero 1 and the exception message in RetTexto.
        /// </summary>
        public string Retorna_PedidoXML(string xUsuario, int xIdPedido, int xTpMov, int xTpAmb, int xIdLoja, int xNumCaixa)
        {
            // These values do not last: tbLocalizarPedidos and then Retornar_ProdutosXML reset
            // RetNumero and RetTexto again. After a full run they therefore show the item
            // builder's outcome. If that builder fails, this method still returns the envelope,
            // but RetNumero is 1.
            RetNumero = 0;
            RetTexto = "XML criado com sucesso";

            try
            {
                // A nonzero xIdPedido always goes to the number lookup. The number lookup returns
                // null rather than an empty table when no open order matches, and
                // tbLocalizarPedidos returns null for 0. Either way, reading dtPedido.Rows throws,
                // and the catch returns an empty string.
                DataTable dtPedido = tbLocalizarPedidos(xIdPedido, string.Empty, string.Empty);

                StringBuilder sbXML = new StringBuilder();

                sbXML.AppendLine("<env>");
                sbXML.AppendLine("<tparq>1</tparq>");
                // The order number goes into numcupom here and again into nrocomanda further down.
                sbXML.AppendLine("<numcupom>" + xIdPedido.ToString() + "</numcupom>");
                // SecurityElement.Escape turns &, <, >, quotes and apostrophes into XML entities,
                // so the operator name cannot break the markup.
                sbXML.AppendLine("<xoperador>" + System.Security.SecurityElement.Escape(xUsuario) + "</xoperador>");
                // The timestamp is local time with milliseconds and no offset. The T is not a
                // format specifier, so it is copied into the output as is.
                sbXML.AppendLine("<dhemi>" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff") + "</dhemi>");
                // With no header row, doc and xnome are written as empty elements. The tel element
                // is always empty.
                if (dtPedido.Rows.Count == 0)
                {
                    sbXML.AppendLine("<doc/>");
                    sbXML.AppendLine("<xnome/>");
                    sbXML.AppendLine("<tel/>");
                }
                else
                {
                    // ped_docCliente already holds either CLCPF or CLCGC, as chosen in the lookup
                    // query. It is escaped in the same way as the operator name.
                    sbXML.AppendLine("<doc>" + System.Security.SecurityElement.Escape(Converte.CString(dtPedido.Rows[0]["ped_docCliente"])) + "</doc>");
                    sbXML.AppendLine("<xnome>" + System.Security.SecurityElement.Escape(Converte.CString(dtPedido.Rows[0]["ped_xNomeCliente"])) + "</xnome>");
                    sbXML.AppendLine("<tel/>");
                }
                // From here on the header tags carry fixed values. Only numcupom, xoperador,
                // dhemi, doc, xnome and nrocomanda change with the input.
                sbXML.AppendLine("<indstatus>0</indstatus>");
                sbXML.AppendLine("<indstatus_original>0</indstatus_original>");
                sbXML.AppendLine("<nrocomanda>" + xIdPedido.ToString() + "</nrocomanda>");
                sbXML.AppendLine("<nroclientes>1</nroclientes>");
                sbXML.AppendLine("<codentregador/>");
                sbXML.AppendLine("<pgarcon>0.00</pgarcon>");
                sbXML.AppendLine("<couvert>0.00</couvert>");
                sbXML.AppendLine("<infadic></infadic>");

                // The item builder returns a complete <produtos> element. When it fails it returns
                // an empty string, so the envelope closes with no products.
                sbXML.AppendLine(this.Retornar_ProdutosXML(xIdPedido));

                sbXML.AppendLine("</env>");

                return sbXML.ToString();
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = er.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// Loads the order's item lines, including negative ones, and sorts them by ped_vProd. It
        /// adds up the negative lines as one order discount and spreads that over the positive
        /// lines. Each positive line is written as a &lt;prod&gt; element carrying vdesc and
        /// voutro. On an exception it returns an empty string with RetNumero 1.
        /// </summary>
        public string Retornar_ProdutosXML(int xIdPedido)
        {
            RetNumero = 0;
            RetTexto = "Retorno dos Produtos XML feito com sucesso";

            try
            {
                DataTable dtItens = null;

                // Both item loaders keep negative lines and select only ITSTATUS 3. They differ
                // only in the table they read: FAITEPED when PuxarPedido is 0, ITENSVEN otherwise.
                if (clDatabase.PuxarPedido == 0)
                {
                    dtItens = this.tbLocalizarPedidoItens(xIdPedido);
                }
                else
                {
                    dtItens = this.tbLocalizarPedidoItens_Transacional(xIdPedido);
                }

                // Sorting ascending puts the negative discount lines first, then the cheapest sold
                // items, and the dearest item last. The spreading depends on this order. Cheap
                // items that cannot absorb a full share are met early, the share for the rest
                // grows, and the last row, where rounding is settled, is the dearest item. A null
                // table from a failed lookup throws here and ends in the catch.
                DataView dvPesquisar = dtItens.DefaultView;
                dvPesquisar.Sort = "ped_vProd ASC";
                dtItens = dvPesquisar.ToTable();

                // The count starts at every row. Only negative lines are subtracted, so lines with
                // quantity zero stay in the divisor even though they produce no <prod>. For
                // example, 2 sold lines, 1 zero line and a 6.00 discount give a share of 2.00.
                int iContNumeroItem = dtItens.Rows.Count;
                int iNumeroItem = 1;
                // This counter advances on every row of the second loop, including skipped ones.
                // Comparing it with Rows.Count therefore picks out the final row of the sorted
                // table.
                int iCountArraPedido = 0;

                // dValorDescontoPedido holds the order's total discount as a positive amount.
                // Every branch below checks what it has handed out against this total.
                decimal dValorDescontoPedido = 0;
                foreach (DataRow dr in dtItens.Rows)
                {
                    // Negative-quantity lines carry the order's discount. Their values are summed
                    // here as a positive amount in dValorDescontoPedido and taken out of the item count.
                    // Example: lines of -1 × 4.00 and -1 × 2.00 give dValorDescontoPedido 6.00.
                    if (Converte.CDecimal(dr["ped_qCom"], 4) < 0)
                    {
                        dValorDescontoPedido = dValorDescontoPedido + (Converte.CDecimal(dr["ped_vProd"], 3) * -1);
                        iContNumeroItem = iContNumeroItem - 1;
                    }
                }

                decimal dValorPorItem = 0;

                // dValorPorItem is the even share of the discount per item. Example: dValorDescontoPedido
                // 6.00 over 2 items gives 3.00. With no negative lines the share stays 0. When
                // every line is negative the count is 0, this division throws
                // DivideByZeroException, and the catch returns an empty string.
                if (dValorDescontoPedido > 0)
                {
                    dValorPorItem = dValorDescontoPedido / iContNumeroItem;
                }

                decimal dValorDescontoItens = 0;
                decimal dValorVProdVenda = 0;
                decimal dValorNovoVProd = 0;

                StringBuilder sbXML = new StringBuilder();
                // The wrapper is always written. An order with no positive lines yields an empty
                // <produtos></produtos> pair.
                sbXML.AppendLine("<produtos>");

                foreach (DataRow dr in dtItens.Rows)
                {
                    iCountArraPedido = iCountArraPedido + 1;

                    // Only positive quantities become <prod> entries; discount lines and zero
                    // lines are skipped. nitem (iNumeroItem) numbers only the written entries, from 1
                    // with no gaps.
                    if (Converte.CDecimal(dr["ped_qCom"], 3) > 0)
                    {
                        sbXML.AppendLine("<prod>");
                        sbXML.AppendLine("<nitem>" + iNumeroItem.ToString() + "</nitem>");
                        sbXML.AppendLine("<xvendedor>vendedor</xvendedor>");
                        // The product code comes from the trimmed barcode column of the item
                        // query.
                        sbXML.AppendLine("<codprod>" + Converte.CString(dr["ped_codProduto"]) + "</codprod>");
                        // &, > and < are replaced by spaces and apostrophes are removed, so the
                        // description cannot open markup. For example, A&B <X> becomes "A B  X ".
                        sbXML.AppendLine("<descprod>" + Converte.CString(dr["ped_descProduto"]).Replace("&", " ").Replace(">", " ").Replace("<", " ").Replace("'", "") + "</descprod>");
                        sbXML.AppendLine("<ucom>" + dr["ped_uCom"].ToString().Replace("&", " ").Replace(">", " ").Replace("<", " ").Replace("'", "") + "</ucom>");
                        // The quantity comes from the DataRow's own text, which follows the
                        // current culture. A decimal comma is therefore turned into a dot; for
                        // example, 1,5000 becomes 1.5000.
                        sbXML.AppendLine("<qcom>" + dr["ped_qCom"].ToString().Replace(",", ".") + "</qcom>");
                        // vorig carries the unit price, not the line total.
                        sbXML.AppendLine("<vorig>" + Converte.ToDecimal(dr["ped_vUnCom"], 2).ToString().Replace(",", ".") + "</vorig>");
                        // vprod is the gross amount, quantity times unit price, not ped_vProd. The
                        // line's own discount or surcharge is reported through vdesc or voutro
                        // instead. For example, 2 × 5.00 is written as 10.00 even when ped_vProd
                        // is 9.00.
                        sbXML.AppendLine("<vprod>" + (Converte.CDecimal(dr["ped_qCom"].ToString(), 10) * Converte.CDecimal(dr["ped_vUnCom"].ToString(), 2)).ToString().Replace(",", ".") + "</vprod>");
                        sbXML.AppendLine("<vfrete>0</vfrete>");

                        // dValorVProdVenda and pegarvalorsemdesconto both hold the gross value.
                        // pegardesconto is the line's own discount (gross minus ped_vProd,
                        // negative for a surcharge), so dValorLiquido is the net value after it. Example:
                        // 2 × 5.00 with a 10% 'D' line gives gross 10.00, ped_vProd 9.00, own
                        // discount 1.00 and net 9.00.
                        dValorVProdVenda = Converte.CDecimal(dr["ped_qCom"].ToString(), 5) * Converte.CDecimal(dr["ped_vUnCom"].ToString(), 2);

                        decimal pegarvalorsemdesconto = Converte.CDecimal(dr["ped_qCom"].ToString(), 10) * Converte.CDecimal(dr["ped_vUnCom"].ToString(), 2);
                        decimal pegardesconto = pegarvalorsemdesconto - Converte.CDecimal(dr["ped_vProd"].ToString(), 2);
                        var dValorLiquido = dValorVProdVenda - pegardesconto;

                        // First case: the net value is larger than the current share, so the item
                        // takes its full share on top of its own discount. Example: net 9.00,
                        // share 3.00 and own discount 1.00 give vdesc 4.00. With dValorDescontoPedido 0 the
                        // share is 0, so every item with a positive net lands here and its vdesc
                        // is just its own discount.
                        if(dValorLiquido - dValorPorItem > 0)
                        {
                            dValorDescontoItens += dValorVProdVenda - Converte.CDecimal(dr["ped_vProd"].ToString(), 2);

                            decimal dValorDesconto = Converte.CDecimal(dValorPorItem, 2) + dValorVProdVenda - Converte.CDecimal(dr["ped_vProd"].ToString(), 2);
                            // dValorNovoVProd is the running total of discount handed out so far.
                            // It is compared with dValorDescontoPedido to stop or correct the spreading.
                            dValorNovoVProd = dValorNovoVProd + dValorPorItem;

                            // On the last row, any difference between what was handed out and
                            // dValorDescontoPedido is settled on this item's discount. Both branches amount
                            // to subtracting missingvalue. If 6.02 went out against 6.00, this
                            // discount drops by 0.02; if 5.98 went out, it rises by 0.02.
                            if ((iCountArraPedido == dtItens.Rows.Count) && dValorNovoVProd != dValorDescontoPedido)
                            {
                                var missingvalue = Converte.CDecimal(dValorNovoVProd, 2) - Converte.CDecimal(dValorDescontoPedido, 2);

                                if (missingvalue > 0)
                                {
                                    dValorDesconto = dValorDesconto - missingvalue;
                                }
                                else
                                {
                                    dValorDesconto = dValorDesconto + (missingvalue * -1);
                                }
                            }

                            // A discount of zero or more is written as vdesc. A negative one comes
                            // from a surcharge larger than the share and is written as voutro.
                            // Example: 2 × 5.00 with a 10% surcharge gives ped_vProd 11.00 and an
                            // own discount of -1.00; with a share of 0.50 the total is -0.50, so
                            // voutro is 0.50.
                            if (Converte.CDecimal(dValorDesconto, 2) >= 0)
                            {
                                sbXML.AppendLine("<vdesc>" + Converte.CDecimal(dValorDesconto, 2).ToString().Replace(",", ".") + "</vdesc>");
                                sbXML.AppendLine("<voutro>0</voutro>");
                            }
                            else
                            {
                                // On the final row of the sorted table, vdesc is written as 0.01
                                // rather than 0.00. That 0.01 is not added to dValorNovoVProd.
                                if (iCountArraPedido == dtItens.Rows.Count)
                                {
                                    sbXML.AppendLine("<vdesc>0.01</vdesc>");
                                }
                                else
                                {
                                    sbXML.AppendLine("<vdesc>0.00</vdesc>");
                                }

                                // The negative total is flipped to a positive voutro. For example,
                                // -0.50 is written as 0.50.
                                sbXML.AppendLine("<voutro>" + (Converte.CDecimal(dValorDesconto, 2) * -1).ToString().Replace(",", ".") + "</voutro>");
                            }
                        }
                        else if (dValorNovoVProd < dValorDescontoPedido)
                        {
                            // This branch is reached when the item's net value does not exceed the
                            // current share while discount still remains to be handed out. The
                            // item takes all of its ped_vProd except 0.01, and its own line
                            // discount is not added on top. For example, ped_vProd 2.00 gives
                            // 1.99.
                            decimal dValorDesconto = Converte.CDecimal(dr["ped_vProd"].ToString(), 2) - Converte.CDecimal(0.01, 2);

                            // The amount given to this item counts toward the running total before
                            // the overshoot check below.
                            dValorNovoVProd = dValorNovoVProd + dValorDesconto;

                            dValorDescontoItens = dValorDescontoItens + (Converte.CDecimal(dr["ped_qCom"].ToString(), 10) * Converte.CDecimal(dr["ped_vUnCom"].ToString(), 2) - Converte.CDecimal(dr["ped_vProd"].ToString(), 2));

                            // If this would take the total handed out past dValorDescontoPedido, the excess
                            // comes off this item's discount.
                            if (dValorNovoVProd > dValorDescontoPedido)
                            {
                                dValorDesconto = dValorDesconto - (dValorNovoVProd - dValorDescontoPedido);
                            }

                            // The writing rule is the same as in the first branch: a non-negative
                            // value becomes vdesc, and a negative one becomes voutro, with vdesc
                            // 0.00, or 0.01 on the final row.
                            if (Converte.CDecimal(dValorDesconto, 2) >= 0)
                            {
                                sbXML.AppendLine("<vdesc>" + Converte.CDecimal(dValorDesconto, 2).ToString().Replace(",", ".") + "</vdesc>");
                                sbXML.AppendLine("<voutro>0</voutro>");
                            }
                            else
                            {
                                if (iCountArraPedido == dtItens.Rows.Count)
                                {
                                    sbXML.AppendLine("<vdesc>0.01</vdesc>");
                                }
                                else
                                {
                                    sbXML.AppendLine("<vdesc>0.00</vdesc>");
                                }

                                sbXML.AppendLine("<voutro>" + (Converte.CDecimal(dValorDesconto, 2) * -1).ToString().Replace(",", ".") + "</voutro>");
                            }

                            // The count never drops below 1, so the division that sets the new
                            // share cannot divide by zero. Once only one item is left counted,
                            // that item's share is the whole remaining discount.
                            if (iContNumeroItem != 1)
                            {
                                iContNumeroItem = iContNumeroItem - 1;
                            }

                            // The share for the remaining items is recomputed from dValorDescontoPedido less
                            // this item's discount. Example: 6.00 over 2 items with the first at
                            // 2.00. That item takes 1.99, the count falls to 1, and the next share
                            // is 4.01. The dearer item then gets vdesc 4.01, and the total handed
                            // out is 6.00.
                            dValorPorItem = Converte.CDecimal((dValorDescontoPedido - dValorDesconto) / iContNumeroItem, 2);
                        }
                        else
                        {
                            // This branch is reached when the net value does not exceed the share
                            // and the order discount has already been handed out in full. It also
                            // covers an order with no discount lines whose item has a net of zero
                            // or less. The item's own line discount is not written here either.
                            sbXML.AppendLine("<vdesc>0</vdesc>");
                            sbXML.AppendLine("<voutro>0</voutro>");
                        }

                        sbXML.AppendLine("<vseg>0</vseg>");
                        sbXML.AppendLine("<infadic></infadic>");
                        sbXML.AppendLine("<indstatus>0</indstatus>");
                        sbXML.AppendLine("</prod>");

                        iNumeroItem = iNumeroItem + 1;
                    }
                }

                sbXML.AppendLine("</produtos>");

                return sbXML.ToString();
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = er.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// Chooses one lookup by the first criterion given and by PuxarPedido. It resets RetNumero
        /// and RetTexto first, because the private lookups it calls leave them untouched on
        /// success. The result is a table named PedidosDados, or null.
        /// </summary>
        public DataTable tbLocalizarPedidos(int xPedido, string xDoc, string xNome)
        {
            RetNumero = 0;
            RetTexto = "Enviado com sucesso";

            try
            {
                // The order number takes priority. A nonzero xPedido is used even when a document
                // or a name is also given, and a document in turn takes priority over a name.
                if (xPedido != 0)
                {
                    if (clDatabase.PuxarPedido == 0)
                    {
                        return this.Registro_RetornarPedido_NroPedido(xPedido);
                    }
                    else
                    {
                        return this.Registro_RetornarPedido_NroPedido_Transacional(xPedido);
                    }
                }
                else if (!string.IsNullOrEmpty(xDoc))
                {
                    if (clDatabase.PuxarPedido == 0)
                    {
                        return this.Registro_RetornaPedido_Documento(xDoc);
                    }
                    else
                    {
                        return this.Registro_RetornaPedido_Documento_Transacional(xDoc);
                    }
                }
                else if (!string.IsNullOrEmpty(xNome))
                {
                    if (clDatabase.PuxarPedido == 0)
                    {
                        return this.Registro_RetornaPedido_Nome(xNome);
                    }
                    else
                    {
                        return this.Registro_RetornaPedido_Nome_Transacional(xNome);
                    }
                }

                // When every criterion is empty, the method returns null while RetNumero is still
                // 0, so callers cannot tell this case from success by the status alone.
                return  null;
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pedidos : " + er.Message;
                return null;
            }
        }
        /// <summary>
        /// Lists open orders from DADOSVEN, meaning PESTATUS 2 or 3 and PEINDPDV 0, joined to
        /// CCCLIENT, with per-order item totals taken from ITENSVEN. Here xPedido only controls the
        /// row limit. An empty result is returned as an empty table with RetNumero 0.
        /// </summary>
        public DataTable Registro_RetornaPedido_Geral_Transacional(int xPedido, string xDoc, string xNome)
        {
            RetNumero = 0;
            RetTexto = "Pedidos localizados com sucesso";

            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - tbLocalizarPedidos";
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return null;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT ");

                // With xPedido 0 at most 20 rows come back. Any nonzero value removes the limit.
                if (xPedido == 0)
                    sql.AppendLine("TOP 20 ");

                sql.AppendLine("CAST(PE.PENUMERO AS NUMERIC) AS ped_idPedido, ");
                sql.AppendLine("\"\" AS ped_nroComanda, ");
                // The nroComanda, nroMesa, nroClientes, codVendedor and indStatus columns are
                // fixed values, so every lookup yields the same column set.
                sql.AppendLine("0 AS ped_nroMesa, ");
                sql.AppendLine("1 AS ped_nroClientes, ");
                sql.AppendLine("2 AS ped_codVendedor, ");
                // CLCPF is chosen when its trimmed length is 11, or when the trimmed CLCGC is
                // fourteen zeros; otherwise CLCGC is chosen. For example, a client with an
                // 11-character CLCPF gets that value, and a client with a blank CLCPF and a
                // 14-digit CLCGC gets the CLCGC.
                sql.AppendLine("IIF(LEN(ALLTRIM(CL.CLCPF)) = 11 AND LEN(ALLTRIM(CL.CLCPF)) != 0 OR ALLTRIM(CL.CLCGC) = '00000000000000', ALLTRIM(CL.CLCPF), ALLTRIM(CL.CLCGC)) AS ped_docCliente, ");
                sql.AppendLine("CL.CLNOME AS ped_xNomeCliente, ");
                // The three observation columns are joined end to end into one text value.
                sql.AppendLine("(PE.PEOBS1 + PE.PEOBS2 + PE.PEOBS3) AS ped_infAdc, ");
                sql.AppendLine("0 AS ped_indStatus, ");
                sql.AppendLine("PE.PEDATPED AS sys_dInsert, ");
                sql.AppendLine("PE.PEDATFAT AS sys_dUpdate, ");
                sql.AppendLine("PE.PEVALORAC AS ped_vProd, ");
                // These subqueries are correlated on PE.PENUMERO, so each order gets its own
                // totals from its positive ITENSVEN lines. For example, lines of 2, 1 and -1 give
                // ped_qCom 3 and ped_qtdItens 2.
                sql.AppendLine("(SELECT SUM(ITQTDPED) AS qtd FROM ITENSVEN WHERE ITPEDIDO = PE.PENUMERO AND ITQTDPED > 0) AS ped_qCom, ");
                sql.AppendLine("(SELECT COUNT(ITPEDIDO) AS ped FROM ITENSVEN WHERE ITPEDIDO = PE.PENUMERO AND ITQTDPED > 0) AS ped_qtdItens ");
                sql.AppendLine("FROM DADOSVEN AS PE ");
                sql.AppendLine("INNER JOIN CCCLIENT AS CL ");
                // Both sides are cast to numbers before they are compared. Because this is an
                // INNER JOIN, an order whose client code has no CCCLIENT row is not listed.
                sql.AppendLine("ON CAST(PE.PECLIENT AS NUMERIC) = CAST(CL.CLCODIGO AS NUMERIC) ");
                // These are the values that ConfirmarPedido and UpdateStatusPedido move away from,
                // which is how a confirmed or closed order leaves the list.
                sql.AppendLine("WHERE CAST(PE.PESTATUS AS NUMERIC) IN (2,3) AND PE.PEINDPDV = 0");
                sql.AppendLine("ORDER BY ped_nroClientes DESC ");

                DataTable dtConsulta = da.OleDataTable(sql.ToString());

                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return null;
                }

                // Finding no orders is not an error. RetNumero stays 0, and only RetTexto changes.
                if (dtConsulta.Rows.Count == 0)
                {
                    RetTexto = "Nenhum pedido em aberto";
                }

                // The table is named PedidosDados. The sorted copy made by DataView.ToTable keeps
                // that name.
                dtConsulta.TableName = "PedidosDados";
                dtConsulta.Columns["ped_idPedido"].ColumnName = "ped_idPedido";
                dtConsulta.Columns["ped_nroComanda"].ColumnName = "ped_nroComanda";
                dtConsulta.Columns["ped_nroMesa"].ColumnName = "ped_nroMesa";
                dtConsulta.Columns["ped_nroClientes"].ColumnName = "ped_nroClientes";
                dtConsulta.Columns["ped_codVendedor"].ColumnName = "ped_codVendedor";
                dtConsulta.Columns["ped_docCliente"].ColumnName = "ped_docCliente";
                dtConsulta.Columns["ped_xNomeCliente"].ColumnName = "ped_xNomeCliente";
                dtConsulta.Columns["ped_infAdc"].ColumnName = "ped_infAdc";
                dtConsulta.Columns["ped_indStatus"].ColumnName = "ped_indStatus";
                dtConsulta.Columns["ped_vProd"].ColumnName = "ped_vProd";
                dtConsulta.Columns["ped_qCom"].ColumnName = "ped_qCom";
                dtConsulta.Columns["ped_qtdItens"].ColumnName = "ped_qtdItens";
                dtConsulta.Columns["sys_dInsert"].ColumnName = "sys_dInsert";
                dtConsulta.Columns["sys_dUpdate"].ColumnName = "sys_dUpdate";

                // The rows that come back are ordered by order number from highest to lowest. The
                // sort is done in the DataView, not in the SQL.
                DataView dvPesquisar = dtConsulta.DefaultView;
                dvPesquisar.Sort = "ped_idPedido DESC";
                dtConsulta = dvPesquisar.ToTable();

                return dtConsulta;
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = er.Message;
                return null;
            }
        }
        /// <summary>
        /// Lists open orders from FAPEDIDO with the same status and PEINDPDV filters, plus a cutoff
        /// on PEDATPED. When xPedido is 0 the item totals are fixed at 1 and at most 20 rows come
        /// back.
        /// </summary>
        public DataTable Registro_RetornaPedido_Geral(int xPedido, string xDoc, string xNome)
        {
            RetNumero = 0;
            RetTexto = "Pedidos localizados com sucesso";

            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - tbLocalizarPedidos";
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return null;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT ");

                if (xPedido == 0)
                    sql.AppendLine("TOP 20 ");

                sql.AppendLine("CAST(PE.PENUMERO AS NUMERIC) AS ped_idPedido, ");
                sql.AppendLine("\"\" AS ped_nroComanda, ");
                sql.AppendLine("0 AS ped_nroMesa, ");
                sql.AppendLine("1 AS ped_nroClientes, ");
                sql.AppendLine("2 AS ped_codVendedor, ");
                sql.AppendLine("IIF(LEN(ALLTRIM(CL.CLCPF)) = 11 AND LEN(ALLTRIM(CL.CLCPF)) != 0 OR ALLTRIM(CL.CLCGC) = '00000000000000', ALLTRIM(CL.CLCPF), ALLTRIM(CL.CLCGC)) AS ped_docCliente, ");
                sql.AppendLine("CL.CLNOME AS ped_xNomeCliente, ");
                sql.AppendLine("(PE.PEOBS1 + PE.PEOBS2 + PE.PEOBS3) AS ped_infAdc, ");
                sql.AppendLine("0 AS ped_indStatus, ");
                sql.AppendLine("PE.PEDATPED AS sys_dInsert, ");
                sql.AppendLine("PE.PEDATFAT AS sys_dUpdate, ");
                sql.AppendLine("PE.PEVALORAC AS ped_vProd, ");
                if (xPedido == 0)
                {
                    sql.AppendLine("1 AS ped_qCom, ");
                    sql.AppendLine("1 AS ped_qtdItens ");
                }
                else
                {
                    // The subqueries are keyed on xPedido, not on each row's PENUMERO, so every
                    // row returned carries the totals of that one order. For example, xPedido 55
                    // with lines of 2 and 3 gives ped_qCom 5 and ped_qtdItens 2 on each row.
                    sql.AppendLine("(SELECT SUM(ITQTDPED) AS qtd FROM FAITEPED WHERE CAST(ITPEDIDO AS NUMERIC) = " + xPedido.ToString() + " AND ITQTDPED > 0) AS ped_qCom, ");
                    sql.AppendLine("(SELECT COUNT(ITPEDIDO) AS ped FROM FAITEPED WHERE CAST(ITPEDIDO AS NUMERIC) = " + xPedido.ToString() + " AND ITQTDPED > 0) AS ped_qtdItens ");
                }
                sql.AppendLine("FROM FAPEDIDO AS PE ");
                sql.AppendLine("INNER JOIN CCCLIENT AS CL ");
                sql.AppendLine("ON CAST(PE.PECLIENT AS NUMERIC) = CAST(CL.CLCODIGO AS NUMERIC) ");
                // Besides the open-order filters, only orders placed on or after a fixed PEDATPED
                // cutoff are listed.
                sql.AppendLine("WHERE PE.PEDATPED >= DATE(2020,5,1) AND CAST(PE.PESTATUS AS NUMERIC) IN (2,3) AND PE.PEINDPDV = 0");
                sql.AppendLine("ORDER BY ped_nroClientes DESC ");

                DataTable dtConsulta = da.OleDataTable(sql.ToString());

                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return null;
                }

                if (dtConsulta.Rows.Count == 0)
                {
                    RetTexto = "Nenhum pedido em aberto";
                }

                dtConsulta.TableName = "PedidosDados";
                dtConsulta.Columns["ped_idPedido"].ColumnName = "ped_idPedido";
                dtConsulta.Columns["ped_nroComanda"].ColumnName = "ped_nroComanda";
                dtConsulta.Columns["ped_nroMesa"].ColumnName = "ped_nroMesa";
                dtConsulta.Columns["ped_nroClientes"].ColumnName = "ped_nroClientes";
                dtConsulta.Columns["ped_codVendedor"].ColumnName = "ped_codVendedor";
                dtConsulta.Columns["ped_docCliente"].ColumnName = "ped_docCliente";
                dtConsulta.Columns["ped_xNomeCliente"].ColumnName = "ped_xNomeCliente";
                dtConsulta.Columns["ped_infAdc"].ColumnName = "ped_infAdc";
                dtConsulta.Columns["ped_indStatus"].ColumnName = "ped_indStatus";
                dtConsulta.Columns["ped_vProd"].ColumnName = "ped_vProd";
                dtConsulta.Columns["ped_qCom"].ColumnName = "ped_qCom";
                dtConsulta.Columns["ped_qtdItens"].ColumnName = "ped_qtdItens";
                dtConsulta.Columns["sys_dInsert"].ColumnName = "sys_dInsert";
                dtConsulta.Columns["sys_dUpdate"].ColumnName = "sys_dUpdate";

                DataView dvPesquisar = dtConsulta.DefaultView;
                dvPesquisar.Sort = "ped_idPedido DESC";
                dtConsulta = dvPesquisar.ToTable();

                return dtConsulta;
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = er.Message;
                return null;
            }
        }

        /// <summary>
        /// Looks up at most ten open FAPEDIDO orders whose client name contains the given text,
        /// with item totals fixed at 1. It is reached only through tbLocalizarPedidos, which has
        /// already reset the status. The cutoff here is on PEDATFAT, whereas the number and general
        /// lookups use PEDATPED.
        /// </summary>
        private DataTable Registro_RetornaPedido_Nome(string xNome)
        {
            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - tbLocalizarPedidos";
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return null;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT ");

                // TOP applies after the ORDER BY in the same query, so the ten highest order
                // numbers among the matches are the ones kept.
                sql.AppendLine("TOP 10 ");

                sql.AppendLine("CAST(PE.PENUMERO AS NUMERIC) AS ped_idPedido, ");
                sql.AppendLine("\"\" AS ped_nroComanda, ");
                sql.AppendLine("0 AS ped_nroMesa, ");
                sql.AppendLine("1 AS ped_nroClientes, ");
                sql.AppendLine("2 AS ped_codVendedor, ");
                sql.AppendLine("IIF(LEN(ALLTRIM(CL.CLCPF)) = 11 AND LEN(ALLTRIM(CL.CLCPF)) != 0 OR ALLTRIM(CL.CLCGC) = '00000000000000', ALLTRIM(CL.CLCPF), ALLTRIM(CL.CLCGC)) AS ped_docCliente, ");
                sql.AppendLine("CL.CLNOME AS ped_xNomeCliente, ");
                sql.AppendLine("(PE.PEOBS1 + PE.PEOBS2 + PE.PEOBS3) AS ped_infAdc, ");
                sql.AppendLine("0 AS ped_indStatus, ");
                sql.AppendLine("PE.PEDATPED AS sys_dInsert, ");
                sql.AppendLine("PE.PEDATFAT AS sys_dUpdate, ");
                sql.AppendLine("PE.PEVALORAC AS ped_vProd, ");
                sql.AppendLine("1 AS ped_qCom, ");
                sql.AppendLine("1 AS ped_qtdItens ");
                sql.AppendLine("FROM FAPEDIDO AS PE ");
                sql.AppendLine("INNER JOIN CCCLIENT AS CL ");
                sql.AppendLine("ON CAST(PE.PECLIENT AS NUMERIC) = CAST(CL.CLCODIGO AS NUMERIC) ");
                // The text is upper-cased, and any % or apostrophe becomes a space before it is
                // wrapped in wildcards. For example, silva becomes LIKE '%SILVA%'.
                sql.AppendLine("WHERE PE.PEDATFAT >= DATE(2020,5,1) AND CAST(PE.PESTATUS AS NUMERIC) IN (2,3) AND PE.PEINDPDV = 0 AND CL.CLNOME LIKE '%" + xNome.ToUpper().Replace("%", " ").Replace("'", " ") + "%'");
                sql.AppendLine("ORDER BY ped_idPedido DESC");

                DataTable dtConsulta = da.OleDataTable(sql.ToString());

                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return null;
                }

                // There is no empty check on this path. A result with no rows is renamed, sorted
                // and returned with RetNumero untouched.
                dtConsulta.TableName = "PedidosDados";
                dtConsulta.Columns["ped_idPedido"].ColumnName = "ped_idPedido";
                dtConsulta.Columns["ped_nroComanda"].ColumnName = "ped_nroComanda";
                dtConsulta.Columns["ped_nroMesa"].ColumnName = "ped_nroMesa";
                dtConsulta.Columns["ped_nroClientes"].ColumnName = "ped_nroClientes";
                dtConsulta.Columns["ped_codVendedor"].ColumnName = "ped_codVendedor";
                dtConsulta.Columns["ped_docCliente"].ColumnName = "ped_docCliente";
                dtConsulta.Columns["ped_xNomeCliente"].ColumnName = "ped_xNomeCliente";
                dtConsulta.Columns["ped_infAdc"].ColumnName = "ped_infAdc";
                dtConsulta.Columns["ped_indStatus"].ColumnName = "ped_indStatus";
                dtConsulta.Columns["ped_vProd"].ColumnName = "ped_vProd";
                dtConsulta.Columns["ped_qCom"].ColumnName = "ped_qCom";
                dtConsulta.Columns["ped_qtdItens"].ColumnName = "ped_qtdItens";
                dtConsulta.Columns["sys_dInsert"].ColumnName = "sys_dInsert";
                dtConsulta.Columns["sys_dUpdate"].ColumnName = "sys_dUpdate";

                DataView dvPesquisar = dtConsulta.DefaultView;
                dvPesquisar.Sort = "ped_idPedido DESC";
                dtConsulta = dvPesquisar.ToTable();

                return dtConsulta;
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pedidos : " + er.Message;
                return null;
            }
        }
        /// <summary>
        /// This does the same name search against DADOSVEN, with no date cutoff. ped_qCom and
        /// ped_qtdItens are real per-order totals taken from ITENSVEN instead of the fixed 1.
        /// </summary>
        private DataTable Registro_RetornaPedido_Nome_Transacional(string xNome)
        {
            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - tbLocalizarPedidos";
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return null;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT ");

                sql.AppendLine("TOP 10 ");

                sql.AppendLine("CAST(PE.PENUMERO AS NUMERIC) AS ped_idPedido, ");
                sql.AppendLine("\"\" AS ped_nroComanda, ");
                sql.AppendLine("0 AS ped_nroMesa, ");
                sql.AppendLine("1 AS ped_nroClientes, ");
                sql.AppendLine("2 AS ped_codVendedor, ");
                sql.AppendLine("IIF(LEN(ALLTRIM(CL.CLCPF)) = 11 AND LEN(ALLTRIM(CL.CLCPF)) != 0 OR ALLTRIM(CL.CLCGC) = '00000000000000', ALLTRIM(CL.CLCPF), ALLTRIM(CL.CLCGC)) AS ped_docCliente, ");
                sql.AppendLine("CL.CLNOME AS ped_xNomeCliente, ");
                sql.AppendLine("(PE.PEOBS1 + PE.PEOBS2 + PE.PEOBS3) AS ped_infAdc, ");
                sql.AppendLine("0 AS ped_indStatus, ");
                sql.AppendLine("PE.PEDATPED AS sys_dInsert, ");
                sql.AppendLine("PE.PEDATFAT AS sys_dUpdate, ");
                sql.AppendLine("PE.PEVALORAC AS ped_vProd, ");
                sql.AppendLine("(SELECT SUM(ITQTDPED) AS qtd FROM ITENSVEN WHERE ITPEDIDO = PE.PENUMERO AND ITQTDPED > 0) AS ped_qCom, ");
                sql.AppendLine("(SELECT COUNT(ITPEDIDO) AS ped FROM ITENSVEN WHERE ITPEDIDO = PE.PENUMERO AND ITQTDPED > 0) AS ped_qtdItens ");
                sql.AppendLine("FROM DADOSVEN AS PE ");
                sql.AppendLine("INNER JOIN CCCLIENT AS CL ");
                sql.AppendLine("ON CAST(PE.PECLIENT AS NUMERIC) = CAST(CL.CLCODIGO AS NUMERIC) ");
                sql.AppendLine("WHERE CAST(PE.PESTATUS AS NUMERIC) IN (2,3) AND PE.PEINDPDV = 0 AND CL.CLNOME LIKE '%" + xNome.ToUpper().Replace("%", " ").Replace("'", " ") + "%'");
                sql.AppendLine("ORDER BY ped_idPedido DESC");

                DataTable dtConsulta = da.OleDataTable(sql.ToString());

                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return null;
                }

                dtConsulta.TableName = "PedidosDados";
                dtConsulta.Columns["ped_idPedido"].ColumnName = "ped_idPedido";
                dtConsulta.Columns["ped_nroComanda"].ColumnName = "ped_nroComanda";
                dtConsulta.Columns["ped_nroMesa"].ColumnName = "ped_nroMesa";
                dtConsulta.Columns["ped_nroClientes"].ColumnName = "ped_nroClientes";
                dtConsulta.Columns["ped_codVendedor"].ColumnName = "ped_codVendedor";
                dtConsulta.Columns["ped_docCliente"].ColumnName = "ped_docCliente";
                dtConsulta.Columns["ped_xNomeCliente"].ColumnName = "ped_xNomeCliente";
                dtConsulta.Columns["ped_infAdc"].ColumnName = "ped_infAdc";
                dtConsulta.Columns["ped_indStatus"].ColumnName = "ped_indStatus";
                dtConsulta.Columns["ped_vProd"].ColumnName = "ped_vProd";
                dtConsulta.Columns["ped_qCom"].ColumnName = "ped_qCom";
                dtConsulta.Columns["ped_qtdItens"].ColumnName = "ped_qtdItens";
                dtConsulta.Columns["sys_dInsert"].ColumnName = "sys_dInsert";
                dtConsulta.Columns["sys_dUpdate"].ColumnName = "sys_dUpdate";

                DataView dvPesquisar = dtConsulta.DefaultView;
                dvPesquisar.Sort = "ped_idPedido DESC";
                dtConsulta = dvPesquisar.ToTable();

                return dtConsulta;
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pedidos : " + er.Message;
                return null;
            }
        }
        /// <summary>
        /// Looks up at most eight open FAPEDIDO orders for a client document, with the PEDATFAT
        /// cutoff and item totals fixed at 1. The document picks the column it is matched against:
        /// 11 digits are matched on CLCPF, and 14 digits on CLCGC.
        /// </summary>
        private DataTable Registro_RetornaPedido_Documento(string xDoc)
        {
            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - tbLocalizarPedidos";
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return null;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT ");

                sql.AppendLine("TOP 8 ");

                sql.AppendLine("CAST(PE.PENUMERO AS NUMERIC) AS ped_idPedido, ");
                sql.AppendLine("\"\" AS ped_nroComanda, ");
                sql.AppendLine("0 AS ped_nroMesa, ");
                sql.AppendLine("1 AS ped_nroClientes, ");
                sql.AppendLine("2 AS ped_codVendedor, ");
                sql.AppendLine("IIF(LEN(ALLTRIM(CL.CLCPF)) = 11 AND LEN(ALLTRIM(CL.CLCPF)) != 0 OR ALLTRIM(CL.CLCGC) = '00000000000000', ALLTRIM(CL.CLCPF), ALLTRIM(CL.CLCGC)) AS ped_docCliente, ");
                sql.AppendLine("CL.CLNOME AS ped_xNomeCliente, ");
                sql.AppendLine("(PE.PEOBS1 + PE.PEOBS2 + PE.PEOBS3) AS ped_infAdc, ");
                sql.AppendLine("0 AS ped_indStatus, ");
                sql.AppendLine("PE.PEDATPED AS sys_dInsert, ");
                sql.AppendLine("PE.PEDATFAT AS sys_dUpdate, ");
                sql.AppendLine("PE.PEVALORAC AS ped_vProd, ");
                sql.AppendLine("1 AS ped_qCom, ");
                sql.AppendLine("1 AS ped_qtdItens ");
                sql.AppendLine("FROM FAPEDIDO AS PE ");
                sql.AppendLine("INNER JOIN CCCLIENT AS CL ");
                sql.AppendLine("ON CAST(PE.PECLIENT AS NUMERIC) = CAST(CL.CLCODIGO AS NUMERIC) ");
                // The digits go into the SQL unquoted and are compared with the column cast to a
                // number, so leading zeros make no difference. For example, 01234567890 matches a
                // CLCPF that holds 1234567890.
                if (xDoc.Length == 11 && xDoc.All(char.IsDigit))
                {
                    sql.AppendLine("WHERE PE.PEDATFAT >= DATE(2020,5,1) AND CAST(PE.PESTATUS AS NUMERIC) IN (2,3) AND PE.PEINDPDV = 0 AND CAST(CL.CLCPF AS NUMERIC) = " + xDoc + " ");
                }
                else if (xDoc.Length == 14 && xDoc.All(char.IsDigit))
                {
                    sql.AppendLine("WHERE PE.PEDATFAT >= DATE(2020,5,1) AND CAST(PE.PESTATUS AS NUMERIC) IN (2,3) AND PE.PEINDPDV = 0 AND CAST(CL.CLCGC AS NUMERIC) = " + xDoc + " ");
                }
                else
                {
                    RetNumero = 1;
                    RetTexto = "Documento inválido";
                    return null;
                }

                sql.AppendLine("ORDER BY ped_idPedido DESC ");

                DataTable dtConsulta = da.OleDataTable(sql.ToString());

                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    return null;
                }

                // When nothing is found, the method returns an empty table with RetNumero 0. That
                // table has not been renamed or sorted. The number lookup returns null in the same
                // situation, so callers have to handle both.
                if (dtConsulta.Rows.Count == 0)
                {
                    RetNumero = 0;
                    RetTexto = "Nenhum Pedido encontrado";
                    return dtConsulta;
                }

                dtConsulta.TableName = "PedidosDados";
                dtConsulta.Columns["ped_idPedido"].ColumnName = "ped_idPedido";
                dtConsulta.Columns["ped_nroComanda"].ColumnName = "ped_nroComanda";
                dtConsulta.Columns["ped_nroMesa"].ColumnName = "ped_nroMesa";
                dtConsulta.Columns["ped_nroClientes"].ColumnName = "ped_nroClientes";
                dtConsulta.Columns["ped_codVendedor"].ColumnName = "ped_codVendedor";
                dtConsulta.Columns["ped_docCliente"].ColumnName = "ped_docCliente";
                dtConsulta.Columns["ped_xNomeCliente"].ColumnName = "ped_xNomeCliente";
                dtConsulta.Columns["ped_infAdc"].ColumnName = "ped_infAdc";
                dtConsulta.Columns["ped_indStatus"].ColumnName = "ped_indStatus";
                dtConsulta.Columns["ped_vProd"].ColumnName = "ped_vProd";
                dtConsulta.Columns["ped_qCom"].ColumnName = "ped_qCom";
                dtConsulta.Columns["ped_qtdItens"].ColumnName = "ped_qtdItens";
                dtConsulta.Columns["sys_dInsert"].ColumnName = "sys_dInsert";
                dtConsulta.Columns["sys_dUpdate"].ColumnName = "sys_dUpdate";

                DataView dvPesquisar = dtConsulta.DefaultView;
                dvPesquisar.Sort = "ped_idPedido DESC";
                dtConsulta = dvPesquisar.ToTable();

                return dtConsulta;
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pedidos : " + er.Message;
                return null;
            }
        }
        /// <summary>
        /// This runs the same document rules against DADOSVEN, with a limit of ten, no date cutoff,
        /// and correlated item totals from ITENSVEN.
        /// </summary>
        private DataTable Registro_RetornaPedido_Documento_Transacional(string xDoc)
        {
            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - tbLocalizarPedidos";
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return null;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT ");

                sql.AppendLine("TOP 10 ");

                sql.AppendLine("CAST(PE.PENUMERO AS NUMERIC) AS ped_idPedido, ");
                sql.AppendLine("\"\" AS ped_nroComanda, ");
                sql.AppendLine("0 AS ped_nroMesa, ");
                sql.AppendLine("1 AS ped_nroClientes, ");
                sql.AppendLine("2 AS ped_codVendedor, ");
                sql.AppendLine("IIF(LEN(ALLTRIM(CL.CLCPF)) = 11 AND LEN(ALLTRIM(CL.CLCPF)) != 0 OR ALLTRIM(CL.CLCGC) = '00000000000000', ALLTRIM(CL.CLCPF), ALLTRIM(CL.CLCGC)) AS ped_docCliente, ");
                sql.AppendLine("CL.CLNOME AS ped_xNomeCliente, ");
                sql.AppendLine("(PE.PEOBS1 + PE.PEOBS2 + PE.PEOBS3) AS ped_infAdc, ");
                sql.AppendLine("0 AS ped_indStatus, ");
                sql.AppendLine("PE.PEDATPED AS sys_dInsert, ");
                sql.AppendLine("PE.PEDATFAT AS sys_dUpdate, ");
                sql.AppendLine("PE.PEVALORAC AS ped_vProd, ");
                sql.AppendLine("(SELECT SUM(ITQTDPED) AS qtd FROM ITENSVEN WHERE ITPEDIDO = PE.PENUMERO AND ITQTDPED > 0) AS ped_qCom, ");
                sql.AppendLine("(SELECT COUNT(ITPEDIDO) AS ped FROM ITENSVEN WHERE ITPEDIDO = PE.PENUMERO AND ITQTDPED > 0) AS ped_qtdItens ");
                sql.AppendLine("FROM DADOSVEN AS PE ");
                sql.AppendLine("INNER JOIN CCCLIENT AS CL ");
                sql.AppendLine("ON CAST(PE.PECLIENT AS NUMERIC) = CAST(CL.CLCODIGO AS NUMERIC) ");
                if (xDoc.Length == 11 && xDoc.All(char.IsDigit))
                {
                    sql.AppendLine("WHERE CAST(PE.PESTATUS AS NUMERIC) IN (2,3) AND PE.PEINDPDV = 0 AND CAST(CL.CLCPF AS NUMERIC) = " + xDoc + " ");
                }
                else if (xDoc.Length == 14 && xDoc.All(char.IsDigit))
                {
                    sql.AppendLine("WHERE CAST(PE.PESTATUS AS NUMERIC) IN (2,3) AND PE.PEINDPDV = 0 AND CAST(CL.CLCGC AS NUMERIC) = " + xDoc + " ");
                }
                else
                {
                    RetNumero = 1;
                    RetTexto = "Documento inválido";
                    return null;
                }

                sql.AppendLine("ORDER BY ped_idPedido DESC ");

                DataTable dtConsulta = da.OleDataTable(sql.ToString());

                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    return null;
                }

                if (dtConsulta.Rows.Count == 0)
                {
                    RetNumero = 0;
                    RetTexto = "Nenhum Pedido encontrado";
                    return dtConsulta;
                }

                dtConsulta.TableName = "PedidosDados";
                dtConsulta.Columns["ped_idPedido"].ColumnName = "ped_idPedido";
                dtConsulta.Columns["ped_nroComanda"].ColumnName = "ped_nroComanda";
                dtConsulta.Columns["ped_nroMesa"].ColumnName = "ped_nroMesa";
                dtConsulta.Columns["ped_nroClientes"].ColumnName = "ped_nroClientes";
                dtConsulta.Columns["ped_codVendedor"].ColumnName = "ped_codVendedor";
                dtConsulta.Columns["ped_docCliente"].ColumnName = "ped_docCliente";
                dtConsulta.Columns["ped_xNomeCliente"].ColumnName = "ped_xNomeCliente";
                dtConsulta.Columns["ped_infAdc"].ColumnName = "ped_infAdc";
                dtConsulta.Columns["ped_indStatus"].ColumnName = "ped_indStatus";
                dtConsulta.Columns["ped_vProd"].ColumnName = "ped_vProd";
                dtConsulta.Columns["ped_qCom"].ColumnName = "ped_qCom";
                dtConsulta.Columns["ped_qtdItens"].ColumnName = "ped_qtdItens";
                dtConsulta.Columns["sys_dInsert"].ColumnName = "sys_dInsert";
                dtConsulta.Columns["sys_dUpdate"].ColumnName = "sys_dUpdate";

                DataView dvPesquisar = dtConsulta.DefaultView;
                dvPesquisar.Sort = "ped_idPedido DESC";
                dtConsulta = dvPesquisar.ToTable();

                return dtConsulta;
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pedidos : " + er.Message;
                return null;
            }
        }

        /// <summary>
        /// Fetches one open FAPEDIDO order by number, with the PEDATPED cutoff and item totals
        /// fixed at 1. A confirmed, closed, too-old or missing order all give null with RetNumero
        /// 0.
        /// </summary>
        private DataTable Registro_RetornarPedido_NroPedido(int xPedido)
        {
            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - tbLocalizarPedidos";
                    return null;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT ");
                sql.AppendLine("CAST(PE.PENUMERO AS NUMERIC) AS ped_idPedido, ");
                sql.AppendLine("\"\" AS ped_nroComanda, ");
                sql.AppendLine("0 AS ped_nroMesa, ");
                sql.AppendLine("1 AS ped_nroClientes, ");
                sql.AppendLine("2 AS ped_codVendedor, ");
                sql.AppendLine("IIF(LEN(ALLTRIM(CL.CLCPF)) = 11 AND LEN(ALLTRIM(CL.CLCPF)) != 0 OR ALLTRIM(CL.CLCGC) = '00000000000000', ALLTRIM(CL.CLCPF), ALLTRIM(CL.CLCGC)) AS ped_docCliente, ");
                sql.AppendLine("CL.CLNOME AS ped_xNomeCliente, ");
                sql.AppendLine("(PE.PEOBS1 + PE.PEOBS2 + PE.PEOBS3) AS ped_infAdc, ");
                sql.AppendLine("0 AS ped_indStatus, ");
                sql.AppendLine("PE.PEDATPED AS sys_dInsert, ");
                sql.AppendLine("PE.PEDATFAT AS sys_dUpdate, ");
                sql.AppendLine("PE.PEVALORAC AS ped_vProd, ");
                sql.AppendLine("1 AS ped_qCom, ");
                sql.AppendLine("1 AS ped_qtdItens ");
                sql.AppendLine("FROM FAPEDIDO AS PE ");
                sql.AppendLine("INNER JOIN CCCLIENT AS CL ");
                sql.AppendLine("ON CAST(PE.PECLIENT AS NUMERIC) = CAST(CL.CLCODIGO AS NUMERIC) ");
                sql.AppendLine("WHERE PE.PEDATPED >= DATE(2020,5,1) AND CAST(PE.PESTATUS AS NUMERIC) IN (2,3) AND PE.PEINDPDV = 0 AND CAST(PE.PENUMERO AS NUMERIC) = " + xPedido.ToString() + " ");

                DataTable dtConsulta = da.OleDataTable(sql.ToString());

                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    return null;
                }

                // Here "not found" is null rather than an empty table, and RetNumero 0 marks it as
                // no error.
                if (dtConsulta.Rows.Count == 0)
                {
                    RetNumero = 0;
                    RetTexto = "Nenhum Pedido encontrado com esse Numero";
                    return null;
                }

                dtConsulta.TableName = "PedidosDados";
                dtConsulta.Columns["ped_idPedido"].ColumnName = "ped_idPedido";
                dtConsulta.Columns["ped_nroComanda"].ColumnName = "ped_nroComanda";
                dtConsulta.Columns["ped_nroMesa"].ColumnName = "ped_nroMesa";
                dtConsulta.Columns["ped_nroClientes"].ColumnName = "ped_nroClientes";
                dtConsulta.Columns["ped_codVendedor"].ColumnName = "ped_codVendedor";
                dtConsulta.Columns["ped_docCliente"].ColumnName = "ped_docCliente";
                dtConsulta.Columns["ped_xNomeCliente"].ColumnName = "ped_xNomeCliente";
                dtConsulta.Columns["ped_infAdc"].ColumnName = "ped_infAdc";
                dtConsulta.Columns["ped_indStatus"].ColumnName = "ped_indStatus";
                dtConsulta.Columns["ped_vProd"].ColumnName = "ped_vProd";
                dtConsulta.Columns["ped_qCom"].ColumnName = "ped_qCom";
                dtConsulta.Columns["ped_qtdItens"].ColumnName = "ped_qtdItens";
                dtConsulta.Columns["sys_dInsert"].ColumnName = "sys_dInsert";
                dtConsulta.Columns["sys_dUpdate"].ColumnName = "sys_dUpdate";

                DataView dvPesquisar = dtConsulta.DefaultView;
                dvPesquisar.Sort = "ped_idPedido DESC";
                dtConsulta = dvPesquisar.ToTable();

                return dtConsulta;
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pedidos : " + er.Message;
                return null;
            }
        }
        /// <summary>
        /// Fetches one open order from DADOSVEN by number, with no date cutoff. Its item totals are
        /// filtered by the same number, so they describe this order's positive ITENSVEN lines.
        /// </summary>
        private DataTable Registro_RetornarPedido_NroPedido_Transacional(int xPedido)
        {
            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - tbLocalizarPedidos";
                    return null;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT ");
                sql.AppendLine("CAST(PE.PENUMERO AS NUMERIC) AS ped_idPedido, ");
                sql.AppendLine("\"\" AS ped_nroComanda, ");
                sql.AppendLine("0 AS ped_nroMesa, ");
                sql.AppendLine("1 AS ped_nroClientes, ");
                sql.AppendLine("2 AS ped_codVendedor, ");
                sql.AppendLine("IIF(LEN(ALLTRIM(CL.CLCPF)) = 11 AND LEN(ALLTRIM(CL.CLCPF)) != 0 OR ALLTRIM(CL.CLCGC) = '00000000000000', ALLTRIM(CL.CLCPF), ALLTRIM(CL.CLCGC)) AS ped_docCliente, ");
                sql.AppendLine("CL.CLNOME AS ped_xNomeCliente, ");
                sql.AppendLine("(PE.PEOBS1 + PE.PEOBS2 + PE.PEOBS3) AS ped_infAdc, ");
                sql.AppendLine("0 AS ped_indStatus, ");
                sql.AppendLine("PE.PEDATPED AS sys_dInsert, ");
                sql.AppendLine("PE.PEDATFAT AS sys_dUpdate, ");
                sql.AppendLine("PE.PEVALORAC AS ped_vProd, ");
                sql.AppendLine(string.Format(@"(SELECT SUM(ITQTDPED) AS qtd FROM ITENSVEN WHERE CAST(ITPEDIDO AS NUMERIC) = {0} AND ITQTDPED > 0) AS ped_qCom, ", xPedido));
                sql.AppendLine(string.Format(@"(SELECT COUNT(ITPEDIDO) AS ped FROM ITENSVEN WHERE CAST(ITPEDIDO AS NUMERIC) = {0} AND ITQTDPED > 0) AS ped_qtdItens ", xPedido));
                sql.AppendLine("FROM DADOSVEN AS PE ");
                sql.AppendLine("INNER JOIN CCCLIENT AS CL ");
                sql.AppendLine("ON CAST(PE.PECLIENT AS NUMERIC) = CAST(CL.CLCODIGO AS NUMERIC) ");
                sql.AppendLine(string.Format("WHERE CAST(PE.PESTATUS AS NUMERIC) IN (2,3) AND PE.PEINDPDV = 0 AND CAST(PE.PENUMERO AS NUMERIC) = {0} ", xPedido));

                DataTable dtConsulta = da.OleDataTable(sql.ToString());
                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    return null;
                }

                if (dtConsulta.Rows.Count == 0)
                {
                    RetNumero = 0;
                    RetTexto = "Nenhum Pedido encontrado com esse Numero";
                    return null;
                }

                dtConsulta.TableName = "PedidosDados";
                dtConsulta.Columns["ped_idPedido"].ColumnName = "ped_idPedido";
                dtConsulta.Columns["ped_nroComanda"].ColumnName = "ped_nroComanda";
                dtConsulta.Columns["ped_nroMesa"].ColumnName = "ped_nroMesa";
                dtConsulta.Columns["ped_nroClientes"].ColumnName = "ped_nroClientes";
                dtConsulta.Columns["ped_codVendedor"].ColumnName = "ped_codVendedor";
                dtConsulta.Columns["ped_docCliente"].ColumnName = "ped_docCliente";
                dtConsulta.Columns["ped_xNomeCliente"].ColumnName = "ped_xNomeCliente";
                dtConsulta.Columns["ped_infAdc"].ColumnName = "ped_infAdc";
                dtConsulta.Columns["ped_indStatus"].ColumnName = "ped_indStatus";
                dtConsulta.Columns["ped_vProd"].ColumnName = "ped_vProd";
                dtConsulta.Columns["ped_qCom"].ColumnName = "ped_qCom";
                dtConsulta.Columns["ped_qtdItens"].ColumnName = "ped_qtdItens";
                dtConsulta.Columns["sys_dInsert"].ColumnName = "sys_dInsert";
                dtConsulta.Columns["sys_dUpdate"].ColumnName = "sys_dUpdate";

                DataView dvPesquisar = dtConsulta.DefaultView;
                dvPesquisar.Sort = "ped_idPedido DESC";
                dtConsulta = dvPesquisar.ToTable();

                return dtConsulta;
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pedidos : " + er.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns the order's FAITEPED lines with ITSTATUS 3 and a quantity above zero, so the
        /// negative discount lines are left out. Unlike tbLocalizarPedidoItens, the vendor comes
        /// from ITREPRES and the description includes ITGRADE.
        /// </summary>
        public DataTable tbLocalizarPedidoItensSemNegativo(int xPedido)
        {
            RetNumero = 0;
            RetTexto = "Enviado com sucesso";

            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - tbLocalizarPedidoItens";
                    return null;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT ");
                sql.AppendLine("0 AS ped_idItem,");
                sql.AppendLine("CAST(IT.ITPEDIDO AS NUMERIC) AS ped_idPedido, ");
                sql.AppendLine("0 AS ped_indGrupo, ");
                sql.AppendLine("ALLTRIM(IT.ITCODBAR) AS ped_codProduto, ");
                sql.AppendLine("ALLTRIM(IT.ITREPRES) AS ped_codVendedor, ");
                sql.AppendLine("IT.ITUNIDAD AS ped_uCom, ");
                sql.AppendLine("IT.ITVALUNI AS ped_vUnCom, ");
                sql.AppendLine("IT.ITQTDPED AS ped_qCom, ");
                // ITCONDIC N keeps the gross amount, D takes off ITBASALI percent, and any other
                // value adds that percent. For example, 2 × 5.00 with ITBASALI 10 gives 10.00
                // under N, 9.00 under D and 11.00 otherwise.
                sql.AppendLine("IIF(ALLTRIM(IT.ITCONDIC) = 'N', IT.ITQTDPED * IT.ITVALUNI, IIF(ALLTRIM(IT.ITCONDIC) = 'D', ((IT.ITQTDPED * IT.ITVALUNI) - (IT.ITQTDPED * IT.ITVALUNI) * (CAST(IT.ITBASALI / 100 AS NUMERIC(9,3)))), ((IT.ITQTDPED * IT.ITVALUNI) + (IT.ITQTDPED * IT.ITVALUNI) * (CAST(IT.ITBASALI / 100 AS NUMERIC(9,3)))))) AS ped_vProd, ");
                // The trimmed description and the trimmed grade are joined by one space. For
                // example, Shirt and M give "Shirt M", and an empty grade leaves "Shirt " with a
                // trailing space.
                sql.AppendLine("(ALLTRIM(IT.ITDESCRI) + \" \" + ALLTRIM(IT.ITGRADE)) AS ped_descProduto, ");
                sql.AppendLine("\"\" AS ped_descSetor, ");
                sql.AppendLine("0 AS ped_indProc, ");
                sql.AppendLine("0 AS ped_indEnvio, ");
                sql.AppendLine("0 AS ped_indStatus, ");
                sql.AppendLine("\"\" AS ped_descOpcoes ");
                sql.AppendLine("FROM FAITEPED AS IT ");
                sql.AppendLine("WHERE CAST(IT.ITPEDIDO AS NUMERIC) = " + xPedido.ToString() + " AND IT.ITSTATUS = 3 AND IT.ITQTDPED > 0 ");

                DataTable dtConsulta = da.OleDataTable(sql.ToString());

                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    return null;
                }

                // The table is named PedidosItens. An order with no qualifying lines comes back as
                // an empty table with RetNumero 0.
                dtConsulta.TableName = "PedidosItens";
                dtConsulta.Columns["ped_idItem"].ColumnName = "ped_idItem";
                dtConsulta.Columns["ped_idPedido"].ColumnName = "ped_idPedido";
                dtConsulta.Columns["ped_indGrupo"].ColumnName = "ped_indGrupo";
                dtConsulta.Columns["ped_codProduto"].ColumnName = "ped_codProduto";
                dtConsulta.Columns["ped_codVendedor"].ColumnName = "ped_codVendedor";
                dtConsulta.Columns["ped_uCom"].ColumnName = "ped_uCom";
                dtConsulta.Columns["ped_vUnCom"].ColumnName = "ped_vUnCom";
                dtConsulta.Columns["ped_qCom"].ColumnName = "ped_qCom";
                dtConsulta.Columns["ped_vProd"].ColumnName = "ped_vProd";
                dtConsulta.Columns["ped_descProduto"].ColumnName = "ped_descProduto";
                dtConsulta.Columns["ped_descSetor"].ColumnName = "ped_descSetor";
                dtConsulta.Columns["ped_indProc"].ColumnName = "ped_indProc";
                dtConsulta.Columns["ped_indEnvio"].ColumnName = "ped_indEnvio";
                dtConsulta.Columns["ped_indStatus"].ColumnName = "ped_indStatus";
                dtConsulta.Columns["ped_descOpcoes"].ColumnName = "ped_descOpcoes";

                return dtConsulta;
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pedido Itens : " + er.Message;
                return null;
            }
        }
        /// <summary>
        /// This is the same positive-only item query on ITENSVEN. Here ped_descProduto is ITDESCRI
        /// alone, without the grade or trimming.
        /// </summary>
        public DataTable tbLocalizarPedidoItensSemNegativo_Transacional(int xPedido)
        {
            RetNumero = 0;
            RetTexto = "Enviado com sucesso";

            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - tbLocalizarPedidoItens";
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return null;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT ");
                sql.AppendLine("0 AS ped_idItem,");
                sql.AppendLine("CAST(IT.ITPEDIDO AS NUMERIC) AS ped_idPedido, ");
                sql.AppendLine("0 AS ped_indGrupo, ");
                sql.AppendLine("ALLTRIM(IT.ITCODBAR) AS ped_codProduto, ");
                sql.AppendLine("ALLTRIM(IT.ITREPRES) AS ped_codVendedor, ");
                sql.AppendLine("IT.ITUNIDAD AS ped_uCom, ");
                sql.AppendLine("IT.ITVALUNI AS ped_vUnCom, ");
                sql.AppendLine("IT.ITQTDPED AS ped_qCom, ");
                sql.AppendLine("IIF(ALLTRIM(IT.ITCONDIC) = 'N', IT.ITQTDPED * IT.ITVALUNI, IIF(ALLTRIM(IT.ITCONDIC) = 'D', ((IT.ITQTDPED * IT.ITVALUNI) - (IT.ITQTDPED * IT.ITVALUNI) * (CAST(IT.ITBASALI / 100 AS NUMERIC(9,3)))), ((IT.ITQTDPED * IT.ITVALUNI) + (IT.ITQTDPED * IT.ITVALUNI) * (CAST(IT.ITBASALI / 100 AS NUMERIC(9,3)))))) AS ped_vProd, ");
                sql.AppendLine("IT.ITDESCRI AS ped_descProduto, ");
                sql.AppendLine("\"\" AS ped_descSetor, ");
                sql.AppendLine("0 AS ped_indProc, ");
                sql.AppendLine("0 AS ped_indEnvio, ");
                sql.AppendLine("0 AS ped_indStatus, ");
                sql.AppendLine("\"\" AS ped_descOpcoes ");
                sql.AppendLine("FROM ITENSVEN AS IT ");
                sql.AppendLine(string.Format("WHERE CAST(IT.ITPEDIDO AS NUMERIC) = {0} AND IT.ITSTATUS = 3 AND IT.ITQTDPED > 0 ", xPedido));

                DataTable dtConsulta = da.OleDataTable(sql.ToString());

                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return null;
                }

                dtConsulta.TableName = "PedidosItens";
                dtConsulta.Columns["ped_idItem"].ColumnName = "ped_idItem";
                dtConsulta.Columns["ped_idPedido"].ColumnName = "ped_idPedido";
                dtConsulta.Columns["ped_indGrupo"].ColumnName = "ped_indGrupo";
                dtConsulta.Columns["ped_codProduto"].ColumnName = "ped_codProduto";
                dtConsulta.Columns["ped_codVendedor"].ColumnName = "ped_codVendedor";
                dtConsulta.Columns["ped_uCom"].ColumnName = "ped_uCom";
                dtConsulta.Columns["ped_vUnCom"].ColumnName = "ped_vUnCom";
                dtConsulta.Columns["ped_qCom"].ColumnName = "ped_qCom";
                dtConsulta.Columns["ped_vProd"].ColumnName = "ped_vProd";
                dtConsulta.Columns["ped_descProduto"].ColumnName = "ped_descProduto";
                dtConsulta.Columns["ped_descSetor"].ColumnName = "ped_descSetor";
                dtConsulta.Columns["ped_indProc"].ColumnName = "ped_indProc";
                dtConsulta.Columns["ped_indEnvio"].ColumnName = "ped_indEnvio";
                dtConsulta.Columns["ped_indStatus"].ColumnName = "ped_indStatus";
                dtConsulta.Columns["ped_descOpcoes"].ColumnName = "ped_descOpcoes";

                return dtConsulta;
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pedido Itens : " + er.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns every FAITEPED line of the order with ITSTATUS 3, negative ones included. Those
        /// negative lines are what Retornar_ProdutosXML reads as the order discount. Only RetNumero
        /// is reset, so on success RetTexto keeps its earlier value.
        /// </summary>
        public DataTable tbLocalizarPedidoItens(int xPedido)
        {
            RetNumero = 0;

            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - tbLocalizarPedidoItens";
                    return null;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT ");
                sql.AppendLine("0 AS ped_idItem,");
                sql.AppendLine("CAST(IT.ITPEDIDO AS NUMERIC) AS ped_idPedido, ");
                sql.AppendLine("0 AS ped_indGrupo, ");
                sql.AppendLine("ALLTRIM(IT.ITCODBAR) AS ped_codProduto, ");
                // The vendor code is the fixed value 2 here, not ITREPRES.
                sql.AppendLine("2 AS ped_codVendedor, ");
                sql.AppendLine("IT.ITUNIDAD AS ped_uCom, ");
                sql.AppendLine("IT.ITVALUNI AS ped_vUnCom, ");
                sql.AppendLine("IT.ITQTDPED AS ped_qCom, ");
                // The value is the same as in the positive-only query, with only the grouping
                // written differently. For a negative quantity the result is negative, so the
                // discount line sorts ahead of the sold items.
                sql.AppendLine("IIF(ALLTRIM(IT.ITCONDIC) = 'N', IT.ITQTDPED * IT.ITVALUNI, IIF(ALLTRIM(IT.ITCONDIC) = 'D', ((IT.ITQTDPED * IT.ITVALUNI) - ((IT.ITQTDPED * IT.ITVALUNI) * (CAST(IT.ITBASALI / 100 AS NUMERIC(9,3))))), ((IT.ITQTDPED * IT.ITVALUNI) + ((IT.ITQTDPED * IT.ITVALUNI) * (CAST(IT.ITBASALI / 100 AS NUMERIC(9,3))))))) AS ped_vProd, ");
                sql.AppendLine("IT.ITDESCRI AS ped_descProduto, ");
                sql.AppendLine("\"\" AS ped_descSetor, ");
                sql.AppendLine("0 AS ped_indProc, ");
                sql.AppendLine("0 AS ped_indEnvio, ");
                sql.AppendLine("0 AS ped_indStatus, ");
                sql.AppendLine("\"\" AS ped_descOpcoes ");
                sql.AppendLine("FROM FAITEPED AS IT ");
                // There is no quantity filter. Lines already moved to status 5 or 6 by
                // Registro_UpdateStatusItemPedido are not returned.
                sql.AppendLine("WHERE CAST(IT.ITPEDIDO AS NUMERIC) = " + xPedido.ToString() + " AND IT.ITSTATUS = 3 ");

                DataTable dtConsulta = da.OleDataTable(sql.ToString());

                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    return null;
                }

                dtConsulta.TableName = "PedidosItens";
                dtConsulta.Columns["ped_idItem"].ColumnName = "ped_idItem";
                dtConsulta.Columns["ped_idPedido"].ColumnName = "ped_idPedido";
                dtConsulta.Columns["ped_indGrupo"].ColumnName = "ped_indGrupo";
                dtConsulta.Columns["ped_codProduto"].ColumnName = "ped_codProduto";
                dtConsulta.Columns["ped_codVendedor"].ColumnName = "ped_codVendedor";
                dtConsulta.Columns["ped_uCom"].ColumnName = "ped_uCom";
                dtConsulta.Columns["ped_vUnCom"].ColumnName = "ped_vUnCom";
                dtConsulta.Columns["ped_qCom"].ColumnName = "ped_qCom";
                dtConsulta.Columns["ped_vProd"].ColumnName = "ped_vProd";
                dtConsulta.Columns["ped_descProduto"].ColumnName = "ped_descProduto";
                dtConsulta.Columns["ped_descSetor"].ColumnName = "ped_descSetor";
                dtConsulta.Columns["ped_indProc"].ColumnName = "ped_indProc";
                dtConsulta.Columns["ped_indEnvio"].ColumnName = "ped_indEnvio";
                dtConsulta.Columns["ped_indStatus"].ColumnName = "ped_indStatus";
                dtConsulta.Columns["ped_descOpcoes"].ColumnName = "ped_descOpcoes";

                return dtConsulta;
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pedido Itens : " + er.Message;
                return null;
            }
        }
        /// <summary>
        /// This is the ITENSVEN version of tbLocalizarPedidoItens, used by Retornar_ProdutosXML
        /// when PuxarPedido is not 0. It keeps the same columns and the same ITSTATUS 3 filter, and
        /// it also writes a connection or query failure to the TerminalServer day log.
        /// </summary>
        public DataTable tbLocalizarPedidoItens_Transacional(int xPedido)
        {
            RetNumero = 0;           

            try
            {
                ConexaoOle da = new ConexaoOle();
                da.StringConexao = clDatabase.StringConexao;
                da.AbreConexaoOledb();
                if (da.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - tbLocalizarPedidoItens";
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return null;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT ");
                sql.AppendLine("0 AS ped_idItem,");
                sql.AppendLine("CAST(IT.ITPEDIDO AS NUMERIC) AS ped_idPedido, ");
                sql.AppendLine("0 AS ped_indGrupo, ");
                sql.AppendLine("ALLTRIM(IT.ITCODBAR) AS ped_codProduto, ");
                sql.AppendLine("2 AS ped_codVendedor, ");
                sql.AppendLine("IT.ITUNIDAD AS ped_uCom, ");
                sql.AppendLine("IT.ITVALUNI AS ped_vUnCom, ");
                sql.AppendLine("IT.ITQTDPED AS ped_qCom, ");
                sql.AppendLine("IIF(ALLTRIM(IT.ITCONDIC) = 'N', IT.ITQTDPED * IT.ITVALUNI, IIF(ALLTRIM(IT.ITCONDIC) = 'D', ((IT.ITQTDPED * IT.ITVALUNI) - ((IT.ITQTDPED * IT.ITVALUNI) * (CAST(IT.ITBASALI / 100 AS NUMERIC(9,3))))), ((IT.ITQTDPED * IT.ITVALUNI) + ((IT.ITQTDPED * IT.ITVALUNI) * (CAST(IT.ITBASALI / 100 AS NUMERIC(9,3))))))) AS ped_vProd, ");
                sql.AppendLine("IT.ITDESCRI AS ped_descProduto, ");
                sql.AppendLine("\"\" AS ped_descSetor, ");
                sql.AppendLine("0 AS ped_indProc, ");
                sql.AppendLine("0 AS ped_indEnvio, ");
                sql.AppendLine("0 AS ped_indStatus, ");
                sql.AppendLine("\"\" AS ped_descOpcoes ");
                sql.AppendLine("FROM ITENSVEN AS IT ");
                sql.AppendLine("WHERE CAST(IT.ITPEDIDO AS NUMERIC) = " + xPedido.ToString() + " AND IT.ITSTATUS = 3 ");

                DataTable dtConsulta = da.OleDataTable(sql.ToString());

                if (dtConsulta == null)
                {
                    RetNumero = 1;
                    RetTexto = da.RetTexto;
                    Zenlenex_Framework.Util.Log.SalvarLogDia("TerminalServer", RetTexto);
                    return null;
                }

                dtConsulta.TableName = "PedidosItens";
                dtConsulta.Columns["ped_idItem"].ColumnName = "ped_idItem";
                dtConsulta.Columns["ped_idPedido"].ColumnName = "ped_idPedido";
                dtConsulta.Columns["ped_indGrupo"].ColumnName = "ped_indGrupo";
                dtConsulta.Columns["ped_codProduto"].ColumnName = "ped_codProduto";
                dtConsulta.Columns["ped_codVendedor"].ColumnName = "ped_codVendedor";
                dtConsulta.Columns["ped_uCom"].ColumnName = "ped_uCom";
                dtConsulta.Columns["ped_vUnCom"].ColumnName = "ped_vUnCom";
                dtConsulta.Columns["ped_qCom"].ColumnName = "ped_qCom";
                dtConsulta.Columns["ped_vProd"].ColumnName = "ped_vProd";
                dtConsulta.Columns["ped_descProduto"].ColumnName = "ped_descProduto";
                dtConsulta.Columns["ped_descSetor"].ColumnName = "ped_descSetor";
                dtConsulta.Columns["ped_indProc"].ColumnName = "ped_indProc";
                dtConsulta.Columns["ped_indEnvio"].ColumnName = "ped_indEnvio";
                dtConsulta.Columns["ped_indStatus"].ColumnName = "ped_indStatus";
                dtConsulta.Columns["ped_descOpcoes"].ColumnName = "ped_descOpcoes";

                return dtConsulta;
            }
            catch (Exception er)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pedido Itens : " + er.Message;
                return null;
            }
        }
    }
}
