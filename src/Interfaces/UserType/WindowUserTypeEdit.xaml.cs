/*
 * Edits one user type in the mode passed to the constructor: insert, update or delete, all using
 * the same description box. Window_Loaded sets the button text, titles and box state for the mode,
 * then records the box's normal background, which ValidaDados restores after marking an empty box
 * red. The action button saves through SQLUserType.Add, Set or Del and closes the window. A failed
 * validation keeps the window open for correction. A delete is skipped without notice when
 * CheckRelationalIntegrityViolation returns true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.RegularExpressions;
using Firebase.Storage;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using PAP_GoFast_Desktop.SQL;

namespace PAP_GoFast_Desktop.Interfaces.UserType
{
    /// <summary>
    /// Interaction logic for WindowUserTypeEdit.xaml
    /// </summary>
    public partial class WindowUserTypeEdit : Window
    {
        /// <summary>
        /// Set at the end of Window_Loaded, after the mode has been applied; it is null until then.
        /// </summary>
        public Brush FieldBackgroundColor { get; private set; }

        private int SqlDml { get; set; } = -1;

        /// <summary>
        /// Null for insert until the action creates one. Update and delete read Descri from it on
        /// load, so those modes need a non-null value.
        /// </summary>
        private ClassesEntidade.UserType UserType { get; set; } = null;

        public WindowUserTypeEdit(int sqlDml, ClassesEntidade.UserType usertype)
        {
            InitializeComponent();

            SqlDml = sqlDml;
            UserType = usertype;
        }

        // Load
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                {
                    buttonAction.Content = "Inserir";
                    Title = "Inserir Tipo de Utilizador";
                    LabelNome.Content = "Inserir Tipo de Utilizador";
                    textboxDescri.Focus();
                }
                break;
                case SQL_Connection.SQL_UPDATE:
                {
                    buttonAction.Content = "Alterar";
                    Title = "Editar Tipo de Utilizador";
                    LabelNome.Content = "Editar Tipo de Utilizador";
                    textboxDescri.Text = UserType.Descri;
                }
                break;
                case SQL_Connection.SQL_DELETE:
                {
                    buttonAction.Content = "Eliminar";
                    Title = "Eliminar Tipo de Utilizador";
                    LabelNome.Content = "Eliminar Tipo de Utilizador";
                    textboxDescri.Text = UserType.Descri;
                    textboxDescri.IsEnabled = false;
                }
                break;
                default:
                {
                    // An unknown mode is only reported, and only when Settings.DEBUG_GERAL is on;
                    // the window still opens with its XAML defaults.
                    if (Settings.DEBUG_GERAL)
                        MessageBox.Show("SqlDml Indeterminado: " + SqlDml.ToString(), Name + " - Load - switch(SqlDml)", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                break;
            }

            FieldBackgroundColor = textboxDescri.Background;
        }

        // Fechar
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        // Ação (Inserir/Alterar/Eliminar)
        private void ButtonAction_Click(object sender, RoutedEventArgs e)
        {
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                {
                    if (ValidaDados())
                    {
                        // The new object gets -1 as its id and the typed description before it is
                        // handed to Add.
                        UserType = new ClassesEntidade.UserType(-1, textboxDescri.Text);
                        SQL.SQLUserType.Add(UserType);
                    }
                    else
                        return;
                }
                break;
                case SQL_Connection.SQL_UPDATE:
                {
                    if (ValidaDados())
                    {
                        UserType.Descri = textboxDescri.Text;
                        SQL.SQLUserType.Set(UserType);
                    }
                    else
                        return;
                }
                break;
                case SQL_Connection.SQL_DELETE:
                {
                    // A type that is still referenced is not deleted. The window closes either
                    // way, and this code shows no message.
                    if(!(SQL.SQLUserType.CheckRelationalIntegrityViolation(UserType)))
                    {
                        SQL.SQLUserType.Del(UserType);
                    }
                }
                break;
            }

            // Reached after every saved or skipped delete, and for modes that have no case here.
            // Only failed validation returns before this line.
            this.Close();
        }

        private void txtLastName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects typed text whose first character is not an ASCII letter: "a" passes, while
            // "5", a space or "é" is dropped. Pasted text does not raise PreviewTextInput, so it
            // is not checked here.
            if (!Regex.IsMatch(e.Text, "^[a-zA-Z]"))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only an exactly empty description fails; text made only of spaces passes. The red
        /// background stays until a later call succeeds.
        /// </summary>
        private bool ValidaDados()
        {
            // Validação do campo Descrição
            if (textboxDescri.Text == "")
            {
                textboxDescri.Background = Brushes.Red;
                textboxDescri.Focus();
                MessageBox.Show("O campo Descrição tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                textboxDescri.Background = FieldBackgroundColor;
                return true;
            }
        }
    }
}
