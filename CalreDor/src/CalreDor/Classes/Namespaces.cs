// Namespaces that CalreDor.Terminal names in using lines only; none of their types is used.
namespace CalreDor.Classes.Empresa_Local_clNotaFiscal { internal static class Namespace { } }
namespace CalreDor.Classes.Empresa_Local_clNotaFiscalEspecie { internal static class Namespace { } }
namespace CalreDor.Classes.Empresa_Local_Tributario { internal static class Namespace { } }
