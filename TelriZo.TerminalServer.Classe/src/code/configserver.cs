/*
 * Holds the terminal server's settings and loads them from an XML file. LerArqXml replaces the
 * shared instance Configuracoes.CfgTerminal with a fresh ConfigServer, so each setting starts from
 * the field defaults declared here. If the file exists, LerArqXml reads it into a DataSet and
 * copies the columns of the first table's rows into the properties, logging most values through
 * Log.SalvarLogDia. Most setters pass values through Converte helpers before storing them. The
 * client connection string is logged with its password masked, and the local connection string is
 * built from the client one rather than read from the file.
 */
using System;
using System.Linq;
using System.Reflection;
using Zenlenex_Framework.Util;
using System.Data;
using System.Data.SqlClient;

namespace TelriZo.TerminalServer.Classe.code
{
    public class ConfigServer : Propriedades
    {
        /// <summary>
        /// Only LerArqXml writes this field, directly, because CfgPrefixoPedido has no setter.
        /// Fields in this block have no initializer, so they start at false, 0 or
        /// TpServidor.SemServidor until the XML supplies a value.
        /// </summary>
        private bool cfgPrefixoPedido;
        private TpServidor cfgTpServidorPDV;
        private int cfgtpbeepsetor;
        private int cfgidloja;
        private int cfgimpsetor;
        private decimal cfgpgarcon;
        private decimal cfgcouvert;
        private int cfgmesamin;
        private int cfgmesamax;
        private int cfgminutosinativos;
        private int cfgdeletarabertasvazias;

        /// <summary>
        /// The five Sql* strings are loaded unlogged near the end of LerArqXml, after every
        /// unguarded column before them has been read.
        /// </summary>
        public string SqlUsuarios { get { return sqlusuarios; } set { sqlusuarios = Converte.CString(value, 0); } }

        public string SqlClientes { get { return sqlclientes; } set { sqlclientes = Converte.CString(value, 0); } }

        public string SqlProdutos { get { return sqlprodutos; } set { sqlprodutos = Converte.CString(value, 0); } }

        public string SqlCategoria { get { return sqlcategoria; } set { sqlcategoria = Converte.CString(value, 0); } }

        public string SqlSubcategoria { get { return sqlsubcategoria; } set { sqlsubcategoria = Converte.CString(value, 0); } }

        /// <summary>
        /// Retorna a Versão do Sistema
        /// </summary>
        public string Versao
        {
            get
            {
                Version v = Assembly.GetExecutingAssembly().GetName().Version;
                return v.Major.ToString("0") +
                       v.Minor.ToString("00") +
                       v.Build.ToString("00") +
                       v.Revision.ToString("000");
            }
        }

        public string StringConexaoCliente { get { return cfgconexaocliente; } set { cfgconexaocliente = Converte.CString(value); } }
        public string StringConexaoLocal { get { return cfgconexaolocal; } set { cfgconexaolocal = Converte.CString(value); } }
        /// <summary>
        /// An empty stored path falls back to a "Backup" folder under Funcoes.CurrentDirectory. An
        /// empty cfglocalbkp column in the XML therefore still yields that default when read.
        /// </summary>
        public string CfgLocalBackup { get { return string.IsNullOrEmpty(cfglocalbackup) ? Funcoes.CurrentDirectory + "Backup" : cfglocalbackup; } set { cfglocalbackup = Converte.CString(value); } }
        public string CfgPrefixo { get { return cfgprefixo; } set { cfgprefixo = Converte.CString(value, 0); } }
        /// <summary>
        /// Read-only; its value comes from the cfgprefixoPedido column, which is converted to int
        /// and then to bool.
        /// </summary>
        public bool CfgPrefixoPedido { get { return cfgPrefixoPedido; } }
        public int CfgCodBal { get { return cfgcodbal; } set { cfgcodbal = Converte.CInt(value); } }
        public string CfgUrl { get { return cfgurl; } set { cfgurl = Converte.CString(value, 0); } }
        /// <summary>
        /// Holds the value cast from the cfTpServidorPdv column with no range check.
        /// </summary>
        public TpServidor CfgTpServidorPDV { get { return cfgTpServidorPDV; } set { cfgTpServidorPDV = value; } }
        public int CfgIdLoja { get { return cfgidloja; } set { cfgidloja = Converte.CInt(value); } }
        public string CfgDominio { get { return cfgdominio; } set { cfgdominio = Converte.CString(value, 0); } }
        public int CfgImpSetor { get { return cfgimpsetor; } set { cfgimpsetor = Converte.CInt(value); } }
        public decimal CfgPGarcon { get { return cfgpgarcon; } set { cfgpgarcon = Converte.CDecimal(value, 2); } }
        /// <summary>
        /// The getter runs the stored value through CDecimal again with the same argument used by
        /// the setter.
        /// </summary>
        public decimal CfgCouvert { get { return Converte.CDecimal(cfgcouvert, 2); } set { cfgcouvert = Converte.CDecimal(value, 2); } }
        public int CfgMesaMin { get { return Converte.CInt(cfgmesamin); } set { cfgmesamin = Converte.CInt(value); } }
        public int CfgMesaMax { get { return Converte.CInt(cfgmesamax); } set { cfgmesamax = Converte.CInt(value); } }
        /// <summary>
        /// Together with CfgComandaMax, this bounds the comanda numbers. LerArqXml only changes
        /// both from their defaults when the mesa columns use the "mesa|comanda" form.
        /// </summary>
        public ulong CfgComandaMin { get { return Converte.ToUlong(cfgcomandamin); } set { cfgcomandamin = Converte.ToUlong(value); } }

