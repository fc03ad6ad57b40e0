/*
 * Maps each row of the view dbo.vwPedidoItensCompleto to an object for LINQ to SQL, with one
 * property per view column backed by a private field. Several Pedido-suffixed columns repeat the
 * type of their unsuffixed counterparts, such as ped_codVendedor and ped_codVendedorPedido.
 * Columns declared NOT NULL map to non-nullable .NET types or to strings with CanBeNull=false, and
 * the rest allow null. Warning 1591 is off for the whole file.
 */
#pragma warning disable 1591

namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// No member sets IsPrimaryKey, so LINQ to SQL treats this type as read-only: SubmitChanges
	/// cannot insert, update or delete its rows.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPedidoItensCompleto")]
	public class vwPedidoItensCompleto
	{
		
		/// <summary>
		/// ped_idItem may be null in a row, while ped_idPedido, mapped as Int NOT NULL, cannot be.
		/// </summary>
		private System.Nullable<int> _ped_idItem;
		
		private int _ped_idPedido;
		
		private string _ped_codVendedor;
		
		private string _ped_codProduto;
		
		private string _ped_uCom;
		
		/// <summary>
		/// Decimal(16,4) holds up to twelve digits before the point and four after, and NOT NULL
		/// makes it a plain decimal.
		/// </summary>
		private decimal _ped_vOrig;
		
		/// <summary>
		/// The three Decimal(38,s) columns differ in scale: six places here, four in ped_qCom and
		/// two in ped_vProd. SQL decimal(38) can hold values beyond the range of System.Decimal,
		/// and such a value fails to load.
		/// </summary>
		private System.Nullable<decimal> _ped_vUnCom;
		
		private System.Nullable<decimal> _ped_qCom;
		
		private System.Nullable<decimal> _ped_vProd;
		
		/// <summary>
		/// NVarChar(250), the same width as ped_infAdicPedido.
		/// </summary>
		private string _ped_infAdic;
		
		private string _ped_descProduto;
		
		private string _ped_descCategoria;
		
		private string _ped_descSubCategoria;
		
		private string _ped_descSetor;
		
		/// <summary>
		/// A non-nullable int, so a null from the view makes LINQ to SQL throw while building the
		/// row instead of storing 0. The same holds for ped_indEnvio, ped_indStatus and
		/// ped_indStatusPedido.
		/// </summary>
		private int _ped_indProc;
		
		/// <summary>
		/// Unlike the other ind columns, this one is nullable.
		/// </summary>
		private System.Nullable<int> _ped_indGrupo;
		
		private int _ped_indEnvio;
		
		private int _ped_indStatus;
		
		/// <summary>
		/// NOT NULL with CanBeNull=false, so every row must supply a string, even an empty one.
		/// </summary>
		private string _ped_descOpcoes;
		
		/// <summary>
		/// A plain DateTime because the view column is NOT NULL. All four sys_ date columns follow
		/// this mapping.
		/// </summary>
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// A nullable NVarChar(30). CatracaAdvances reads a column of the same name from the order
		/// table returned by LocalizarPedido.
		/// </summary>
		private string _ped_nroComanda;
		
		private string _ped_codVendedorPedido;
		
		private string _ped_docCliente;
		
		private string _ped_xNomeCliente;
		
		private string _ped_infAdicPedido;
		
		private int _ped_indStatusPedido;
		
		private System.DateTime _sys_dInsertPedido;
		
		private System.DateTime _sys_dUpdatePedido;
		
		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create each row object before
		/// filling its fields.
		/// </summary>
		public vwPedidoItensCompleto()
		{
		}
		
		/// <summary>
		/// With Storage set, LINQ to SQL writes the loaded value straight into _ped_idItem and
		/// skips the setter. The setter runs only when code assigns the property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idItem", DbType="Int")]
		public System.Nullable<int> ped_idItem
		{
			get
			{
				return this._ped_idItem;
			}
			set
			{
				if ((this._ped_idItem != value))
				{
					this._ped_idItem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idPedido", DbType="Int NOT NULL")]
		public int ped_idPedido
		{
			get
			{
				return this._ped_idPedido;
			}
			set
			{
				// The comparison skips the write when the value is unchanged. For the Nullable
				// columns, the lifted != treats two nulls as equal.
				if ((this._ped_idPedido != value))
				{
					this._ped_idPedido = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks a string column as NOT NULL, the string counterpart of the
		/// non-nullable value types.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_codVendedor", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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
		/// NVarChar(MAX), while ped_codVendedor is limited to 30. The setters check no length, so
		/// only the database enforces these widths.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_codProduto", DbType="NVarChar(MAX)")]
		public string ped_codProduto
		{
			get
			{
				return this._ped_codProduto;
			}
			set
			{
				if ((this._ped_codProduto != value))
				{
					this._ped_codProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_uCom", DbType="NVarChar(10)")]
		public string ped_uCom
		{
			get
			{
				return this._ped_uCom;
			}
			set
			{
				if ((this._ped_uCom != value))
				{
					this._ped_uCom = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vOrig", DbType="Decimal(16,4) NOT NULL")]
		public decimal ped_vOrig
		{
			get
			{
				return this._ped_vOrig;
			}
			set
			{
				if ((this._ped_vOrig != value))
				{
					this._ped_vOrig = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vUnCom", DbType="Decimal(38,6)")]
		public System.Nullable<decimal> ped_vUnCom
		{
			get
			{
				return this._ped_vUnCom;
			}
			set
			{
				if ((this._ped_vUnCom != value))
				{
					this._ped_vUnCom = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_qCom", DbType="Decimal(38,4)")]
		public System.Nullable<decimal> ped_qCom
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vProd", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> ped_vProd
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_infAdic", DbType="NVarChar(250)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descProduto", DbType="NVarChar(MAX)")]
		public string ped_descProduto
		{
			get
			{
				return this._ped_descProduto;
			}
			set
			{
				if ((this._ped_descProduto != value))
				{
					this._ped_descProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descCategoria", DbType="NVarChar(30)")]
		public string ped_descCategoria
		{
			get
			{
				return this._ped_descCategoria;
			}
			set
			{
				if ((this._ped_descCategoria != value))
				{
					this._ped_descCategoria = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descSubCategoria", DbType="NVarChar(30)")]
		public string ped_descSubCategoria
		{
			get
			{
				return this._ped_descSubCategoria;
			}
			set
			{
				if ((this._ped_descSubCategoria != value))
				{
					this._ped_descSubCategoria = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descSetor", DbType="NVarChar(120)")]
		public string ped_descSetor
		{
			get
			{
				return this._ped_descSetor;
			}
			set
			{
				if ((this._ped_descSetor != value))
				{
					this._ped_descSetor = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indProc", DbType="Int NOT NULL")]
		public int ped_indProc
		{
			get
			{
				return this._ped_indProc;
			}
			set
			{
				if ((this._ped_indProc != value))
				{
					this._ped_indProc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indGrupo", DbType="Int")]
		public System.Nullable<int> ped_indGrupo
		{
			get
			{
				return this._ped_indGrupo;
			}
			set
			{
				if ((this._ped_indGrupo != value))
				{
					this._ped_indGrupo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indEnvio", DbType="Int NOT NULL")]
		public int ped_indEnvio
		{
			get
			{
				return this._ped_indEnvio;
			}
			set
			{
				if ((this._ped_indEnvio != value))
				{
					this._ped_indEnvio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indStatus", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descOpcoes", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ped_descOpcoes
		{
			get
			{
				return this._ped_descOpcoes;
			}
			set
			{
				if ((this._ped_descOpcoes != value))
				{
					this._ped_descOpcoes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdate", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nroComanda", DbType="NVarChar(30)")]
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
		/// Repeats ped_codVendedor's NVarChar(30) NOT NULL mapping under the Pedido suffix, so both
		/// columns always hold a string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_codVendedorPedido", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string ped_codVendedorPedido
		{
			get
			{
				return this._ped_codVendedorPedido;
			}
			set
			{
				if ((this._ped_codVendedorPedido != value))
				{
					this._ped_codVendedorPedido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_docCliente", DbType="NVarChar(20)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xNomeCliente", DbType="NVarChar(60)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_infAdicPedido", DbType="NVarChar(250)")]
		public string ped_infAdicPedido
		{
			get
			{
				return this._ped_infAdicPedido;
			}
			set
			{
				if ((this._ped_infAdicPedido != value))
				{
					this._ped_infAdicPedido = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL like ped_indStatus, so both status columns always carry a value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indStatusPedido", DbType="Int NOT NULL")]
		public int ped_indStatusPedido
		{
			get
			{
				return this._ped_indStatusPedido;
			}
			set
			{
				if ((this._ped_indStatusPedido != value))
				{
					this._ped_indStatusPedido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsertPedido", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dInsertPedido
		{
			get
			{
				return this._sys_dInsertPedido;
			}
			set
			{
				if ((this._sys_dInsertPedido != value))
				{
					this._sys_dInsertPedido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdatePedido", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dUpdatePedido
		{
			get
			{
				return this._sys_dUpdatePedido;
			}
			set
			{
				if ((this._sys_dUpdatePedido != value))
				{
					this._sys_dUpdatePedido = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
