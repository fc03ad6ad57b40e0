/*
 * Carries one result row with an option text and an option id for LINQ to SQL. It has no
 * TableAttribute, and each value lives in the private field named by Storage.
 */
#pragma warning disable 1591

namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public class fc_retPedidoItensOpcoesResult
	{
		
		private string _descOpcao;
		
		private System.Nullable<int> _idOpcao;
		
		public fc_retPedidoItensOpcoesResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descOpcao", DbType="NVarChar(30)")]
		public string descOpcao
		{
			get
			{
				return this._descOpcao;
			}
			set
			{
				if ((this._descOpcao != value))
				{
					this._descOpcao = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable, so a null id in the result loads as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idOpcao", DbType="Int")]
		public System.Nullable<int> idOpcao
		{
			get
			{
				return this._idOpcao;
			}
			set
			{
				if ((this._idOpcao != value))
				{
					this._idOpcao = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
