/*
 * Provides terminal-side maintenance: it checks the local database through Config, clears local
 * data through a stored procedure on the LINQ data context, and turns a printer setting string
 * into a list of ConfigImpressora. The database methods report through a returned bool with out
 * text, or through the inherited RetNumero and RetTexto.
 */
using TelriZo.TerminalServer.Classe.linq;
using Zenlenex_Framework.Util;
using Zenlenex_WebServices.Master.Code;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace TelriZo.TerminalServer.Classe.code
{
    /// <summary>
    /// Classe para retornar informações de registro dentro do terminal
    /// </summary>
    public class DBTerminal : Propriedades
    {
        #region Métodos

        #region Registro_VerificarDatabase
        public static bool Registro_VerificarDatabase(out String xRetTexto)
        {
            xRetTexto = string.Empty;
            try
            {
                Config cfg = new Config();

                cfg.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                // Passes an XML block with the system id, the app version from configuration and
                // tpAmb. It also passes the database name and an .mdf path built from
                // Funcoes.CurrentDirectory plus ..\Databases. The text from Config is appended to
                // xRetTexto, which is still empty at this point.
                bool xret = cfg.Registro_VerificarDatabase(
                 "<root><sistema><idSistema>10</idSistema><versaoApp>" + Configuracoes.CfgTerminal.Versao + "</versaoApp><tpAmb>1</tpAmb></sistema></root>",
                 "dbsaurus_sync", Funcoes.CurrentDirectory + "..\\Databases\\dbsaurus_sync.mdf", "<usuario_db>", "<senha_db>");
                xRetTexto += cfg.RetTexto;

                return xret;
            }
            catch (Exception r)
            {
                // Any exception becomes false, with its message after a fixed prefix, so callers
                // only need to read the bool and the text.
                xRetTexto = "Verificar Database :" + r.Message;
                return false;
            }
        }
        #endregion

        #region Registro_LimpezaBanco
        /// <summary>
        /// An instance method: results go to the inherited RetNumero and RetTexto, which are reset
        /// first so values from a previous call do not remain.
        /// </summary>
        public void Registro_LimpezaBanco()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            dbsaurusDataContext _dbContext = new dbsaurusDataContext(Configuracoes.CfgTerminal.StringConexaoLocal);

            try
            {
                string xRetTexto = string.Empty;
                int? xRetNumero = null;
                // An output of 0 from the procedure is reported as RetNumero 1, the same value a
                // SqlException gives below. Any other output leaves RetNumero at 0.
                _dbContext.config_limparDados(ref xRetTexto, ref xRetNumero);
                RetTexto = xRetTexto;
                // A null xRetNumero, meaning the procedure did not set its output, leaves RetNumero at
                // 0.
                if (xRetNumero == 0) RetNumero = 1;
            }
            catch (SqlException e)
            {
                // Only SqlException is caught here; other exceptions propagate to the caller.
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(e.Number, e.Message, true);
            }

        }
        #endregion

        #region RetornaConfigImpressora
        /// <summary>
        /// Reads entries separated by ";", each with the fields path|columns|type|copies. Missing
        /// fields start from the defaults of 48 columns, Texto and 1 copy.
        /// </summary>
        public static List<ConfigImpressora> RetornaConfigImpressora(String xCaminhoImpressora)
        {
            

            List<ConfigImpressora> _list = new List<ConfigImpressora>();

            String _caminho = xCaminhoImpressora;
            Int32 _qtdColunas = 48;
            Impressao.TipoImpressora _tpImpressora = Impressao.TipoImpressora.Texto;
            Int32 _vias = 1;

            // Empty entries are dropped by the split. If no entry is added, for example with an
            // empty string, a single config is added after the loop using the last path and
            // values, which for "" gives ("", 48, Texto, 1).
            string[] _config = xCaminhoImpressora.Split(new String[] { ";" }, StringSplitOptions.RemoveEmptyEntries);


            foreach (string xcfg in _config)
            {
                try{
                
                //Obter cada configuracao
                String[] _xConfig = xcfg.Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                if (_xConfig.Length > 1)
                {
                    // These variables live outside the loop, so a field missing from one entry
                    // keeps the previous entry's value instead of the default. For example,
                    // "LPT1|40;COM2" gives COM2 40 columns as well.
                    _qtdColunas = Converte.CInt(_xConfig[1]);
                }
                if (_xConfig.Length > 2)
                {
                    _tpImpressora = Impressao.ConverteTpImpressora(_xConfig[2]);
                }
                if (_xConfig.Length > 3)
                {
                    _vias = Converte.CInt(_xConfig[3]);
                }

                _caminho = _xConfig[0];

                //Se a qtd de colunas for 0, indica que o formato inicial é o tipo de impressora e qtd coluna e nao caminho|Qtd|Tipo
                if (_qtdColunas == 0)
                {
                    // When the second field converts to 0, the entry is read as path|type|columns
                    // instead. An entry with fewer than three fields then throws on _xConfig[2],
                    // and the empty catch drops that entry. Values assigned before the throw still
                    // carry on to later entries.
                    _tpImpressora = Impressao.ConverteTpImpressora(_xConfig[1]);
                    _qtdColunas = Converte.CInt(_xConfig[2]);
                }
                //Caso continue 0 coloca o valor padrao
                if (_qtdColunas == 0)
                {
                    _qtdColunas = 48;
                }
                

                _list.Add(new ConfigImpressora(_caminho, _qtdColunas, _tpImpressora, _vias));
                }catch{}
            }

            //Caso nao tenha nenhuma config
            if (_list.Count == 0) { _list.Add(new ConfigImpressora(_caminho, _qtdColunas, _tpImpressora, _vias)); }

            return _list;
        }

        #endregion
        #endregion

        #region Classes
        /// <summary>
        /// Holds one parsed printer setting: path, column count, printer type and number of copies,
        /// all settable after construction.
        /// </summary>
        public class ConfigImpressora
        {
            #region Métodos
            public ConfigImpressora(String xCaminho, Int32 xQtdColunas, Zenlenex_Framework.Util.Impressao.TipoImpressora xTpImpressora, Int32 xVias)
            {
                Caminho = xCaminho;
                QtdColunas = xQtdColunas;
                TpImpressora = xTpImpressora;
                Vias = xVias;
            }
            #endregion

            #region Propriedades
            public String Caminho { get; set; }
            public Int32 QtdColunas { get; set; }
            public Zenlenex_Framework.Util.Impressao.TipoImpressora TpImpressora { get; set; }
            public Int32 Vias { get; set; }
            #endregion
        }
        #endregion
    }
}
