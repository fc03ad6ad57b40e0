namespace Cytanex.PDV.Yandeh
{
    /// <summary>
    /// Product import of the Yandeh integration, named by clProdutos in a using static line; none
    /// of its members is used there.
    /// </summary>
    public static class clImportarProdutos
    {
    }
}
