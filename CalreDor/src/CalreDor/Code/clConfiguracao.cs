/*
 * Maps two JSON configuration files under the Configuracoes folder onto typed classes.
 * arqConfig.json holds logins, login permissions and store settings, and arqGruposConfig.json
 * holds groups, group permissions and the same store settings. Each table is an object whose "row"
 * array holds the records. Numeric ids are written as JSON strings, which ParseStringConverter
 * turns into long on reading and back into strings on writing. The static Util class reads and
 * saves both files: reading returns null on any failure, and saving throws a generic exception.
 * Util also validates CNPJ and CPF check digits and holds string extension helpers.
 */
namespace CalreDor.Code
{
    using Newtonsoft.Json;
    using Zenlenex_Framework.Util;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;


    #region Classes JSon

    /// <summary>
    /// Atributos do arquivo de cadastros
    /// </summary>
    public class CadastroConfig
    {
        /// <summary>
        /// Cadastros
        /// </summary>
        [JsonProperty("cadastros")]
        public Cadastros Cadastros { get; set; }
    }

    /// <summary>
    /// Uses the same "cadastros" key as CadastroConfig but maps it to group data, so it belongs
    /// with arqGruposConfig.json.
    /// </summary>
    public class CadastroGrupoConfig
    {
        /// <summary>
        /// Cadastros de Grupos
        /// </summary>
        [JsonProperty("cadastros")]
        public CadastrosGrupos CadastrosGrupos { get; set; }
    }

    /// <summary>
    /// Content of the "cadastros" object in arqConfig.json; each property wraps a "row" list of
    /// records.
    /// </summary>
    public class Cadastros
    {
        /// <summary>
        /// Dados de Login
        /// </summary>
        [JsonProperty("tbCadastroLogins")]
        public TbCadastroLogins TbCadastroLogins { get; set; }

        /// <summary>
        /// Dados de Permissoes dos Logins
        /// </summary>
        [JsonProperty("tbCadastroLoginPermissoes")]
        public TbCadastroLoginPermissoes TbCadastroLoginPermissoes { get; set; }

        /// <summary>
        /// Dados de Configurações do Zenlenex
        /// </summary>
        [JsonProperty("tbLojaConfigs")]
        public TbLojaConfigs TbLojaConfigs { get; set; }
    }

    /// <summary>
    /// Group counterpart of Cadastros; it reuses TbLojaConfigs, so both files carry store settings
    /// of the same shape.
    /// </summary>
    public class CadastrosGrupos
    {
        /// <summary>
        /// Dados de Grupos
        /// </summary>
        [JsonProperty("tbCadastroGrupo")]
        public TbCadastroGrupos TbCadastroGrupo { get; set; }

        /// <summary>
        /// Dados de Permissoes dos Grupos
        /// </summary>
        [JsonProperty("tbCadastroGrupoPermissoes")]
        public TbCadastroGrupoPermissoes TbCadastroGrupoPermissoes { get; set; }

        /// <summary>
        /// Dados de Configurações do Zenlenex
        /// </summary>
        [JsonProperty("tbLojaConfigs")]
        public TbLojaConfigs TbLojaConfigs { get; set; }
    }


    /// <summary>
    /// Matches the JSON shape of a table, an object holding a "row" array; when "row" is absent,
    /// Row stays null rather than an empty list.
    /// </summary>
    public class TbCadastroLoginPermissoes
    {
        [JsonProperty("row")]
        public List<TbCadastroLoginPermissoesRow> Row { get; set; }
    }

    public class TbCadastroGrupoPermissoes
    {
        [JsonProperty("row")]
        public List<TbCadastroGrupoPermissoesRow> Row { get; set; }
    }