        public ulong CfgComandaMax { get { return Converte.ToUlong(cfgcomandamax); } set { cfgcomandamax = Converte.ToUlong(value); } }
        public int CfgMinutosInativo { get { return Converte.CInt(cfgminutosinativos); } set { cfgminutosinativos = Converte.CInt(value); } }
        public string CfgCabecalhoImpressao { get { return Converte.CString(cfgcabecalhoimpressao); } set { cfgcabecalhoimpressao = Converte.CString(value); } }
        public string CfgRodapeImpressao { get { return Converte.CString(cfgrodapeimpressao); } set { cfgrodapeimpressao = Converte.CString(value); } }
        public string CfgCabecalhoSetor { get { return Converte.CString(cfgcabecalhosetor); } set { cfgcabecalhosetor = Converte.CString(value); } }
        public string CfgRodapeSetor { get { return Converte.CString(cfgrodapesetor); } set { cfgrodapesetor = Converte.CString(value); } }
        public int CfgTpBeepSetor { get { return Converte.CInt(cfgtpbeepsetor); } set { cfgtpbeepsetor = Converte.CInt(value); } }

        /// <summary>
        /// Query texts start empty, so a server whose XML lacks these columns, or fails before
        /// reaching them, keeps empty strings.
        /// </summary>
        private string sqlusuarios = string.Empty, sqlclientes = string.Empty, sqlprodutos = string.Empty, sqlcategoria = string.Empty, sqlsubcategoria = string.Empty;

        private string cfglocalbackup = Funcoes.CurrentDirectory + "Backup";

        /// <summary>
        /// Default prefix, replaced by the cfgprefixo column when the XML row reaches it.
        /// </summary>
        private string cfgprefixo = "0999";

        private string cfgconexaolocal = String.Empty;

        private string cfgconexaocliente = String.Empty;

        private string cfgurl = string.Empty;

        private string cfgdominio = string.Empty;

        private string cfgcabecalhoimpressao = string.Empty;

        private string cfgrodapeimpressao = string.Empty;

        private string cfgcabecalhosetor = string.Empty;

        private string cfgrodapesetor = string.Empty;

        /// <summary>
        /// Default of 4, kept only when the XML is missing or fails before the cfgcodbal column is
        /// read.
        /// </summary>
        private int cfgcodbal = 4;

        private ulong cfgcomandamin = 1;

        /// <summary>
        /// Seventeen nines, which fits in a ulong. LerArqXml starts vComandaMax from the same
        /// number, so the range is unchanged when the mesa columns carry no comanda part.
        /// </summary>
        private ulong cfgcomandamax = 99999999999999999;

        /// <summary>
        /// The setter stores the value without conversion. LerArqXml overwrites the default of 2
        /// from the tconfirmacaoautomatica column.
        /// </summary>
        private int cfgtempoconfirmacaoautomatica = 2;
        public int CfgTempoConfirmacaoAutomatica
        {
            get
            {
                return cfgtempoconfirmacaoautomatica;
            }
            set
            {
                cfgtempoconfirmacaoautomatica = value;
            }
        }

