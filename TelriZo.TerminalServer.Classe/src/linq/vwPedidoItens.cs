/*
 * Maps each row of dbo.vwPedidoItens to one object for LINQ to SQL reads. Several rows can carry
 * the same ped_idPedido. That lets them be matched, for example by a join, against ped_idPedido in
 * vwPedidoDados or vwPedidoDadosCompleto, where it is also Int NOT NULL. Several columns have
 * different nullability than the same-named columns in those classes, including ped_codVendedor,
 * ped_qCom, ped_vProd and the sys_ dates. As in the other mapping classes, Storage fields are
 * filled directly and no primary key is declared, so rows are read-only through a DataContext.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace TelriZo.TerminalServer.Classe.linq
{
    /// <summary>
    /// Queries for this class read from the view named here.
    /// </summary>
    [Table(Name = "dbo.vwPedidoItens")]
    public class vwPedidoItens
    {
        /// <summary>
        /// LINQ to SQL uses this parameterless constructor to create each item object before
        /// writing its Storage fields.
        /// </summary>
        public vwPedidoItens()
        {
        }

        /// <summary>
        /// ped_idItem is nullable Int, so a row can have no value here. Code that groups or keys by
        /// it must handle null, while ped_idPedido is always set on loaded rows.
        /// </summary>
        [Column(Storage="_ped_idItem", DbType="Int")]
        public System.Nullable<int> ped_idItem
        {
            get
            {
                return this._ped_idItem;
            }
            set
            {
                // The setter assigns only when the value changes, using lifted comparison for
                // nullables: setting null over null is skipped, and setting 3 over null is
                // applied. No change event is raised.
                if ((this._ped_idItem != value))
                {
                    this._ped_idItem = value;
                }
            }
        }

        [Column(Storage="_ped_idPedido", DbType="Int NOT NULL")]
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

        [Column(Storage="_ped_indGrupo", DbType="Int")]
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

        /// <summary>
        /// NVarChar(MAX) sets no length limit in the view.
        /// </summary>
        [Column(Storage="_ped_codProduto", DbType="NVarChar(MAX)")]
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

        /// <summary>
        /// Here ped_codVendedor has neither NOT NULL nor CanBeNull = false, so it may be null. In
        /// both other views the same-named column is declared non-null.
        /// </summary>
        [Column(Storage="_ped_codVendedor", DbType="NVarChar(30)")]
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

        [Column(Storage="_ped_uCom", DbType="NVarChar(10)")]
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

        /// <summary>
        /// Decimal(38,6) keeps six decimal places, so 2.5 reads back as 2.500000. It is nullable,
        /// and values beyond System.Decimal's range cannot be read.
        /// </summary>
        [Column(Storage="_ped_vOrig", DbType="Decimal(38,6)")]
        public System.Nullable<decimal> ped_vOrig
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

        [Column(Storage="_ped_vUnCom", DbType="Decimal(38,6)")]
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

        /// <summary>
        /// This ped_qCom is decimal?, while the same-named column in the other views is a NOT NULL
        /// decimal. Summing item values should treat null explicitly, because adding null to a
        /// decimal? gives null.
        /// </summary>
        [Column(Storage="_ped_qCom", DbType="Decimal(38,4)")]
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

        /// <summary>
        /// Nullable with two decimal places. LINQ's Sum over decimal? skips nulls, while a plain +
        /// with a null operand gives null.
        /// </summary>
        [Column(Storage="_ped_vProd", DbType="Decimal(38,2)")]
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

        [Column(Storage="_ped_descProduto", DbType="NVarChar(MAX)")]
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

        [Column(Storage="_ped_descSetor", DbType="NVarChar(120)")]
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

        /// <summary>
        /// ped_indProc, ped_indEnvio and ped_indStatus are all Int NOT NULL. A loaded row always
        /// has a number in each, and a new instance shows 0.
        /// </summary>
        [Column(Storage="_ped_indProc", DbType="Int NOT NULL")]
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

        [Column(Storage="_ped_indEnvio", DbType="Int NOT NULL")]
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

        [Column(Storage="_ped_indStatus", DbType="Int NOT NULL")]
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
        /// Both sys_ dates are nullable in this view, unlike the non-nullable DateTime versions in
        /// the header views. Use HasValue before reading them.
        /// </summary>
        [Column(Storage="_sys_dInsert", DbType="DateTime")]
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

        [Column(Storage="_sys_dUpdate", DbType="DateTime")]
        public System.Nullable<System.DateTime> sys_dUpdate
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
        /// Although this column is NVarChar(MAX), it is NOT NULL with CanBeNull = false, so every
        /// loaded row has a string here, possibly empty. A new instance holds null until set.
        /// </summary>
        [Column(Storage="_ped_descOpcoes", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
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

        /// <summary>
        /// These fields are the Storage targets for the Column attributes above. LINQ to SQL writes
        /// them directly, so the setters' change checks do not run during loading.
        /// </summary>
        private System.Nullable<int> _ped_idItem;

        private int _ped_idPedido;

        private System.Nullable<int> _ped_indGrupo;

        private string _ped_codProduto;

        private string _ped_codVendedor;

        private string _ped_uCom;

        private System.Nullable<decimal> _ped_vOrig;

        private System.Nullable<decimal> _ped_vUnCom;

        private System.Nullable<decimal> _ped_qCom;

        private System.Nullable<decimal> _ped_vProd;

        private string _ped_descProduto;

        private string _ped_descSetor;

        private int _ped_indProc;

        private int _ped_indEnvio;

        private int _ped_indStatus;

        private System.Nullable<System.DateTime> _sys_dInsert;

        private System.Nullable<System.DateTime> _sys_dUpdate;

        private string _ped_descOpcoes;
    }
}
