/*
 * Reads company records and writes sales, collection and fuel-station data into Visual FoxPro
 * tables through the VFP OLE DB provider, as part of clDatabase. Each database method builds its
 * own ConexaoOle, opens it and checks the connection's RetNumero before sending SQL text. The
 * company lookups use the shared static StringConexao, while the insert methods build a connection
 * string to a store folder, a store's register folder or CaminhoServidor. Most methods report
 * their outcome through the inherited RetNumero/RetTexto pair, with 0 for success and 1 for
 * failure, and Registro_RetornaEmpresa also stores the company it finds in static fields of
 * clDatabase. For most tables the insert methods call lookup methods on a separate clDatabase to
 * decide, row by row, whether to insert.
 */
using Newtonsoft.Json;
using Zenlenex_Framework.Util;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace CalreDor
{
   public partial class clDatabase : clPropriedades
   {
        /// <summary>
        /// Returns the CNPJ of the company whose code compares numerically equal to 99, after
        /// passing it through Converte.CStringNumeros. On any failure it returns string.Empty, sets
        /// RetNumero to 1 and puts a message in RetTexto, so callers must check RetNumero instead
        /// of reading an empty result as an answer.
        /// </summary>
        public string Retorna_CnpjEmpresaMatriz()
        {
            // Reset first so that a failure flag left by an earlier call on this instance does not
            // leak into this result.
            this.RetNumero = 0;

            try
            {
                ConexaoOle _ConexaoOle = new ConexaoOle
                {
                    StringConexao = clDatabase.StringConexao
                };
                // The connection reports failure through its own RetNumero instead of throwing, so
                // the check must come right after the open and before any query runs.
                _ConexaoOle.AbreConexaoOledb();
                if (_ConexaoOle.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Não abriu conexão com o servidor - Produto Dados";
                    return string.Empty;
                }

                StringBuilder _Sql = new StringBuilder();

                _Sql.AppendLine("SELECT EMCGC FROM EMPRESA WHERE CAST(EMCODIGO AS NUMERIC) = 99");

                // A null table means the query itself failed, so the connection's message is
                // copied. Zero rows is a separate case with its own message.
                DataTable _dtEmpresa = _ConexaoOle.OleDataTable(_Sql.ToString());
                if (_dtEmpresa == null)
                {
                    this.RetNumero = 1;
                    this.RetTexto = _ConexaoOle.RetTexto;
                    return string.Empty;
                }
                else if (_dtEmpresa.Rows.Count == 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Nenhuma empresa encontrado com este CNPJ";
                    return string.Empty;
                }

                // Only the first row is read, even if several companies share the code.
                return Converte.CStringNumeros(Converte.CString(_dtEmpresa.Rows[0]["EMCGC"]));
            }
            catch (Exception _Err)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao retornar Empresa : " + _Err.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// Reports whether a company has EMATENDI set to "S". The value is compared after ToUpper,
        /// so "s" also counts. Every failure path returns false: no connection, a query error, a
        /// missing company or a bad column value. RetNumero stays 0 in those cases, so a false
        /// result alone does not separate a disabled company from an error.
        /// </summary>
        public bool ObterEmpresaAutoAtendimento(int xIdEmpresa)
        {
            this.RetNumero = 0;

            try
            {
                ConexaoOle _ConexaoOle = new ConexaoOle
                {
                    StringConexao = clDatabase.StringConexao
                };
                _ConexaoOle.AbreConexaoOledb();
                if (_ConexaoOle.RetNumero == 1)
                {
                    // Failures are raised as exceptions here only to reach the outer catch, which
                    // turns each one into false.
                    throw new Exception("Não abriu conexão com o servidor - Produto Dados");
                }

                StringBuilder _Sql = new StringBuilder();

                // xIdEmpresa is an int, so the interpolated value is always a plain integer
                // literal; for example, 12 produces "... = 12".
                _Sql.AppendLine($"SELECT EMATENDI FROM EMPRESA WHERE CAST(EMCODIGO AS NUMERIC) = {xIdEmpresa}");

                DataTable _dtEmpresa = _ConexaoOle.OleDataTable(_Sql.ToString());
                if (_dtEmpresa == null)
                {
                    throw new Exception(_ConexaoOle.RetTexto);
                }
                else if (_dtEmpresa.Rows.Count == 0)
                {
                    throw new Exception("Nenhuma empresa encontrado com este CNPJ");
                }
                else
                {
                    // The inner catch covers reading and converting the field value, and any
                    // exception there also yields false.
                    try
                    {
                        if (Converte.CString(_dtEmpresa.Rows[0]["EMATENDI"]).ToUpper() == "S")
                        {
                            return true; // está ativado
                        }
                        else
                        {
                            return false;
                        }
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the company whose trimmed EMCGC equals xDominio after Converte.CStringNumeros, and
        /// stores its code, CNPJ, name and CRT in static fields of clDatabase, where other members
        /// of the class can read them. When nothing matches or an error occurs, the statics keep
        /// their earlier values and only RetNumero/RetTexto change.
        /// </summary>
        public void Registro_RetornaEmpresa(string xDominio)
        {
            this.RetNumero = 0;

            try
            {
                // Registro_VerificaXml runs first and VersaoProsuper is read right after it. When
                // VersaoProsuper is 0, the method returns with RetNumero 0 and leaves the statics
                // untouched.
                this.Registro_VerificaXml();

                if(clDatabase.VersaoProsuper == 0)
                {
                    return;
                }

                ConexaoOle _ConexaoOle = new ConexaoOle
                {
                    StringConexao = clDatabase.StringConexao
                };
                _ConexaoOle.AbreConexaoOledb();
                if (_ConexaoOle.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Não abriu conexão com o servidor - Procurar empresa";
                    return;
                }

                StringBuilder _Sql = new StringBuilder();

                // ALLTRIM strips the padding around the stored EMCGC, so the comparison is made
                // against the trimmed text of the column.
                _Sql.AppendLine("SELECT EMCODIGO, EMCGC, EMNOME, EMCRT FROM EMPRESA WHERE ALLTRIM(EMCGC) = '" + Converte.CStringNumeros(xDominio) + "' ");

                DataTable _dtEmpresa = _ConexaoOle.OleDataTable(_Sql.ToString());
                if (_dtEmpresa == null)
                {
                    this.RetNumero = 1;
                    this.RetTexto = _ConexaoOle.RetTexto;
                    return;
                }
                else if (_dtEmpresa.Rows.Count == 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Nenhuma empresa encontrado com este CNPJ";
                    return;
                }

                // Only the first matching row is used, and Converte.CInt/CString convert the
                // column values to the types of the static fields.
                clDatabase.Empresa = Converte.CInt(_dtEmpresa.Rows[0]["EMCODIGO"]);
                clDatabase.Cnpj = Converte.CStringNumeros(Converte.CString(_dtEmpresa.Rows[0]["EMCGC"]));
                clDatabase.Fantasia = Converte.CString(_dtEmpresa.Rows[0]["EMNOME"]);
                clDatabase.CRT = Converte.CInt(_dtEmpresa.Rows[0]["EMCRT"]);
                

            }
            catch (Exception _Err)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao retornar Empresa : " + _Err.Message;
                return;
            }
        }

        /// <summary>
        /// Returns every row of EMPRESA with five columns aliased to emp_* names and trailing
        /// spaces removed from each text column. It returns null in three distinct cases:
        /// VersaoProsuper is 0 (RetNumero stays 0); the connection or query fails (RetNumero 1); or
        /// the table is empty (RetNumero 1 with a message). Callers use RetNumero to tell these
        /// cases apart.
        /// </summary>
        public DataTable RetornaEmpresas(string xDominio)
        {
            this.RetNumero = 0;
            try
            {

                this.Registro_VerificaXml();

                if (clDatabase.VersaoProsuper == 0)
                {
                    return null;
                }

                ConexaoOle connOle = new ConexaoOle
                {
                    StringConexao = clDatabase.StringConexao
                };
                connOle.AbreConexaoOledb();

                if (connOle.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Não abriu conexão com o servidor - Procurar empresa";
                    return null;
                }

                // The aliases give the caller fixed emp_* column names, whatever the stored field
                // names are.
                var sql = new StringBuilder()
                .AppendLine("SELECT ")
                .AppendLine("EMCODIGO AS emp_codigo, ")
                .AppendLine("EMCGC AS emp_cgc, ")
                .AppendLine("EMNOME AS emp_nome, ")
                .AppendLine("EMFANTASIA AS emp_fantasia, ")
                .AppendLine("EMATENDI AS emp_atendi ")
                .AppendLine("FROM EMPRESA ");

                var dtEmpresa = connOle.OleDataTable(sql.ToString());

                if (dtEmpresa == null)
                {
                    this.RetNumero = 1;
                    this.RetTexto = connOle.RetTexto;
                    return null;
                }
                else if (dtEmpresa.Rows.Count == 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Nenhuma empresa encontrado com este CNPJ";
                    return null;
                }

                // The string columns are collected once, so the row loop does not scan the schema
                // again for each row.
                var stringColumns = dtEmpresa.Columns.Cast<DataColumn>()
                                                    .Where(c => c.DataType == typeof(string))
                                                    .ToArray();

                foreach (DataRow row in dtEmpresa.Rows)
                {
                    foreach (DataColumn col in stringColumns)
                    {
                        // FoxPro character fields come back padded to their width, so TrimEnd
                        // turns "LOJA      " into "LOJA". A null cell stays null because of ?. and
                        // is written back as null.
                        row.SetField(col, row.Field<string>(col)?.TrimEnd());
                    }
                }

                dtEmpresa.Columns["emp_codigo"].ColumnName = "emp_codigo";
                dtEmpresa.Columns["emp_cgc"].ColumnName = "emp_cgc";
                dtEmpresa.Columns["emp_nome"].ColumnName = "emp_nome";
                dtEmpresa.Columns["emp_fantasia"].ColumnName = "emp_fantasia";
                dtEmpresa.Columns["emp_atendi"].ColumnName = "emp_atendi";
                return dtEmpresa;

            }
            catch (Exception err)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao retornar Empresa : " + err.Message;
                return null;
            }
        }

        /// <summary>
        /// Copies one register's payment rows (dtCXFECVEN) and item rows (dtCXVENDA) into the
        /// CXFECVEN and CXVENDA tables in that register's folder. A payment row is inserted with
        /// its own IDPAG when the payment lookup returns true. Otherwise it is inserted with a new
        /// IDPAG only when the amount already imported for the sale is below the total of the
        /// passed rows. The first insert that fails throws and ends the loop: rows written before
        /// it stay written, and its message goes to RetTexto with RetNumero 1.
        /// </summary>
        public void Registro_InserirVendasGestao(int xIdLoja, int xIdCaixa, DataTable dtCXFECVEN, DataTable dtCXVENDA)
        {
            this.RetNumero = 0;
            // RetTexto is preset to the success message and is replaced only when a failure path
            // runs.
            this.RetTexto = "Vendas processadas com sucesso";

            try
            {
                // Store codes below 100 use two digits and the others use three. For example,
                // store 7 with register 3 gives "...\Lojas\07\caixa003", and store 150 gives the
                // folder "150".
                ConexaoOle _ConexaoOle = new ConexaoOle
                {
                    StringConexao = $"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\\Zenlenex\\Lojas\\{((xIdLoja) < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000"))}\\{("caixa" + xIdCaixa.ToString("000"))};Exclusive=NO;Collating Sequence=machine;"
                };
                _ConexaoOle.AbreConexaoOledb();
                if (_ConexaoOle.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = _ConexaoOle.RetTexto;
                    return;
                }

                StringBuilder _Sql;


                // dtCXFECVEN is read without a null check, so a null table raises an exception
                // that the outer catch reports as a failure.
                foreach (DataRow _Linha in dtCXFECVEN.Rows)
                {
                    // Each row gets a new clDatabase for its lookups, so the lookup's
                    // RetNumero/RetTexto never overwrite the values on this instance.
                    clDatabase _Consulta = new clDatabase();

                    // When Registro_ConsultaIdPagamento returns true for this payment, sale, store
                    // and register, the row is inserted with its original IDPAG.
                    if (_Consulta.Registro_ConsultaIdPagamento(Converte.CGuid(_Linha["IDPAG"]), Converte.CGuid(_Linha["IDVENDA"]), xIdLoja, xIdCaixa))
                    {
                        _Sql = new StringBuilder();


                        _Sql.AppendLine("INSERT INTO CXFECVEN ");
                        _Sql.AppendLine("(NUMCAI, VALTOT, TIPPAG, REPRE, FORPAG, NUMCUP, CODOPE, DATVEN, HORVEN, CODCLI, NUMDIAS, NUMBAN, NUMAGE, NUMCTA, NUMCHE, PERCENT, DA, CPF, VALUNI, CODCON, C, CANCEL, VALCHE, ENVIADO, IDVENDA, IDPAG, IDSAT) VALUES ");
                        // VALTOT and PERCENT are sent as text and passed through STRTRAN, which
                        // turns a decimal comma into a dot before CAST ('12,50' becomes '12.50').
                        // VALUNI and VALCHE are formatted in C# with InvariantCulture, which
                        // already gives a dot. TIPPAG, REPRE, C and ENVIADO are written empty, and
                        // CANCEL is written as 0. IDVENDA and IDPAG get a trailing space appended
                        // before TextoSql.
                        _Sql.AppendLine($"({_Linha["NUMCAI"]}, CAST(STRTRAN({TextoSql(_Linha["VALTOT"])}, ',','.') AS NUMERIC), \"\", \"\", {TextoSql(_Linha["FORPAG"])}, {_Linha["NUMCUP"]}, {TextoSql(_Linha["CODOPE"])}, CTOD({TextoSql(_Linha["DATVEN"])}), {TextoSql(_Linha["HORVEN"])},  {TextoSql(_Linha["CODCLI"])}, {TextoSql(_Linha["NUMDIAS"])}, {TextoSql(_Linha["NUMBAN"])}, {TextoSql(_Linha["NUMAGE"])}, {TextoSql(_Linha["NUMCTA"])}, {TextoSql(_Linha["NUMCHE"])}, CAST(STRTRAN({TextoSql(_Linha["PERCENT"])}, ',','.') AS NUMERIC), {TextoSql(_Linha["DA"])}, {TextoSql(_Linha["CPF"])}, {Convert.ToString(_Linha["VALUNI"], CultureInfo.InvariantCulture)}, {_Linha["CODCON"]}, \"\", 0, {Convert.ToString(_Linha["VALCHE"], CultureInfo.InvariantCulture)}, \"\", {TextoSql(_Linha["IDVENDA"] + " ")}, {TextoSql(_Linha["IDPAG"] + " ")}, {TextoSql(_Linha["IDSAT"])});");

                        _ConexaoOle.ExecutaSqlOledb(_Sql.ToString());
                        if (_ConexaoOle.RetNumero == 1)
                        {
                            throw new Exception(_ConexaoOle.RetTexto);
                        }
                    }
                    else
                    {
                        // This path runs when the payment lookup returns false. It reads how much
                        // has already been imported for this sale in this store and register.
                        decimal? _ResultadoPagTemp = _Consulta.Registro_ObterValorTotalImportado(Converte.ToGuid((_Linha["IDVENDA"])), xIdLoja, xIdCaixa);

                        decimal _Total = 0;
                        // The total sums VALTOT over every row of dtCXFECVEN.
                        foreach (DataRow _LinhaImp in dtCXFECVEN.Rows)
                        {
                            _Total = _Total + Converte.ToDecimal(_LinhaImp["VALTOT"]);
                        }

                        // Example: an imported total of 50.00 against rows of 30.00 + 50.00 =
                        // 80.00 gives 50 < 80, so the row is inserted. A null import result
                        // already makes the lifted comparison false, and the explicit null test
                        // keeps that outcome.
                        if (_ResultadoPagTemp < _Total && _ResultadoPagTemp != null)
                        {
                            _Sql = new StringBuilder();


                            _Sql.AppendLine("INSERT INTO CXFECVEN ");
                            _Sql.AppendLine("(NUMCAI, VALTOT, TIPPAG, REPRE, FORPAG, NUMCUP, CODOPE, DATVEN, HORVEN, CODCLI, NUMDIAS, NUMBAN, NUMAGE, NUMCTA, NUMCHE, PERCENT, DA, CPF, VALUNI, CODCON, C, CANCEL, VALCHE, ENVIADO, IDVENDA, IDPAG, IDSAT) VALUES ");
                            // Same values as the first insert, except that IDPAG is a fresh Guid
                            // followed by a space, so this row does not reuse the incoming payment
                            // id.
                            _Sql.AppendLine($"({_Linha["NUMCAI"]}, CAST(STRTRAN({TextoSql(_Linha["VALTOT"])}, ',','.') AS NUMERIC), \"\", \"\", {TextoSql(_Linha["FORPAG"])}, {_Linha["NUMCUP"]}, {TextoSql(_Linha["CODOPE"])}, CTOD({TextoSql(_Linha["DATVEN"])}), {TextoSql(_Linha["HORVEN"])},  {TextoSql(_Linha["CODCLI"])}, {TextoSql(_Linha["NUMDIAS"])}, {TextoSql(_Linha["NUMBAN"])}, {TextoSql(_Linha["NUMAGE"])}, {TextoSql(_Linha["NUMCTA"])}, {TextoSql(_Linha["NUMCHE"])}, CAST(STRTRAN({TextoSql(_Linha["PERCENT"])}, ',','.') AS NUMERIC), {TextoSql(_Linha["DA"])}, {TextoSql(_Linha["CPF"])}, {Convert.ToString(_Linha["VALUNI"], CultureInfo.InvariantCulture)}, {_Linha["CODCON"]}, \"\", 0, {Convert.ToString(_Linha["VALCHE"], CultureInfo.InvariantCulture)}, \"\", {TextoSql(_Linha["IDVENDA"] + " ")}, '{Guid.NewGuid()} ', {TextoSql(_Linha["IDSAT"])});");

                            _ConexaoOle.ExecutaSqlOledb(_Sql.ToString());
                            if (_ConexaoOle.RetNumero == 1)
                            {
                                throw new Exception(_ConexaoOle.RetTexto);
                            }
                        }

                    }
                }

                // Items are optional: a null dtCXVENDA skips them, and the payments above remain
                // written.
                if (dtCXVENDA != null)
                {
                    foreach (DataRow _LinhaVenda in dtCXVENDA.Rows)
                    {

                        clDatabase _Consulta = new clDatabase();

                        // An item is inserted only when Registro_ConsultaIdProd returns true for
                        // its IDPROD in this store and register.
                        if (_Consulta.Registro_ConsultaIdProd(Converte.CGuid(_LinhaVenda["IDPROD"]), xIdLoja, xIdCaixa))
                        {
                            _Sql = new StringBuilder();


                            _Sql.AppendLine("INSERT INTO CXVENDA ");
                            _Sql.AppendLine("(DATVEN, HORVEN, CODPRO, QTD, OPER, VALUNI, VALPRA, NUMCAI, NUMCUP, DESVAL, DESPOR, ACRVAL, ACRPOR, CODCON, ENVIADO, PRVENDA, IDPROD, VALTOT, PEDNUM) VALUES ");
                            // The numeric cells are quoted as raw text and converted in SQL by
                            // STRTRAN plus CAST, so '2,5' becomes 2.5. ENVIADO is written empty,
                            // and PEDNUM gets a trailing space before TextoSql.
                            _Sql.AppendLine($"(CTOD({TextoSql(_LinhaVenda["DATVEN"])}), {TextoSql(_LinhaVenda["HORVEN"])},  {TextoSql(_LinhaVenda["CODPRO"])}, CAST(STRTRAN('{_LinhaVenda["QTD"]}', ',','.') AS NUMERIC), {TextoSql(_LinhaVenda["OPER"])}, CAST(STRTRAN('{_LinhaVenda["VALUNI"]}', ',','.') AS NUMERIC), CAST(STRTRAN('{_LinhaVenda["VALPRA"]}', ',','.') AS NUMERIC), {_LinhaVenda["NUMCAI"]}, {_LinhaVenda["NUMCUP"]}, CAST(STRTRAN('{_LinhaVenda["DESVAL"]}', ',','.') AS NUMERIC), CAST(STRTRAN('{_LinhaVenda["DESPOR"]}', ',','.') AS NUMERIC), CAST(STRTRAN('{_LinhaVenda["ACRVAL"]}', ',','.') AS NUMERIC), CAST(STRTRAN('{_LinhaVenda["ACRPOR"]}', ',','.') AS NUMERIC), {_LinhaVenda["CODCON"]}, \"\", {_LinhaVenda["PRVENDA"]}, {TextoSql(_LinhaVenda["IDPROD"])}, CAST(STRTRAN('{_LinhaVenda["VALTOT"]}', ',','.') AS NUMERIC), {TextoSql(_LinhaVenda["PEDNUM"] + " ")});");

                            _ConexaoOle.ExecutaSqlOledb(_Sql.ToString());
                            if (_ConexaoOle.RetNumero == 1)
                            {
                                throw new Exception(_ConexaoOle.RetTexto);
                            }
                        }
                    }
                }

            }
            catch (Exception _Err)
            {
                this.RetNumero = 1;
                this.RetTexto = _Err.Message;
            }
        }

        /// <summary>
        /// Copies collection data into the ETITECOL and ETCOLETA tables of a store folder. Items
        /// are inserted first, each one only when Registro_ConsultaIdProdColeta returns true.
        /// Headers are then inserted with no lookup. The first insert that fails stops the batch
        /// and leaves the earlier rows written.
        /// </summary>
        public void Registro_InserirColetasGestao(int xIdLoja, DataTable dtETCOLETA, DataTable dtETITECOL)
        {
            this.RetNumero = 0;
            this.RetTexto = "Coletas processadas com sucesso";

            try
            {
                // Unlike the sales path, there is no register subfolder: store 7 gives
                // "...\Lojas\07".
                ConexaoOle _ConexaoOle = new ConexaoOle
                {
                    StringConexao = $"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\\Zenlenex\\Lojas\\{((xIdLoja) < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000"))};Exclusive=NO;Collating Sequence=machine;"
                };
                _ConexaoOle.AbreConexaoOledb();
                if (_ConexaoOle.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = _ConexaoOle.RetTexto;
                    return;
                }

                StringBuilder _Sql;

                // dtETITECOL may be null and is then skipped. dtETCOLETA further down is iterated
                // without a null check.
                if (dtETITECOL != null)
                {
                    foreach (DataRow _Linha in dtETITECOL.Rows)
                    {
                        clDatabase _Consulta = new clDatabase();

                        if (_Consulta.Registro_ConsultaIdProdColeta(Converte.CGuid(_Linha["IDPROD"]), xIdLoja, Converte.CGuid(_Linha["IDCOLETA"])))
                        {
                            _Sql = new StringBuilder();


                            _Sql.AppendLine("INSERT INTO ETITECOL ");
                            _Sql.AppendLine("(ID, IDCOLETA, NUMCOL, DATCOL, HORCOL, CODPRO, QTD, OPER, VALUNI, VALPRA, ENVIADO, IDPROD, VALTOT) VALUES ");
                            // Cell values are wrapped in quotes directly. Amounts go through
                            // STRTRAN plus CAST, dates through CTOD, and ENVIADO is written empty.
                            _Sql.AppendLine($"('{_Linha["ID"]}', '{_Linha["IDCOLETA"]}', {_Linha["NUMCOL"]}, CTOD('{_Linha["DATCOL"]}'), '{_Linha["HORCOL"]}', '{_Linha["CODPRO"]}', CAST(STRTRAN('{_Linha["QTD"]}', ',','.') AS NUMERIC), '{_Linha["OPER"]}', CAST(STRTRAN('{_Linha["VALUNI"]}', ',','.') AS NUMERIC), CAST(STRTRAN('{_Linha["VALPRA"]}', ',','.') AS NUMERIC), \"\", '{_Linha["IDPROD"]}', CAST(STRTRAN('{_Linha["VALTOT"]}', ',','.') AS NUMERIC));");

                            _ConexaoOle.ExecutaSqlOledb(_Sql.ToString());
                            if (_ConexaoOle.RetNumero == 1)
                            {
                                throw new Exception(_ConexaoOle.RetTexto);
                            }
                        }
                    }
                }

                foreach (DataRow _Linha in dtETCOLETA.Rows)
                {
                    _Sql = new StringBuilder();
                    // TIPCOL may arrive as a type name or as a single letter, and is reduced to
                    // the one-letter code before it is written.
                    var _TipCol = GetTipoColetaChar(_Linha["TIPCOL"].ToString());
                    _Sql.AppendLine("INSERT INTO ETCOLETA ");
                    _Sql.AppendLine("(ID, NUMCOL, VALTOT, TIPCOL, CODOPE, DATCOL, HORCOL, CODCLI, CNPJCLI, VALUNI, CANCEL, ENVIADO, DATENV, HORENV, IDENVIO, IDEQUIP) VALUES ");
                    // CANCEL becomes the FoxPro logical .T. only for "true" after trimming and
                    // lowercasing, so " True " gives .T. while "1" or an empty cell gives .F..
                    // DATENV is also converted with CTOD.
                    _Sql.AppendLine($"('{_Linha["ID"]}', {_Linha["NUMCOL"]}, CAST(STRTRAN('{_Linha["VALTOT"]}', ',','.') AS NUMERIC), '{_TipCol}', '{_Linha["CODOPE"]}', CTOD('{_Linha["DATCOL"]}'), '{_Linha["HORCOL"]}', '{_Linha["CODCLI"]}', '{_Linha["CNPJCLI"]}', CAST(STRTRAN('{_Linha["VALUNI"]}', ',','.') AS NUMERIC), {((_Linha["CANCEL"].ToString().Trim().ToLower() == "true") ? ".T." : ".F.")}, \"\", CTOD('{_Linha["DATENV"]}'), '{_Linha["HORENV"]}','{_Linha["IDENVIO"]}', '{_Linha["IDEQUIP"]}');");

                    _ConexaoOle.ExecutaSqlOledb(_Sql.ToString());
                    if (_ConexaoOle.RetNumero == 1)
                    {
                        throw new Exception(_ConexaoOle.RetTexto);
                    }
                }

            }
            catch (Exception _Err)
            {
                this.RetNumero = 1;
                this.RetTexto = _Err.Message;
            }
        }

        /// <summary>
        /// Converts a collection type into the one-letter code stored in ETCOLETA.TIPCOL. A
        /// non-blank input of exactly one character is returned as is, so both "P" and "X" pass
        /// through. The five listed names map to I, E, C, P and T, so "Cotacao" becomes "T".
        /// Anything else, including null, blank text or different casing such as "coleta", falls to
        /// "I".
        /// </summary>
        public string GetTipoColetaChar(string descricao)
        {
            if (!string.IsNullOrWhiteSpace(descricao)
                && descricao.Length == 1)
            {
                return descricao;
            }

            switch (descricao)
            {
                case "Inventario":
                    return "I";
                case "EmitirEtiqueta":
                    return "E";
                case "Coleta":
                    return "C";
                case "Pedido":
                    return "P";
                case "Cotacao":
                    return "T";
                default:
                    return "I";
            }
        }

        /// <summary>
        /// Writes fuel-station header rows (dtPOSTOCXF) and item rows (dtPOSTOCXV) into POSTOCXF
        /// and POSTOCXV under CaminhoServidor, and logs SQL and failures to the daily log. Nothing
        /// is written unless Registro_ConsultaInfPosto(xIdVenda) returns true; otherwise RetNumero
        /// stays 0 with the success text. Headers are inserted with no per-row check, while each
        /// item is validated and looked up before insertion.
        /// </summary>
        public void Registro_InserirInfPostoGestao(DataTable dtPOSTOCXF, DataTable dtPOSTOCXV, Guid? xIdVenda)
        {
            this.RetNumero = 0;
            this.RetTexto = "InfPosto processadas com sucesso";

            try
            {
                ConexaoOle _ConexaoOle = new ConexaoOle
                {
                    StringConexao = $"Provider=VFPOLEDB.1;Data Source={clDatabase.CaminhoServidor};Exclusive=NO;Collating Sequence=machine;"
                };

                _ConexaoOle.AbreConexaoOledb();
                if (_ConexaoOle.RetNumero == 1)
                {
                    // A connection failure is logged under "Erro" as well as reported through
                    // RetNumero/RetTexto.
                    Log.SalvarLogDia("Erro", "Falha ao abrir conexão OLEDB: " + _ConexaoOle.RetTexto);
                    this.RetNumero = 1;
                    this.RetTexto = _ConexaoOle.RetTexto;
                    return;
                }

                // A single lookup instance serves both the gate for the whole batch and the
                // existence check for each item.
                clDatabase _Consulta = new clDatabase();

                if (_Consulta.Registro_ConsultaInfPosto(xIdVenda))
                {
                    if (dtPOSTOCXF != null)
                    {
                        foreach (DataRow _Linha in dtPOSTOCXF.Rows)
                        {
                            StringBuilder _Sql = new StringBuilder();

                            _Sql.AppendLine("INSERT INTO POSTOCXF");
                            _Sql.AppendLine("(IDLOJA, IDVENDA, CODCLI, NUMCUP, MOTORISTA, ODOMETRO, PLACA, OBS, VALTOT, DATVEN, CANCEL) VALUES (");
                            _Sql.AppendFormat("  {0}, ", _Linha["IDLOJA"]);
                            _Sql.AppendFormat("'{0}', ", _Linha["IDVENDA"]);
                            _Sql.AppendFormat("'{0}', ", _Linha["CODCLI"]);
                            _Sql.AppendFormat("  {0}, ", _Linha["NUMCUP"]);
                            _Sql.AppendFormat("{0}, ", TextoSql(_Linha["MOTORISTA"]));
                            // A null, DBNull or blank ODOMETRO is written as '0'.
                            // DBNull.ToString() returns an empty string, so it also takes this
                            // branch.
                            _Sql.AppendFormat("'{0}', ", string.IsNullOrWhiteSpace(_Linha["ODOMETRO"]?.ToString()) ? "0" : _Linha["ODOMETRO"]);
                            _Sql.AppendFormat("{0}, ", TextoSql(_Linha["PLACA"]));
                            _Sql.AppendFormat("{0}, ", TextoSql(_Linha["OBS"]));
                            _Sql.AppendFormat("CAST(STRTRAN('{0}', ',','.') AS NUMERIC), ", _Linha["VALTOT"]);
                            _Sql.AppendFormat("CTOD('{0}')", _Linha["DATVEN"]);
                            // Closes the VALUES list, with CANCEL always set to 0.
                            _Sql.AppendFormat($", 0);");

                            try
                            {
                                _ConexaoOle.ExecutaSqlOledb(_Sql.ToString());
                                // The SQL is logged after it runs, whether or not it succeeded.
                                Log.SalvarLogDia("InfoPosto", "SQL: " + _Sql.ToString());

                                if (_ConexaoOle.RetNumero == 1)
                                {
                                    Log.SalvarLogDia("InfoPosto", "POSTOCXF falhou: " + _ConexaoOle.RetTexto);
                                    throw new Exception(_ConexaoOle.RetTexto);
                                }
                            }
                            catch (Exception ex)
                            {
                                // The inner catch logs and rethrows, so the outer catch still sets
                                // RetNumero/RetTexto. The same exception is therefore logged
                                // twice.
                                Log.SalvarLogDia("InfoPosto", ex.ToString());
                                throw;
                            }
                        }
                    }

                    if (dtPOSTOCXV != null)
                    {
                        foreach (DataRow _Linha in dtPOSTOCXV.Rows)
                        {
                            // Rows whose IDVENDA or IDPROD does not parse as a Guid are logged and
                            // skipped, not treated as failures, and the remaining rows are still
                            // processed.
                            if (!Guid.TryParse(_Linha["IDVENDA"]?.ToString(), out Guid idVenda))
                            {
                                Log.SalvarLogDia("Erro", $"POSTOCXV: IDVENDA inválido na linha: '{_Linha["IDVENDA"]}'");
                                continue;
                            }

                            if (!Guid.TryParse(_Linha["IDPROD"]?.ToString(), out Guid idprod))
                            {
                                Log.SalvarLogDia("Erro", $"POSTOCXV: IDPROD inválido na linha: '{_Linha["IDPROD"]}'");
                                continue;
                            }

                            bool existeProd = false;
                            try
                            {
                                // A failure in the lookup is logged and rethrown, which ends the
                                // whole batch through the outer catch.
                                existeProd = _Consulta.Registro_ConsultaInfProdPosto(idVenda, idprod);
                            }
                            catch (Exception ex)
                            {
                                Log.SalvarLogDia("Erro", $"POSTOCXV: falha em Registro_ConsultaInfProdPosto: {ex}");
                                throw;
                            }

                            // When the lookup returns true, the item is logged and not inserted.
                            if (existeProd)
                            {
                                Log.SalvarLogDia("InfoPosto", $"Item já existente (IDVENDA={idVenda}, IDPROD={idprod}). Não será inserido.");
                            }
                            else
                            {
                                StringBuilder _Sql = new StringBuilder();
                                _Sql.AppendLine("INSERT INTO POSTOCXV");
                                _Sql.AppendLine("(IDVENDA, NUMCUP, IDPROD, CODPRO, VALUNI, QTD, VALTOT, DATVEN, CANCEL) VALUES (");
                                // The insert uses the raw cell text of IDVENDA and IDPROD, not the
                                // parsed Guid values.
                                _Sql.AppendFormat("'{0}', ", _Linha["IDVENDA"]);
                                _Sql.AppendFormat("  {0}, ", _Linha["NUMCUP"]);
                                _Sql.AppendFormat("'{0}', ", _Linha["IDPROD"]);
                                _Sql.AppendFormat("'{0}', ", _Linha["CODPRO"]);
                                _Sql.AppendFormat("CAST(STRTRAN('{0}', ',','.') AS NUMERIC), ", _Linha["VALUNI"]);
                                _Sql.AppendFormat("CAST(STRTRAN('{0}', ',','.') AS NUMERIC), ", _Linha["QTD"]);
                                _Sql.AppendFormat("CAST(STRTRAN('{0}', ',','.') AS NUMERIC), ", _Linha["VALTOT"]);
                                _Sql.AppendFormat("CTOD('{0}')", _Linha["DATVEN"]);
                                // Closes the VALUES list, with CANCEL always set to 0.
                                _Sql.AppendFormat($", 0);");

                                Log.SalvarLogDia("InfoPosto", "SQL: " + _Sql.ToString());

                                try
                                {
                                    Log.SalvarLogDia("InfoPosto", $"Inserindo PostoCxv Id: {_Linha["IDVENDA"]}");
                                    _ConexaoOle.ExecutaSqlOledb(_Sql.ToString());
                                    if (_ConexaoOle.RetNumero == 1)
                                    {
                                        Log.SalvarLogDia("InfoPosto", "POSTOCXV falhou: " + _ConexaoOle.RetTexto);
                                        throw new Exception(_ConexaoOle.RetTexto);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.SalvarLogDia("InfoPosto", ex.ToString());
                                    throw;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception _Err)
            {
                // Every rethrown failure ends here: RetNumero becomes 1, RetTexto gets the
                // message, and the full exception is logged.
                this.RetNumero = 1;
                this.RetTexto = _Err.Message;
                Log.SalvarLogDia("InfoPosto", _Err.ToString());
            }
        }
    }
}
