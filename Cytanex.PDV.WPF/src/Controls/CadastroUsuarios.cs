/*
 * Edits the user logins kept in the JSON configuration that Util reads and writes. The form shows
 * one login, steps through logins, saves new or changed ones, and marks them deleted. Show,
 * Deletar and the save reload the login configuration from file, while the group configuration is
 * read only in the constructor and Show and fills the group combo box. Saving copies the chosen
 * group's permission rows into per-login permission rows, so a login's permissions match its group
 * as it was when saved. Save errors are thrown as exceptions whose messages BtnSalvar_Click shows
 * in LblEdicaoTela.
 */
namespace Cytanex.PDV.WPF.Controls {
    using System;
    using System.Linq;
    using CalreDor.Code;
    using Zenlenex_Framework.Util;

    public partial class CadastroUsuarios {
        #region Constructor
        /// <summary>
        /// Groups are loaded here so the combo box has items before Show is first called;
        /// CadastroConfig stays null until Show, Deletar or a save loads it, and Navegar reads it.
        /// </summary>
        public CadastroUsuarios() {
            InitializeComponent();
            CadastroConfigGrupo = Util.LerJsonConfiguracaoGrupo();
            CarregarGrupos();
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Invoked by BtnFechar_Click so the host decides how to close this control.
        /// </summary>
        public Action OnFechou { get; set; }
        public CadastroConfig CadastroConfig { get; private set; }
        public CadastroGrupoConfig CadastroConfigGrupo { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Reloads both configurations, refills the group list and clears the fields, then fills
        /// them from the login whose id is xId; if no login has that id the fields stay empty.
        /// </summary>
        public void Show(int xId) {
            this.CadastroConfig = Util.LerJsonConfiguracao();
            this.CadastroConfigGrupo = Util.LerJsonConfiguracaoGrupo();

            this.CarregarGrupos();

            this.RegistroLimpar();

            // The group with id 1 supplies the description shown when the login's group id matches
            // no group.
            TbCadastroGruposRow grupoSemPermissao = this.CadastroConfigGrupo.CadastrosGrupos.TbCadastroGrupo.Row.Where(x => x.CadIdGrupo == 1).FirstOrDefault();


            TbCadastroLoginsRow login          = this.CadastroConfig.Cadastros.TbCadastroLogins.Row.Where(x => x.CadIdLogin == xId).FirstOrDefault();
            // The login != null test inside the predicate keeps the lambda from dereferencing a
            // missing login; grupo is then null.
            TbCadastroGruposRow            grupo = this.CadastroConfigGrupo.CadastrosGrupos.TbCadastroGrupo.Row.Where(x => login != null && (x.CadIdGrupo == login.CadIdGrupoPermissao)).FirstOrDefault();
            if (login != null) {
                this.TxtId.Text                 = login.CadIdLogin.ToString();
                this.TxtUsuario.Text            = login.CadLogin;
                this.TxtSenha.Password          = login.CadSenha;
                this.TxtConfirmaSenha.Password  = login.CadSenha;

                this.txtLembrete.Text           = login.CadLembrete;
                this.cbGrupoPermissao.Text      = string.IsNullOrEmpty(grupo?.CadDescGrupo) ? grupoSemPermissao.CadDescGrupo : grupo.CadDescGrupo;
            }
        }
        /// <summary>
        /// Moves to the next (paginacao true) or previous login id, wrapping at both ends, and
        /// shows that login with the same field mapping as Show.
        /// </summary>
        private void Navegar(int xId, bool paginacao = true) {
            var proximoId = 0;

            // Max and Min need at least one id in Usuarios.IdUsuarios.
            var maiorId = Usuarios.IdUsuarios.Max();
            var menorId = Usuarios.IdUsuarios.Min();

            if (paginacao) {
                if (xId == maiorId) {
                    xId         = menorId;
                    // With ids {1,3,7}: forward from 7 wraps to 1, from 3 gives 7, and from an
                    // empty TxtId (0) gives 1.
                    proximoId   = Usuarios.IdUsuarios.Where(x => x == xId).OrderBy(x => x).FirstOrDefault();

                } else {
                    proximoId = Usuarios.IdUsuarios.Where(x => x > xId).OrderBy(x => x).FirstOrDefault();
                }
            } else {
                if (xId == menorId) {
                    // With ids {1,3,7}: backward from 1 wraps to 7, from 3 gives 1; when nothing
                    // matches, FirstOrDefault gives 0, no login is found and the fields keep their
                    // values.
                    proximoId = Usuarios.IdUsuarios.Where(x => x == maiorId).OrderBy(x => x).FirstOrDefault();

                } else {
                    proximoId = Usuarios.IdUsuarios.Where(x => x < xId).OrderByDescending(x => x).FirstOrDefault();
                }
            }


            TbCadastroLoginsRow login          = this.CadastroConfig.Cadastros.TbCadastroLogins.Row.Where(x => x.CadIdLogin == proximoId).FirstOrDefault();
            TbCadastroGruposRow grupo = this.CadastroConfigGrupo.CadastrosGrupos.TbCadastroGrupo.Row.Where(x => login != null && (x.CadIdGrupo == login.CadIdGrupoPermissao)).FirstOrDefault();
            if (login != null) {
                this.TxtId.Text                 = login.CadIdLogin.ToString();
                this.TxtUsuario.Text            = login.CadLogin;
                this.TxtSenha.Password          = login.CadSenha;
                this.TxtConfirmaSenha.Password  = login.CadSenha;

                this.txtLembrete.Text           = login.CadLembrete;
                // Unlike Show, a missing group shows Selecione, which Registro_Salvar treats as no
                // group chosen.
                this.cbGrupoPermissao.Text      = string.IsNullOrEmpty(grupo?.CadDescGrupo) ? "Selecione" : grupo.CadDescGrupo;
            }
        }
        /// <summary>
        /// Adds each group description as a plain string item, so the selected value is the
        /// description and later lookups match on CadDescGrupo.
        /// </summary>
        private void CarregarGrupos () {
            this.cbGrupoPermissao.Items.Clear();

            var resultGrupos = this.CadastroConfigGrupo.CadastrosGrupos.TbCadastroGrupo.Row.ToList();
            foreach (var item in resultGrupos) {
                // Groups whose description contains -deletado, in any case, are left out of the
                // list.
                if (!Converte.Contains(item.CadDescGrupo, "-deletado", StringComparison.OrdinalIgnoreCase)) {
                    this.cbGrupoPermissao.Items.Add(item.CadDescGrupo);
                }
            }
        }
        /// <summary>
        /// Marks a login deleted rather than removing it: the -deletado suffix is appended to its
        /// name and its password is replaced, and its permission rows stay in place.
        /// </summary>
        public void Deletar(int xId) {
            this.CadastroConfig                     = Util.LerJsonConfiguracao();
            TbCadastroLoginsRow login               = this.CadastroConfig.Cadastros.TbCadastroLogins.Row.Where(x => x.CadIdLogin     == xId).FirstOrDefault();
                                login.CadLogin      = login.CadLogin    + "-deletado";
                                // The first seven characters of a new GUID plus the suffix make a
                                // password that differs from the one the user knew.
                                login.CadSenha      = Guid.NewGuid().ToString().Substring(0, 7) + "-deletado";
            Util.SalvarJsonConfiguracao(this.CadastroConfig);
        }

        /// <summary>
        /// Validates the form, then either inserts a new login when TxtId converts to 0 or updates
        /// the existing one, copying the group's permissions in both cases.
        /// </summary>
        private void Registro_Salvar() {
            
            // Both the null selection and the Selecione text that Navegar writes count as no group
            // chosen.
            if (cbGrupoPermissao.SelectedValue == null || cbGrupoPermissao.SelectedValue.ToString() == "Selecione" || string.IsNullOrEmpty(cbGrupoPermissao.Text))
            {
                throw new Exception("Necessário selecionar um grupo de permissão");
            }
            if (string.IsNullOrEmpty(this.TxtUsuario.Text)) {
                throw new Exception("Informe um nome para o usuário");
            }
            // An empty password is rejected even when both boxes match.
            if (string.IsNullOrEmpty(this.TxtSenha.Password) || this.TxtSenha.Password != this.TxtConfirmaSenha.Password) {
                throw new Exception("Senhas não conferem");
            }

            // Reloading right before the change builds it on the current file contents.
            this.CadastroConfig = Util.LerJsonConfiguracao();
            if (Converte.ToInt(this.TxtId.Text) == 0) {
                // The new id is the highest existing login id plus one, e.g. highest 5 gives 6.
                var IdLogin                     = this.CadastroConfig.Cadastros.TbCadastroLogins.Row.OrderByDescending(s => s.CadIdLogin).FirstOrDefault().CadIdLogin + 1;

                // Looks up the group row by description; if two groups share a description, the
                // first one wins.
                var grupoPermissaoSelected      = this.CadastroConfigGrupo.CadastrosGrupos.TbCadastroGrupo.Row.Where(x => x.CadDescGrupo == this.cbGrupoPermissao.SelectedValue.ToString()).FirstOrDefault();

                var nextReg                     = new TbCadastroLoginsRow() {
                    CadIdLogin                  = IdLogin,
                    CadIdCadastro               = 1,
                    CadLembrete                 = this.txtLembrete.Text,
                    CadLogin                    = this.TxtUsuario.Text,
                    CadSenha                    = this.TxtSenha.Password,
                    CadIdGrupoPermissao         = grupoPermissaoSelected.CadIdGrupo,
                };

                var grupoPermissao              = this.CadastroConfigGrupo.CadastrosGrupos.TbCadastroGrupo.Row.Where(x => x.CadDescGrupo == this.cbGrupoPermissao.SelectedValue.ToString()).FirstOrDefault();
                var prmGrupo                    = this.CadastroConfigGrupo.CadastrosGrupos.TbCadastroGrupoPermissoes.Row.Where(x => x.CadIdGrupo == grupoPermissao.CadIdGrupo);

                // Permission ids continue from the highest existing one: with highest 40 and three
                // group rows, the new rows get 41, 42 and 43.
                long nextItemId                 = this.CadastroConfig.Cadastros.TbCadastroLoginPermissoes.Row.OrderByDescending(s => s.CadIdPermissao).FirstOrDefault().CadIdPermissao + 1;

                var list                        = new System.Collections.Generic.List<TbCadastroLoginPermissoesRow>();
                foreach (var item in prmGrupo) {
                    var regItem                 = new TbCadastroLoginPermissoesRow() {
                        CadIdPermissao          = nextItemId++,
                        CadIdLogin              = IdLogin,
                        CadCodOpcao             = item.CadCodOpcao,
                        CadVPermissao           = item.CadVPermissao,
                    };
                    list.Add(regItem);
                }
                // The login and its permission rows are added together and saved in a single
                // write.
                this.CadastroConfig.Cadastros.TbCadastroLogins.Row.Add(nextReg);
                this.CadastroConfig.Cadastros.TbCadastroLoginPermissoes.Row.AddRange(list);
                Util.SalvarJsonConfiguracao(this.CadastroConfig);
                // Writing the new id back makes the next save on this form take the update branch.
                this.TxtId.Text = IdLogin.ToString();
                return;
            } else {
                // Rewrites the login's fields and group, then rebuilds its permission rows from
                // the new group.
                var regAlterar                  = this.CadastroConfig.Cadastros.TbCadastroLogins.Row.Where(x => x.CadIdLogin == Converte.ToInt(this.TxtId.Text)).FirstOrDefault();
                var grupo                       = this.CadastroConfigGrupo.CadastrosGrupos.TbCadastroGrupo.Row.Where(x => x.CadDescGrupo == this.cbGrupoPermissao.SelectedValue.ToString()).FirstOrDefault();

                regAlterar.CadLembrete          = this.txtLembrete.Text;
                regAlterar.CadLogin             = this.TxtUsuario.Text;
                regAlterar.CadSenha             = this.TxtSenha.Password;
                regAlterar.CadIdGrupoPermissao  = grupo.CadIdGrupo;

                // Old rows are removed before the next id is computed, so the numbering continues
                // from the rows that remain.
                this.CadastroConfig.Cadastros.TbCadastroLoginPermissoes.Row.RemoveAll(p => p.CadIdLogin == regAlterar.CadIdLogin);

                var prmGrupo                    = this.CadastroConfigGrupo.CadastrosGrupos.TbCadastroGrupoPermissoes.Row.Where(p => p.CadIdGrupo == grupo.CadIdGrupo);
                // When no permission rows remain, numbering starts at 1.
                long nextItemSeq                = (this.CadastroConfig.Cadastros.TbCadastroLoginPermissoes.Row.OrderByDescending(p => p.CadIdPermissao).FirstOrDefault()?.CadIdPermissao + 1) ?? 1;

                foreach (var item in prmGrupo) {
                    this.CadastroConfig.Cadastros.TbCadastroLoginPermissoes.Row.Add(new TbCadastroLoginPermissoesRow() {
                        CadIdPermissao          = nextItemSeq++,
                        CadIdLogin              = regAlterar.CadIdLogin,
                        CadCodOpcao             = item.CadCodOpcao,
                        CadVPermissao           = item.CadVPermissao,
                    });
                }
            }
            // Only the update branch reaches this write, because the insert branch saved and
            // returned above.
            Util.SalvarJsonConfiguracao(this.CadastroConfig);


        }
        /// <summary>
        /// Puts the form in new-record state, since an empty TxtId leads the save to insert; the
        /// group combo box keeps its current selection.
        /// </summary>
        public void RegistroLimpar() {
            this.TxtId.Text                 = string.Empty;
            this.TxtUsuario.Text            = string.Empty;
            this.TxtSenha.Password          = string.Empty;
            this.TxtConfirmaSenha.Password  = string.Empty;
            this.txtLembrete.Text = string.Empty;
            this.LblEdicaoTela.Text = "Você está editando este registro";
        }
        /// <summary>
        /// Opens the permissions editor for the id in TxtId, which must be nonzero, so a record has
        /// to be saved or shown first.
        /// </summary>
        private void Registro_Permissoes() {
            if (Converte.ToInt(this.TxtId.Text) == 0) {
                this.LblEdicaoTela.Text = "Grupo de permissão não selecionado";
                return;
            }

            this.CadPermissoes.IdGrupoPermissao = Converte.ToInt(this.TxtId.Text);
            this.CadPermissoes.Show();
            // The handler hides the permissions editor again when it reports closing.
            this.CadPermissoes.OnFechou += this.CadPermissoes_OnFechou;
            this.CadPermissoes.Visibility = System.Windows.Visibility.Visible;
            this.GrdControls.Visibility = System.Windows.Visibility.Visible;


        }
        #endregion

        #region Events
        private void CadPermissoes_OnFechou() {
            this.CadPermissoes.Visibility = System.Windows.Visibility.Hidden;
        }
        #endregion

        #region Clicks
        private void BtnFechar_Click (object sender, System.Windows.RoutedEventArgs e) {
            this.OnFechou?.Invoke();
        }
        /// <summary>
        /// Validation and lookup failures in Registro_Salvar end up as the label's text instead of
        /// propagating.
        /// </summary>
        private void BtnSalvar_Click (object sender, System.Windows.RoutedEventArgs e) {
            try {
                this.Registro_Salvar();
                this.LblEdicaoTela.Text = "Registro salvo com sucesso";
            } catch (Exception ex) {
                this.LblEdicaoTela.Text = ex.Message;
            }
        }
        private void BtnDeletar_Click (object sender, System.Windows.RoutedEventArgs e) {
        }
        private void BtnNovo_Click (object sender, System.Windows.RoutedEventArgs e) {
            this.RegistroLimpar();
        }
        private void BtnPermissoes_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.Registro_Permissoes();
        }
        /// <summary>
        /// Forward navigation starts from the id currently shown.
        /// </summary>
        private void BtnAvanco_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.Navegar(Converte.ToInt(this.TxtId.Text));
        }
        /// <summary>
        /// Backward navigation starts from the id currently shown.
        /// </summary>
        private void BtnVoltar_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.Navegar(Converte.ToInt(this.TxtId.Text), false);
        }
        #endregion


    }
}
