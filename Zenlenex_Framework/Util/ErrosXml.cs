using System;
using System.Linq;
using System.Xml.Linq;

namespace Zenlenex_Framework.Util
{
    /// <summary>
    /// Readable texts for database errors (SqlException.Number), kept as an XML table of
    /// number and text.
    /// </summary>
    public static class ErrosXml
    {
        #region Variáveis
        /// <summary>Table of known SQL Server error numbers.</summary>
        private const string TabelaErros =
            "<erros>" +
            "<erro numero=\"-2\">Tempo limite esgotado ao executar o comando no banco de dados.</erro>" +
            "<erro numero=\"-1\">Não foi possível conectar ao servidor de banco de dados.</erro>" +
            "<erro numero=\"2\">Não foi possível conectar ao servidor de banco de dados.</erro>" +
            "<erro numero=\"53\">Não foi possível conectar ao servidor de banco de dados.</erro>" +
            "<erro numero=\"4060\">Não foi possível abrir o banco de dados informado na conexão.</erro>" +
            "<erro numero=\"18456\">Falha de login no servidor de banco de dados.</erro>" +
            "<erro numero=\"102\">Erro de sintaxe no comando SQL.</erro>" +
            "<erro numero=\"207\">Coluna inválida no comando SQL.</erro>" +
            "<erro numero=\"208\">Tabela ou visão não encontrada no banco de dados.</erro>" +
            "<erro numero=\"2812\">Procedimento não encontrado no banco de dados.</erro>" +
            "<erro numero=\"245\">Valor com tipo de dado inválido para o campo.</erro>" +
            "<erro numero=\"8114\">Valor com tipo de dado inválido para o campo.</erro>" +
            "<erro numero=\"515\">Campo obrigatório não informado.</erro>" +
            "<erro numero=\"547\">O registro está vinculado a outros registros.</erro>" +
            "<erro numero=\"2601\">Registro duplicado: já existe um registro com a mesma chave.</erro>" +
            "<erro numero=\"2627\">Registro duplicado: já existe um registro com a mesma chave.</erro>" +
            "<erro numero=\"2628\">Texto maior que o tamanho do campo.</erro>" +
            "<erro numero=\"8152\">Texto maior que o tamanho do campo.</erro>" +
            "<erro numero=\"1205\">Conflito de bloqueio no banco de dados. Tente novamente.</erro>" +
            "</erros>";

        private static readonly Lazy<XElement> xTabela = new Lazy<XElement>(() => XElement.Parse(TabelaErros));
        #endregion

        #region Métodos

        #region RetornaErro
        /// <summary>
        /// Turns an error number and the database message into the text shown to the user.
        /// A known number gives "Erro n: readable text", followed by " Detalhe: message" when
        /// xDetalhe is true. Number 50000 (an error raised by a procedure) and number 0 (not a
        /// database error) give the message itself; an unknown number gives "Erro n: message".
        /// </summary>
        public static string RetornaErro(int xNumero, string xMensagem, bool xDetalhe = false)
        {
            string xTextoOriginal = (xMensagem ?? string.Empty).Trim();

            if (xNumero == 0 || xNumero == 50000)
            {
                return xTextoOriginal;
            }

            XElement xErro = xTabela.Value.Elements("erro").FirstOrDefault(e => (string)e.Attribute("numero") == xNumero.ToString());
            if (xErro == null)
            {
                return "Erro " + xNumero.ToString() + ": " + xTextoOriginal;
            }

            string xRetorno = "Erro " + xNumero.ToString() + ": " + xErro.Value;
            if (xDetalhe && xTextoOriginal.Length > 0)
            {
                xRetorno += " Detalhe: " + xTextoOriginal;
            }
            return xRetorno;
        }
        #endregion

        #endregion
    }
}
