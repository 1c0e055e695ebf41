/*
 * Edits one profile, which pairs a user with a user type and a creation date, in the insert,
 * update or delete mode passed to the constructor. Window_Loaded sets the captions and fills the
 * fields from the given profile. The two pick buttons open modal list windows, which return the
 * chosen user or type through Settings.UserTemp and Settings.UserTypeTemp. ButtonAction_Click
 * validates, writes through SQLProfile.Add, Set or Del and closes the window. When validation
 * fails it returns early, so the window stays open for correction.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.Interfaces.User;
using PAP_GoFast_Desktop.Interfaces.UserType;
using System;
using System.Windows;
using System.Windows.Media;
using PAP_GoFast_Desktop.SQL;

namespace PAP_GoFast_Desktop.Interfaces.Profile
{
    public partial class WindowProfileEdit : Window
    {
        /// <summary>
        /// Background that a field gets back once it passes validation after an earlier failure
        /// turned it red.
        /// </summary>
        public Brush FieldBackgroundColor { get; private set; }
        
        /// <summary>
        /// Set by the constructor and read by Window_Loaded and ButtonAction_Click. A value
        /// matching no SQL_Connection constant only shows a debug message on load, and the action
        /// button then just closes the window.
        /// </summary>
        private int SqlDml { get; set; } = -1;
        /// <summary>
        /// The record handed in by the caller. In update mode it is changed in place before
        /// SQLProfile.Set, so the caller's object holds the new values as well.
        /// </summary>
        private ClassesEntidade.Profile profile { get; set; } = null;
        /// <summary>
        /// Built at load from the original user and user type. Update mode replaces profile.User
        /// and profile.UserType with other objects rather than changing them, so this copy keeps
        /// the old pair.
        /// </summary>
        private ClassesEntidade.Profile profileSQL { get; set; } = null;

        //=> 1 Insert; 2 Update; 3 Delete
        public WindowProfileEdit(int sqlDml, ClassesEntidade.Profile Profile)
        {
            InitializeComponent();
            SqlDml = sqlDml;
            profile = Profile;
            // Picks left by a window closed without saving must not reach this one.
            Settings.UserTemp = null;
            Settings.UserTypeTemp = null;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Insert only presets today's date. Update and delete fill the fields from profile,
            // and delete also locks both pick buttons so only the shown record can be removed.
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    buttonAction.Content = "Inserir";
                    Title = "Inserir Perfil";
                    LabelNome.Content = "Inserir Perfil";
                    datepickerData.SelectedDate = DateTime.Now;
                    break;
                case SQL_Connection.SQL_UPDATE:
                    buttonAction.Content = "Alterar";
                    Title = "Editar Perfil";
                    LabelNome.Content = "Editar Perfil";
                    if (profile != null)
                    {
                        profileSQL = new ClassesEntidade.Profile(profile.User, profile.UserType);
                        // The date is set as text in the current culture's default DateTime
                        // format.
                        datepickerData.Text = profile.DateCreate.ToString();

                        SelectUser.Content = profile.User.Name;
                        SelectUserType.Content = profile.UserType.Descri;

                        SelectUser.Focus();
                    }
                    else
                    {
                        // With no profile nothing can be shown or saved, so the action button is
                        // disabled and marked as an error.
                        MessageBox.Show("Atenção ao programador.\n Profile está NULL", this.Name + " - Load - Switch - Update", MessageBoxButton.OK, MessageBoxImage.Error);
                        buttonAction.Content = "ERRO";
                        buttonAction.Background = Brushes.Red;
                        buttonAction.IsEnabled = false;
                    }
                    break;
                case SQL_Connection.SQL_DELETE:
                    buttonAction.Content = "Eliminar";
                    Title = "Eliminar Perfil";
                    LabelNome.Content = "Eliminar Perfil";
                    if (profile != null)
                    {
                        profileSQL = new ClassesEntidade.Profile(profile.User, profile.UserType);
                        datepickerData.Text = profile.DateCreate.ToString();
                        
                        SelectUser.Content = profile.User.Name;
                        SelectUserType.Content = profile.UserType.Descri;

                        SelectUser.Focus();
                    }
                    else
                    {
                        MessageBox.Show("Atenção ao programador.\n Profile está NULL", this.Name + " - Load - Switch - Update", MessageBoxButton.OK, MessageBoxImage.Error);
                        buttonAction.Content = "ERRO";
                        buttonAction.Background = Brushes.Red;
                        buttonAction.IsEnabled = false;
                    }
                    // Both pickers are disabled in delete mode whether or not a profile was given.
                    SelectUser.IsEnabled= false;
                    SelectUserType.IsEnabled= false;
                    break;
                default:
                    // An unknown mode is reported only when Settings.DEBUG_GERAL is set. Otherwise
                    // the window keeps its default captions.
                    if (Settings.DEBUG_GERAL)
                    {
                        MessageBox.Show("SqlDml Indeterminado: " + SqlDml.ToString(), this.Name + " - Load - switch(SqlDml)", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    break;
            }
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ButtonAction_Click(object sender, RoutedEventArgs e)
        {
            // Insert and update return without closing when validation fails, which keeps the
            // user's entries. Delete runs with no further check.
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    if (ValidaDados())
                    {
                        // ValidaDados has confirmed that the date and both picks are non-null, so
                        // the cast and the two Settings values are usable here.
                        profile = new ClassesEntidade.Profile((DateTime)datepickerData.SelectedDate, Settings.UserTemp, Settings.UserTypeTemp);

                        SQL.SQLProfile.Add(profile);
                        // The picks are cleared so they do not reach the next window that reads
                        // Settings.
                        Settings.UserTemp = null;
                        Settings.UserTypeTemp = null;
                    }
                    else
                        return;
                    break;
                case SQL_Connection.SQL_UPDATE:
                    if (ValidaDados2())
                    {
                        // This compares object references. Content still holds the very string set
                        // at load unless a pick replaced it, and in that case the chosen type is
                        // stored in profile.
                        if(SelectUserType.Content != (object)profile.UserType.Descri)
                        {
                            profile.UserType = Settings.UserTypeTemp;
                        }

                        if(SelectUser.Content != (object)profile.User.Name)
                        {
                            profile.User =  Settings.UserTemp;
                        }

                        // The pair as loaded is put in Settings before the save. At this point
                        // profile already holds the new values.
                        Settings.ProfileTemp = profileSQL;

                        profile.DateCreate = (DateTime)datepickerData.SelectedDate;
                        SQL.SQLProfile.Set(profile);
                        Settings.UserTemp = null;
                        Settings.UserTypeTemp = null;
                    }
                    else
                        return;
                    break;
                case SQL_Connection.SQL_DELETE:
                    SQL.SQLProfile.Del(profile);
                    break;
            }
            Close();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The list opens modally in SQL_Lista mode and returns the choice in
            // Settings.UserTemp. If that is still null, the button keeps its previous text.
            Window w = new WindowUserList(SQL_Connection.SQL_Lista);
            w.ShowDialog();

            if (Settings.UserTemp != null)
            {
                SelectUser.Content = Settings.UserTemp.Name;
            }
        }

        private void SelectUserType_Click(object sender, RoutedEventArgs e)
        {
            // Same handshake as the user picker, through Settings.UserTypeTemp.
            Window w = new WindowUserTypeList(SQL_Connection.SQL_Lista);
            w.ShowDialog();

            if (Settings.UserTypeTemp != null)
            {
                SelectUserType.Content = Settings.UserTypeTemp.Descri;
            }
        }

        /// <summary>
        /// Insert checks run in this order: user, user type, date. The first missing one is marked
        /// red, focused and reported. Every stored profile is then scanned, and the pick is refused
        /// if one already has the same user Id and type Id. For example, user 4 with type 2 is
        /// rejected when a 4/2 row exists.
        /// </summary>
        private bool ValidaDados()
        {
            if (Settings.UserTemp == null)
            {
                SelectUser.Background = Brushes.Red;
                SelectUser.Focus();
                MessageBox.Show("O campo User tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                SelectUser.Background = FieldBackgroundColor;
            }

            if (Settings.UserTypeTemp == null)
            {
                SelectUserType.Background = Brushes.Red;
                SelectUserType.Focus();
                MessageBox.Show("O campo Tipo de Utilizador tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                SelectUserType.Background = FieldBackgroundColor;
            }

            if (datepickerData.SelectedDate == null)
            {
                datepickerData.Background = Brushes.Red;
                datepickerData.Focus();
                MessageBox.Show("A data tem que ser preenchida!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                datepickerData.Background = FieldBackgroundColor;
            }

            var user = Settings.UserTemp;
            var usertype = Settings.UserTypeTemp;
            var list = SQL.SQLProfile.GetAll();
            foreach (ClassesEntidade.Profile profile in list)
            {
                if (profile.User.Id.Equals(user.Id) && profile.UserType.Id.Equals(usertype.Id))
                {
                    MessageBox.Show("O User " + user.Name + " já está associado ao UserType " + usertype.Descri, "Aviso", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Update checks require only the date, because a pick left unmade falls back to the
        /// profile's current user or type. The resulting pair is then checked for duplicates
        /// against the stored profiles.
        /// </summary>
        private bool ValidaDados2()
        {
            if (datepickerData.SelectedDate == null)
            {
                datepickerData.Background = Brushes.Red;
                datepickerData.Focus();
                MessageBox.Show("A data tem que ser preenchida!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                datepickerData.Background = FieldBackgroundColor;
            }

            ClassesEntidade.User user = null;
            ClassesEntidade.UserType userType = null;

            // Settings.UserTemp is non-null only if a user was picked in this window, since the
            // constructor clears it.
            if (Settings.UserTemp == null)
            {
                user = profile.User;
            }
            else
            {
                user = Settings.UserTemp;
            }


            if (Settings.UserTypeTemp == null)
            {
                userType = profile.UserType;
            }
            else
            {
                userType = Settings.UserTypeTemp;
            }

            var list = SQL.SQLProfile.GetAll();

            // When the pair is still the profile's own, picked again or not, the duplicate scan is
            // skipped, because otherwise the record would match itself.
            if (user.Id == profile.User.Id && userType.Id == profile.UserType.Id)
            {
                //Alteração na mesma no userType!
            }
            else
            {
                foreach (ClassesEntidade.Profile prof in list)
                {
                    if (prof.User.Id.Equals(user.Id) && prof.UserType.Id.Equals(userType.Id))
                    {
                        MessageBox.Show("O User " + user.Name + " já está associado ao UserType " + userType.Descri, "Aviso", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
