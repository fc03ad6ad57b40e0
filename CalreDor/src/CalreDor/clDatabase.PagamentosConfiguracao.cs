/*
 * Reads payment methods, plans and options from the FORPAG table of a store folder, or from
 * CONDVEND and PRAZOS for the App variants, and turns them into DataTables with fixed pag_ column
 * names. Each query opens its own OLE DB connection from StringConexao. The file also saves, loads
 * and copies the config.xml settings file, patches TerminalServer.xml and reads COTEFTRAN. Every
 * public method reports through the shared RetNumero and RetTexto fields, with 0 for success and 1
 * for failure, and the query methods return null when they fail. Registro_VerificaXml fills the
 * properties that others read, such as UrlTerminal for Registro_AlteraXmlTerminalServer, so it has
 * to run before them.
 */
using System;
using System.Configuration.Install;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Resources;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json;
using Zenlenex_Framework;
using Zenlenex_Framework.Util;
using Zenlenex_Framework.Util.API;

namespace CalreDor
{
    public partial class clDatabase : clPropriedades
    {

        #region Pagamentos


        /// <summary>
        /// Returns one row per FORPAG record of the store xIdEmpresa, with its code, description,
        /// the CSAT value as pag_tpMod and a derived transaction type. The same code also keys the
        /// rows of tbPagPlanos and tbPagOpcoes.
        /// </summary>
        public DataTable tbPagDados(int xIdEmpresa)
        {
            // Cleared first so that a caller checking RetNumero after a null result sees only this
            // call's outcome; the catch block sets it back to 1.
            RetNumero = 0;
            try
            {
                ConexaoOle db = new ConexaoOle();
                db.StringConexao = StringConexao;
                db.AbreConexaoOledb();
                // The connection helper signals failure through its own RetNumero instead of
                // throwing, so it is turned into an exception here to reach the shared catch,
                // which logs it and returns null.
                if (db.RetNumero == 1) { throw new Exception("Não abriu conexão com o servidor - Pagamento Dados"); }
                StringBuilder xSql = new StringBuilder();

                xSql.AppendLine("SELECT ");
                xSql.AppendLine("CAST(CODIGO AS NUMERIC) AS pag_idPag, ");
                xSql.AppendLine("DESCRICAO AS pag_descPag,");
                xSql.AppendLine("CAST(CSAT AS NUMERIC) AS pag_tpMod, ");
                // Nested IIF chain: PEDCLI 'S' wins and gives 2 whatever TEF holds; otherwise TEF
                // maps S to 1, M to 3, P to 4, V to 5, B to 6, C to 7, G to 8, Y to 9 and X to 10,
                // and anything else gives 0. For example, PEDCLI 'N' with TEF 'M' gives 3.
                xSql.AppendLine("CAST(IIF(ALLTRIM(PEDCLI) = 'S', 2, (IIF(ALLTRIM(TEF) = 'S', 1, (IIF(ALLTRIM(TEF) = 'P', 4, (IIF(ALLTRIM(TEF) = 'M', 3, (IIF(ALLTRIM(TEF) = 'V', 5, (IIF(ALLTRIM(TEF) = 'B', 6, (IIF(ALLTRIM(TEF) = 'C', 7, (IIF(ALLTRIM(TEF) = 'G', 8, (IIF(ALLTRIM(TEF) = 'Y', 9, (IIF(ALLTRIM(TEF) = 'X', 10, 0))))))))))))))))))) AS NUMERIC) AS pag_tpTransacao ");
                // The store id is padded to three digits after the literal LOJA0, so 7 reads
                // \LOJA0007\FORPAG and 1234 reads \LOJA01234\FORPAG.
                xSql.AppendLine("FROM \\LOJA0" + xIdEmpresa.ToString("000") + "\\FORPAG");

                DataTable rs = db.OleDataTable(xSql.ToString());

                if (rs == null) { throw new Exception(db.RetTexto); }

                // Only text columns are trimmed. A DBNull text field stays null.
                DataColumn[] stringColumns = rs.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();

                // Fixed-width text fields come back padded with trailing spaces, so every string
                // cell is right-trimmed in place before the table is returned.
                foreach (DataRow row in rs.Rows)
                {
                    foreach (DataColumn col in stringColumns)
                    {
                        row.SetField(col, row.Field<string>(col)?.TrimEnd());
                    }
                }

                // DataColumnCollection falls back to a case-insensitive match, so the lowercase
                // key finds the column whatever case the provider used. Assigning ColumnName then
                // fixes the exact casing that callers index by.
                rs.Columns["pag_idpag"].ColumnName = "pag_idPag";
                rs.Columns["pag_descpag"].ColumnName = "pag_descPag";
                rs.Columns["pag_tpmod"].ColumnName = "pag_tpMod";
                rs.Columns["pag_tptransacao"].ColumnName = "pag_tpTransacao";

                return rs;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pagamento Dados : " + e.Message;
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }

        /// <summary>
        /// Returns one plan row per FORPAG record, keyed by the same CODIGO as tbPagDados. Only the
        /// percent discount or surcharge, the minimum installment value and the maximum number of
        /// installments come from the table; every other pag_ field is a constant 0.
        /// </summary>
        public DataTable tbPagPlanos(int xIdEmpresa)
        {
            RetNumero = 0;
            try
            {
                ConexaoOle db = new ConexaoOle();
                db.StringConexao = StringConexao;
                db.AbreConexaoOledb();
                if (db.RetNumero == 1) { throw new Exception("Não abriu conexão com o servidor - Pagamento Dados"); }
                StringBuilder xSql = new StringBuilder();

                xSql.AppendLine("SELECT ");
                xSql.AppendLine("CAST(CODIGO AS NUMERIC) AS pag_idPlano, ");
                xSql.AppendLine("DESCRICAO AS pag_descPlano, ");
                xSql.AppendLine("0 AS pag_prodVdesc, ");
                // The DA flag decides where DAVALOR goes. With 'D' it becomes the percent
                // discount, with 'A' it becomes the percent surcharge in the next column, and the
                // column that does not match gets 0.
                xSql.AppendLine("IIF(ALLTRIM(DA) = 'D', DAVALOR, 0) AS pag_prodPdesc, ");
                xSql.AppendLine("0 AS pag_prodVacresc, ");
                xSql.AppendLine("IIF(ALLTRIM(DA) = 'A', DAVALOR, 0) AS pag_prodPacresc, ");
                xSql.AppendLine("0 AS pag_parcTpJuros, ");
                xSql.AppendLine("0 AS pag_parcPjuros, ");
                xSql.AppendLine("0 AS pag_parcPrimPerc, ");
                xSql.AppendLine("0 AS pag_parcPrimDia, ");
                xSql.AppendLine("0 AS pag_parcTpVenc, ");
                xSql.AppendLine("0 AS pag_parcContVenc, ");
                xSql.AppendLine("0 AS pag_parcDia, ");
                xSql.AppendLine("VALMIN AS pag_parcVmin, ");
                // A stored PARMAX of 0 is reported as 1, so each plan allows at least one
                // installment.
                xSql.AppendLine("IIF(PARMAX = 0, 1, PARMAX) AS pag_parcMax ");
                xSql.AppendLine("FROM \\LOJA0" + xIdEmpresa.ToString("000") + "\\FORPAG");

                DataTable rs = db.OleDataTable(xSql.ToString());

                if (rs == null) { throw new Exception(db.RetTexto); }

                DataColumn[] stringColumns = rs.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();

                foreach (DataRow row in rs.Rows)
                {
                    foreach (DataColumn col in stringColumns)
                    {
                        row.SetField(col, row.Field<string>(col)?.TrimEnd());
                    }
                }

                // Restores the camel-case names through the case-insensitive lookup described in
                // tbPagDados. Every alias in the SELECT needs a matching line here, or an indexer
                // returns null and the assignment throws into the catch.
                rs.Columns["pag_idplano"].ColumnName = "pag_idPlano";
                rs.Columns["pag_descplano"].ColumnName = "pag_descPlano";
                rs.Columns["pag_prodvdesc"].ColumnName = "pag_prodVdesc";
                rs.Columns["pag_prodpdesc"].ColumnName = "pag_prodPdesc";
                rs.Columns["pag_prodvacresc"].ColumnName = "pag_prodVacresc";
                rs.Columns["pag_prodpacresc"].ColumnName = "pag_prodPacresc";
                rs.Columns["pag_parctpjuros"].ColumnName = "pag_parcTpJuros";
                rs.Columns["pag_parcpjuros"].ColumnName = "pag_parcPjuros";
                rs.Columns["pag_parcprimperc"].ColumnName = "pag_parcPrimPerc";
                rs.Columns["pag_parcprimdia"].ColumnName = "pag_parcPrimDia";
                rs.Columns["pag_parctpvenc"].ColumnName = "pag_parcTpVenc";
                rs.Columns["pag_parccontvenc"].ColumnName = "pag_parcContVenc";
                rs.Columns["pag_parcdia"].ColumnName = "pag_parcDia";
                rs.Columns["pag_parcvmin"].ColumnName = "pag_parcVmin";
                rs.Columns["pag_parcmax"].ColumnName = "pag_parcMax";

                return rs;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pagamento Dados : " + e.Message;
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }

        /// <summary>
        /// Returns the rows that join payment, plan and option for each FORPAG record. Three extra
        /// text columns are added only when the table has a DOCADM column.
        /// </summary>
        public DataTable tbPagOpcoes(int xIdEmpresa)
        {
            RetNumero = 0;
            try
            {
                string tabela = "\\LOJA0" + xIdEmpresa.ToString("000") + "\\FORPAG";
                // The check runs a separate full SELECT on the same table. Only DOCADM is tested,
                // and CNPJPAG and UFPAG are then assumed to exist with it; if they are absent, the
                // main query fails and the method returns null.
                bool xVelocitech = VerificarColunaExiste("DOCADM", tabela);


                ConexaoOle db = new ConexaoOle();
                db.StringConexao = StringConexao;
                db.AbreConexaoOledb();
                if (db.RetNumero == 1) { throw new Exception("Não abriu conexão com o servidor - Pagamento Opções"); }
                StringBuilder xSql = new StringBuilder();

                xSql.AppendLine("SELECT ");
                xSql.AppendLine("CAST(CODIGO AS NUMERIC) AS pag_idOpcao, ");
                // CODIGO fills the option, payment and plan ids alike, so option N points to
                // payment N and plan N from the two methods above. The registration and product
                // ids are the constant 1.
                xSql.AppendLine("CAST(CODIGO AS NUMERIC) AS pag_idPag, ");
                xSql.AppendLine("CAST(CODIGO AS NUMERIC) AS pag_idPlano, ");
                xSql.AppendLine("1 AS pag_idCadastroPag, ");
                xSql.AppendLine("1 AS pag_idProdutoPag ");

                if (xVelocitech)
                {
                    // The leading commas continue the column list that ends without one after
                    // pag_idProdutoPag.
                    xSql.AppendLine(", RTRIM(DOCADM) AS pag_docAdministradora ");
                    xSql.AppendLine(", RTRIM(CNPJPAG) AS pag_cnpjPag ");
                    xSql.AppendLine(", RTRIM(UFPAG) AS pag_ufPag ");
                }

                xSql.AppendLine("FROM \\LOJA0" + xIdEmpresa.ToString("000") + "\\FORPAG");

                DataTable rs = db.OleDataTable(xSql.ToString());

                if (rs == null) { throw new Exception(db.RetTexto); }

                DataColumn[] stringColumns = rs.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();

                foreach (DataRow row in rs.Rows)
                {
                    foreach (DataColumn col in stringColumns)
                    {
                        row.SetField(col, row.Field<string>(col)?.TrimEnd());
                    }
                }

                rs.Columns["pag_idopcao"].ColumnName = "pag_idOpcao";
                rs.Columns["pag_idpag"].ColumnName = "pag_idPag";
                rs.Columns["pag_idplano"].ColumnName = "pag_idPlano";
                rs.Columns["pag_idcadastropag"].ColumnName = "pag_idCadastroPag";
                rs.Columns["pag_idprodutopag"].ColumnName = "pag_idProdutoPag";

                if (xVelocitech == true)
                {
                    // These assignments keep the same names and only pin the exact casing, as with
                    // the renames above.
                    rs.Columns["pag_docAdministradora"].ColumnName = "pag_docAdministradora";
                    rs.Columns["pag_cnpjPag"].ColumnName = "pag_cnpjPag";
                    rs.Columns["pag_ufPag"].ColumnName = "pag_ufPag";
                }
                return rs;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pagamento Opções : " + e.Message;
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }

        /// <summary>
        /// Reports whether nomeColuna appears in the schema of caminhoTabela by reading the whole
        /// table and checking its column names. Any failure, including a connection that does not
        /// open or a null result, yields false rather than an error.
        /// </summary>
        public bool VerificarColunaExiste(string nomeColuna, string caminhoTabela)
        {
            try
            {
                ConexaoOle db = new ConexaoOle();
                db.StringConexao = StringConexao;
                db.AbreConexaoOledb();
                if (db.RetNumero == 1) { throw new Exception("Não abriu conexão com o servidor"); }

                StringBuilder xSql = new StringBuilder();
                // The table path is concatenated into the SQL as given, so it must already be a
                // valid table reference such as the FORPAG path built in tbPagOpcoes.
                xSql.AppendLine("SELECT * FROM " + caminhoTabela);
                DataTable dtTabela = db.OleDataTable(xSql.ToString());
                if (dtTabela != null && dtTabela.Columns.Contains(nomeColuna))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// App counterpart of tbPagDados. It reads payment conditions from CONDVEND with the same
        /// four column names, a fixed pag_tpMod of 99 and a pag_tpTransacao of 0.
        /// </summary>
        public DataTable tbPagDadosApp()
        {
            RetNumero = 0;
            try
            {
                ConexaoOle db = new ConexaoOle();
                db.StringConexao = StringConexao;
                db.AbreConexaoOledb();
                if (db.RetNumero == 1) { throw new Exception("Não abriu conexão com o servidor - tbPagPlanosApp"); }
                StringBuilder xSql = new StringBuilder();

                // DISTINCT collapses CONDVEND rows that give the same code and description into
                // one payment.
                xSql.AppendLine("SELECT DISTINCT");
                // The code is trimmed before the numeric cast, because padded text would not
                // convert.
                xSql.AppendLine("CAST(ALLTRIM(CVCODIGO) AS NUMERIC) AS pag_idPag, ");
                xSql.AppendLine("RTRIM(CVDESCRI) AS pag_descPag,");
                xSql.AppendLine("99 AS pag_tpMod,");
                xSql.AppendLine("0 AS pag_tpTransacao ");
                xSql.AppendLine("FROM CONDVEND ");
                xSql.AppendLine("ORDER BY pag_idPag ASC");

                DataTable rs = db.OleDataTable(xSql.ToString());

                if (rs == null) { throw new Exception(db.RetTexto); }

                DataColumn[] stringColumns = rs.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();

                foreach (DataRow row in rs.Rows)
                {
                    foreach (DataColumn col in stringColumns)
                    {
                        row.SetField(col, row.Field<string>(col)?.TrimEnd());
                    }
                }

                rs.Columns["pag_idpag"].ColumnName = "pag_idPag";
                rs.Columns["pag_descpag"].ColumnName = "pag_descPag";
                rs.Columns["pag_tpmod"].ColumnName = "pag_tpMod";
                rs.Columns["pag_tptransacao"].ColumnName = "pag_tpTransacao";

                return rs;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pagamento Dados : " + e.Message;
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }

        /// <summary>
        /// App counterpart of tbPagPlanos. Each CONDVEND code becomes a plan whose pag_parcMax is
        /// the number of PRAZOS rows joined to it; all the other amount fields are 0.
        /// </summary>
        public DataTable tbPagPlanosApp()
        {
            RetNumero = 0;
            try
            {
                ConexaoOle db = new ConexaoOle();
                db.StringConexao = StringConexao;
                db.AbreConexaoOledb();
                if (db.RetNumero == 1) { throw new Exception("Não abriu conexão com o servidor - tbPagPlanosApp"); }
                StringBuilder xSql = new StringBuilder();

                xSql.AppendLine("SELECT ");
                xSql.AppendLine("CAST(ALLTRIM(CO.CVCODIGO) AS NUMERIC) AS pag_idPlano, ");
                // Every plan gets the same constant description text, which is also a GROUP BY
                // key, so grouping depends only on the code.
                xSql.AppendLine("\"=)\" AS pag_descPlano, ");
                xSql.AppendLine("0 AS pag_prodVdesc, ");
                xSql.AppendLine("0 AS pag_prodPdesc, ");
                xSql.AppendLine("0 AS pag_prodVacresc, ");
                xSql.AppendLine("0 AS pag_prodPacresc, ");
                xSql.AppendLine("0 AS pag_parcTpJuros, ");
                xSql.AppendLine("0 AS pag_parcPjuros, ");
                xSql.AppendLine("0 AS pag_parcPrimPerc, ");
                xSql.AppendLine("0 AS pag_parcPrimDia, ");
                xSql.AppendLine("0 AS pag_parcTpVenc, ");
                xSql.AppendLine("0 AS pag_parcContVenc, ");
                xSql.AppendLine("0 AS pag_parcDia, ");
                xSql.AppendLine("0 AS pag_parcVmin, ");
                // Counts the matched PRAZOS rows per group. For example, a code whose CVPRAZO
                // matches three PRAZOS rows gets pag_parcMax 3.
                xSql.AppendLine("COUNT(PR.PZCODIGO) AS pag_parcMax ");
                xSql.AppendLine("FROM CONDVEND AS CO ");
                // Inner join, so a CONDVEND row whose CVPRAZO has no matching PRAZOS row produces
                // no plan at all.
                xSql.AppendLine("INNER JOIN PRAZOS AS PR ON CO.CVPRAZO = PR.PZCODIGO ");
                xSql.AppendLine("GROUP BY pag_idPlano, pag_descPlano ");

                DataTable rs = db.OleDataTable(xSql.ToString());

                if (rs == null) { throw new Exception(db.RetTexto); }

                DataColumn[] stringColumns = rs.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();

                foreach (DataRow row in rs.Rows)
                {
                    foreach (DataColumn col in stringColumns)
                    {
                        row.SetField(col, row.Field<string>(col)?.TrimEnd());
                    }
                }

                rs.Columns["pag_idplano"].ColumnName = "pag_idPlano";
                rs.Columns["pag_descplano"].ColumnName = "pag_descPlano";
                rs.Columns["pag_prodvdesc"].ColumnName = "pag_prodVdesc";
                rs.Columns["pag_prodpdesc"].ColumnName = "pag_prodPdesc";
                rs.Columns["pag_prodvacresc"].ColumnName = "pag_prodVacresc";
                rs.Columns["pag_prodpacresc"].ColumnName = "pag_prodPacresc";
                rs.Columns["pag_parctpjuros"].ColumnName = "pag_parcTpJuros";
                rs.Columns["pag_parcpjuros"].ColumnName = "pag_parcPjuros";
                rs.Columns["pag_parcprimperc"].ColumnName = "pag_parcPrimPerc";
                rs.Columns["pag_parcprimdia"].ColumnName = "pag_parcPrimDia";
                rs.Columns["pag_parctpvenc"].ColumnName = "pag_parcTpVenc";
                rs.Columns["pag_parccontvenc"].ColumnName = "pag_parcContVenc";
                rs.Columns["pag_parcdia"].ColumnName = "pag_parcDia";
                rs.Columns["pag_parcvmin"].ColumnName = "pag_parcVmin";
                rs.Columns["pag_parcmax"].ColumnName = "pag_parcMax";

                return rs;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar tbPagPlanosApp : " + e.Message;
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }

        /// <summary>
        /// App counterpart of tbPagOpcoes, with CONDVEND codes as option, payment and plan ids. It
        /// has no trim pass, since every selected column is a numeric cast or a constant.
        /// </summary>
        public DataTable tbPagOpcoesApp()
        {
            RetNumero = 0;
            try
            {
                ConexaoOle db = new ConexaoOle();
                db.StringConexao = StringConexao;
                db.AbreConexaoOledb();
                if (db.RetNumero == 1) { throw new Exception("Não abriu conexão com o servidor - tbPagOpcoesApp"); }
                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT DISTINCT ");
                xSql.AppendLine("CAST(ALLTRIM(CVCODIGO) AS NUMERIC) AS pag_idOpcao, ");
                xSql.AppendLine("CAST(ALLTRIM(CVCODIGO) AS NUMERIC) AS pag_idPag, ");
                xSql.AppendLine("CAST(ALLTRIM(CVCODIGO) AS NUMERIC) AS pag_idPlano, ");
                xSql.AppendLine("1 AS pag_idCadastroPag, ");
                xSql.AppendLine("1 AS pag_idProdutoPag ");
                xSql.AppendLine("FROM CONDVEND ");
                xSql.AppendLine("ORDER BY pag_idOpcao ASC");

                DataTable rs = db.OleDataTable(xSql.ToString());

                if (rs == null) { throw new Exception(db.RetTexto); }

                rs.Columns["pag_idopcao"].ColumnName = "pag_idOpcao";
                rs.Columns["pag_idpag"].ColumnName = "pag_idPag";
                rs.Columns["pag_idplano"].ColumnName = "pag_idPlano";
                rs.Columns["pag_idcadastropag"].ColumnName = "pag_idCadastroPag";
                rs.Columns["pag_idprodutopag"].ColumnName = "pag_idProdutoPag";

                return rs;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar tbPagOpcoesApp : " + e.Message;
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }

        #endregion

        #region Registro xml

        /// <summary>
        /// Writes the given settings to config.xml in Funcoes.CurrentDirectory, one element per
        /// parameter, with element names that Registro_VerificaXml reads back. On failure RetNumero
        /// becomes 1 and RetTexto holds the exception message.
        /// </summary>
        public void Registro_SalvarXml(string xProsuper, string xUrlSync, string xUrlTerminal, bool xSyncService, bool xSyncPedido, bool xLog, int xVersaoSync, int xVersaoProsuper, int xIdCliente,
            int xPosto, int xTratarPedidos, int xIntegracao, DataTable xCredenciais, bool xElectra, int xPuxarPedido, int xImportacaoVendaAutomatica, int xImportacaoVendaMinutos, bool xConsultaSaldoCliente, bool xImportacaoInfPosto)
        {
            RetNumero = 0;
            // Set to the success message up front and replaced only by the catch block.
            RetTexto = "Arquivo de configuração salvo com sucesso !";

            try
            {
                // Path.Combine with one argument returns it unchanged, so the file name is
                // appended directly to CurrentDirectory. The writer replaces any existing file.
                using (var xmlWriter = new XmlTextWriter(Path.Combine(Funcoes.CurrentDirectory) + "config.xml", null))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("config");
                    xmlWriter.WriteElementString("xProsuper", xProsuper);
                    // Both URLs are stored in lower case. A null URL throws here and leaves the
                    // failure in RetNumero and RetTexto.
                    xmlWriter.WriteElementString("xUrlSync", xUrlSync.ToLower());
                    xmlWriter.WriteElementString("xUrlTerminal", xUrlTerminal.ToLower());
                    xmlWriter.WriteElementString("xSyncService", Converte.CString(xSyncService));
                    xmlWriter.WriteElementString("xSyncPedido", Converte.CString(xSyncPedido));
                    xmlWriter.WriteElementString("xLog", Converte.CString(xLog));
                    xmlWriter.WriteElementString("xVersaoSync", Converte.CString(xVersaoSync));
                    xmlWriter.WriteElementString("xVersaoProsuper", Converte.CString(xVersaoProsuper));
                    xmlWriter.WriteElementString("xIdCliente", Converte.CString(xIdCliente));
                    xmlWriter.WriteElementString("xPosto", Converte.CString(xPosto));
                    xmlWriter.WriteElementString("xTratarPedidos", Converte.CString(xTratarPedidos));
                    xmlWriter.WriteElementString("xIntegracao", Converte.CString(xIntegracao));
                    xmlWriter.WriteElementString("xElectra", Converte.CString(xElectra));
                    xmlWriter.WriteElementString("xPuxarPedido", Converte.CString(xPuxarPedido));
                    xmlWriter.WriteElementString("xImportacaoVendaAutomatica", Converte.CString(xImportacaoVendaAutomatica));
                    xmlWriter.WriteElementString("xImportacaoVendaMinutos", Converte.CString(xImportacaoVendaMinutos));
                    // The elements are not written in the order of the parameters, but the reader
                    // looks each one up by name, so their order does not matter.
                    xmlWriter.WriteElementString("xImportacaoInfPosto", Converte.CString(xImportacaoInfPosto));
                    xmlWriter.WriteElementString("xConsultaSaldoCliente", Converte.CString(xConsultaSaldoCliente));
                    // The xCredenciais block is written only when the table has at least one row.
                    // A null or empty table leaves it out, and the reader then gets a null
                    // Credenciais.
                    if (xCredenciais?.Rows.Count > 0)
                    {
                        xmlWriter.WriteStartElement("xCredenciais");

                        foreach (DataRow row in xCredenciais?.Rows)
                        {
                            xmlWriter.WriteStartElement("xEmpresa");
                            // Credential columns are read by position: index 0 is written as the
                            // document, 1 as the token and 2 as the enabled flag. The table
                            // therefore needs at least three columns in this order.
                            xmlWriter.WriteElementString("xDocumento", Converte.CString(row.ItemArray[0].ToString()));
                            xmlWriter.WriteElementString("xToken", Converte.CString(row.ItemArray[1].ToString()));
                            xmlWriter.WriteElementString("xHabilitado", Converte.CString(row.ItemArray[2].ToString()));
                            xmlWriter.WriteEndElement();
                        }

                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();

                    xmlWriter.Close();
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
        }

        /// <summary>
        /// Loads config.xml from Funcoes.CurrentDirectory into the configuration properties. A
        /// missing file sets RetNumero to 1 with a message and leaves every property unchanged.
        /// </summary>
        public void Registro_VerificaXml()
        {
            RetNumero = 0;
            RetTexto = "Leitura das configurações feita com sucesso";

            try
            {
                string caminho = Path.Combine(Funcoes.CurrentDirectory + "config.xml");

                if (!File.Exists(caminho))
                {
                    RetNumero = 1;
                    RetTexto = "Nenhuma configuração definida no momento!";
                    return;
                }

                var xmlDoc = new XmlDocument();
                xmlDoc.Load(caminho);
                // The document is parsed again as an XElement rooted at config, so each Element
                // call below looks only at the direct children written by Registro_SalvarXml.
                var xmlParent = XElement.Parse(xmlDoc.InnerXml);

                CaminhoServidor = xmlParent.Element("xProsuper")?.Value;
                UrlSync = xmlParent.Element("xUrlSync")?.Value;
                UrlTerminal = xmlParent.Element("xUrlTerminal")?.Value;
                SyncService = Converte.CBool(xmlParent.Element("xSyncService")?.Value);
                SyncPedido = Converte.CBool(xmlParent.Element("xSyncPedido")?.Value);
                VersaoSync = Converte.CInt(xmlParent.Element("xVersaoSync")?.Value);
                VersaoProsuper = Converte.CInt(xmlParent.Element("xVersaoProsuper")?.Value);
                IdCliente = Converte.CInt(xmlParent.Element("xIdCliente")?.Value);
                Posto = Converte.CInt(xmlParent.Element("xPosto")?.Value);
                xLog = Converte.CBool(xmlParent.Element("xLog")?.Value);
                // Saved as an integer but kept as a flag, so any nonzero value turns AppPedidos
                // on.
                AppPedidos = Converte.CInt(xmlParent.Element("xTratarPedidos")?.Value) != 0;
                PuxarPedido = Converte.CInt(xmlParent.Element("xPuxarPedido")?.Value);
                Integracao = Converte.CInt(xmlParent.Element("xIntegracao")?.Value);
                // The credentials stay as the raw XElement with its xEmpresa children, and are
                // null when the file has no xCredenciais block.
                Credenciais = xmlParent.Element("xCredenciais");
                ConverteElectra = Converte.CBool(xmlParent.Element("xElectra")?.Value);
                ImportacaoVendaAutomatica = Converte.CInt(xmlParent.Element("xImportacaoVendaAutomatica")?.Value);
                ImportacaoVendaMinutos = Converte.CInt(xmlParent.Element("xImportacaoVendaMinutos")?.Value);
                ConsultaSaldoCliente = Converte.CBool(xmlParent.Element("xConsultaSaldoCliente")?.Value);
                ImportacaoInfPosto = Converte.CBool(xmlParent.Element("xImportacaoInfPosto")?.Value);
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
        }

        /// <summary>
        /// Rewrites every config element under the sql root of TerminalServer.xml, setting
        /// cfgdominio from Retorna_CnpjEmpresaMatriz and cfgurl from UrlTerminal. That value is
        /// only current after Registro_VerificaXml or an assignment by the caller.
        /// </summary>
        public void Registro_AlteraXmlTerminalServer()
        {
            try
            {
                var xmlFilePath = Path.Combine(Funcoes.CurrentDirectory) + "TerminalServer.xml";
                XDocument doc = XDocument.Load(xmlFilePath);

                // A config element without cfgdominio or cfgurl makes Element return null and the
                // assignment throws. The save below is then skipped, so the file stays as it was.
                foreach (var ele in doc.Elements("sql").Elements("config"))
                {
                    ele.Element("cfgdominio").Value = Retorna_CnpjEmpresaMatriz();
                    ele.Element("cfgurl").Value = UrlTerminal;
                }

                // Errors are discarded without touching RetNumero or RetTexto, so a caller cannot
                // tell whether the file was changed.
                doc.Save(Path.Combine(Funcoes.CurrentDirectory) + "TerminalServer.xml");
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Copies the local config.xml to a fixed network share path, overwriting any copy already
        /// there. RetTexto changes only on failure and keeps whatever message it held on success.
        /// </summary>
        public void Registro_CopiarArquivo()
        {
            RetNumero = 0;

            try
            {
                File.Copy(Path.Combine(Funcoes.CurrentDirectory) + "config.xml", "\\\\harbour\\c\\config.xml", true);
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
        }

        /// <summary>
        /// Returns every row and column of COTEFTRAN untrimmed and with the provider's column
        /// names. Unlike the payment queries, it sets RetNumero and RetTexto directly on failure
        /// and writes nothing to the log.
        /// </summary>
        public DataTable Registro_RetornaTransacoesTef()
        {
            RetNumero = 0;
            try
            {
                ConexaoOle db = new ConexaoOle();
                db.StringConexao = StringConexao;
                db.AbreConexaoOledb();
                if (db.RetNumero == 1) { RetNumero = 1; RetTexto = "Não abriu conexão com o servidor - COTEFTRAN"; return null; }
                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT * FROM COTEFTRAN");

                DataTable rs = db.OleDataTable(xSql.ToString());

                if (rs == null) { RetNumero = 1; RetTexto = db.RetTexto; return null; }

                return rs;
            }
            catch (Exception e) { RetNumero = 1; RetTexto = "Erro ao retornar COTEFTRAN : " + e.Message; return null; }
        }

        #endregion
    }
}
