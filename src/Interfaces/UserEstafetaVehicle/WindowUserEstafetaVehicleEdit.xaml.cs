/*
 * Edits one courier-vehicle record in one of three modes picked by the integer given to the
 * constructor: insert, update or delete. Window_Loaded sets the labels and fills the fields for
 * that mode. The action button validates the form and calls the matching SQLUserEstafetaVehicle
 * method, then closes the window. Courier and vehicle are not typed in: their buttons open list
 * windows modally, and the choice is read back from the shared Settings.UserTempEV and
 * Settings.VehicleTypeTemp once the list closes. The constructor clears both picks, and so does
 * each successful insert or update. A failed check leaves the window open with the offending field
 * painted red.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PAP_GoFast_Desktop.SQL;
using PAP_GoFast_Desktop.ClassesEntidade;
using System.Windows.Media;

namespace PAP_GoFast_Desktop.Interfaces.UserEstafetaVehicle
{
    /// <summary>
    /// Interaction logic for WindowUserEstafetaVehicleEdit.xaml
    /// </summary>
    public partial class WindowUserEstafetaVehicleEdit : Window
    {
        /// <summary>
        /// Holds the SQL_Connection mode constant passed to the constructor. A value matching no
        /// case only gets the debug message on load, and the action button then just closes the
        /// window.
        /// </summary>
        private int SqlDml { get; set; } = -1;
        /// <summary>
        /// Cor do <see cref="TextBox"/>, antes de ser alterda em caso de
        /// da validação dos dados falhar.
        /// </summary>
        public Brush FieldBackgroundColor { get; private set; }
        /// <summary>
        /// For update and delete this is the caller's own object, so an update changes its
        /// properties in place. On insert it is replaced by a new object built from the form.
        /// </summary>
        private ClassesEntidade.UserEstafetaVehicle UserEstafetaVehicle { get; set; } = null;
        public WindowUserEstafetaVehicleEdit(int sqlDml, ClassesEntidade.UserEstafetaVehicle userEstafetaVehicle)
        {
            InitializeComponent();
            SqlDml = sqlDml;
            this.UserEstafetaVehicle = userEstafetaVehicle;
            // Picks left by a window closed without saving must not reach this one.
            Settings.UserTempEV = null;
            Settings.VehicleTypeTemp = null;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    buttonAction.Content = "Inserir";//texto do botão
                    Title = "Inserir Veiculos do Estafeta";//nome da janela ao colocar o rato por cima
                    LabelNome.Content = "Inserir Veiculos do Estafeta";//nome na propia janela
                    comboBoxVaiculo.Focus();
                    datepickerData.SelectedDate = DateTime.Now;


                    break;
                case SQL_Connection.SQL_UPDATE:
                    buttonAction.Content = "Alterar";//texto do botão
                    Title = "Editar Veiculos do Estafeta";//nome da janela ao colocar o rato por cima
                    LabelNome.Content = "Editar Veiculos do Estafeta";//nome na propia janela
                    // Labels show the stored courier and vehicle while the Settings picks stay
                    // null, unless the user picks again; ButtonAction_Click compares these labels
                    // to decide whether to use a pick.
                    comboBoxEstafeta.Content = UserEstafetaVehicle.User.Name;
                    comboBoxVaiculo.Content = UserEstafetaVehicle.VehicleType.Descri;
                    textboxMatricula.Text = UserEstafetaVehicle.Matricula;
                    // The date is set through the picker's Text, so it is parsed back into
                    // SelectedDate, which ValidaData later requires.
                    datepickerData.Text = UserEstafetaVehicle.Data.ToString();

                    break;
                case SQL_Connection.SQL_DELETE:
                    buttonAction.Content = "Eliminar";//texto do botão
                    Title = "Eliminar Veiculos do Estafeta";//nome da janela ao colocar o rato por cima
                    LabelNome.Content = "Eliminar Veiculos do Estafeta";//nome na propia janela
                    comboBoxEstafeta.Content = UserEstafetaVehicle.User.Name;
                    comboBoxVaiculo.Content = UserEstafetaVehicle.VehicleType.Descri;
                    textboxMatricula.Text = UserEstafetaVehicle.Matricula;
                    datepickerData.Text = UserEstafetaVehicle.Data.ToString();
                    // Delete shows the record read-only. The date picker stays enabled, but its
                    // value is never read by the delete.
                    comboBoxVaiculo.IsEnabled = false;
                    comboBoxEstafeta.IsEnabled = false;
                    textboxMatricula.IsEnabled = false;

                    break;
                default:
                    if (Settings.DEBUG_GERAL)
                        _ = MessageBox.Show("SqlDml Indeterminado: " + SqlDml.ToString(), Name + " - Load - switch(SqlDml)", MessageBoxButton.OK, MessageBoxImage.Error);
                    break;
            }
            // Taken after the mode setup so later red highlights can be undone. Every validated
            // field, the date picker included, is reset to this one brush, the vehicle button's.
            FieldBackgroundColor = comboBoxVaiculo.Background;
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
                    // A failed check returns before Close, so the window stays open with the
                    // entered values for correction.
                    if (ValidaDados())
                    {
                        // The new record gets id -1. Courier and vehicle come from the Settings
                        // picks, which ValidaDados has just checked are not null, and ValidaData
                        // has checked that SelectedDate has a value.
                        UserEstafetaVehicle = new ClassesEntidade.UserEstafetaVehicle(-1, datepickerData.SelectedDate.Value, textboxMatricula.Text, Settings.VehicleTypeTemp, Settings.UserTempEV);
                        SQLUserEstafetaVehicle.Add(UserEstafetaVehicle);
                        // Cleared after saving, so these picks do not carry over to the next use
                        // of the pickers.
                        Settings.UserTempEV = null;
                        Settings.VehicleTypeTemp = null;
                    }
                    else
                        return;
                    break;
                case SQL_Connection.SQL_UPDATE:
                    // Courier and vehicle were filled from the record on load, so only the plate
                    // and the date are rechecked.
                    if (ValidaDados2())
                    {
                        // The label only changes through comboBoxEstafeta_Click, which sets it
                        // from Settings.UserTempEV, so a label that differs from the record means
                        // a new courier was picked.
                        if (comboBoxEstafeta.Content != UserEstafetaVehicle.User.Name)
                        {
                            UserEstafetaVehicle.User = Settings.UserTempEV;
                        }

                        if (comboBoxVaiculo.Content != UserEstafetaVehicle.VehicleType.Descri)
                        {
                            UserEstafetaVehicle.VehicleType = Settings.VehicleTypeTemp;

                        }
                        // Plate and date are written onto the same object the caller passed,
                        // before Set sends it.
                        UserEstafetaVehicle.Matricula = textboxMatricula.Text;
                        UserEstafetaVehicle.Data = datepickerData.SelectedDate.Value;
                        SQLUserEstafetaVehicle.Set(UserEstafetaVehicle);
                        Settings.UserTempEV = null;
                        Settings.VehicleTypeTemp = null;
                    }
                    else
                        return;
                    break;
                case SQL_Connection.SQL_DELETE:
                    // Delete runs without any validation and uses the record given to the
                    // constructor.
                    SQLUserEstafetaVehicle.Del(UserEstafetaVehicle);
                    break;
            }
            // Reached in every mode, an unknown one included; only a failed validation skips it.
            Close();
        }

        private void comboBoxVaiculo_Click(object sender, RoutedEventArgs e)
        {
            // The list opens modally, so the check below runs only after it closes. A null pick
            // leaves the label as it was.
            Window windowVehicleTypeList = new Interfaces.VehicleType.WindowVehicleTypeList(SQL_Connection.SQL_Lista);
            windowVehicleTypeList.ShowDialog();
            if (Settings.VehicleTypeTemp != null)
            {
                comboBoxVaiculo.Content = Settings.VehicleTypeTemp.Descri;
            }
        }

        private void comboBoxEstafeta_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as the vehicle picker, with the list opened in SQL_ListaEV mode and the
            // pick read from Settings.UserTempEV.
            Window windowUserList = new Interfaces.User.WindowUserList(SQL_Connection.SQL_ListaEV);
            windowUserList.ShowDialog();
            if (Settings.UserTempEV != null)
            {
                comboBoxEstafeta.Content = Settings.UserTempEV.Name;
            }

        }

        /// <summary>
        /// Método que api´s para verificar se os campos da Janela estão prenchidos correctamente
        /// </summary>
        /// <returns>Retorna <see cref="true"/> se estiverem prenchidos correctamente.</returns>
        /// <returns>Retorna <see cref="false"/> se não estiverem prenchidos correctamente.</returns>
        private bool ValidaDados()
        {
            // Checks run vehicle, courier, plate, then date, and stop at the first failure, which
            // is painted red and focused. Fields after it keep their current colour.
            if (Settings.VehicleTypeTemp == null)
            {
                comboBoxVaiculo.Background = Brushes.Red;
                comboBoxVaiculo.Focus();
                MessageBox.Show("O campo Veiculo tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            // Passing a check restores that field's colour, so a field left red by an earlier
            // attempt clears once it is fixed.
            comboBoxVaiculo.Background = FieldBackgroundColor;

            if (Settings.UserTempEV == null)
            {
                comboBoxEstafeta.Background = Brushes.Red;
                comboBoxEstafeta.Focus();
                MessageBox.Show("O campo Estafeta tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            comboBoxEstafeta.Background = FieldBackgroundColor;

            // Only an exact empty string fails; a plate made of spaces passes.
            if (textboxMatricula.Text == "")
            {
                textboxMatricula.Background = Brushes.Red;
                textboxMatricula.Focus();
                MessageBox.Show("O campo Matricula tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            textboxMatricula.Background = FieldBackgroundColor;


            return ValidaData();
        }

        /// <summary>
        /// The date is required on insert and on update.
        /// </summary>
        private bool ValidaData()
        {
            // Null when no date is selected in the picker.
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

        /// <summary>
        /// Update check: plate, then date, with the same red-and-focus handling as ValidaDados.
        /// </summary>
        private bool ValidaDados2()
        {
            if (textboxMatricula.Text == "")
            {
                textboxMatricula.Background = Brushes.Red;
                textboxMatricula.Focus();
                MessageBox.Show("O campo Matricula tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            textboxMatricula.Background = FieldBackgroundColor;


            return ValidaData();
        }
    }
}
