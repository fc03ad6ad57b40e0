/*
 * Maps each row of dbo.vwPedidoDadosCompleto to one object for LINQ to SQL reads. Its columns
 * include those of vwPedidoDados except ped_dInsertItem. It adds ped_percGarcon, ped_vCouvert,
 * ped_codEntregador, and the text and code columns from ped_tel through ped_uf. The two classes
 * share no base type, so a change to a common column must be repeated in both. As in
 * vwPedidoDados, the Storage fields are filled directly and no primary key is declared, so rows
 * are read-only through a DataContext.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace TelriZo.TerminalServer.Classe.linq
{
    /// <summary>
    /// The view name here controls which database object queries against this class read from.
    /// </summary>
    [Table(Name = "dbo.vwPedidoDadosCompleto")]
    public class vwPedidoDadosCompleto
    {
        /// <summary>
        /// This constructor is required so LINQ to SQL can create an empty instance and then fill
        /// its Storage fields. Until that happens, value-type columns such as ped_vProd stay at 0.
        /// </summary>
        public vwPedidoDadosCompleto()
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
				// The value is assigned only when it changes. The class does not implement change
				// notification, so bound UI or other listeners are not told about updates.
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
		/// Decimal(6,3) holds values from -999.999 to 999.999 with three decimals; for example,
		/// 12.5 reads back as 12.500. The column is nullable, so a missing value arrives as null,
		/// not 0.
		/// </summary>
		[Column(Storage = "_ped_percGarcon", DbType = "Decimal(6,3)")]
		public System.Nullable<decimal> ped_percGarcon
		{
			get
			{
				return this._ped_percGarcon;
			}
			set
			{
				if ((this._ped_percGarcon != value))
				{
					this._ped_percGarcon = value;
				}
			}
		}

		/// <summary>
		/// Decimal(15,2) allows at most 13 integer digits, which always fits System.Decimal. The
		/// property is nullable, so arithmetic on it yields null when the column is NULL.
		/// </summary>
		[Column(Storage = "_ped_vCouvert", DbType = "Decimal(15,2)")]
		public System.Nullable<decimal> ped_vCouvert
		{
			get
			{
				return this._ped_vCouvert;
			}
			set
			{
				if ((this._ped_vCouvert != value))
				{
					this._ped_vCouvert = value;
				}
			}
		}

		/// <summary>
		/// NOT NULL plus CanBeNull = false means loaded rows always carry a string here. A freshly
		/// constructed instance still holds null until this property is set.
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

		/// <summary>
		/// This column has no NOT NULL, so unlike ped_codVendedor it may be null on any loaded row.
		/// </summary>
		[Column(Storage = "_ped_codEntregador", DbType = "NVarChar(30)")]
		public string ped_codEntregador
		{
			get
			{
				return this._ped_codEntregador;
			}
			set
			{
				if ((this._ped_codEntregador != value))
				{
					this._ped_codEntregador = value;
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

		[Column(Storage = "_ped_tel", DbType = "NVarChar(30)")]
		public string ped_tel
		{
			get
			{
				return this._ped_tel;
			}
			set
			{
				if ((this._ped_tel != value))
				{
					this._ped_tel = value;
				}
			}
		}

		/// <summary>
		/// NVarChar(8) limits the column to 8 characters in the database. The setter does not check
		/// length, so a longer string set in code is kept as is.
		/// </summary>
		[Column(Storage = "_ped_cep", DbType = "NVarChar(8)")]
		public string ped_cep
		{
			get
			{
				return this._ped_cep;
			}
			set
			{
				if ((this._ped_cep != value))
				{
					this._ped_cep = value;
				}
			}
		}

		[Column(Storage = "_ped_xLgr", DbType = "NVarChar(60)")]
		public string ped_xLgr
		{
			get
			{
				return this._ped_xLgr;
			}
			set
			{
				if ((this._ped_xLgr != value))
				{
					this._ped_xLgr = value;
				}
			}
		}

		[Column(Storage = "_ped_nro", DbType = "NVarChar(60)")]
		public string ped_nro
		{
			get
			{
				return this._ped_nro;
			}
			set
			{
				if ((this._ped_nro != value))
				{
					this._ped_nro = value;
				}
			}
		}

		[Column(Storage = "_ped_xCpl", DbType = "NVarChar(60)")]
		public string ped_xCpl
		{
			get
			{
				return this._ped_xCpl;
			}
			set
			{
				if ((this._ped_xCpl != value))
				{
					this._ped_xCpl = value;
				}
			}
		}

		[Column(Storage = "_ped_xBairro", DbType = "NVarChar(60)")]
		public string ped_xBairro
		{
			get
			{
				return this._ped_xBairro;
			}
			set
			{
				if ((this._ped_xBairro != value))
				{
					this._ped_xBairro = value;
				}
			}
		}

		/// <summary>
		/// int? here: a NULL column gives null, and comparing null with a number in C# gives false,
		/// not an error.
		/// </summary>
		[Column(Storage = "_ped_cMun", DbType = "Int")]
		public System.Nullable<int> ped_cMun
		{
			get
			{
				return this._ped_cMun;
			}
			set
			{
				if ((this._ped_cMun != value))
				{
					this._ped_cMun = value;
				}
			}
		}

		[Column(Storage = "_ped_xMun", DbType = "NVarChar(60)")]
		public string ped_xMun
		{
			get
			{
				return this._ped_xMun;
			}
			set
			{
				if ((this._ped_xMun != value))
				{
					this._ped_xMun = value;
				}
			}
		}

		/// <summary>
		/// NVarChar(2) caps this column at two characters in the view.
		/// </summary>
		[Column(Storage = "_ped_uf", DbType = "NVarChar(2)")]
		public string ped_uf
		{
			get
			{
				return this._ped_uf;
			}
			set
			{
				if ((this._ped_uf != value))
				{
					this._ped_uf = value;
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
		/// Int NOT NULL maps to int. A NULL from the view in this column cannot be materialized.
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

		/// <summary>
		/// Both sys_ dates are non-nullable DateTime here, so an unloaded instance shows
		/// DateTime.MinValue instead of null.
		/// </summary>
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

		/// <summary>
		/// UniqueIdentifier maps to Guid?, and a NULL column reads back as null. Setting Guid.Empty
		/// over null counts as a change.
		/// </summary>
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
		/// Decimal(38,2) can hold values larger than System.Decimal's range. Values within that
		/// range keep two decimal places.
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
		/// Four decimal places are kept, so 3 reads back as 3.0000. The column is NOT NULL, so the
		/// property is a plain decimal.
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

		/// <summary>
		/// Int NOT NULL; reading a NULL here would fail rather than give 0.
		/// </summary>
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
		/// These fields are the Storage targets named by the Column attributes above, and LINQ to
		/// SQL fills them without calling the setters. Field names must match the Storage strings
		/// exactly, or mapping fails at query time.
		/// </summary>
		private string _ped_nroComanda;

		private System.Nullable<int> _ped_nroMesa;

		private System.Nullable<int> _ped_nroClientes;

		private System.Nullable<decimal> _ped_percGarcon;

		private System.Nullable<decimal> _ped_vCouvert;

		private string _ped_codVendedor;

		private string _ped_codEntregador;

		private string _ped_docCliente;

		private string _ped_xNomeCliente;

		private string _ped_tel;

		private string _ped_cep;

		private string _ped_xLgr;

		private string _ped_nro;

		private string _ped_xCpl;

		private string _ped_xBairro;

		private System.Nullable<int> _ped_cMun;

		private string _ped_xMun;

		private string _ped_uf;

		private string _ped_infAdic;

		private int _ped_indStatus;

		private System.DateTime _sys_dInsert;

		private System.DateTime _sys_dUpdate;

		private System.Nullable<System.Guid> _SID;

		private System.Nullable<System.Guid> _SIDC;

		private decimal _ped_vProd;

		private decimal _ped_vPrePag;

		private decimal _ped_qCom;

		private int _ped_qtdItens;

		private System.Nullable<System.DateTime> _ped_ultAlteracao;
    }
}
