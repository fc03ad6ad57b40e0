/*
 * Gathers small shared helpers for the WPF point-of-sale client: reading a DataGrid cell's text
 * from a routed event, a catalogue of permission codes, and the machine's IPv4 address.
 * RetornaTextoCelula walks the visual tree up from the event source to its DataGridCell, across to
 * a sibling cell by index, then down to the first TextBlock it meets. TpModulo pairs each numeric
 * permission code with a pipe-delimited Description attribute whose first field repeats that code.
 * GetIP resolves the local host name through DNS and keeps the first IPv4 entry. The members share
 * no state and can be called in any order.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cytanex.PDV.WPF
{
    public static class Helper
    {
        /// <summary>
        /// Returns the displayed text of column xColuna in the same DataGrid row as the element
        /// that raised the event, or an empty string when the event did not come from inside a
        /// cell; the result is typed object but is always a string.
        /// </summary>
        public static object RetornaTextoCelula(int xColuna, RoutedEventArgs e)
        {
            // OriginalSource is usually a deep element such as a TextBlock or Border inside the
            // cell template; a source that is not a DependencyObject becomes null here and ends in
            // the empty-string return below.
            DependencyObject d = e.OriginalSource as DependencyObject;
            // Climbs parent by parent until a DataGridCell is reached or the visual root is
            // passed, which leaves d null.
            while (d != null && !(d is DataGridCell))
                d = VisualTreeHelper.GetParent(d);
            // Events from headers, scroll bars or empty grid space never pass through a cell, so
            // they end here.
            if (d == null) return string.Empty;
            // The cell's visual parent is the container that holds every cell of that row, so its
            // children can be indexed by column.
            var linha = VisualTreeHelper.GetParent(d);
            // xColuna counts visual children of that container, starting at 0, and must be below
            // VisualTreeHelper.GetChildrenCount(linha), or GetChild throws
            // ArgumentOutOfRangeException. For example, a click in the third column with xColuna 0
            // reads the first column of the same row.
            var celula = VisualTreeHelper.GetChild(linha, xColuna);
            // The descent below follows only the first child at each level, so a TextBlock placed
            // in a later branch of a template cell is not found.
            var filho = celula;
            while (filho != null && !(filho is TextBlock)) filho = VisualTreeHelper.GetChild(filho, 0);
            if (filho == null) return string.Empty;
            // The cast cannot fail because the loop stops only on a TextBlock or on null, and null
            // has already returned.
            return ((TextBlock)filho).Text;
        }

        /// <summary>
        /// Each Description holds five pipe-separated fields: the code again, the module name, the
        /// action, a readable text and a trailing number whose values here are 0, 1 or 3. Module
        /// codes run from 10 to 5302, and feature codes have six digits.
        /// </summary>
        public enum TpModulo
        {
            #region Modulos
            /// <summary>
            /// Module-level entries all use the action Habilitar and a trailing 0.
            /// </summary>
            [Description("10|Administração|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_10 = 10,
            [Description("30|Parceiros|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_30 = 30,
            [Description("48|Auto Posto|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_48 = 48,
            [Description("1001|Empresas|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_1001 = 1001,
            [Description("1004|Permissões de Acesso|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_1004 = 1004,
            [Description("1006|Gerenciar Sessões|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_1006 = 1006,
            [Description("1008|Gerenciar Rejeições|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_1008 = 1008,
            [Description("1103|Regras Tributárias|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_1103 = 1103,
            [Description("1205|Formas de Pagamento|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_1205 = 1205,
            [Description("2003|Etiquetas|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_2003 = 2003,
            [Description("4001|Produtos|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_4001 = 4001,
            [Description("4005|N.C.M.|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_4005 = 4005,
            [Description("4013|Promoções|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_4013 = 4013,
            [Description("4801|Bicos da Automação|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_4801 = 4801,
            [Description("5201|Retirada de Documentos|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_5201 = 5201,
            [Description("5301|Zenlenex PDV|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_5301 = 5301,
            [Description("5302|Terminal de Vendas|Habilitar|Permissão para Utilizar o Módulo|0")]
            Permissao_5302 = 5302,
            #endregion Modulos
            #region Permissões Funcionalidades

            #region Permissões Funcionalidade Domínio
            /// <summary>
            /// Six-digit feature codes usually begin with their module's four-digit code, as 100601
            /// and 100602 do with 1006 Gerenciar Sessões.
            /// </summary>
            [Description("100101|Empresas|Habilitar|Permissão para visualizar a situação do Domínio (Cobrança)|0")]
            Permissao_100101 = 100101,
            #endregion Permissões Funcionalidade Domínio

            #region Permissões Funcionalidades de Gerenciar Sessões
            [Description("100601|Gerenciar Sessões|Deletar Valor|Permissão para Deletar Valores Movimentados|0")]
            Permissao_100601 = 100601,
            [Description("100602|Gerenciar Sessões|Alterar Valor|Permissão para Alterar Valores Movimentados|0")]
            Permissao_100602 = 100602,
            #endregion Permissões Funcionalidades de Gerenciar Sessões

            #region Permissões Funcionalidades de Transferência de Etiquetas
            [Description("200301|Etiquetas|Habilitar|Permissão para Editar a Etiqueta|0")]
            Permissao_200301 = 200301,
            #endregion Permissões Funcionalidades de Transferência de Etiquetas

            #region Permissões Funcionalidades de Parceiros
            [Description("300004|Parceiros|Atribuir Permissão|Permitir Incluir/Alterar a permissão do Usuário|0")]
            Permissao_300004 = 300004,
            #endregion Permissões Funcionalidades de Parceiros

            #region Permissões para Produtos
            [Description("400107|Produtos|Atualizar|Permissão para Manutenção em Massa|0")]
            Permissao_400107 = 400107,

            [Description("400108|Produtos|Excluir|Excluir o registro do banco de dados|0")]
            Permissao_400108 = 400108,
            #endregion Permissões para Produtos

            #region Permissões para o Zenlenex PDV
            [Description("530101|Zenlenex PDV|Abertura|Permissão para Abertura de Sessão|0")]
            Permissao_530101 = 530101,
            [Description("530102|Zenlenex PDV|Fechamento|Permissão para realizar o Fechamento de Sessão|0")]
            Permissao_530102 = 530102,
            [Description("530103|Zenlenex PDV|Valores|Permissão para realizar movimento de Valores no Caixa|0")]
            Permissao_530103 = 530103,
            [Description("530104|Zenlenex PDV|Cancelamento|Cancelamento de Cupom|0")]
            Permissao_530104 = 530104,
            [Description("530105|Zenlenex PDV|Cancelamento|Cancelamento de Item do Cupom|0")]
            Permissao_530105 = 530105,
            /// <summary>
            /// Entries for maximum discounts and cash amounts carry a trailing 3 rather than 0.
            /// </summary>
            [Description("530106|Zenlenex PDV|Desconto|Desconto Máximo do Item|3")]
            Permissao_530106 = 530106,
            [Description("530107|Zenlenex PDV|Desconto Total|Desconto Máximo para a Venda Toda|3")]
            Permissao_530107 = 530107,
            [Description("530108|Zenlenex PDV|Bloquear|Permissão para Bloquear o Cupom em Situações Adversas|0")]
            Permissao_530108 = 530108,
            [Description("530109|Zenlenex PDV|Leitura X|Permissão para imprimir Leitura X|0")]
            Permissao_530109 = 530109,
            [Description("530110|Zenlenex PDV|Redução Z|Permissão para imprimir Redução Z|0")]
            Permissao_530110 = 530110,
            [Description("530111|Zenlenex PDV|Gaveta|Permissão para abrir a Gaveta de Dinheiro na Venda|0")]
            Permissao_530111 = 530111,
            [Description("530112|Zenlenex PDV|Movimento|Valor Máximo para Movimento de Valor em Caixa|3")]
            Permissao_530112 = 530112,
            #endregion Permissões para o Zenlenex PDV

            #region Permissões para o Terminal de Vendas
            /// <summary>
            /// The readable text of this entry contains '|' itself, so a plain split on '|' yields
            /// seven pieces instead of five; the code is still the first piece and the trailing
            /// number still the last.
            /// </summary>
            [Description("530201|Terminal de Vendas|Tipo de Desconto|Tipo de Cálculo para Desconto no Item (0 - % Sobre o Valor de Venda | 1 - % Sobre o Lucro | 2 - % Sobre o Custo)|1")]
            Permissao_530201 = 530201,
            [Description("530202|Terminal de Vendas|Cancelamento|Cancelamento de Venda|0")]
            Permissao_530202 = 530202,
            [Description("530203|Terminal de Vendas|Cancelamento|Cancelamento de Itens na Venda|0")]
            Permissao_530203 = 530203,
            [Description("530204|Terminal de Vendas|Desconto|Desconto Máximo do Item|3")]
            Permissao_530204 = 530204,
            #endregion Permissões para o Terminal de Vendas

            #region Permissões para o Zenlenex PDV
            [Description("540113|Zenlenex PDV|Acréscimo|Permite Acréscimo no Item|0")]
            Permissao_540113 = 540113,
            [Description("540114|Zenlenex PDV|Acréscimo Total|Permite Acréscimo para a Venda Toda|0")]
            Permissao_540114 = 540114,
            [Description("540115|Zenlenex PDV|Aferição|Permite Realizar Aferições (Gerenciamento de Posto)|0")]
            Permissao_540115 = 540115,
            [Description("540116|Zenlenex PDV|Encerrantes|Permissão para Alteração de Encerrante no Fechamento (Gerenciamento de Posto)|0")]
            Permissao_540116 = 540116,
            [Description("540117|Zenlenex PDV|Cancelamento|Cancelamento incondicionado de TEF|0")]
            Permissao_540117 = 540117,
            [Description("540118|Zenlenex PDV|Calculadora|Permissão para utilizar a Calculadora|0")]
            Permissao_540118 = 540118,
            [Description("540119|Zenlenex PDV|Alterar Preço|Permissão para Alterar Preço na Venda (P)|0")]
            Permissao_540119 = 540119,
            [Description("540120|Zenlenex PDV|Reimpressão|Permissão para Reimpressão de Vendas|0")]
            Permissao_540120 = 540120,
            [Description("540121|Zenlenex PDV|Máximo na Gaveta|Valor máximo permitido na Gaveta do Caixa|3")]
            Permissao_540121 = 540121,
            [Description("540122|Zenlenex PDV|Aviso da Gaveta|Valor inicial para solicitar Sangria|3")]
            Permissao_540122 = 540122,
            [Description("540123|Zenlenex PDV|Troca|Permissão para realizar Troca|0")]
            Permissao_540123 = 540123,
            [Description("540124|Zenlenex PDV|Troca Manual|Permissão para realizar Troca Manual|0")]
            Permissao_540124 = 540124,
            [Description("540125|Zenlenex PDV|Reimprimir Troca|Permissão para realizar a Reimpressão de Vale Troca|0")]
            Permissao_540125 = 540125,
            [Description("540126|Zenlenex PDV|Estorno de Valor|Permissão para realizar estorno de Movimentação de Valores|0")]
            Permissao_540126 = 540126,
            [Description("540127|Zenlenex PDV|Forçar Recebimento|Permissão para forçar o recebimento de Cadastros|0")]
            Permissao_540127 = 540127,
            [Description("540128|Zenlenex PDV|Reabrir Cupom|Permissão para reabrir o Cupom|0")]
            Permissao_540128 = 540128,
            /// <summary>
            /// From here the member names drop a digit relative to their values: Permissao_54031
            /// equals 540131, the number also in its Description, so lookups should use the numeric
            /// value or the first field, not the name.
            /// </summary>
            [Description("540131|Zenlenex PDV|Cancelamento|Cancelamento de Cupom por problemas de emissão|0")]
            Permissao_54031 = 540131,
            [Description("540132|Zenlenex PDV|Valores - Recebimentos|Permissão para recebimento de valores (receita/suprimento)|0")]
            Permissao_54032 = 540132,
            [Description("540133|Zenlenex PDV|Venda em Espera |Permissão para manipular Pedido em Espera|0")]
            Permissao_54033 = 540133,
            [Description("540136|Zenlenex PDV|Cancelamento de Outra Sessão |Permissão para cancelamento de vendas de outras sessões|0")]
            Permissao_54036 = 540136,
            [Description("540137|Zenlenex PDV|Valor em Caixa Negativo|Validar valor negativo em caixa ao realizar retiradas de valores|0")]
            Permissao_54037 = 540137,
            #endregion Permissões para o Zenlenex PDV

            #region Permissões para o Terminal de Vendas
            /// <summary>
            /// The 5402xx and 5302xx codes share the Terminal de Vendas module name while the
            /// 5401xx and 5301xx codes share Zenlenex PDV, so grouping by the name field joins both
            /// ranges.
            /// </summary>
            [Description("540205|Terminal de Vendas|Acréscimo|Permite Acréscimo no Item|0")]
            Permissao_540205 = 540205,
            [Description("540206|Terminal de Vendas|Cancelamento|Cancelar Pagamentos Antecipados|0")]
            Permissao_540206 = 540206,
            #endregion Permissões para o Terminal de Vendas

            #region Permissões para Despesas e Receitas
            [Description("600506|Despesas e Receitas|Habilitar|Permissão para Inserir um Pagamento|0")]
            Permissao_600506 = 600506,
            [Description("600508|Despesas e Receitas|Habilitar|Permissão para Deletar um Pagamento|0")]
            Permissao_600508 = 600508,
            #endregion Permissões para Despesas e Receitas
            #endregion Permissões Funcionalidades
        }

        public static string GetIP()
        {
            // Dns.GetHostEntry blocks until name resolution completes and raises SocketException
            // when the host name cannot be resolved.
            var host = Dns.GetHostEntry(Dns.GetHostName());
            // AddressFamily.InterNetwork keeps IPv4 entries only, dropping IPv6 ones; with several
            // adapters the first IPv4 address in AddressList order wins, so the returned address
            // depends on that ordering.
            var ip = host.AddressList.Where(x => x.AddressFamily == AddressFamily.InterNetwork).FirstOrDefault().ToString().Trim();
            return ip;
        }
    }
}
