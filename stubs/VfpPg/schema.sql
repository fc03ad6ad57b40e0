-- STAND-IN for the Visual FoxPro tables (DBF files) and the Visual FoxPro engine behind the VFPOLEDB
-- provider that part 001 uses: the tables and columns 001's SQL reads and writes, created in one
-- PostgreSQL schema per Data Source folder, and the VFP functions and operators that SQL calls,
-- written as PostgreSQL functions, operators and casts. Loaded into database "vfp" by pg.sh start;
-- loading it again is harmless (it also adds new tables and columns to the schemas already made).
--
-- Column types: VFP character fields → bpchar (blank-padded character with no length: any length
-- fits, and trailing blanks do not count when comparing, as in VFP), default ''; numeric fields →
-- numeric, default 0; date fields → date; datetime → timestamp; logical → boolean, default false;
-- memo → text. VFP fills the fields an INSERT leaves out with blanks and zeros, hence the defaults.
-- An empty VFP date is NULL here (CTOD('') gives NULL); CTOT('') gives -infinity, so that a
-- comparison with an empty datetime behaves as in VFP (every datetime is later than it).

SET client_min_messages = warning;

-- ---------------------------------------------------------------------------------------------
-- Table models: one row per table, columns as "name type" separated by commas, with the type
-- letters c (character), n (numeric), d (date), t (datetime), l (logical), m (memo), i (integer).
-- A model with a pattern (padrao) is used, on demand, for every table whose name matches it
-- (ESTOQ007 is made from the ESTOQUE model the first time a statement names it).
-- ---------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS public.vfp_modelo (
    tabela  text PRIMARY KEY,
    padrao  text,
    colunas text NOT NULL
);
TRUNCATE public.vfp_modelo;

