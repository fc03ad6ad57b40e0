namespace Zenlenex_Framework.Util
{
    /// <summary>
    /// Value of RetNumero that marks a failure: callers test and set it as (int)Erro.Sim, and 0
    /// (the default) is success.
    /// </summary>
    public enum Erro
    {
        Sim = 1
    }
}
