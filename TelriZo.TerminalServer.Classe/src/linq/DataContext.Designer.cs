#pragma warning disable 1591

namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPedidoItens")]
	public partial class tbPedidoItens : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ped_idItem;
		
		private int _ped_idPedido;
		
		private string _ped_codVendedor;
		
		private string _ped_codProduto;
		
		private string _ped_uCom;
		
		private decimal _ped_vOrig;
		
		private decimal _ped_vUnCom;
		
		private decimal _ped_qCom;
		
		private decimal _ped_vProd;
		
		private string _ped_infAdic;
		
		private string _ped_descProduto;
		
		private string _ped_descCategoria;
		
		private string _ped_descSubCategoria;
		
		private string _ped_descSetor;
		
		private int _ped_indProc;
		
		private System.Nullable<int> _ped_indGrupo;
		
		private int _ped_indEnvio;
		
		private int _ped_indStatus;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private EntitySet<tbPedidoItensOpcoes> _tbPedidoItensOpcoes;
		
		private EntityRef<tbPedidoDados> _tbPedidoDados;
		
		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		partial void Onped_idItemChanging(int value);
		partial void Onped_idItemChanged();
		partial void Onped_idPedidoChanging(int value);
		partial void Onped_idPedidoChanged();
		partial void Onped_codVendedorChanging(string value);
		partial void Onped_codVendedorChanged();
		partial void Onped_codProdutoChanging(string value);
		partial void Onped_codProdutoChanged();
		partial void Onped_uComChanging(string value);
		partial void Onped_uComChanged();
		partial void Onped_vOrigChanging(decimal value);
		partial void Onped_vOrigChanged();
		partial void Onped_vUnComChanging(decimal value);
		partial void Onped_vUnComChanged();
		partial void Onped_qComChanging(decimal value);
		partial void Onped_qComChanged();
		partial void Onped_vProdChanging(decimal value);
		partial void Onped_vProdChanged();
		partial void Onped_infAdicChanging(string value);
		partial void Onped_infAdicChanged();
		partial void Onped_descProdutoChanging(string value);
		partial void Onped_descProdutoChanged();
		partial void Onped_descCategoriaChanging(string value);
		partial void Onped_descCategoriaChanged();
		partial void Onped_descSubCategoriaChanging(string value);
		partial void Onped_descSubCategoriaChanged();
		partial void Onped_descSetorChanging(string value);
		partial void Onped_descSetorChanged();
		partial void Onped_indProcChanging(int value);
		partial void Onped_indProcChanged();
		partial void Onped_indGrupoChanging(System.Nullable<int> value);
		partial void Onped_indGrupoChanged();
		partial void Onped_indEnvioChanging(int value);
		partial void Onped_indEnvioChanged();
		partial void Onped_indStatusChanging(int value);
		partial void Onped_indStatusChanged();
		partial void Onsys_dInsertChanging(System.DateTime value);
		partial void Onsys_dInsertChanged();
		partial void Onsys_dUpdateChanging(System.DateTime value);
		partial void Onsys_dUpdateChanged();
		#endregion
		
		public tbPedidoItens()
		{
			this._tbPedidoItensOpcoes = new EntitySet<tbPedidoItensOpcoes>(new Action<tbPedidoItensOpcoes>(this.attach_tbPedidoItensOpcoes), new Action<tbPedidoItensOpcoes>(this.detach_tbPedidoItensOpcoes));
			this._tbPedidoDados = default(EntityRef<tbPedidoDados>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idItem", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ped_idItem
		{
			get
			{
				return this._ped_idItem;
			}
			set
			{
				if ((this._ped_idItem != value))
				{
					this.Onped_idItemChanging(value);
					this.SendPropertyChanging();
					this._ped_idItem = value;
					this.SendPropertyChanged("ped_idItem");
					this.Onped_idItemChanged();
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
					if (this._tbPedidoDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onped_idPedidoChanging(value);
					this.SendPropertyChanging();
					this._ped_idPedido = value;
					this.SendPropertyChanged("ped_idPedido");
					this.Onped_idPedidoChanged();
				}
			}
		}
		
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
					this.Onped_codVendedorChanging(value);
					this.SendPropertyChanging();
					this._ped_codVendedor = value;
					this.SendPropertyChanged("ped_codVendedor");
					this.Onped_codVendedorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_codProduto", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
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
					this.Onped_codProdutoChanging(value);
					this.SendPropertyChanging();
					this._ped_codProduto = value;
					this.SendPropertyChanged("ped_codProduto");
					this.Onped_codProdutoChanged();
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
					this.Onped_uComChanging(value);
					this.SendPropertyChanging();
					this._ped_uCom = value;
					this.SendPropertyChanged("ped_uCom");
					this.Onped_uComChanged();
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
					this.Onped_vOrigChanging(value);
					this.SendPropertyChanging();
					this._ped_vOrig = value;
					this.SendPropertyChanged("ped_vOrig");
					this.Onped_vOrigChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vUnCom", DbType="Decimal(16,4) NOT NULL")]
		public decimal ped_vUnCom
		{
			get
			{
				return this._ped_vUnCom;
			}
			set
			{
				if ((this._ped_vUnCom != value))
				{
					this.Onped_vUnComChanging(value);
					this.SendPropertyChanging();
					this._ped_vUnCom = value;
					this.SendPropertyChanged("ped_vUnCom");
					this.Onped_vUnComChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_qCom", DbType="Decimal(16,4) NOT NULL")]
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
					this.Onped_qComChanging(value);
					this.SendPropertyChanging();
					this._ped_qCom = value;
					this.SendPropertyChanged("ped_qCom");
					this.Onped_qComChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vProd", DbType="Decimal(15,2) NOT NULL")]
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
					this.Onped_vProdChanging(value);
					this.SendPropertyChanging();
					this._ped_vProd = value;
					this.SendPropertyChanged("ped_vProd");
					this.Onped_vProdChanged();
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
					this.Onped_infAdicChanging(value);
					this.SendPropertyChanging();
					this._ped_infAdic = value;
					this.SendPropertyChanged("ped_infAdic");
					this.Onped_infAdicChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descProduto", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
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
					this.Onped_descProdutoChanging(value);
					this.SendPropertyChanging();
					this._ped_descProduto = value;
					this.SendPropertyChanged("ped_descProduto");
					this.Onped_descProdutoChanged();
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
					this.Onped_descCategoriaChanging(value);
					this.SendPropertyChanging();
					this._ped_descCategoria = value;
					this.SendPropertyChanged("ped_descCategoria");
					this.Onped_descCategoriaChanged();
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
					this.Onped_descSubCategoriaChanging(value);
					this.SendPropertyChanging();
					this._ped_descSubCategoria = value;
					this.SendPropertyChanged("ped_descSubCategoria");
					this.Onped_descSubCategoriaChanged();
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
					this.Onped_descSetorChanging(value);
					this.SendPropertyChanging();
					this._ped_descSetor = value;
					this.SendPropertyChanged("ped_descSetor");
					this.Onped_descSetorChanged();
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
					this.Onped_indProcChanging(value);
					this.SendPropertyChanging();
					this._ped_indProc = value;
					this.SendPropertyChanged("ped_indProc");
					this.Onped_indProcChanged();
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
					this.Onped_indGrupoChanging(value);
					this.SendPropertyChanging();
					this._ped_indGrupo = value;
					this.SendPropertyChanged("ped_indGrupo");
					this.Onped_indGrupoChanged();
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
					this.Onped_indEnvioChanging(value);
					this.SendPropertyChanging();
					this._ped_indEnvio = value;
					this.SendPropertyChanged("ped_indEnvio");
					this.Onped_indEnvioChanged();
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
					this.Onped_indStatusChanging(value);
					this.SendPropertyChanging();
					this._ped_indStatus = value;
					this.SendPropertyChanged("ped_indStatus");
					this.Onped_indStatusChanged();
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
					this.Onsys_dInsertChanging(value);
					this.SendPropertyChanging();
					this._sys_dInsert = value;
					this.SendPropertyChanged("sys_dInsert");
					this.Onsys_dInsertChanged();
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
					this.Onsys_dUpdateChanging(value);
					this.SendPropertyChanging();
					this._sys_dUpdate = value;
					this.SendPropertyChanged("sys_dUpdate");
					this.Onsys_dUpdateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPedidoItens_tbPedidoItensOpcoes", Storage="_tbPedidoItensOpcoes", ThisKey="ped_idItem", OtherKey="ped_idItem")]
		public EntitySet<tbPedidoItensOpcoes> tbPedidoItensOpcoes
		{
			get
			{
				return this._tbPedidoItensOpcoes;
			}
			set
			{
				this._tbPedidoItensOpcoes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPedidoDados_tbPedidoItens", Storage="_tbPedidoDados", ThisKey="ped_idPedido", OtherKey="ped_idPedido", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbPedidoDados tbPedidoDados
		{
			get
			{
				return this._tbPedidoDados.Entity;
			}
			set
			{
				tbPedidoDados previousValue = this._tbPedidoDados.Entity;
				if (((previousValue != value) 
							|| (this._tbPedidoDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbPedidoDados.Entity = null;
						previousValue.tbPedidoItens.Remove(this);
					}
					this._tbPedidoDados.Entity = value;
					if ((value != null))
					{
						value.tbPedidoItens.Add(this);
						this._ped_idPedido = value.ped_idPedido;
					}
					else
					{
						this._ped_idPedido = default(int);
					}
					this.SendPropertyChanged("tbPedidoDados");
				}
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
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_tbPedidoItensOpcoes(tbPedidoItensOpcoes entity)
		{
			this.SendPropertyChanging();
			entity.tbPedidoItens = this;
		}
		
		private void detach_tbPedidoItensOpcoes(tbPedidoItensOpcoes entity)
		{
			this.SendPropertyChanging();
			entity.tbPedidoItens = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPedidoItensOpcoes")]
	public partial class tbPedidoItensOpcoes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ped_idOpcao;
		
		private int _ped_idItem;
		
		private string _ped_descOpcao;
		
		private System.DateTime _sys_dInsert;
		
		private EntityRef<tbPedidoItens> _tbPedidoItens;
		
		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		partial void Onped_idOpcaoChanging(int value);
		partial void Onped_idOpcaoChanged();
		partial void Onped_idItemChanging(int value);
		partial void Onped_idItemChanged();
		partial void Onped_descOpcaoChanging(string value);
		partial void Onped_descOpcaoChanged();
		partial void Onsys_dInsertChanging(System.DateTime value);
		partial void Onsys_dInsertChanged();
		#endregion
		
		public tbPedidoItensOpcoes()
		{
			this._tbPedidoItens = default(EntityRef<tbPedidoItens>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idOpcao", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ped_idOpcao
		{
			get
			{
				return this._ped_idOpcao;
			}
			set
			{
				if ((this._ped_idOpcao != value))
				{
					this.Onped_idOpcaoChanging(value);
					this.SendPropertyChanging();
					this._ped_idOpcao = value;
					this.SendPropertyChanged("ped_idOpcao");
					this.Onped_idOpcaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idItem", DbType="Int NOT NULL")]
		public int ped_idItem
		{
			get
			{
				return this._ped_idItem;
			}
			set
			{
				if ((this._ped_idItem != value))
				{
					if (this._tbPedidoItens.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onped_idItemChanging(value);
					this.SendPropertyChanging();
					this._ped_idItem = value;
					this.SendPropertyChanged("ped_idItem");
					this.Onped_idItemChanged();
				}
			}
		}
		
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
					this.Onped_descOpcaoChanging(value);
					this.SendPropertyChanging();
					this._ped_descOpcao = value;
					this.SendPropertyChanged("ped_descOpcao");
					this.Onped_descOpcaoChanged();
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
					this.Onsys_dInsertChanging(value);
					this.SendPropertyChanging();
					this._sys_dInsert = value;
					this.SendPropertyChanged("sys_dInsert");
					this.Onsys_dInsertChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPedidoItens_tbPedidoItensOpcoes", Storage="_tbPedidoItens", ThisKey="ped_idItem", OtherKey="ped_idItem", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbPedidoItens tbPedidoItens
		{
			get
			{
				return this._tbPedidoItens.Entity;
			}
			set
			{
				tbPedidoItens previousValue = this._tbPedidoItens.Entity;
				if (((previousValue != value) 
							|| (this._tbPedidoItens.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbPedidoItens.Entity = null;
						previousValue.tbPedidoItensOpcoes.Remove(this);
					}
					this._tbPedidoItens.Entity = value;
					if ((value != null))
					{
						value.tbPedidoItensOpcoes.Add(this);
						this._ped_idItem = value.ped_idItem;
					}
					else
					{
						this._ped_idItem = default(int);
					}
					this.SendPropertyChanged("tbPedidoItens");
				}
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
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPedidoClientes")]
	public partial class vwPedidoClientes
	{
		
		private string _cli_doc;
		
		private string _cli_xnome;
		
		private string _cli_telefone;
		
		private string _cli_endereco;
		
		private string _cli_enderecoFormatado;
		
		private System.Nullable<System.DateTime> _sys_dPedido;
		
		private System.Nullable<System.DateTime> _cli_dPedido;
		
		private System.Nullable<System.DateTime> _cli_dUltimoPedido;
		
		public vwPedidoClientes()
		{
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_endereco", DbType="NVarChar(319)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_enderecoFormatado", DbType="NVarChar(327) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dPedido", DbType="DateTime")]
		public System.Nullable<System.DateTime> sys_dPedido
		{
			get
			{
				return this._sys_dPedido;
			}
			set
			{
				if ((this._sys_dPedido != value))
				{
					this._sys_dPedido = value;
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dUltimoPedido", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_dUltimoPedido
		{
			get
			{
				return this._cli_dUltimoPedido;
			}
			set
			{
				if ((this._cli_dUltimoPedido != value))
				{
					this._cli_dUltimoPedido = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPedidoItensPendentesSetor")]
	public partial class vwPedidoItensPendentesSetor
	{
		
		private System.Nullable<int> _ped_idItem;
		
		private int _ped_idPedido;
		
		private string _ped_codVendedor;
		
		private string _ped_codProduto;
		
		private string _ped_descProduto;
		
		private string _ped_descOpcoes;
		
		private System.Nullable<decimal> _ped_vUnCom;
		
		private System.Nullable<decimal> _ped_qCom;
		
		private System.Nullable<decimal> _ped_vProd;
		
		private string _ped_nroComanda;
		
		private System.Nullable<int> _ped_nroMesa;
		
		private int _ped_indStatus;
		
		private int _ped_indEnvio;
		
		private int _ped_indProc;
		
		private string _ped_descsetor;
		
		private System.Nullable<System.DateTime> _sys_dInsert;
		
		private string _ped_infAdic;
		
		public vwPedidoItensPendentesSetor()
		{
		}
		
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
				if ((this._ped_idPedido != value))
				{
					this._ped_idPedido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_codVendedor", DbType="NVarChar(30)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nroMesa", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descsetor", DbType="NVarChar(120)")]
		public string ped_descsetor
		{
			get
			{
				return this._ped_descsetor;
			}
			set
			{
				if ((this._ped_descsetor != value))
				{
					this._ped_descsetor = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime")]
		public System.Nullable<System.DateTime> sys_dInsert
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
	}
}
#pragma warning restore 1591
