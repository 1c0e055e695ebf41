/*
 * A dialog that inserts, updates or deletes one report state, with the mode set by the SqlDml code
 * passed to the constructor along with the record. On load it sets the captions for that mode,
 * fills or locks the description box, and then stores the box's normal background. The action
 * button checks the description, writes through SQLReportState, and closes the dialog. Input that
 * fails the check keeps the dialog open, and a delete runs only when
 * CheckRelationalIntegrityViolation reports no conflict.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.RegularExpressions;

namespace PAP_GoFast_Desktop.Interfaces.ReportState
{
    /// <summary>
    /// Interaction logic for WindowReportStateEdit.xaml
    /// </summary>
    public partial class WindowReportStateEdit : Window
    {
        /// <summary>
        /// Compared against the SQL_Connection constants. A value that matches none of them reaches
        /// default in Window_Loaded, which shows a message only when Settings.DEBUG_GERAL is set.
        /// </summary>
        private int SqlDml { get; set; } = -1;
        /// <summary>
        /// The record to edit or delete. Update and delete read its Descri on load, so only insert
        /// mode can start with null here.
        /// </summary>
        ClassesEntidade.ReportState ReportState { get; set; } = null;
        public WindowReportStateEdit(int sqlDml, ClassesEntidade.ReportState reportState)
        {
            InitializeComponent();
            SqlDml = sqlDml;
            ReportState = reportState;
        }
        /// <summary>
        /// The background the description box had after loading. ValidaDados uses it to restore the
        /// box after marking it red.
        /// </summary>
        public Brush FieldBackgroundColor { get; private set; }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    buttonAction.Content = "Inserir";
                    Title = "Inserir Estado da Denuncia";
                    LabelNome.Content = "Inserir Estado da Denuncia";
                    textboxDescri.Focus();
                    break;
                case SQL_Connection.SQL_UPDATE:
                    buttonAction.Content = "Alterar";
                    Title = "Editar Estado da Denuncia";
                    LabelNome.Content = "Editar Estado da Denuncia";
                    textboxDescri.Text = ReportState.Descri;
                    break;
                case SQL_Connection.SQL_DELETE:
                    buttonAction.Content = "Eliminar";
                    Title = "Eliminar Estado da Denuncia";
                    LabelNome.Content = "Eliminar Estado da Denuncia";
                    textboxDescri.Text = ReportState.Descri;
                    textboxDescri.IsEnabled = false;
                    break;
                default:
                    if (Settings.DEBUG_GERAL)
                        MessageBox.Show("SqlDml Indeterminado: " + SqlDml.ToString(), this.Name + " - Load - switch(SqlDml)", MessageBoxButton.OK, MessageBoxImage.Error);
                    break;
            }
            // Captured at the end of loading, before any check has run, so it holds the normal
            // brush and not red.
            FieldBackgroundColor = textboxDescri.Background;
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Insert and update return early on invalid input, which leaves the dialog open. Delete
        /// always closes, even when the integrity check blocks the removal, and an unknown mode
        /// closes without writing anything.
        /// </summary>
        private void ButtonAction_Click(object sender, RoutedEventArgs e)
        {
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    if (ValidaDados())
                    {
                        // -1 is passed as the id of the new record.
                        ReportState = new ClassesEntidade.ReportState(-1, textboxDescri.Text);

                        SQLReportState.Add(ReportState);
                    }
                    else return;
                    break;
                case SQL_Connection.SQL_UPDATE:
                    if (ValidaDados())
                    {
                        // The existing object is changed in place, so the caller's reference sees
                        // the new Descri even before Set runs.
                        ReportState.Descri = textboxDescri.Text;

                        SQLReportState.Set(ReportState);
                    }
                    else return;
                    break;
                case SQL_Connection.SQL_DELETE:
                    // The row is removed only when no relational integrity violation is reported
                    // for it.
                    if (!SQLReportState.CheckRelationalIntegrityViolation(ReportState))
                    {
                        SQLReportState.Del(ReportState);
                    }
                    break;
            }

            Close();
        }

        /// <summary>
        /// Blocks typed text whose first character is not an ASCII letter. Digits, spaces and
        /// accented letters such as é are all rejected.
        /// </summary>
        private void txtLastName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!Regex.IsMatch(e.Text, "^[a-zA-Z]"))
            {
                e.Handled = true;
            }
        }

        #region validaDados
        /// <summary>
        /// Verifica se os campos que fazem parte da classe MODEL foram preenchidos na view corretamente
        /// </summary>
        /// <returns>Devolve true em caso de sucesso, false em caso de insucesso</returns>
        private bool ValidaDados()
        {
            // Only an empty string fails this check; text made only of spaces passes.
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
                //Caixa preenchida
            }
            return true;
        }
        #endregion
    }
}
