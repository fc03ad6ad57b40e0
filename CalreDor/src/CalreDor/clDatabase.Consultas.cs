/*
 * Reads and updates sale, payment, customer, register and exchange-voucher records, mostly in
 * Visual FoxPro tables opened through the VFP OLE DB provider and, for two queries, in a SQL
 * Server LocalDB catalog. Most methods reset the shared RetNumero and RetTexto first and report
 * through them: 1 means failure, 0 success, and one lookup uses 2 for not found. Each method
 * builds its own connection and checks that connection's RetNumero after opening it and after each
 * command. On failure a method returns a neutral value instead of throwing. Store folders use the
 * store number with two digits below 100 and three from 100 up, and register folders use "caixa"
 * plus a three-digit number.
 */
using Newtonsoft.Json.Linq;
using Zenlenex_Framework.Util;
using CalreDor.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using static Zenlenex_Framework.Util.Converte;

namespace CalreDor
{
    public partial class clDatabase : clPropriedades
    {
        /// <summary>
        /// Sums VALTOT over every CXFECVEN row of one sale in one store/register folder and returns
        /// the total, or null with RetNumero 1 on any failure. Store 7, register 5 gives the table
        /// path \LOJAS\07\caixa005\CXFECVEN, and store 123 gives \LOJAS\123\...
        /// </summary>
        public decimal? Registro_ObterValorTotalImportado(Guid? xIdVenda, int xIdLoja, int xIdCaixa)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            DataTable xDtVenda;

            // Pauses the calling thread for 50 ms before anything else runs, so each call costs at
            // least that long.
            System.Threading.Thread.Sleep(50);

