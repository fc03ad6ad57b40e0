// Namespace that Controls/Funcoes.xaml.cs and Controls/ConfigurarSync.xaml.cs name in using lines only; none of its types is used.
namespace Cytanex.PDV.WPF.Conexao { internal static class Namespace { } }
