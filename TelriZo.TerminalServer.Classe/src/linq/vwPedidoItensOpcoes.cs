/*
 * Maps rows of the view dbo.vwPedidoItensOpcoes to objects for LINQ to SQL, pairing a category
 * text with an option text. With no primary key member, it is read-only for SubmitChanges.
 */
#pragma warning disable 1591

namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPedidoItensOpcoes")]
	public class vwPedidoItensOpcoes
	{
		
		private string _ped_descCategoria;
		
		private string _ped_descOpcao;
		
		public vwPedidoItensOpcoes()
		{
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
		
		/// <summary>
		/// Unlike ped_descCategoria, this column is NOT NULL, so CanBeNull=false and every row
		/// carries a string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descOpcao", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string ped_descOpcao
		{
			get
			{
				return this._ped_descOpcao;
			}
			set
			{
				if ((this._ped_descOpcao != value))
				{
					this._ped_descOpcao = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
