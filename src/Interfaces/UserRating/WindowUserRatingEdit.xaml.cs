/*
 * A WPF window inserts, edits or deletes one user rating, which links a client, a courier and a
 * rating value to a date. The constructor's sqlDml picks the mode. Window_Loaded sets the labels
 * and fills the fields from the rating passed in, and ButtonAction_Click validates, then calls
 * SQLUserRating.Add, Set or Del and closes. The three picker buttons open list windows modally
 * and, once each dialog closes, read the choice from static Settings slots (UserTempUserRC,
 * UserTempUserRE, RatingTemp). These slots act as shared state: the constructor clears them and
 * each successful insert or update clears them again. Validation refuses a client and courier pair
 * that already has a rating.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PAP_GoFast_Desktop.SQL;

namespace PAP_GoFast_Desktop.Interfaces.UserRating
{
    public partial class WindowUserRatingEdit : Window
    {
        /// <summary>
        /// Taken from comboBoxCliente at the end of Window_Loaded, before any validation has
        /// painted a field red. The validators use it to restore a field's colour once it passes,
        /// the date picker included.
        /// </summary>
        public Brush FieldBackgroundColor { get; private set; }
        /// <summary>
        /// Compared with the SQL_Connection insert, update and delete constants. Any other value,
        /// including this -1, falls to the default branches, where the action button does nothing
        /// and only closes the window.
        /// </summary>
        private int SqlDml { get; set; } = -1;
        /// <summary>
        /// The rating being edited or deleted. On insert it starts as null and is replaced by the
        /// rating built from the picks.
        /// </summary>
        private ClassesEntidade.UserRating userRating { get; set; } = null;
        /// <summary>
        /// Built in Window_Loaded from the client and courier as loaded. Later reassignments on
        /// userRating do not change it, so on update it still holds the original pair when it is
        /// placed in Settings.UserRatingTemp.
        /// </summary>
        private ClassesEntidade.UserRating userRatingSQL { get; set; } = null;

        /// <summary>
        /// UserRating may be null for insert. Update and delete need it, otherwise Window_Loaded
        /// disables the action button.
        /// </summary>
        public WindowUserRatingEdit(int sqlDml, ClassesEntidade.UserRating UserRating)
        {
            InitializeComponent();
            this.SqlDml = sqlDml;
            this.userRating = UserRating;
            // Picks left by a window closed without saving must not reach this one.
            Settings.UserTempUserRC = null;
            Settings.UserTempUserRE = null;
            Settings.RatingTemp = null;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    buttonAction.Content = "Inserir";
                    Title = "Inserir Avaliação do Utilizador";
                    LabelNome.Content = "Inserir Avaliação do Utilizador";
                    comboBoxCliente.Focus();
                    // A new rating defaults to the current date, so ValidaData passes unless the
                    // user clears it.
                    datepickerData.SelectedDate = DateTime.Now;
                    break;

                case SQL_Connection.SQL_UPDATE:
                    buttonAction.Content = "Alterar";
                    Title = "Editar Avaliação do Utilizador";
                    LabelNome.Content = "Editar Avaliação do Utilizador";

                    if (userRating != null)
                    {

                        // Keeps the pair as loaded before any picker can change the fields.
                        userRatingSQL = new ClassesEntidade.UserRating(userRating.UserClient, userRating.UserEstafeta);

                        // The date goes in as text, so SelectedDate comes from the DatePicker
                        // parsing that text. If nothing usable results, ValidaData blocks the
                        // update.
                        datepickerData.Text = userRating.RatingDate.ToString();
                        // These controls are used as buttons: Content shows the picked name, and a
                        // click opens a picker.
                        comboBoxCliente.Content = userRating.UserClient.Name;
                        comboBoxEstafeta.Content = userRating.UserEstafeta.Name;
                        comboBoxRating.Content = userRating.Rating.Descri;
                        comboBoxCliente.Focus();
                    }
                    else
                    {
                        // With no rating to show, the action button is disabled, so nothing can be
                        // saved or deleted.
                        MessageBox.Show("Atenção ao programador.\n UserRating está NULL", this.Name + " - Load - Switch - Update", MessageBoxButton.OK, MessageBoxImage.Error);
                        buttonAction.Content = "ERRO";
                        buttonAction.Background = Brushes.Red;
                        buttonAction.IsEnabled = false;
                    }
                    break;

                case SQL_Connection.SQL_DELETE:
                    buttonAction.Content = "Eliminar";
                    Title = "Eliminar Avaliação do Utilizador";
                    LabelNome.Content = "Eliminar Avaliação do Utilizador";

                    if (userRating != null)
                    {
                        // Filled as on update, so the user sees the record that will be removed.
                        userRatingSQL = new ClassesEntidade.UserRating(userRating.UserClient, userRating.UserEstafeta);

                        datepickerData.Text = userRating.RatingDate.ToString();
                        comboBoxCliente.Content = userRating.UserClient.Name;
                        comboBoxEstafeta.Content = userRating.UserEstafeta.Name;
                        comboBoxRating.Content = userRating.Rating.Descri;
                        comboBoxCliente.Focus();
                    }
                    else
                    {
                        MessageBox.Show("Atenção ao programador.\n UserRating está NULL", this.Name + " - Load - Switch - Update", MessageBoxButton.OK, MessageBoxImage.Error);
                        buttonAction.Content = "ERRO";
                        buttonAction.Background = Brushes.Red;
                        buttonAction.IsEnabled = false;
                    }

                    // On delete only the shown record is removed, so the pickers are locked. The
                    // date is not read by the delete path.
                    comboBoxCliente.IsEnabled = false;
                    comboBoxEstafeta.IsEnabled = false;
                    comboBoxRating.IsEnabled = false;
                    break;

                default:
                    // The message appears only in debug builds of the settings. Otherwise the
                    // window opens with its default button text.
                    if (Settings.DEBUG_GERAL)
                        MessageBox.Show("SqlDml Indeterminado: " + SqlDml.ToString(), this.Name + " - Load - switch(SqlDml)", MessageBoxButton.OK, MessageBoxImage.Error);
                    break;
            }

            FieldBackgroundColor = comboBoxCliente.Background;
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// On insert and update a failed validation returns before Close, so the user can correct
        /// the fields. Delete runs with no validation or confirmation.
        /// </summary>
        private void ButtonAction_Click(object sender, RoutedEventArgs e)
        {
            // Save Changes
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    if (ValidaDados())
                    {
                        // Client, courier and rating come from the Settings slots filled by the
                        // picker buttons. ValidaDados has checked that SelectedDate is set.
                        userRating = new ClassesEntidade.UserRating(datepickerData.SelectedDate.Value, Settings.RatingTemp, Settings.UserTempUserRC, Settings.UserTempUserRE);
                        // Only after Add are the slots cleared, so a failed validation keeps the
                        // user's picks.
                        SQL.SQLUserRating.Add(userRating);
                        Settings.UserTempUserRC = null;
                        Settings.UserTempUserRE = null;
                        Settings.RatingTemp = null;
                    }
                    else
                        return;
                    break;

                case SQL_Connection.SQL_UPDATE:
                    if (ValidaDados2())
                    {
                        // The shown text changes only when a picker has filled its Settings slot.
                        // A difference therefore means a new client was picked, and the slot is
                        // taken.
                        if (comboBoxCliente.Content != userRating.UserClient.Name)
                        {
                            userRating.UserClient = Settings.UserTempUserRC;
                        }
                        else
                        {
                            userRating.UserClient = userRating.UserClient;
                        }


                        // Same rule for the courier and Settings.UserTempUserRE.
                        if (comboBoxEstafeta.Content != userRating.UserEstafeta.Name)
                        {
                            userRating.UserEstafeta = Settings.UserTempUserRE;
                        }
                        else
                        {
                            userRating.UserEstafeta = userRating.UserEstafeta;
                        }


                        // Same rule for the rating value and Settings.RatingTemp.
                        if (comboBoxRating.Content != userRating.Rating.Descri)
                        {
                            userRating.Rating = Settings.RatingTemp;
                        }
                        else
                        {
                            userRating.Rating = userRating.Rating;
                        }
                        // The edited rating goes to Set right after this, and the pair as loaded
                        // travels beside it in this Settings slot.
                        Settings.UserRatingTemp = userRatingSQL;
                        // ValidaDados2 has already run ValidaData, so SelectedDate is not null
                        // here.
                        userRating.RatingDate = datepickerData.SelectedDate.Value;
                        SQL.SQLUserRating.Set(userRating);
                        
                        Settings.UserTempUserRC = null;
                        Settings.UserTempUserRE = null;
                        Settings.RatingTemp = null;
                    }
                    else
                        return;
                    break;

                case SQL_Connection.SQL_DELETE:
                    SQL.SQLUserRating.Del(userRating);
                    break;
            }
            this.Close();
        }

        /// <summary>
        /// Opens the user list in the SQL_ListaURC mode and waits for it to close. If the slot is
        /// still null, for example after the list was closed without a choice, the shown name stays
        /// as it was.
        /// </summary>
        private void comboBoxCliente_Click(object sender, RoutedEventArgs e)
        {
            Window window = new User.WindowUserList(SQL_Connection.SQL_ListaURC);
            window.ShowDialog();

            if (Settings.UserTempUserRC != null)
            {
                comboBoxCliente.Content = Settings.UserTempUserRC.Name;
            }
        }

        /// <summary>
        /// Same as the client picker, but with the SQL_ListaURE list and Settings.UserTempUserRE.
        /// </summary>
        private void comboBoxEstafeta_Click(object sender, RoutedEventArgs e)
        {
            Window window = new User.WindowUserList(SQL_Connection.SQL_ListaURE);
            window.ShowDialog();

            if (Settings.UserTempUserRE != null)
            {
                comboBoxEstafeta.Content = Settings.UserTempUserRE.Name;
            }
        }

        /// <summary>
        /// Same pattern for the rating value, using the rating list in SQL_Lista mode and
        /// Settings.RatingTemp.
        /// </summary>
        private void comboBoxRating_Click(object sender, RoutedEventArgs e)
        {
            Window window = new Rating.WindowRatingList(SQL_Connection.SQL_Lista);
            window.ShowDialog();

            if (Settings.RatingTemp != null)
            {
                comboBoxRating.Content = Settings.RatingTemp.Descri;
            }
        }

        /// <summary>
        /// Insert validation. It checks client, courier, rating, date, then duplicates, and stops
        /// at the first failure: that field turns red, takes focus and a warning is shown. A field
        /// that passes gets its colour back, but fields after a failing one keep whatever colour
        /// they had.
        /// </summary>
        private bool ValidaDados()
        {
            if (Settings.UserTempUserRC == null)
            {
                comboBoxCliente.Background = Brushes.Red;
                comboBoxCliente.Focus();
                MessageBox.Show("O campo Cliente tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                comboBoxCliente.Background = FieldBackgroundColor;
            }


            if (Settings.UserTempUserRE == null)
            {
                comboBoxEstafeta.Background = Brushes.Red;
                comboBoxEstafeta.Focus();
                MessageBox.Show("O campo Estafeta tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                comboBoxEstafeta.Background = FieldBackgroundColor;
            }

            if (Settings.RatingTemp == null)
            {
                comboBoxRating.Background = Brushes.Red;
                comboBoxRating.Focus();
                MessageBox.Show("O campo Avaliação tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                comboBoxRating.Background = FieldBackgroundColor;
            }

            if (!ValidaData())
                return false;

            ClassesEntidade.User temp = Settings.UserTempUserRC;
            ClassesEntidade.User temp2 = Settings.UserTempUserRE;

            // Every rating is loaded and scanned. A stored rating with the same client id and
            // courier id blocks the insert, so each pair can have only one rating.
            var lista = SQL.SQLUserRating.GetAll(0, int.MaxValue);

            foreach (var item in lista)
            {
                if (item.UserClient.Id.Equals(temp.Id) && item.UserEstafeta.Id.Equals(temp2.Id))
                {
                    MessageBox.Show("O Cliente " +  temp.Name + " já está associado ao Estafeta " + temp2.Name, "Aviso", MessageBoxButton.OK, MessageBoxImage.Warning);

                    return false;
                }
            }


            return true;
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
            // Clears a red mark left by an earlier failed save.
            datepickerData.Background = FieldBackgroundColor;
            return true;
        }

        /// <summary>
        /// Update validation. The pair to check is the newly picked client or courier where a slot
        /// is filled, otherwise the one stored on the rating. For example, for a rating of client 3
        /// and courier 7, picking courier 9 when a rating for (3, 9) exists fails, while picking
        /// courier 7 again passes.
        /// </summary>
        private bool ValidaDados2()
        {
            if (!ValidaData())
                return false;

            ClassesEntidade.User userRC = null;
            ClassesEntidade.User userRE = null;

            // A null slot means the client was not re-picked in this window.
            if (Settings.UserTempUserRC == null)
            {
                userRC = userRating.UserClient;
            }
            else
            {
                userRC = Settings.UserTempUserRC;
            }


            if (Settings.UserTempUserRE == null)
            {
                userRE = userRating.UserEstafeta;
            }
            else
            {
                userRE = Settings.UserTempUserRE;
            }

            // The list is fetched before the unchanged-pair test, even when that test returns at
            // once.
            var lista = SQL.SQLUserRating.GetAll(0, int.MaxValue);

            // The rating's own pair, picked again or not, is allowed, because the duplicate search
            // would otherwise find this very rating.
            if (userRC.Id == userRating.UserClient.Id && userRE.Id == userRating.UserEstafeta.Id)
            {
                return true;
            }
            else
            {
                // Any stored rating with the new pair blocks the update.
                foreach (var item in lista)
                {
                    if (item.UserClient.Id.Equals(userRC.Id) && item.UserEstafeta.Id.Equals(userRE.Id))
                    {
                        MessageBox.Show("O Cliente " + userRC.Name + " já está associado ao Estafeta " + userRE.Name, "Aviso", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
