using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System.Windows;
using System.Windows.Media;
using PAP_GoFast_Desktop.Interfaces.User;

namespace PAP_GoFast_Desktop.Interfaces.UserConfig
{
    /// <summary>
    /// Lógica interna para WindowUserConfigEdit.xaml
    /// </summary>
    public partial class WindowUserConfigEdit : Window
    {
        /// <summary>
        /// Guarda o valor original do Background para poder quando recebe os dados
        /// do SQL poder alterar a cor de background para verde ... ao mesmo tempo que quando os
        /// dados estão incorretos o background pode ficar vermelho e depois com os dados corretos
        /// volta a cor original guardada neste atributo.
        /// </summary>
        public Brush FieldBackgroundColor { get; private set; }

        /// <summary>
        /// Variável que guarda a operação que a janela tem que entregar
        /// 1 - SqlDml.INSERT
        /// 2 - SqlDml.UPDATE
        /// 3 - SqlDml.DELETE
        /// </summary>
        private int SqlDml { get; set; } = -1;

        /// <summary>
        /// Configuração do utilizador que foi escolhida na janela anterior para poder editar
        /// ou eliminar
        /// Caso a operação seja insert será null
        /// </summary>
        private PAP_GoFast_Desktop.ClassesEntidade.UserConfig userConfig { get; set; } = null;

        /// <summary>
        /// Procedimento do construtor da classe
        /// </summary>
        public WindowUserConfigEdit(int sqlDml, PAP_GoFast_Desktop.ClassesEntidade.UserConfig UserConfig)
        {
            InitializeComponent();

            // 1 inserts, 2 updates and 3 deletes. Any other value, including the default -1,
            // reaches the default branch and leaves the window as the XAML defines it.
            SqlDml = sqlDml;
            userConfig = UserConfig;
            // A pick left by a window closed without saving must not reach this one.
            Settings.UserTempUserConfig = null;
        }

        /// <summary>
        /// Procedimento responsável por configurar a janela dependendo do que for passado nos
        /// parametros do construtor da classe
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    buttonAction.Content = "Inserir";
                    this.Title = "Inserir Configuração do Utilizador";
                    LabelNome.Content = "Inserir Configuração do Utilizador";
                    textboxDescri.Focus();
                    break;

                case SQL_Connection.SQL_UPDATE:
                    buttonAction.Content = "Alterar";
                    this.Title = "Editar Configuração do Utilizador";
                    LabelNome.Content = "Editar Configuração do Utilizador";

                    //Verifica se o Objeto existe com dados
                    if (userConfig != null)
                    {
                        textboxDescri.Text = userConfig.Descri;
                        textboxValue.Text = userConfig.Value;

                        // With no linked user, the picker button keeps its XAML text.
                        if (userConfig.User == null) { }
                        else
                        {
                            comboboxUser.Content = userConfig.User.Name;
                        }

                        textboxDescri.Focus();

                    }
                    else
                    {
                        // With no record to edit, the action button is disabled, so
                        // ButtonAction_Click never runs the update with a null userConfig.
                        MessageBox.Show("Atenção ao programador.\n UserConfig está NULL", this.Name + " - Load - Switch - Update", MessageBoxButton.OK, MessageBoxImage.Error);
                        buttonAction.Content = "ERRO";
                        buttonAction.Background = System.Windows.Media.Brushes.Red;
                        buttonAction.IsEnabled = false;
                    }
                    break;

                case SQL_Connection.SQL_DELETE:
                    buttonAction.Content = "Eliminar";
                    this.Title = "Eliminar Configuração do Utilizador";
                    LabelNome.Content = "Eliminar Configuração do Utilizador";

                    //Verifica se o Objeto existe com dados
                    if (userConfig != null)
                    {
                        textboxDescri.Text = userConfig.Descri;
                        textboxValue.Text = userConfig.Value;

                        if (userConfig.User == null) { }
                        else
                        {
                            comboboxUser.Content = userConfig.User.Name;
                        }
                        textboxDescri.Focus();
                    }
                    else
                    {
                        // Same guard for delete: with the button disabled, Del is never called
                        // with null.
                        MessageBox.Show("Atenção ao programador.\n UserConfig está NULL", this.Name + " - Load - Switch - Update", MessageBoxButton.OK, MessageBoxImage.Error);
                        buttonAction.Content = "ERRO";
                        buttonAction.Background = System.Windows.Media.Brushes.Red;
                        buttonAction.IsEnabled = false;
                    }
                    // The fields are disabled after being filled, so delete shows what will be
                    // removed but nothing can be changed.
                    textboxDescri.IsEnabled = false;
                    textboxValue.IsEnabled = false;
                    comboboxUser.IsEnabled = false;
                    break;

