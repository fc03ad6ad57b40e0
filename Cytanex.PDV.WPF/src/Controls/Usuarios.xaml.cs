using CalreDor.Code;
using Newtonsoft.Json;
using Zenlenex_Framework.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cytanex.PDV.WPF.Controls
{
    /// <summary>
    /// Interação lógica para Usuarios.xam
    /// </summary>
    public partial class Usuarios : UserControl
    {


        /// <summary>
        /// Static, so every instance shares this list. Registro_Pesquisar only ever adds to it and
        /// never clears it, so each users refresh appends the visible IDs again.
        /// </summary>
        public static List<int> IdUsuarios { get; set; } = new List<int>();
        public Usuarios()
        {
            InitializeComponent();
            // ExibirGrid calls Registro_Pesquisar again, so the constructor reads the users file
            // twice.
            Registro_Pesquisar(tipoBusca.usuarios);
            ExibirGrid(tipoBusca.usuarios);
        }


        public Action OnFechou { get; internal set; }


        /// <summary>
        /// Ação que executa quando o formulario de CadastroUsuario for fechado
        /// </summary>
        private void CadastroUsuarios_OnFechou()
        {
            // The form is cleared before it is hidden, so the next "Novo" opens with empty fields.
            CadastroUsuarios.RegistroLimpar();
            GrdCadUsuario.Visibility = Visibility.Hidden;
            CadastroUsuarios.Visibility = Visibility.Hidden;
            Registro_Pesquisar(tipoBusca.usuarios);
            ExibirGrid(tipoBusca.usuarios);
        }

        /// <summary>
        /// Ação que executa quando o formulario de CadastroGrupo for fechado
        /// </summary>
        private void CadastroGrupos_OnFechou()
        {
            // Clears the form for the same reason as the user form, so a new group starts blank.
            CadastroGrupos.RegistroLimpar();
            GrdCadGrupo.Visibility = Visibility.Hidden;
            CadastroGrupos.Visibility = Visibility.Hidden;
            Registro_Pesquisar(tipoBusca.grupos);
            ExibirGrid(tipoBusca.grupos);
        }

        /// <summary>
        /// Apresenta a tela de Cad Usuarios
        /// </summary>
        private void MostrarCadUsuario()
        {
            CadastroUsuarios.OnFechou += CadastroUsuarios_OnFechou;
            // The semi-transparent overlay grid and the form inside it both start Hidden, so both
            // must be made visible.
            GrdCadUsuario.Visibility = Visibility.Visible;
            CadastroUsuarios.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Apresenta a tela de Cad Grupo
        /// </summary>
        private void MostrarCadGrupo()
        {
            CadastroGrupos.OnFechou += CadastroGrupos_OnFechou;
            GrdCadGrupo.Visibility = Visibility.Visible;
            CadastroGrupos.Visibility = Visibility.Visible;
        }


        /// <summary>
        /// Realiza a busca de todos os usuarios e exibe no grid
        /// </summary>
        private void Registro_Pesquisar(tipoBusca tipo = tipoBusca.usuarios)
        {
            var arq = string.Empty;
            switch (tipo)
            {
                case tipoBusca.usuarios:
                    arq = "arqConfig";
                    break;
                case tipoBusca.grupos:
                    arq = "arqGruposConfig";
                    break;
                // Any other value falls back to the users file.
                default:
                    arq = "arqConfig";
                    break;
            }

            // Both grids are emptied whatever the type, so the grid not being loaded stays empty.
            // ExibirGrid reloads a grid before showing it, which keeps this from being seen.
            dgUsuarios.Items.Clear();
            dgGrupos.Items.Clear();
            // The file is read on every refresh. If it is missing, the exception is not caught in
            // the constructor path.
            string json = File.ReadAllText(Zenlenex_Framework.Util.Funcoes.CurrentDirectory + $"\\Configuracoes\\{arq}.json");

            if (tipo == tipoBusca.usuarios)
            {
                var Cadastros = JsonConvert.DeserializeObject<CadastroConfig>(json).Cadastros.TbCadastroLogins.Row;
                // Users are soft-deleted: any record whose CadSenha contains "-deletado" stays in
                // the file but is left out of the grid and of IdUsuarios.
                foreach (var item in Cadastros.Where(x => !x.CadSenha.Contains("-deletado")).ToList())
                {
                    dgUsuarios.Items.Add(item);
                    IdUsuarios.Add(item.CadIdLogin.ToInt());
                }
            }
            else
            {
                var CadastrosGrupos = JsonConvert.DeserializeObject<CadastroGrupoConfig>(json).CadastrosGrupos.TbCadastroGrupo.Row;
                // Groups use the same soft-delete marker, but it is checked in CadDescGrupo
                // instead.
                foreach (var item in CadastrosGrupos.Where(x => !x.CadDescGrupo.Contains("-deletado")).ToList())
                {
                    dgGrupos.Items.Add(item);
                }
            }
        }


        /// <summary>
        /// Abre a tela de cadastro de usuarios
        /// </summary>
        private void BtnAddUsuario_Click(object sender, RoutedEventArgs e)
        {
            MostrarCadUsuario();
        }
        /// <summary>
        /// Fecha a tela de cadastro de usuarios e exibe o menu principal
        /// </summary>
        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
        {
            OnFechou?.Invoke();
        }
        /// <summary>
        /// Busca o registro de um usuario e envia os dados para os campos do formulario de cadastro
        /// </summary>
        private void btnEditarUsuario_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //Pega o numero do ID do usuario selecionado
                int id = Helper.RetornaTextoCelula(2, e).ToInt();
                // The record is loaded into the form before the overlay becomes visible, so the
                // form never shows stale fields.
                CadastroUsuarios.Show(id);
                MostrarCadUsuario();
            }
            catch (Exception ex)
            {
                // Any failure, such as unparsable cell text or an error while loading, is
                // swallowed and nothing is opened.
                return;
            }
        }

        /// <summary>
        /// Deleta um registro de usuario a partir da referência do ID
        /// </summary>
        private void btnDeletarUsuario_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses the same index 2 as the edit handler, so it must follow the same column
                // order.
                int id = Helper.RetornaTextoCelula(2, e).ToInt();
                CadastroUsuarios.Deletar(id);
                // With no argument this reloads the users list, which is the default.
                Registro_Pesquisar();
            }
            catch (Exception ex)
            {
                return;
            }
        }

        /// <summary>
        /// Abre a tela de cadastro de grupos
        /// </summary>
        private void BtnAddGrupo_Click(object sender, RoutedEventArgs e)
        {
            MostrarCadGrupo();
        }
        /// <summary>
        /// Alterna a escolha do grid a ser exibido
        /// </summary>
        private void BtnAlterarView_Click(object sender, RoutedEventArgs e)
        {
            // The current state is read from which grid is visible, so the button always switches
            // to the other list.
            if (dgGrupos.Visibility != Visibility.Visible)
                ExibirGrid(tipoBusca.grupos);
            else
                ExibirGrid();
        }

        /// <summary>
        /// Exibi o Grid selecionado e registra a pesquisa 
        /// </summary>
        private void ExibirGrid(tipoBusca tipo = tipoBusca.usuarios)
        {
            if(tipo == tipoBusca.grupos)
            {
                Registro_Pesquisar(tipoBusca.grupos);
                txtGridAtivo.Text = "Ver Usuários";
                dgUsuarios.Visibility = Visibility.Hidden;
                dgGrupos.Visibility = Visibility.Visible;
            }
            else
            {
                Registro_Pesquisar(tipoBusca.usuarios);
                txtGridAtivo.Text = "Ver Grupos";
                dgGrupos.Visibility = Visibility.Hidden;
                dgUsuarios.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Busca o registro de um grupo e envia os dados para os campos do formulario de cadastro
        /// </summary>
        private void btnEditarGrupo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //Pega o numero do ID do grupo selecionado
                int id = Helper.RetornaTextoCelula(2, e).ToInt();
                CadastroGrupos.Show(id);
                MostrarCadGrupo();
            }
            catch (Exception ex)
            {
                return;
            }
        }

        /// <summary>
        /// Deleta um registro de Grupo a partir da referência do ID
        /// </summary>
        private void btnDeletarGrupo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Index 2 is also the ID column in dgGrupos, which has the same two button columns
                // before it.
                int id = Helper.RetornaTextoCelula(2, e).ToInt();
                CadastroGrupos.Deletar(id);
                Registro_Pesquisar(tipoBusca.grupos);
            }
            catch (Exception ex)
            {
                return;
            }
        }

        /// <summary>
        /// Tipo de registro a ser pesquisado e exibido
        /// </summary>
        private enum tipoBusca
        {
            usuarios = 0,
            grupos = 1
        }
    }
}
