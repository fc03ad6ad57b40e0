/*
 * Carries one row of a client query result for LINQ to SQL, with one property per result column.
 * Warning 1591, about public members without XML comments, is off for the file and restored at its
 * end. Each setter writes its field only when the value differs and raises no change notification.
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
	/// Has no TableAttribute, so it maps no table and is filled only from results whose column
	/// names match its ColumnAttribute mappings.
	/// </summary>
	public class fc_retClientesResult
	{
		
		private string _cli_doc;
		
		private string _cli_cep;
		
		private string _cli_nro;
		
		private string _cli_xnome;
		
		private string _cli_maisInfo;
		
		private string _cli_enderecoFormatado;
		
		private string _cli_endereco;
		
		private string _cli_telefone;
		
		private System.Nullable<System.DateTime> _cli_dPedido;
		
		/// <summary>
		/// LINQ to SQL creates instances through this parameterless constructor before filling
		/// their columns.
		/// </summary>
		public fc_retClientesResult()
		{
		}
		
		/// <summary>
		/// Storage names the private field that LINQ to SQL fills directly, so loading a row does
		/// not run the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_doc", DbType="NVarChar(20)")]
		public string cli_doc
		{
			get
			{
				return this._cli_doc;
			}
			set
			{
				if ((this._cli_doc != value))
				{
					this._cli_doc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_cep", DbType="NVarChar(60)")]
		public string cli_cep
		{
			get
			{
				return this._cli_cep;
			}
			set
			{
				if ((this._cli_cep != value))
				{
					this._cli_cep = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_nro", DbType="NVarChar(60)")]
		public string cli_nro
		{
			get
			{
				return this._cli_nro;
			}
			set
			{
				if ((this._cli_nro != value))
				{
					this._cli_nro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_xnome", DbType="NVarChar(60)")]
		public string cli_xnome
		{
			get
			{
				return this._cli_xnome;
			}
			set
			{
				if ((this._cli_xnome != value))
				{
					this._cli_xnome = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_maisInfo", DbType="NVarChar(200)")]
		public string cli_maisInfo
		{
			get
			{
				return this._cli_maisInfo;
			}
			set
			{
				if ((this._cli_maisInfo != value))
				{
					this._cli_maisInfo = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) sets no length limit, unlike the other string columns here, whose widths
		/// run from 20 to 200.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_enderecoFormatado", DbType="NVarChar(MAX)")]
		public string cli_enderecoFormatado
		{
			get
			{
				return this._cli_enderecoFormatado;
			}
			set
			{
				if ((this._cli_enderecoFormatado != value))
				{
					this._cli_enderecoFormatado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_endereco", DbType="NVarChar(MAX)")]
		public string cli_endereco
		{
			get
			{
				return this._cli_endereco;
			}
			set
			{
				if ((this._cli_endereco != value))
				{
					this._cli_endereco = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefone", DbType="NVarChar(30)")]
		public string cli_telefone
		{
			get
			{
				return this._cli_telefone;
			}
			set
			{
				if ((this._cli_telefone != value))
				{
					this._cli_telefone = value;
				}
			}
		}
		
		/// <summary>
		/// This is the only non-string column. Nullable&lt;DateTime&gt; lets a database null load
		/// as null instead of failing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dPedido", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_dPedido
		{
			get
			{
				return this._cli_dPedido;
			}
			set
			{
				if ((this._cli_dPedido != value))
				{
					this._cli_dPedido = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
