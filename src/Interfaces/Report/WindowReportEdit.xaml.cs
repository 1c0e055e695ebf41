/*
 * Shows one report for insert, edit or delete, choosing the mode from the integer passed to the
 * constructor, which is compared with the SQL_Connection constants. Client, courier and report
 * state are not typed in. Each is picked in a separate modal list window and read back from the
 * static Settings.UserTempReportC, Settings.UserTempReportE and Settings.ReportStateTypeTemp
 * fields. Window_Loaded fills and labels the form for the mode. ButtonAction_Click then validates,
 * calls SQLReport.Add, Set or Del, clears those Settings fields and closes the window. Because the
 * picks live in shared static fields, they are cleared both when the window is built and after
 * each save.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.Interfaces.ReportState;
using PAP_GoFast_Desktop.Interfaces.User;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;

namespace PAP_GoFast_Desktop.Interfaces.Report
{
    /// <summary>
    /// Interaction logic for WindowReportEdit.xaml
    /// </summary>
    public partial class WindowReportEdit : Window
    {
        public WindowReportEdit(int sqlDml, ClassesEntidade.Report report)
        {
            InitializeComponent();

            SqlDml = sqlDml;
            Report = report;
            // Picks left by a window closed without saving must not reach this one.
            Settings.UserTempReportC = null;
            Settings.UserTempReportE = null;
            Settings.ReportStateTypeTemp = null;
        }

        #region Attributes

        /// <summary>
        /// Captured at the end of Window_Loaded and used by the validators to restore a field they
        /// had painted red, so validation depends on the window having loaded first.
        /// </summary>
        public Brush FieldBackgroundColor { get; private set; }

        private int SqlDml { get; set; } = -1;

        /// <summary>
        /// For edit and delete this is the record passed in; for insert it stays null until a new
        /// Report is built on save.
        /// </summary>
        private ClassesEntidade.Report Report { get; set; } = null;

        #endregion

        #region Events

        /// <summary>
        /// Delegado referente ao load da janela
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Update and delete read UserClient, UserEstafeta and ReportState from Report
            // directly, so in those modes the record must carry all three references.
            switch (SqlDml)
            {
                // mostrar dialog para inserir denuncia
                case SQL_Connection.SQL_INSERT:
                    buttonAction.Content = "Inserir";
                    this.Title = "Inserir Denuncia";
                    LabelNome.Content = "Inserir Denuncia";

                    comboBoxCliente.Focus();
                    // A new report's date starts as the current moment, so ValidaData passes
                    // unless the user clears the picker.
                    datepickerData.SelectedDate = DateTime.Now;

                    break;

                // mostrar dialog para editar denuncia
                case SQL_Connection.SQL_UPDATE:
                    buttonAction.Content = "Alterar";
                    this.Title = "Editar Denuncia";
                    LabelNome.Content = "Editar Denuncia";

                    comboBoxCliente.Content = this.Report.UserClient.Name;
                    comboBoxEstafeta.Content = this.Report.UserEstafeta.Name;
                    comboBoxReportType.Content = this.Report.ReportState.Descri;
                    textboxReason.Text = this.Report.Reason;
                    datepickerData.SelectedDate = this.Report.DateReport;

                    break;

                // mostrar dialog para eliminar denuncia
                case SQL_Connection.SQL_DELETE:
                    buttonAction.Content = "Eliminar";
                    this.Title = "Eliminar Denuncia";
                    LabelNome.Content = "Eliminar Denuncia";

                    comboBoxCliente.Content = this.Report.UserClient.Name;
                    comboBoxEstafeta.Content = this.Report.UserEstafeta.Name;
                    comboBoxReportType.Content = this.Report.ReportState.Descri;
                    textboxReason.Text = this.Report.Reason;
                    datepickerData.SelectedDate = this.Report.DateReport;

                    // In delete mode the pickers and reason box are disabled so the values shown
                    // are the ones of the record that SQLReport.Del will remove.
                    comboBoxCliente.IsEnabled = false;
                    comboBoxEstafeta.IsEnabled = false;
                    comboBoxReportType.IsEnabled = false;
                    textboxReason.IsEnabled = false;
                    

                    break;

                // sql dml indeterminado
                default:
                    // An unknown mode is reported only when Settings.DEBUG_GERAL is on; otherwise
                    // the form opens unlabelled.
                    if (PAP_GoFast_Desktop.Settings.DEBUG_GERAL) MessageBox.Show("SqlDml Indeterminado: " + SqlDml.ToString(), Name + " - Load - switch(SqlDml)", MessageBoxButton.OK, MessageBoxImage.Error);
                    break;
            }
            // Taken after the switch so it holds the brush the client button has once the form is
            // set up.
            FieldBackgroundColor = comboBoxCliente.Background;
        }

        /// <summary>
        /// Método que fecha a janela
        /// </summary>
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Método que executa a operação selecionada
        /// </summary>
        private void ButtonAction_Click(object sender, RoutedEventArgs e)
        {
            // A failed validation returns before Close, so the window stays open with the faulty
            // field highlighted; every other path ends by closing the window.
            switch (SqlDml)
            {
                // inserir
                case SQL_Connection.SQL_INSERT:
                    if (ValidaDados())
                    {
                        // SelectedDate.Value cannot throw here because ValidaDados has already
                        // rejected a null date; the record is built with -1 as its first argument.
                        Report = new ClassesEntidade.Report(-1, textboxReason.Text, datepickerData.SelectedDate.Value, Settings.UserTempReportC, Settings.UserTempReportE, Settings.ReportStateTypeTemp);
                        SQLReport.Add(Report);

                        // Cleared after saving so picks from this report cannot carry over into
                        // the next one opened in the same session.
                        Settings.UserTempReportC = null;
                        Settings.UserTempReportE = null;
                        Settings.ReportStateTypeTemp = null;
                    }
                    else return;
                    break;

                // editar
                case SQL_Connection.SQL_UPDATE:
                    // Edit checks only the date and the reason, because untouched pickers fall
                    // back to the record's existing references.
                    if (ValidaDados2())
                    {

                        // A reference is replaced by the newly picked one only when the button
                        // text differs from the stored name. Otherwise the record keeps its
                        // existing client, courier or state.
                        if (comboBoxCliente.Content != Report.UserClient.Name)
                        {
                            Report.UserClient = Settings.UserTempReportC;
                        }
                        else
                        {
                            Report.UserClient = Report.UserClient;
                        }

                        if (comboBoxEstafeta.Content != Report.UserEstafeta.Name)
                        {
                            Report.UserEstafeta = Settings.UserTempReportE;
                        }
                        else
                        {
                            Report.UserEstafeta = Report.UserEstafeta;
                        }

                        if (comboBoxReportType.Content != Report.ReportState.Descri)
                        {
                            Report.ReportState = Settings.ReportStateTypeTemp;
                        }
                        else
                        {
                            Report.ReportState = Report.ReportState;
                        }

                        Report.Reason = textboxReason.Text;
                        Report.DateReport = datepickerData.SelectedDate.Value;
                        // Reason and date always come from the form, so the update is sent after
                        // every field of Report has been assigned.
                        SQLReport.Set(Report);

                        Settings.UserTempReportC = null;
                        Settings.UserTempReportE = null;
                        Settings.ReportStateTypeTemp = null;
                    }
                    else return;
                    break;
           

                // eliminar
                case SQL_Connection.SQL_DELETE:
                    // Delete runs with no validation and no further confirmation; the disabled
                    // form shown at load is the only preview.
                    SQLReport.Del(Report);
                    break;
            }
            this.Close();
        }

        private void comboBoxCliente_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the list window closes. The pick is then read from
            // Settings.UserTempReportC. If that is still null the button keeps its current text.
            Window w = new WindowUserList(SQL_Connection.SQL_ListaRC);
            w.ShowDialog();
            if (Settings.UserTempReportC != null)
            {
                comboBoxCliente.Content = Settings.UserTempReportC.Name;
            }
        }

        private void comboBoxEstafeta_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the client picker, reading the courier from
            // Settings.UserTempReportE.
            Window w = new WindowUserList(SQL_Connection.SQL_ListaRE);
            w.ShowDialog();
            if (Settings.UserTempReportE != null)
            {
                comboBoxEstafeta.Content = Settings.UserTempReportE.Name;
            }
        }

        private void comboBoxReportType_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern again, reading the chosen report state from
            // Settings.ReportStateTypeTemp and showing its Descri.
            Window w = new WindowReportStateList(SQL_Connection.SQL_Lista);
            w.ShowDialog();
            if (Settings.ReportStateTypeTemp != null)
            {
                comboBoxReportType.Content = Settings.ReportStateTypeTemp.Descri;
            }
        }

        /// <summary>
        /// Aceita apenas texto introduzido que comece por uma letra
        /// </summary>
        private void txtLastName_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // The pattern is anchored only at the start and is tested against each piece of typed
            // text, not the whole box. So every keystroke must be an ASCII letter. Typing "7", a
            // space or "ç" is rejected, while "a" is accepted.
            Regex regex = new Regex("^[a-zA-Z]");
            if (!regex.IsMatch(e.Text)) e.Handled = true;
        }

        #endregion


        #region Utils

        /// <summary>
        /// Valida os dados do formulario
        /// </summary>
        private Boolean ValidaDados()
        {
            // Checks run in form order and stop at the first failure, so only one field at a time
            // is shown red and focused.
            if (!ValidaData())
                return false;

            //verificar se o campo do cliente está preenchido
            if (Settings.UserTempReportC == null)
            {
                comboBoxCliente.Background = Brushes.Red;
                comboBoxCliente.Focus();

                MessageBox.Show("O campo Cliente tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            comboBoxCliente.Background = FieldBackgroundColor;

            //verificar se o campo do Estafeta está preenchido
            if (Settings.UserTempReportE == null)
            {
                comboBoxEstafeta.Background = Brushes.Red;
                comboBoxEstafeta.Focus();

                MessageBox.Show("O campo Estafeta tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            comboBoxEstafeta.Background = FieldBackgroundColor;

            //verificar se o campo do estado tipo da denuncia está preenchido
            if (Settings.ReportStateTypeTemp == null)
            {
                comboBoxReportType.Background = Brushes.Red;
                comboBoxReportType.Focus();

                MessageBox.Show("O campo Estado do Reporte tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            comboBoxReportType.Background = FieldBackgroundColor;

            //verificar se o campo da razao está preenchido
            if (textboxReason.Text == "")
            {
                // Only an exactly empty string fails here; a reason made only of spaces is
                // accepted.
                textboxReason.Background = Brushes.Red;
                textboxReason.Focus();

                MessageBox.Show("O campo Razão tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            textboxReason.Background = FieldBackgroundColor;
            return true;
        }


        /// <summary>
        /// Valida os dados do formulario (EDIT)
        /// </summary>
        private Boolean ValidaDados2()
        {
            // Shares the date check with insert, so both modes reject an empty date with the same
            // message.
            if (!ValidaData())
                return false;

            //verificar se o campo da razao está preenchido
            if (textboxReason.Text == "")
            {
                textboxReason.Background = Brushes.Red;
                textboxReason.Focus();

                MessageBox.Show("O campo Razão tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            textboxReason.Background = FieldBackgroundColor;
            return true;
        }

        /// <summary>
        /// A data é obrigatória ao inserir e ao editar
        /// </summary>
        private Boolean ValidaData()
        {
            // A null SelectedDate means the picker was cleared or never set; the field turns red
            // until a later check passes and restores FieldBackgroundColor.
            if (datepickerData.SelectedDate == null)
            {
                datepickerData.Background = Brushes.Red;
                datepickerData.Focus();

                MessageBox.Show("A data tem que ser preenchida!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            datepickerData.Background = FieldBackgroundColor;
            return true;
        }

       #endregion

    }
}