    /// <summary>
    /// The ids pass through ParseStringConverter, while CadVPermissao is kept as the raw string.
    /// </summary>
    public class TbCadastroLoginPermissoesRow
    {
        [JsonProperty("_cad_idPermissao")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long CadIdPermissao { get; set; }

        [JsonProperty("_cad_idLogin")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long CadIdLogin { get; set; }

        [JsonProperty("_cad_codOpcao")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long CadCodOpcao { get; set; }

        [JsonProperty("_cad_vPermissao")]
        public string CadVPermissao { get; set; }
    }

    public class TbCadastroGrupos
    {
        [JsonProperty("row")]
        public List<TbCadastroGruposRow> Row { get; set; }
    }

    public class TbCadastroGruposRow
    {
        [JsonProperty("_cad_idGrupo")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long CadIdGrupo { get; set; }

        [JsonProperty("_cad_descGrupo")]
        public string CadDescGrupo { get; set; }
    }

    public class TbCadastroGrupoPermissoesRow
    {
        [JsonProperty("_cad_idPermissao")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long CadIdPermissao { get; set; }

        [JsonProperty("_cad_idGrupo")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long CadIdGrupo { get; set; }

        [JsonProperty("_cad_codOpcao")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long CadCodOpcao { get; set; }

        [JsonProperty("_cad_vPermissao")]
        public string CadVPermissao { get; set; }
    }

    public class TbCadastroLogins
    {
        [JsonProperty("row")]
        public List<TbCadastroLoginsRow> Row { get; set; }
    }

    public class TbCadastroLoginsRow
    {
        [JsonProperty("_cad_idLogin")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long CadIdLogin { get; set; }

        /// <summary>
        /// The only nullable id here, so a JSON null is kept as null; the converter returns null
        /// for a null token.
        /// </summary>
        [JsonProperty("_cad_idGrupoPermissao")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long? CadIdGrupoPermissao { get; set; }

        [JsonProperty("_cad_idCadastro")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long CadIdCadastro { get; set; }

        [JsonProperty("_cad_login")]
        public string CadLogin { get; set; }

        [JsonProperty("_cad_senha")]
        public string CadSenha { get; set; }

        [JsonProperty("_cad_lembrete")]
        public string CadLembrete { get; set; }
    }

    public class TbLojaConfigs
    {
        [JsonProperty("row")]
        public List<TbLojaConfigsRow> Row { get; set; }
    }

    /// <summary>
    /// Property names must match the JSON keys exactly, x005F parts included, or existing files
    /// stop mapping. Of the x005F fields only Width and TpControle are parsed to long; the others
    /// stay strings.
    /// </summary>
    public class TbLojaConfigsRow
    {
        [JsonProperty("_loj_idConfig")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long LojIdConfig { get; set; }

        [JsonProperty("_loj_cod")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long LojCod { get; set; }

        [JsonProperty("_loj_descConfig")]
        public string LojDescConfig { get; set; }

        [JsonProperty("_loj_vConfig")]
        public string LojVConfig { get; set; }

        [JsonProperty("_loj_x005F_xGrupoConfig")]
        public string LojX005FXGrupoConfig { get; set; }

        [JsonProperty("_loj_x005F_xWidth")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long LojX005FXWidth { get; set; }

        [JsonProperty("_loj_x005F_xVmin")]
        public string LojX005FXVmin { get; set; }

        [JsonProperty("_loj_x005F_xVmax")]
        public string LojX005FXVmax { get; set; }

        [JsonProperty("_loj_x005F_xAcresc")]
        public string LojX005FXAcresc { get; set; }

        [JsonProperty("_loj_x005F_xTpControle")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long LojX005FXTpControle { get; set; }

        [JsonProperty("_loj_x005F_xTpTxtZenlenex")]
        public string LojX005FXTpTxtZenlenex { get; set; }

        [JsonProperty("_loj_x005F_xItemDropZenlenex")]
        public string LojX005FXItemDropZenlenex { get; set; }

        [JsonProperty("_loj_x005F_xOrdem")]
        public string LojX005FXOrdem { get; set; }
    }

    internal static class Converter
    {
        /// <summary>
        /// Dates stay raw strings while tokens are read, ISO dates without a zone are taken as UTC,
        /// and keys such as "$id" are treated as plain properties.
        /// </summary>
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
            Converters =
            {
                new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeStyles = DateTimeStyles.AssumeUniversal }
            },
        };
    }

    /// <summary>
    /// Converts long and long? to and from JSON strings, e.g. "_cad_idLogin": "15" reads as 15, and
    /// 15 is written back as "15".
    /// </summary>
    internal class ParseStringConverter : JsonConverter
    {
        public override bool CanConvert(Type t) => t == typeof(long) || t == typeof(long?);

        public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;
            // The token is read as a string before parsing, so values stored as quoted digits are
            // accepted.
            var value = serializer.Deserialize<string>(reader);
            long l;
            if (Int64.TryParse(value, out l))
            {
                return l;
            }
            // Text that is not an integer, e.g. "12a" or "", throws here; the Ler methods below
            // catch this and return null.
            throw new Exception("Cannot unmarshal type long");
        }

        public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
        {
            // Null is written as JSON null, matching what ReadJson accepts.
            if (untypedValue == null)
            {
                serializer.Serialize(writer, null);
                return;
            }
            var value = (long)untypedValue;
            serializer.Serialize(writer, value.ToString());
            return;
        }

        public static readonly ParseStringConverter Singleton = new ParseStringConverter();
    }

    #endregion Classes JSon

    /// <summary>
    /// The class must stay static for the Cytanex methods to work as string extension methods.
    /// </summary>
    public static class Util
    {
        #region Métodos

        /// <summary>
        /// Faz a leitura de configuração
        /// </summary>
        public static bool GetConfig()
        {
            // Returns true unless Registro_VerificaXml leaves RetNumero at 1.
            clDatabase c = new clDatabase();

            //Verifica se existe configuração
            c.Registro_VerificaXml();
            if (c.RetNumero == 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Faz a leitura do JSon de Configuração de Cadastro
        /// </summary>
        public static CadastroConfig LerJsonConfiguracao()
        {
            try
            {
                // The read and save methods build the same path, so a saved file is the one read
                // next.
                string path = Funcoes.CurrentDirectory + "\\Configuracoes\\arqConfig.json";
                string content = File.ReadAllText(path);
                // The [JsonConverter] attributes on the row properties apply here, so string ids
                // become long.
                CadastroConfig obj = JsonConvert.DeserializeObject<CadastroConfig>(content);
                return obj;
            }
            catch
            {
                // Any failure, whether a missing file, malformed JSON or an id that does not
                // parse, ends here, so callers must check for null. A file containing just the
                // literal null also gives null.
                return null;
            }
        }

        /// <summary>
        /// Faz a leitura do JSon de Configuração de Grupos de Cadastros
        /// </summary>
        public static CadastroGrupoConfig LerJsonConfiguracaoGrupo()
        {
            try
            {
                string path = Funcoes.CurrentDirectory + "\\Configuracoes\\arqGruposConfig.json";
                string content = File.ReadAllText(path);
                CadastroGrupoConfig obj = JsonConvert.DeserializeObject<CadastroGrupoConfig>(content);
                return obj;
            }
            catch
            {
                // Same null-on-failure rule as LerJsonConfiguracao, for the groups file.
                return null;
            }
        }

        /// <summary>
        /// Faz a gravação do JSon de Configuração de Cadastro
        /// </summary>
        public static void SalvarJsonConfiguracao(CadastroConfig obj)
        {
            try
            {
                string path = Funcoes.CurrentDirectory + "\\Configuracoes\\arqConfig.json";
                // A null obj serializes to the text null, so the file is still written and later
                // reads back as null.
                var content = JsonConvert.SerializeObject(obj);
                // The whole file is overwritten. Encoding.UTF8 writes a byte order mark, which
                // File.ReadAllText recognises when reading.
                File.WriteAllText(path, content, Encoding.UTF8);
            }
            catch
            {
                // Every failure becomes this same message, and the original exception is not
                // attached.
                throw new Exception("Erro ao gerar o arquivo de configuração");
            }
        }

        /// <summary>
        /// Faz a gravação do JSon de Configuração de Grupos de Cadastros
        /// </summary>
        public static void SalvarJsonConfiguracaoGrupo(CadastroGrupoConfig obj)
        {
            try
            {
                string path = Funcoes.CurrentDirectory + "\\Configuracoes\\arqGruposConfig.json";
                var content = JsonConvert.SerializeObject(obj);
                File.WriteAllText(path, content, Encoding.UTF8);
            }
            catch
            {
                // Same rule as SalvarJsonConfiguracao, for the groups file.
                throw new Exception("Erro ao gerar o arquivo de configuração");
            }
        }

        /// <summary>
        /// Valida o CNPJ
        /// </summary>
        public static bool Registro_ValidaCnpj(string cnpj)
        {
            // Weights for the first and second check digits; the second list is the first with 6
            // added in front.
            int[] multiplicador1 = { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multiplicador2 = { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

            // A null cnpj throws here. Dots, hyphens and the slash are removed, so
            // "11.222.333/0001-81" and "11222333000181" are checked the same way.
            cnpj = cnpj.Trim();
            cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "");
            // After removal the length must be exactly 14; a non-digit left in the first 13 places
            // makes int.Parse throw to the caller.
            if (cnpj.Length != 14)
            {
                return false;
            }

            string tempCnpj = cnpj.Substring(0, 12);
            int soma = 0;

            for (int i = 0; i < 12; i++)
            {
                soma += int.Parse(tempCnpj[i].ToString()) * multiplicador1[i];
            }

            // Remainder 0 or 1 gives digit 0, otherwise 11 minus the remainder, so the digit is
            // always 0 to 9. For 112223330001 the sum is 102, 102 % 11 = 3, and the digit is 8.
            int resto = soma % 11;
            if (resto < 2)
            {
                resto = 0;
            }
            else
            {
                resto = 11 - resto;
            }

            string digito = resto.ToString();
            // The second digit is weighted over the twelve digits plus the first computed digit:
            // 1122233300018 gives 120, 120 % 11 = 10, and the digit is 1.
            tempCnpj += digito;
            soma = 0;
            for (int i = 0; i < 13; i++)
            {
                soma += int.Parse(tempCnpj[i].ToString()) * multiplicador2[i];
            }

            resto = soma % 11;
            if (resto < 2)
            {
                resto = 0;
            }
            else
            {
                resto = 11 - resto;
            }

            digito = digito + resto;

            // The two computed digits, "81" in the example, are compared with the last two
            // characters.
            return cnpj.EndsWith(digito);
        }

        /// <summary>
        /// Valida o CPF por método
        /// </summary>
        /// <param name="cpf">O CPF a ser validado.</param>
        /// <returns>Verdadeiro caso válido. Falso caso Inválido.</returns>
        public static bool Registro_ValidaCpf(string cpf)
        {
            int[] multiplicador1 = { 10, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multiplicador2 = { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };

            // Only dots and hyphens are removed here, not slashes, and a null cpf throws.
            cpf = cpf.Trim();
            cpf = cpf.Replace(".", "").Replace("-", "");
            if (cpf.Length != 11)
            {
                return false;
            }

            string tempCpf = cpf.Substring(0, 9);
            int soma = 0;

            for (int i = 0; i < 9; i++)
            {
                soma += int.Parse(tempCpf[i].ToString()) * multiplicador1[i];
            }

            // Worked case 111.444.777-35: the first sum is 162, 162 % 11 = 8, and 11 - 8 gives 3.
            // The second sum over 1114447773 is 204, 204 % 11 = 6, giving 5, so "35" matches.
            int resto = soma % 11;
            if (resto < 2)
            {
                resto = 0;
            }
            else
            {
                resto = 11 - resto;
            }

            string digito = resto.ToString();
            tempCpf = tempCpf + digito;
            soma = 0;
            for (int i = 0; i < 10; i++)
            {
                soma += int.Parse(tempCpf[i].ToString()) * multiplicador2[i];
            }

            resto = soma % 11;
            if (resto < 2)
            {
                resto = 0;
            }
            else
            {
                resto = 11 - resto;
            }

            digito = digito + resto;

            return cpf.EndsWith(digito);
        }

        /// <summary>
        /// Maps single letters G to W, in either case, to "101" through "120", in the order G to V
        /// and then X, Z, Y, W; e.g. "x" gives "117". Any other input, such as "A" or longer text,
        /// comes back unchanged in its own case; null throws.
        /// </summary>
        public static string CytanexCaracterParaNumerico(this string s)
        {
            switch (s.ToUpper())
            {
                case "G":
                    return "101";

                case "H":
                    return "102";

                case "I":
                    return "103";

                case "J":
                    return "104";

                case "K":
                    return "105";

                case "L":
                    return "106";

                case "M":
                    return "107";

                case "N":
                    return "108";

                case "O":
                    return "109";

                case "P":
                    return "110";

                case "Q":
                    return "111";

                case "R":
                    return "112";

                case "S":
                    return "113";

                case "T":
                    return "114";

                case "U":
                    return "115";

                case "V":
                    return "116";

                case "X":
                    return "117";

                case "Z":
                    return "118";

                case "Y":
                    return "119";

                case "W":
                    return "120";

                default:
                    return s;
            }
        }

        /// <summary>
        /// Inverse of CytanexCaracterParaNumerico, e.g. "117" gives "X". Unmatched input is
        /// returned as given, not upper-cased.
        /// </summary>
        public static string CytanexNumericoParaCaracter(this string s)
        {
            // Digit strings are unchanged by ToUpper. The cases mirror the forward map, so "g"
            // becomes "101" and comes back as "G".
            switch (s.ToUpper())
            {
                case "101":
                    return "G";

                case "102":
                    return "H";

                case "103":
                    return "I";

                case "104":
                    return "J";

                case "105":
                    return "K";

                case "106":
                    return "L";

                case "107":
                    return "M";

                case "108":
                    return "N";

                case "109":
                    return "O";

                case "110":
                    return "P";

                case "111":
                    return "Q";

                case "112":
                    return "R";

                case "113":
                    return "S";

                case "114":
                    return "T";

                case "115":
                    return "U";

                case "116":
                    return "V";

                case "117":
                    return "X";

                case "118":
                    return "Z";

                case "119":
                    return "Y";

                case "120":
                    return "W";

                default:
                    return s;
            }
        }

        /// <summary>
        /// Função para tratar o domínio caso venha da rede ou utilize o padrão SIS01
        /// </summary>
        public static string CytanexRetornarDominio(this string str)
        {
            try
            {
                // The text after the first hyphen is kept, e.g. "SIS01-123" gives "123". Without a
                // hyphen IndexOf is -1, so the whole string is kept, e.g. "SIS01" stays "SIS01".
                if (str.Contains("SIS"))
                {
                    int i = str.IndexOf("-");
                    str = str.Substring(i + 1, (str.Length - i) - 1);
                }

                return Converte.CStringNumeros(str);
            }
            catch
            {
                // A null str throws at Contains and is returned as null. A later failure returns
                // str as it stood, already cut if the substring step ran.
                return str;
            }
        }
        #endregion Métodos
    }
}
