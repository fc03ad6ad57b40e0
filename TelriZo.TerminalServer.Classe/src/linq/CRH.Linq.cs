#pragma warning disable 1591

namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Entity for dbo.config_tipo; its key cfgid_tipo is the value child config_coluna rows are
	/// matched on through the association declared further down.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_tipo")]
	public class config_tipo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared, never-modified args object with an empty property name, reused by every
		/// PropertyChanging call in every instance, so raising the event allocates nothing; the
		/// empty name signals that the object as a whole is about to change rather than a named
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing fields are named in each ColumnAttribute's Storage, so LINQ to SQL can fill them
		/// directly when loading a row, bypassing the setters and their events.
		/// </summary>
		private int _cfgid_tipo;
		
		private int _cfg_tiposys;
		
		private string _cfg_desctipo;
		
		private string _cfg_descsql;
		
		private int _cfg_padrao;
		
		/// <summary>
		/// Holds the config_coluna children; it is created once in the constructor and never
		/// replaced, only refilled through the property setter.
		/// </summary>
		private EntitySet<config_coluna> _config_coluna;

		public config_tipo()
		{
			// Every Add to this set calls attach_config_coluna and every Remove calls
			// detach_config_coluna, which is how the child's reference back to this config_tipo
			// follows changes made through the collection.
			this._config_coluna = new EntitySet<config_coluna>(new Action<config_coluna>(this.attach_config_coluna), new Action<config_coluna>(this.detach_config_coluna));
		}
		
		/// <summary>
		/// Primary key with no IsDbGenerated flag, so the caller must assign cfgid_tipo before
		/// inserting; an unset int key stays at its default and would collide on a second unset
		/// insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_tipo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cfgid_tipo
		{
			get
			{
				return this._cfgid_tipo;
			}
			set
			{
				// The equality check means assigning the value already held raises no events, so
				// the entity is not marked as changed; PropertyChanging fires before the field is
				// written so a tracker can still capture the old value.
				if ((this._cfgid_tipo != value))
				{
					this.SendPropertyChanging();
					this._cfgid_tipo = value;
					this.SendPropertyChanged("cfgid_tipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_tiposys", DbType="Int NOT NULL")]
		public int cfg_tiposys
		{
			get
			{
				return this._cfg_tiposys;
			}
			set
			{
				if ((this._cfg_tiposys != value))
				{
					this.SendPropertyChanging();
					this._cfg_tiposys = value;
					this.SendPropertyChanged("cfg_tiposys");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false only describes the column; the setter itself accepts null, so a null
		/// string is caught at submit time rather than here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_desctipo", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string cfg_desctipo
		{
			get
			{
				return this._cfg_desctipo;
			}
			set
			{
				// For strings != compares contents, so assigning an equal string held in a
				// different object raises no events.
				if ((this._cfg_desctipo != value))
				{
					this.SendPropertyChanging();
					this._cfg_desctipo = value;
					this.SendPropertyChanged("cfg_desctipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_descsql", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string cfg_descsql
		{
			get
			{
				return this._cfg_descsql;
			}
			set
			{
				if ((this._cfg_descsql != value))
				{
					this.SendPropertyChanging();
					this._cfg_descsql = value;
					this.SendPropertyChanged("cfg_descsql");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_padrao", DbType="Int NOT NULL")]
		public int cfg_padrao
		{
			get
			{
				return this._cfg_padrao;
			}
			set
			{
				if ((this._cfg_padrao != value))
				{
					this.SendPropertyChanging();
					this._cfg_padrao = value;
					this.SendPropertyChanged("cfg_padrao");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link: rows of config_coluna whose cfgid_tipo equals this entity's cfgid_tipo
		/// make up the collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_tipo_config_coluna", Storage="_config_coluna", ThisKey="cfgid_tipo", OtherKey="cfgid_tipo")]
		public EntitySet<config_coluna> config_coluna
		{
			get
			{
				return this._config_coluna;
			}
			set
			{
				// Assign refills the existing EntitySet instead of swapping in the caller's
				// object, so the attach and detach callbacks registered in the constructor stay
				// attached to the field.
				this._config_coluna.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscriber, as when the entity is not tracked by a DataContext, the call does
		/// nothing; being virtual, a derived class can change what a change notification does.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each changed notification gets fresh args carrying the
		/// specific property name that was just written.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs when a config_coluna is added to this set: it first announces a change on this
		/// parent, then points the child's config_tipo at this instance.
		/// </summary>
		private void attach_config_coluna(config_coluna entity)
		{
			this.SendPropertyChanging();
			entity.config_tipo = this;
		}
		
		/// <summary>
		/// Runs when a config_coluna is removed from this set: announces the change, then clears
		/// the child's config_tipo to null, which detaches it from this parent.
		/// </summary>
		private void detach_config_coluna(config_coluna entity)
		{
			this.SendPropertyChanging();
			entity.config_tipo = null;
		}
	}

	/// <summary>
	/// Entity for dbo.config_versao, keyed by a Guid and parent of two child collections,
	/// config_prog and config_tabela, both matched on cfgid_versao.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_versao")]
	public class config_versao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The Guid key is not database-generated, so it must be assigned by the caller before
		/// insert.
		/// </summary>
		private System.Guid _cfgid_versao;
		
		private int _cfgid_sistema;
		
		private int _cfg_versao;
		
		private int _cfg_versaoapp;
		
		private string _cfg_descversao;
		
		/// <summary>
		/// Non-nullable DateTime mapped to a NOT NULL DateTime column; the default DateTime lies
		/// below the range of SQL Server's datetime type, so this must be set before insert.
		/// </summary>
		private System.DateTime _cfg_data;
		
		private int _cfg_tpamb;
		
		private int _cfg_atualizado;
		
		private EntitySet<config_prog> _config_prog;
		
		private EntitySet<config_tabela> _config_tabela;

		public config_versao()
		{
			// Both child sets are wired the same way, each with its own attach and detach pair, so
			// adding to config_prog never touches config_tabela children.
			this._config_prog = new EntitySet<config_prog>(new Action<config_prog>(this.attach_config_prog), new Action<config_prog>(this.detach_config_prog));
			this._config_tabela = new EntitySet<config_tabela>(new Action<config_tabela>(this.attach_config_tabela), new Action<config_tabela>(this.detach_config_tabela));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_versao", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid cfgid_versao
		{
			get
			{
				return this._cfgid_versao;
			}
			set
			{
				if ((this._cfgid_versao != value))
				{
					this.SendPropertyChanging();
					this._cfgid_versao = value;
					this.SendPropertyChanged("cfgid_versao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_sistema", DbType="Int NOT NULL")]
		public int cfgid_sistema
		{
			get
			{
				return this._cfgid_sistema;
			}
			set
			{
				if ((this._cfgid_sistema != value))
				{
					this.SendPropertyChanging();
					this._cfgid_sistema = value;
					this.SendPropertyChanged("cfgid_sistema");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_versao", DbType="Int NOT NULL")]
		public int cfg_versao
		{
			get
			{
				return this._cfg_versao;
			}
			set
			{
				if ((this._cfg_versao != value))
				{
					this.SendPropertyChanging();
					this._cfg_versao = value;
					this.SendPropertyChanged("cfg_versao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_versaoapp", DbType="Int NOT NULL")]
		public int cfg_versaoapp
		{
			get
			{
				return this._cfg_versaoapp;
			}
			set
			{
				if ((this._cfg_versaoapp != value))
				{
					this.SendPropertyChanging();
					this._cfg_versaoapp = value;
					this.SendPropertyChanged("cfg_versaoapp");
				}
			}
		}
		
		/// <summary>
		/// The 4000-character limit exists only in the mapping and the database; the setter does no
		/// length check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_descversao", DbType="NVarChar(4000) NOT NULL", CanBeNull=false)]
		public string cfg_descversao
		{
			get
			{
				return this._cfg_descversao;
			}
			set
			{
				if ((this._cfg_descversao != value))
				{
					this.SendPropertyChanging();
					this._cfg_descversao = value;
					this.SendPropertyChanged("cfg_descversao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_data", DbType="DateTime NOT NULL")]
		public System.DateTime cfg_data
		{
			get
			{
				return this._cfg_data;
			}
			set
			{
				if ((this._cfg_data != value))
				{
					this.SendPropertyChanging();
					this._cfg_data = value;
					this.SendPropertyChanged("cfg_data");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_tpamb", DbType="Int NOT NULL")]
		public int cfg_tpamb
		{
			get
			{
				return this._cfg_tpamb;
			}
			set
			{
				if ((this._cfg_tpamb != value))
				{
					this.SendPropertyChanging();
					this._cfg_tpamb = value;
					this.SendPropertyChanged("cfg_tpamb");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_atualizado", DbType="Int NOT NULL")]
		public int cfg_atualizado
		{
			get
			{
				return this._cfg_atualizado;
			}
			set
			{
				if ((this._cfg_atualizado != value))
				{
					this.SendPropertyChanging();
					this._cfg_atualizado = value;
					this.SendPropertyChanged("cfg_atualizado");
				}
			}
		}
		
		/// <summary>
		/// Children in config_prog are the config_prog rows whose cfgid_versao equals this
		/// version's cfgid_versao.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_versao_config_prog", Storage="_config_prog", ThisKey="cfgid_versao", OtherKey="cfgid_versao")]
		public EntitySet<config_prog> config_prog
		{
			get
			{
				return this._config_prog;
			}
			set
			{
				// As with the other collections, the same EntitySet instance is kept and only its
				// contents are replaced, so the callbacks keep running.
				this._config_prog.Assign(value);
			}
		}
		
		/// <summary>
		/// Children in config_tabela are the config_tabela rows whose cfgid_versao equals this
		/// version's cfgid_versao.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_versao_config_tabela", Storage="_config_tabela", ThisKey="cfgid_versao", OtherKey="cfgid_versao")]
		public EntitySet<config_tabela> config_tabela
		{
			get
			{
				return this._config_tabela;
			}
			set
			{
				this._config_tabela.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Adding a config_prog to this version raises a change on the parent, then sets the
		/// child's config_versao to this instance.
		/// </summary>
		private void attach_config_prog(config_prog entity)
		{
			this.SendPropertyChanging();
			entity.config_versao = this;
		}
		
		/// <summary>
		/// Removing a config_prog clears its config_versao to null after the change notice.
		/// </summary>
		private void detach_config_prog(config_prog entity)
		{
			this.SendPropertyChanging();
			entity.config_versao = null;
		}
		
		/// <summary>
		/// Same pattern for config_tabela: announce the change, then point the child back at this
		/// version.
		/// </summary>
		private void attach_config_tabela(config_tabela entity)
		{
			this.SendPropertyChanging();
			entity.config_versao = this;
		}
		
		/// <summary>
		/// Removing a config_tabela clears its config_versao reference after the change notice.
		/// </summary>
		private void detach_config_tabela(config_tabela entity)
		{
			this.SendPropertyChanging();
			entity.config_versao = null;
		}
	}

	/// <summary>
	/// Entity for dbo.tbPedidoDados, one row per record identified by ped_idPedido, with child rows
	/// in tbPedidoItens; most text and number columns are nullable.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPedidoDados")]
	public class tbPedidoDados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ped_idPedido;
		
		private string _ped_nroComanda;
		
		/// <summary>
		/// Nullable&lt;int&gt; fields map to nullable Int columns; null is stored as SQL NULL
		/// rather than zero.
		/// </summary>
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
		
		/// <summary>
		/// Nullable Guid columns; null here means the column holds no value.
		/// </summary>
		private System.Nullable<System.Guid> _SID;

		private System.Nullable<System.Guid> _SIDC;

		private EntitySet<tbPedidoItens> _tbPedidoItens;

		public tbPedidoDados()
		{
			this._tbPedidoItens = new EntitySet<tbPedidoItens>(new Action<tbPedidoItens>(this.attach_tbPedidoItens), new Action<tbPedidoItens>(this.detach_tbPedidoItens));
		}
		
		/// <summary>
		/// The key is an IDENTITY column: the database assigns it on insert, and AutoSync.OnInsert
		/// copies the generated value back into _ped_idPedido after submit, so before the first
		/// submit it holds the default 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idPedido", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ped_idPedido
		{
			get
			{
				return this._ped_idPedido;
			}
			set
			{
				if ((this._ped_idPedido != value))
				{
					this.SendPropertyChanging();
					this._ped_idPedido = value;
					this.SendPropertyChanged("ped_idPedido");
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
					this.SendPropertyChanging();
					this._ped_nroComanda = value;
					this.SendPropertyChanged("ped_nroComanda");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nroMesa", DbType="Int")]
		public System.Nullable<int> ped_nroMesa
		{
			get
			{
				return this._ped_nroMesa;
			}
			set
			{
				// != on Nullable<int> treats two nulls as equal and null versus a number as
				// different; for example changing null to 5 raises both events, while setting null
				// again raises neither.
				if ((this._ped_nroMesa != value))
				{
					this.SendPropertyChanging();
					this._ped_nroMesa = value;
					this.SendPropertyChanged("ped_nroMesa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nroClientes", DbType="Int")]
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
					this.SendPropertyChanging();
					this._ped_nroClientes = value;
					this.SendPropertyChanged("ped_nroClientes");
				}
			}
		}
		
		/// <summary>
		/// Decimal(6,3) holds six digits with three after the point, so the largest value is
		/// 999.999; the setter does not check range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_percGarcon", DbType="Decimal(6,3)")]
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
					this.SendPropertyChanging();
					this._ped_percGarcon = value;
					this.SendPropertyChanged("ped_percGarcon");
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,2) keeps two decimal places and up to thirteen digits before the point; again
		/// only the column enforces this.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vCouvert", DbType="Decimal(15,2)")]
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
					this.SendPropertyChanging();
					this._ped_vCouvert = value;
					this.SendPropertyChanged("ped_vCouvert");
				}
			}
		}
		
		/// <summary>
		/// Apart from the key and the NOT NULL ints and dates, ped_codVendedor is the only string
		/// column here declared NOT NULL, so a new row needs it set before submit.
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
					this.SendPropertyChanging();
					this._ped_codVendedor = value;
					this.SendPropertyChanged("ped_codVendedor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_codEntregador", DbType="NVarChar(30)")]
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
					this.SendPropertyChanging();
					this._ped_codEntregador = value;
					this.SendPropertyChanged("ped_codEntregador");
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
					this.SendPropertyChanging();
					this._ped_docCliente = value;
					this.SendPropertyChanged("ped_docCliente");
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
					this.SendPropertyChanging();
					this._ped_xNomeCliente = value;
					this.SendPropertyChanged("ped_xNomeCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_tel", DbType="NVarChar(30)")]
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
					this.SendPropertyChanging();
					this._ped_tel = value;
					this.SendPropertyChanged("ped_tel");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_cep", DbType="NVarChar(8)")]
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
					this.SendPropertyChanging();
					this._ped_cep = value;
					this.SendPropertyChanged("ped_cep");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xLgr", DbType="NVarChar(60)")]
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
					this.SendPropertyChanging();
					this._ped_xLgr = value;
					this.SendPropertyChanged("ped_xLgr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nro", DbType="NVarChar(60)")]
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
					this.SendPropertyChanging();
					this._ped_nro = value;
					this.SendPropertyChanged("ped_nro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xCpl", DbType="NVarChar(60)")]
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
					this.SendPropertyChanging();
					this._ped_xCpl = value;
					this.SendPropertyChanged("ped_xCpl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xBairro", DbType="NVarChar(60)")]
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
					this.SendPropertyChanging();
					this._ped_xBairro = value;
					this.SendPropertyChanged("ped_xBairro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_cMun", DbType="Int")]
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
					this.SendPropertyChanging();
					this._ped_cMun = value;
					this.SendPropertyChanged("ped_cMun");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xMun", DbType="NVarChar(60)")]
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
					this.SendPropertyChanging();
					this._ped_xMun = value;
					this.SendPropertyChanged("ped_xMun");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_uf", DbType="NVarChar(2)")]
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
					this.SendPropertyChanging();
					this._ped_uf = value;
					this.SendPropertyChanged("ped_uf");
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
					this.SendPropertyChanging();
					this._ped_infAdic = value;
					this.SendPropertyChanged("ped_infAdic");
				}
			}
		}
		
		/// <summary>
		/// ped_indStatus is a non-nullable int, so a new row gets its default unless assigned.
		/// </summary>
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
					this.SendPropertyChanging();
					this._ped_indStatus = value;
					this.SendPropertyChanged("ped_indStatus");
				}
			}
		}
		
		/// <summary>
		/// sys_dInsert and sys_dUpdate are NOT NULL and have no database-generated flag in the
		/// mapping, so the caller must fill both before insert, for the same DateTime range reason
		/// as cfg_data.
		/// </summary>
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
					this.SendPropertyChanging();
					this._sys_dInsert = value;
					this.SendPropertyChanged("sys_dInsert");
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
					this.SendPropertyChanging();
					this._sys_dUpdate = value;
					this.SendPropertyChanged("sys_dUpdate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SID", DbType="UniqueIdentifier")]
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
					this.SendPropertyChanging();
					this._SID = value;
					this.SendPropertyChanged("SID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SIDC", DbType="UniqueIdentifier")]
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
					this.SendPropertyChanging();
					this._SIDC = value;
					this.SendPropertyChanged("SIDC");
				}
			}
		}
		
		/// <summary>
		/// Items are the tbPedidoItens rows whose ped_idPedido equals this record's generated key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPedidoDados_tbPedidoItens", Storage="_tbPedidoItens", ThisKey="ped_idPedido", OtherKey="ped_idPedido")]
		public EntitySet<tbPedidoItens> tbPedidoItens
		{
			get
			{
				return this._tbPedidoItens;
			}
			set
			{
				this._tbPedidoItens.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Adding an item to tbPedidoItens announces a change on this record, then sets the item's
		/// tbPedidoDados reference to this instance.
		/// </summary>
		private void attach_tbPedidoItens(tbPedidoItens entity)
		{
			this.SendPropertyChanging();
			entity.tbPedidoDados = this;
		}
		
		/// <summary>
		/// Removing an item clears its tbPedidoDados reference to null after the change notice.
		/// </summary>
		private void detach_tbPedidoItens(tbPedidoItens entity)
		{
			this.SendPropertyChanging();
			entity.tbPedidoDados = null;
		}
	}
}
#pragma warning restore 1591
