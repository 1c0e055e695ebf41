/*
 * Dialog that inserts, edits or deletes one order state, chosen by the SqlDml code passed to the
 * constructor along with the entity. Window_Loaded sets the captions, fills the description box
 * from the entity for update and delete, then records the box's normal background.
 * ButtonAction_Click validates the description, updates or creates the entity, passes it to
 * SQLOrderState and closes. ValidaDados marks an empty box red and restores the recorded
 * background once the box is filled.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using PAP_GoFast_Desktop.SQL;

namespace PAP_GoFast_Desktop.Interfaces.OrderState
{
    /// <summary>
    /// Interação lógica para WindowOrderStateEdit.xam
    /// </summary>
    public partial class WindowOrderStateEdit : Window
    {
        /// <summary>
        /// Background of textboxDescri as captured at load; ValidaDados puts it back after a red
        /// warning, so it must be set before any validation runs.
        /// </summary>
        public Brush FieldBackgroundColor { get; private set; }

        /// <summary>
        /// Holds one of SQL_Connection's SQL_INSERT, SQL_UPDATE or SQL_DELETE codes; any other
        /// value leaves the captions as the XAML defines them and makes the action button do
        /// nothing but close.
        /// </summary>
        private int SqlDml { get; set; } = -1;

        /// <summary>
        /// Entity being edited or deleted; for update and delete it must be non-null, since
        /// Window_Loaded reads its Descri, while insert replaces it with a new object.
        /// </summary>
        private PAP_GoFast_Desktop.ClassesEntidade.OrderState OrderState { get; set; } = null;

        public WindowOrderStateEdit(int sqlDml, PAP_GoFast_Desktop.ClassesEntidade.OrderState orderState)
        {
            InitializeComponent();

            this.SqlDml = sqlDml;
            this.OrderState = orderState;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    {
                        this.buttonAction.Content = "Inserir";
                        this.Title = "Inserir Estado da Encomenda";
                        this.LabelNome.Content = "Inserir Estado da Encomenda";
                        this.textboxDescri.Focus();
                        break;
                    }
                case SQL_Connection.SQL_UPDATE:
                    {
                        this.buttonAction.Content = "Alterar";
                        this.Title = "Editar Estado da Encomenda";
                        this.LabelNome.Content = "Editar Estado da Encomenda";
                        this.textboxDescri.Text = this.OrderState.Descri;
                        break;
                    }
                case SQL_Connection.SQL_DELETE:
                    {
                        this.buttonAction.Content = "Eliminar";
                        this.Title = "Eliminar Estado da Encomenda";
                        this.LabelNome.Content = "Eliminar Estado da Encomenda";
                        this.textboxDescri.Text = this.OrderState.Descri;
                        // Delete only displays the description; the disabled box cannot be
                        // changed, and the delete path never reads it.
                        this.textboxDescri.IsEnabled = false;
                        break;
                    }
                default:
                    {
                        // Unknown codes are reported only when the debug setting is on; otherwise
                        // the window just opens.
                        if (Settings.DEBUG_GERAL)
                            MessageBox.Show("SqlDml Indeterminado: " + SqlDml.ToString(), this.Name + " - Load - switch(SqlDml)", MessageBoxButton.OK, MessageBoxImage.Error);
                        break;
                    }
            }

            // Read after the switch and before any validation, so it holds the box's own
            // background and not the red warning colour.
            FieldBackgroundColor = textboxDescri.Background;
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ButtonAction_Click(object sender, RoutedEventArgs e)
        {
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    {
                        if (ValidaDados())
                        {
                            // The new entity gets -1 as its first argument and the typed
                            // description; a failed validation returns early and keeps the window
                            // open for correction.
                            this.OrderState = new PAP_GoFast_Desktop.ClassesEntidade.OrderState(-1, this.textboxDescri.Text);

                            SQLOrderState.Add(this.OrderState);
                        }

                        else
                            return;
                        break;
                    }
                case SQL_Connection.SQL_UPDATE:
                    {
                        if (ValidaDados())
                        {
                            // Descri is written onto the same object the list window passed in
                            // before Set stores it, so the caller's instance changes as well.
                            this.OrderState.Descri = this.textboxDescri.Text;

                            SQLOrderState.Set(this.OrderState);
                        }
                        else
                            return;
                        break;
                    }
                case SQL_Connection.SQL_DELETE:
                    {
                        // Deletion is skipped when SQLOrderState reports that related records use
                        // this state; the window closes either way, and no message is shown here.
                        if (!SQLOrderState.CheckRelationalIntegrityViolation(this.OrderState))
                        {
                            SQLOrderState.Del(this.OrderState);
                        }

                        break;
                    }
            }
            Close();
        }

        private void txtLastName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The pattern tests only the first character of each input chunk, so input starting
            // with a digit, space or accented letter is rejected, while a multi-character chunk
            // such as "Ab1" gets through.
            if (!Regex.IsMatch(e.Text, "^[a-zA-Z]"))
            {
                e.Handled = true;
            }
        }

        private bool ValidaDados()
        {
            // Only an exactly empty string fails; a description made of spaces counts as filled.
            if (this.textboxDescri.Text == "")
            {
                this.textboxDescri.Background = Brushes.Red;
                textboxDescri.Focus();
                MessageBox.Show("O campo Descrição tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                this.textboxDescri.Background = FieldBackgroundColor;
                return true;
            }
        }
    }
}
