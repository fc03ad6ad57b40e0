// Namespaces that the program names only in `using` lines: no type of theirs is used, so each
// needs only to exist. Each holds one internal placeholder class and nothing else.
// (Zenlenex_Framework and Zenlenex_Framework.ACBr exist already as parents of the namespaces
// below and of Zenlenex_Framework.Util.)

namespace Zenlenex_Framework.Attributes
{
    /// <summary>Placeholder: the namespace is only named in a using line (003 Configuracoes.cs).</summary>
    internal static class Namespace { }
}

namespace Zenlenex_Framework.ACBr.ACBrMonitor
{
    /// <summary>Placeholder: the namespace is only named in a using line (003 servicos/Terminal.cs).</summary>
    internal static class Namespace { }
}

namespace Zenlenex_Framework.Layout
{
    /// <summary>Placeholder: the namespace is only named in a using line (002 Controls/Controls.xaml.cs).</summary>
    internal static class Namespace { }
}

namespace Zenlenex_Framework.DataSource
{
    /// <summary>Placeholder: the namespace is only named in a using line (001 clProcessosStatus.cs).</summary>
    internal static class Namespace { }
}

namespace Zenlenex_Framework.Controles
{
    /// <summary>Placeholder: the namespace is only named in a using line (002 Controls/Controls.xaml.cs).</summary>
    internal static class Namespace { }
}

namespace Zenlenex_Framework.Util.API
{
    /// <summary>Placeholder: the namespace is only named in a using line (001 clDatabase.PagamentosConfiguracao.cs).</summary>
    internal static class Namespace { }
}

namespace Zenlenex.Framework.Metadados
{
    /// <summary>Placeholder: the namespace is only named in a using line (001 win32.cs).</summary>
    internal static class Namespace { }
}

namespace Zenlenex.Framework.AppBibliotecas
{
    /// <summary>Placeholder: the namespace is only named in a using line (001 win32.cs).</summary>
    internal static class Namespace { }
}

namespace _Biblioteca.Comum
{
    /// <summary>Placeholder: the namespace is only named in a using line (001 Cytanex/PDV/Yandeh/clProdutos.cs).</summary>
    internal static class Namespace { }
}

namespace Cytanex.DAL
{
    /// <summary>Placeholder: the namespace is only named in a using line (001 Cytanex/PDV/Yandeh/clProdutos.cs).</summary>
    internal static class Namespace { }
}

namespace Cytanex.Biblioteca
{
    /// <summary>Placeholder: the namespace is only named in a using line (001 Cytanex/PDV/Yandeh/clProdutos.cs).</summary>
    internal static class Namespace { }
}