            try
            {
                ConexaoOle xConn = new ConexaoOle();
                // The data source is the Zenlenex root, so the table is addressed by its path
                // relative to it.
                xConn.StringConexao = $"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\\Zenlenex\\;Exclusive=NO;Collating Sequence=machine;";
                xConn.AbreConexaoOledb();

                if (xConn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = $"Não abriu conexão com o servidor - Consulta Venda Existente";
                    return null;
                }

                var xSql = new StringBuilder();
                xSql.AppendLine("SELECT SUM(VALTOT) AS VALTOTAL ");
                xSql.AppendLine("FROM \\LOJAS\\" + (xIdLoja < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000")) + "\\caixa" + xIdCaixa.ToString("000") + "\\CXFECVEN ");
                // A null Guid? formats as an empty string, so a null id compares IDVENDA against
                // ''. ALLTRIM removes padding from the stored character field before the compare.
                xSql.AppendLine("WHERE ALLTRIM(IDVENDA) = '" + xIdVenda.ToString() + "' ");

                xDtVenda = xConn.OleDataTable(xSql.ToString());
                if (xDtVenda == null)
                {
                    RetNumero = 1;
                    RetTexto = $"Consulta Pagamento Existente : {xConn.RetTexto}";
                    return null;
                }

                // An aggregate SELECT without GROUP BY yields one row, so Rows[0] is read without
                // a count check. The conversion of that cell is left to the ToDecimal extension.
                return xDtVenda.Rows[0]["VALTOTAL"].ToDecimal();
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = $"Consulta Pagamento Existente : {ex.Message}";
                return null;
            }
        }
        
        /// <summary>
        /// Returns the DESCRICAO text of a payment method for a store, or an empty string with
        /// RetNumero 1. An id of 0 is rejected before any connection is opened.
        /// </summary>
        public string Consulta_FORPAG(int xIdLoja, int xIdPag)
        {
            RetNumero = 0;
            RetTexto = "Consulta realizada com sucesso";

            if (xIdPag == 0)
            {
                RetNumero = 1;
                RetTexto = "Identificado do Pagamento igual a 0 (zero)";
                return string.Empty;
            }

            try
            {
                ConexaoOle xCon = new ConexaoOle();
                xCon.StringConexao = StringConexao;
                xCon.AbreConexaoOledb();

                if (xCon.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = xCon.RetTexto;
                    return string.Empty;
                }

                // This path differs from the store folders elsewhere: it is "LOJA0" plus a
                // three-digit number, so store 7 reads \LOJA0007\FORPAG. CAST(CODIGO AS NUMERIC)
                // compares the code as a number, so a code stored as text like "03" matches xIdPag
                // 3.
                var xDt = xCon.OleDataTable($"SELECT DESCRICAO FROM \\LOJA0{xIdLoja.ToString("000")}\\FORPAG WHERE CAST(CODIGO AS NUMERIC) = {xIdPag}");
                if (xCon.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = xCon.RetTexto;
                    return string.Empty;
                }

                // If no row matches, Rows[0] throws. The catch below then turns that into
                // RetNumero 1 with the exception message.
                return xDt.Rows[0]["DESCRICAO"].CString();
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return string.Empty;
            }
        }
        /// <summary>
        /// Reads PAG_DESCPAG from TBPAGDADOS in the LocalDB catalog for the given id. It returns an
        /// empty string with RetNumero 1 on a connection, query or missing-row failure, the last
        /// one through the catch.
        /// </summary>
        public string Consulta_CXABEFEC(Guid? xIdmov)
        {
            RetNumero = 0;
            RetTexto = "Consulta realizada com sucesso";

            try
            {
                Conexao xCon = new Conexao();
                xCon.StringConexao = "Data Source=(localdb)\\MSSQLLOCALDB;Initial Catalog=dbsaurus_pdvfit;Integrated Security=true;";
                // The connection is opened with argument 0. Its result is read only through
                // RetNumero and RetTexto.
                xCon.AbreConexao(0);

                if (xCon.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = xCon.RetTexto;
                    return string.Empty;
                }

                DataTable xDt = xCon.MDataTable("SELECT PAG_DESCPAG FROM TBPAGDADOS WHERE PAG_IDPAG = '" + xIdmov + "'");
                if (xCon.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = xCon.RetTexto;
                    return string.Empty;
                }
                return xDt.Rows[0]["PAG_DESCPAG"].CString();
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return string.Empty;
            }
        }
        /// <summary>
        /// Maps a numeric client id to its CLCODIGO in CCCLIENT. Only RetNumero is reset here, so a
        /// successful call leaves whatever RetTexto held before; use RetNumero to tell the outcome.
        /// </summary>
        public string Consulta_CodigoCliente(int xIdCliente)
        {
            RetNumero = 0;

            try
            {
                ConexaoOle xConn = new ConexaoOle();
                xConn.StringConexao = StringConexao;
                xConn.AbreConexaoOledb();

                if (xConn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = $"Não abriu conexão com o servidor - Consulta_CodigoCliente()";
                    return string.Empty;
                }

                var xSql = new StringBuilder();
                xSql.AppendLine("SELECT CLCODIGO FROM CCCLIENT WHERE CAST(CLID AS NUMERIC) = " + xIdCliente);

                var xDt = xConn.OleDataTable(xSql.ToString());
                if (xDt == null)
                {
                    RetNumero = 1;
                    RetTexto = $"Consulta_CodigoCliente() : { xConn.RetTexto}";
                    return string.Empty;
                }

                // An empty result is reported as an error (RetNumero 1) instead of returning an
                // empty code silently.
                if (xDt.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = $"Consulta_CodigoCliente() - Cliente não existe na base CCCLIENT";
                    return string.Empty;
                }

                return xDt.Rows[0]["CLCODIGO"].CString();
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Consulta_CodigoCliente() : " + ex.Message;
                return string.Empty;
            }
        }
        /// <summary>
        /// Finds a client's CLCODIGO by a tax document number, stripping every non-digit first. For
        /// example, "12.345.678/0001-90" becomes 12345678000190.
        /// </summary>
        public string Consulta_CodigoClienteDocumento(string xDoc)
        {
            RetNumero = 0;

            try
            {
                ConexaoOle xConn = new ConexaoOle();
                xConn.StringConexao = StringConexao;
                xConn.AbreConexaoOledb();

                if (xConn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = $"Não abriu conexão com o servidor - Consulta_CodigoCliente()";
                    return string.Empty;
                }

                var xSql = new StringBuilder();
                xSql.AppendLine("SELECT ");
                xSql.AppendLine("CLCODIGO ");
                xSql.AppendLine("FROM CCCLIENT ");
                xSql.AppendLine("WHERE ");

                // The length is checked on the digits only, after SomenteDigitos. So a
                // 14-digit document selects CLCGC, and any other length is
                // compared against CLCPF.
                if (SomenteDigitos(xDoc).Length == 14)
                {
                    // The cleaned digits are appended unquoted and compared as a number. This
                    // drops leading zeros on both sides.
                    xSql.AppendLine("CAST(CLCGC AS NUMERIC) = " + SomenteDigitos(xDoc));
                }
                else
                {
                    xSql.AppendLine("CAST(CLCPF AS NUMERIC) = " + SomenteDigitos(xDoc));
                }

                var xDt = xConn.OleDataTable(xSql.ToString());
                // A null table and an empty table are both failures. Each message includes the
                // document exactly as it was passed in, before cleaning.
                if (xDt == null)
                {
                    RetNumero = 1;
                    RetTexto = $"Consulta_CodigoClienteDocumento() : { xDoc } > {xConn.RetTexto}";
                    return string.Empty;
                }

                if (xDt.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = $"Consulta_CodigoClienteDocumento() - { xDoc } > Cliente não existe na base CCCLIENT";
                    return string.Empty;
                }

                return xDt.Rows[0]["CLCODIGO"].CString();
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Consulta_CodigoCliente() : " + ex.Message;
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns the CODCON for a GUID in CXABEFEC. If the GUID exists, it returns the highest
        /// CODCON already recorded for it. Otherwise it returns the next free number, one above the
        /// table's current maximum, or 1 if the table is empty. Failures return 0 with RetNumero 1.
        /// </summary>
        public int Consulta_CODCON(Guid? xGuid)
        {
            RetNumero = 0;
            RetTexto = "Consulta realizada com sucesso";

            try
            {
                ConexaoOle xCon = new ConexaoOle();
                // This connection's data source is the Databases folder, so CXABEFEC is named
                // without a path.
                xCon.StringConexao = $@"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\Zenlenex\Databases;Exclusive=NO;Collating Sequence=machine;";
                xCon.AbreConexaoOledb();
                

                if (xCon.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = xCon.RetTexto;
                    return 0;
                }

                // Sorting descending puts the largest CODCON for this GUID in Rows[0].
                var xDt = xCon.OleDataTable("SELECT CODCON FROM CXABEFEC WHERE GUID = '" + xGuid + "' ORDER BY CODCON DESC");
                
                if (xCon.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = xCon.RetTexto;
                    return 0;
                }

                if (xDt.Rows.Count == 0)
                {
                    // The connection is opened again before the second query.
                    xCon.AbreConexaoOledb();
                    if (xCon.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = xCon.RetTexto;
                        return 0;
                    }

                    
                    // Computes max+1 in SQL. For example, a top CODCON of 41 yields 42.
                    DataTable xDt2 = xCon.OleDataTable("SELECT TOP 1 (CODCON + 1) AS CODCON FROM CXABEFEC ORDER BY CODCON DESC");
                    
                    if (xCon.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = xCon.RetTexto;
                        return 0;
                    }

                    // An empty table gives no row, so numbering starts at 1.
                    if (xDt2.Rows.Count == 0) return 1;

                    return xDt2.Rows[0]["CODCON"].CInt();
                }
                return xDt.Rows[0]["CODCON"].CInt();
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return 0;
            }
        }
        /// <summary>
        /// Lists invoice numbers, emission times and status texts from the LocalDB movement tables.
        /// Cupom 0 selects rows inserted in the last seven days, and any other value selects that
        /// invoice number. It returns null with RetNumero 1 both on error and when nothing matches.
        /// </summary>
        public DataTable Consulta_StatusCupons(int xCupom)
        {
            RetNumero = 0;
            RetTexto = "Consulta Cupons realizada com sucesso";

            try
            {
                Conexao xCon = new Conexao();
                xCon.StringConexao = "Data Source=(localdb)\\MSSQLLOCALDB;Initial Catalog=dbsaurus_pdvfit;Integrated Security=true;";
                xCon.AbreConexao(0);


                if (xCon.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = xCon.RetTexto;
                    return null;
                }

                var xSql = new StringBuilder();

                if (xCupom == 0)
                {
                    xSql.AppendLine("SELECT ");
                    xSql.AppendLine("d.mov_nNf, d.mov_dhEmi, s.mov_retTexto ");
                    xSql.AppendLine("FROM tbMovDados AS D LEFT JOIN tbMovStatus AS S ");
                    xSql.AppendLine("ON d.mov_idMov = s.mov_idMov ");
                    // The filter on S.mov_retTexto drops rows with no status, because a NULL text
                    // fails the <> '' test. So only movements with a non-empty status appear.
                    xSql.AppendLine("WHERE S.mov_retTexto <> '' AND d.sys_dInsert BETWEEN DATEADD(DAY, -7, GETDATE()) AND GETDATE() ");
                    xSql.AppendLine("ORDER BY D.mov_nNf ASC, d.sys_idInsert ASC ");
                }
                else
                {
                    xSql.AppendLine("SELECT ");
                    xSql.AppendLine("d.mov_nNf, d.mov_dhEmi, s.mov_retTexto ");
                    xSql.AppendLine("FROM tbMovDados AS D LEFT JOIN tbMovStatus AS S ");
                    xSql.AppendLine("ON d.mov_idMov = s.mov_idMov ");
                    // Both branches share the same column list, join and ordering. Only the WHERE
                    // condition differs, and here the number is appended directly.
                    xSql.AppendLine("WHERE S.mov_retTexto <> '' AND d.mov_nNF = " + xCupom + " ");
                    xSql.AppendLine("ORDER BY D.mov_nNf ASC, d.sys_idInsert ASC ");
                }



                var xDt = xCon.MDataTable(xSql.ToString());
                if (xDt == null)
                {
                    RetNumero = 1;
                    RetTexto = "Erro na instrução SQL Consulta Cupons";
                    return null;
                }

                if (xDt.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Nenhuma venda encontrada no PDV";
                    return null;
                }

                // Renames the result columns to display headers. Callers that bind the table see
                // CUPOM, DATA / HORA and STATUS instead of the database names.
                xDt.Columns["mov_nNf"].ColumnName = "CUPOM";
                xDt.Columns["mov_dhEmi"].ColumnName = "DATA / HORA";
                xDt.Columns["mov_retTexto"].ColumnName = "STATUS";

                return xDt;

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }
        /// <summary>
        /// Searches every register folder of a store for a sale id and writes the register number
        /// to xNumCaixa. It stops at the first folder whose CXFECVEN holds the sale. If no folder
        /// matches, xNumCaixa stays 0.
        /// </summary>
        public void Consulta_NroCaixa(int xEmpresa, Guid? xIdMov, out int xNumCaixa)
        {
            xNumCaixa = 0;

            RetNumero = 0;
            RetTexto = "Consulta feita com sucesso";

            // Registro_VerificaXml runs before the try block, so anything it throws is not caught
            // by this method.
            Registro_VerificaXml();


            try
            {
                string _path = $@"{LetraRaiz}:\Zenlenex\Lojas\{(xEmpresa < 100 ? xEmpresa.ToString("00") : xEmpresa.ToString("000"))}";

                if (System.IO.Directory.Exists(_path))
                {
                    System.IO.DirectoryInfo diretorios = new System.IO.DirectoryInfo(_path);

                    // GetFileSystemInfos matches both files and directories containing "caixa".
                    // Entries whose full path contains ".rar" or ".zip" are excluded so that only
                    // register folders are opened.
                    var lista = diretorios.GetFileSystemInfos("*caixa*").Where(x => !x.FullName.Contains(".rar") && !x.FullName.Contains(".zip"));

                    foreach (System.IO.FileSystemInfo xDirectory in lista)
                    {
                        string xPastaCaixa = xDirectory.FullName;

                        ConexaoOle xConn = new ConexaoOle();
                        // Each register folder is its own data source, so CXFECVEN is queried
                        // unqualified in every iteration.
                        xConn.StringConexao = $"Provider=VFPOLEDB.1;Data Source={xPastaCaixa};Exclusive=NO;Collating Sequence=machine;";
                        xConn.AbreConexaoOledb();

                        if (xConn.RetNumero == 1)
                        {
                            RetNumero = 1;
                            RetTexto = $"Não abriu conexão com o servidor - Pagamento Opções"; ;
                            return;
                        }

                        var xSql = new StringBuilder();
                        xSql.AppendLine("SELECT NUMCAI, NUMCUP ");
                        xSql.AppendLine("FROM CXFECVEN WHERE ALLTRIM(IDVENDA) = '" + xIdMov + "' ");
                        var xDt = xConn.OleDataTable(xSql.ToString());
                        if (xDt == null)
                        {
                            RetNumero = 1;
                            RetTexto = xConn.RetTexto;
                            return;
                        }
                        // Not found sets RetNumero 2 and the loop continues. If the last folder
                        // also misses, the method ends with 2. If the store folder is absent or
                        // has no register folders, the method ends with 0 and xNumCaixa 0.
                        if (xDt.Rows.Count == 0)
                        {
                            RetNumero = 2;
                            RetTexto = $"Não achou venda";
                        }
                        if (xDt.Rows.Count > 0)
                        {
                            RetNumero = 0;
                            RetTexto = $"Venda encontrada";
                            // The register number comes from the last two characters of the folder
                            // path. For example, "...\caixa005" gives "05" and then 5.
                            xNumCaixa = xPastaCaixa.Substring(xPastaCaixa.Length - 2, 2).CInt();

                            return;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return;
            }            
        }
        /// <summary>
        /// Finds a payment by its IDPAG across a store's register folders. It returns the register
        /// number, VALTOT and FORPAG from the first matching row. Unlike Consulta_NroCaixa, not
        /// found leaves RetNumero 0 and returns (null, null, ""). Only RetNumero 1 separates an
        /// error from a miss.
        /// </summary>
        public (int? NumeroCaixa, decimal? ValorPagamento, string FormaPagamento) Consulta_FaturaPag(int xEmpresa, Guid? xIdFaturaPag)
        {
            RetNumero = 0;
            RetTexto = "Consulta feita com sucesso";

            Registro_VerificaXml();

            try
            {
                string _path = $@"{LetraRaiz}:\Zenlenex\Lojas\{(xEmpresa < 100 ? xEmpresa.ToString("00") : xEmpresa.ToString("000"))}";

                if (System.IO.Directory.Exists(_path))
                {
                    System.IO.DirectoryInfo diretorios = new System.IO.DirectoryInfo(_path);

                    // The folder scan and the archive filter match Consulta_NroCaixa. Changes to
                    // folder naming must be kept in step in both methods.
                    foreach (System.IO.FileSystemInfo xDirectory in diretorios.GetFileSystemInfos("*caixa*").Where(x => !x.FullName.Contains(".rar") && !x.FullName.Contains(".zip")))
                    {
                        string xPastaCaixa = xDirectory.FullName;

                        ConexaoOle xConn = new ConexaoOle();
                        xConn.StringConexao = $"Provider=VFPOLEDB.1;Data Source={xPastaCaixa};Exclusive=NO;Collating Sequence=machine;";
                        xConn.AbreConexaoOledb();

                        if (xConn.RetNumero == 1)
                        {
                            RetNumero = 1;
                            RetTexto = $"Não abriu conexão com o servidor - Pagamento Opções";

                            return (null, null, string.Empty);
                        }

                        var xSql = new StringBuilder();
                        xSql.AppendLine("SELECT NUMCAI, VALTOT, FORPAG ");
                        xSql.AppendLine("FROM CXFECVEN WHERE ALLTRIM(IDPAG) = '" + xIdFaturaPag + "' ");

                        var xDt = xConn.OleDataTable(xSql.ToString());
                        if (xDt == null)
                        {
                            RetNumero = 1;
                            RetTexto = xConn.RetTexto;

                            return (null, null, string.Empty);
                        }

                        // A miss in one folder only updates RetTexto, and the search moves on to
                        // the next register folder.
                        if (xDt.Rows.Count == 0)
                        {
                            RetNumero = 0;
                            RetTexto = $"Não achou venda";
                        }

                        if (xDt.Rows.Count > 0)
                        {
                            RetNumero = 0;
                            RetTexto = $"Venda encontrada";

                            return 
                                (
                                xDt.Rows[0]["NUMCAI"].ToInt(),
                                xDt.Rows[0]["VALTOT"].ToDecimal(),
                                xDt.Rows[0]["FORPAG"].ToString()
                                );
                        }
                    }

                }

                // Reached when the store folder is missing or no register folder held the payment.
                // RetTexto then holds "Não achou venda" if at least one folder was searched.
                return (null, null, string.Empty);
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;

                return (null, null, string.Empty);
            }
        }
        /// <summary>
        /// Sets CANCEL = 1 on the CXFECVEN rows of one sale in one store/register folder. The
        /// outcome is reported only through RetNumero and RetTexto.
        /// </summary>
        public void Update_Vendas(int xIdLoja, int xIdCaixa, Guid? xIdmov)
        {
            RetNumero = 0;
            RetTexto = "Atualização das vendas realizada com sucesso";

            try
            {
                // The data source points straight at the register folder. For store 7, register 5
                // it ends in \Lojas\07\caixa005, so the table in the UPDATE needs no path.
                var xStringConexao = $@"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\Zenlenex\Lojas\{(xIdLoja < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000"))}\{"caixa" + xIdCaixa.ToString("000")};Exclusive=NO;Collating Sequence=machine;";

                ConexaoOle xConn = new ConexaoOle();
                xConn.StringConexao = xStringConexao;

                var xSql = new StringBuilder();
                // Unlike the queries above, IDVENDA is compared without ALLTRIM. The match
                // therefore depends on how the stored value is padded.
                xSql.AppendLine("UPDATE CXFECVEN SET CANCEL = 1 WHERE IDVENDA = '" + xIdmov + "'");

                
                xConn.AbreConexaoOledb();

                if (xConn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = xConn.RetTexto;
                    return;
                }

                xConn.ExecutaSqlOledb(xSql.ToString());
                if (xConn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = xConn.RetTexto;
                }                
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }
        }

        /// <summary>
        /// Removes rows whose value in xColuna repeats an earlier row, keeping the first
        /// occurrence. It changes dt in place and returns the same instance, or null if anything
        /// throws, for example an unknown column name.
        /// </summary>
        public DataTable Registro_RemoveRowsDuplicadas(DataTable dt, string xColuna)
        {
            try
            {
                ArrayList _array = new ArrayList();
                ArrayList _arrayDel = new ArrayList();

                foreach (DataRow dr in dt.Rows) // search whole table
                {
                    // ArrayList.Contains uses Equals, so boxed values compare by value and two
                    // DBNull cells count as duplicates. Each check scans the whole list, so cost
                    // grows quadratically with the row count.
                    if (_array.Contains(dr[xColuna]))
                    {
                        _arrayDel.Add(dr); // delete
                    }
                    else
                    {
                        _array.Add(dr[xColuna]); // add to array
                    }
                }

                // Rows are removed only after the first loop finishes. Removing them while
                // enumerating dt.Rows would invalidate that enumeration.
                foreach (DataRow dr in _arrayDel)
                {
                    dt.Rows.Remove(dr);
                }

                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns a new table with the first row of each distinct value in the column, in order of
        /// first appearance, and leaves dt unchanged. CopyToDataTable throws when dt has no rows,
        /// so an empty input raises InvalidOperationException instead of returning an empty table.
        /// </summary>
        public DataTable Registro_RemoveRowsDuplicadasLinq(DataTable dt, string column)
        {
            return dt.AsEnumerable()
                .GroupBy(x => x.Field<object>(column))
                .Select(x => x.First()).CopyToDataTable();
        }

        /// <summary>
        /// Stores a key in IDSAT for one sale's CXFECVEN rows. Being static, it does not touch
        /// RetNumero or RetTexto and reports every failure as false.
        /// </summary>
        public static bool Registro_UpdateChaveNFCe(Guid? xIdVenda, int xIdLoja, int xIdCaixa, string xIdChave)
        {
            try
            {
                ConexaoOle xConn = new ConexaoOle();
                xConn.StringConexao = $"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\\Zenlenex\\;Exclusive=NO;Collating Sequence=machine;";
                xConn.AbreConexaoOledb();

                if (xConn.RetNumero == 1)
                {
                    return false;                    
                }

                var xSql = new StringBuilder();
                xSql.AppendLine("UPDATE \\LOJAS\\" + (xIdLoja < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000")) + "\\caixa" + xIdCaixa.ToString("000") + "\\CXFECVEN ");
                // Single quotes are removed from the key so the value cannot close the quoted SQL
                // literal.
                xSql.AppendLine("SET IDSAT = '"+ RemoveAspas(xIdChave) + "'  ");
                xSql.AppendLine("WHERE ALLTRIM(IDVENDA) = '" + xIdVenda.CString() + "'");
                xConn.ExecutaSqlOledb(xSql.ToString());
                if (xConn.RetNumero == 1)
                {
                    return false;                    
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts a voucher header into VALETROCA and then each of its products into VALEPRODS.
        /// Every insert is skipped when a row with that ID already exists, so rerunning after a
        /// partial failure adds only the missing rows. The helper checks reset RetNumero and
        /// RetTexto, so a successful run ends with RetTexto empty.
        /// </summary>
        public void AdicionarValeTroca(ValeTrocaModel valeTroca)
        {
            RetNumero = 0;
            RetTexto = "Vale inserido com sucesso";

            try
            {
                ConexaoOle xConn = new ConexaoOle();
                xConn.StringConexao = StringConexao;
                xConn.AbreConexaoOledb();

                if (xConn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = xConn.RetTexto;
                    return;
                }

                // ObterValeTroca throws on a connection or query failure. The outer catch then
                // reports RetNumero 1 with that exception's message.
                if (ObterValeTroca(valeTroca.Id) == false)
                {
                    var xSql = new StringBuilder();
                    xSql.AppendLine("INSERT INTO VALETROCA ");
                    xSql.AppendLine("(ID, IDCAIXA, IDSESSAO, IDLOJA, IDOPERA, DEMI, HEMI, DOC, NOME, VTROCA) VALUES (");
                    xSql.AppendLine($"'{valeTroca.Id}',");
                    xSql.AppendLine($"{valeTroca.IdCaixa},");
                    xSql.AppendLine($"'{valeTroca.IdSessao}',");
                    xSql.AppendLine($"{valeTroca.IdLoja},");
                    xSql.AppendLine($"{valeTroca.IdOperador},");
                    // CTOD converts the date text to a FoxPro date. Quotes are stripped so the
                    // text stays inside its literal.
                    xSql.AppendLine("CTOD('" + RemoveAspas(valeTroca.DEmi) + "'),");
                    xSql.AppendLine("'" + RemoveAspas(valeTroca.HEmi) + "',");
                    xSql.AppendLine("'" + RemoveAspas(valeTroca.Doc) + "',");
                    // Nome is cleaned directly, not through RemoveAspas, so a null name throws
                    // here and lands in the catch.
                    xSql.AppendLine("'" + valeTroca.Nome.Replace("'", string.Empty) + "',");
                    // The decimal is formatted with the current culture and then given a dot
                    // separator in SQL. For example, 12,50 becomes '12.50' before the NUMERIC
                    // cast.
                    xSql.AppendLine($"CAST(STRTRAN('{valeTroca.VTroca}', ',','.') AS NUMERIC))");

                    xConn.ExecutaSqlOledb(xSql.ToString());
                    if (xConn.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = xConn.RetTexto;
                        return;
                    }
                }

                foreach (ValeTrocaProdutoModel prod in valeTroca.Produtos)
                {
                    if (ObterValeTrocaProd(prod.Id) == false)
                    {
                        var xSql = new StringBuilder();
                        xSql.AppendLine("INSERT INTO VALEPRODS ");
                        xSql.AppendLine("(ID, IDMOV, NITEM, NROCUP, IDPROD, CODPRO, DESCR, UCOM, QCOM, VUNCOM, VPROD) VALUES (");
                        xSql.AppendLine($"'{prod.Id}',");
                        xSql.AppendLine($"'{prod.IdMov}',");
                        xSql.AppendLine($"{prod.NItem},");
                        xSql.AppendLine($"{prod.NroCupom},");
                        xSql.AppendLine($"{prod.IdProd},");
                        xSql.AppendLine("'" + RemoveAspas(prod.CodProd) + "',");
                        xSql.AppendLine("'" + RemoveAspas(prod.Descr) + "',");
                        xSql.AppendLine("'" + RemoveAspas(prod.UCom) + "',");
                        xSql.AppendLine($"CAST(STRTRAN('{prod.QCom}', ',','.') AS NUMERIC),");                        
                        xSql.AppendLine($"CAST(STRTRAN('{prod.VUnCom}', ',','.') AS NUMERIC),");
                        xSql.AppendLine($"CAST(STRTRAN('{prod.VProd}', ',','.') AS NUMERIC))");

                        // The connection is reopened before each product insert. A failure on one
                        // product stops the loop, and earlier products stay inserted.
                        xConn.AbreConexaoOledb();
                        xConn.ExecutaSqlOledb(xSql.ToString());
                        if (xConn.RetNumero == 1)
                        {
                            RetNumero = 1;
                            RetTexto = xConn.RetTexto;
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }
        }

        /// <summary>
        /// Returns whether a VALETROCA row with this id exists. On failure it throws a bare
        /// Exception instead of setting an error code, so the caller's catch must handle it.
        /// </summary>
        private bool ObterValeTroca(Guid? id)
        {
            RetNumero = 0;
            RetTexto = "";

            ConexaoOle xConn = new ConexaoOle();
            xConn.StringConexao = StringConexao;
            xConn.AbreConexaoOledb();
            if (xConn.RetNumero == 1)
            {
                throw new Exception();
            }

            DataTable dt = xConn.OleDataTable($"SELECT 1 FROM VALETROCA WHERE ID = '{id}'");
            if (xConn.RetNumero == 1)
            {
                throw new Exception();
            }

            return (dt.Rows.Count > 0);
        }
        /// <summary>
        /// Same existence check as ObterValeTroca, against VALEPRODS. It also clears RetNumero and
        /// RetTexto and throws on failure.
        /// </summary>
        private bool ObterValeTrocaProd(Guid? id)
        {
            RetNumero = 0;
            RetTexto = "";

            ConexaoOle xConn = new ConexaoOle();
            xConn.StringConexao = StringConexao;
            xConn.AbreConexaoOledb();
            if (xConn.RetNumero == 1)
            {
                throw new Exception();
            }

            DataTable dt = xConn.OleDataTable($"SELECT 1 FROM VALEPRODS WHERE ID = '{id}'");
            if (xConn.RetNumero == 1)
            {
                throw new Exception();
            }

            return (dt.Rows.Count > 0);
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, so a null value becomes ''. Only
        /// single quotes are removed.
        /// </summary>
        private static string RemoveAspas(object xValor)
        {
            return Convert.ToString(xValor).Replace("'", string.Empty);
        }

        /// <summary>
        /// char.IsDigit also accepts non-ASCII Unicode decimal digits. A null argument throws
        /// ArgumentNullException from Where.
        /// </summary>
        private static string SomenteDigitos(string xValor)
        {
            return new string(xValor.Where(char.IsDigit).ToArray());
        }
    }
}