        /// <summary>
        /// The backing field has no initializer, so the value is 0 unless the cfgdeletarvazias
        /// column is present and converts. LerArqXml reads that column inside its own try block.
        /// </summary>
        public int CfgDeletarAbertasVazias
        {
            get
            {
                return cfgdeletarabertasvazias;
            }
            set
            {
                cfgdeletarabertasvazias = value;
            }
        }


        /// <summary>
        /// Default of 90, overwritten only when the cfgdiasbackuporcamento column reads without
        /// error.
        /// </summary>
        private int cfgdiasbackuporcamento = 90;
        public int CfgDiasBackupOrcamento
        {
            get
            {
                return cfgdiasbackuporcamento;
            }
            set
            {
                cfgdiasbackuporcamento = value;
            }
        }

        /// <summary>
        /// Filled in LerArqXml through ToString on the raw column, so a DBNull value becomes an
        /// empty string.
        /// </summary>
        private string cfgcaminhocatracaadvances = "";
        /// <summary>
        /// Caminho da Comunicação com as Catracas Advances (Sistema de Acesso)
        /// </summary>
        public string CfgCaminhoCatracaAdvances
        {
            get
            {
                return cfgcaminhocatracaadvances;
            }
            set
            {
                cfgcaminhocatracaadvances = value;
            }
        }

        /// <summary>
        /// LerArqXml loads this from casasvalor inside its own try block. A missing or failing
        /// column therefore leaves the default of 2.
        /// </summary>
        private int cfgcasasvalor = 2;
        /// <summary>
        /// 0-Guarda as Casas do Valor conforme configuração de retaguarda, 1-Guarda os valores com no mínimo 2 casas para o caixa, 2-Guarda todas as casas decimais que possuir
        /// </summary>
        public int CfgCasasValor
        {
            get
            {
                return cfgcasasvalor;
            }
            set
            {
                cfgcasasvalor = value;
            }
        }

        /// <summary>
        /// Default of 3 applies when the casasqtde column is absent or fails to convert.
        /// </summary>
        private int cfgcasasqtde = 3;
        /// <summary>
        ///  0-Guarda as Casas da Qtde conforme configuração de retaguarda, 1-Guarda as Qtde com no mínimo 2 casas para o caixa, 2-Guarda todas as casas decimais que possuir, 3-Guarda todas as casas decimais que possuir (excluindo 0s a direita apenas)
        /// </summary>
        public int CfgCasasQtde
        {
            get
            {
                return cfgcasasqtde;
            }
            set
            {
                cfgcasasqtde = value;
            }
        }

        /// <summary>
        /// Default of 0 applies unless the agruparitens column is present and converts.
        /// </summary>
        private int cfgagruparintens = 0;
        /// <summary>
        /// Se agrupa os itens para economizar espaço na base
        /// </summary>
        public int CfgAgrupaItens
        {
            get
            {
                return cfgagruparintens;
            }
            set
            {
                cfgagruparintens = value;
            }
        }

