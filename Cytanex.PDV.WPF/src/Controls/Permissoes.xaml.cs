/*
 * Builds and edits a permission list for a single group, read from JSON configuration. Show loads
 * the login and group configurations, then Registro_Preencher turns each of the group's permission
 * rows into one button in GridScrollPermissoes. The rows are filtered by the search box, and a
 * module header is added wherever the module changes. Each button carries an editor, and the
 * editor's Tag holds the option code. A checkbox toggle or a text box losing focus writes the
 * value to the group, then copies it to every login in that group, saving both JSON files. Show
 * must run before editing, because the save path and the list read the configurations it loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using static Cytanex.PDV.WPF.Helper;
using CalreDor.Code;
using Cytanex.PDV.WPF.Style;
using Zenlenex_Framework;
using Zenlenex_Framework.Util;

namespace Cytanex.PDV.WPF.Controls
{
    /// <summary>
    /// Interaction logic for Permissoes.xaml
    /// </summary>
    public partial class Permissoes : UserControl
    {
        #region ::: Propriedades :::

        /// <summary>
        /// Login configuration loaded by Show. Each save writes into its login and login-permission
        /// tables and persists them.
        /// </summary>
        public CadastroConfig CadastroConfigs { get; private set; }
        /// <summary>
        /// Group configuration loaded by Show. It is the source of the listed rows and the first
        /// target of every save.
        /// </summary>
        public CadastroGrupoConfig CadastroGrupoConfig { get; private set; }
        /// <summary>
        /// Group whose permissions are listed and saved. It must be set before Show, and zero makes
        /// Registro_Preencher return without touching the grid.
        /// </summary>
        public int IdGrupoPermissao { private get; set; }
        /// <summary>
        /// Raised by the exit button. The control does not hide or close itself, so the host must
        /// act on this.
        /// </summary>
        public Action OnFechou { get; set; }

        #endregion

        #region ::: Metodos Principais :::

        public Permissoes()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Reloads both JSON files on every call, so edits made elsewhere since the last Show are
        /// picked up before the grid is rebuilt.
        /// </summary>
        public new void Show()
        {
            //Busca Config JSON do Cadastro
            this.CadastroConfigs = Util.LerJsonConfiguracao();
            this.CadastroGrupoConfig = Util.LerJsonConfiguracaoGrupo();
            Registro_Preencher();
        }
        /// <summary>
        /// Empties the grid's children and rows. With true, it adds one row holding a centred
        /// message panel, which is how both "no results" and a failed fill are shown.
        /// </summary>
        private void Registro_LimparGrid(bool xSemRegistro)
        {
            GridScrollPermissoes.Children.Clear();
            GridScrollPermissoes.RowDefinitions.Clear();

            if (xSemRegistro)
            {
                GridScrollPermissoes.Tag = null;

                RowDefinition row_NenhumRegistro = new RowDefinition();
                GridScrollPermissoes.RowDefinitions.Add(row_NenhumRegistro);

                Button BrdSemProd = new Button();
                BrdSemProd.Name = "BrdSemProd";
                BrdSemProd.Background = (Brush)FindResource("Grid_Linha");
                BrdSemProd.Focusable = false;
                BrdSemProd.Margin = new Thickness(0, 0, 2, 0);
                BrdSemProd.Padding = new Thickness(20);
                BrdSemProd.Tag = GridScrollPermissoes;
                BrdSemProd.Template = (ControlTemplate)FindResource("BotaoPermissao");
                BrdSemProd.OverridesDefaultStyle = true;
                BrdSemProd.VerticalContentAlignment = VerticalAlignment.Center;
                BrdSemProd.HorizontalContentAlignment = HorizontalAlignment.Center;
                BrdSemProd.Cursor = Cursors.Hand;

                TextBlock Txt_Mensagem = new TextBlock();
                Txt_Mensagem.FontSize = 24;
                Txt_Mensagem.Inlines.Add(new System.Windows.Documents.Run { Text = "Nenhum Produto foi Encontrado" });
                Txt_Mensagem.TextAlignment = TextAlignment.Center;
                Txt_Mensagem.HorizontalAlignment = HorizontalAlignment.Center;
                Txt_Mensagem.VerticalAlignment = VerticalAlignment.Center; 
                BrdSemProd.Content = Txt_Mensagem;
                GridScrollPermissoes.Children.Add(BrdSemProd);

                Grid.SetRow(BrdSemProd, GridScrollPermissoes.RowDefinitions.Count - 1);
                Grid.SetColumn(BrdSemProd, 0);
            }
        }
        /// <summary>
        /// Rebuilds the whole list from the group configuration. Any exception during the build,
        /// such as a malformed description or configurations not yet loaded, replaces the partial
        /// grid with the message panel.
        /// </summary>
        private void Registro_Preencher()
        {
            if (IdGrupoPermissao == 0) return;

            try
            {     
                // An empty search box gives an empty filter, and every string contains the empty
                // string, so all of the group's rows are listed.
                string z_Filtro = TxtPesquisar.Text.Trim().ToLower();

                GridScrollPermissoes.Tag = null;

                Registro_LimparGrid(false);

                int z_Seq = 0;
                string z_Modulo = "";

                // The filter is matched against the whole description string, not only the module
                // name. The title and hint text can therefore also produce a match. Rows are taken
                // in stored order.
                foreach (var i in CadastroGrupoConfig.CadastrosGrupos.TbCadastroGrupoPermissoes.Row.Where(s => s.CadIdGrupo == IdGrupoPermissao && VerificarModulo(Converte.ToInt(s.CadCodOpcao)).ToLower().Contains(z_Filtro)))
                {
                    z_Seq++;

                    RowDefinition row_Seq = new RowDefinition();
                    GridScrollPermissoes.RowDefinitions.Add(row_Seq);

                    // The description is read as pipe-separated fields. Index 0 is the option
                    // code, 1 the module, 2 the title, 3 the hint text and 4 the editor type. An
                    // enum member without a Description returns its bare name, which has no pipes,
                    // so z_Campos[1] throws and the catch shows the empty-result panel.
                    string[] z_Campos = VerificarModulo(Converte.ToInt(i.CadCodOpcao)).Split('|');

                    // Headers are emitted only when the module differs from the previous row's
                    // module. If one module's rows are not consecutive in storage, that module
                    // gets a second header.
                    if (z_Modulo != z_Campos[1])
                    {
                        z_Modulo = z_Campos[1];

                        // The header takes the row just added for this record, and a new row is
                        // then added for the detail. For example, the first record adds row 0, the
                        // header goes to row 0, row 1 is added, and the detail lands in row 1. A
                        // second record of the same module adds row 2 and lands there.
                        Button BtnCabecalho = RetornaBtnCabecalho(z_Modulo);
                        GridScrollPermissoes.Children.Add(BtnCabecalho);

                        Grid.SetRow(BtnCabecalho, GridScrollPermissoes.RowDefinitions.Count - 1);

                        z_Seq=0;

                        RowDefinition row_Modulo = new RowDefinition();
                        GridScrollPermissoes.RowDefinitions.Add(row_Modulo);
                    }

                    // Field 4 of the description selects the editor type, and the stored group
                    // value becomes the editor's initial content.
                    Button xBtnDetalhe = RetornaBtnPermissao(Converte.CInt(z_Campos[0]), Converte.CString(z_Campos[2]), Converte.CString(z_Campos[3]),Converte.CInt(z_Campos[4]), Converte.CDecimal(0,2), Converte.CString(i.CadVPermissao), z_Seq % 2 == 0);

                    GridScrollPermissoes.Children.Add(xBtnDetalhe);

                    Grid.SetRow(xBtnDetalhe, GridScrollPermissoes.RowDefinitions.Count - 1);
                }
            }
            catch (Exception) { Registro_LimparGrid(true); }
            finally { this.UpdateLayout(); }
        }
        /// <summary>
        /// Maps the numeric option code to the enum and returns its description string, which
        /// carries the pipe-separated fields read by Registro_Preencher.
        /// </summary>
        private string VerificarModulo(int cadCodOpcao)
        {
            return GetDescription(Converte.CEnum<TpModulo>(cadCodOpcao));
        }
        /// <summary>
        /// Finds the enum member by name through reflection and reads its DescriptionAttribute.
        /// When the member has no attribute, or the attribute's description is null, the value's
        /// ToString is returned instead.
        /// </summary>
        public string GetDescription(TpModulo xTpModulo)
        {
            var type = xTpModulo.GetType();
            var memInfo = type.GetMembers().Where(w => w.Name == Enum.GetName(type, xTpModulo)).FirstOrDefault();
            var description = memInfo?.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();
            if (!(description is DescriptionAttribute attr) || attr.Description == null)
                return xTpModulo.ToString();
            return attr.Description;
        }
        /// <summary>
        /// Lays out a 2x2 grid. The star-width left column holds the title on row 0 and the hint on
        /// row 1. The 200-unit right column holds the editor, spanning both rows.
        /// </summary>
        private Button RetornaBtnPermissao(int xCodOpcao, string xDescOpcao, string xInfOpcao, int xTpOpcao ,decimal vMax,  string vPermissao, bool xAlternada)
        {          
            Button BrdMdl = new Button();
            BrdMdl.Name = "BrdPerm" + xCodOpcao.ToString();           
            BrdMdl.Focusable = false;
            BrdMdl.Background = (Brush)FindResource("Grid_Linha");
            BrdMdl.Margin = new Thickness(0, 0, 4, 4);
            BrdMdl.Padding = new Thickness(0, 0, 0, 0);
            BrdMdl.Tag = GridScrollPermissoes;
            BrdMdl.Template = (ControlTemplate)FindResource("BotaoPermissao");
            BrdMdl.OverridesDefaultStyle = true;

            BrdMdl.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            BrdMdl.BorderThickness = new Thickness(0);
            BrdMdl.Cursor = null;

            BrdMdl.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            BrdMdl.VerticalContentAlignment = VerticalAlignment.Stretch;

            Grid xGrid = new Grid();
            xGrid.Margin = new Thickness(-1);
            xGrid.ShowGridLines = false;

            RowDefinition rowCab = new RowDefinition();
            rowCab.Height = new GridLength(1, GridUnitType.Star); 
            xGrid.RowDefinitions.Add(rowCab);

            RowDefinition rowCor = new RowDefinition();
            rowCor.Height = new GridLength(1, GridUnitType.Star);    
            xGrid.RowDefinitions.Add(rowCor);

            ColumnDefinition col1 = new ColumnDefinition();
            col1.Width = new GridLength(1, GridUnitType.Star);
            xGrid.ColumnDefinitions.Add(col1);

            ColumnDefinition col2 = new ColumnDefinition();
            col2.Width = new GridLength(200);
            xGrid.ColumnDefinitions.Add(col2);

            // Hidden copy of the option code. With no row or column set, it sits in cell 0,0
            // behind the title.
            TextBlock Txt_Cod = new TextBlock();
            Txt_Cod.Text = xCodOpcao.ToString();
            Txt_Cod.Visibility = Visibility.Hidden;
           xGrid.Children.Add(Txt_Cod);

            TextBlock Txt_Cab = new TextBlock();
            Txt_Cab.Text = xDescOpcao;
            Txt_Cab.FontSize = 17;
            Txt_Cab.Foreground = new SolidColorBrush(Color.FromArgb(255, 50, 50, 50));
            Txt_Cab.Margin = new Thickness(10, 5, 0, 0);
            Txt_Cab.TextWrapping = TextWrapping.Wrap;
            Txt_Cab.FontWeight = FontWeights.Bold;
            Txt_Cab.VerticalAlignment = VerticalAlignment.Bottom;
            xGrid.Children.Add(Txt_Cab);
            Grid.SetRow(Txt_Cab, 0);
            Grid.SetColumn(Txt_Cab, 0);

            TextBlock Txt_Inf = new TextBlock();
            Txt_Inf.Text = xInfOpcao;
            Txt_Inf.FontSize = 12;
            Txt_Inf.Foreground = new SolidColorBrush(Color.FromArgb(255, 70, 70, 70));
            Txt_Inf.Margin = new Thickness(10, 0, 0, 5);
            Txt_Inf.TextWrapping = TextWrapping.Wrap;
            Txt_Inf.VerticalAlignment = VerticalAlignment.Top;
            xGrid.Children.Add(Txt_Inf);
            Grid.SetRow(Txt_Inf, 1);
            Grid.SetColumn(Txt_Inf, 0);

            // A type code outside 0 to 4 leaves this as an empty plain Control, so the row shows
            // no editor.
            Control xPermissao = new Control();
            switch (xTpOpcao)
            {
                case 0: //CHEKBOX
                    // The stored text is converted to an int and then to a bool for the initial
                    // state.
                    CheckBox x_Check = new CheckBox()
                    {
                        Tag = xCodOpcao,
                        IsChecked = Converte.CBool(Converte.CInt(vPermissao)),
                        Template = CheckReferencia.Template
                    };

                    // Checked and Unchecked share a handler, so every toggle saves immediately.
                    x_Check.Checked += XOpcaoCheck_Checked;
                    x_Check.Unchecked += XOpcaoCheck_Checked;
                    xPermissao = x_Check;

                    break;

                case 1: //CAIXA DE TEXTO NUMERICO SEM DECIMAIS
                    // Whole numbers only, up to 7 characters.
                    MaskTextBox x_TxtNumero = new MaskTextBox()
                    {
                        Tag = xCodOpcao,
                        Mask = TextBoxMask.Numero,
                        CasasDecimais = 0,
                        MaxLength = 7,
                        Text = vPermissao
                    };
                    x_TxtNumero.GotFocus += XOpcaoTxt_GotFocus;
                    x_TxtNumero.LostFocus += XOpcaoTxt_LostFocus;
                    x_TxtNumero.TextAlignment = TextAlignment.Center;
                    xPermissao = x_TxtNumero;
                    break;

                case 2: //CAIXA DE TEXTO NORMAL
                    TextBox x_TxtNormal = new TextBox()
                    {
                        Tag = xCodOpcao,
                        Text = vPermissao,
                        MaxLength = 7
                    };
                    x_TxtNormal.GotFocus += XOpcaoTxt_GotFocus;
                    x_TxtNormal.LostFocus += XOpcaoTxt_LostFocus;
                    x_TxtNormal.TextAlignment = TextAlignment.Center;
                    xPermissao = x_TxtNormal;
                    break;

                // The stored value is reformatted with "F2", so a value read as 3.5 is shown as
                // 3.50. This is the only case where the text differs from the stored string.
                case 3: //CAIXA DE TEXTO COM DECIMAIS
                    MaskTextBox x_TxtDecimais = new MaskTextBox()
                    {
                        Tag = xCodOpcao,
                        Mask = TextBoxMask.Numero,
                        Text = Converte.CDecimal(vPermissao, 2).ToString("F2"),
                        CasasDecimais = 2,
                        MaxLength = 9,
                    };
                    x_TxtDecimais.GotFocus += XOpcaoTxt_GotFocus;
                    x_TxtDecimais.LostFocus += XOpcaoTxt_LostFocus;
                    x_TxtDecimais.TextAlignment = TextAlignment.Center;
                    xPermissao = x_TxtDecimais;
                    break;

                case 4: //CAIXA DE TEXTO COM DATA
                    MaskTextBox x_TxtData = new MaskTextBox()
                    {
                        Tag = xCodOpcao,
                        Mask = TextBoxMask.Data,
                        Text=vPermissao
                    };
                    x_TxtData.GotFocus += XOpcaoTxt_GotFocus;
                    x_TxtData.LostFocus += XOpcaoTxt_LostFocus;
                    x_TxtData.TextAlignment = TextAlignment.Center;
                    xPermissao = x_TxtData;
                    break;
            }

            xPermissao.HorizontalAlignment = HorizontalAlignment.Center;
            xPermissao.VerticalAlignment = VerticalAlignment.Center;

            // Only editors that are TextBox instances get the fixed 150x25 size, so the checkbox
            // keeps its template's size.
            if (xPermissao is TextBox)
            {
                xPermissao.Width = 150;
                xPermissao.Height = 25;
            }

            xGrid.Children.Add(xPermissao);
            Grid.SetRow(xPermissao, 0);
            Grid.SetRowSpan(xPermissao, 2);
            Grid.SetColumn(xPermissao, 1);

            BrdMdl.Content = xGrid;
            return BrdMdl;
        }
        /// <summary>
        /// Builds a module header as a non-focusable button with 25-point bold text. It gets no
        /// explicit column, so it falls in column 0 of the list grid.
        /// </summary>
        private Button RetornaBtnCabecalho(string xDescModulo)
        {
            Button BrdCabModulo = new Button()
            {
                Focusable = false,
                Background = (Brush)FindResource("Grid_Linha"),
                Margin = new Thickness(5, 20, 0, 10),
                Padding = new Thickness(0, 0, 0, 0),
                Tag = GridScrollPermissoes,
                Template = (ControlTemplate)FindResource("BotaoPermissao"),
                OverridesDefaultStyle = true,

                BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF"),
                BorderThickness = new Thickness(0),
                Cursor = Cursors.Arrow,

                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch
            };

            Grid xGrid = new Grid();
            xGrid.Margin = new Thickness(-1);
            xGrid.ShowGridLines = false;

            TextBlock Txt_Cabecalho = new TextBlock();
            Txt_Cabecalho.Text = xDescModulo;
            Txt_Cabecalho.FontSize = 25;
            Txt_Cabecalho.FontWeight = FontWeights.Bold;
            Txt_Cabecalho.Name = "txtDescModulo";
            Txt_Cabecalho.Margin = new Thickness(0);
            xGrid.Children.Add(Txt_Cabecalho);

            BrdCabModulo.Content = xGrid;
            return BrdCabModulo;
        }
        #endregion

        #region ::: Salvar :::

        /// <summary>
        /// Saves on focus loss rather than per keystroke. The text is stored exactly as the box
        /// holds it.
        /// </summary>
        private void XOpcaoTxt_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox Smd= sender as TextBox;
            int z_CodOpcao = Converte.CInt(Smd.Tag);
            string z_StrPermissao = Smd.Text.ToString();

            Registro_SalvarPermissao(z_CodOpcao, z_StrPermissao);
        }
        private void XOpcaoTxt_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox Smd = sender as TextBox;

            string descBtn=Smd.Text;
        }
        /// <summary>
        /// The checked state is converted to an int and saved as its string form.
        /// </summary>
        private void XOpcaoCheck_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox Smd = sender as CheckBox;
            int z_CodOpcao = Converte.CInt(Smd.Tag);
            string z_StrPermissao = Converte.CInt(Smd.IsChecked).ToString();

            Registro_SalvarPermissao(z_CodOpcao, z_StrPermissao);
        }
        /// <summary>
        /// Writes the value to the group first and saves the group file. It then walks every login
        /// whose group matches. A login with no entry for this option gets a new one. A login with
        /// existing entries has all of them overwritten. The login file is saved once per login,
        /// and it is not written at all when the group has no logins.
        /// </summary>
        private void Registro_SalvarPermissao(int codOpcao, string vPermissao)
        {
            CadastroGrupoConfig.CadastrosGrupos.TbCadastroGrupoPermissoes.Row.Where(x=>x.CadIdGrupo==IdGrupoPermissao && x.CadCodOpcao==codOpcao).FirstOrDefault().CadVPermissao= vPermissao;
            Util.SalvarJsonConfiguracaoGrupo(CadastroGrupoConfig);

            foreach (var row in CadastroConfigs.Cadastros.TbCadastroLogins.Row.Where(x => x.CadIdGrupoPermissao == IdGrupoPermissao).ToList())
            {
                // A count of zero means the login has never had this option. That login takes the
                // insert path, which saves the file itself before the save below runs again.
                if(CadastroConfigs.Cadastros.TbCadastroLoginPermissoes.Row.Where(x=>x.CadCodOpcao == codOpcao && x.CadIdLogin == row.CadIdLogin).ToList().Count==0)
                {
                   AdicionarPermissaoAoUsuario(row.CadIdLogin, codOpcao, vPermissao);
                }
                else
                {
                    foreach (var i in CadastroConfigs.Cadastros.TbCadastroLoginPermissoes.Row.Where(x => x.CadCodOpcao == codOpcao && x.CadIdLogin == row.CadIdLogin))
                    {
                        i.CadVPermissao = vPermissao;
                    }
                }

                Util.SalvarJsonConfiguracao(CadastroConfigs);
            }
        }

        /// <summary>
        /// Public, with an optional configuration argument, so callers can add a permission to a
        /// configuration other than the loaded one. Without that argument it uses CadastroConfigs.
        /// </summary>
        public void AdicionarPermissaoAoUsuario(long xIdLogin, int xCod, string xValorPermissao, CadastroConfig Usuarios = null)
        {
            if (Usuarios == null) Usuarios = CadastroConfigs;

            // New id is the current highest id plus one, or 1 when the table is empty. For
            // example, existing ids 3 and 7 give 8.
            long xMaxId = (Usuarios.Cadastros.TbCadastroLoginPermissoes.Row.OrderByDescending(s => s.CadIdPermissao).FirstOrDefault()?.CadIdPermissao ?? 0) + 1;

            List<TbCadastroLoginPermissoesRow> xNewPerm = new List<TbCadastroLoginPermissoesRow>();
            TbCadastroLoginPermissoesRow z_row = new TbCadastroLoginPermissoesRow { CadIdPermissao = xMaxId, CadIdLogin = xIdLogin, CadCodOpcao = xCod, CadVPermissao = xValorPermissao };
            xNewPerm.Add(z_row);
            Usuarios.Cadastros.TbCadastroLoginPermissoes.Row.AddRange(xNewPerm);
            // Persists the configuration that received the row, which may be the one passed in
            // rather than CadastroConfigs.
            Util.SalvarJsonConfiguracao(Usuarios);
        }

        #endregion

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            OnFechou?.Invoke();
        }

        /// <summary>
        /// Rebuilds the whole list on every keystroke in the search box.
        /// </summary>
        private void TxtPesquisar_TextChanged(object sender, TextChangedEventArgs e)
        {
            Registro_Preencher();
        }
    }
}
