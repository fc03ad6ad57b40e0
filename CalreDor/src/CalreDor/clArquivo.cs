/*
 * Builds the XML loads that point-of-sale terminals and apps download, and keeps the store
 * folders, DBF template files and saved receipt XML on disk. Each private serializer opens its own
 * clDatabase, gets one table, names its rows "row" and maps every column to an attribute, then
 * writes it with DataTable.WriteXml and renames the DocumentElement root to a tb-prefixed section
 * name; an empty string means that section is left out. The public Registro_RetArquivo* and
 * RetArquivo methods join these sections inside one <cadastros> element, encode it as UTF-8 and
 * compress it with Zip.ComprimirArquivo. Which query runs depends on the static
 * clDatabase.VersaoProsuper, and the PDV load splits product tables into pages tracked per
 * terminal in clSincronizacao. The folder, DBF and file-saving methods report their outcome
 * through the inherited RetNumero and RetTexto, with 0 for success and 1 for failure.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using Zenlenex_Framework.Util;
using System.Windows.Forms;
using CalreDor.Classes;

namespace CalreDor
{
    /// <summary>
    /// Takes RetNumero and RetTexto from clPropriedades, since they are not declared here. Those
    /// two members are the only instance state. Each helper creates a fresh clDatabase, so no
    /// connection or query result is kept between calls.
    /// </summary>
    public class clArquivo : Zenlenex_Framework.Util.clPropriedades
    {
        /// <summary>
        /// Sets the logging switch through the type name, so it is a static setting. Creating any
        /// clArquivo therefore turns logging on for the whole process, and the Log.SalvarLogDia
        /// calls below write entries from then on.
        /// </summary>
        public clArquivo()
        {
            Zenlenex_Framework.Util.Log.HabilitarLog = true;
        }

        #region Cadastro Dados Electra
        /// <summary>
        /// Serializes tbCadastroDadosElectra under &lt;tbCadastroDados&gt;, the same section name
        /// CadastroDados uses for the normal load. A null table and a table with zero rows both
        /// give an empty string, so the caller appends nothing for this section.
        /// </summary>
        private string CadastroDadosElectra()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtCadastroDados = objDatabase.tbCadastroDadosElectra();

            if (dtCadastroDados == null)
                return string.Empty;

            if (dtCadastroDados.Rows.Count == 0)
                return string.Empty;

            // Naming the table "row" makes WriteXml write one <row> element for each DataRow. The
            // other serializers in this class rely on the same step.
            dtCadastroDados.TableName = "row";

            // Attribute mapping puts each column into an attribute of its <row> element instead of
            // a child element. For example, columns id=5 and nome=A give <row id="5" nome="A" />.
            foreach (DataColumn dtcId in dtCadastroDados.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            // With no DataSet around it, DataTable.WriteXml wraps the rows in a <DocumentElement>
            // root. IgnoreSchema keeps the inline XSD out, so only data goes into the load.
            dtCadastroDados.WriteXml(strXML, XmlWriteMode.IgnoreSchema);

            // Only the root tags can match, because the writer escapes angle brackets inside
            // attribute values. The last Replace collapses each doubled _x005F sequence into a
            // single one. Only the two Cadastro serializers, CadastroDados and LojaDados take that
            // step.
            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbCadastroDados>")
                .Replace("</DocumentElement>", "</tbCadastroDados>")
                .Replace("_x005F_x005F", "_x005F");
        }
        #endregion Cadastro Dados Electra

        #region Produto NCM Electra
        /// <summary>
        /// Serializes tbProdutoNCMsElectra under &lt;tbProdutoNcms&gt;, the section name ProdutoNCM
        /// also writes. A null or empty table gives an empty string.
        /// </summary>
        private string ProdutoNCMElectra()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtProdutoNCMs = objDatabase.tbProdutoNCMsElectra();

            if (dtProdutoNCMs == null)
                return string.Empty;

            if (dtProdutoNCMs.Rows.Count == 0)
                return string.Empty;

            dtProdutoNCMs.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoNCMs.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            // The third argument, writeHierarchy, only adds rows of related child tables. These
            // tables come back alone, so the output equals the two-argument form used in
            // CadastroDadosElectra.
            dtProdutoNCMs.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoNcms>")
                .Replace("</DocumentElement>", "</tbProdutoNcms>");
        }
        #endregion Produto NCM

        #region Produto Dados Electra
        /// <summary>
        /// Serializes tbProdutoDadosElectra under &lt;tbProdutoDados&gt;. A null result or zero
        /// rows gives an empty string, and no version check applies on this path.
        /// </summary>
        private string ProdutoDadosElectra()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtProdutoDados = objDatabase.tbProdutoDadosElectra();

            if (dtProdutoDados == null)
                return string.Empty;

            if (dtProdutoDados.Rows.Count == 0)
                return string.Empty;

            dtProdutoDados.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoDados.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoDados.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoDados>")
                .Replace("</DocumentElement>", "</tbProdutoDados>");
        }
        #endregion Produto Dados Electra

        #region Produto Codigos Electra
        /// <summary>
        /// Serializes tbProdutoCodigosElectra under &lt;tbProdutoCodigos&gt;, with the same null
        /// and zero-row handling as the other Electra sections.
        /// </summary>
        private string ProdutoCodigosElectra()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtProdutoCodigos = objDatabase.tbProdutoCodigosElectra();

            if (dtProdutoCodigos == null)
                return string.Empty;

            if (dtProdutoCodigos.Rows.Count == 0)
                return string.Empty;

            dtProdutoCodigos.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoCodigos.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoCodigos.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoCodigos>")
                .Replace("</DocumentElement>", "</tbProdutoCodigos>");
        }
        #endregion Produto Codigos Electra

        #region Produto Preços Electra
        /// <summary>
        /// Serializes tbProdutoPrecosElectra under &lt;tbProdutoPrecos&gt;. It returns an empty
        /// string when the query gives null or no rows.
        /// </summary>
        private string ProdutoPrecosElectra()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtProdutoPrecos = objDatabase.tbProdutoPrecosElectra();

            if (dtProdutoPrecos == null)
                return string.Empty;

            if (dtProdutoPrecos.Rows.Count == 0)
                return string.Empty;

            dtProdutoPrecos.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoPrecos.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoPrecos.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoPrecos>")
                .Replace("</DocumentElement>", "</tbProdutoPrecos>");
        }
        #endregion Produto Preços Electra

        #region Produto Dados Reciclo

        /// <summary>
        /// Serializes tbProdutoDadosReciclo under &lt;tbProdutoDados&gt;, the same section name as
        /// the Electra and PDV product data. A null or empty table gives an empty string.
        /// </summary>
        private string ProdutoDadosReciclo()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtProdutoDados = objDatabase.tbProdutoDadosReciclo();

            if (dtProdutoDados == null)
                return string.Empty;

            if (dtProdutoDados.Rows.Count == 0)
                return string.Empty;

            dtProdutoDados.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoDados.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoDados.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoDados>")
                .Replace("</DocumentElement>", "</tbProdutoDados>");
        }
        #endregion Produto Dados Reciclo

        #region Produto Codigos Reciclo
        /// <summary>
        /// Serializes tbProdutoCodigosReciclo under &lt;tbProdutoCodigos&gt;. A null or empty table
        /// gives an empty string.
        /// </summary>
        private string ProdutoCodigosReciclo()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtProdutoCodigos = objDatabase.tbProdutoCodigosReciclo();

            if (dtProdutoCodigos == null)
                return string.Empty;

            if (dtProdutoCodigos.Rows.Count == 0)
                return string.Empty;

            dtProdutoCodigos.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoCodigos.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoCodigos.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoCodigos>")
                .Replace("</DocumentElement>", "</tbProdutoCodigos>");
        }
        #endregion Produto Codigos Reciclo

        #region Produto Preços Reciclo
        /// <summary>
        /// Serializes tbProdutoPrecosReciclo under &lt;tbProdutoPrecos&gt;. A null or empty table
        /// gives an empty string.
        /// </summary>
        private string ProdutoPrecosReciclo()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtProdutoPrecos = objDatabase.tbProdutoPrecosReciclo();

            if (dtProdutoPrecos == null)
                return string.Empty;

            if (dtProdutoPrecos.Rows.Count == 0)
                return string.Empty;

            dtProdutoPrecos.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoPrecos.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoPrecos.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoPrecos>")
                .Replace("</DocumentElement>", "</tbProdutoPrecos>");
        }
        #endregion Produto Preços Reciclo

        #region Cadastro Dados Reciclo
        /// <summary>
        /// Serializes tbCadastroFornecedoresReciclo under the customer section name
        /// &lt;tbCadastroDados&gt;. Unlike its neighbours it goes straight to serialization with no
        /// null or row-count test before it.
        /// </summary>
        private string CadastroDadosReciclo()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtCadastroDados = objDatabase.tbCadastroFornecedoresReciclo();

            dtCadastroDados.TableName = "row";

            foreach (DataColumn dtcId in dtCadastroDados.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            // This is the two-argument WriteXml form, followed by the same _x005F clean-up as
            // CadastroDadosElectra.
            dtCadastroDados.WriteXml(strXML, XmlWriteMode.IgnoreSchema);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbCadastroDados>")
                .Replace("</DocumentElement>", "</tbCadastroDados>")
                .Replace("_x005F_x005F", "_x005F");
        }
        #endregion Cadastro Dados Reciclo



        #region Cadastro Login
        /// <summary>
        /// clDatabase.tbCadastroLogin returns the finished section text itself. The row and
        /// attribute shaping done elsewhere in this class is therefore not applied here.
        /// </summary>
        private string CadastroLogins()
        {
            clDatabase objDatabase = new clDatabase();
            return objDatabase.tbCadastroLogin();
        }

        /// <summary>
        /// App variant of the login section: it serializes tbCadastroLoginApp under
        /// &lt;tbCadastroLogins&gt;. Only a null table yields an empty string. A table with no rows
        /// is still written.
        /// </summary>
        private string CadastroLoginsApp()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtCadastroLogins = objDatabase.tbCadastroLoginApp();

            if (dtCadastroLogins == null)
                return string.Empty;

            dtCadastroLogins.TableName = "row";

            foreach (DataColumn dtcId in dtCadastroLogins.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtCadastroLogins.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbCadastroLogins>")
                .Replace("</DocumentElement>", "</tbCadastroLogins>");
        }
        #endregion Cadastro Login

        #region Cadastro Permissoes
        /// <summary>
        /// Like CadastroLogins, this passes through the string that
        /// clDatabase.tbCadastroLoginPermissoes builds, with no shaping in this class.
        /// </summary>
        private string CadastroLoginPermissoes()
        {
            clDatabase objDatabase = new clDatabase();
            return objDatabase.tbCadastroLoginPermissoes();
        }

        /// <summary>
        /// App variant of the permissions section, written under &lt;tbCadastroLoginPermissoes&gt;.
        /// There is only a null check, so an empty table still goes through WriteXml.
        /// </summary>
        private string CadastroLoginPermissoesApp()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtCadastroLoginPermissoes = objDatabase.tbCadastroLoginPermissoesApp();

            if (dtCadastroLoginPermissoes == null)
                return string.Empty;

            dtCadastroLoginPermissoes.TableName = "row";

            foreach (DataColumn dtcId in dtCadastroLoginPermissoes.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtCadastroLoginPermissoes.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbCadastroLoginPermissoes>")
                .Replace("</DocumentElement>", "</tbCadastroLoginPermissoes>");
        }
        #endregion Cadastro Permissoes

        #region Loja_Dados
        /// <summary>
        /// Serializes the store data of company xIdEmpresa under &lt;tbLojaDados&gt;. Null or zero
        /// rows give an empty string. It applies the same _x005F clean-up as the customer sections.
        /// </summary>
        private string LojaDados(int xIdEmpresa)
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtLojaDados = objDatabase.tbLojaDados(xIdEmpresa);

            if (dtLojaDados == null)
                return string.Empty;

            if (dtLojaDados.Rows.Count == 0)
                return string.Empty;

            dtLojaDados.TableName = "row";

            foreach (DataColumn dtcId in dtLojaDados.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtLojaDados.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbLojaDados>")
                .Replace("</DocumentElement>", "</tbLojaDados>")
                .Replace("_x005F_x005F", "_x005F");
        }
        #endregion Loja_Dados

        #region LojaConfigs
        /// <summary>
        /// ObterEmpresaAutoAtendimento returns a bool, as its use in an if in CaixaConfigs shows.
        /// That bool is passed with the company id to tbLojaConfigs, which returns the finished
        /// section text.
        /// </summary>
        private string LojaConfigs(int xIdEmpresa)
        {
            clDatabase objDatabase = new clDatabase();
            return objDatabase.tbLojaConfigs(objDatabase.ObterEmpresaAutoAtendimento(xIdEmpresa), xIdEmpresa);
        }

        /// <summary>
        /// Returns tbCaixaConfigs only when ObterEmpresaAutoAtendimento is true for the company.
        /// Every other company gets an empty string, so the load has no caixa configuration section
        /// for it.
        /// </summary>
        private string CaixaConfigs(int xIdEmpresa)
        {
            clDatabase objDatabase = new clDatabase();
            if (objDatabase.ObterEmpresaAutoAtendimento(xIdEmpresa))
                return objDatabase.tbCaixaConfigs();
            return string.Empty;
        }
        #endregion LojaConfigs

        #region Produto_TabPrecos
        /// <summary>
        /// Chooses the price-table query by VersaoProsuper. Versions below 4 use the base query,
        /// and 4 or 5 use the V4 query. Any higher version gets null and therefore an empty string.
        /// A table with zero rows is still written under &lt;tbProdutoTabPrecos&gt;.
        /// </summary>
        private string ProdutoTabPrecos()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtProdutoTabPrecos;

            if (clDatabase.VersaoProsuper < 4)
                dtProdutoTabPrecos = objDatabase.tbProdutoTabPrecos();
            else if (clDatabase.VersaoProsuper == 4 || clDatabase.VersaoProsuper == 5)
                dtProdutoTabPrecos = objDatabase.tbProdutoTabPrecosProsuperV4();
            else
                dtProdutoTabPrecos = null;

            if (dtProdutoTabPrecos == null)
                return string.Empty;

            dtProdutoTabPrecos.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoTabPrecos.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoTabPrecos.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoTabPrecos>")
                .Replace("</DocumentElement>", "</tbProdutoTabPrecos>");
        }
        #endregion Produto_TabPrecos

        #region Produto_Pagamentos
        /// <summary>
        /// Serializes tbProdutoPagamentos under &lt;tbProdutoPagamentos&gt;, with the same query
        /// for every version. Only null is turned into an empty string.
        /// </summary>
        private string ProdutoPagamentos()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtProdutoPagamentos = objDatabase.tbProdutoPagamentos();

            if (dtProdutoPagamentos == null)
                return string.Empty;

            dtProdutoPagamentos.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoPagamentos.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoPagamentos.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoPagamentos>")
                .Replace("</DocumentElement>", "</tbProdutoPagamentos>");
        }


        #endregion Produto_Pagamentos

        #region TemProdutoAlterado
        /// <summary>
        /// Passes straight through to clDatabase. The partial PDV load uses its answer to decide
        /// whether any product or promotion section is built at all.
        /// </summary>
        private bool TemProdutoAlterado(int xTpArquivo, string xDataUpdate, int xIdEmpresa)
        {
            clDatabase objDatabase = new clDatabase();
            return objDatabase.TemProdutoAlterado(xTpArquivo, xDataUpdate, xIdEmpresa);

        }
        #endregion TemProdutoAlterado

        #region Produto_NCM
        /// <summary>
        /// Serializes the NCM rows for the sync type and update date under &lt;tbProdutoNcms&gt;.
        /// xRetNumero ends at 0 when rows were written. It ends at 1 when the version has no query,
        /// the query returns null or it returns no rows. RetArquivo and Registro_RetArquivoCargaApp
        /// use that 1 to decide whether product sections are sent.
        /// </summary>
        private string ProdutoNCM(int xTpArquivo, string xDataUpdate, int xIdEmpresa, out int xRetNumero)
        {
            xRetNumero = 0;
            clDatabase objDatabase = new clDatabase();
            DataTable dtProdutoNCMs;

            // Only versions below 3 and 4 or 5 pass xIdEmpresa. The version 3 query is called
            // without a company.
            if (clDatabase.VersaoProsuper < 3)
                dtProdutoNCMs = objDatabase.tbProdutoNCMs(xTpArquivo, xDataUpdate, xIdEmpresa);
            else if (clDatabase.VersaoProsuper == 3)
                dtProdutoNCMs = objDatabase.tbProdutoNCMsProsuperV3(xTpArquivo, xDataUpdate);
            else if (clDatabase.VersaoProsuper == 4 || clDatabase.VersaoProsuper == 5)
                dtProdutoNCMs = objDatabase.tbProdutoNCMsGartetiaV4(xTpArquivo, xDataUpdate, xIdEmpresa);
            else
                dtProdutoNCMs = null;

            // Versions above 5 also reach this branch, because the chain sets the table to null
            // for them.
            if (dtProdutoNCMs == null)
            {
                xRetNumero = 1;
                return string.Empty;
            }

            if (dtProdutoNCMs.Rows.Count == 0)
            {
                xRetNumero = 1;
                return string.Empty;
            }

            dtProdutoNCMs.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoNCMs.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoNCMs.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoNcms>")
                .Replace("</DocumentElement>", "</tbProdutoNcms>");
        }
        #endregion Produto_NCM

        #region Produto_Impostos
        /// <summary>
        /// Serializes product taxes under &lt;tbProdutoImpostos&gt;, with the same 0/1 flag rule as
        /// ProdutoNCM. Versions 4 and 5 share tbProdutoImpostosProsuperV4, the only query that
        /// receives xEmpresaRegime. Version 3 gets neither the company nor the regime.
        /// </summary>
        private string ProdutoImpostos(int xTpArquivo, string xDataUpdate, int xEmpresaId, int xEmpresaRegime, out int xRetNumero)
        {
            xRetNumero = 0;
            clDatabase objDatabase = new clDatabase();
            DataTable dtProdutoImpostos;
            if (clDatabase.VersaoProsuper < 3)
                dtProdutoImpostos = objDatabase.tbProdutoImpostos(xTpArquivo, xDataUpdate, xEmpresaId);
            else if (clDatabase.VersaoProsuper == 3)
                dtProdutoImpostos = objDatabase.tbProdutoImpostosGartetiaV3(xTpArquivo, xDataUpdate);
            else if (clDatabase.VersaoProsuper == 4)
                dtProdutoImpostos = objDatabase.tbProdutoImpostosProsuperV4(xTpArquivo, xDataUpdate, xEmpresaId, xEmpresaRegime);
            else if (clDatabase.VersaoProsuper == 5)
                dtProdutoImpostos = objDatabase.tbProdutoImpostosProsuperV4(xTpArquivo, xDataUpdate, xEmpresaId, xEmpresaRegime);
            else
                dtProdutoImpostos = null;

            if (dtProdutoImpostos == null)
            {
                xRetNumero = 1;
                return string.Empty;
            }

            if (dtProdutoImpostos.Rows.Count == 0)
            {
                xRetNumero = 1;
                return string.Empty;
            }

            dtProdutoImpostos.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoImpostos.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoImpostos.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);
            // If building the final string throws OutOfMemoryException, the row count is logged
            // and GC.Collect(2) forces a collection of generations 0 through 2. The same
            // conversion then runs once more. A second failure is not caught here and leaves the
            // method.
            try
            {
                return strXML.ToString().Replace("<DocumentElement>", "<tbProdutoImpostos>")
                    .Replace("</DocumentElement>", "</tbProdutoImpostos>");
            }
            catch (OutOfMemoryException)
            {
                Log.SalvarLogDia("Erro", string.Format("Erro ao serializar xml. Quantidade: {0}", dtProdutoImpostos.Rows.Count));
                GC.Collect(2);
                return strXML.ToString().Replace("<DocumentElement>", "<tbProdutoImpostos>")
                    .Replace("</DocumentElement>", "</tbProdutoImpostos>");
            }
        }
        #endregion Produto_Impostos

        #region Produto_Kit
        /// <summary>
        /// Only versions 4 and 5 have a kit query, which is written under &lt;tbProdutoKits&gt;.
        /// Every other version returns an empty string with xRetNumero 1, the same result as a
        /// query with no rows.
        /// </summary>
        private string ProdutosKit(int xTpArquivo, string xDataUpdate, int xIdEmpresa, out int xRetNumero)
        {
            xRetNumero = 0;
            clDatabase objDatabase = new clDatabase();
            DataTable dtProdutoKits;

            if (clDatabase.VersaoProsuper < 3)
                dtProdutoKits = null;
            else if (clDatabase.VersaoProsuper == 3)
                dtProdutoKits = null;
            else if (clDatabase.VersaoProsuper == 4 || clDatabase.VersaoProsuper == 5)
                dtProdutoKits = objDatabase.tbProdutosKitProsuperV4(xTpArquivo, xDataUpdate, xIdEmpresa);
            else
                dtProdutoKits = null;

            if (dtProdutoKits == null)
            {
                xRetNumero = 1;
                return string.Empty;
            }

            if (dtProdutoKits.Rows.Count == 0)
            {
                xRetNumero = 1;
                return string.Empty;
            }

            dtProdutoKits.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoKits.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoKits.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoKits>")
                .Replace("</DocumentElement>", "</tbProdutoKits>");
        }
        #endregion Produto_Kit

        #region Produto_KitDesativados
        /// <summary>
        /// Only version 4 queries deactivated kits, written under &lt;tbProdutoKitsDesativados&gt;.
        /// Version 5 falls into the final null branch like versions 3 and below, so it gets an
        /// empty string and flag 1.
        /// </summary>
        private string ProdutosKitDesativados(int xTpArquivo, string xDataUpdate, int xIdEmpresa, out int xRetNumero)
        {
            xRetNumero = 0;
            clDatabase objDatabase = new clDatabase();
            DataTable dtProdutoKits;

            if (clDatabase.VersaoProsuper < 3)
                dtProdutoKits = null;
            else if (clDatabase.VersaoProsuper == 3)
                dtProdutoKits = null;
            else if (clDatabase.VersaoProsuper == 4)
                dtProdutoKits = objDatabase.tbProdutosKitDesativadosProsuperV4(xTpArquivo, xDataUpdate, xIdEmpresa);
            else
                dtProdutoKits = null;

            if (dtProdutoKits == null)
            {
                xRetNumero = 1;
                return string.Empty;
            }

            if (dtProdutoKits.Rows.Count == 0)
            {
                xRetNumero = 1;
                return string.Empty;
            }

            dtProdutoKits.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoKits.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoKits.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoKitsDesativados>")
                .Replace("</DocumentElement>", "</tbProdutoKitsDesativados>");
        }
        #endregion Produto_KitDesativados

        /// <summary>
        /// Reads the pro_total column of the first row of tbProdutoDadosTotal and converts it with
        /// Converte.CInt. A null or empty result counts as 0 products. The PDV load divides this
        /// total by its page size to get TotalPaginas.
        /// </summary>
        private int ObterTotalProdutoDados(int xTpArquivo, int xIdEmpresa)
        {
            clDatabase objDatabase = new clDatabase();
            var tbProdutoDados = objDatabase.tbProdutoDadosTotal(xTpArquivo, xIdEmpresa);

            if (tbProdutoDados == null)
                return 0;

            if (tbProdutoDados.Rows.Count == 0)
                return 0;

            return Zenlenex_Framework.Util.Converte.CInt(tbProdutoDados.Rows[0]["pro_total"]);
        }

        #region Produto_Dados
        /// <summary>
        /// Serializes product rows under &lt;tbProdutoDados&gt;. Only the version 5 path uses
        /// paging. There xPagina counts from zero and xRegistroPagina is the page size, and a page
        /// size of 0 returns the whole result. Other versions ignore both paging arguments.
        /// </summary>
        private string ProdutoDados(int xTpArquivo, string xDataUpdate, int xIdEmpresa, int xPagina, int xRegistroPagina)
        {

            // Starts as null so the null check below covers the final branch for unknown versions.
            DataTable dtProdutoDados = null;
            clDatabase objDatabase = new clDatabase();

            //::Verificar se a versão do prosuper é menor que a v.3
            if (clDatabase.VersaoProsuper < 3)
                dtProdutoDados = objDatabase.tbProdutoDados(xTpArquivo, xDataUpdate, xIdEmpresa);
            //::Verificar se a versão do prosuper é igual a v.3
            else if (clDatabase.VersaoProsuper == 3)
                dtProdutoDados = objDatabase.tbProdutoDadosGartetiaV3(xTpArquivo, xDataUpdate);
            //::Verificar se a versão do prosuper é igual a v.4
            else if (clDatabase.VersaoProsuper == 4)
                dtProdutoDados = objDatabase.tbProdutoDadosGartetiaV4(xTpArquivo, xDataUpdate, xIdEmpresa);
            //::Verificar se a versão do prosuper é igual a v.5
            else if (clDatabase.VersaoProsuper == 5)
            {
                dtProdutoDados = objDatabase.tbProdutoDadosGartetiaV4(xTpArquivo, xDataUpdate, xIdEmpresa);

                if (xRegistroPagina != 0)
                {
                    // Rows to skip are found by int multiplication. With page size 30000, page 2
                    // skips 60000 rows and takes the next 30000. The product stays within int
                    // range for pages up to 71582.
                    int limite = xPagina * xRegistroPagina;

                    // The page is cut from the full query result on every call. Pages therefore
                    // line up across calls only if the query returns rows in the same order each
                    // time. A page past the end, or an empty result, gives an empty table, so the
                    // section is left out.
                    var vPagina = dtProdutoDados.AsEnumerable().Skip(limite).Take(xRegistroPagina).ToList();
                    // CopyToDataTable throws on an empty sequence. The empty case therefore uses
                    // Clone, which copies the columns without any rows.
                    dtProdutoDados = vPagina.Count > 0 ? vPagina.CopyToDataTable() : dtProdutoDados.Clone();
                }
            }
            else
                dtProdutoDados = null;

            if (dtProdutoDados == null)
                return string.Empty;

            if (dtProdutoDados.Rows.Count == 0)
                return string.Empty;

            dtProdutoDados.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoDados.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoDados.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoDados>")
                .Replace("</DocumentElement>", "</tbProdutoDados>");
        }
        #endregion Produto_Dados

        #region Produto_Codigos
        /// <summary>
        /// Same version and paging rules as ProdutoDados, written under &lt;tbProdutoCodigos&gt;.
        /// Both paging parameters default to 0, so callers that leave them out get the whole
        /// result.
        /// </summary>
        private string ProdutoCodigos(int xTpArquivo, string xDataUpdate, int xIdEmpresa, int xPagina = 0,
              int xRegistroPagina = 0)
        {
            DataTable dtProdutoCodigos;
            clDatabase objDatabase = new clDatabase();

            //::Verificar se a versão do prosuper é menor que a v.3
            if (clDatabase.VersaoProsuper < 3)
                dtProdutoCodigos = objDatabase.tbProdutoCodigos(xTpArquivo, xDataUpdate, xIdEmpresa);
            //::Verificar se a versão do prosuper é igual a v.3
            else if (clDatabase.VersaoProsuper == 3)
                dtProdutoCodigos = objDatabase.tbProdutoCodigosGartetiaV3(xTpArquivo, xDataUpdate);
            //::Verificar se a versão do prosuper é igual a v.4
            else if (clDatabase.VersaoProsuper == 4)
                dtProdutoCodigos = objDatabase.tbProdutoCodigosGartetiaV4(xTpArquivo, xDataUpdate, xIdEmpresa);
            //::Verificar se a versão do prosuper é igual a v.5
            else if (clDatabase.VersaoProsuper == 5)
            {
                dtProdutoCodigos = objDatabase.tbProdutoCodigosGartetiaV4(xTpArquivo, xDataUpdate, xIdEmpresa);

                if (xRegistroPagina != 0)
                {
                    // Uses the same skip arithmetic as ProdutoDados. Calls with equal xPagina and
                    // xRegistroPagina therefore select the same slice positions in each product
                    // table.
                    int limite = xPagina * xRegistroPagina;

                    var vPagina = dtProdutoCodigos.AsEnumerable().Skip(limite).Take(xRegistroPagina).ToList();
                    // Clone keeps the columns when the page is empty, because CopyToDataTable
                    // cannot build a table from no rows.
                    dtProdutoCodigos = vPagina.Count > 0 ? vPagina.CopyToDataTable() : dtProdutoCodigos.Clone();
                }
            }
            else
                dtProdutoCodigos = null;

            if (dtProdutoCodigos == null)
                return string.Empty;

            if (dtProdutoCodigos.Rows.Count == 0)
                return string.Empty;

            dtProdutoCodigos.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoCodigos.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoCodigos.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoCodigos>")
                .Replace("</DocumentElement>", "</tbProdutoCodigos>");
        }
        #endregion Produto_Codigos

        #region Produto_Precos
        /// <summary>
        /// Serializes product prices under &lt;tbProdutoPrecos&gt;. Versions 4 and 5 both use
        /// tbProdutoPrecosProsuperV4, and only version 5 slices the result into pages.
        /// </summary>
        private string ProdutoPrecos(int xTpArquivo, string xDataUpdate, int xIdEmpresa,
            int xPagina = 0, int xRegistroPagina = 0)
        {
            DataTable dtProdutoPrecos;
            clDatabase objDatabase = new clDatabase();

            //::Verificar se a versão do prosuper é menor que a v.3
            if (clDatabase.VersaoProsuper < 3)
                dtProdutoPrecos = objDatabase.tbProdutoPrecos(xTpArquivo, xDataUpdate, xIdEmpresa);
            //::Verificar se a versão do prosuper é igual a v.3
            else if (clDatabase.VersaoProsuper == 3)
                dtProdutoPrecos = objDatabase.tbProdutoPrecosGartetiaV3(xTpArquivo, xDataUpdate);
            //::Verificar se a versão do prosuper é igual a v.4
            else if (clDatabase.VersaoProsuper == 4)
                dtProdutoPrecos = objDatabase.tbProdutoPrecosProsuperV4(xTpArquivo, xDataUpdate, xIdEmpresa);
            //::Verificar se a versão do prosuper é igual a v.5
            else if (clDatabase.VersaoProsuper == 5)
            {
                dtProdutoPrecos = objDatabase.tbProdutoPrecosProsuperV4(xTpArquivo, xDataUpdate, xIdEmpresa);

                if (xRegistroPagina != 0)
                {
                    int limite = xPagina * xRegistroPagina;

                    var vPagina = dtProdutoPrecos.AsEnumerable().Skip(limite).Take(xRegistroPagina).ToList();
                    // An empty page becomes a column-only clone, which the row-count check below
                    // turns into an empty string.
                    dtProdutoPrecos = vPagina.Count > 0 ? vPagina.CopyToDataTable() : dtProdutoPrecos.Clone();
                }
            }
            else
                dtProdutoPrecos = null;

            if (dtProdutoPrecos == null)
                return string.Empty;

            if (dtProdutoPrecos.Rows.Count == 0)
                return string.Empty;

            dtProdutoPrecos.TableName = "row";

            foreach (DataColumn dtcId in dtProdutoPrecos.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtProdutoPrecos.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbProdutoPrecos>")
                .Replace("</DocumentElement>", "</tbProdutoPrecos>");
        }
        #endregion Produto_Precos

        #region Cadastro_Pagamentos
        /// <summary>
        /// Chooses the payment-method query by version: below 4 the base query, and 4 or 5 the V4
        /// query. It performs no null or row-count check before serializing under
        /// &lt;tbCadastroPagamentos&gt;.
        /// </summary>
        private string CadastroPagamentos()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtCadastroPagamentos;

            if (clDatabase.VersaoProsuper < 4)
                dtCadastroPagamentos = objDatabase.tbCadastroPagamentos();
            else if (clDatabase.VersaoProsuper == 4 || clDatabase.VersaoProsuper == 5)
                dtCadastroPagamentos = objDatabase.tbCadastroPagamentosProsuperV4();
            else
                dtCadastroPagamentos = null;

            dtCadastroPagamentos.TableName = "row";

            foreach (DataColumn dtcId in dtCadastroPagamentos.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtCadastroPagamentos.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbCadastroPagamentos>")
                .Replace("</DocumentElement>", "</tbCadastroPagamentos>");
        }
        #endregion Cadastro_Pagamentos

        #region Cadastro_Dados
        /// <summary>
        /// Serializes customer rows for the sync type and update date under
        /// &lt;tbCadastroDados&gt;. xRetNumero is 0 when rows exist and 1 when the query gives null
        /// or no rows. It uses the two-argument WriteXml and the _x005F clean-up.
        /// </summary>
        private string CadastroDados(int xTpArquivo, string xDataUpdate, out int xRetNumero)
        {
            xRetNumero = 0;

            clDatabase objDatabase = new clDatabase();

            DataTable dtCadastroDados = objDatabase.tbCadastroDados(xTpArquivo, xDataUpdate);

            if (dtCadastroDados == null)
            {
                xRetNumero = 1;
                return string.Empty;
            }

            if (dtCadastroDados.Rows.Count == 0)
            {
                xRetNumero = 1;
                return string.Empty;
            }
            dtCadastroDados.TableName = "row";

            foreach (DataColumn dtcId in dtCadastroDados.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtCadastroDados.WriteXml(strXML, XmlWriteMode.IgnoreSchema);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbCadastroDados>")
                .Replace("</DocumentElement>", "</tbCadastroDados>")
                .Replace("_x005F_x005F", "_x005F");
        }
        #endregion Cadastro_Dados

        #region Pag_Dados
        /// <summary>
        /// Serializes payment data for company xIdEmpresa under &lt;tbPagDados&gt;. Only null gives
        /// an empty string, so a query with no rows still yields a section.
        /// </summary>
        private string PagDados(int xIdEmpresa)
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtPagDados = objDatabase.tbPagDados(xIdEmpresa);

            if (dtPagDados == null)
                return string.Empty;

            dtPagDados.TableName = "row";

            foreach (DataColumn dtcId in dtPagDados.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtPagDados.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbPagDados>")
                .Replace("</DocumentElement>", "</tbPagDados>");
        }
        #endregion Pag_Dados

        #region Pag_Dados App
        /// <summary>
        /// App variant of PagDados, with no company argument. It is written under the same
        /// &lt;tbPagDados&gt; name.
        /// </summary>
        private string PagDadosApp()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtPagDados = objDatabase.tbPagDadosApp();

            if (dtPagDados == null)
                return string.Empty;

            dtPagDados.TableName = "row";

            foreach (DataColumn dtcId in dtPagDados.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtPagDados.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbPagDados>")
                .Replace("</DocumentElement>", "</tbPagDados>");
        }
        #endregion Pag_Dados App

        #region Pag_Planos
        /// <summary>
        /// Serializes payment plans for company xIdEmpresa under &lt;tbPagPlanos&gt;. A null result
        /// gives an empty string.
        /// </summary>
        private string PagPlanos(int xIdEmpresa)
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtPagPlanos = objDatabase.tbPagPlanos(xIdEmpresa);

            if (dtPagPlanos == null)
                return string.Empty;

            dtPagPlanos.TableName = "row";

            foreach (DataColumn dtcId in dtPagPlanos.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtPagPlanos.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbPagPlanos>")
                .Replace("</DocumentElement>", "</tbPagPlanos>");
        }
        #endregion Pag_Planos

        #region Pag_Planos App
        /// <summary>
        /// App variant of PagPlanos, with no company filter and the same section name.
        /// </summary>
        private string PagPlanosApp()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtPagPlanos = objDatabase.tbPagPlanosApp();

            if (dtPagPlanos == null)
                return string.Empty;

            dtPagPlanos.TableName = "row";

            foreach (DataColumn dtcId in dtPagPlanos.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtPagPlanos.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbPagPlanos>")
                .Replace("</DocumentElement>", "</tbPagPlanos>");
        }
        #endregion Pag_Planos App

        #region Pag_Opcoes
        /// <summary>
        /// Chooses the payment-option query by version: below 4 the base query, and 4 or 5 the V4
        /// query. Higher versions get an empty string. The result is written under
        /// &lt;tbPagOpcoes&gt;.
        /// </summary>
        private string PagOpcoes(int xIdEmpresa)
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtPagOpcoes;

            if (clDatabase.VersaoProsuper < 4)
                dtPagOpcoes = objDatabase.tbPagOpcoes(xIdEmpresa);
            else if (clDatabase.VersaoProsuper == 4 || clDatabase.VersaoProsuper == 5)
                dtPagOpcoes = objDatabase.tbPagOpcoesProsuperV4(xIdEmpresa);
            else
                dtPagOpcoes = null;

            if (dtPagOpcoes == null)
                return string.Empty;

            dtPagOpcoes.TableName = "row";

            foreach (DataColumn dtcId in dtPagOpcoes.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtPagOpcoes.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbPagOpcoes>")
                .Replace("</DocumentElement>", "</tbPagOpcoes>");
        }
        #endregion Pag_Opcoes

        #region Promocao_Dados
        /// <summary>
        /// Promotions exist only for versions 4 and 5. Every other version returns an empty string.
        /// A table with zero rows is still written under &lt;tbPromocaoDados&gt;.
        /// </summary>
        private string PromocaoDados(int xTpArquivo, string xDataUpdate, int xEmpresaId)
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtPromocaoDados;
            //:Verifica se a versão é igual a v.4 ou v.5
            if (clDatabase.VersaoProsuper == 4 || clDatabase.VersaoProsuper == 5)
                dtPromocaoDados = objDatabase.tbPromocaoDados(xTpArquivo, xDataUpdate, xEmpresaId);
            else
                dtPromocaoDados = null;

            if (dtPromocaoDados == null)
                return string.Empty;

            dtPromocaoDados.TableName = "row";

            foreach (DataColumn dtcId in dtPromocaoDados.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtPromocaoDados.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbPromocaoDados>")
                .Replace("</DocumentElement>", "</tbPromocaoDados>");
        }
        #endregion Promocao_Dados

        #region Promocao_Regras
        /// <summary>
        /// Same version gate as PromocaoDados, for the promotion rules written under
        /// &lt;tbPromocaoRegras&gt;.
        /// </summary>
        private string PromocaoRegras(int xTpArquivo, string xDataUpdate, int xEmpresaId)
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtPromocaoRegras;
            //:Verifica se a versão é igual a v.4 ou v.5
            if (clDatabase.VersaoProsuper == 4 || clDatabase.VersaoProsuper == 5)
                dtPromocaoRegras = objDatabase.tbPromocaoRegras(xTpArquivo, xDataUpdate, xEmpresaId);
            else
                dtPromocaoRegras = null;

            if (dtPromocaoRegras == null)
                return string.Empty;

            dtPromocaoRegras.TableName = "row";

            foreach (DataColumn dtcId in dtPromocaoRegras.Columns)
                dtcId.ColumnMapping = MappingType.Attribute;

            StringWriter strXML = new StringWriter();
            dtPromocaoRegras.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbPromocaoRegras>")
                .Replace("</DocumentElement>", "</tbPromocaoRegras>");
        }
        #endregion Promocao_Regras

        #region Promocao_Itens
        /// <summary>
        /// Same version gate as PromocaoDados, for the promotion items written under
        /// &lt;tbPromocaoItens&gt;.
        /// </summary>
        private string PromocaoItens(int xTpArquivo, string xDataUpdate, int xEmpresaId)
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtPromocaoItens;
            //:Verifica se a versão é igual a v.4 ou v.5
            if (clDatabase.VersaoProsuper == 4 || clDatabase.VersaoProsuper == 5)
                dtPromocaoItens = objDatabase.tbPromocaoItens(xTpArquivo, xDataUpdate, xEmpresaId);
            else
                dtPromocaoItens = null;

            if (dtPromocaoItens == null)
                return string.Empty;

            dtPromocaoItens.TableName = "row";

            foreach (DataColumn dtcId in dtPromocaoItens.Columns)
                dtcId.ColumnMapping = MappingType.Attribute;

            StringWriter strXML = new StringWriter();
            dtPromocaoItens.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbPromocaoItens>")
                .Replace("</DocumentElement>", "</tbPromocaoItens>");
        }
        #endregion Promocao_Itens

        #region Pag_Opcoes App
        /// <summary>
        /// App variant of PagOpcoes: one query with no company or version choice, written under
        /// &lt;tbPagOpcoes&gt;.
        /// </summary>
        private string PagOpcoesApp()
        {
            clDatabase objDatabase = new clDatabase();

            DataTable dtPagOpcoes = objDatabase.tbPagOpcoesApp();

            if (dtPagOpcoes == null)
                return string.Empty;

            dtPagOpcoes.TableName = "row";

            foreach (DataColumn dtcId in dtPagOpcoes.Columns)
            {
                dtcId.ColumnMapping = MappingType.Attribute;
            }

            StringWriter strXML = new StringWriter();
            dtPagOpcoes.WriteXml(strXML, XmlWriteMode.IgnoreSchema, true);

            return strXML.ToString()
                .Replace("<DocumentElement>", "<tbPagOpcoes>")
                .Replace("</DocumentElement>", "</tbPagOpcoes>");
        }
        #endregion Pag_Opcoes App

        #region Documentos

        /// <summary>
        /// Ensures {LetraRaiz}:\Zenlenex\Lojas\{store}\caixa{NNN}\Cupons\{year}\{MON} exists for
        /// the receipt date. Failure leaves RetNumero 1 and the exception message; no exception
        /// escapes.
        /// </summary>
        public void Verifica_PastaCupons(int xLoja, int xCaixa, DateTime xDataCupom)
        {
            RetNumero = 0;
            RetTexto = "Pastas verificadas com sucesso!";
            // Stores below 100 get two digits and larger ones three or more, so 7 gives "07" and
            // 123 gives "123". Caixa 5 gives "caixa005". The month folder is the abbreviated month
            // name of the current culture in upper case, so its text depends on the machine's
            // culture settings.
            DirectoryInfo dirPath1 = new DirectoryInfo(string.Format(@"{2}:\Zenlenex\Lojas\{0}\{1}\Cupons",
                xLoja < 100 ? xLoja.ToString("00") : xLoja.ToString("000"), "caixa" + xCaixa.ToString("000"), clDatabase.LetraRaiz));
            DirectoryInfo dirPath2 = new DirectoryInfo(string.Format(@"{3}:\Zenlenex\Lojas\{0}\{1}\Cupons\{2}",
                xLoja < 100 ? xLoja.ToString("00") : xLoja.ToString("000"), "caixa" + xCaixa.ToString("000"), xDataCupom.Year.ToString(), clDatabase.LetraRaiz));
            DirectoryInfo dirPath3 = new DirectoryInfo(string.Format(@"{4}:\Zenlenex\Lojas\{0}\{1}\Cupons\{2}\{3}",
                xLoja < 100 ? xLoja.ToString("00") : xLoja.ToString("000"), "caixa" + xCaixa.ToString("000"), xDataCupom.Year.ToString(),
                xDataCupom.ToString("MMM").ToUpper(), clDatabase.LetraRaiz));
            try
            {
                // DirectoryInfo.Create builds every missing parent as well. Each branch therefore
                // creates the deepest folder, and with it any missing level above. When all three
                // folders exist, nothing is done.
                if (!dirPath1.Exists)
                    dirPath3.Create();
                else if (!dirPath2.Exists)
                    dirPath3.Create();
                else if (!dirPath3.Exists)
                    dirPath3.Create();
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = erro.Message;
            }
        }

        /// <summary>
        /// Ensures {LetraRaiz}:\Zenlenex\Lojas\{store}\caixa{NNN} exists, using the same padding as
        /// the receipt folders.
        /// </summary>
        public void VerificarPastaCaixas(int xLoja, int xCaixa)
        {
            RetNumero = 0;
            RetTexto = "Pastas verificadas com sucesso!";
            // The three paths are the Lojas root, the store folder and the caixa folder. The store
            // path ends in a backslash, which DirectoryInfo accepts.
            DirectoryInfo dirPath1 = new DirectoryInfo(clDatabase.LetraRaiz + @":\Zenlenex\Lojas");
            DirectoryInfo dirPath2 = new DirectoryInfo(string.Format(@"{1}:\Zenlenex\Lojas\{0}\",
                xLoja < 100 ? xLoja.ToString("00") : xLoja.ToString("000"), clDatabase.LetraRaiz));
            DirectoryInfo dirPath3 = new DirectoryInfo(string.Format(@"{2}:\Zenlenex\Lojas\{0}\{1}",
                xLoja < 100 ? xLoja.ToString("00") : xLoja.ToString("000"), "caixa" + xCaixa.ToString("000"), clDatabase.LetraRaiz));
            try
            {
                // As in Verifica_PastaCupons, creating the deepest folder also creates any missing
                // parents, so any branch that runs leaves the whole chain in place.
                if (!dirPath1.Exists)
                    dirPath3.Create();
                else if (!dirPath2.Exists)
                    dirPath3.Create();
                else if (!dirPath3.Exists)
                    dirPath3.Create();
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = erro.Message;
            }
        }

        /// <summary>
        /// Copies the blank CXFECVEN.DBF and CXVENDA.DBF templates from the DBFs folder under
        /// Funcoes.CurrentDirectory into the caixa folder when they are absent. Existing files are
        /// left untouched. The caixa folder must already exist (VerificarPastaCaixas creates it).
        /// Otherwise File.Copy throws and the catch reports RetNumero 1 with the exception message.
        /// </summary>
        public void VerificarDBFsCaixa(int xLoja, int xCaixa)
        {
            RetNumero = 0;
            RetTexto = "Existência dos DBFs verificada com sucesso!";
            try
            {
                //FECHAMENTO
                string path1 = string.Format(@"{2}:\Zenlenex\Lojas\{0}\{1}", xLoja < 100 ? xLoja.ToString("00") :
                    xLoja.ToString("000"), "caixa" + xCaixa.ToString("000"), clDatabase.LetraRaiz);
                // File.Copy does not overwrite. A missing template file throws
                // FileNotFoundException, which ends up in the catch.
                if (!File.Exists(@path1 + @"\CXFECVEN.DBF"))
                {
                    File.Copy(Funcoes.CurrentDirectory + @"\DBFs\CXFECVEN.DBF", @path1 + @"\CXFECVEN.DBF");
                    // Checking again after the copy gives a clear message if the file is still not
                    // there. The return skips the second file, so only the first failure is
                    // reported.
                    if (!File.Exists(path1 + @"\CXFECVEN.DBF"))
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Não existe o arquivo CXFECVEN.DBF no caminho " + path1 + ".";
                        return;
                    }
                }

                //VENDAS
                path1 = string.Format(@"{2}:\Zenlenex\Lojas\{0}\{1}", xLoja < 100 ? xLoja.ToString("00") :
                    xLoja.ToString("000"), "caixa" + xCaixa.ToString("000"), clDatabase.LetraRaiz);
                // The path was rebuilt with the same arguments as before, so this is the same
                // caixa folder.
                if (!File.Exists(@path1 + @"\CXVENDA.DBF"))
                {
                    File.Copy(Funcoes.CurrentDirectory + @"\DBFs\CXVENDA.DBF", @path1 + @"\CXVENDA.DBF");
                    if (!File.Exists(path1 + @"\CXVENDA.DBF"))
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Não existe o arquivo CXVENDA.DBF no caminho " + path1 + ".";
                        return;
                    }
                }
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = erro.Message;
            }
        }

        /// <summary>
        /// Same copy-if-missing rule as VerificarDBFsCaixa. Here both POSTOCXF.DBF and POSTOCXV.DBF
        /// go into clDatabase.CaminhoServidor and not into a store folder.
        /// </summary>
        public void VerificarDBFsPosto()
        {
            RetNumero = 0;
            RetTexto = "Existência dos DBFs verificada com sucesso!";
            try
            {
                //FECHAMENTO
                string path1 = clDatabase.CaminhoServidor;
                if (!File.Exists(@path1 + @"\POSTOCXF.DBF"))
                {
                    File.Copy(Funcoes.CurrentDirectory + @"\DBFs\POSTOCXF.DBF", @path1 + @"\POSTOCXF.DBF");
                    if (!File.Exists(path1 + @"\POSTOCXF.DBF"))
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Não existe o arquivo POSTOCXF.DBF no caminho " + path1 + ".";
                        return;
                    }
                }

                //VENDAS
                if (!File.Exists(@path1 + @"\POSTOCXV.DBF"))
                {
                    File.Copy(Funcoes.CurrentDirectory + @"\DBFs\POSTOCXV.DBF", @path1 + @"\POSTOCXV.DBF");
                    if (!File.Exists(path1 + @"\POSTOCXV.DBF"))
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Não existe o arquivo POSTOCXV.DBF no caminho " + path1 + ".";
                        return;
                    }
                }
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = erro.Message;
            }
        }

        /// <summary>
        /// ETCOLETA.DBF goes into clDatabase.CaminhoServidor and ETITECOL.DBF into the store
        /// folder. Format "00" prints every digit, so store 123 gives "123", the same folder name
        /// the other methods build for it.
        /// </summary>
        public void VerificarDBFsColeta(int xLoja)
        {
            RetNumero = 0;
            RetTexto = "Existência dos DBFs verificada com sucesso!";
            try
            {
                //COLETA
                string path1 = clDatabase.CaminhoServidor;
                if (!File.Exists(@path1 + @"\ETCOLETA.DBF"))
                {
                    File.Copy(Funcoes.CurrentDirectory + @"\DBFs\ETCOLETA.DBF", @path1 + @"\ETCOLETA.DBF");
                    if (!File.Exists(path1 + @"\ETCOLETA.DBF"))
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Não existe o arquivo ETCOLETA.DBF no caminho " + path1 + ".";
                        return;
                    }
                }

                //ITENS
                path1 = string.Format(@"{1}:\Zenlenex\Lojas\{0}", xLoja.ToString("00"), clDatabase.LetraRaiz);
                // The store folder is not created here. If it is missing, File.Copy throws and the
                // catch sets RetNumero 1.
                if (!File.Exists(@path1 + @"\ETITECOL.DBF"))
                {
                    File.Copy(Funcoes.CurrentDirectory + @"\DBFs\ETITECOL.DBF", @path1 + @"\ETITECOL.DBF");
                    if (!File.Exists(path1 + @"\ETITECOL.DBF"))
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Não existe o arquivo ETITECOL.DBF no caminho " + path1 + ".";
                        return;
                    }
                }
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = erro.Message;
            }
        }

        /// <summary>
        /// Ensures PDVSESSAO.DBF and PDVALORES.DBF exist in clDatabase.CaminhoServidor, copying
        /// each from the templates when absent. It stops at the first file that still cannot be
        /// found.
        /// </summary>
        public void VerificarDBFsPDVSessao()
        {
            RetNumero = 0;
            RetTexto = "Existência dos DBFs verificada com sucesso!";
            try
            {
                string path1 = clDatabase.CaminhoServidor;
                if (!File.Exists(@path1 + @"\PDVSESSAO.DBF"))
                {
                    File.Copy(Funcoes.CurrentDirectory + @"\DBFs\PDVSESSAO.DBF", @path1 + @"\PDVSESSAO.DBF");
                    if (!File.Exists(path1 + @"\PDVSESSAO.DBF"))
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Não existe o arquivo PDVSESSAO.DBF no caminho " + path1 + ".";
                        return;
                    }
                }

                if (!File.Exists(@path1 + @"\PDVALORES.DBF"))
                {
                    File.Copy(Funcoes.CurrentDirectory + @"\DBFs\PDVALORES.DBF", @path1 + @"\PDVALORES.DBF");
                    if (!File.Exists(path1 + @"\PDVALORES.DBF"))
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Não existe o arquivo PDVALORES.DBF no caminho " + path1 + ".";
                        return;
                    }
                }
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = erro.Message;
            }
        }

        /// <summary>
        /// Ensures VALETROCA.DBF and VALEPRODS.DBF exist in clDatabase.CaminhoServidor, with the
        /// same copy-then-check steps.
        /// </summary>
        public void VerificarDBFsValeTroca()
        {
            RetNumero = 0;
            RetTexto = "Existência dos DBFs verificada com sucesso!";
            try
            {
                string path1 = clDatabase.CaminhoServidor;
                if (!File.Exists(@path1 + @"\VALETROCA.DBF"))
                {
                    File.Copy(Funcoes.CurrentDirectory + @"\DBFs\VALETROCA.DBF", @path1 + @"\VALETROCA.DBF");
                    if (!File.Exists(path1 + @"\VALETROCA.DBF"))
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Não existe o arquivo VALETROCA.DBF no caminho " + path1 + ".";
                        return;
                    }
                }

                if (!File.Exists(@path1 + @"\VALEPRODS.DBF"))
                {
                    File.Copy(Funcoes.CurrentDirectory + @"\DBFs\VALEPRODS.DBF", @path1 + @"\VALEPRODS.DBF");
                    if (!File.Exists(path1 + @"\VALEPRODS.DBF"))
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Não existe o arquivo VALEPRODS.DBF no caminho " + path1 + ".";
                        return;
                    }
                }
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = erro.Message;
            }
        }

        /// <summary>
        /// Ensures COTEFTRAN.DBF and COTEFPARC.DBF exist in clDatabase.CaminhoServidor. Resetting
        /// path1 before the second file assigns the value it already holds.
        /// </summary>
        public void VerificarDBFsTef()
        {
            RetNumero = 0;
            RetTexto = "Existência dos DBFs verificada com sucesso!";
            try
            {
                string path1 = clDatabase.CaminhoServidor;
                if (!File.Exists(@path1 + @"\COTEFTRAN.DBF"))
                {
                    File.Copy(Funcoes.CurrentDirectory + @"\DBFs\COTEFTRAN.DBF", @path1 + @"\COTEFTRAN.DBF");
                    if (!File.Exists(path1 + @"\COTEFTRAN.DBF"))
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Não existe o arquivo COTEFTRAN.DBF no caminho " + path1 + ".";
                        return;
                    }
                }

                path1 = clDatabase.CaminhoServidor;
                if (!File.Exists(@path1 + @"\COTEFPARC.DBF"))
                {
                    File.Copy(Funcoes.CurrentDirectory + @"\DBFs\COTEFPARC.DBF", @path1 + @"\COTEFPARC.DBF");
                    if (!File.Exists(path1 + @"\COTEFPARC.DBF"))
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Não existe o arquivo COTEFPARC.DBF no caminho " + path1 + ".";
                        return;
                    }
                }
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = erro.Message;
            }
        }

        /// <summary>
        /// Ensures the single COFIDELI.DBF file exists in clDatabase.CaminhoServidor, copying it
        /// from the templates when absent.
        /// </summary>
        public void VerificarDBFFidelidade()
        {
            RetNumero = 0;
            RetTexto = "Existência dos DBFs verificada com sucesso!";
            try
            {
                string path1 = clDatabase.CaminhoServidor;
                if (!File.Exists(@path1 + @"\COFIDELI.DBF"))
                {
                    File.Copy(Funcoes.CurrentDirectory + @"\DBFs\COFIDELI.DBF", @path1 + @"\COFIDELI.DBF");
                    if (!File.Exists(path1 + @"\COFIDELI.DBF"))
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Não existe o arquivo COFIDELI.DBF no caminho " + path1 + ".";
                        return;
                    }
                }
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = erro.Message;
            }
        }

        /// <summary>
        /// Builds an empty table for CXVENDA data with 18 columns in a fixed order. Dates and times
        /// are strings, amounts are Decimal and counters are Int32. TableName "row" matches the
        /// serializers, so WriteXml writes &lt;row&gt; elements. On success RetNumero and RetTexto
        /// keep whatever values they had before.
        /// </summary>
        public DataTable Criar_dtCXVENDA()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.TableName = "row";
                DataColumn dcItem;
                dcItem = new DataColumn();
                // Type.GetType resolves these core type names from the runtime library, so each
                // column gets a real CLR type.
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "DATVEN";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "HORVEN";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "CODPRO";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "QTD";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "OPER";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALUNI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALPRA";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "NUMCAI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "NUMCUP";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "DESVAL";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "DESPOR";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "ACRVAL";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "ACRPOR";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "CODCON";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "PRVENDA";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "IDPROD";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALTOT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEDNUM";
                dt.Columns.Add(dcItem);
                return dt;
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao gerar DataTable CXVENDA : " + erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds an empty 12-column table for ETITECOL data, with TableName "row". IDCOLETA is a
        /// string, so it can hold the ID of an ETCOLETA row from Criar_dtETCOLETA.
        /// </summary>
        public DataTable Criar_dtETITECOL()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.TableName = "row";
                DataColumn dcItem;
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "ID";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "IDCOLETA";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "NUMCOL";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "DATCOL";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "HORCOL";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "CODPRO";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "QTD";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "OPER";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALUNI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALPRA";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "IDPROD";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALTOT";
                dt.Columns.Add(dcItem);
                return dt;
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao gerar DataTable ETITECOL : " + erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds an empty 11-column table for POSTOCXF data. Here CANCEL is Int32, while in
        /// Criar_dtCXFECVEN and Criar_dtETCOLETA it is a string.
        /// </summary>
        public DataTable Criar_dtPOSTOCXF()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.TableName = "row";
                DataColumn dcItem;
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "IDLOJA";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "IDVENDA";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "CODCLI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "NUMCUP";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "MOTORISTA";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "ODOMETRO";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PLACA";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "OBS";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALTOT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "DATVEN";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "CANCEL";
                dt.Columns.Add(dcItem);
                return dt;
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao gerar DataTable POSTOCXF : " + erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds an empty 9-column table for POSTOCXV data. It shares IDVENDA and NUMCUP with
        /// Criar_dtPOSTOCXF.
        /// </summary>
        public DataTable Criar_dtPOSTOCXV()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.TableName = "row";
                DataColumn dcItem;
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "IDVENDA";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "NUMCUP";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "IDPROD";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "CODPRO";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALUNI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "QTD";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALTOT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "DATVEN";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "CANCEL";
                dt.Columns.Add(dcItem);
                return dt;
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao gerar DataTable POSTOCXV : " + erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds an empty 25-column table for CXFECVEN data. Unlike most builders it names the
        /// table "CXFECVEN", so WriteXml would write &lt;CXFECVEN&gt; elements and not &lt;row&gt;.
        /// </summary>
        public DataTable Criar_dtCXFECVEN()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.TableName = "CXFECVEN";
                DataColumn dcItem;
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "NUMCAI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALTOT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "TIPPAG";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "REPRE";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "FORPAG";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "NUMCUP";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "CODOPE";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "DATVEN";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "HORVEN";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "CODCLI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "NUMDIAS";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "NUMBAN";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "NUMAGE";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "NUMCTA";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "NUMCHE";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "PERCENT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "DA";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "CPF";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALUNI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "CODCON";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "CANCEL";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALCHE";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "IDVENDA";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "IDPAG";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "IDSAT";
                dt.Columns.Add(dcItem);
                return dt;
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao gerar DataTable CXFECVEN : " + erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds an empty 15-column table named "ETCOLETA". It keeps send date, time and ID in the
        /// DATENV, HORENV and IDENVIO string columns.
        /// </summary>
        public DataTable Criar_dtETCOLETA()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.TableName = "ETCOLETA";
                DataColumn dcItem;
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "ID";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "NUMCOL";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALTOT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "TIPCOL";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "CODOPE";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "DATCOL";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "HORCOL";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "CODCLI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "CNPJCLI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALUNI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "CANCEL";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "DATENV";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "HORENV";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "IDENVIO";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "IDEQUIP";
                dt.Columns.Add(dcItem);
                return dt;
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao gerar DataTable ETCOLETA : " + erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds an empty 19-column table named "CXABEFEC". Opening and closing dates and times
        /// are kept as separate strings.
        /// </summary>
        public DataTable Criar_dtCXABEFEC()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.TableName = "CXABEFEC";
                DataColumn dcItem;
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "CODOPE";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "NUMCAI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALABE";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "DATABE";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "HORABE";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "DATFEC";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "HORFEC";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "DIFCAI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "TOTFAT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "CODCON";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "ABERTO";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "SANG";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "SUP";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "TOTDIN";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "TOTCHE";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "TOTOUT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "TOTCAN";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "TOTCUP";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "NOME";
                dt.Columns.Add(dcItem);
                return dt;
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao gerar DataTable CXFECVEN : " + erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds an empty 19-column table for FAITEPAP data with TableName "row". Quantities and
        /// values are Decimal, and the two status fields are Int32.
        /// </summary>
        public DataTable Criar_dtFAITEPAP()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.TableName = "row";
                DataColumn dcItem;
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "ITPEDIDO";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "ITCLASSI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "ITCODIGO";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "ITGRADE";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "ITUNIDAD";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "ITDESCRI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "ITQTDPED";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "ITVALUNI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "ITSTATUS";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "ITQTDFAT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "ITDATALT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "ITCONDIC";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "ITBASALI";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "ITTOTAL";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "ITQTDENT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "ITQTDPEN";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "ITSTAENT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "ITCODBAR";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "ITREPRES";
                dt.Columns.Add(dcItem);
                return dt;
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao gerar DataTable FAITEPAP : " + erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds an empty 31-column table for FAPEDAPP data. Registro_RetornaFapedApp fills one
        /// row of it. It has both PEEMPRESA and PEEMPRES columns, and they are set separately
        /// there.
        /// </summary>
        public DataTable Criar_dtFAPEDAPP()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.TableName = "row";
                DataColumn dcItem;
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PENUMERO";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PECLIENT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PECODREP";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEDATPED";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEDTENTD";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEDTENTA";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEDATE";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "VALORTOTAL";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "PESTATUS";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PECONDVEN";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEDATFAT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PETRANSPO";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PENFPDV";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEENVDEP";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEEMPRESA";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEFORPAG";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEOBS1";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEOBS2";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEOBS3";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "PESTAENT";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PESTAOSE";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEEMPRES";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEORDSER";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Decimal");
                dcItem.ColumnName = "PEVALORAC";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEOBS4";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEOBS5";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEOBS6";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PECOMAND";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PENUMCOM";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "PEAPP";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.String");
                dcItem.ColumnName = "PEID";
                dt.Columns.Add(dcItem);
                return dt;
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao gerar DataTable FAPEDAPP : " + erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds an empty two-column Int32 table of pedido and itens counts, with TableName "row".
        /// </summary>
        public DataTable Criar_dtContadorPedidoItens()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.TableName = "row";
                DataColumn dcItem;

                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "pedido";
                dt.Columns.Add(dcItem);
                dcItem = new DataColumn();
                dcItem.DataType = System.Type.GetType("System.Int32");
                dcItem.ColumnName = "itens";
                dt.Columns.Add(dcItem);

                return dt;
            }
            catch (Exception erro)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao gerar DataTable FAPEDAPP : " + erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns a one-row FAPEDAPP table for an order. The date xDhEmi fills all three order
        /// date fields, status fields start at 0 and PENFPDV is "N". PEAPP is never set and stays
        /// DBNull. Any failure, including a null table from Criar_dtFAPEDAPP, returns null with
        /// RetNumero 1.
        /// </summary>
        public DataTable Registro_RetornaFapedApp(Guid? xId, string xIdCliente, int xIdVendedor, string xDhEmi, decimal xValorTotal,
                                                  int xIdPagamento, int xIdLoja, decimal xValorAcumulado, decimal xValorPagamento)
        {
            RetNumero = 0;
            RetTexto = "";
            try
            {
                DataTable dtFaped = Criar_dtFAPEDAPP();
                DataRow drFaped = dtFaped.NewRow();
                drFaped["PENUMERO"] = string.Empty;
                drFaped["PECLIENT"] = xIdCliente;
                // PECODREP, PECONDVEN, PEEMPRES and PECOMAND are string columns. The integers
                // assigned to them are stored as text, so seller 12 becomes "12".
                drFaped["PECODREP"] = xIdVendedor;
                drFaped["PEDATPED"] = xDhEmi;
                drFaped["PEDTENTD"] = xDhEmi;
                drFaped["PEDTENTA"] = xDhEmi;
                drFaped["PEDATE"] = string.Empty;
                drFaped["VALORTOTAL"] = xValorTotal;
                drFaped["PESTATUS"] = 0;
                drFaped["PECONDVEN"] = xIdPagamento;
                drFaped["PEDATFAT"] = string.Empty;

                drFaped["PETRANSPO"] = string.Empty;
                drFaped["PENFPDV"] = "N";
                drFaped["PEENVDEP"] = string.Empty;
                drFaped["PEEMPRESA"] = string.Empty;
                drFaped["PEFORPAG"] = string.Empty;

                drFaped["PEOBS1"] = string.Empty;
                drFaped["PEOBS2"] = string.Empty;
                drFaped["PEOBS3"] = string.Empty;
                drFaped["PESTAENT"] = 0;
                drFaped["PESTAOSE"] = string.Empty;
                // The store id goes into PEEMPRES, while PEEMPRESA stays empty.
                drFaped["PEEMPRES"] = xIdLoja;
                drFaped["PEORDSER"] = string.Empty;
                // PEVALORAC receives xValorPagamento.
                drFaped["PEVALORAC"] = xValorPagamento;
                drFaped["PEOBS4"] = string.Empty;
                drFaped["PEOBS5"] = string.Empty;
                drFaped["PEOBS6"] = string.Empty;
                drFaped["PECOMAND"] = 0;
                drFaped["PENUMCOM"] = string.Empty;
                // For a Guid? with no value, ToString returns an empty string, so PEID is "" in
                // that case.
                drFaped["PEID"] = xId.ToString();

                dtFaped.Rows.Add(drFaped);

                return dtFaped;
            }
            catch (Exception erro)
            {
                RetNumero = 1;
                RetTexto = erro.Message;
                return null;
            }
        }

        /// <summary>
        /// Saves a receipt XML string as {xNomeArquivo}.xml in the caixa's Cupons\{year}\{MON}
        /// folder. The year and month come from characters inside the file name. Failures,
        /// including short names, end with RetNumero 1 and the exception message.
        /// </summary>
        public void Salvar_XMLSat(int xIdLoja, int xIdCaixa, string xArquivo, string xNomeArquivo)
        {
            RetNumero = 0;
            RetTexto = "Arquivo salvo com sucesso!";
            try
            {
                //VERIFICA SE AS PASTAS EXISTEM SE NÃO EXISTIR CRIA
                string seculo = DateTime.Now.Year.ToString().Substring(0, 2);
                // The characters at index 5–6 of
                // xNomeArquivo become the year within the century, and those at index 7–8 become
                // the month. With "20" taken from the current year, digits "2403" at that spot
                // give year 2024, month 3. A name shorter than 9 characters throws
                // ArgumentOutOfRangeException, which the outer catch reports with RetNumero 1.
                string ano = xNomeArquivo.Substring(5, 2);
                // The century is the first two digits of the current year, so the year the name
                // gives is always read within the current century.
                string mes = xNomeArquivo.Substring(7, 2);

                DateTime Data;
                try
                {
                    // If the parsed numbers do not form a valid date, for example month "13" or
                    // "00", the constructor throws. The current date is used then, and the file
                    // goes to the current month's folder.
                    Data = new DateTime(Converte.CInt(seculo + ano), Converte.CInt(mes), 01);
                }
                catch (Exception)
                {
                    Data = DateTime.Now;
                }

                // A separate instance checks the folders, so its RetNumero and RetTexto are copied
                // here only when the check failed.
                clArquivo arquivo = new clArquivo();
                arquivo.Verifica_PastaCupons(xIdLoja, xIdCaixa, Data);
                if (arquivo.RetNumero == 1)
                {
                    this.RetNumero = arquivo.RetNumero;
                    this.RetTexto = arquivo.RetTexto;
                    return;
                }

                // The path is built with the same Data and padding as Verifica_PastaCupons, so it
                // points into the folder just ensured. WriteAllText replaces an existing file with
                // the same name.
                System.IO.File.WriteAllText(
                    string.Format(@"{5}:\Zenlenex\Lojas\{0}\{1}\Cupons\{2}\{3}\{4}.xml",
                        xIdLoja < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000"),
                        "caixa" + xIdCaixa.ToString("000"), Data.Year.ToString(),
                        Data.ToString("MMM").ToUpper(), xNomeArquivo, clDatabase.LetraRaiz),
                    xArquivo);
            }
            catch (Exception erro)
            {
                RetNumero = 1;
                RetTexto = erro.Message;
            }
        }
        #endregion Documentos

        #region Arquivos

        /// <summary>
        /// Builds the compressed load for one PDV terminal. An xTpSync below 1 gives a paged full
        /// load. Otherwise it is a partial load of what changed since xDataUpdate. It returns null
        /// when the partial load found nothing. The xTpArquivo argument only goes into the tqArq
        /// attribute, while every query receives xTpSync.
        /// </summary>
        public byte[] Registro_RetArquivoCargaPDV(int xTpSync, int xTpArquivo, string xDataUpdate, int xEmpresaId, int xEmpresaRegime, Guid? xChaveCaixa)
        {
            RetNumero = 0;
            RetTexto = "Sucesso ao gerar o arquivo";

            byte[] bytRetorno;

            // dReferencia is the request time in the "yyyy-MM-ddTHH:mm:ss.fff" format, taken once
            // before the loop, so a retry keeps the same value.
            string xDReferencia = Converte.CDate(DateTime.Now, false).ToString("yyyy-MM-ddTHH:mm:ss.fff");

            int retCadastroDados = 0;
            int retProdutos = 0;

            // loop counts retries after an out-of-memory failure, and only the first one is
            // allowed. The three flags are declared outside the loop and keep their values into a
            // retry.
            int loop = 0;
            bool ExisteCargaOk = false;
            bool ExisteCargaDadosOk = false;
            bool ExisteCargaAlteradaOk = false;

            while (true)
            {
                StringBuilder Arquivo = new StringBuilder();
                // nroCadastro and nroProduto are month, day and hour joined without padding. Month
                // 1, day 12 and hour 7 give "1127".
                Arquivo.Append(string.Format("<cadastros tqArq=\"{0}\" nroCadastro=\"{1}{2}{3}\" nroProduto=\"{4}{5}{6}\" dReferencia=\"{7}\">",
                xTpArquivo, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, xDReferencia));

                // Looks up this terminal's paging entry in the shared clSincronizacao list by
                // ChaveTerminal. The entry survives between calls until Finalizou reports true.
                var FilaProcessamento = clSincronizacao.Sincronizacao.Where(x => x.ChaveTerminal == xChaveCaixa).FirstOrDefault();

                if (FilaProcessamento == null)
                {
                    // A new entry starts at UltimaPagina 0, so the next full load sends the first
                    // page together with all non-product sections.
                    FilaProcessamento = new Classes.clFilaProcessamento
                    {
                        ChaveTerminal = xChaveCaixa,
                        TimeSpan = DateTime.Now,
                        UltimaPagina = 0
                    };
                    clSincronizacao.AdicionarProcessamento(FilaProcessamento);
                    Log.SalvarLogDia("Fila", string.Format("Adicionando chave: {0}", xChaveCaixa));
                }


                if (xTpSync < 1)
                {
                    //::Armazena o total de produtos de uma página
                    var total_registros_pagina = 30000;

                    // Only page 0 runs the count and the complete set of sections. Later pages
                    // send just product data, codes and prices.
                    if (FilaProcessamento.UltimaPagina == 0)
                    {
                        Int32 intTotalProdutos;

                        //::Obtém a quantidade de páginas necessárias com relação ao total de
                        //::produtos cadastrado na empresa
                        intTotalProdutos = this.ObterTotalProdutoDados(xTpSync, xEmpresaId);

                        // Example: 65000 products / 30000 = 2.17, and Math.Ceiling makes
                        // TotalPaginas 3. A total of 0 gives 0 pages.
                        var totalprodutosdivisao = (double)intTotalProdutos / (double)total_registros_pagina;

                        //::Remover da fila de processamento a atual
                        clSincronizacao.RemoverProcessamento(FilaProcessamento);

                        //::Atualiza a quantidade de páginas
                        FilaProcessamento.TotalPaginas = (int)Math.Ceiling(totalprodutosdivisao);

                        //::Adiciona novamente na fila de processamento
                        clSincronizacao.AdicionarProcessamento(FilaProcessamento);

                        // The order of appends sets the order of sections in the load, beginning
                        // with logins, permissions and store data.
                        Arquivo.Append(this.CadastroLogins());
                        Arquivo.Append(this.CadastroLoginPermissoes());
                        Arquivo.Append(this.LojaDados(xEmpresaId));
                        Arquivo.Append(this.LojaConfigs(xEmpresaId));
                        Arquivo.Append(this.CaixaConfigs(xEmpresaId));

                        Arquivo.Append(this.ProdutoTabPrecos());
                        Arquivo.Append(this.ProdutoPagamentos());

                        // The out flags of ProdutoNCM, ProdutoImpostos and ProdutosKit all land in
                        // retProdutos and overwrite each other. The full-load branch never
                        // reads them.
                        Arquivo.Append(this.ProdutoNCM(xTpSync, xDataUpdate, xEmpresaId, out retProdutos));
                        Arquivo.Append(this.ProdutoImpostos(xTpSync, xDataUpdate, xEmpresaId, xEmpresaRegime, out retProdutos));

                        // With UltimaPagina 0 and page size 30000, the version 5 query sends rows
                        // 0 to 29999. Other versions send every row.
                        Arquivo.Append(this.ProdutoDados(xTpSync, xDataUpdate, xEmpresaId, FilaProcessamento.UltimaPagina,
                           total_registros_pagina));

                        Arquivo.Append(this.ProdutoCodigos(xTpSync, xDataUpdate, xEmpresaId, FilaProcessamento.UltimaPagina,
                            total_registros_pagina));

                        Arquivo.Append(this.ProdutoPrecos(xTpSync, xDataUpdate, xEmpresaId, FilaProcessamento.UltimaPagina,
                            total_registros_pagina));

                        Arquivo.Append(this.ProdutosKit(xTpSync, xDataUpdate, xEmpresaId, out retProdutos));
                        // CadastroPagamentos runs here with no version gate.
                        Arquivo.Append(this.CadastroPagamentos());
                        // retCadastroDados receives CadastroDados' flag here, but only the partial
                        // branch reads it.
                        Arquivo.Append(this.CadastroDados(xTpSync, xDataUpdate, out retCadastroDados));
                        Arquivo.Append(this.PagDados(xEmpresaId));
                        Arquivo.Append(this.PagPlanos(xEmpresaId));
                        Arquivo.Append(this.PagOpcoes(xEmpresaId));

                        // The promotion sections stay empty unless VersaoProsuper is 4 or 5.
                        Arquivo.Append(this.PromocaoDados(xTpSync, xDataUpdate, xEmpresaId));
                        Arquivo.Append(this.PromocaoRegras(xTpSync, xDataUpdate, xEmpresaId));
                        Arquivo.Append(this.PromocaoItens(xTpSync, xDataUpdate, xEmpresaId));
                    }
                    else
                    {
                        // A later page cuts the next slice of 30000 from each product table. This
                        // method reads UltimaPagina but does not change it.
                        Arquivo.Append(this.ProdutoDados(xTpSync, xDataUpdate, xEmpresaId, FilaProcessamento.UltimaPagina,
                            total_registros_pagina));

                        Arquivo.Append(this.ProdutoCodigos(xTpSync, xDataUpdate, xEmpresaId, FilaProcessamento.UltimaPagina,
                           total_registros_pagina));

                        Arquivo.Append(this.ProdutoPrecos(xTpSync, xDataUpdate, xEmpresaId, FilaProcessamento.UltimaPagina,
                            total_registros_pagina));
                    }

                    // A full load always counts as having content, even when every section came
                    // back empty.
                    ExisteCargaOk = true;
                }
                else
                {
                    // xTpSync 1 adds logins, permissions and caixa configuration. Higher values
                    // skip them and go straight to the customer and product checks.
                    if (xTpSync == 1)
                    {
                        Arquivo.Append(this.CadastroLoginPermissoes());
                        Arquivo.Append(this.CadastroLogins());
                        Arquivo.Append(this.CaixaConfigs(xEmpresaId));
                        ExisteCargaOk = true;
                    }

                    // retCadastroDados holds CadastroDados' flag: 0 when customer
                    // rows came back, 1 when none did or the query gave null. The XML is kept in a
                    // local so the customer query runs only once.
                    string strCadastroDados = this.CadastroDados(xTpSync, xDataUpdate, out retCadastroDados);

                    // The tables sent with changed customers go out as a group: price tables,
                    // payments, the customer XML, payment methods and payment data, plans and
                    // options.
                    if (retCadastroDados == 0)
                    {
                        Arquivo.Append(this.ProdutoTabPrecos());
                        Arquivo.Append(this.ProdutoPagamentos());
                        Arquivo.Append(strCadastroDados);
                        Arquivo.Append(this.CadastroPagamentos());
                        Arquivo.Append(this.PagDados(xEmpresaId));
                        Arquivo.Append(this.PagPlanos(xEmpresaId));
                        Arquivo.Append(this.PagOpcoes(xEmpresaId));
                        ExisteCargaOk = true;
                        ExisteCargaDadosOk = true;
                    }

                    // Product sections are built only when TemProdutoAlterado reports a change.
                    // The page arguments of 0, 0 below send the whole changed set without slicing.
                    if (this.TemProdutoAlterado(xTpSync, xDataUpdate, xEmpresaId))
                    {
                        Arquivo.Append(this.ProdutoNCM(xTpSync, xDataUpdate, xEmpresaId, out retProdutos));
                        Arquivo.Append(this.ProdutoImpostos(xTpSync, xDataUpdate, xEmpresaId, xEmpresaRegime, out retProdutos));
                        Arquivo.Append(this.ProdutoDados(xTpSync, xDataUpdate, xEmpresaId, 0, 0));
                        Arquivo.Append(this.ProdutoCodigos(xTpSync, xDataUpdate, xEmpresaId, 0, 0));
                        Arquivo.Append(this.ProdutoPrecos(xTpSync, xDataUpdate, xEmpresaId, 0, 0));
                        Arquivo.Append(this.ProdutosKit(xTpSync, xDataUpdate, xEmpresaId, out retProdutos));
                        Arquivo.Append(this.PromocaoDados(xTpSync, xDataUpdate, xEmpresaId));
                        Arquivo.Append(this.PromocaoRegras(xTpSync, xDataUpdate, xEmpresaId));
                        Arquivo.Append(this.PromocaoItens(xTpSync, xDataUpdate, xEmpresaId));
                        ExisteCargaOk = true;
                        ExisteCargaAlteradaOk = true;
                        // This log entry also records the whole load built so far, Arquivo, which
                        // can be large.
                        Log.SalvarLogDia("CargaAlterado", string.Format("Empresa: {0} TpSync: {1}-{2} RET CARGA DataUpdate: {3} ChaveTerminal: {4} Ret: {5}", xEmpresaId.ToString("000"), xTpSync, xTpSync == 0 ? "Geral  " : "Parcial", xDataUpdate, xChaveCaixa, Arquivo));
                    }

                }

                Arquivo.Append("</cadastros>");

                // Once Finalizou returns true, the entry is removed. The next request from this
                // terminal then creates a fresh entry at page 0.
                if (FilaProcessamento.Finalizou())
                {
                    Log.SalvarLogDia("Fila", string.Format("Remover processamento: {0}", xChaveCaixa));
                    clSincronizacao.RemoverProcessamento(FilaProcessamento);
                }

                // Only a partial load can reach this branch: xTpSync 2 or above with no changed
                // customers or products. The null return tells the caller there is nothing to
                // send.
                if (!ExisteCargaOk)
                {
                    Log.SalvarLogDia("SolicitacaoCarga", string.Format("Empresa: {0} TpSync: {1}-{2} SEM CARGA {3} {4} DataUpdate: {5} ChaveTerminal: {6} Pag: {7} TotPag: {8}", xEmpresaId.ToString("000"), xTpSync, xTpSync == 0 ? "Geral  " : "Parcial",
                     ExisteCargaAlteradaOk ? "Alt_OK_" : "Alt_NOT", ExisteCargaDadosOk ? "Cad_OK_" : "Cad_NOT", xDataUpdate, xChaveCaixa, FilaProcessamento.UltimaPagina, FilaProcessamento.TotalPaginas));
                    return null;
                }

                Log.SalvarLogDia("SolicitacaoCarga", string.Format("Empresa: {0} TpSync: {1}-{2} RET CARGA {3} {4} DataUpdate: {5} ChaveTerminal: {6} Pag: {7} TotPag: {8}", xEmpresaId.ToString("000"), xTpSync, xTpSync == 0 ? "Geral  " : "Parcial",
                    ExisteCargaAlteradaOk ? "Alt_OK_" : "Alt_NOT", ExisteCargaDadosOk ? "Cad_OK_" : "Cad_NOT", xDataUpdate, xChaveCaixa, FilaProcessamento.UltimaPagina, FilaProcessamento.TotalPaginas));
                try
                {
                    // Any out-of-memory failure during encoding or compression is caught below.
                    // Exceptions of other types leave the method.
                    bytRetorno = Zenlenex_Framework.Util.Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(Arquivo.ToString()));
                }
                catch (OutOfMemoryException ex)
                {
                    // Dropping the builder before GC.Collect frees the load text, and a new
                    // builder is created at the top of the loop.
                    Arquivo = null;
                    Log.SalvarLogDia("Erro", "OutMemoryException: " + ex.Message);
                    Log.SalvarLogDia("Erro", string.Format("Memoria total utilizada: {0:N0}:", GC.GetTotalMemory(false)));
                    Log.SalvarLogDia("Erro", "--------------------------------------------------------------------");
                    GC.Collect();
                    // Only the first failure of a partial load is retried, and the retry is a
                    // paged full load. A partial request with xTpSync 2 that runs out of memory is
                    // rebuilt as page UltimaPagina of at most 30000 product rows. A second
                    // failure, or any failure of a full load, is rethrown.
                    if (loop == 0 && xTpSync > 0)
                    {
                        xTpSync = 0;
                        loop++;
                        continue;
                    }
                    else
                        throw;
                }

                // After a successful compression the loop ends and bytRetorno holds the result.
                break;
            }

            return bytRetorno;
        }

        /// <summary>
        /// Builds the Electra conversion load from the five Electra sections. nroCadastro and
        /// nroProduto are fixed at 0. The plain XML is also written to carga_electra.xml in
        /// clDatabase.CaminhoServidor before it is compressed. It does not set RetNumero or
        /// RetTexto.
        /// </summary>
        public byte[] Registro_RetArquivoCargaConverteElectra(int xTpArquivo)
        {
            string xDReferencia = Converte.CDate(DateTime.Now, false).ToString("yyyy-MM-ddTHH:mm:ss.fff");

            StringBuilder Arquivo = new StringBuilder();
            Arquivo.Append("<cadastros tqArq=\"" + xTpArquivo.ToString() + "\" nroCadastro=\"0\" nroProduto=\"0\" dReferencia=\"" + xDReferencia + "\">");


            Arquivo.Append(this.CadastroDadosElectra());
            Arquivo.Append(this.ProdutoNCMElectra());
            Arquivo.Append(this.ProdutoDadosElectra());
            Arquivo.Append(this.ProdutoCodigosElectra());
            Arquivo.Append(this.ProdutoPrecosElectra());

            Arquivo.Append("</cadastros>");
            // WriteAllText replaces any earlier carga_electra.xml. Errors from it leave the method
            // before compression.
            System.IO.File.WriteAllText(clDatabase.CaminhoServidor + "\\carga_electra.xml", Arquivo.ToString());

            return Zenlenex_Framework.Util.Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(Arquivo.ToString()));
        }

        /// <summary>
        /// Builds the Reciclo conversion load in the same way, with no NCM section. It writes to
        /// the same carga_electra.xml name, so the last conversion run decides the file's contents.
        /// </summary>
        public byte[] Registro_RetArquivoCargaConverteReciclo(int xTpArquivo)
        {
            string xDReferencia = Converte.CDate(DateTime.Now, false).ToString("yyyy-MM-ddTHH:mm:ss.fff");

            StringBuilder Arquivo = new StringBuilder();
            Arquivo.Append("<cadastros tqArq=\"" + xTpArquivo.ToString() + "\" nroCadastro=\"0\" nroProduto=\"0\" dReferencia=\"" + xDReferencia + "\">");

            Arquivo.Append(this.CadastroDadosReciclo());
            Arquivo.Append(this.ProdutoDadosReciclo());
            Arquivo.Append(this.ProdutoCodigosReciclo());
            Arquivo.Append(this.ProdutoPrecosReciclo());

            Arquivo.Append("</cadastros>");
            System.IO.File.WriteAllText(clDatabase.CaminhoServidor + "\\carga_electra.xml", Arquivo.ToString());

            return Zenlenex_Framework.Util.Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(Arquivo.ToString()));
        }


        /// <summary>
        /// Builds the app load. NCM rows and customer rows are fetched first. When both flags are
        /// 1, it returns a compressed empty &lt;cadastros&gt; element and not null. Otherwise every
        /// section is sent, and the NCM and customer XML already fetched are placed in their slots
        /// without being queried again.
        /// </summary>
        public byte[] Registro_RetArquivoCargaApp(int xTpSync, int xTpArquivo, string xDataUpdate, int xEmpresaId, int xEmpresaRegime)
        {
            string xDReferencia = Converte.CDate(DateTime.Now, false).ToString("yyyy-MM-ddTHH:mm:ss.fff");

            int ret = 0;
            int ret1 = 0;
            string dadosProduto = this.ProdutoNCM(xTpSync, xDataUpdate, xEmpresaId, out ret);
            string cadastro = this.CadastroDados(xTpSync, xDataUpdate, out ret1);

            if (ret == 1 && ret1 == 1)
            {
                string arqVazio = "<cadastros tqArq=\"" + xTpArquivo.ToString() + "\" nroCadastro=\"0\" nroProduto=\"0\" dReferencia=\"" + xDReferencia + "\"></cadastros>";
                return Zenlenex_Framework.Util.Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(arqVazio));
            }

            StringBuilder Arquivo = new StringBuilder();
            Arquivo.Append("<cadastros tqArq=\"" + xTpArquivo.ToString() + "\" nroCadastro=\"0\" nroProduto=\"0\" dReferencia=\"" + xDReferencia + "\">");

            Arquivo.Append(this.CadastroLoginsApp());
            Arquivo.Append(this.CadastroLoginPermissoesApp());
            Arquivo.Append(this.LojaDados(xEmpresaId));

            Arquivo.Append(this.ProdutoTabPrecos());
            Arquivo.Append(this.ProdutoPagamentos());

            Arquivo.Append(dadosProduto);
            // ret receives ProdutoImpostos' flag here, and nothing reads ret after this call.
            Arquivo.Append(this.ProdutoImpostos(xTpSync, xDataUpdate, xEmpresaId, xEmpresaRegime, out ret));

            // The page arguments of 0, 0 send every product row for any version.
            Arquivo.Append(this.ProdutoDados(xTpSync, xDataUpdate, xEmpresaId, 0, 0));
            Arquivo.Append(this.ProdutoCodigos(xTpSync, xDataUpdate, xEmpresaId, 0, 0));
            Arquivo.Append(this.ProdutoPrecos(xTpSync, xDataUpdate, xEmpresaId, 0, 0));

            Arquivo.Append(this.CadastroPagamentos());
            Arquivo.Append(this.PagDadosApp());
            Arquivo.Append(this.PagPlanosApp());
            Arquivo.Append(this.PagOpcoesApp());
            Arquivo.Append(cadastro);
            Arquivo.Append("</cadastros>");

            return Zenlenex_Framework.Util.Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(Arquivo.ToString()));
        }


        /// <summary>
        /// Builds a load for a terminal (xTipoDispositivo 0) or an app (any other value). xTpSync 0
        /// and 1 send the complete set, choosing the login and payment queries by device. xTpSync 2
        /// with a terminal sends only product and customer changes. Any other combination returns a
        /// compressed &lt;cadastros&gt; element with no sections.
        /// </summary>
        public byte[] RetArquivo(int xTpSync, int xTpArquivo, int xTipoDispositivo, string xDataUpdate, int xEmpresaId, int xEmpresaRegime)
        {
            string xDReferencia = Converte.CDate(DateTime.Now, false).ToString("yyyy-MM-ddTHH:mm:ss.fff");

            int ret = 0;
            int ret1 = 0;
            StringBuilder Arquivo = new StringBuilder();
            Arquivo.Append("<cadastros tqArq=\"" + xTpArquivo.ToString() + "\" nroCadastro=\"0\" nroProduto=\"0\" dReferencia=\"" + xDReferencia + "\">");
            if ((xTpSync == 0) || (xTpSync == 1))
            {
                if (xTipoDispositivo == 0)
                {
                    Arquivo.Append(this.CadastroLogins());
                    Arquivo.Append(this.CadastroLoginPermissoes());
                }
                else
                {
                    Arquivo.Append(this.CadastroLoginsApp());
                    Arquivo.Append(this.CadastroLoginPermissoesApp());
                }

                Arquivo.Append(this.LojaDados(xEmpresaId));
                Arquivo.Append(this.ProdutoTabPrecos());
                Arquivo.Append(this.ProdutoPagamentos());

                string dadosProduto = this.ProdutoNCM(xTpSync, xDataUpdate, xEmpresaId, out ret);
                // The NCM flag decides whether the other product sections are built. No NCM rows
                // means no taxes, products, codes, prices or kits in the load.
                if (ret != 1)
                {
                    Arquivo.Append(dadosProduto);

                    // The discard out _ drops the flags of the later product calls, so only the
                    // NCM flag counts below.
                    Arquivo.Append(this.ProdutoImpostos(xTpSync, xDataUpdate, xEmpresaId, xEmpresaRegime, out _));

                    Arquivo.Append(this.ProdutoDados(xTpSync, xDataUpdate, xEmpresaId, 0, 0));
                    Arquivo.Append(this.ProdutoCodigos(xTpSync, xDataUpdate, xEmpresaId, 0, 0));
                    Arquivo.Append(this.ProdutoPrecos(xTpSync, xDataUpdate, xEmpresaId, 0, 0));
                    Arquivo.Append(this.ProdutosKit(xTpSync, xDataUpdate, xEmpresaId, out _));
                    // Deactivated kits appear only in RetArquivo's loads, and only version 4 fills
                    // them.
                    Arquivo.Append(this.ProdutosKitDesativados(xTpSync, xDataUpdate, xEmpresaId, out _));
                }
                Arquivo.Append(this.CadastroPagamentos());
                // Terminals get the company-filtered payment tables, while apps get the App
                // variants without a company filter.
                if (xTipoDispositivo == 0)
                {
                    Arquivo.Append(this.PagDados(xEmpresaId));
                    Arquivo.Append(this.PagPlanos(xEmpresaId));
                    Arquivo.Append(this.PagOpcoes(xEmpresaId));
                }
                else
                {
                    Arquivo.Append(this.PagDadosApp());
                    Arquivo.Append(this.PagPlanosApp());
                    Arquivo.Append(this.PagOpcoesApp());
                }
                // The customer XML is fetched here, before the empty-load test, and appended only
                // when that test does not return.
                string cadastro = this.CadastroDados(xTpSync, xDataUpdate, out ret1);
                // ret holds ProdutoNCM's flag: the flags of the other product calls are not kept.
                // With no NCM rows and no customer rows, a terminal gets null, while an app still
                // gets the tables built so far.
                if ((ret1 == 1) && (ret == 1) && (ret1 == 1))
                {
                    if (xTipoDispositivo == 0)
                        return null;
                    else
                    {
                        Arquivo.Append("</cadastros>");
                        return Zenlenex_Framework.Util.Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(Arquivo.ToString()));
                    }
                }
                Arquivo.Append(cadastro);
            }
            else
            {
                if ((xTpSync == 2) && (xTipoDispositivo == 0))
                {
                    // Flag 0 means NCM rows exist, which is the same as the != 1 test above, since
                    // ProdutoNCM only sets 0 or 1.
                    string dadosProduto = this.ProdutoNCM(xTpSync, xDataUpdate, xEmpresaId, out ret);
                    if (ret == 0)
                    {
                        Arquivo.Append(dadosProduto);
                        Arquivo.Append(this.ProdutoImpostos(xTpSync, xDataUpdate, xEmpresaId, xEmpresaRegime, out _));
                        Arquivo.Append(this.ProdutoDados(xTpSync, xDataUpdate, xEmpresaId, 0, 0));
                        Arquivo.Append(this.ProdutoCodigos(xTpSync, xDataUpdate, xEmpresaId, 0, 0));
                        Arquivo.Append(this.ProdutoPrecos(xTpSync, xDataUpdate, xEmpresaId, 0, 0));
                        Arquivo.Append(this.ProdutosKit(xTpSync, xDataUpdate, xEmpresaId, out _));
                        Arquivo.Append(this.ProdutosKitDesativados(xTpSync, xDataUpdate, xEmpresaId, out _));
                    }
                    // Customer rows are appended whether or not product rows were found.
                    Arquivo.Append(this.CadastroDados(xTpSync, xDataUpdate, out ret1));
                    // The same flag rule applies here: ret is ProdutoNCM's flag.
                    if ((ret == 1) && (ret1 == 1))
                        return null;
                }
            }
            Arquivo.Append("</cadastros>");
            return Zenlenex_Framework.Util.Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(Arquivo.ToString()));
        }

        /// <summary>
        /// Sends customers, products, purchases/imports and NFe sales through clIntegracaoYandeh
        /// for the company whose xDocumento equals clDatabase.Cnpj. This runs only when
        /// clDatabase.Credenciais is set and that company's xHabilitado is "SIM" in any case.
        /// Otherwise nothing is sent and RetNumero stays 0.
        /// </summary>
        public void Registro_RetCarga_IntegracaoYandeh(string xDataUpdate)
        {
            RetNumero = 0;
            RetTexto = "Gerado com sucesso";

            try
            {
                if (clDatabase.Credenciais != null)
                {
                    // Credenciais is read as an XML element holding xEmpresa children.
                    // FirstOrDefault gives null when no xDocumento matches, so that company is
                    // skipped without error.
                    var xEmpresaTemp = clDatabase.Credenciais.Elements("xEmpresa")?.Where(x => x.Element("xDocumento")?.Value == clDatabase.Cnpj)?.FirstOrDefault();

                    // If the matching entry has no xHabilitado element, .Value throws. The outer
                    // catch then reports it with the method name prefix.
                    if (xEmpresaTemp != null && xEmpresaTemp.Element("xHabilitado").Value.ToUpper().Equals("SIM"))
                    {
                        string xTokenEmpresa = xEmpresaTemp.Element("xToken")?.Value;
                        clIntegracaoYandeh objYandeh = new clIntegracaoYandeh();

                        // Every send runs even when an earlier one failed. RetNumero stays 1 once
                        // any send fails, and RetTexto keeps the message of the last failing send.
                        objYandeh.Registro_EnviarClientes_API(xTokenEmpresa, xDataUpdate);
                        if (objYandeh.RetNumero == 1)
                        {
                            RetNumero = objYandeh.RetNumero;
                            RetTexto = "Clientes: " + objYandeh.RetTexto;
                        }

                        objYandeh.Registro_EnviarProdutos_API(xTokenEmpresa, xDataUpdate);
                        if (objYandeh.RetNumero == 1)
                        {
                            RetNumero = objYandeh.RetNumero;
                            RetTexto = "Produtos: " + objYandeh.RetTexto;
                        }

                        objYandeh.Registro_EnviarComprasImportacoes_API(xTokenEmpresa, xDataUpdate);
                        if (objYandeh.RetNumero == 1)
                        {
                            RetNumero = objYandeh.RetNumero;
                            RetTexto = "Importacoes: " + objYandeh.RetTexto;
                        }

                        objYandeh.Registro_EnviarVendasNFe_API(xTokenEmpresa, xDataUpdate);
                        if (objYandeh.RetNumero == 1)
                        {
                            RetNumero = objYandeh.RetNumero;
                            RetTexto = "VendasNFe: " + objYandeh.RetTexto;
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                RetNumero = 1;
                RetTexto = "Registro_RetCarga_IntegracaoYandeh: " + erro.Message;
            }
        }
        #endregion Arquivos
    }
}
