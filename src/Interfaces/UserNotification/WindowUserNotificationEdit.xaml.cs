/*
 * Inserts, edits or deletes one user notification in a WPF dialog, with the mode picked by the
 * sqlDml code given to the constructor. Window_Loaded sets the captions and fills the fields from
 * the given notification, and ButtonAction_Click validates and passes the record to
 * SQLUserNotification Add, Set or Del before closing. Sender and receiver are chosen in a modal
 * WindowUserList, which leaves its choice in the shared Settings.UserTempUserNC and
 * Settings.UserTempUserNE. This window reads those two fields and sets them back to null after a
 * save. Validation stops at the first bad field, paints it red, focuses it and shows a warning.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PAP_GoFast_Desktop.SQL;

namespace PAP_GoFast_Desktop.Interfaces.UserNotification
{
    /// <summary>
    /// Interaction logic for WindowUserNotificationEdit.xaml
    /// </summary>
    public partial class WindowUserNotificationEdit : Window
    {
        /// <summary>
        /// Mode code matched against SQL_Connection.SQL_INSERT, SQL_UPDATE and SQL_DELETE. It stays
        /// -1 only until the constructor runs, and any other value falls to the default branches.
        /// </summary>
        private int SqlDml { get; set; } = -1;
        /// <summary>
        /// Record shown for update and delete. On insert, ButtonAction_Click builds a new object
        /// and stores it here instead.
        /// </summary>
        private PAP_GoFast_Desktop.ClassesEntidade.UserNotification UserNotification { get; set; } = null;

        /// <summary>
        /// Background of comboBoxEnvia, taken once at load. Every field marked red, the radio
        /// buttons and date picker included, gets this brush back when it passes validation.
        /// </summary>
        public Brush FieldBackgroundColor { get; private set; }

        /// <summary>
        /// Janela Editar Notificações dos Utilizadores
        /// </summary>
        /// <param name="sqlDml">1 - Adicionar; 2 - Editar; 3 - Eliminar</param>
        /// <param name="userNotification">Notificação do Utilizador</param>
        public WindowUserNotificationEdit(int sqlDml, PAP_GoFast_Desktop.ClassesEntidade.UserNotification userNotification)
        {
            InitializeComponent();
            SqlDml = sqlDml;
            UserNotification = userNotification;
            // Picks left by a window closed without saving must not reach this one.
            Settings.UserTempUserNC = null;
            Settings.UserTempUserNE = null;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    buttonAction.Content = "Inserir";
                    this.Title = "Inserir Notificação do Utilizador";
                    LabelNome.Content = "Inserir Notificação do Utilizador";
                    comboBoxEnvia.Focus();
                    // Defaults the date to now, so ValidaData passes on insert unless the user
                    // clears the picker.
                    datepickerData.SelectedDate = DateTime.Now;
                    break;
                case SQL_Connection.SQL_UPDATE:
                    buttonAction.Content = "Alterar";
                    this.Title = "Editar Notificação do Utilizador";
                    LabelNome.Content = "Editar Notificação do Utilizador";
                    // Update shows only the names. The shared picks stay null from the constructor
                    // until the user opens a picker.
                    comboBoxEnvia.Content = UserNotification.UserSend.Name;
                    comboBoxRecebe.Content = UserNotification.UserRecive.Name;
                    textboxTitle.Text = UserNotification.Title;
                    textboxDescri.Text = UserNotification.Descri;
                    // Setting Text makes the DatePicker parse the string into SelectedDate, which
                    // ValidaData and the update step read.
                    datepickerData.Text = UserNotification.DateReceived.ToString();
                    // Reception true maps to radioS and false to radioN. Both buttons are set
                    // explicitly so exactly one starts checked.
                    if (UserNotification.Reception)
                    {
                        radioS.IsChecked = true;
                        radioN.IsChecked = false;
                    }
                    else
                    {
                        radioN.IsChecked = true;
                        radioS.IsChecked = false;
                    }

                    break;
                case SQL_Connection.SQL_DELETE:
                    buttonAction.Content = "Eliminar";
                    this.Title = "Eliminar Notificação do Utilizador";
                    LabelNome.Content = "Eliminar Notificação do Utilizador";
                    comboBoxEnvia.Content = UserNotification.UserSend.Name;
                    comboBoxRecebe.Content = UserNotification.UserRecive.Name;
                    textboxTitle.Text = UserNotification.Title;
                    textboxDescri.Text = UserNotification.Descri;
                    datepickerData.Text = UserNotification.DateReceived.ToString();
                    if (UserNotification.Reception)
                    {
                        radioS.IsChecked = true;
                        radioN.IsChecked = false;
                    }
                    else
                    {
                        radioN.IsChecked = true;
                        radioS.IsChecked = false;
                    }
                    // Delete shows the record read-only by disabling the pickers, text boxes and
                    // radio buttons.
                    comboBoxEnvia.IsEnabled = false;
                    comboBoxRecebe.IsEnabled = false;
                    textboxTitle.IsEnabled = false;
                    textboxDescri.IsEnabled = false;
                    radioS.IsEnabled = false;
                    radioN.IsEnabled = false;
                    break;
                default:
                    // An unknown mode is reported only when DEBUG_GERAL is set. Otherwise the
                    // window keeps its designer captions.
                    if (Settings.DEBUG_GERAL)
                        MessageBox.Show("SqlDml Indeterminado: " + SqlDml.ToString(), this.Name + " - Load - switch(SqlDml)", MessageBoxButton.OK, MessageBoxImage.Error);
                    break;
            }

            // Captured after the switch, so the stored brush is the one comboBoxEnvia has once the
            // mode is applied.
            FieldBackgroundColor = comboBoxEnvia.Background;
        }


        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A failed validation returns early and keeps the window open. Every case that reaches
        /// break ends in Close.
        /// </summary>
        private void ButtonAction_Click(object sender, RoutedEventArgs e)
        {
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    if (ValidaDados())
                    {
                        // ValidaDados has already checked SelectedDate and both shared picks, so
                        // the date cast and the sender and receiver come from checked values.
                        UserNotification = new PAP_GoFast_Desktop.ClassesEntidade.UserNotification(-1, (DateTime)datepickerData.SelectedDate, textboxTitle.Text, textboxDescri.Text, (bool)radioS.IsChecked, Settings.UserTempUserNC, Settings.UserTempUserNE);
                        SQL.SQLUserNotification.Add(UserNotification);
                        // Clearing the picks keeps a later window from inheriting this window's
                        // choices.
                        Settings.UserTempUserNC = null;
                        Settings.UserTempUserNE = null;
                    }
                    else return;
                    break;
                case SQL_Connection.SQL_UPDATE:
                    // Update checks only title, description, received flag and date, because
                    // sender and receiver already exist on the record.
                    if (ValidaDados2())
                    {
                        if (comboBoxEnvia.Content != UserNotification.UserSend.Name) {
                            UserNotification.UserSend = Settings.UserTempUserNC;
                        }
                        if (comboBoxRecebe.Content != UserNotification.UserRecive.Name)
                        {
                            UserNotification.UserRecive = Settings.UserTempUserNE;
                        }
                        UserNotification.Title = textboxTitle.Text;
                        UserNotification.Descri = textboxDescri.Text;
                        UserNotification.DateReceived = (DateTime)datepickerData.SelectedDate;
                        UserNotification.Reception = (bool)radioS.IsChecked;
                        SQL.SQLUserNotification.Set(UserNotification);
                        Settings.UserTempUserNC = null;
                        Settings.UserTempUserNE = null;
                    }
                    else return;
                    break;
                case SQL_Connection.SQL_DELETE:
                    // Delete runs no validation. The loaded record goes straight to Del, then the
                    // window closes.
                    SQL.SQLUserNotification.Del(UserNotification);
                    break;
            }
            Close();
        }

        private void comboBoxEnvia_Click(object sender, RoutedEventArgs e)
        {
            // The picker is modal, so the shared pick is read only after it closes. If it is still
            // null, the button keeps its previous content.
            Window popup = new PAP_GoFast_Desktop.Interfaces.User.WindowUserList(SQL_Connection.SQL_ListaUNC);
            popup.ShowDialog();
            if (Settings.UserTempUserNC != null)
            {
                comboBoxEnvia.Content = Settings.UserTempUserNC.Name;
            }
        }

        private void comboBoxRecebe_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as the sender picker, but with the SQL_ListaUNE list and the
            // UserTempUserNE field.
            Window popup = new PAP_GoFast_Desktop.Interfaces.User.WindowUserList(SQL_Connection.SQL_ListaUNE);
            popup.ShowDialog();
            if (Settings.UserTempUserNE != null)
            {
                comboBoxRecebe.Content = Settings.UserTempUserNE.Name;
            }
        }

        /// <summary>
        /// Checks in this order: sender, receiver, title, description, received flag, then date.
        /// For example, with both users picked and the title empty, both picker buttons get their
        /// normal background back, the title turns red, and the description is never checked.
        /// </summary>
        private bool ValidaDados()
        {
            if (Settings.UserTempUserNC == null)
            {
                comboBoxEnvia.Background = Brushes.Red;
                comboBoxEnvia.Focus();
                MessageBox.Show("O campo Envia tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                comboBoxEnvia.Background = FieldBackgroundColor;
            }

            if (Settings.UserTempUserNE == null)
            {
                comboBoxRecebe.Background = Brushes.Red;
                comboBoxRecebe.Focus();
                MessageBox.Show("O campo Recebe tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                comboBoxRecebe.Background = FieldBackgroundColor;
            }

            // Only an exactly empty string fails here. Text made of spaces passes.
            if (textboxTitle.Text == "")
            {
                textboxTitle.Background = Brushes.Red;
                textboxTitle.Focus();
                MessageBox.Show("O campo Título tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                textboxTitle.Background = FieldBackgroundColor;
            }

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
            }

            // The error appears only when both radio buttons report false, and it marks both red
            // because the choice belongs to the pair.
            if (radioS.IsChecked == false && radioN.IsChecked == false)
            {
                radioS.Background = Brushes.Red;
                radioN.Background = Brushes.Red;
                radioS.Focus();
                MessageBox.Show("O campo Recebido tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                radioS.Background = FieldBackgroundColor;
                radioN.Background = FieldBackgroundColor;
            }
            // The date is checked last and shares ValidaData with the update path.
            return ValidaData();
        }

        /// <summary>
        /// The date is required on insert and on update.
        /// </summary>
        private bool ValidaData()
        {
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
        /// Same checks as ValidaDados without the sender and receiver steps, since update starts
        /// from a record that has both.
        /// </summary>
        private bool ValidaDados2()
        {
            if (textboxTitle.Text == "")
            {
                textboxTitle.Background = Brushes.Red;
                textboxTitle.Focus();
                MessageBox.Show("O campo Título tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                textboxTitle.Background = FieldBackgroundColor;
            }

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
            }

            if (radioS.IsChecked == false && radioN.IsChecked == false)
            {
                radioS.Background = Brushes.Red;
                radioN.Background = Brushes.Red;
                radioS.Focus();
                MessageBox.Show("O campo Recebido tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                radioS.Background = FieldBackgroundColor;
                radioN.Background = FieldBackgroundColor;
            }
            return ValidaData();
        }
    }
}