INSERT INTO public.vfp_modelo (tabela, padrao, colunas) VALUES
-- Main ERP folder (config.xml xProsuper = clDatabase.CaminhoServidor)
('empresa', NULL, 'emcodigo c, emcgc c, eminsest c, emnome c, emfantasia c, emcep c, emendereco c, emnumero c,
  embairro c, emcidade c, emestado c, emtelefone c, ememail c, emcrt c, emindisn n, emcertif c, ematendi c,
  emmulta n, emindice n'),
('dtb_2008', NULL, 'uf c, municipio c, nome_mun c, sigla_uf c'),
('represen', NULL, 'recodigo c, renome c'),
-- ESTOQUE: the Prosuper columns (TQ*) and the Reciclo columns (ES_*) the conversions read.
('estoque', NULL, 'tqid n, tqidtb n, tqcodigo c, tqdescri c, tqgrade c, tqgrupo c, tqsgrupo c, tqmarca c, tqlocal c,
  tqembsai c, tqncm c, tqcest c, tqcfop c, tqtribut c, tqcsosn c, tqaliicm n, tqalipdv n, tqiva n, tqpis n,
  tqcofins n, tqcstpis c, tqcstcof c, tqipi c, tqaliipi n, tqprecus n, tqpreven n, tqpreofe n, tqsaldo n, tqipv c,
  tqstatus c, tqativo c, tqcarga c, tqcombo c, tqcompdv c, tqidprom n, tqqtdpro n, tqvalpro n, tqdatalt d,
  tqhoralt c, tqcodanp c, tqdesanp c, tqcodant c, tqcodif c, tqaliadr n, tqgasnac n, tqglpder n, tqmisbio n,
  tqindimp c, tqperori n, tquforig c,
  es_id n, es_grupo c, es_codigo c, es_descri c, es_referen c, es_preucom n, es_preuven n, es_univen c'),
('estoq###', '^estoq[0-9]+$', '=estoque'),
('grupos', NULL, 'gr_grupo c, gr_descri c'),
('escodbar', NULL, 'cbid n, cbcodbar c, cbcodigo c, cbdescri c, cbgrade c, cbclassi c'),
('tabelti', NULL, 'lti_ncm c, lti_descri c, lti_aln n, lti_ali n'),
('ncm2018', NULL, 'ncm c'),
('tabpreco', NULL, 'pcid n, pcclient c, pccodigo c, pcgrade c, pcvalor n'),
('estcombo', NULL, 'mbid n, mbidest n, mbcodigo c, mbqtd n, mbstatus c, mbdata d, mbhora c'),
('pspromoc', NULL, 'psid n, psnome c, psdatini d, psdatfim d, pshorini c, pshorfim c, psquanti n, psstatus c'),
('tbmarca', NULL, 'macodigo c, madescri c'),
('ccclient', NULL, 'clid n, clcodigo c, clnome c, clrazao c, clcpf c, clcgc c, clrg c, clinsest c, cliedest c,
  clendereco c, clnumero c, clbairro c, clcidade c, clestado c, clcep c, cltel1 c, clobs3 c, clativo c,
  cldathor c, cldatup d, clsaldo n, clcredito n'),
('caminhao', NULL, 'cmid n, cmcodigo c, cmcgc c, cmlibera c'),
('cocadrec', NULL, 'conumdoc c, coclient c, coempres c, codtdcto d, codtvcto d, covalor n, cocomple c, costatus c,
  covalpag n, codtpgto d, coempbai c, codatbai d, cohorbai c, coopebai c, cofppago c'),
('condvend', NULL, 'cvcodigo c, cvdescri c, cvprazo c'),
('prazos', NULL, 'pzcodigo c'),
-- Orders: FAPEDIDO/FAITEPED (Prosuper), DADOSVEN/ITENSVEN (other ERP version), FAPEDAPP/FAITEAPP
-- (orders from the app); the same columns in each pair.
('fapedido', NULL, 'penumero c, peclient c, pecodrep c, pedatped d, pedtentd d, pedtenta d, pedate c, valortotal n,
  pestatus n, pecondven c, pedatfat d, petranspo c, penfpdv c, peenvdep c, peempresa c, peforpag c, peobs1 c,
  peobs2 c, peobs3 c, pestaent n, pestaose c, peempres c, peordser c, pevalorac n, peobs4 c, peobs5 c, peobs6 c,
  pecomand n, penumcom c, peapp n, pevalent n, peforent c, pevaldes n, pefrete n, pepvfret c, peperdes c, peid c,
  peusuar c, petroco n, peidapp c, peindpdv n'),
('dadosven', NULL, '=fapedido'),
('fapedapp', NULL, '=fapedido'),
('faiteped', NULL, 'itpedido c, itclassi c, itcodigo c, itgrade c, itunidad c, itdescri c, itqtdped n, itvaluni n,
  itstatus n, itqtdfat n, itdatalt d, itcondic c, itbasali n, itqtdent n, itqtdpen n, itstaent n, itcodbar c,
  itrepres c, ittotal n'),
('itensven', NULL, '=faiteped'),
('faiteapp', NULL, '=faiteped'),
('faordite', NULL, 'oipedido c, oinumero c, oinumcai c, oinumcup c'),
('faordped', NULL, 'ornumero c, ornumcai c, ornumcup c'),
('bordapp', NULL, 'bonumero n'),
-- Invoices (FANOTFIS/FAITENOT and their T* copies) and suppliers.
('fanotfis', NULL, 'nfordem n, nfrecnfe c, nfnumero n, nfserie c, nfchave c, nfoutras n, nfdescon n, nftotnf n,
  nftotal n, nftoticm n, nftotipi n, nffrete n, nfseguro n, nfclien c, nfdhupd c, nfcondic c, nfrecibo c'),
('tfanotfi', NULL, '=fanotfis'),
('faitenot', NULL, 'innumero n, incodigo c, incodbar c, incodncm c, indescri c, inquanti n, inpreco n, indescon n,
  inoutras n, intotal n, inunidad c, invalicm n, inicmsst n, invalipi n, invalpis n, invalcof n, infrete n,
  incfop c'),
('tfaiteno', NULL, '=faitenot'),
('focadfor', NULL, 'focodigo c, focgc c'),
('tfocadfo', NULL, '=focadfor'),
('coteftran', NULL, 'idtef c, idpag c, empresa c, documento c, numcaixa n, id n, nrnsu c, header c, nmadmin c,
  valtot n, docfisc c, moeda c, tppessoa c, docpessoa c, statrans c, descsta c, nmrede c, tptrans c, desctrans c,
  codaut n, tpparce c, descparce c, qntparce n, dttrans d, hrtrans c, nrnsucan c, rettxt m'),
('cofideli', NULL, 'id c, idvenda c, loja n, caixa n, cupom n, cartao c, valor n, usuario n, data d, hora c'),
('postocxf', NULL, 'idloja n, idvenda c, codcli c, numcup n, motorista c, odometro c, placa c, obs c, valtot n,
  datven d, cancel n'),
('postocxv', NULL, 'idvenda c, numcup n, idprod c, codpro c, valuni n, qtd n, valtot n, datven d, cancel n'),
('pdvsessao', NULL, 'idsessao c, empcod n, empdoc c, nrocaixa n, keycaixa c, pdvaber c, idopera n, tplanc n,
  dtinsert c, enviado c'),
('pdvalores', NULL, 'idvalor c, idsessao c, idpag n, idopera n, tplanc n, vlanc n, idresp n, dtinsert c, enviado c'),
('valetroca', NULL, 'id c, idcaixa n, idsessao c, idloja n, idopera n, demi d, hemi c, doc c, nome c, vtroca n'),
('valeprods', NULL, 'id c, idmov c, nitem n, nrocup n, idprod n, codpro c, descr c, ucom c, qcom n, vuncom n, vprod n'),
-- LOJA0nnn folders below the ERP folder
('forpag', NULL, 'codigo c, descricao c, csat c, pedcli c, tef c, da c, davalor n, valmin n, parmax n, docadm c,
  cnpjpag c, ufpag c'),
('prod###', '^prod[0-9]+$', 'codigo c, descr c, grupo c, secao c, un c, pesado n, prcompra n, preco n, preco2 n,
  ncm c, cest c, cfop c, tribut n, cst c, csosn c, cstpis c, cstcofins c, alqpis n, alqcof n, codanp c'),
('prosauru', NULL, 'srid n, srcodbar c, srdata d, srhora c, srstatus n'),
-- Other ERPs read by the conversions: Electra (PRODUTO, CLIENTES) and Reciclo (ESTOQUE ES_*,
-- GRUPOS, CLIENTES CL_*, FORNECED).
('produto', NULL, 'id n, codigo c, descr c, cfop c, ncm c, prcompra n, preco n, un c, pesado n'),
('clientes', NULL, 'codigo c, cpf c, nome c, cep c, tel c, endereco c, numero c, bairro c, uf c, cidade c,
  cl_codcli c, cl_cgc_cpf c, cl_ins_rg c, cl_rasocli c, cl_cepcli c, cl_endecli c, cl_baircli c, cl_municli c,
  cl_fone c, cl_fone2 c, cl_estacli c'),
('forneced', NULL, 'fo_codfor c, fo_cgcfor c, fo_inscfor c, fo_rasofor c, fo_cepfor c, fo_endefor c, fo_baifor c,
  fo_munifor c, fo_fonefor c, fo_faxfor c, fo_estafor c'),
-- X:\Zenlenex\Databases
('movrecep', NULL, 'idrecep c, movcha c, tplanc n, tparqxml n, arqxml m, indstatus n, motrevis c, data c'),
('cxabefec', NULL, 'guid c, codope c, numcai n, valabe n, databe d, horabe c, datfec d, horfec c, difcai n, totfat n,
  codcon n, aberto c, sang n, sup n, totdin n, totche n, totout n, totcan n, totcup n, nome c, enviado c'),
('cxsansup', NULL, 'codope c, numcai n, codabe n, valor n, tipo c, data d, hora c, descricao c, coforpag c, obs c,
  enviado c'),
-- X:\Zenlenex\Lojas\nn and X:\Zenlenex\Lojas\nn\caixaNNN
('cxfecven', NULL, 'numcai n, valtot n, tippag c, repre c, forpag c, numcup n, codope c, datven d, horven c, codcli c,
  numdias c, numban c, numage c, numcta c, numche c, percent n, da c, cpf c, valuni n, codcon n, c c, cancel n,
  valche n, idvenda c, idpag c, idsat c, enviado c'),
('cxvenda', NULL, 'datven d, horven c, codpro c, qtd n, oper c, valuni n, valpra n, numcai n, numcup n, desval n,
  despor n, acrval n, acrpor n, codcon n, prvenda n, idprod c, valtot n, pednum c, enviado c'),
('etcoleta', NULL, 'id c, numcol n, valtot n, tipcol c, codope c, datcol d, horcol c, codcli c, cnpjcli c, valuni n,
  cancel l, datenv d, horenv c, idenvio c, idequip c, enviado c'),
('etitecol', NULL, 'id c, idcoleta c, numcol n, datcol d, horcol c, codpro c, qtd n, oper c, valuni n, valpra n,
  idprod c, valtot n, enviado c');

-- ---------------------------------------------------------------------------------------------
-- Folder → schema (the same rule as VfpSql.Esquema in the provider; see README.md).
-- ---------------------------------------------------------------------------------------------
CREATE OR REPLACE FUNCTION public.vfp_esquema(pasta text) RETURNS text
LANGUAGE plpgsql IMMUTABLE AS $$
DECLARE
    s text := btrim(coalesce(pasta, ''));
    partes text[] := '{}';
    p text;
    nome text;
BEGIN
    s := regexp_replace(s, '^.?:', '');
    FOREACH p IN ARRAY regexp_split_to_array(s, '[\\/]') LOOP
        p := btrim(p);
        CONTINUE WHEN p = '' OR p = '.';
        IF p = '..' THEN
            partes := partes[1:greatest(cardinality(partes) - 1, 0)];
            CONTINUE;
        END IF;
        partes := partes || regexp_replace(translate(p, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'), '[^a-z0-9]', '_', 'g');
    END LOOP;
    nome := array_to_string(partes, '_');
    IF nome = '' THEN nome := 'vfp_raiz'; END IF;
    IF nome IN ('public', 'information_schema') OR nome LIKE 'pg\_%' THEN nome := 'vfp_' || nome; END IF;
    IF length(nome) > 63 THEN nome := left(nome, 54) || '_' || left(md5(nome), 8); END IF;
    RETURN nome;
END $$;

-- Column list of a model, as (column, type with default).
CREATE OR REPLACE FUNCTION public.vfp_colunas(modelo text) RETURNS TABLE (coluna text, tipo text)
LANGUAGE plpgsql STABLE AS $$
DECLARE
    def text;
    item text;
    partes text[];
BEGIN
    SELECT m.colunas INTO def FROM public.vfp_modelo m WHERE m.tabela = modelo;
    IF def IS NULL THEN RETURN; END IF;
    IF left(def, 1) = '=' THEN
        RETURN QUERY SELECT * FROM public.vfp_colunas(substr(def, 2));
        RETURN;
    END IF;
    FOREACH item IN ARRAY regexp_split_to_array(def, '\s*,\s*') LOOP
        partes := regexp_split_to_array(btrim(item), '\s+');
        coluna := partes[1];
        tipo := CASE partes[2]
            WHEN 'c' THEN 'bpchar DEFAULT '''''
            WHEN 'n' THEN 'numeric DEFAULT 0'
            WHEN 'i' THEN 'integer DEFAULT 0'
            WHEN 'd' THEN 'date'
            WHEN 't' THEN 'timestamp'
            WHEN 'l' THEN 'boolean DEFAULT false'
            WHEN 'm' THEN 'text DEFAULT '''''
            ELSE partes[2] END;
        RETURN NEXT;
    END LOOP;
END $$;

-- Creates (or completes with the model's missing columns) one table in a schema. Returns false
-- when no model fits the name.
CREATE OR REPLACE FUNCTION public.vfp_criar_tabela(esquema text, tabela text) RETURNS boolean
LANGUAGE plpgsql SET client_min_messages = warning AS $$
DECLARE
    t text := lower(tabela);
    modelo text;
    cols text;
    faltam text;
BEGIN
    SELECT m.tabela INTO modelo FROM public.vfp_modelo m
     WHERE m.tabela = t OR (m.padrao IS NOT NULL AND t ~ m.padrao)
     ORDER BY (m.tabela = t) DESC LIMIT 1;
    IF modelo IS NULL THEN RETURN false; END IF;
    PERFORM pg_advisory_xact_lock(hashtext('vfp:' || esquema));
    IF NOT EXISTS (SELECT 1 FROM pg_namespace WHERE nspname = esquema) THEN
        EXECUTE format('CREATE SCHEMA %I', esquema);
    END IF;
    IF to_regclass(format('%I.%I', esquema, t)) IS NULL THEN
        SELECT string_agg(format('%I %s', c.coluna, c.tipo), ', ') INTO cols FROM public.vfp_colunas(modelo) c;
        EXECUTE format('CREATE TABLE %I.%I (%s)', esquema, t, cols);
    ELSE
        SELECT string_agg(format('ADD COLUMN %I %s', c.coluna, c.tipo), ', ') INTO faltam
          FROM public.vfp_colunas(modelo) c
         WHERE NOT EXISTS (SELECT 1 FROM information_schema.columns ic
                            WHERE ic.table_schema = esquema AND ic.table_name = t AND ic.column_name = c.coluna);
        IF faltam IS NOT NULL THEN
            EXECUTE format('ALTER TABLE %I.%I %s', esquema, t, faltam);
        END IF;
    END IF;
    RETURN true;
END $$;

-- Creates the schema of a Data Source folder with every table that has a model of its own (tables
-- named by pattern, such as ESTOQ007, are made when first used), and completes the tables it has.
-- Every schema gets every table: a table the program does not keep in that folder just stays empty.
CREATE OR REPLACE FUNCTION public.vfp_criar_esquema(esquema text, pasta text DEFAULT NULL) RETURNS text
LANGUAGE plpgsql SET client_min_messages = warning AS $$
DECLARE
    r record;
BEGIN
    PERFORM pg_advisory_xact_lock(hashtext('vfp:' || esquema));
    IF NOT EXISTS (SELECT 1 FROM pg_namespace WHERE nspname = esquema) THEN
        EXECUTE format('CREATE SCHEMA %I', esquema);
    END IF;
    EXECUTE format('COMMENT ON SCHEMA %I IS %L', esquema,
                   'vfp: ' || coalesce(nullif(pasta, ''), (SELECT coalesce(obj_description(n.oid, 'pg_namespace'), '')
                                                             FROM pg_namespace n WHERE n.nspname = esquema)));
    FOR r IN SELECT m.tabela FROM public.vfp_modelo m WHERE m.padrao IS NULL LOOP
        PERFORM public.vfp_criar_tabela(esquema, r.tabela);
    END LOOP;
    FOR r IN SELECT c.relname FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
              WHERE n.nspname = esquema AND c.relkind = 'r'
                AND EXISTS (SELECT 1 FROM public.vfp_modelo m WHERE m.padrao IS NOT NULL AND c.relname ~ m.padrao) LOOP
        PERFORM public.vfp_criar_tabela(esquema, r.relname);
    END LOOP;
    RETURN esquema;
END $$;

-- Brings every schema made earlier up to the models above (run at the end of this script).
CREATE OR REPLACE FUNCTION public.vfp_atualizar_esquemas() RETURNS integer
LANGUAGE plpgsql SET client_min_messages = warning AS $$
DECLARE
    r record;
    n integer := 0;
BEGIN
    FOR r IN SELECT n.nspname FROM pg_namespace n
              WHERE obj_description(n.oid, 'pg_namespace') LIKE 'vfp:%' LOOP
        PERFORM public.vfp_criar_esquema(r.nspname);
        n := n + 1;
    END LOOP;
    RETURN n;
END $$;

-- Drops every folder schema (for tests that want a clean start).
CREATE OR REPLACE FUNCTION public.vfp_apagar_esquemas() RETURNS integer
LANGUAGE plpgsql SET client_min_messages = warning AS $$
DECLARE
    r record;
    n integer := 0;
BEGIN
    FOR r IN SELECT n.nspname FROM pg_namespace n
              WHERE obj_description(n.oid, 'pg_namespace') LIKE 'vfp:%' LOOP
        EXECUTE format('DROP SCHEMA %I CASCADE', r.nspname);
        n := n + 1;
    END LOOP;
    RETURN n;
END $$;

-- ---------------------------------------------------------------------------------------------
-- Visual FoxPro functions, operators and casts
-- ---------------------------------------------------------------------------------------------

-- VAL(): the number at the start of the text, 0 when there is none. Also the cast of character
-- values to NUMERIC, so that CAST('' AS NUMERIC), CAST('12abc' AS NUMERIC) give 0 and 12 as in VFP.
CREATE OR REPLACE FUNCTION public.val(x text) RETURNS numeric
LANGUAGE sql IMMUTABLE STRICT AS
$$ SELECT coalesce(pg_catalog.numeric_in(pg_catalog.textout(substring(x from '^\s*([-+]?([0-9]+\.?[0-9]*|\.[0-9]+))')), 0, -1), 0) $$;
CREATE OR REPLACE FUNCTION public.vfp_val_bpchar(x bpchar) RETURNS numeric
LANGUAGE sql IMMUTABLE STRICT AS $$ SELECT public.val(x::text) $$;
DO $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = 'text'::regtype AND casttarget = 'numeric'::regtype) THEN
        CREATE CAST (text AS numeric) WITH FUNCTION public.val(text);
    END IF;
    IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = 'varchar'::regtype AND casttarget = 'numeric'::regtype) THEN
        CREATE CAST (varchar AS numeric) WITH FUNCTION public.val(text);
    END IF;
    IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = 'bpchar'::regtype AND casttarget = 'numeric'::regtype) THEN
        CREATE CAST (bpchar AS numeric) WITH FUNCTION public.vfp_val_bpchar(bpchar);
    END IF;
END $$;

-- text + text joins strings, as VFP's +.
CREATE OR REPLACE FUNCTION public.vfp_concat(a text, b text) RETURNS text
LANGUAGE sql IMMUTABLE STRICT AS $$ SELECT a || b $$;
DO $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'text'::regtype AND oprright = 'text'::regtype) THEN
        CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = public.vfp_concat);
    END IF;
END $$;

CREATE OR REPLACE FUNCTION public.alltrim(x text) RETURNS text
LANGUAGE sql IMMUTABLE STRICT AS $$ SELECT btrim(x, E' \t\r\n') $$;

-- IIF(condition, a, b); both branches are computed, as in any SQL function.
CREATE OR REPLACE FUNCTION public.iif(cond boolean, a anycompatible, b anycompatible) RETURNS anycompatible
LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN cond THEN a ELSE b END $$;

-- STRTRAN(text, search [, replacement]): replaces every occurrence (no replacement: removes).
CREATE OR REPLACE FUNCTION public.strtran(x text, procura text, troca text) RETURNS text
LANGUAGE sql IMMUTABLE AS
$$ SELECT CASE WHEN x IS NULL OR procura IS NULL OR procura = '' THEN x ELSE replace(x, procura, coalesce(troca, '')) END $$;
CREATE OR REPLACE FUNCTION public.strtran(x text, procura text) RETURNS text
LANGUAGE sql IMMUTABLE AS $$ SELECT public.strtran(x, procura, '') $$;

-- LEN(text): characters, trailing blanks included (a character field is read without its padding).
CREATE OR REPLACE FUNCTION public.len(x text) RETURNS integer
LANGUAGE sql IMMUTABLE STRICT AS $$ SELECT char_length(x) $$;

-- ISNULL(x) with one argument: is x NULL.
CREATE OR REPLACE FUNCTION public.isnull(x anyelement) RETURNS boolean
LANGUAGE sql IMMUTABLE AS $$ SELECT x IS NULL $$;
CREATE OR REPLACE FUNCTION public.isnull(x text) RETURNS boolean
LANGUAGE sql IMMUTABLE AS $$ SELECT x IS NULL $$;

-- NVL(a, b)
CREATE OR REPLACE FUNCTION public.nvl(a anycompatible, b anycompatible) RETURNS anycompatible
LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce(a, b) $$;

-- EMPTY(x): blank text, zero, empty (NULL) date, .F.
CREATE OR REPLACE FUNCTION public.empty(x text) RETURNS boolean
LANGUAGE sql IMMUTABLE AS $$ SELECT x IS NULL OR btrim(x, E' \t\r\n') = '' $$;
CREATE OR REPLACE FUNCTION public.empty(x numeric) RETURNS boolean
LANGUAGE sql IMMUTABLE AS $$ SELECT x IS NULL OR x = 0 $$;
CREATE OR REPLACE FUNCTION public.empty(x date) RETURNS boolean
LANGUAGE sql IMMUTABLE AS $$ SELECT x IS NULL OR x = '-infinity'::date $$;
CREATE OR REPLACE FUNCTION public.empty(x timestamp) RETURNS boolean
LANGUAGE sql IMMUTABLE AS $$ SELECT x IS NULL OR x = '-infinity'::timestamp $$;
CREATE OR REPLACE FUNCTION public.empty(x boolean) RETURNS boolean
LANGUAGE sql IMMUTABLE AS $$ SELECT x IS NULL OR NOT x $$;

-- CTOT(text): datetime from text, month first (VFP's SET DATE AMERICAN): "MM/DD/YYYY [hh:mm[:ss]
-- [AM|PM]]", also "YYYY-MM-DD[T| ]hh:mm:ss", "YYYY/MM/DD", "^YYYY-MM-DD ...", a two-digit year
-- (below 50 → 20yy). Empty or unreadable text gives -infinity (VFP's empty datetime, earlier than
-- every other).
CREATE OR REPLACE FUNCTION public.ctot(x text) RETURNS timestamp
LANGUAGE plpgsql IMMUTABLE AS $$
DECLARE
    s text := btrim(coalesce(x, ''));
    m text[];
    a int; me int; d int; h int := 0; mi int := 0; se numeric := 0;
    resto text;
BEGIN
    s := ltrim(s, '^');
    m := regexp_match(s, '^(\d{4})[-/.](\d{1,2})[-/.](\d{1,2})(.*)$');
    IF m IS NOT NULL THEN
        a := m[1]::int; me := m[2]::int; d := m[3]::int; resto := m[4];
    ELSE
        m := regexp_match(s, '^(\d{1,2})[-/.](\d{1,2})[-/.](\d{2}|\d{4})(.*)$');
        IF m IS NULL THEN RETURN '-infinity'::timestamp; END IF;
        me := m[1]::int; d := m[2]::int; a := m[3]::int; resto := m[4];
        IF length(m[3]) = 2 THEN a := a + CASE WHEN a < 50 THEN 2000 ELSE 1900 END; END IF;
    END IF;
    resto := btrim(ltrim(btrim(resto), 'Tt'));
    IF resto <> '' THEN
        m := regexp_match(resto, '^(\d{1,2})(?::(\d{1,2}))?(?::(\d{1,2}(?:\.\d+)?))?\s*([AaPp][Mm])?$');
        IF m IS NULL THEN RETURN '-infinity'::timestamp; END IF;
        h := m[1]::int; mi := coalesce(m[2], '0')::int; se := coalesce(m[3], '0')::numeric;
        IF m[4] IS NOT NULL THEN
            IF upper(m[4]) = 'PM' AND h < 12 THEN h := h + 12; END IF;
            IF upper(m[4]) = 'AM' AND h = 12 THEN h := 0; END IF;
        END IF;
    END IF;
    RETURN make_timestamp(a, me, d, h, mi, se::double precision);
EXCEPTION WHEN OTHERS THEN
    RETURN '-infinity'::timestamp;
END $$;

-- CTOD(text): date from text (as CTOT; a time part is ignored). Empty or unreadable text gives
-- NULL, the stand-in's empty date.
CREATE OR REPLACE FUNCTION public.ctod(x text) RETURNS date
LANGUAGE sql IMMUTABLE AS
$$ SELECT CASE WHEN t = '-infinity'::timestamp THEN NULL ELSE t::date END FROM (SELECT public.ctot(x) AS t) q $$;

-- DATE(y, m, d) and DATE() (today).
CREATE OR REPLACE FUNCTION public.date(a integer, m integer, d integer) RETURNS date
LANGUAGE sql IMMUTABLE STRICT AS $$ SELECT make_date(a, m, d) $$;
CREATE OR REPLACE FUNCTION public.date() RETURNS date
LANGUAGE sql STABLE AS $$ SELECT current_date $$;
CREATE OR REPLACE FUNCTION public.datetime() RETURNS timestamp
LANGUAGE sql STABLE AS $$ SELECT date_trunc('second', localtimestamp) $$;

-- DTOC(date) "MM/DD/YYYY", DTOS(date) "YYYYMMDD", YEAR/MONTH/DAY.
CREATE OR REPLACE FUNCTION public.dtoc(x date) RETURNS text
LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce(to_char(x, 'MM/DD/YYYY'), '  /  /    ') $$;
CREATE OR REPLACE FUNCTION public.dtos(x date) RETURNS text
LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce(to_char(x, 'YYYYMMDD'), '        ') $$;
CREATE OR REPLACE FUNCTION public.year(x date) RETURNS integer
LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce(extract(year FROM x)::int, 0) $$;
CREATE OR REPLACE FUNCTION public.month(x date) RETURNS integer
LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce(extract(month FROM x)::int, 0) $$;
CREATE OR REPLACE FUNCTION public.day(x date) RETURNS integer
LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce(extract(day FROM x)::int, 0) $$;

-- TRANSFORM(x): x as text without a format: a date as MM/DD/YYYY (an empty date as "  /  /    "),
-- a datetime as MM/DD/YYYY hh:mm:ss, a number as written, a logical as .T./.F.
CREATE OR REPLACE FUNCTION public.transform(x date) RETURNS text
LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce(to_char(x, 'MM/DD/YYYY'), '  /  /    ') $$;
CREATE OR REPLACE FUNCTION public.transform(x timestamp) RETURNS text
LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce(to_char(x, 'MM/DD/YYYY HH24:MI:SS'), '  /  /       :  :  ') $$;
CREATE OR REPLACE FUNCTION public.transform(x numeric) RETURNS text
LANGUAGE sql IMMUTABLE AS $$ SELECT x::text $$;
CREATE OR REPLACE FUNCTION public.transform(x text) RETURNS text
LANGUAGE sql IMMUTABLE AS $$ SELECT x $$;
CREATE OR REPLACE FUNCTION public.transform(x boolean) RETURNS text
LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN x THEN '.T.' WHEN NOT x THEN '.F.' END $$;
-- STR(n [, width [, decimals]]): right-aligned in width (default 10), rounded to decimals
-- (default 0); asterisks when it does not fit, as VFP.
CREATE OR REPLACE FUNCTION public.str(x numeric, largura integer DEFAULT 10, casas integer DEFAULT 0) RETURNS text
LANGUAGE sql IMMUTABLE AS
$$ SELECT CASE WHEN x IS NULL THEN NULL
               WHEN length(round(x, casas)::text) > largura THEN repeat('*', largura)
               ELSE lpad(round(x, casas)::text, largura) END $$;

-- PADL / PADR / AT / CHR(numeric)
CREATE OR REPLACE FUNCTION public.padl(x text, n integer, c text DEFAULT ' ') RETURNS text
LANGUAGE sql IMMUTABLE AS $$ SELECT lpad(x, n, c) $$;
CREATE OR REPLACE FUNCTION public.padr(x text, n integer, c text DEFAULT ' ') RETURNS text
LANGUAGE sql IMMUTABLE AS $$ SELECT rpad(x, n, c) $$;
CREATE OR REPLACE FUNCTION public.at(procura text, x text) RETURNS integer
LANGUAGE sql IMMUTABLE AS $$ SELECT position(procura IN x) $$;
CREATE OR REPLACE FUNCTION public.chr(x numeric) RETURNS text
LANGUAGE sql IMMUTABLE STRICT AS $$ SELECT pg_catalog.chr(x::integer) $$;

-- Month first, as VFP's SET DATE AMERICAN, for every session (the provider sets it too).
DO $$ BEGIN EXECUTE format('ALTER DATABASE %I SET DateStyle = %L', current_database(), 'SQL, MDY'); END $$;

-- Schemas made before this load get the tables and columns added since.
SELECT public.vfp_atualizar_esquemas();
