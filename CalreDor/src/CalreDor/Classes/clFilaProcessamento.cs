/*
 * Holds a terminal's paged-processing progress, and Finalizou reports from the page counters
 * whether the last page has been reached.
 */
using System;

namespace CalreDor.Classes
{
    public class clFilaProcessamento
    {
        public Guid? ChaveTerminal { get; set; }
        public DateTime TimeSpan { get; set; }
        public int UltimaPagina { get; set; }
        public int TotalPaginas { get; set; }

        public bool Finalizou()
        {
            // With no pages to process, the work counts as finished.
            if(TotalPaginas == 0)
            {
                return true;
            }
            
            // UltimaPagina is zero-based here: with TotalPaginas 5, this is true only when
            // UltimaPagina is 4.
            return UltimaPagina + 1 == TotalPaginas;
        }
    }
}
