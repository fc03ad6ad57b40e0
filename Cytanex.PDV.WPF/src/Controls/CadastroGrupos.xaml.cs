/*
 * Edits permission groups kept in a JSON group configuration: it loads a group by id into two text
 * boxes, saves it back, and opens a nested permissions control for it. Show reloads both the group
 * and the user configurations, clears the form and fills it from the matching row. Registro_Salvar
 * reads the group file again, then either appends a new group or renames an existing one, and
 * writes the file. A new group gets a copy of each permission row of group 1 under fresh ids.
 * Saving an existing group adds to each of its users any of the group's options that user lacks,
 * using the user configuration loaded by Show.
 */
using CalreDor.Code;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Cytanex.PDV.WPF.Controls
{
    /// <summary>
    /// Interaction logic for CadastroGrupos.xaml
    /// </summary>
    public partial class CadastroGrupos : UserControl
    {
        /// <summary>
        /// Called by the close button; when nothing is assigned, closing does nothing.
        /// </summary>
        public Action OnFechou { get; set; }
        public CadastroGrupos()
        {
            InitializeComponent();
        }
        public CadastroGrupoConfig CadastroConfig { get; private set; }
        /// <summary>
        /// Loaded only in Show; the update branch of Registro_Salvar reads users from it.
        /// </summary>
        public CadastroConfig CadastroConfigUsuarios { get; private set; }
        public void Show(int xId)
        {
            CadastroConfig = Util.LerJsonConfiguracaoGrupo();
            CadastroConfigUsuarios = Util.LerJsonConfiguracao();
            RegistroLimpar();
            // Matches on CadIdGrupo; when no row has the id, the form stays as RegistroLimpar left
            // it.
            var row = CadastroConfig.CadastrosGrupos.TbCadastroGrupo.Row.Where(x => x.CadIdGrupo == xId).FirstOrDefault<TbCadastroGruposRow>();
            if (row != null)
            {
                TxtId.Text = (row.CadIdGrupo).ToString();
                TxtDescGrupo.Text = row.CadDescGrupo;
            }
        }
        public void Deletar(int xId)
        {
            CadastroConfig = Util.LerJsonConfiguracaoGrupo();
            var row = CadastroConfig.CadastrosGrupos.TbCadastroGrupo.Row.Where(x => x.CadIdGrupo == xId).FirstOrDefault<TbCadastroGruposRow>();
            // The group is marked rather than removed: "-deletado" is appended to its description,
            // and the row and its permissions stay in the file.
            row.CadDescGrupo += "-deletado";
            Util.SalvarJsonConfiguracaoGrupo(CadastroConfig);
        }
        void Registro_Salvar()
        {
            // Only null or empty text is rejected here; the next check compares the trimmed text,
            // so " Selecione " is refused too.
            if (string.IsNullOrEmpty(TxtDescGrupo.Text))
            {
                throw new Exception("Descrição para grupo de permissões deve ser informada");
            }
            if (TxtDescGrupo.Text.Trim() == "Selecione")
            {
                throw new Exception("Nome do grupo de permissões informado é inválido");
            }

            CadastroConfig = Util.LerJsonConfiguracaoGrupo();

            // An id that converts to 0 inserts a new group; any other id updates the existing row
            // with that id.
            if (Zenlenex_Framework.Util.Converte.ToInt(TxtId.Text) == 0)
            {
                // The new id is the highest existing id plus one, e.g. ids 1, 2 and 7 give 8.
                long proximoId = CadastroConfig.CadastrosGrupos.TbCadastroGrupo.Row.OrderByDescending(s => s.CadIdGrupo).FirstOrDefault().CadIdGrupo + 1;
                TbCadastroGruposRow row = new TbCadastroGruposRow() { CadIdGrupo = proximoId, CadDescGrupo = TxtDescGrupo.Text };


                // Group 1's permissions serve as the template for every new group.
                IEnumerable<TbCadastroGrupoPermissoesRow> LstPermissoesPadrao = CadastroConfig.CadastrosGrupos.TbCadastroGrupoPermissoes.Row.Where(x => x.CadIdGrupo == 1);
                // Permission ids continue from the highest one, and each copy takes the next
                // value, so with a maximum of 40 and three template rows the copies get 41, 42 and
                // 43.
                long proximoIdPermissao = CadastroConfig.CadastrosGrupos.TbCadastroGrupoPermissoes.Row.OrderByDescending(s => s.CadIdPermissao).FirstOrDefault().CadIdPermissao + 1;
                List<TbCadastroGrupoPermissoesRow> lst = new List<TbCadastroGrupoPermissoesRow>();                
                foreach (var item in LstPermissoesPadrao)
                {
                    TbCadastroGrupoPermissoesRow itemNew = new TbCadastroGrupoPermissoesRow()
                    {
                        CadIdPermissao = proximoIdPermissao++,
                        CadIdGrupo = proximoId,
                        CadCodOpcao = item.CadCodOpcao,
                        CadVPermissao = item.CadVPermissao
                    };
                    lst.Add(itemNew);
                }                

                // The group and its copied permissions are added together before the save.
                CadastroConfig.CadastrosGrupos.TbCadastroGrupo.Row.Add(row);
                CadastroConfig.CadastrosGrupos.TbCadastroGrupoPermissoes.Row.AddRange(lst);
                Util.SalvarJsonConfiguracaoGrupo(CadastroConfig);
                // Writing the id back makes the next save take the update branch.
                TxtId.Text = (proximoId).ToString();
            }
            else
            {
                var ClassPermissoes = new Permissoes();

                var grupo = CadastroConfig.CadastrosGrupos.TbCadastroGrupo.Row.Where(x => x.CadIdGrupo == Zenlenex_Framework.Util.Converte.ToInt(TxtId.Text)).FirstOrDefault<TbCadastroGruposRow>();
                grupo.CadDescGrupo = TxtDescGrupo.Text;

                List<TbCadastroGrupoPermissoesRow> lstPermissoes = CadastroConfig.CadastrosGrupos.TbCadastroGrupoPermissoes.Row.Where(x => x.CadIdGrupo == grupo.CadIdGrupo).ToList();

                // Users whose CadIdGrupoPermissao equals this group's id.
                List<TbCadastroLoginsRow> LstUsers = CadastroConfigUsuarios.Cadastros.TbCadastroLogins.Row.Where(x => x.CadIdGrupoPermissao == Zenlenex_Framework.Util.Converte.ToInt(TxtId.Text)).ToList();
                foreach (TbCadastroGrupoPermissoesRow item in lstPermissoes)
                {
                    foreach (TbCadastroLoginsRow usuario in LstUsers)
                    {
                        // A permission the user already has for this option is left as it is; only
                        // missing options are added, so the group's value never overwrites an
                        // existing one.
                        var row = CadastroConfigUsuarios.Cadastros.TbCadastroLoginPermissoes.Row.Where(x => x.CadCodOpcao == item.CadCodOpcao && x.CadIdLogin == usuario.CadIdLogin).FirstOrDefault();
                        if (row == null)
                        {
                            ClassPermissoes.AdicionarPermissaoAoUsuario(usuario.CadIdLogin, Zenlenex_Framework.Util.Converte.ToInt(item.CadCodOpcao), item.CadVPermissao, CadastroConfigUsuarios);
                        }
                    }
                }
            }
            // Writes the group file; user permissions go through AdicionarPermissaoAoUsuario with
            // CadastroConfigUsuarios.
            Util.SalvarJsonConfiguracaoGrupo(CadastroConfig);
        }
        public void RegistroLimpar()
        {
            TxtId.Text = string.Empty;
            TxtDescGrupo.Text = string.Empty;
            LblEdicaoTela.Text = "Você está editando este registro";
        }


        void Registro_Permissoes()
        {
            // Permissions can only be edited for a group that has an id; otherwise only a message
            // is shown.
            if (Zenlenex_Framework.Util.Converte.ToInt(TxtId.Text) == 0)
            {
                LblEdicaoTela.Text = "Grupo de permissão não selecionado";
                return;
            }

            CadPermissoes.IdGrupoPermissao = Zenlenex_Framework.Util.Converte.ToInt(TxtId.Text);
            CadPermissoes.Show();
            // The permissions control is hidden again when it signals closing.
            CadPermissoes.OnFechou += CadPermissoes_OnFechou;
            CadPermissoes.Visibility = Visibility.Visible;
            GrdControls.Visibility = Visibility.Visible;
        }

        private void CadPermissoes_OnFechou()
        {
            CadPermissoes.Visibility = Visibility.Hidden;
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            if (OnFechou != null)
            {
                OnFechou();
            }
        }

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Registro_Salvar();
                LblEdicaoTela.Text = "Registro salvo com sucesso";
            }
            catch (Exception ex)
            {
                // Validation and save errors become the status text instead of propagating.
                LblEdicaoTela.Text = ex.Message;
            }
        }

        private void BtnDeletar_Click(object sender, RoutedEventArgs e)
        {
        }
        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the id makes the next save create a new group.
            RegistroLimpar();
        }
        private void BtnPermissoes_Click(object sender, RoutedEventArgs e)
        {
            Registro_Permissoes();
        }
    }
}
