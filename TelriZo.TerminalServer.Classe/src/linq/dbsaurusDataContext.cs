/*
 * Exposes one SQL Server database to LINQ to SQL: the properties return query roots for the mapped
 * row classes, and the methods wrap stored procedures and database functions. Every wrapper hands
 * its own reflected method to the base DataContext, which reads the FunctionAttribute and
 * ParameterAttribute metadata to build the database call. So the method signature, parameter order
 * and attribute values are the contract, and a signature that differs from the database routine
 * only fails when that call runs. Most procedures end with a ref ret text and ref retId integer
 * pair, copied back from the result by zero-based position after the call.
 */
namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// The attribute carries the database name for the attribute-based mapping; the constructors
	/// below supply the actual connection.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="dbsaurus_atu2")]
	public class dbsaurusDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Static, so every instance built without an explicit mapping source shares one
		/// AttributeMappingSource and the mapping model read from this class's attributes.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

    /// <summary>
    /// Takes its connection string from the project settings entry, so changing the target database
    /// for this constructor means changing that setting, not code.
    /// </summary>
    public dbsaurusDataContext() : 
				base(global::TelriZo.TerminalServer.Classe.Properties.Settings.Default.dbsaurus_atu2ConnectionString, mappingSource)
		{
		}
		
		/// <summary>
		/// The string is passed straight to the base class, which accepts either a connection
		/// string or a database file path.
		/// </summary>
		public dbsaurusDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// With an existing IDbConnection the context uses that connection rather than opening its
		/// own from a string.
		/// </summary>
		public dbsaurusDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// These two overloads let a caller supply a different MappingSource, for instance an XML
		/// mapping, instead of the shared attribute-based one.
		/// </summary>
		public dbsaurusDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public dbsaurusDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Each Table property calls GetTable for its row class; the result is a query root, and
		/// SQL is only sent when a query over it is enumerated or changes are submitted.
		/// </summary>
		public System.Data.Linq.Table<tbPedidoPagamentos> tbPedidoPagamentos
		{
			get
			{
				return this.GetTable<tbPedidoPagamentos>();
			}
		}
		
		public System.Data.Linq.Table<config_coluna> config_coluna
		{
			get
			{
				return this.GetTable<config_coluna>();
			}
		}
		
		public System.Data.Linq.Table<config_log> config_log
		{
			get
			{
				return this.GetTable<config_log>();
			}
		}
		
		public System.Data.Linq.Table<config_prog> config_prog
		{
			get
			{
				return this.GetTable<config_prog>();
			}
		}
		
		public System.Data.Linq.Table<config_tabela> config_tabela
		{
			get
			{
				return this.GetTable<config_tabela>();
			}
		}
		
		public System.Data.Linq.Table<config_tipo> config_tipo
		{
			get
			{
				return this.GetTable<config_tipo>();
			}
		}
		
		public System.Data.Linq.Table<config_versao> config_versao
		{
			get
			{
				return this.GetTable<config_versao>();
			}
		}
		
		/// <summary>
		/// tbPedidoDados, tbPedidoItens and tbPedidoItensOpcoes also have sp_ methods below with
		/// matching parameter lists, so rows can be changed through those procedures as well as
		/// through the Table objects.
		/// </summary>
		public System.Data.Linq.Table<tbPedidoDados> tbPedidoDados
		{
			get
			{
				return this.GetTable<tbPedidoDados>();
			}
		}
		
		public System.Data.Linq.Table<tbPedidoItens> tbPedidoItens
		{
			get
			{
				return this.GetTable<tbPedidoItens>();
			}
		}
		
		public System.Data.Linq.Table<tbPedidoItensOpcoes> tbPedidoItensOpcoes
		{
			get
			{
				return this.GetTable<tbPedidoItensOpcoes>();
			}
		}
		
		public System.Data.Linq.Table<vwPedidoClientes> vwPedidoClientes
		{
			get
			{
				return this.GetTable<vwPedidoClientes>();
			}
		}
		
		public System.Data.Linq.Table<vwPedidoItensPendentesSetor> vwPedidoItensPendentesSetor
		{
			get
			{
				return this.GetTable<vwPedidoItensPendentesSetor>();
			}
		}
		
		public System.Data.Linq.Table<vwPedidoDados> vwPedidoDados
		{
			get
			{
				return this.GetTable<vwPedidoDados>();
			}
		}
		
		public System.Data.Linq.Table<vwPedidoDadosCompleto> vwPedidoDadosCompleto
		{
			get
			{
				return this.GetTable<vwPedidoDadosCompleto>();
			}
		}
		
		public System.Data.Linq.Table<vwPedidoItens> vwPedidoItens
		{
			get
			{
				return this.GetTable<vwPedidoItens>();
			}
		}
		
		public System.Data.Linq.Table<vwPedidoItensCompleto> vwPedidoItensCompleto
		{
			get
			{
				return this.GetTable<vwPedidoItensCompleto>();
			}
		}
		
		public System.Data.Linq.Table<vwPedidoItensOpcoes> vwPedidoItensOpcoes
		{
			get
			{
				return this.GetTable<vwPedidoItensOpcoes>();
			}
		}
		
		/// <summary>
		/// The XML argument is sent as an Xml parameter, and ret and retid are ref, so they go in
		/// as input-output parameters whose values the procedure can replace.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_atualizarLocalXML")]
		public int config_atualizarLocalXML([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement xml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retid)
		{
			// GetCurrentMethod yields this wrapper's MethodBase, and the base class finds the
			// procedure name and parameter types from its attributes; the arguments must follow
			// the signature order exactly.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), xml, ret, retid);
			// GetParameterValue is indexed by position in the signature: xml is 0, ret is 1 and
			// retid is 2.
			ret = ((string)(result.GetParameterValue(1)));
			retid = ((System.Nullable<int>)(result.GetParameterValue(2)));
			// ReturnValue holds the procedure's integer RETURN value, which is separate from the
			// ret and retid outputs.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// The amount vPag is declared Decimal(15,2), so it holds up to 13 integer digits and 2
		/// decimal places; indAcao is a one-character code passed as Char(1).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbPedidoPagamentos")]
		public int sp_tbPedidoPagamentos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPagamento, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPedido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string descPag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xNome, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vPag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string usuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idPagamento, idPedido, idPag, descPag, xNome, vPag, usuario, ret, retId);
			// Eight inputs come first, indAcao at 0 through usuario at 7, which places ret at 8
			// and retId at 9.
			ret = ((string)(result.GetParameterValue(8)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(9)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes two Guid identifiers and a table description, and reports through ret and retid at
		/// positions 3 and 4, after the three inputs.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_criarcoluna")]
		public int config_criarcoluna([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idlog, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idtabela, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string desctabela, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idlog, idtabela, desctabela, ret, retid);
			ret = ((string)(result.GetParameterValue(3)));
			retid = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps dbo.config_criarindex, with the same parameter shape as config_criartabela, so its
		/// output indexes are also 3 and 4.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_criarindex")]
		public int config_criarindex([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idlog, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idtabela, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string desctabela, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idlog, idtabela, desctabela, ret, retid);
			ret = ((string)(result.GetParameterValue(3)));
			retid = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// config_criarcoluna, config_criarindex and config_criartabela share this signature, so
		/// one caller pattern works for all three.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_criartabela")]
		public int config_criartabela([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idlog, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idtabela, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string desctabela, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idlog, idtabela, desctabela, ret, retid);
			ret = ((string)(result.GetParameterValue(3)));
			retid = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Has no inputs at all; the only arguments are the two output slots, so ret is read from
		/// index 0 and retId from index 1.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_limparDados")]
		public int config_limparDados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ret, retId);
			ret = ((string)(result.GetParameterValue(0)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(1)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// minutos and abertas are plain nullable ints passed unchanged; what they control is
		/// decided inside the procedure.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evLimparPedidos")]
		public int sp_evLimparPedidos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> minutos, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> abertas, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), minutos, abertas, ret, retId);
			ret = ((string)(result.GetParameterValue(2)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// percGarcon is Decimal(6,3), which allows three integer and three decimal digits, while
		/// vCouvert is Decimal(14,2).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evPedidoDados")]
		public int sp_evPedidoDados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPedido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string nroComanda, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(6,3)")] System.Nullable<decimal> percGarcon, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> vCouvert, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string codVendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> dbCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idPedido, nroComanda, percGarcon, vCouvert, codVendedor, dbCliente, ret, retId);
			// Six inputs occupy indexes 0 to 5, so the outputs come back at 6 and 7.
			ret = ((string)(result.GetParameterValue(6)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Here nroComanda is declared NVarChar(10), shorter than the NVarChar(30) used for the
		/// same name in sp_evPedidoDados and sp_tbPedidoDados, so callers sharing a value between
		/// these procedures must keep it within the shorter size.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evPedidoDadosStatus")]
		public int sp_evPedidoDadosStatus([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPedido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(10)")] string nroComanda, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idPedido, nroComanda, indStatus, ret, retId);
			ret = ((string)(result.GetParameterValue(3)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Five nullable int inputs are followed by the outputs at 5 and 6.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evPedidoItensStatus")]
		public int sp_evPedidoItensStatus([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idItem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indProc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPedido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> permCancItem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idItem, indStatus, indProc, idPedido, permCancItem, ret, retId);
			ret = ((string)(result.GetParameterValue(5)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(6)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// The Name setting makes the SQL parameter MinutosAtualizacao while the C# argument stays
		/// camel-case; without Name, the C# parameter name would be used.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evPedidoItensStatusAutomatico")]
		public int sp_evPedidoItensStatusAutomatico([global::System.Data.Linq.Mapping.ParameterAttribute(Name="MinutosAtualizacao", DbType="Int")] System.Nullable<int> minutosAtualizacao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), minutosAtualizacao, ret, retId);
			ret = ((string)(result.GetParameterValue(1)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// The only output is an Xml value; because retXml is ref, the caller's current value is
		/// also sent in before being replaced.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evPedidoXml")]
		public int sp_evPedidoXml([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPedido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXml)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idPedido, retXml);
			// retXml sits at index 1 after idPedido; the cast yields an XElement from the Xml
			// output.
			retXml = ((System.Xml.Linq.XElement)(result.GetParameterValue(1)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// The two Guid arguments are given explicit SQL names SID and SIDC, since their C# names
		/// differ in casing.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbPedidoDados")]
		public int sp_tbPedidoDados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPedido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string nroComanda, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nroMesa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nroClientes, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(6,3)")] System.Nullable<decimal> percGarcon, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> vCouvert, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string codVendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string codEntregador, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string docCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string xNomeCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string tel, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(8)")] string cep, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xLgr, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string nro, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xCpl, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xBairro, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cMun, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xMun, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2)")] string uf, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string infAdic, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> sID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SIDC", DbType="UniqueIdentifier")] System.Nullable<System.Guid> sIDC, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idPedido, nroComanda, nroMesa, nroClientes, percGarcon, vCouvert, codVendedor, codEntregador, docCliente, xNomeCliente, tel, cep, xLgr, nro, xCpl, xBairro, cMun, xMun, uf, infAdic, indStatus, sID, sIDC, ret, retId);
			// Counting the inputs from indAcao at 0 to sIDC at 23 gives 24 slots, so ret is read
			// from 24 and retId from 25; adding or removing an input shifts both indexes.
			ret = ((string)(result.GetParameterValue(24)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(25)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Quantity and prices use Decimal(16,4), four decimal places, while vProd uses
		/// Decimal(15,2); the descriptive text fields are sent alongside the codes.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbPedidoItens")]
		public int sp_tbPedidoItens([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idItem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPedido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string codVendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string codProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string uCom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> vUnCom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> qCom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> vOrig, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string infAdic, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string descProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string descCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string descSubcategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string descSetor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indProc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idItem, idPedido, codVendedor, codProduto, uCom, vUnCom, qCom, vOrig, vProd, infAdic, descProduto, descCategoria, descSubcategoria, descSetor, indProc, indStatus, ret, retId);
			// indAcao is 0 and indStatus is 16, seventeen inputs in all, so the outputs are at 17
			// and 18.
			ret = ((string)(result.GetParameterValue(17)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(18)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Identifies the source by order and item ids and the destination by a comanda number
		/// declared NVarChar(10); outputs are at 3 and 4.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbPedidoItensDesvincular")]
		public int sp_tbPedidoItensDesvincular([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(10)")] string nroComandaDestino, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPedidoOrigem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idItemOrigem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), nroComandaDestino, idPedidoOrigem, idItemOrigem, ret, retId);
			ret = ((string)(result.GetParameterValue(3)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes destination and source order ids plus codVendedor; the outputs again follow the
		/// three inputs at 3 and 4.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbPedidoItensDuplicar")]
		public int sp_tbPedidoItensDuplicar([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPedidoDestino, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPedidoOrigem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string codVendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idPedidoDestino, idPedidoOrigem, codVendedor, ret, retId);
			ret = ((string)(result.GetParameterValue(3)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Same indAcao-led layout as the other sp_tb procedures, with four inputs so ret and retId
		/// are at 4 and 5.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbPedidoItensOpcoes")]
		public int sp_tbPedidoItensOpcoes([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idOpcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idItem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string descOpcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idOpcao, idItem, descOpcao, ret, retId);
			ret = ((string)(result.GetParameterValue(4)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// IsComposable marks a database function rather than a procedure; this one returns a
		/// single string.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_cfgRetErr", IsComposable=true)]
		public string fc_cfgRetErr([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> num, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string err, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> sql)
		{
			// Called directly, this runs the function at once and returns its value; used inside a
			// LINQ query on this context, the call is translated into that query's SQL.
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), num, err, sql).ReturnValue));
		}
		
		/// <summary>
		/// Scalar function taking one item id and returning a string; null idItem is passed through
		/// as a SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retPedidoItensOpcoesSelecionadas", IsComposable=true)]
		public string fc_retPedidoItensOpcoesSelecionadas([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idItem)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idItem).ReturnValue));
		}
		
		/// <summary>
		/// Table-valued function: its rows map to fc_retClientesResult, and the four text arguments
		/// are the only inputs.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retClientes", IsComposable=true)]
		public IQueryable<fc_retClientesResult> fc_retClientes([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(20)")] string doc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string razaoSocial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xLgr, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string tel)
		{
			// CreateMethodCallQuery sends nothing yet; it returns a query that can be filtered or
			// joined further, and the SQL runs when the result is enumerated.
			return this.CreateMethodCallQuery<fc_retClientesResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), doc, razaoSocial, xLgr, tel);
		}
		
		/// <summary>
		/// Like fc_retClientes, this returns a deferred query of rows, here
		/// fc_retPedidoItensOpcoesResult filtered by one item id.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retPedidoItensOpcoes", IsComposable=true)]
		public IQueryable<fc_retPedidoItensOpcoesResult> fc_retPedidoItensOpcoes([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idItem)
		{
			return this.CreateMethodCallQuery<fc_retPedidoItensOpcoesResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idItem);
		}
	}
}
#pragma warning restore 1591