                default:
                    //Caso esteja no modo DEBUG - GERAL mostra este erro
                    if (Settings.DEBUG_GERAL)
                        MessageBox.Show("SqlDml Indeterminado: " + SqlDml.ToString(), this.Name + " - Load - switch(SqlDml)", MessageBoxButton.OK, MessageBoxImage.Error);
                    break;
            }

            // This is captured after setup and before any validation has run, so it is the
            // unmarked background that ValidaDados restores.
            FieldBackgroundColor = textboxDescri.Background;
        }
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void ButtonAction_Click(object sender, RoutedEventArgs e)
        {
            //Determina qual das cenas esta nos parametros
            //1 - SqlDml.INSERT
            //2 - SqlDml.UPDATE
            //3 - SqlDml.DELETE
            switch (SqlDml)
            {
                // A failed check returns without closing the window, so the user can correct the
                // marked field.
                case SQL_Connection.SQL_INSERT:
                    //Verifica se hà algum campo incorredo
                    if (ValidaDados())
                    {
                        // The user comes from Settings.UserTempUserConfig, which the picker fills.
                        // It is null when no user was picked.
                        userConfig = new ClassesEntidade.UserConfig(-1, textboxDescri.Text, textboxValue.Text, Settings.UserTempUserConfig);

                        //Add Cena BD Added into userConfig Variable
                        SQLUserConfig.Add(userConfig);
                        // Cleared after saving, so this pick is not carried into the next window
                        // that reads the shared setting.
                        Settings.UserTempUserConfig=null;
                    }
                    else { return; }
                    break;

                case SQL_Connection.SQL_UPDATE:
                    //Vefifica se hà algum campo incorredo
                    if (ValidaDados())
                    {
                        // The placeholder text means no user is chosen, so the link is removed.
                        if (comboboxUser.Content.ToString() == "Selecione um Utilizador")
                        {
                            userConfig.User = null;

                        }
                        else
                        {
                            // Without a new pick in this window, the entry keeps its current user.
                            if (Settings.UserTempUserConfig != null)
                            {
                                userConfig.User = Settings.UserTempUserConfig;
                            }
                        }
                        userConfig.Value = textboxValue.Text;
                        userConfig.Descri = textboxDescri.Text;                        
                        SQLUserConfig.Set(userConfig);
                        Settings.UserTempUserConfig = null;
                    }
                    else { return; }
                    break;

                case SQL_Connection.SQL_DELETE:
                    //Elimina a configuração do utilizador
                    SQLUserConfig.Del(userConfig);
                    break;
            }
            this.Close();
        }

        private void comboboxUser_Click(object sender, RoutedEventArgs e)
        {
            // Create new window WindowUserList modo 11 para escolher user
            Window windowUserList = new WindowUserList(SQL_Connection.SQL_ListaUC);
            // ShowDialog blocks until the list closes. If Settings.UserTempUserConfig is null
            // afterwards, the button keeps its previous text.
            windowUserList.ShowDialog();

            if (Settings.UserTempUserConfig != null)
            {
                //Escreve o user escolhido na button
                comboboxUser.Content = Settings.UserTempUserConfig.Name;
            }
        }

        /// <summary>
        /// Verifica se os dados colocados pelo utilizador na janela estão todos corretos
        /// </summary>
        /// <returns> Retorna se os dados estão ou não corretos para o SQL</returns>
        private bool ValidaDados()
        {
            // Only an empty string fails, so spaces count as filled. Checking stops at the first
            // failing field, so only one field is marked and focused at a time.
            if (textboxDescri.Text == "")
            {
                textboxDescri.Background = System.Windows.Media.Brushes.Red;
                textboxDescri.Focus();
                MessageBox.Show("O campo Descrição tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                // A field that passes gets its saved background back, clearing the red from an
                // earlier failed attempt.
                textboxDescri.Background = FieldBackgroundColor;
            }

            if (textboxValue.Text == "")
            {
                textboxValue.Background = System.Windows.Media.Brushes.Red;
                textboxValue.Focus();
                MessageBox.Show("O campo Valor tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                textboxValue.Background = FieldBackgroundColor;
            }

            return true;
        }
    }
}
