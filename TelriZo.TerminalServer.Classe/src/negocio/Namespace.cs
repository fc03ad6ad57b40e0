// Namespace that CalreDor.Terminal names in a using line only; none of its types is used.
namespace TelriZo.TerminalServer.Classe.negocio { internal static class Namespace { } }
