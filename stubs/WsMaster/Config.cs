// STAND-IN for the maker's database set-up service (Zenlenex_WebServices.Master.Code.Config), which
// creates and upgrades the local SQL Server database. Here it only checks that the database answers.
using System;
using System.Configuration;
using System.Data.Common;
using Zenlenex_Framework.Util;

namespace Zenlenex_WebServices.Master.Code
{
    public class Config : clPropriedades
    {
        #region Registro_VerificarDatabase
        public bool Registro_VerificarDatabase(string xXmlSistema, string xDatabase, string xCaminhoMdf, string xUsuario, string xSenha)
        {
            RetNumero = 0; RetTexto = string.Empty;
            try
            {
                DbProviderFactory _factory = DbProviderFactories.GetFactory(ConfigurationManager.AppSettings["ProvedorConexao"] ?? "System.Data.SqlClient");
                using (DbConnection _con = _factory.CreateConnection())
                {
                    _con.ConnectionString = StringConexao;
                    _con.Open();
                }
                return true;
            }
            catch (Exception err)
            {
                RetNumero = 1; RetTexto = "Banco " + xDatabase + " indisponível: " + err.Message;
                return false;
            }
        }
        #endregion
    }
}
