/*
 * Builds a store-settings form from the TbLojaConfigs rows of the configuration returned by
 * Util.LerJsonConfiguracao, then writes edited values back into that same object and saves it.
 * Registro_Preencher groups the rows by LojX005FXGrupoConfig, adds a heading for each group, and
 * packs each row's title and input into line-level sub-grids whose star widths come from
 * LojX005FXWidth. Each input's Tag holds an int pair of control type and LojCod. Registro_Salvar
 * walks the logical tree with GetControles and uses that pair to find the matching row and set its
 * LojVConfig.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections;
using CalreDor.Code;
using Zenlenex_Framework.Util;

namespace Cytanex.PDV.WPF.Controls
{
    /// <summary>
    /// Interaction logic for LojaConfigs.xaml
    /// </summary>
    public partial class LojaConfigs : UserControl
    {
        /// <summary>
        /// Invoked by the close button. The setter is internal, so the hosting code assigns the
        /// callback.
        /// </summary>
        public Action OnFechou { get; internal set; }

        /// <summary>
        /// Registro_Salvar changes these rows in place and then serializes the whole object, so the
        /// values saved come from whatever instance this property holds at save time.
        /// </summary>
        public CadastroConfig CadastroConfig { get; private set; }

        /// <summary>
        /// Width budget for one line of fields. A new sub-grid line starts when the running width
        /// plus the next field's width reaches this value.
        /// </summary>
        const int WidthMaximo = 632;

        public LojaConfigs()
        {
            InitializeComponent();
            // The configuration must be loaded before the panel is filled, because the fill reads
            // its rows.
            CadastroConfig = Util.LerJsonConfiguracao();
            Registro_Preencher(CadastroConfig.Cadastros.TbLojaConfigs.Row);
        }

        public void Show()
        {
            // Only rereads the configuration and does not rebuild the panel. A later save still
            // matches controls to the newly read rows by LojCod.
            CadastroConfig = Util.LerJsonConfiguracao();
        }

        /// <summary>
        /// Creates a two-row sub-grid, with titles in row 0 and inputs in row 1, both sized to
        /// content. Its first column gets star weight xColuna, and later columns share the width in
        /// proportion to their weights, so weights 300 and 200 give 60% and 40%.
        /// </summary>
        private Grid ConfiguraNovaGrid(int xColuna)
        {
            Grid grid = new Grid();
            RowDefinition row1 = new RowDefinition();
            row1.Height = GridLength.Auto;
            RowDefinition row2 = new RowDefinition();
            row2.Height = GridLength.Auto;
            ColumnDefinition columnDef1 = new ColumnDefinition();
            columnDef1.Width = new GridLength(xColuna, GridUnitType.Star);
            grid.RowDefinitions.Add(row1);
            grid.RowDefinitions.Add(row2);
            grid.ColumnDefinitions.Add(columnDef1);
            return grid;
        }

        /// <summary>
        /// Retorna uma lista de controles, do tipo "T"
        /// </summary>
        public static IEnumerable<T> GetControles<T>(DependencyObject xObj) where T : DependencyObject
        {
            // A null root yields nothing. The walk is depth-first and yields a matching parent
            // before its descendants. Logical children that are not DependencyObjects, such as
            // plain strings, are neither yielded nor descended into.
            if (xObj != null)
            {
                foreach (object vChild in LogicalTreeHelper.GetChildren(xObj))
                {
                    //se for do tipo DependencyObject
                    if (vChild is DependencyObject)
                    {
                        DependencyObject xControle = (DependencyObject)vChild;

                        //verifica se tipo "T"
                        if (xControle is T)
                            yield return ((T)xControle);

                        foreach (T xControleChild in GetControles<T>(xControle))
                            yield return xControleChild;
                    }
                }
            }
        }

        /// <summary>
        /// Throws away the current panel contents and rebuilds headings, sub-grids and inputs from
        /// the rows. Any exception stops the build silently at the outer catch.
        /// </summary>
        private void Registro_Preencher(List<TbLojaConfigsRow> list)
        {
            try
            {
                GridScrollConfig.Children.Clear();
                GridScrollConfig.RowDefinitions.Clear();
                GridScrollConfig.ShowGridLines = false;
                GridScrollConfig.ColumnDefinitions.Clear();

                string xGrupo = "";
                int xColunaWidth = 0;
                Grid subGrid = null;

                // Sorting keeps rows of the same group together, which matters because a heading
                // is only emitted when the key changes. OrderBy is stable, so rows within a group
                // keep their list order.
                foreach (var row in list.OrderBy(x => x.LojX005FXGrupoConfig))
                {
                    if (xGrupo != Converte.CString(row.LojX005FXGrupoConfig))
                    {
                        xGrupo = Converte.CString(row.LojX005FXGrupoConfig);

                        GridScrollConfig.RowDefinitions.Add(new RowDefinition());

                        TextBlock vCelula = new TextBlock();
                        vCelula.Name = "txtCabec" + Guid.NewGuid().ToString().Replace("-", "");
                        // The first three characters of the group key are its sort prefix
                        // ("40-Ponto de Venda" shows as "Ponto de Venda"). A group key shorter
                        // than three characters throws here, and the catch at the end then leaves
                        // the panel only partly built.
                        vCelula.Text = xGrupo.Substring(3);
                        vCelula.FontSize = 21;
                        vCelula.Margin = new Thickness(5, 10, 0, 10);
                        GridScrollConfig.Children.Add(vCelula);
                        Grid.SetRow(vCelula, GridScrollConfig.RowDefinitions.Count - 1);

                        // Setting the running width to the maximum makes the next field meet the
                        // >= test below, so the first field after a heading always opens a new
                        // sub-grid.
                        xColunaWidth = WidthMaximo;
                    }

                    // With widths 300, 200 and 200, the first field gives 632+300 >= 632, so a new
                    // grid starts and the sum becomes 300. The second gives 300+200=500 < 632, so
                    // a column is added and the sum becomes 500. The third gives 500+200=700 >=
                    // 632, so another new grid starts.
                    if (xColunaWidth + Converte.ToInt(row.LojX005FXWidth) >= WidthMaximo)
                    {
                        subGrid = ConfiguraNovaGrid(Converte.ToInt(row.LojX005FXWidth));
                        GridScrollConfig.Children.Add(subGrid);

                        GridScrollConfig.RowDefinitions.Add(new RowDefinition());
                        Grid.SetRow(subGrid, GridScrollConfig.RowDefinitions.Count - 1);

                        xColunaWidth = 0;
                    }
                    else
                    {
                        // Adds a column to the sub-grid created by an earlier row on the same
                        // line.
                        ColumnDefinition vColunaDef = new ColumnDefinition();
                        vColunaDef.Width = new GridLength(Converte.ToInt(row.LojX005FXWidth), GridUnitType.Star);
                        subGrid.ColumnDefinitions.Add(vColunaDef);
                    }

                    xColunaWidth += Converte.ToInt(row.LojX005FXWidth); 

                    TextBlock vTextTitulo = new TextBlock();
                    vTextTitulo.Margin = new Thickness(10, 0, 0, 0);
                    vTextTitulo.Name = "lblTitulo" + Guid.NewGuid().ToString().Replace("-", "");
                    vTextTitulo.Text = Converte.CString(row.LojDescConfig);
                    vTextTitulo.VerticalAlignment = VerticalAlignment.Bottom;
                    vTextTitulo.HorizontalAlignment = HorizontalAlignment.Left;

                    subGrid.Children.Add(vTextTitulo);
                    Grid.SetRow(vTextTitulo, 0);
                    // The title goes into the last column, which is the one just created for this
                    // row.
                    Grid.SetColumn(vTextTitulo, subGrid.ColumnDefinitions.Count - 1);

                    // An unknown control type, or type 0 with an unrecognised
                    // LojX005FXTpTxtZenlenex, keeps a plain Control. That control is still tagged
                    // and added, but Registro_Salvar skips it.
                    Control vControl = new Control();
                    switch (Converte.CInt(row.LojX005FXTpControle))
                    {
                        case 0:
                            switch (Converte.CString(row.LojX005FXTpTxtZenlenex))
                            {
                                case "Texto":
                                    vControl = new TextBox() { Text = Converte.CString(row.LojVConfig), Margin = new Thickness(10, 0, 0, 5) };
                                    break;
                                case "Numero":
                                    Style.MaskTextBox vMaskTextBoxNum = new Style.MaskTextBox();
                                    vMaskTextBoxNum.Mask = Cytanex.PDV.WPF.Style.TextBoxMask.Numero;
                                    vMaskTextBoxNum.Margin = new Thickness(10, 0, 0, 5);
                                    // The limit equals the digit count of Int64.MaxValue, which is
                                    // 19 characters.
                                    vMaskTextBoxNum.MaxLength = Int64.MaxValue.ToString().Length;
                                    vMaskTextBoxNum.CasasDecimais = 0;
                                    // If assigning the stored value fails, the box is left empty
                                    // and the form keeps building.
                                    try
                                    {
                                        vMaskTextBoxNum.Text = Converte.CString(row.LojVConfig);
                                    }
                                    catch { }
                                    vControl = vMaskTextBoxNum;
                                    break;
                            }
                            break;
                        case 1:
                            ComboBox vCombo = new ComboBox();
                            vCombo.IsSynchronizedWithCurrentItem = true;
                            vCombo.IsEditable = true;
                            vCombo.Margin = new Thickness(10, 0, 0, 5);
                            // Labels are separated by "|", and empty entries are dropped.
                            string[] vArrayItens = Converte.CString(row.LojX005FXItemDropZenlenex).Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            // When min equals max, the label list is the item list as given.
                            // Otherwise items are generated from LojX005FXVmin to LojX005FXVmax in
                            // LojX005FXAcresc steps. Each value has "." replaced with "," before
                            // conversion.
                            if (Converte.ToDecimal(row.LojX005FXVmin.Replace(".", ","), 4) == Converte.ToDecimal(row.LojX005FXVmax.Replace(".", ","), 4))
                            {
                                for (int i = 0; i < vArrayItens.Length; i++)
                                {
                                    // A literal "null" label produces no item.
                                    if (vArrayItens[i] != "null")
                                    {
                                        ComboBoxItem vComboItem = new ComboBoxItem();
                                        vComboItem.Content = vArrayItens[i];
                                        vComboItem.Tag = vArrayItens[i];

                                        if (vArrayItens[i] == Converte.CString(row.LojVConfig))
                                            vComboItem.IsSelected = true;

                                        vCombo.Items.Add(vComboItem);
                                    }
                                }
                            }
                            else
                            {
                                int vAuxCont = 0;
                                // With min 1, max 3, step 1 and labels "A|null|C", the value 1
                                // shows A with Tag "1", the value 2 is skipped because its label
                                // is "null", and the value 3 shows C with Tag "3". Labels map to
                                // generated positions by index.
                                for (decimal? vI = Converte.ToDecimal(row.LojX005FXVmin.Replace(".", ","), 4); vI <= Converte.ToDecimal(row.LojX005FXVmax.Replace(".", ","), 4); vI += Converte.ToDecimal(row.LojX005FXAcresc.Replace(".", ","), 4))
                                {
                                    ComboBoxItem vComboItem = new ComboBoxItem();
                                    if (vArrayItens.Length > 0 && vArrayItens.Length - (vAuxCont + 1) >= 0)
                                    {
                                        vComboItem.Content = vArrayItens[vAuxCont];

                                        if (vArrayItens[vAuxCont] == "null")
                                        {
                                            vAuxCont++;
                                            continue;
                                        }
                                            
                                    }
                                    else
                                    {
                                        // Once the labels run out, a single-label list reuses that
                                        // label for every remaining value. Any other list shows
                                        // the number itself.
                                        if(vArrayItens.Length == 1)
                                            vComboItem.Content = vArrayItens[0];
                                        else
                                            vComboItem.Content = vI.Value.ToString("G0");
                                    }

                                    // The Tag, and therefore the saved value, is always the
                                    // number, never the label.
                                    vComboItem.Tag = vI.Value.ToString("G0");

                                    // Selection compares the generated value with LojVConfig
                                    // converted to a decimal.
                                    if (vI.Value.Equals(Converte.ToDecimal(row.LojVConfig, 4)))
                                        vComboItem.IsSelected = true;

                                    vCombo.Items.Add(vComboItem);
                                    vAuxCont++;
                                }
                            }

                            vControl = vCombo;
                            break;
                        default:
                            break;
                    }

                    // Links the title to its input control.
                    vTextTitulo.Tag = vControl;
                    // Registro_Salvar reads this pair as [control type, LojCod] to locate the row
                    // to update.
                    vControl.Tag = new[] { Converte.ToInt(row.LojX005FXTpControle), Converte.ToInt(row.LojCod) };
                    vControl.VerticalAlignment = VerticalAlignment.Top;
                    vControl.Height = 25;

                    subGrid.Children.Add(vControl);
                    Grid.SetRow(vControl, 1);
                    Grid.SetColumn(vControl, subGrid.ColumnDefinitions.Count - 1);
                }
            }
            catch (Exception) { }
        }

        private void Registro_Salvar()
        {
            // Title TextBlocks are not Controls, so only input controls are visited here.
            foreach (Control vElementoControl in GetControles<Control>(GridScrollConfig))
            {
                if (vElementoControl?.Tag != null)
                {
                    try
                    {
                        int[] xTag = vElementoControl.Tag as int[];

                        // For a combo, the value is the selected item's Tag (the number or the
                        // label). If nothing is selected, it falls back to the typed text, since
                        // the combo is editable. Controls other than TextBox and ComboBox are
                        // skipped.
                        string xValor = "";
                        if (vElementoControl is TextBox)
                            xValor = (vElementoControl as TextBox).Text;
                        else if (vElementoControl is ComboBox)
                            xValor = Converte.CString(((vElementoControl as ComboBox).SelectedItem as ComboBoxItem)?.Tag ?? (vElementoControl as ComboBox).Text);
                        else
                            continue;

                        // Type 0 rows are written only when LojCod is non-zero, while type 1 rows
                        // are written for any code. If no row matches, FirstOrDefault returns null
                        // and the exception is swallowed per control, so the other controls still
                        // save.
                        if (xTag[0] == 0)
                        {
                            if (xTag[1] != 0)
                            {
                                CadastroConfig.Cadastros.TbLojaConfigs.Row.Where(x => x.LojCod == xTag[1]).FirstOrDefault().LojVConfig = xValor;
                            }
                        }
                        else if (xTag[0] == 1)
                        {
                            CadastroConfig.Cadastros.TbLojaConfigs.Row.Where(x => x.LojCod == xTag[1]).FirstOrDefault().LojVConfig = xValor;
                        }
                    }
                    catch { }
                }
            }

            // Saving and the success message happen after every control has been processed, even
            // if some of them were skipped by the catch above.
            Util.SalvarJsonConfiguracao(CadastroConfig);
            MessageBox.Show("Configurações salvas com sucesso.", "Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            OnFechou?.Invoke();
        }

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Failures from saving, such as the write in Util.SalvarJsonConfiguracao, are
                // shown in an error message box.
                Registro_Salvar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
