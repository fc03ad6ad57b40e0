/*
 * Maps a row of the tbPedidoItensOpcoes table to an object that saves, deletes, loads and queries
 * item options, reporting results through RetNumero and RetTexto instead of throwing. Each public
 * operation first resets RetNumero to 0 and RetTexto to empty, and sets RetNumero to 1 when it
 * detects a failure. Writes go through one stored procedure chosen by a type character, single-row
 * loads use a LINQ query keyed on IdOpcao, and list queries build SQL text that a Conexao object
 * runs. StringConexao must hold a usable connection string before any call.
 */
using Zenlenex_Framework.Util;
using TelriZo.TerminalServer.Classe.linq;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace TelriZo.TerminalServer.Classe.code
{
    public class PedidoItensOpcoes : clPropriedades
    {
        #region _vars
        private int idopcao;
        private int iditem;
        private string descopcao;
        #endregion

        #region _propriedades

        public int IdOpcao
        {
            get { return Converte.CInt(idopcao); }
            set { idopcao = Converte.CInt(value); }
        }
        public int IdItem
        {
            get { return Converte.CInt(iditem); }
            set { iditem = Converte.CInt(value); }
        }
        public string DescOpcao
        {
            // Both getter and setter pass the text through Converte.CString with a length of 30.
            get { return Converte.CString(descopcao, 30); }
            set { descopcao = Converte.CString(value, 30); }
        }
        #endregion

        #region _procedure

        /// <summary>
        /// Calls sp_tbPedidoItensOpcoes with the type character and the current field values; the
        /// procedure hands back a message and a number through the ref parameters. That number is
        /// copied into IdOpcao, so after a save the object carries the id the procedure reported.
        /// </summary>
        private void Registro_Procedure(char? xTipo)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            dbsaurusDataContext db = new dbsaurusDataContext(StringConexao.ToString());
            try
            {
                string retTexto = string.Empty;
                int? iOut = null;

                db.sp_tbPedidoItensOpcoes(xTipo, idopcao, iditem, descopcao, ref retTexto, ref iOut);

                RetTexto = retTexto;
                // A returned number of 0 is treated as a failure.
                if (iOut == 0) RetNumero = 1;

                IdOpcao = Converte.CInt(iOut);
            }
            catch (SqlException err)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(err.Number, err.Message, true);
            }
        }

        public void Registro_Salvar()
        {
            // 'S' asks the shared procedure to save the current fields.
            Registro_Procedure('S');
        }
        public void Registro_Deletar()
        {
            // 'D' asks the same procedure to delete, using the same field values.
            Registro_Procedure('D');
        }
        #endregion

        #region _locaizar_id

        public void Registro_LocalizarID()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            dbsaurusDataContext db = new dbsaurusDataContext(StringConexao.ToString());
            try
            {
                // Matches on idopcao only, so IdOpcao must be set before calling.
                tbPedidoItensOpcoes dbTabela = db.tbPedidoItensOpcoes.Where(tb => tb.ped_idOpcao == idopcao).FirstOrDefault();

                // When no row matches, the fields keep their previous values.
                if (dbTabela == null) { RetNumero = 1; RetTexto = "O Registro não existe ou foi deletado"; return; };

                IdOpcao = Converte.CInt(dbTabela.ped_idOpcao);
                IdItem = Converte.CInt(dbTabela.ped_idItem);
                DescOpcao = Converte.CString(dbTabela.ped_descOpcao,30);

            }
            catch (SqlException err)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(err.Number, err.Message, true);
            }
        }
        #endregion

        #region _consulta

        public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                Conexao conexao = new Conexao();
                conexao.StringConexao = StringConexao;
                conexao.AbreConexao(0);

                string sql = string.Empty;
                sql = " SELECT ";
                // A value of 0 or less adds no limit; 10 gives " SELECT TOP 10  * FROM ...".
                if (xTopRegistros > 0) sql += "TOP " + xTopRegistros.ToString() + " ";
                sql += " * FROM [tbPedidoItensOpcoes] ";
                // Substring(4) drops the first four characters, so xWhere is expected to start
                // with a connective such as " AND": " AND id = 5" becomes " WHERE  id = 5". A
                // non-empty string shorter than four characters throws
                // ArgumentOutOfRangeException, which the SqlException handler does not catch.
                if (xWhere.Length > 0) xWhere = " WHERE " + xWhere.Substring(4);
                sql += xWhere;
                if (xOrderby.Length > 0) sql += " ORDER BY " + xOrderby;

                DataTable Dt = conexao.MDataTable(sql);
                // When Conexao reports an error, its message is copied and null is returned.
                if (conexao.RetNumero == 1) { RetTexto = conexao.RetTexto; return null; };
                RetTexto = "Busca Efetuada com Sucesso";
                conexao.FecharConexao();
                return Dt;
            }
            catch (SqlException err)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(err.Number, err.Message, true);
                return null;
            }
        }

        #endregion
        /// <summary>
        /// Reads descOpcao and idOpcao from the table function fc_retPedidoItensOpcoes, with the
        /// item id written into the SQL text as a number.
        /// </summary>
        public DataTable Registro_ConsultaView(int xIdItem)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                Conexao conexao = new Conexao();
                conexao.StringConexao = StringConexao;
                conexao.AbreConexao(0);

                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT ");
                sql.Append(" descOpcao, idOpcao FROM dbo.fc_retPedidoItensOpcoes ");
                sql.Append(" ("+xIdItem.ToString() + ")");

                DataTable Dt = conexao.MDataTable(sql.ToString());
                if (conexao.RetNumero == 1) { RetTexto = conexao.RetTexto; return null; };
                RetTexto = "Busca Efetuada com Sucesso";
                conexao.FecharConexao();
                return Dt;
            }
            catch (SqlException err)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(err.Number, err.Message, true);
                return null;
            }
        }

        public string Registro_ConsultaOpcoesSelecionadas(int xIdItem)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            dbsaurusDataContext db = new dbsaurusDataContext(StringConexao.ToString());
            try
            {
                // Calls the database function and returns its text result directly.
                string opcoes = db.fc_retPedidoItensOpcoesSelecionadas(xIdItem);
                // A null result counts as a failure and null is returned, while a SqlException
                // returns an empty string instead.
                if (opcoes == null)
                {
                    RetNumero = 1;
                    RetTexto = "Erro na consulta das opções selecionadas do Item";
                }
                return opcoes;
            }
            catch (SqlException err)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(err.Number, err.Message, true);
                return string.Empty;
            }
        }
    }
}