        /// <summary>
        /// Parses the string with SqlConnectionStringBuilder and replaces any non-empty password
        /// with "****" before rebuilding it. "Data Source=a;Password=x" comes back with
        /// Password=****. Null is treated as an empty string. A string the builder rejects returns
        /// empty, so the log line shows no connection text rather than the raw input.
        /// </summary>
        private static string OcultarSenha(string xConexao)
        {
            try
            {
                SqlConnectionStringBuilder xBuilder = new SqlConnectionStringBuilder(xConexao ?? string.Empty);
                if (!string.IsNullOrEmpty(xBuilder.Password))
                {
                    xBuilder.Password = "****";
                }
                return xBuilder.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static void LerArqXml(string xArqXml)
        {
            // The new instance is assigned before the file check. A missing file therefore leaves
            // the shared settings at the defaults declared in this class, with nothing logged.
            Configuracoes.CfgTerminal = new ConfigServer();            
            if (System.IO.File.Exists(xArqXml))
            {
                try
                {
                    DataSet xDataSet = new DataSet();
                    // A file that holds no table makes Tables[0] throw, so control goes to the
                    // catch at the end, which logs the exception message.
                    xDataSet.ReadXml(xArqXml);
                    DataTable xDados;
                    xDados = xDataSet.Tables[0];
                    if (xDados != null)
                    {
                        if (xDados.Rows.Count > 0)
                        {
                            // Each row overwrites the same shared properties, so with several rows
                            // the last one wins. A column missing from an unguarded lookup throws
                            // out of the loop into the outer catch. Settings already assigned are
                            // kept, and later ones keep their defaults.
                            foreach (DataRowView xRow in xDados.DefaultView)
                            {
                                Configuracoes.CfgTerminal.CfgPGarcon = Converte.CDecimal(xRow["cfgpgarcon"], 2);
                                Log.SalvarLogDia("-TerminalServer", "    Percentual Garcon : " + Configuracoes.CfgTerminal.CfgPGarcon.ToString());
                                Configuracoes.CfgTerminal.CfgCouvert = Converte.CDecimal(xRow["cfgcouvert"], 2);
                                Log.SalvarLogDia("-TerminalServer", "    Couvert Artistisco : " + Configuracoes.CfgTerminal.CfgCouvert.ToString());                                
                                // cfgmesamin and cfgmesamax can hold either a plain table number
                                // or "table|comanda". For "1|100" and "50|999", tables run from 1
                                // to 50 and comandas from 100 to 999.
                                string par_mesamin = Converte.CString(xRow["cfgmesamin"]), par_mesamax = Converte.CString(xRow["cfgmesamax"]);
                                ulong vComandaMin = 1;
                                ulong vComandaMax = 99999999999999999;
                                int vMinimo = 0, vMaximo = 0;
                                try
                                {
                                    // The pipe form is used only when both values contain "|". If
                                    // only one does, both go through CInt whole. Split always
                                    // yields at least two elements here, so index 1 exists.
                                    if (par_mesamin.Contains("|") && par_mesamax.Contains("|"))
                                    {
                                        string[] arrMinimo = par_mesamin.Split(new string[]{"|"}, StringSplitOptions.None);
                                        string[] arrMaximo = par_mesamax.Split(new string[] { "|" }, StringSplitOptions.None);
                                        vMinimo = Converte.ToInt(arrMinimo[0]);
                                        vComandaMin = Converte.ToUlong(arrMinimo[1]);
                                        vMaximo = Converte.ToInt(arrMaximo[0]);
                                        vComandaMax = Converte.ToUlong(arrMaximo[1]);
                                    }
                                    else
                                    {
                                        // In the plain form only the table range is read, and the
                                        // comanda bounds keep the starting values above.
                                        vMinimo = Converte.CInt(xRow["cfgmesamin"]);
                                        vMaximo = Converte.CInt(xRow["cfgmesamax"]);
                                    }
                                }
                                catch { 
                                
                                }
                                // The inner catch swallows any parse failure, so assignments made
                                // before it keep their parsed values. The rest keep 0 for tables,
                                // and 1 and 99999999999999999 for comandas.
                                Configuracoes.CfgTerminal.CfgMesaMin = vMinimo;
                                Log.SalvarLogDia("-TerminalServer", "    Mesa Inicial : " + Configuracoes.CfgTerminal.CfgMesaMin.ToString());
                                Configuracoes.CfgTerminal.CfgMesaMax = vMaximo;
                                Log.SalvarLogDia("-TerminalServer", "    Mesa Final : " + Configuracoes.CfgTerminal.CfgMesaMax.ToString());
                                Configuracoes.CfgTerminal.CfgComandaMin = vComandaMin;
                                Log.SalvarLogDia("-TerminalServer", "    Comanda Inicial : " + Configuracoes.CfgTerminal.CfgComandaMin.ToString());
                                Configuracoes.CfgTerminal.CfgComandaMax = vComandaMax;
                                Log.SalvarLogDia("-TerminalServer", "    Comanda Final : " + Configuracoes.CfgTerminal.CfgComandaMax.ToString());   

                                Configuracoes.CfgTerminal.StringConexaoCliente = Converte.CString(xRow["cfgconexao"], 0);
                                // Logged through OcultarSenha so the stored password does not
                                // reach the daily log. The property itself keeps the full string.
                                Log.SalvarLogDia("-TerminalServer", "    Conexão Cliente: " + OcultarSenha(Configuracoes.CfgTerminal.StringConexaoCliente));
                                // The local connection takes only the server (DataSource) from the
                                // client string. It then uses Windows integrated security and the
                                // fixed catalog dbsaurus_sync, so it carries no password and is
                                // logged unmasked. A client string the builder rejects throws here
                                // into the outer catch.
                                SqlConnectionStringBuilder ConexaoAux = new SqlConnectionStringBuilder(Configuracoes.CfgTerminal.StringConexaoCliente);
                                SqlConnectionStringBuilder ConAuxLoc = new SqlConnectionStringBuilder();
                                ConAuxLoc.AttachDBFilename = "";
                                ConAuxLoc.IntegratedSecurity = true;
                                ConAuxLoc.InitialCatalog = "dbsaurus_sync";
                                ConAuxLoc.DataSource = ConexaoAux.DataSource;
                                Configuracoes.CfgTerminal.StringConexaoLocal = ConAuxLoc.ToString();
                                Log.SalvarLogDia("-TerminalServer", "    Conexão Local: " + Configuracoes.CfgTerminal.StringConexaoLocal);
                                Configuracoes.CfgTerminal.CfgCodBal = Converte.CInt(xRow["cfgcodbal"]);
                                Log.SalvarLogDia("-TerminalServer", "    CodBal: " + Configuracoes.CfgTerminal.CfgCodBal.ToString());
                                Configuracoes.CfgTerminal.CfgDominio = Converte.CString(xRow["cfgdominio"]);
                                Log.SalvarLogDia("-TerminalServer", "    Domínio: " + Configuracoes.CfgTerminal.CfgDominio);
                                Configuracoes.CfgTerminal.CfgLocalBackup = Converte.CString(xRow["cfglocalbkp"]);
                                Log.SalvarLogDia("-TerminalServer", "    Local de Backup: " + Configuracoes.CfgTerminal.CfgLocalBackup);
                                Configuracoes.CfgTerminal.CfgIdLoja = Converte.CInt(xRow["cfgidloja"]);
                                Log.SalvarLogDia("-TerminalServer", "    Id Loja: " + Configuracoes.CfgTerminal.CfgIdLoja.ToString());
                                Configuracoes.CfgTerminal.CfgImpSetor = Converte.CInt(xRow["cfgimpsetor"]);
                                Log.SalvarLogDia("-TerminalServer", "    Imp.Setor: " + Configuracoes.CfgTerminal.CfgImpSetor.ToString());
                                Configuracoes.CfgTerminal.CfgPrefixo = Converte.CString(xRow["cfgprefixo"], 0); 
                                Log.SalvarLogDia("-TerminalServer", "    Prefixo: " + Configuracoes.CfgTerminal.CfgPrefixo);
                                // This writes the private field directly because the property is
                                // read-only.
                                Configuracoes.CfgTerminal.cfgPrefixoPedido  = Converte.ToBoolean(Converte.ToInt(xRow["cfgprefixoPedido"]));
                                Log.SalvarLogDia("-TerminalServer", "    Prefixo Pedido: " + Configuracoes.CfgTerminal.cfgPrefixoPedido.ToString());
                                Configuracoes.CfgTerminal.CfgTempoConfirmacaoAutomatica = Converte.ToInt(xRow["tconfirmacaoautomatica"]);
                                Log.SalvarLogDia("-TerminalServer", "    Confirmação Automática: " + Configuracoes.CfgTerminal.CfgTempoConfirmacaoAutomatica.ToString());
                                // Any integer casts to the enum. A value outside 0 to 3 is stored
                                // as is and logged as its number.
                                Configuracoes.CfgTerminal.CfgTpServidorPDV = (TpServidor)(Converte.ToInt(xRow["cfTpServidorPdv"]));
                                Log.SalvarLogDia("-TerminalServer", "    cfTpServidorPdv: " + Configuracoes.CfgTerminal.cfgTpServidorPDV.ToString());
                                Configuracoes.CfgTerminal.CfgMinutosInativo = Converte.CInt(xRow["cfgminutosinativo"]);
                                Log.SalvarLogDia("-TerminalServer", "    Minutos Inativo: " + Configuracoes.CfgTerminal.CfgMinutosInativo.ToString());
                                Configuracoes.CfgTerminal.CfgUrl = Converte.CString(xRow["cfgurl"], 0);
                                Log.SalvarLogDia("-TerminalServer", "    Url: " + Configuracoes.CfgTerminal.CfgUrl);
                                Configuracoes.CfgTerminal.CfgTpBeepSetor = Converte.CInt(xRow["cfgbeepsetor"]);
                                Log.SalvarLogDia("-TerminalServer", "    TpBeepSetor: " + Configuracoes.CfgTerminal.CfgTpBeepSetor.ToString());


                                // This lookup is outside a try block, so a missing column ends the
                                // row in the outer catch. The four settings read after it then
                                // keep their defaults.
                                Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances = xRow["caminhocatracaadvances"].ToString();
                                Log.SalvarLogDia("-TerminalServer", "    Caminho de Comunicação para Catracas Advances: " + Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances);
                                // The next five settings each have their own try block. A column
                                // absent from the XML, or a value that does not convert, leaves
                                // that single setting at its default and skips its log line.
                                try
                                {
                                    Configuracoes.CfgTerminal.CfgCasasValor = Zenlenex_Framework.Util.Converte.ToInt(xRow["casasvalor"]);
                                    Log.SalvarLogDia("-TerminalServer", "    Casas Valor (APENAS VALOR UNITÁRIO): " + Configuracoes.CfgTerminal.CfgCasasValor.ToString());
                                }
                                catch { }
                                try
                                {
                                    Configuracoes.CfgTerminal.CfgDiasBackupOrcamento = Zenlenex_Framework.Util.Converte.ToInt(xRow["cfgdiasbackuporcamento"]);
                                    Log.SalvarLogDia("-TerminalServer", "    Dias Backup Orcamento: " + Configuracoes.CfgTerminal.CfgDiasBackupOrcamento.ToString());
                                }
                                catch { }
                                try
                                {
                                    Configuracoes.CfgTerminal.CfgDeletarAbertasVazias = Zenlenex_Framework.Util.Converte.ToInt(xRow["cfgdeletarvazias"]);
                                    Log.SalvarLogDia("-TerminalServer", "    Deletar Pedidos Vazios: " + Configuracoes.CfgTerminal.CfgDeletarAbertasVazias.ToString());
                                }
                                catch { }
                                try
                                {
                                    Configuracoes.CfgTerminal.CfgCasasQtde = Zenlenex_Framework.Util.Converte.ToInt(xRow["casasqtde"]);
                                    Log.SalvarLogDia("-TerminalServer", "    Casas Quantidade: " + Configuracoes.CfgTerminal.CfgCasasQtde.ToString());
                                }
                                catch { }
                                try
                                {
                                    Configuracoes.CfgTerminal.CfgAgrupaItens = Zenlenex_Framework.Util.Converte.ToInt(xRow["agruparitens"]);
                                    Log.SalvarLogDia("-TerminalServer", "    Agrupa Itens: " + Configuracoes.CfgTerminal.CfgAgrupaItens.ToString());
                                }
                                catch { }

                                // The query texts and print headers and footers are stored without
                                // logging. They are loaded only if every unguarded lookup above
                                // succeeded for this row.
                                Configuracoes.CfgTerminal.SqlUsuarios = Converte.CString(xRow["sqlusuarios"]);
                                Configuracoes.CfgTerminal.SqlClientes = Converte.CString(xRow["sqlclientes"]);
                                Configuracoes.CfgTerminal.SqlCategoria = Converte.CString(xRow["sqlcategoria"]);
                                Configuracoes.CfgTerminal.SqlSubcategoria = Converte.CString(xRow["sqlsubcategoria"]);
                                Configuracoes.CfgTerminal.SqlProdutos = Converte.CString(xRow["sqlprodutos"]);
                                Configuracoes.CfgTerminal.CfgCabecalhoImpressao = Converte.CString(xRow["cabecalhoimpressao"]);
                                Configuracoes.CfgTerminal.CfgRodapeImpressao = Converte.CString(xRow["rodapeimpressao"]);
                                Configuracoes.CfgTerminal.CfgCabecalhoSetor = Converte.CString(xRow["cabecalhosetor"]);
                                Configuracoes.CfgTerminal.CfgRodapeSetor = Converte.CString(xRow["rodapesetor"]);
                            }
                        }
                        else
                        {
                            // A table with no rows only logs this message, and the shared settings
                            // stay at their defaults.
                            Log.SalvarLogDia("-TerminalServer", "O Arquivo XML é Inválido");
                        }
                    }
                    else
                    {
                        Log.SalvarLogDia("-TerminalServer", "O Arquivo XML é Inválido");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception not caught inside the loop lands here, and only its message is
                    // logged. Settings assigned before the failure remain in
                    // Configuracoes.CfgTerminal.
                    Log.SalvarLogDia("-TerminalServer", "Erro ao Carregar o XML: " + ex.Message);
                }
            }        
        }


        /// <summary>
        /// Nested enum selecting how the PDV server is reached. LerArqXml casts the integer from
        /// cfTpServidorPdv into it. SemServidor, value 0, is also the field default when nothing is
        /// loaded.
        /// </summary>
        public enum TpServidor
        {
            SemServidor = 0,
            WebService = 1,
            WCF = 2,
            ServidorLocal = 3
        }
    }
}
