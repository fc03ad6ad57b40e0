/*
 * Keeps a process-wide list of clFilaProcessamento items in progress, and ExistePendencia reports
 * whether any remain. Add accepts duplicates, and Remove drops only the first matching entry.
 */
using System.Collections.Generic;



namespace CalreDor.Classes
{
    public static class clSincronizacao
    {
        public static List<clFilaProcessamento> Sincronizacao { get; private set; } = new List<clFilaProcessamento>();

        public static void AdicionarProcessamento(clFilaProcessamento caixa)
        {
            Sincronizacao.Add(caixa);
        }

        public static void RemoverProcessamento(clFilaProcessamento caixa)
        {
            Sincronizacao.Remove(caixa);
        }

        public static void Limpar()
        {
            Sincronizacao.Clear();
        }

        public static bool ExistePendencia() => (Sincronizacao.Count > 0);
    }
} ///end namespace
