/*
 * Maps each row of the database view dbo.vwPedidoDados to one object for LINQ to SQL queries. Each
 * public property is tied by its Column attribute to a view column, and each Storage value names
 * the private field that holds it. When reading, LINQ to SQL fills those fields directly, so the
 * setters do not run. No column is marked IsPrimaryKey, so objects of this class can be read but
 * not inserted, updated or deleted through a DataContext.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace TelriZo.TerminalServer.Classe.linq
{
    /// <summary>
    /// The Table name is what a DataContext uses to build the SQL FROM clause for this class.
    /// Renaming the view requires changing this string.
    /// </summary>
    [Table(Name = "dbo.vwPedidoDados")]
    public class vwPedidoDados
    {
        /// <summary>
        /// LINQ to SQL needs a public parameterless constructor to create each row object before
        /// filling its fields. A new instance has default values: 0 for ints, null for strings and
        /// nullables, and DateTime.MinValue for dates.
        /// </summary>
        public vwPedidoDados()
        {
        }

        // Columns

		[Column(Storage = "_ped_idPedido", DbType = "Int NOT NULL")]
		public int ped_idPedido
		{
			get
			{
				return this._ped_idPedido;
			}
			set
			{
				// The setter assigns only when the value differs, and it raises no change event
				// either way. Strings compare by content, so setting "A1" when the field already
				// holds "A1" is skipped.
				if ((this._ped_idPedido != value))
				{
					this._ped_idPedido = value;
				}
			}
		}

		[Column(Storage = "_ped_nroComanda", DbType = "NVarChar(30)")]
		public string ped_nroComanda
		{
			get
			{
				return this._ped_nroComanda;
			}
			set
			{
				if ((this._ped_nroComanda != value))
				{
					this._ped_nroComanda = value;
				}
			}
		}

		/// <summary>
		/// Int without NOT NULL maps to int?, so a NULL in the view reads back as null. Setting
		/// null over 5 counts as a change, because null != 5 is true.
		/// </summary>
		[Column(Storage = "_ped_nroMesa", DbType = "Int")]
		public System.Nullable<int> ped_nroMesa
		{
			get
			{
				return this._ped_nroMesa;
			}
			set
			{
				if ((this._ped_nroMesa != value))
				{
					this._ped_nroMesa = value;
				}
			}
		}

		[Column(Storage = "_ped_nroClientes", DbType = "Int")]
		public System.Nullable<int> ped_nroClientes
		{
			get
			{
				return this._ped_nroClientes;
			}
			set
			{
				if ((this._ped_nroClientes != value))
				{
					this._ped_nroClientes = value;
				}
			}
		}

		/// <summary>
		/// CanBeNull = false declares that this string column never holds NULL. Without it, LINQ to
		/// SQL treats string columns as nullable.
		/// </summary>
		[Column(Storage = "_ped_codVendedor", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
		public string ped_codVendedor
		{
			get
			{
				return this._ped_codVendedor;
			}
			set
			{
				if ((this._ped_codVendedor != value))
				{
					this._ped_codVendedor = value;
				}
			}
		}

		[Column(Storage = "_ped_docCliente", DbType = "NVarChar(20)")]
		public string ped_docCliente
		{
			get
			{
				return this._ped_docCliente;
			}
			set
			{
				if ((this._ped_docCliente != value))
				{
					this._ped_docCliente = value;
				}
			}
		}

		[Column(Storage = "_ped_xNomeCliente", DbType = "NVarChar(60)")]
		public string ped_xNomeCliente
		{
			get
			{
				return this._ped_xNomeCliente;
			}
			set
			{
				if ((this._ped_xNomeCliente != value))
				{
					this._ped_xNomeCliente = value;
				}
			}
		}

		[Column(Storage = "_ped_infAdic", DbType = "NVarChar(250)")]
		public string ped_infAdic
		{
			get
			{
				return this._ped_infAdic;
			}
			set
			{
				if ((this._ped_infAdic != value))
				{
					this._ped_infAdic = value;
				}
			}
		}

		/// <summary>
		/// Int NOT NULL maps to a plain int. A NULL coming from the view cannot be stored in this
		/// property, so that row would fail to materialize.
		/// </summary>
		[Column(Storage = "_ped_indStatus", DbType = "Int NOT NULL")]
		public int ped_indStatus
		{
			get
			{
				return this._ped_indStatus;
			}
			set
			{
				if ((this._ped_indStatus != value))
				{
					this._ped_indStatus = value;
				}
			}
		}

		[Column(Storage = "_sys_dInsert", DbType = "DateTime NOT NULL")]
		public System.DateTime sys_dInsert
		{
			get
			{
				return this._sys_dInsert;
			}
			set
			{
				if ((this._sys_dInsert != value))
				{
					this._sys_dInsert = value;
				}
			}
		}

		[Column(Storage = "_sys_dUpdate", DbType = "DateTime NOT NULL")]
		public System.DateTime sys_dUpdate
		{
			get
			{
				return this._sys_dUpdate;
			}
			set
			{
				if ((this._sys_dUpdate != value))
				{
					this._sys_dUpdate = value;
				}
			}
		}

		[Column(Storage = "_SID", DbType = "UniqueIdentifier")]
		public System.Nullable<System.Guid> SID
		{
			get
			{
				return this._SID;
			}
			set
			{
				if ((this._SID != value))
				{
					this._SID = value;
				}
			}
		}

		[Column(Storage = "_SIDC", DbType = "UniqueIdentifier")]
		public System.Nullable<System.Guid> SIDC
		{
			get
			{
				return this._SIDC;
			}
			set
			{
				if ((this._SIDC != value))
				{
					this._SIDC = value;
				}
			}
		}

		/// <summary>
		/// Decimal(38,2) allows up to 36 integer digits, which is more than System.Decimal's limit
		/// of about 7.9 × 10^28. A value outside that range cannot be read into this property;
		/// values inside it keep two decimals, such as 12.50.
		/// </summary>
		[Column(Storage = "_ped_vProd", DbType = "Decimal(38,2) NOT NULL")]
		public decimal ped_vProd
		{
			get
			{
				return this._ped_vProd;
			}
			set
			{
				if ((this._ped_vProd != value))
				{
					this._ped_vProd = value;
				}
			}
		}

		/// <summary>
		/// Four decimal places are kept here, so 1.25 comes back as 1.2500.
		/// </summary>
		[Column(Storage = "_ped_qCom", DbType = "Decimal(38,4) NOT NULL")]
		public decimal ped_qCom
		{
			get
			{
				return this._ped_qCom;
			}
			set
			{
				if ((this._ped_qCom != value))
				{
					this._ped_qCom = value;
				}
			}
		}

		[Column(Storage = "_ped_qtdItens", DbType = "Int NOT NULL")]
		public int ped_qtdItens
		{
			get
			{
				return this._ped_qtdItens;
			}
			set
			{
				if ((this._ped_qtdItens != value))
				{
					this._ped_qtdItens = value;
				}
			}
		}

		[Column(Storage = "_ped_vPrePag", DbType = "Decimal(38,2) NOT NULL")]
		public decimal ped_vPrePag
		{
			get
			{
				return this._ped_vPrePag;
			}
			set
			{
				if ((this._ped_vPrePag != value))
				{
					this._ped_vPrePag = value;
				}
			}
		}

		/// <summary>
		/// Unlike sys_dInsert, this date column is nullable, so callers must check HasValue before
		/// using .Value.
		/// </summary>
		[Column(Storage = "_ped_dInsertItem", DbType = "DateTime")]
		public System.Nullable<System.DateTime> ped_dInsertItem
		{
			get
			{
				return this._ped_dInsertItem;
			}
			set
			{
				if ((this._ped_dInsertItem != value))
				{
					this._ped_dInsertItem = value;
				}
			}
		}

		[Column(Storage = "_ped_ultAlteracao", DbType = "DateTime")]
		public System.Nullable<System.DateTime> ped_ultAlteracao
		{
			get
			{
				return this._ped_ultAlteracao;
			}
			set
			{
				if ((this._ped_ultAlteracao != value))
				{
					this._ped_ultAlteracao = value;
				}
			}
		}

        // Fields
        private int _ped_idPedido;

		/// <summary>
		/// LINQ to SQL writes query results straight into these fields, as named by each Storage
		/// value. Any logic added to a setter would therefore not run when rows are loaded.
		/// </summary>
		private string _ped_nroComanda;

		private System.Nullable<int> _ped_nroMesa;

		private System.Nullable<int> _ped_nroClientes;

		private string _ped_codVendedor;

		private string _ped_docCliente;

		private string _ped_xNomeCliente;

		private string _ped_infAdic;

		private int _ped_indStatus;

		private System.DateTime _sys_dInsert;

		private System.DateTime _sys_dUpdate;

		private System.Nullable<System.Guid> _SID;

		private System.Nullable<System.Guid> _SIDC;

		private decimal _ped_vProd;

		private decimal _ped_qCom;

		private int _ped_qtdItens;

		private decimal _ped_vPrePag;

		private System.Nullable<System.DateTime> _ped_dInsertItem;

		private System.Nullable<System.DateTime> _ped_ultAlteracao;
    }
}
