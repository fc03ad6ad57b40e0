// STAND-IN for the Visual FoxPro OLE DB provider (VFPOLEDB.1): turns the program's Visual FoxPro
// SQL into SQL that PostgreSQL takes, rewriting only what PostgreSQL cannot read itself (the VFP
// functions the SQL calls live in schema.sql as PostgreSQL functions and operators), and maps each
// Data Source folder to a PostgreSQL schema. The rules are listed in README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace VfpPg
{
    /// <summary>The result of <see cref="VfpSql.Reescrever"/>.</summary>
    public sealed class VfpSqlReescrito
    {
        /// <summary>The SQL handed to PostgreSQL.</summary>
        public string Sql { get; internal set; }
        /// <summary>Schemas named through folder-qualified tables (schema → folder), besides the
        /// connection's own.</summary>
        public Dictionary<string, string> Esquemas { get; } = new Dictionary<string, string>(StringComparer.Ordinal);
        /// <summary>Number of positional parameters (<c>?</c>), renamed <c>@vfp_p1</c>, <c>@vfp_p2</c>, ...</summary>
        public int Posicionais { get; internal set; }
    }

    /// <summary>
    /// Visual FoxPro SQL → PostgreSQL SQL, and Data Source folder → schema name.
    /// </summary>
    public static class VfpSql
    {
        /// <summary>Name of the n-th positional parameter (1-based) after rewriting.</summary>
        public static string NomePosicional(int n) => "@vfp_p" + n.ToString(CultureInfo.InvariantCulture);

        #region Folder → schema

        /// <summary>
        /// The schema that holds the tables of a Data Source folder. The rule (the same as
        /// vfp_esquema in schema.sql): drop a drive prefix ("X:", or any one character and a colon,
        /// as in "/:\Zenlenex" when the drive letter was taken from a Unix path); split on \ and /;
        /// drop empty parts and ".", let ".." remove the part before it; lower-case A-Z; every
        /// character other than a-z and 0-9 becomes "_"; join the parts with "_". So
        /// X:\Zenlenex\Databases → zenlenex_databases, X:\Zenlenex\Lojas\07\caixa005 →
        /// zenlenex_lojas_07_caixa005, C:\Prosuper\ → prosuper, /srv/erp → srv_erp. An empty result is
        /// vfp_raiz; "public", "information_schema" and names starting "pg_" get the prefix "vfp_";
        /// a name longer than 63 characters is cut to 54 and given "_" and the first 8 hex digits of
        /// the MD5 of the whole name.
        /// </summary>
        public static string Esquema(string pasta)
        {
            string s = (pasta ?? string.Empty).Trim();
            if (s.Length >= 2 && s[1] == ':') s = s.Substring(2);
            else if (s.Length >= 1 && s[0] == ':') s = s.Substring(1);

            var partes = new List<string>();
            foreach (string bruta in s.Split('\\', '/'))
            {
                string p = bruta.Trim();
                if (p.Length == 0 || p == ".") continue;
                if (p == "..")
                {
                    if (partes.Count > 0) partes.RemoveAt(partes.Count - 1);
                    continue;
                }
                var sb = new StringBuilder(p.Length);
                foreach (char c in p)
                {
                    if (c >= 'A' && c <= 'Z') sb.Append((char)(c + 32));
                    else if ((c >= 'a' && c <= 'z') || (c >= '0' && c <= '9')) sb.Append(c);
                    else sb.Append('_');
                }
                partes.Add(sb.ToString());
            }

            string nome = string.Join("_", partes);
            if (nome.Length == 0) nome = "vfp_raiz";
            if (nome == "public" || nome == "information_schema" || nome.StartsWith("pg_", StringComparison.Ordinal))
                nome = "vfp_" + nome;
            if (nome.Length > 63)
            {
                using (var md5 = MD5.Create())
                {
                    byte[] h = md5.ComputeHash(Encoding.UTF8.GetBytes(nome));
                    var hex = new StringBuilder();
                    for (int i = 0; i < 4; i++) hex.Append(h[i].ToString("x2", CultureInfo.InvariantCulture));
                    nome = nome.Substring(0, 54) + "_" + hex;
                }
            }
            return nome;
        }

        /// <summary>
        /// The folder of a folder-qualified table, seen from the connection's Data Source folder:
        /// a path with a drive letter ("X:\...") or a UNC path ("\\server\...") stands on its own;
        /// any other path ("\LOJA0001\PROD001", "LOJA0001\PROD001") is taken below the Data Source
        /// folder, which is how the program's SQL uses them (\LOJAS\07\caixa005\CXFECVEN on the
        /// X:\Zenlenex\ connection is X:\Zenlenex\LOJAS\07\caixa005\CXFECVEN).
        /// </summary>
        public static string PastaDaTabela(string pastaConexao, string caminhoSemTabela)
        {
            string c = caminhoSemTabela ?? string.Empty;
            bool absoluto = (c.Length >= 2 && c[1] == ':') || c.StartsWith("\\\\", StringComparison.Ordinal) || c.StartsWith("//", StringComparison.Ordinal);
            if (absoluto) return c;
            return (pastaConexao ?? string.Empty).TrimEnd('\\', '/') + "\\" + c.TrimStart('\\', '/');
        }

        /// <summary>An identifier between double quotes, for PostgreSQL.</summary>
        public static string Citar(string nome) => "\"" + (nome ?? string.Empty).Replace("\"", "\"\"") + "\"";

        #endregion

        #region Tokens

        private enum Tipo { Espaco, Texto, Palavra, Numero, Caminho, Simbolo, Constante }

        private sealed class Token
        {
            public Tipo Tipo;
            public string Texto;      // text as it goes to PostgreSQL
            public string Original;   // text as written
            public Token(Tipo t, string texto, string original = null) { Tipo = t; Texto = texto; Original = original ?? texto; }
            public bool Eh(string palavra) => Tipo == Tipo.Palavra && string.Equals(Texto, palavra, StringComparison.OrdinalIgnoreCase);
            public override string ToString() => Texto;
        }

        private static bool InicioPalavra(char c) => char.IsLetter(c) || c == '_';
        private static bool ParteDaPalavra(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '$';
        private static bool ParteDoCaminho(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '\\' || c == '.' || c == '-' || c == '~';

        private static List<Token> Tokens(string sql)
        {
            var r = new List<Token>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c))
                {
                    int j = i;
                    while (j < n && char.IsWhiteSpace(sql[j])) j++;
                    r.Add(new Token(Tipo.Espaco, sql.Substring(i, j - i)));
                    i = j;
                }
                else if (c == '\'')
                {
                    // VFP strings cannot hold their own delimiter; a doubled quote is read by
                    // PostgreSQL as one quote, which is the same text either way.
                    int j = sql.IndexOf('\'', i + 1);
                    if (j < 0) j = n - 1;
                    r.Add(new Token(Tipo.Texto, sql.Substring(i, j - i + 1)));
                    i = j + 1;
                }
                else if (c == '"')
                {
                    // Rule: "text" → 'text' (VFP has no double-quoted identifiers).
                    int j = sql.IndexOf('"', i + 1);
                    if (j < 0) j = n;
                    string conteudo = sql.Substring(i + 1, Math.Max(0, j - i - 1));
                    r.Add(new Token(Tipo.Texto, "'" + conteudo.Replace("'", "''") + "'", sql.Substring(i, Math.Min(n, j + 1) - i)));
                    i = Math.Min(n, j + 1);
                }
                else if (c == '.' && i + 2 < n && sql[i + 2] == '.' && "TtFfYyNn".IndexOf(sql[i + 1]) >= 0 && (i == 0 || !ParteDaPalavra(sql[i - 1])))
                {
                    // Rule: .T. / .Y. → TRUE, .F. / .N. → FALSE.
                    bool v = "TtYy".IndexOf(sql[i + 1]) >= 0;
                    r.Add(new Token(Tipo.Constante, v ? "TRUE" : "FALSE", sql.Substring(i, 3)));
                    i += 3;
                }
                else if (c == '.' && i + 5 < n && string.Compare(sql, i, ".NULL.", 0, 6, StringComparison.OrdinalIgnoreCase) == 0 && (i == 0 || !ParteDaPalavra(sql[i - 1])))
                {
                    r.Add(new Token(Tipo.Constante, "NULL", sql.Substring(i, 6)));
                    i += 6;
                }
                else if (c == '\\' || (InicioPalavra(c) && ComecaCaminho(sql, i))
                         || (c == '.' && i + 2 < n && sql[i + 1] == '.' && sql[i + 2] == '\\' && (i == 0 || !ParteDaPalavra(sql[i - 1]))))
                {
                    // Rule: folder-qualified table (\LOJA0001\PROD001, X:\Dados\ESTOQUE, LOJAS\01\X).
                    int j = i;
                    if (j + 1 < n && sql[j + 1] == ':') j += 2;
                    while (j < n && ParteDoCaminho(sql[j])) j++;
                    while (j > i && sql[j - 1] == '.') j--;
                    r.Add(new Token(Tipo.Caminho, sql.Substring(i, j - i)));
                    i = j;
                }
                else if (InicioPalavra(c))
                {
                    int j = i;
                    while (j < n && ParteDaPalavra(sql[j])) j++;
                    r.Add(new Token(Tipo.Palavra, sql.Substring(i, j - i)));
                    i = j;
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int j = i;
                    while (j < n && (char.IsDigit(sql[j]) || sql[j] == '.')) j++;
                    if (j < n && (sql[j] == 'e' || sql[j] == 'E') && j + 1 < n && (char.IsDigit(sql[j + 1]) || ((sql[j + 1] == '+' || sql[j + 1] == '-') && j + 2 < n && char.IsDigit(sql[j + 2]))))
                    {
                        j += 2;
                        while (j < n && char.IsDigit(sql[j])) j++;
                    }
                    r.Add(new Token(Tipo.Numero, sql.Substring(i, j - i)));
                    i = j;
                }
                else if (c == '-' && i + 1 < n && sql[i + 1] == '-')
                {
                    int j = sql.IndexOf('\n', i);
                    if (j < 0) j = n;
                    r.Add(new Token(Tipo.Espaco, sql.Substring(i, j - i)));
                    i = j;
                }
                else
                {
                    string dois = i + 1 < n ? sql.Substring(i, 2) : null;
                    if (dois == "==")
                    {
                        // Rule: == (exact comparison) → =.
                        r.Add(new Token(Tipo.Simbolo, "=", "=="));
                        i += 2;
                    }
                    else if (dois == "!=" || dois == "<>" || dois == "<=" || dois == ">=" || dois == "::" || dois == "||")
                    {
                        r.Add(new Token(Tipo.Simbolo, dois));
                        i += 2;
                    }
                    else
                    {
                        r.Add(new Token(Tipo.Simbolo, c.ToString()));
                        i++;
                    }
                }
            }
            return r;
        }

        // A word starts a path when a backslash follows it (LOJA0001\PROD001) or when it is a drive
        // letter followed by ":\" (X:\Dados\ESTOQUE).
        private static bool ComecaCaminho(string sql, int i)
        {
            int n = sql.Length;
            if (i + 2 < n && sql[i + 1] == ':' && (sql[i + 2] == '\\' || sql[i + 2] == '/') && (i == 0 || !ParteDaPalavra(sql[i - 1])))
                return true;
            int j = i;
            while (j < n && ParteDaPalavra(sql[j])) j++;
            return j < n && sql[j] == '\\';
        }

        #endregion

        /// <summary>
        /// Rewrites one statement of Visual FoxPro SQL for PostgreSQL. <paramref name="pastaConexao"/>
        /// is the connection's Data Source folder, against which folder-qualified tables are read.
        /// </summary>
        public static VfpSqlReescrito Reescrever(string sql, string pastaConexao)
        {
            var res = new VfpSqlReescrito();
            if (string.IsNullOrEmpty(sql))
            {
                res.Sql = sql ?? string.Empty;
                return res;
            }

            List<Token> t = Tokens(sql);

            // Folder-qualified tables → "schema"."table".
            foreach (Token k in t)
            {
                if (k.Tipo != Tipo.Caminho) continue;
                string caminho = k.Texto.Replace('/', '\\');
                int barra = caminho.LastIndexOf('\\');
                string tabela = caminho.Substring(barra + 1);
                if (tabela.EndsWith(".dbf", StringComparison.OrdinalIgnoreCase)) tabela = tabela.Substring(0, tabela.Length - 4);
                string pasta = PastaDaTabela(pastaConexao, caminho.Substring(0, Math.Max(0, barra)));
                string esquema = Esquema(pasta);
                res.Esquemas[esquema] = pasta;
                k.Texto = Citar(esquema) + "." + Citar(tabela.ToLowerInvariant());
            }

            // Positional parameters: ? → @vfp_p1, @vfp_p2, ...
            int posicional = 0;
            foreach (Token k in t)
            {
                if (k.Tipo == Tipo.Simbolo && k.Texto == "?")
                    k.Texto = NomePosicional(++posicional);
            }
            res.Posicionais = posicional;

            // Rule: TRIM( → RTRIM( (VFP TRIM removes trailing blanks only; PostgreSQL's TRIM is
            // syntax for both sides).
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Eh("TRIM") && ProximoSignificativo(t, i) is int p && t[p].Texto == "(")
                    t[i].Texto = "RTRIM";
            }

            // Rules: SELECT DISTINC (VFP takes keywords cut to 4 letters or more) → DISTINCT, and
            // SELECT [DISTINCT] TOP n → SELECT [DISTINCT] ... LIMIT n at the end of that SELECT.
            var limites = new List<KeyValuePair<int, string>>(); // insert position → LIMIT text
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Eh("SELECT")) continue;
                int? p = ProximoSignificativo(t, i);
                if (p is int pd && t[pd].Tipo == Tipo.Palavra && t[pd].Texto.Length >= 4 && t[pd].Texto.Length < 8
                    && "DISTINCT".StartsWith(t[pd].Texto, StringComparison.OrdinalIgnoreCase))
                {
                    t[pd].Texto = "DISTINCT";
                }
                if (p is int pa && (t[pa].Eh("DISTINCT") || t[pa].Eh("ALL"))) p = ProximoSignificativo(t, pa);
                if (!(p is int pt) || !t[pt].Eh("TOP")) continue;
                int? pn = ProximoSignificativo(t, pt);
                if (!(pn is int pnum) || t[pnum].Tipo != Tipo.Numero) continue;
                string limite = t[pnum].Texto;
                int? pp = ProximoSignificativo(t, pnum);
                if (pp is int pperc && t[pperc].Eh("PERCENT")) continue; // TOP n PERCENT: not used by the program
                t[pt].Texto = " ";
                t[pnum].Texto = string.Empty;
                limites.Add(new KeyValuePair<int, string>(FimDoSelect(t, i), " LIMIT " + limite));
            }
            limites.Sort((a, b) => b.Key.CompareTo(a.Key));
            foreach (var l in limites) t.Insert(l.Key, new Token(Tipo.Espaco, l.Value));

            var sb = new StringBuilder(sql.Length + 16);
            foreach (Token k in t) sb.Append(k.Texto);
            res.Sql = sb.ToString();
            return res;
        }

        private static int? ProximoSignificativo(List<Token> t, int i)
        {
            for (int j = i + 1; j < t.Count; j++)
                if (t[j].Tipo != Tipo.Espaco) return j;
            return null;
        }

        // Index where the SELECT at index i ends: before the ")" that closes its parenthesis, before
        // a ";" at its level, or at the end; trailing blanks stay after it.
        private static int FimDoSelect(List<Token> t, int i)
        {
            int nivel = 0;
            int j = i + 1;
            for (; j < t.Count; j++)
            {
                if (t[j].Tipo != Tipo.Simbolo) continue;
                if (t[j].Texto == "(") nivel++;
                else if (t[j].Texto == ")")
                {
                    if (nivel == 0) break;
                    nivel--;
                }
                else if (t[j].Texto == ";" && nivel == 0) break;
            }
            while (j > i + 1 && t[j - 1].Tipo == Tipo.Espaco && t[j - 1].Texto.Trim().Length == 0) j--;
            return j;
        }
    }
}
