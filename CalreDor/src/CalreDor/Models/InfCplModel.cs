/*
 * Plain data holder with four settable string properties and no logic or validation.
 */
namespace CalreDor.Models
{
    public class InfCplModel
    {
        public string Observacao { get; set; }
        public string Motorista { get; set; }
        public string Placa { get; set; }
        public string Odometro { get; set; }
    }
}
