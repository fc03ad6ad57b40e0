// STAND-IN for the Visual FoxPro OLE DB provider (VFPOLEDB.1), which is Windows-only (and OLE DB
// does not work under Mono): an ADO.NET provider, registered in the program's App.config under the
// invariant name "VfpPg", that takes the same connection strings
// ("Provider=VFPOLEDB.1;Data Source=<folder>;Exclusive=NO;...") and the same Visual FoxPro SQL, and
// runs them on PostgreSQL through Npgsql: each Data Source folder is a schema of its own (VfpSql.Esquema),
// the SQL is rewritten by VfpSql.Reescrever, and the tables and VFP functions come from schema.sql.
// The PostgreSQL server is the appSettings value "VfpPgServidor" (an Npgsql connection string), else
// the environment variable VFPPG_SERVIDOR, else Host=127.0.0.1;Port=5439;Username=postgres;Database=vfp.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace VfpPg
{
    /// <summary>The provider's factory (invariant name "VfpPg").</summary>
    public sealed class VfpPgFactory : DbProviderFactory
    {
        /// <summary>The instance DbProviderFactories reads.</summary>
        public static readonly VfpPgFactory Instance = new VfpPgFactory();

        private VfpPgFactory() { }

        public override DbConnection CreateConnection() => new VfpPgConnection();
        public override DbCommand CreateCommand() => new VfpPgCommand();
        public override DbParameter CreateParameter() => new VfpPgParameter();
        public override DbDataAdapter CreateDataAdapter() => new VfpPgDataAdapter();
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new DbConnectionStringBuilder();
        public override bool CanCreateDataSourceEnumerator => false;
    }

    /// <summary>Where the PostgreSQL server is, and the schemas already made ready.</summary>
    public static class VfpPgServidor
    {
        /// <summary>Default server: the one stubs/VfpPg/pg.sh starts.</summary>
        public const string Padrao = "Host=127.0.0.1;Port=5439;Username=postgres;Database=vfp";

        /// <summary>The Npgsql connection string in use: appSettings "VfpPgServidor", else the
        /// environment variable VFPPG_SERVIDOR, else <see cref="Padrao"/>.</summary>
        public static string StringConexao
        {
            get
            {
                string s = null;
                try { s = ConfigurationManager.AppSettings["VfpPgServidor"]; } catch (ConfigurationErrorsException) { }
                if (string.IsNullOrWhiteSpace(s)) s = Environment.GetEnvironmentVariable("VFPPG_SERVIDOR");
                if (string.IsNullOrWhiteSpace(s)) s = Padrao;
                return s;
            }
        }

        private static readonly ConcurrentDictionary<string, bool> Prontos = new ConcurrentDictionary<string, bool>(StringComparer.Ordinal);

        /// <summary>Creates the schema of a folder with its tables (vfp_criar_esquema in schema.sql),
        /// once per process and server.</summary>
        internal static void GarantirEsquema(NpgsqlConnection pg, string esquema, string pasta, NpgsqlTransaction tx = null)
        {
            string chave = pg.ConnectionString + "|" + esquema;
            if (Prontos.ContainsKey(chave)) return;
            try
            {
                using (var cmd = new NpgsqlCommand("SELECT vfp_criar_esquema(@e, @p)", pg, tx))
                {
                    cmd.Parameters.AddWithValue("e", esquema);
                    cmd.Parameters.AddWithValue("p", pasta ?? string.Empty);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (PostgresException ex) when (ex.SqlState == "42883")
            {
                throw new InvalidOperationException("VfpPg: the database has no VFP stand-in schema (schema.sql); start it with stubs/VfpPg/pg.sh start. " + ex.MessageText, ex);
            }
            Prontos[chave] = true;
        }

        /// <summary>Creates, from its model in schema.sql, a table that the server reported missing
        /// (tables named after the company such as ESTOQ007 or PROD007 exist only once used).</summary>
        internal static bool CriarTabelaQueFalta(NpgsqlConnection pg, string esquemaPadrao, PostgresException ex)
        {
            Match m = Regex.Match(ex.MessageText ?? string.Empty, "relation \"(?:([^\".]+)\\.)?([^\".]+)\" does not exist");
            if (!m.Success) return false;
            string esquema = m.Groups[1].Success ? m.Groups[1].Value : esquemaPadrao;
            using (var cmd = new NpgsqlCommand("SELECT vfp_criar_tabela(@e, @t)", pg))
            {
                cmd.Parameters.AddWithValue("e", esquema);
                cmd.Parameters.AddWithValue("t", m.Groups[2].Value);
                return cmd.ExecuteScalar() is bool b && b;
            }
        }
    }

    /// <summary>A connection to one Data Source folder (one PostgreSQL schema).</summary>
    public sealed class VfpPgConnection : DbConnection
    {
        private string _stringConexao = string.Empty;
        private string _pasta = string.Empty;
        private string _esquema = VfpSql.Esquema(string.Empty);
        private NpgsqlConnection _pg;

        public VfpPgConnection() { }
        public VfpPgConnection(string stringConexao) { ConnectionString = stringConexao; }

        /// <summary>The OLE DB style connection string; only Data Source is read.</summary>
        public override string ConnectionString
        {
            get => _stringConexao;
            // Keys other than Data Source, such as Provider or Exclusive, are kept in the string
            // but have no effect, so Exclusive=YES does not give the caller sole use of the
            // folder's tables as the Visual FoxPro provider does.
            set
            {
                _stringConexao = value ?? string.Empty;
                _pasta = LerDataSource(_stringConexao);
                _esquema = VfpSql.Esquema(_pasta);
            }
        }

        private static string LerDataSource(string s)
        {
            var b = new DbConnectionStringBuilder();
            try { b.ConnectionString = s; }
            catch (ArgumentException)
            {
                Match m = Regex.Match(s, @"Data\s*Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
                return m.Success ? m.Groups[1].Value.Trim() : string.Empty;
            }
            foreach (string k in new[] { "Data Source", "DataSource" })
                if (b.TryGetValue(k, out object v) && v != null) return v.ToString().Trim();
            return string.Empty;
        }

        /// <summary>The Data Source folder.</summary>
        public string Pasta => _pasta;
        /// <summary>The folder's schema.</summary>
        public string Esquema => _esquema;
        /// <summary>The Npgsql connection underneath (null when never opened).</summary>
        public NpgsqlConnection Pg => _pg;
        internal NpgsqlTransaction TransacaoAtual { get; set; }

        public override string Database => _esquema;
        public override string DataSource => _pasta;
        /// <summary>
        /// ServerVersion gives the PostgreSQL server's version string, not a Visual FoxPro one, and
        /// is empty while the connection is closed.
        /// </summary>
        public override string ServerVersion => _pg != null && _pg.State == ConnectionState.Open ? _pg.ServerVersion : string.Empty;
        public override ConnectionState State => _pg?.State ?? ConnectionState.Closed;
        /// <summary>
        /// The timeout is fixed at 15 and never passed to Npgsql, so a Connect Timeout in the
        /// connection string has no effect here; opening waits as long as the Npgsql server string
        /// allows.
        /// </summary>
        public override int ConnectionTimeout => 15;

        public override void Open()
        {
            if (State == ConnectionState.Open) return;
            if (_pg == null) _pg = new NpgsqlConnection(VfpPgServidor.StringConexao);
            _pg.Open();
            try
            {
                VfpPgServidor.GarantirEsquema(_pg, _esquema, _pasta);
                AplicarSessao();
            }
            catch
            {
                _pg.Close();
                throw;
            }
        }

        // The folder's schema first, then public (functions and operators); dates read and shown
        // month first, as VFP's SET DATE AMERICAN.
        private void AplicarSessao()
        {
            using (var cmd = new NpgsqlCommand("SET search_path TO " + VfpSql.Citar(_esquema) + ", public; SET DateStyle TO 'SQL, MDY'", _pg))
                cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Close drops the remembered transaction without rolling it back here; what happens to the
        /// open PostgreSQL transaction is left to Npgsql's Close.
        /// </summary>
        public override void Close()
        {
            TransacaoAtual = null;
            _pg?.Close();
        }

        /// <summary>Switches to another Data Source folder.</summary>
        public override void ChangeDatabase(string pasta)
        {
            _pasta = pasta ?? string.Empty;
            _esquema = VfpSql.Esquema(_pasta);
            if (State == ConnectionState.Open)
            {
                VfpPgServidor.GarantirEsquema(_pg, _esquema, _pasta, TransacaoAtual);
                AplicarSessao();
            }
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (State != ConnectionState.Open) throw new InvalidOperationException("VfpPg: the connection is not open.");
            var tx = isolationLevel == IsolationLevel.Unspecified ? _pg.BeginTransaction() : _pg.BeginTransaction(isolationLevel);
            TransacaoAtual = tx;
            return new VfpPgTransaction(this, tx);
        }

        protected override DbCommand CreateDbCommand() => new VfpPgCommand { Connection = this };

        protected override DbProviderFactory DbProviderFactory => VfpPgFactory.Instance;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _pg?.Dispose();
                _pg = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A transaction on a <see cref="VfpPgConnection"/>.</summary>
    public sealed class VfpPgTransaction : DbTransaction
    {
        private readonly VfpPgConnection _con;
        internal NpgsqlTransaction Pg { get; }

        internal VfpPgTransaction(VfpPgConnection con, NpgsqlTransaction pg) { _con = con; Pg = pg; }

        protected override DbConnection DbConnection => _con;
        public override IsolationLevel IsolationLevel => Pg.IsolationLevel;

        public override void Commit()
        {
            Pg.Commit();
            if (_con.TransacaoAtual == Pg) _con.TransacaoAtual = null;
        }

        public override void Rollback()
        {
            Pg.Rollback();
            if (_con.TransacaoAtual == Pg) _con.TransacaoAtual = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_con.TransacaoAtual == Pg) _con.TransacaoAtual = null;
                Pg.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A command: its Visual FoxPro SQL is rewritten (VfpSql.Reescrever) and run by Npgsql.</summary>
    public sealed class VfpPgCommand : DbCommand
    {
        private VfpPgConnection _con;
        private readonly VfpPgParameterCollection _parametros = new VfpPgParameterCollection();
        private NpgsqlCommand _atual;

        public VfpPgCommand() { }
        public VfpPgCommand(string sql, VfpPgConnection con = null) { CommandText = sql; _con = con; }

        public override string CommandText { get; set; } = string.Empty;
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;

        protected override DbConnection DbConnection
        {
            get => _con;
            set
            {
                if (value != null && !(value is VfpPgConnection))
                    throw new ArgumentException("VfpPg: the connection must be a VfpPgConnection.");
                _con = (VfpPgConnection)value;
            }
        }

        protected override DbParameterCollection DbParameterCollection => _parametros;
        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>The SQL as last handed to PostgreSQL.</summary>
        public string SqlPostgres { get; private set; }

        public override void Cancel() => _atual?.Cancel();
        /// <summary>
        /// Prepare does nothing here, unlike an ADO.NET provider that prepares the statement on the
        /// server; each run rewrites the SQL and builds a new NpgsqlCommand.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new VfpPgParameter();

        public override int ExecuteNonQuery() => Executar(c => c.ExecuteNonQuery());
        public override object ExecuteScalar() => Executar(c => c.ExecuteScalar());
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Executar(c => c.ExecuteReader(behavior));

        private T Executar<T>(Func<NpgsqlCommand, T> f)
        {
            if (_con == null) throw new InvalidOperationException("VfpPg: the command has no connection.");
            if (_con.State != ConnectionState.Open) throw new InvalidOperationException("VfpPg: the connection is not open.");

            NpgsqlTransaction tx = (DbTransaction as VfpPgTransaction)?.Pg ?? _con.TransacaoAtual;
            VfpSqlReescrito r;
            string texto = CommandText ?? string.Empty;
            if (CommandType == CommandType.Text)
            {
                r = VfpSql.Reescrever(texto, _con.Pasta);
                foreach (var e in r.Esquemas)
                    if (e.Key != _con.Esquema) VfpPgServidor.GarantirEsquema(_con.Pg, e.Key, e.Value, tx);
            }
            else
            {
                r = new VfpSqlReescrito { Sql = texto };
            }
            SqlPostgres = r.Sql;

            // Where the Visual FoxPro provider reports a table that does not exist, this loop may
            // instead create the table from its model and run the statement once more. That
            // happens only on the first try, only outside a transaction, and only when the
            // server's message names the relation, so at most two attempts are made and a second
            // 42P01 error reaches the caller.
            for (int tentativa = 0; ; tentativa++)
            {
                var cmd = new NpgsqlCommand(r.Sql, _con.Pg, tx) { CommandTimeout = CommandTimeout };
                if (CommandType == CommandType.StoredProcedure) cmd.CommandType = CommandType.StoredProcedure;
                CopiarParametros(cmd, r.Posicionais);
                _atual = cmd;
                try
                {
                    T resultado = f(cmd);
                    DevolverSaidas(cmd, r.Posicionais);
                    return resultado;
                }
                catch (PostgresException ex) when (ex.SqlState == "42P01" && tentativa == 0 && tx == null
                                                   && VfpPgServidor.CriarTabelaQueFalta(_con.Pg, _con.Esquema, ex))
                {
                    // The missing table was made from its model; run the statement again.
                }
            }
        }

        private void CopiarParametros(NpgsqlCommand cmd, int posicionais)
        {
            for (int i = 0; i < _parametros.Count; i++)
            {
                var p = (VfpPgParameter)_parametros[i];
                // Parameters are matched by order, not by name: the first Posicionais of them are
                // renamed to the rewritten SQL's positional names, and the rest keep their own
                // ParameterName.
                string nome = i < posicionais ? VfpSql.NomePosicional(i + 1) : p.ParameterName;
                var np = new NpgsqlParameter { ParameterName = nome ?? string.Empty, Value = p.Value ?? DBNull.Value, Direction = p.Direction };
                if (p.TipoDefinido) np.DbType = p.DbType;
                if (p.Size > 0) np.Size = p.Size;
                if (p.Precision > 0) np.Precision = p.Precision;
                if (p.Scale > 0) np.Scale = p.Scale;
                cmd.Parameters.Add(np);
            }
        }

        private void DevolverSaidas(NpgsqlCommand cmd, int posicionais)
        {
            for (int i = 0; i < _parametros.Count && i < cmd.Parameters.Count; i++)
            {
                var p = (VfpPgParameter)_parametros[i];
                // Output values are copied back by position, which works because CopiarParametros
                // added the Npgsql parameters in the same order as this collection.
                if (p.Direction != ParameterDirection.Input) p.Value = cmd.Parameters[i].Value;
            }
        }
    }

    /// <summary>A parameter (by name, or by position for "?").</summary>
    public sealed class VfpPgParameter : DbParameter
    {
        private DbType _tipo = DbType.String;

        public VfpPgParameter() { }
        public VfpPgParameter(string nome, object valor) { ParameterName = nome; Value = valor; }

        internal bool TipoDefinido { get; private set; }

        public override DbType DbType
        {
            get => _tipo;
            set { _tipo = value; TipoDefinido = true; }
        }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; } = true;
        public override string ParameterName { get; set; } = string.Empty;
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = string.Empty;
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override void ResetDbType() { _tipo = DbType.String; TipoDefinido = false; }
    }

    /// <summary>The parameters of a <see cref="VfpPgCommand"/>.</summary>
    public sealed class VfpPgParameterCollection : DbParameterCollection
    {
        private readonly List<VfpPgParameter> _lista = new List<VfpPgParameter>();

        private static VfpPgParameter Converter(object valor)
        {
            if (valor is VfpPgParameter p) return p;
            throw new InvalidCastException("VfpPg: the parameter must be a VfpPgParameter.");
        }

        public override int Count => _lista.Count;
        public override object SyncRoot => ((ICollection)_lista).SyncRoot;
        public override bool IsFixedSize => false;
        public override bool IsReadOnly => false;
        public override bool IsSynchronized => false;

        public override int Add(object value) { _lista.Add(Converter(value)); return _lista.Count - 1; }
        public VfpPgParameter AddWithValue(string nome, object valor) { var p = new VfpPgParameter(nome, valor); _lista.Add(p); return p; }
        public override void AddRange(Array values) { foreach (object o in values) Add(o); }
        public override void Clear() => _lista.Clear();
        public override bool Contains(object value) => value is VfpPgParameter p && _lista.Contains(p);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_lista).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => _lista.GetEnumerator();
        public override int IndexOf(object value) => value is VfpPgParameter p ? _lista.IndexOf(p) : -1;

        public override int IndexOf(string parameterName)
        {
            string n = Nome(parameterName);
            for (int i = 0; i < _lista.Count; i++)
                if (string.Equals(Nome(_lista[i].ParameterName), n, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        private static string Nome(string s) => (s ?? string.Empty).TrimStart('@', ':', '?');

        public override void Insert(int index, object value) => _lista.Insert(index, Converter(value));
        public override void Remove(object value) { if (value is VfpPgParameter p) _lista.Remove(p); }
        public override void RemoveAt(int index) => _lista.RemoveAt(index);
        public override void RemoveAt(string parameterName) { int i = IndexOf(parameterName); if (i >= 0) _lista.RemoveAt(i); }
        protected override DbParameter GetParameter(int index) => _lista[index];

        protected override DbParameter GetParameter(string parameterName)
        {
            int i = IndexOf(parameterName);
            if (i < 0) throw new IndexOutOfRangeException("VfpPg: no parameter " + parameterName);
            return _lista[i];
        }

        protected override void SetParameter(int index, DbParameter value) => _lista[index] = Converter(value);

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            int i = IndexOf(parameterName);
            // Setting a parameter by a name that is not present adds it at the end instead of
            // throwing.
            if (i < 0) _lista.Add(Converter(value)); else _lista[i] = Converter(value);
        }
    }

    /// <summary>The data adapter (Fill of a DataTable or DataSet through <see cref="VfpPgCommand"/>).</summary>
    public sealed class VfpPgDataAdapter : DbDataAdapter
    {
        public VfpPgDataAdapter() { }
        public VfpPgDataAdapter(VfpPgCommand selectCommand) { SelectCommand = selectCommand; }

        public VfpPgDataAdapter(string sql, VfpPgConnection con)
        {
            SelectCommand = new VfpPgCommand(sql, con);
        }
    }
}
