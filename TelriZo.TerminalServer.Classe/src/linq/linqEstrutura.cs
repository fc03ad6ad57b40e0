/*
 * Maps five database tables onto LINQ to SQL entity classes: dbo.tbPedidoPagamentos and four
 * config_ tables. Each mapped property reads and writes the private field named in its Storage
 * attribute. Most setters ignore an equal value; otherwise they raise PropertyChanging, write the
 * field, and raise PropertyChanged with the property name. That is how a DataContext and any bound
 * UI learn of edits. config_tabela keeps a collection of config_coluna and each config_coluna
 * keeps a reference back; the reference setter and the collection's attach/detach callbacks call
 * each other, and the order of their steps stops that loop after one pass.
 */
namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using global::System.Data.Linq.Mapping;
	using global::System.Data;
	using global::System.Collections.Generic;
	using global::System.Reflection;
	using global::System.Linq;
	using global::System.Linq.Expressions;
	using global::System.ComponentModel;
	using global::System;

	/// <summary>
	/// Flat entity with no associations; every column setter follows the same compare,
	/// notify-changing, write, notify-changed sequence, so a change tracker sees the entity before
	/// the write and a binding sees it after.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPedidoPagamentos")]
	public class tbPedidoPagamentos : INotifyPropertyChanging, INotifyPropertyChanged
	{		
		/// <summary>
		/// One shared, immutable args instance with an empty property name is reused for every
		/// changing event, so no allocation happens per edit; handlers cannot learn from it which
		/// property is about to change and must wait for PropertyChanged for that.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ped_idPagamento;
		
		private int _ped_idPedido;

        private int? _ped_idPag;

        private string _ped_descPag;
		
		private string _ped_xNome;
		
		private decimal _ped_vPag;
		
		private int _ped_indStatus;
		
		private string _sys_uInsert;
		
		private System.DateTime _sys_dInsert;
		
		private string _sys_uUpdate;
		
		private System.DateTime _sys_dUpdate;
		
    #region Construtores

	public tbPedidoPagamentos()
	{
	}
    #endregion
	/// <summary>
	/// Identity primary key filled by the database: a new object keeps 0 here until it is inserted,
	/// and AutoSync.OnInsert makes the context read the generated value back into this field after
	/// the insert.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idPagamento", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
	public int ped_idPagamento
	{
		get
		{
			return this._ped_idPagamento;
		}
		set
		{
			// The equality guard means assigning the current value raises no events and marks
			// nothing as modified; only a real change reaches the tracker.
			if ((this._ped_idPagamento != value))
			{
				this.SendPropertyChanging();
				this._ped_idPagamento = value;
				this.SendPropertyChanged("ped_idPagamento");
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
			if ((this._ped_idPedido != value))
			{
				this.SendPropertyChanging();
				this._ped_idPedido = value;
				this.SendPropertyChanged("ped_idPedido");
			}
		}
	}
	
	/// <summary>
	/// Nullable column, so the comparison below is lifted: going from null to 5 compares as
	/// different and fires both events, while null to null compares equal and does nothing.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idPag", DbType="Int")]
	public int? ped_idPag
	{
		get
		{
			return this._ped_idPag;
		}
		set
		{
			if ((this._ped_idPag != value))
			{
				this.SendPropertyChanging();
				this._ped_idPag = value;
				this.SendPropertyChanged("ped_idPag");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descPag", DbType="NVarChar(60)")]
	public string ped_descPag
	{
		get
		{
			return this._ped_descPag;
		}
		set
		{
			// String != compares contents, not references, so assigning a different string
			// instance with the same text is treated as no change.
			if ((this._ped_descPag != value))
			{
				this.SendPropertyChanging();
				this._ped_descPag = value;
				this.SendPropertyChanged("ped_descPag");
			}
		}
	}
	
	/// <summary>
	/// CanBeNull=false tells LINQ to SQL the column rejects null, although the C# property type
	/// still accepts it; a null assigned here only fails once it reaches the database.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xNome", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
	public string ped_xNome
	{
		get
		{
			return this._ped_xNome;
		}
		set
		{
			if ((this._ped_xNome != value))
			{
				this.SendPropertyChanging();
				this._ped_xNome = value;
				this.SendPropertyChanged("ped_xNome");
			}
		}
	}
	
	/// <summary>
	/// Stored as Decimal(15,2): at most 15 digits, two of them after the decimal point, so up to 13
	/// digits before it.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vPag", DbType="Decimal(15,2) NOT NULL")]
	public decimal ped_vPag
	{
		get
		{
			return this._ped_vPag;
		}
		set
		{
			if ((this._ped_vPag != value))
			{
				this.SendPropertyChanging();
				this._ped_vPag = value;
				this.SendPropertyChanged("ped_vPag");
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
				this.SendPropertyChanging();
				this._ped_indStatus = value;
				this.SendPropertyChanged("ped_indStatus");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_uInsert", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
	public string sys_uInsert
	{
		get
		{
			return this._sys_uInsert;
		}
		set
		{
			if ((this._sys_uInsert != value))
			{
				this.SendPropertyChanging();
				this._sys_uInsert = value;
				this.SendPropertyChanged("sys_uInsert");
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
				this.SendPropertyChanging();
				this._sys_dInsert = value;
				this.SendPropertyChanged("sys_dInsert");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_uUpdate", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
	public string sys_uUpdate
	{
		get
		{
			return this._sys_uUpdate;
		}
		set
		{
			if ((this._sys_uUpdate != value))
			{
				this.SendPropertyChanging();
				this._sys_uUpdate = value;
				this.SendPropertyChanged("sys_uUpdate");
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
	
		/// <summary>
		/// Raised before a value changes, always carrying the shared empty-name args.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Handlers are optional; with no subscriber the call does nothing. Setters must call this
		/// before writing, so a subscriber can still see the old state.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
                this.PropertyChanging(this, global::TelriZo.TerminalServer.Classe.linq.tbPedidoPagamentos.emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args holding the property name; called after the field is written, so
		/// subscribers read the new value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}		
	}
    /// <summary>
    /// Child side of two associations: each column row points to one config_tabela and to one
    /// config_tipo, and both keys are kept in step with those references.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_coluna")]
	public class config_coluna : INotifyPropertyChanging, INotifyPropertyChanged
	{		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _cfgid_coluna;
		
		private System.Guid _cfgid_tabela;
		
		private int _cfgid_tipo;
		
		private int _cfg_nseq;
		
		private string _cfg_desccoluna;
		
		private int _cfg_tamanho;
		
		private int _cfg_casas;
		
		private int _cfg_nulo;
		
		private int _cfg_index;
		
		private string _cfg_fk_tabela;
		
		private string _cfg_fk_coluna;
		
		private int _cfg_fk_delete;
		
		private int _cfg_fk_update;
		
		private System.DateTime _cfg_data;
		
		/// <summary>
		/// Lazy-capable holder for the parent config_tabela; whether it has been loaded or assigned
		/// decides if cfgid_tabela may still be set directly.
		/// </summary>
		private EntityRef<config_tabela> _config_tabela;
		
		private EntityRef<config_tipo> _config_tipo;
		
    #region Construtores

	/// <summary>
	/// default(EntityRef) starts with nothing loaded or assigned, which leaves the foreign-key
	/// setters usable on a fresh object until a reference is set.
	/// </summary>
	public config_coluna()
	{
		this._config_tabela = default(EntityRef<config_tabela>);
		this._config_tipo = default(EntityRef<config_tipo>);
	}

    #endregion
	/// <summary>
	/// Primary key that the database does not generate, so the caller must supply a unique Guid
	/// before inserting.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_coluna", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
	public System.Guid cfgid_coluna
	{
		get
		{
			return this._cfgid_coluna;
		}
		set
		{
			if ((this._cfgid_coluna != value))
			{
				this.SendPropertyChanging();
				this._cfgid_coluna = value;
				this.SendPropertyChanged("cfgid_coluna");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_tabela", DbType="UniqueIdentifier NOT NULL")]
	public System.Guid cfgid_tabela
	{
		get
		{
			return this._cfgid_tabela;
		}
		set
		{
			if ((this._cfgid_tabela != value))
			{
				// After the reference is loaded or assigned, a direct key write would make key and
				// reference disagree, so it throws; change the row by assigning config_tabela,
				// which updates this key itself.
				if (this._config_tabela.HasLoadedOrAssignedValue)
				{
                    throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
				}
				this.SendPropertyChanging();
				this._cfgid_tabela = value;
				this.SendPropertyChanged("cfgid_tabela");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_tipo", DbType="Int NOT NULL")]
	public int cfgid_tipo
	{
		get
		{
			return this._cfgid_tipo;
		}
		set
		{
			if ((this._cfgid_tipo != value))
			{
				// Same rule as cfgid_tabela: once config_tipo is loaded or assigned, this key can
				// only change through that reference.
				if (this._config_tipo.HasLoadedOrAssignedValue)
				{
					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
				}
				this.SendPropertyChanging();
				this._cfgid_tipo = value;
				this.SendPropertyChanged("cfgid_tipo");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_nseq", DbType="Int NOT NULL")]
	public int cfg_nseq
	{
		get
		{
			return this._cfg_nseq;
		}
		set
		{
			if ((this._cfg_nseq != value))
			{
				this.SendPropertyChanging();
				this._cfg_nseq = value;
				this.SendPropertyChanged("cfg_nseq");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_desccoluna", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
	public string cfg_desccoluna
	{
		get
		{
			return this._cfg_desccoluna;
		}
		set
		{
			if ((this._cfg_desccoluna != value))
			{
				this.SendPropertyChanging();
				this._cfg_desccoluna = value;
				this.SendPropertyChanged("cfg_desccoluna");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_tamanho", DbType="Int NOT NULL")]
	public int cfg_tamanho
	{
		get
		{
			return this._cfg_tamanho;
		}
		set
		{
			if ((this._cfg_tamanho != value))
			{
				this.SendPropertyChanging();
				this._cfg_tamanho = value;
				this.SendPropertyChanged("cfg_tamanho");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_casas", DbType="Int NOT NULL")]
	public int cfg_casas
	{
		get
		{
			return this._cfg_casas;
		}
		set
		{
			if ((this._cfg_casas != value))
			{
				this.SendPropertyChanging();
				this._cfg_casas = value;
				this.SendPropertyChanged("cfg_casas");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_nulo", DbType="Int NOT NULL")]
	public int cfg_nulo
	{
		get
		{
			return this._cfg_nulo;
		}
		set
		{
			if ((this._cfg_nulo != value))
			{
				this.SendPropertyChanging();
				this._cfg_nulo = value;
				this.SendPropertyChanged("cfg_nulo");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_index", DbType="Int NOT NULL")]
	public int cfg_index
	{
		get
		{
			return this._cfg_index;
		}
		set
		{
			if ((this._cfg_index != value))
			{
				this.SendPropertyChanging();
				this._cfg_index = value;
				this.SendPropertyChanged("cfg_index");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_fk_tabela", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
	public string cfg_fk_tabela
	{
		get
		{
			return this._cfg_fk_tabela;
		}
		set
		{
			if ((this._cfg_fk_tabela != value))
			{
				this.SendPropertyChanging();
				this._cfg_fk_tabela = value;
				this.SendPropertyChanged("cfg_fk_tabela");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_fk_coluna", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
	public string cfg_fk_coluna
	{
		get
		{
			return this._cfg_fk_coluna;
		}
		set
		{
			if ((this._cfg_fk_coluna != value))
			{
				this.SendPropertyChanging();
				this._cfg_fk_coluna = value;
				this.SendPropertyChanged("cfg_fk_coluna");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_fk_delete", DbType="Int NOT NULL")]
	public int cfg_fk_delete
	{
		get
		{
			return this._cfg_fk_delete;
		}
		set
		{
			if ((this._cfg_fk_delete != value))
			{
				this.SendPropertyChanging();
				this._cfg_fk_delete = value;
				this.SendPropertyChanged("cfg_fk_delete");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_fk_update", DbType="Int NOT NULL")]
	public int cfg_fk_update
	{
		get
		{
			return this._cfg_fk_update;
		}
		set
		{
			if ((this._cfg_fk_update != value))
			{
				this.SendPropertyChanging();
				this._cfg_fk_update = value;
				this.SendPropertyChanged("cfg_fk_update");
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
	
	/// <summary>
	/// Foreign-key side of the config_tabela link. DeleteOnNull means setting this to null marks
	/// the row for deletion on the next submit instead of leaving it orphaned; the database rule
	/// cascades deletes from the parent table.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_tabela_config_coluna", Storage="_config_tabela", ThisKey="cfgid_tabela", OtherKey="cfgid_tabela", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
	public config_tabela config_tabela
	{
		get
		{
			return this._config_tabela.Entity;
		}
		set
		{
			config_tabela previousValue = this._config_tabela.Entity;
			// The second test lets the body run on a never-set reference even when both values are
			// null. Example: on a new object with cfgid_tabela set to some key, assigning null
			// runs the body, marks the reference as assigned and resets the key.
			if (((previousValue != value) 
						|| (this._config_tabela.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					// The reference is cleared before Remove because Remove calls
					// detach_config_coluna, which sets this property to null again. That nested
					// call finds the previous value already null and assigned, skips its body, and
					// so does not recurse.
					this._config_tabela.Entity = null;
                    previousValue.config_coluna.Remove(this);
				}
				// The new parent is stored before Add for the same reason: Add calls
				// attach_config_coluna, which assigns this same parent back. The nested call sees
				// an equal, assigned value and returns at once.
				this._config_tabela.Entity = value;
				if ((value != null))
				{
					value.config_coluna.Add(this);
					// The key field is written directly, not through cfgid_tabela, so the
					// already-assigned check does not throw here and no separate change event is
					// raised for the key.
					this._cfgid_tabela = value.cfgid_tabela;
				}
				else
				{
					// With no parent the key falls back to its type's default value.
					this._cfgid_tabela = default(System.Guid);
				}
				this.SendPropertyChanged("config_tabela");
			}
		}
	}
	
	/// <summary>
	/// Same pattern as config_tabela, but without DeleteOnNull or a delete rule: clearing this
	/// reference resets cfgid_tipo to 0 and does not mark the row for deletion.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_tipo_config_coluna", Storage="_config_tipo", ThisKey="cfgid_tipo", OtherKey="cfgid_tipo", IsForeignKey=true)]
	public config_tipo config_tipo
	{
		get
		{
			return this._config_tipo.Entity;
		}
		set
		{
			config_tipo previousValue = this._config_tipo.Entity;
			if (((previousValue != value) 
						|| (this._config_tipo.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				// Old side first, then new side, so the row is never listed in both config_tipo
				// collections at the same time.
				if ((previousValue != null))
				{
					this._config_tipo.Entity = null;
					previousValue.config_coluna.Remove(this);
				}
				this._config_tipo.Entity = value;
				if ((value != null))
				{
					value.config_coluna.Add(this);
					// Copies the parent's key so the integer column matches the reference before
					// anything is submitted.
					this._cfgid_tipo = value.cfgid_tipo;
				}
				else
				{
					this._cfgid_tipo = default(int);
				}
				this.SendPropertyChanged("config_tipo");
			}
		}
	}
	
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
                this.PropertyChanging(this, global::TelriZo.TerminalServer.Classe.linq.config_coluna.emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}		
	}
    /// <summary>
    /// Maps dbo.config_log without change notification. Setters only skip equal values and write
    /// the field; no event lets a context or a binding learn of edits.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_log")]
	public class config_log
	{		
		/// <summary>
		/// Both the Guid and the date are nullable, matching the columns that lack NOT NULL.
		/// </summary>
		private System.Nullable<System.Guid> _cfgid_log;
		
		private int _cfg_nseq;
		
		private string _cfg_funcao;
		
		private string _cfg_descricao;
		
		private System.Nullable<System.DateTime> _cfg_data;
		
    #region Construtores

	public config_log()
	{
	}
    #endregion
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_log", DbType="UniqueIdentifier")]
	public System.Nullable<System.Guid> cfgid_log
	{
		get
		{
			return this._cfgid_log;
		}
		set
		{
			if ((this._cfgid_log != value))
			{
				this._cfgid_log = value;
			}
		}
	}
	
	/// <summary>
	/// Identity column with no primary-key flag. AutoSync.Always makes the context refresh it from
	/// the database after both insert and update, so values set in code do not persist.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_nseq", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
	public int cfg_nseq
	{
		get
		{
			return this._cfg_nseq;
		}
		set
		{
			if ((this._cfg_nseq != value))
			{
				this._cfg_nseq = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_funcao", DbType="NVarChar(30)")]
	public string cfg_funcao
	{
		get
		{
			return this._cfg_funcao;
		}
		set
		{
			if ((this._cfg_funcao != value))
			{
				this._cfg_funcao = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_descricao", DbType="NVarChar(MAX)")]
	public string cfg_descricao
	{
		get
		{
			return this._cfg_descricao;
		}
		set
		{
			if ((this._cfg_descricao != value))
			{
				this._cfg_descricao = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_data", DbType="DateTime")]
	public System.Nullable<System.DateTime> cfg_data
	{
		get
		{
			return this._cfg_data;
		}
		set
		{
			if ((this._cfg_data != value))
			{
				this._cfg_data = value;
			}
		}
	}
}

    /// <summary>
    /// Child of config_versao: holds a key and a reference to it, kept in step the same way as
    /// config_coluna keeps its config_tabela.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_prog")]
	public class config_prog : INotifyPropertyChanging, INotifyPropertyChanged
	{		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _cfgid_prog;
		
		private System.Guid _cfgid_versao;
		
		private int _cfg_seqprog;
		
		private int _cfg_tpprog;
		
		private string _cfg_descprog;
		
		private string _cfg_delete;
		
		private string _cfg_create;
		
		private System.DateTime _cfg_data;

        /// <summary>
        /// Holds the parent config_versao; once loaded or assigned, cfgid_versao can no longer be
        /// set directly.
        /// </summary>
        private EntityRef<config_versao> _config_versao;

        #region Construtores

        public config_prog()
	{
		this._config_versao = default(EntityRef<config_versao>);
	}

        #endregion
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_prog", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
	public System.Guid cfgid_prog
	{
		get
		{
			return this._cfgid_prog;
		}
		set
		{
			if ((this._cfgid_prog != value))
			{
				this.SendPropertyChanging();
				this._cfgid_prog = value;
				this.SendPropertyChanged("cfgid_prog");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_versao", DbType="UniqueIdentifier NOT NULL")]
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
				if (this._config_versao.HasLoadedOrAssignedValue)
				{
					// Thrown when the key and a loaded or assigned config_versao would disagree;
					// assign config_versao instead.
					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
				}
				this.SendPropertyChanging();
				this._cfgid_versao = value;
				this.SendPropertyChanged("cfgid_versao");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_seqprog", DbType="Int NOT NULL")]
	public int cfg_seqprog
	{
		get
		{
			return this._cfg_seqprog;
		}
		set
		{
			if ((this._cfg_seqprog != value))
			{
				this.SendPropertyChanging();
				this._cfg_seqprog = value;
				this.SendPropertyChanged("cfg_seqprog");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_tpprog", DbType="Int NOT NULL")]
	public int cfg_tpprog
	{
		get
		{
			return this._cfg_tpprog;
		}
		set
		{
			if ((this._cfg_tpprog != value))
			{
				this.SendPropertyChanging();
				this._cfg_tpprog = value;
				this.SendPropertyChanged("cfg_tpprog");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_descprog", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
	public string cfg_descprog
	{
		get
		{
			return this._cfg_descprog;
		}
		set
		{
			if ((this._cfg_descprog != value))
			{
				this.SendPropertyChanging();
				this._cfg_descprog = value;
				this.SendPropertyChanged("cfg_descprog");
			}
		}
	}
	
	/// <summary>
	/// NVarChar(MAX) and nullable, unlike cfg_create below, which is marked NOT NULL and
	/// CanBeNull=false.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_delete", DbType="NVarChar(MAX)")]
	public string cfg_delete
	{
		get
		{
			return this._cfg_delete;
		}
		set
		{
			if ((this._cfg_delete != value))
			{
				this.SendPropertyChanging();
				this._cfg_delete = value;
				this.SendPropertyChanged("cfg_delete");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_create", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
	public string cfg_create
	{
		get
		{
			return this._cfg_create;
		}
		set
		{
			if ((this._cfg_create != value))
			{
				this.SendPropertyChanging();
				this._cfg_create = value;
				this.SendPropertyChanged("cfg_create");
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
	
	/// <summary>
	/// DeleteOnNull: setting config_versao to null marks this row for deletion on submit; the
	/// database cascades deletes from the parent.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_versao_config_prog", Storage="_config_versao", ThisKey="cfgid_versao", OtherKey="cfgid_versao", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
	public config_versao config_versao
	{
		get
		{
			return this._config_versao.Entity;
		}
		set
		{
			// The previous parent is captured before anything changes so it can be unlinked once
			// the reference is cleared.
			config_versao previousValue = this._config_versao.Entity;
			if (((previousValue != value) 
						|| (this._config_versao.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._config_versao.Entity = null;
					// Removing from the old parent's collection after clearing the reference means
					// any callback that sets this property again finds it already null.
					previousValue.config_prog.Remove(this);
				}
				this._config_versao.Entity = value;
				if ((value != null))
				{
					value.config_prog.Add(this);
					this._cfgid_versao = value.cfgid_versao;
				}
				else
				{
					// No parent: the key is reset to the type default.
					this._cfgid_versao = default(System.Guid);
				}
				this.SendPropertyChanged("config_versao");
			}
		}
	}
	
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
                this.PropertyChanging(this, global::TelriZo.TerminalServer.Classe.linq.config_prog.emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}		
	}
    /// <summary>
    /// Parent of config_coluna rows and child of config_versao. It owns the collection whose
    /// callbacks keep each column's back-reference in step.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_tabela")]
	public class config_tabela : INotifyPropertyChanging, INotifyPropertyChanged
	{		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _cfgid_tabela;
		
		private System.Guid _cfgid_versao;
		
		private string _cfg_desctabela;
		
		private System.DateTime _cfg_data;
		
		/// <summary>
		/// Collection of child columns; its add and remove callbacks, wired in the constructor, set
		/// each child's config_tabela reference.
		/// </summary>
		private EntitySet<config_coluna> _config_coluna;
		
		private EntityRef<config_versao> _config_versao;
		
    #region Construtores

	public config_tabela()
	{
		// The callbacks must be wired here, before any Add or Remove, or children added to the
		// collection would keep a stale reference and key.
		this._config_coluna = new EntitySet<config_coluna>(new Action<config_coluna>(this.attach_config_coluna), new Action<config_coluna>(this.detach_config_coluna));
		this._config_versao = default(EntityRef<config_versao>);
	}
    #endregion
	/// <summary>
	/// Primary key with no reference check: changing it does not update the cfgid_tabela already
	/// copied into existing children.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_tabela", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
	public System.Guid cfgid_tabela
	{
		get
		{
			return this._cfgid_tabela;
		}
		set
		{
			if ((this._cfgid_tabela != value))
			{
				this.SendPropertyChanging();
				this._cfgid_tabela = value;
				this.SendPropertyChanged("cfgid_tabela");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_versao", DbType="UniqueIdentifier NOT NULL")]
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
				if (this._config_versao.HasLoadedOrAssignedValue)
				{
					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
				}
				this.SendPropertyChanging();
				this._cfgid_versao = value;
				this.SendPropertyChanged("cfgid_versao");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_desctabela", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
	public string cfg_desctabela
	{
		get
		{
			return this._cfg_desctabela;
		}
		set
		{
			if ((this._cfg_desctabela != value))
			{
				this.SendPropertyChanging();
				this._cfg_desctabela = value;
				this.SendPropertyChanged("cfg_desctabela");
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
	
	/// <summary>
	/// Collection side of the association, so it has no IsForeignKey; the key sits on
	/// config_coluna.cfgid_tabela.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_tabela_config_coluna", Storage="_config_coluna", ThisKey="cfgid_tabela", OtherKey="cfgid_tabela")]
	public EntitySet<config_coluna> config_coluna
	{
		get
		{
			return this._config_coluna;
		}
		set
		{
			// Assign replaces the contents, sending each removed child through
			// detach_config_coluna and each added child through attach_config_coluna.
			this._config_coluna.Assign(value);
		}
	}
	
	/// <summary>
	/// Same cascade and DeleteOnNull behaviour as config_prog.config_versao: nulling it marks this
	/// table row for deletion on submit.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_versao_config_tabela", Storage="_config_versao", ThisKey="cfgid_versao", OtherKey="cfgid_versao", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
	public config_versao config_versao
	{
		get
		{
			return this._config_versao.Entity;
		}
		set
		{
			config_versao previousValue = this._config_versao.Entity;
			// The unassigned test lets a first assignment of null still run, which marks the
			// reference as assigned and resets cfgid_versao.
			if (((previousValue != value) 
						|| (this._config_versao.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._config_versao.Entity = null;
					previousValue.config_tabela.Remove(this);
				}
				this._config_versao.Entity = value;
				if ((value != null))
				{
					value.config_tabela.Add(this);
					this._cfgid_versao = value.cfgid_versao;
				}
				else
				{
					this._cfgid_versao = default(System.Guid);
				}
				this.SendPropertyChanged("config_versao");
			}
		}
	}
	
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
                this.PropertyChanging(this, global::TelriZo.TerminalServer.Classe.linq.config_tabela.emptyChangingEventArgs);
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
		/// Runs when a column is added to this table's collection. It announces a pending change on
		/// the table, then sets the child's reference; the child setter copies this table's key
		/// into the child.
		/// </summary>
		private void attach_config_coluna(config_coluna entity)
		{
			this.SendPropertyChanging();
			// If the child already points to another table, its setter first removes the child
			// from that table's collection, so it moves and is not duplicated.
			entity.config_tabela = this;
		}
		
		/// <summary>
		/// Runs when a column is removed from the collection. Setting the child's reference to null
		/// resets its key and, through DeleteOnNull, marks the child row for deletion on submit.
		/// </summary>
		private void detach_config_coluna(config_coluna entity)
		{
			this.SendPropertyChanging();
			entity.config_tabela = null;
		}
	}

}
