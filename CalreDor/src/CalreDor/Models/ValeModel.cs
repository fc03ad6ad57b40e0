/*
 * Holds a trade voucher (vale troca) with its store, cash register, operator and total value,
 * together with the list of product lines it covers. All of it is plain data with no logic.
 */
namespace CalreDor.Models
{
    using System;
    using System.Collections.Generic;

    public class ValeTrocaModel
    {
        public Guid? Id { get; set; }

        public int IdCaixa { get; set; }

        public Guid? IdSessao { get; set; }

        public int IdLoja { get; set; }

        public int IdOperador { get; set; }

        public string DEmi { get; set; }

        public string HEmi { get; set; }

        public string Doc { get; set; }

        public string Nome { get; set; }
        public decimal VTroca { get; set; }
        /// <summary>
        /// Not initialised here, so it is null until a caller or deserializer sets it.
        /// </summary>
        public List<ValeTrocaProdutoModel> Produtos { get; set; }
    }

    /// <summary>
    /// One product line of a voucher, holding its quantity, unit value and total as decimals.
    /// </summary>
    public class ValeTrocaProdutoModel
    {
        public Guid? Id { get; set; }
        public Guid? IdMov { get; set; }
        public int NItem { get; set; }
        public int NroCupom { get; set; }
        public int IdProd { get; set; }
        public string CodProd { get; set; }
        public string Descr { get; set; }
        public string UCom { get; set; }
        public decimal QCom { get; set; }
        public decimal VUnCom { get; set; }
        public decimal VProd { get; set; }
    }
}
