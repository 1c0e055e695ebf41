/*
 * Shows a one-field dialog that inserts, edits or deletes a vehicle type. The mode is the integer
 * given to the constructor, compared against Enums.SQLDml. Window_Loaded sets the captions for
 * that mode, fills or locks the description box, and records the box's normal background.
 * ButtonAction_Click validates through ValidaDados, builds or updates the VehicleType, and passes
 * it to the matching SQL.SQLVehicleType call before closing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace PAP_GoFast_Desktop.Interfaces.VehicleType {
    /// <summary>
    /// Interação lógica para WindowVehicleTypeEdit.xaml
    /// </summary>
    public partial class WindowVehicleTypeEdit : Window {

        // ==================================================
        // Properties
        // ==================================================
        #region Properties
        public Brush FieldBackgroundColor { get; private set; }
        private int SqlDml { get; set; } = -1;
        /// <summary>
        /// Null for Insert until the action button builds a new entity; Update and Delete read
        /// Descri from it at load, so callers must pass a non-null instance for those modes.
        /// </summary>
        private ClassesEntidade.VehicleType VehicleType { get; set; } = null;
        #endregion Properties



        // ==================================================
        // Constructors
        // ==================================================
        #region Constructors
        public WindowVehicleTypeEdit(int sqlDml, ClassesEntidade.VehicleType vehicleType) {
            InitializeComponent();

            SqlDml = sqlDml;
            this.VehicleType = vehicleType;
        }
        #endregion Constructors



        // ==================================================
        // Window Code
        // ==================================================
        #region WindowCode
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            switch (SqlDml) {
                case (int)Enums.SQLDml.Insert:
                    buttonAction.Content = "Inserir";
                    Title = "Inserir Tipo de Veiculo";
                    LabelNome.Content = "Inserir Tipo de Veiculo";
                    // Insert leaves the box empty and focuses it, while the other modes prefill it
                    // from the entity passed in.
                    textboxDescri.Focus();
                    break;
                case (int)Enums.SQLDml.Update:
                    buttonAction.Content = "Alterar";
                    Title = "Editar Tipo de Veiculo";
                    LabelNome.Content = "Editar Tipo de Veiculo";
                    textboxDescri.Text = VehicleType.Descri;
                    break;
                case (int)Enums.SQLDml.Delete:
                    buttonAction.Content = "Eliminar";
                    Title = "Eliminar Tipo de Veiculo";
                    LabelNome.Content = "Eliminar Tipo de Veiculo";
                    textboxDescri.Text = VehicleType.Descri;
                    // Delete only displays the description; disabling the box keeps the shown text
                    // equal to the record being removed.
                    textboxDescri.IsEnabled = false;
                    break;
                default:
                    // An unrecognised mode leaves the captions unchanged and is reported only when
                    // the global debug flag is on.
                    if (Settings.DEBUG_GERAL) MessageBox.Show("SqlDml Indeterminado: " + SqlDml.ToString(), Name + " - Load - switch(SqlDml)", MessageBoxButton.OK, MessageBoxImage.Error);
                    break;
            }
            // Captured after the switch but before any validation can paint the box red, so
            // ValidaDados has the original brush to restore.
            FieldBackgroundColor = textboxDescri.Background;
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        private void ButtonAction_Click(object sender, RoutedEventArgs e) {
            switch (SqlDml) {
                case (int)Enums.SQLDml.Insert:
                    // A validation failure returns without Close, keeping the dialog open for
                    // correction.
                    if (ValidaDados()) {
                        // A fresh entity is built from the typed text with -1 as its first
                        // argument, and the VehicleType field then refers to the object sent to
                        // Add.
                        VehicleType = new ClassesEntidade.VehicleType(-1, textboxDescri.Text);
                        SQL.SQLVehicleType.Add(VehicleType);
                    } else {
                        return;
                    }
                    break;
                case (int)Enums.SQLDml.Update:
                    if (ValidaDados()) {
                        // Update changes the instance received from the caller before saving it,
                        // so the caller's own object carries the new description.
                        VehicleType.Descri = textboxDescri.Text;
                        SQL.SQLVehicleType.Set(VehicleType);
                    } else {
                        return;
                    }
                    break;
                case (int)Enums.SQLDml.Delete:
                    // Deletion is skipped when the integrity check returns true, but the window
                    // still closes in that case.
                    if (!SQL.SQLVehicleType.CheckRelationalIntegrityViolation(VehicleType)) {
                        SQL.SQLVehicleType.Del(VehicleType);
                    }
                    break;
            }
            Close();
        }

        private void txtLastName_PreviewTextInput(object sender, TextCompositionEventArgs e) {
            // Only the start of each text chunk is tested: typing '3' is blocked and 'a' passes,
            // and a composed chunk such as 'a1' passes whole because the pattern is anchored only
            // at its start.
            if (!System.Text.RegularExpressions.Regex.IsMatch(e.Text, "^[a-zA-Z]")) {
                e.Handled = true;
            }
        }
        #endregion WindowCode



        // ==================================================
        // Funcions
        // ==================================================
        #region Functions
        private bool ValidaDados() {
            // Only an exact empty string fails, so a single space passes and is saved as the
            // description.
            if (textboxDescri.Text == "") {
                textboxDescri.Background = Brushes.Red;
                textboxDescri.Focus();
                MessageBox.Show("O campo Descrição tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            } else {
                textboxDescri.Background = FieldBackgroundColor;
                return true;
            }
        }
        #endregion Functions

    }
}
