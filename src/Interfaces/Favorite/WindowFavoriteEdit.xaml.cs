/*
 * A dialog for inserting, editing or deleting one client–courier favorite, with the mode set by
 * the integer passed to the constructor and matched against SQL_Connection's insert, update and
 * delete constants. Window_Loaded sets the captions and fills the date and the two user buttons
 * from the given record. ButtonAction_Click validates the input and passes the record to
 * SQLFavorite.Add, Set or Del before closing. The client and courier are chosen in a modal
 * WindowUserList and come back through the shared Settings.UserTempUserFC and
 * Settings.UserTempUserFE, which this window clears when it is created and after an insert.
 * Validation marks a failing field red and restores it to the background captured at load.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.Interfaces.User;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace PAP_GoFast_Desktop.Interfaces.Favorite
{
    /// <summary>
    /// Interaction logic for WindowFavoriteEdit.xaml
    /// </summary>
    public partial class WindowFavoriteEdit : Window
    {
        /// <summary>
        /// Captured from the client button at the end of Window_Loaded; validation uses it to undo
        /// the red marking on the date picker and on both user buttons.
        /// </summary>
        public Brush FieldBackgroundColor { get; private set; }

        /// <summary>
        /// Any value other than the insert, update or delete constants falls to the default branch
        /// on load, and the action button then only closes the window without a database call.
        /// </summary>
        private int SqlDml { get; set; } = -1; // Default
        /// <summary>
        /// The record being edited or deleted; on insert it is replaced by a new record built from
        /// the date and the two picks.
        /// </summary>
        private PAP_GoFast_Desktop.ClassesEntidade.Favorite favorite { get; set; } = null;
        /// <summary>
        /// Holds the client and courier the record had at load, before ButtonAction_Click may
        /// replace them on the record.
        /// </summary>
        private PAP_GoFast_Desktop.ClassesEntidade.Favorite favoriteSQL { get; set; } = null;

        public WindowFavoriteEdit(int sqlDml, PAP_GoFast_Desktop.ClassesEntidade.Favorite Favorite)
        {
            InitializeComponent();
            this.SqlDml = sqlDml;
            this.favorite = Favorite;
            // Picks left by a window closed without saving must not reach this one.
            Settings.UserTempUserFC = null;
            Settings.UserTempUserFE = null;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            switch (SqlDml)
            {
                // Insert starts with today's date, so only the two users still have to be picked.
                case SQL_Connection.SQL_INSERT:
                    buttonAction.Content = "Inserir";
                    Title = "Inserir Favorito";
                    LabelNome.Content = "Inserir Favorito";
                    comboBoxCliente.Focus();
                    datepickerData.SelectedDate = DateTime.Now;
                    break;

                case SQL_Connection.SQL_UPDATE:
                    buttonAction.Content = "Alterar";
                    Title = "Editar Favorito";
                    LabelNome.Content = "Editar Favorito";
                    // With no record there is nothing to show or change, so the action button is
                    // disabled and ButtonAction_Click cannot be reached.
                    if (favorite != null)
                    {
                        favoriteSQL = new PAP_GoFast_Desktop.ClassesEntidade.Favorite(favorite.UserClient, favorite.UserEstafeta);
                        datepickerData.Text = favorite.DateAdded.ToString();
                        comboBoxCliente.Content = favorite.UserClient.Name;
                        comboBoxEstafeta.Content = favorite.UserEstafeta.Name;
                        comboBoxCliente.Focus();
                    }
                    else
                    {
                        MessageBox.Show("Atenção ao programador.\n Favorite está NULL", this.Name + " - Load - Switch - Update", MessageBoxButton.OK, MessageBoxImage.Error);
                        buttonAction.Content = "ERRO";
                        buttonAction.Background = Brushes.Red;
                        buttonAction.IsEnabled = false;
                    }
                    break;

                case SQL_Connection.SQL_DELETE:
                    buttonAction.Content = "Eliminar";
                    Title = "Eliminar Favorito";
                    LabelNome.Content = "Eliminar Favorito";
                    // Same null guard as update; with the button disabled, Del is never called
                    // with a null record.
                    if (favorite != null)
                    {
                        favoriteSQL = new PAP_GoFast_Desktop.ClassesEntidade.Favorite(favorite.UserClient, favorite.UserEstafeta);

                        datepickerData.Text = favorite.DateAdded.ToString();
                        comboBoxCliente.Content = favorite.UserClient.Name;
                        comboBoxEstafeta.Content = favorite.UserEstafeta.Name;
                        comboBoxCliente.Focus();
                    }
                    else
                    {
                        MessageBox.Show("Atenção ao programador.\n Favorite está NULL", this.Name + " - Load - Switch - Update", MessageBoxButton.OK, MessageBoxImage.Error);
                        buttonAction.Content = "ERRO";
                        buttonAction.Background = Brushes.Red;
                        buttonAction.IsEnabled = false;
                    }
                    // Delete shows the record read-only, so neither user can be picked again.
                    comboBoxCliente.IsEnabled = false;
                    comboBoxEstafeta.IsEnabled = false;
                    break;

                default:
                    if (Settings.DEBUG_GERAL)
                        MessageBox.Show("SqlDml Indeterminado: " + SqlDml.ToString(), this.Name + " - Load - switch(SqlDml)", MessageBoxButton.OK, MessageBoxImage.Error);
                    break;
            }

            // Read after the switch, before any validation can turn a field red, so it holds the
            // normal background.
            FieldBackgroundColor = comboBoxCliente.Background;
        }
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ButtonAction_Click(object sender, RoutedEventArgs e)
        {
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    // Insert needs both picks and a pair not already stored; the cast is safe
                    // because validation has rejected a null date.
                    if (ValidaDados2())
                    {
                        favorite = new PAP_GoFast_Desktop.ClassesEntidade.Favorite((DateTime)datepickerData.SelectedDate, Settings.UserTempUserFC, Settings.UserTempUserFE);
                        PAP_GoFast_Desktop.SQL.SQLFavorite.Add(favorite);
                        // The shared picks are cleared after Add so the next window does not start
                        // with them.
                        Settings.UserTempUserFC = null;
                        Settings.UserTempUserFE = null;
                    }
                    else
                        return;
                    break;
                case SQL_Connection.SQL_UPDATE:
                    if (ValidaDados())
                    {
                        // Content is an object, so this compares references with the loaded name
                        // string; once a pick has replaced the button text, the picked client
                        // becomes the record's client.
                        if (comboBoxCliente.Content != favorite.UserClient.Name)
                        {
                            favorite.UserClient = Settings.UserTempUserFC;
                        }

                        if (comboBoxEstafeta.Content != favorite.UserEstafeta.Name)
                        {
                            favorite.UserEstafeta = Settings.UserTempUserFE;
                        }
                        // The pre-edit pair is placed in Settings.FavoriteTemp before Set is
                        // called, while favorite now holds the new pair and date.
                        Settings.FavoriteTemp = favoriteSQL;
                        favorite.DateAdded = (DateTime)datepickerData.SelectedDate;
                        PAP_GoFast_Desktop.SQL.SQLFavorite.Set(favorite);
                    }
                    else
                        return;
                    break;
                case SQL_Connection.SQL_DELETE:
                    // Delete skips validation; the button is enabled here only when a record was
                    // loaded.
                    PAP_GoFast_Desktop.SQL.SQLFavorite.Del(favorite);
                    break;
            }
            // Reached after a completed action or an unmatched mode; a failed validation returns
            // above and keeps the window open for correction.
            this.Close();
        }

        private void comboBoxCliente_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the list closes; when no client pick is stored the button
            // text stays as it was, so an earlier pick or the loaded name remains.
            Window win = new WindowUserList(SQL_Connection.SQL_ListaFC);
            win.ShowDialog();
            if (Settings.UserTempUserFC != null)
            {
                comboBoxCliente.Content = Settings.UserTempUserFC.Name;
            }
        }

        private void comboBoxEstafeta_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern for the courier, read back through Settings.UserTempUserFE.
            Window win = new WindowUserList(SQL_Connection.SQL_ListaFE);
            win.ShowDialog();
            if (Settings.UserTempUserFE != null)
            {
                comboBoxEstafeta.Content = Settings.UserTempUserFE.Name;
            }
        }

        /// <summary>
        /// Insert check, in order: date, client, then courier, then no existing pair with the same
        /// client Id and courier Id. Each missing field is marked red and focused, and is reset
        /// once it passes.
        /// </summary>
        private bool ValidaDados2()
        {
            if (!ValidaData())
                return false;

            if (Settings.UserTempUserFC == null)
            {
                comboBoxCliente.Background = Brushes.Red;
                comboBoxCliente.Focus();
                MessageBox.Show("O campo Cliente tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                comboBoxCliente.Background = FieldBackgroundColor;
                if (Settings.UserTempUserFE == null)
                {
                    comboBoxEstafeta.Background = Brushes.Red;
                    comboBoxEstafeta.Focus();
                    MessageBox.Show("O campo Estafeta tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
                else
                {
                    comboBoxEstafeta.Background = FieldBackgroundColor;

                    PAP_GoFast_Desktop.ClassesEntidade.User user_cliente = Settings.UserTempUserFC;
                    PAP_GoFast_Desktop.ClassesEntidade.User user_estafeta = Settings.UserTempUserFE;

                    // Example: picking client Id 5 and courier Id 9 while a stored favorite
                    // already has that pair shows the warning and returns false; matching is on
                    // Ids only, so the date plays no part.
                    List<PAP_GoFast_Desktop.ClassesEntidade.Favorite> f = SQLFavorite.GetAll(0, int.MaxValue);
                    foreach (PAP_GoFast_Desktop.ClassesEntidade.Favorite item in f)
                    {
                        if (item.UserClient.Id.Equals(user_cliente.Id) && item.UserEstafeta.Id.Equals(user_estafeta.Id))
                        {
                            MessageBox.Show("O Cliente " + user_cliente.Name + " já está associado ao Estafeta " + user_estafeta.Name, "Aviso", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return false;
                        }
                    }
                    return true;
                }
            }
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
            // Resets the red marking left by an earlier failed attempt.
            datepickerData.Background = FieldBackgroundColor;
            return true;
        }

        /// <summary>
        /// Update check: the date is required, and each side falls back to the loaded user when
        /// nothing was picked in this window, so the pair being tested is the one the record will
        /// hold after saving.
        /// </summary>
        private bool ValidaDados()
        {
            if (!ValidaData())
                return false;

            PAP_GoFast_Desktop.ClassesEntidade.User user_cliente = null;
            PAP_GoFast_Desktop.ClassesEntidade.User user_estafeta = null;
            if (Settings.UserTempUserFC == null)
            {
                user_cliente = favorite.UserClient;
            }
            else
            {
                user_cliente = Settings.UserTempUserFC;
            }

            if (Settings.UserTempUserFE == null)
            {
                user_estafeta = favorite.UserEstafeta;
            }
            else
            {
                user_estafeta = Settings.UserTempUserFE;
            }

            List<PAP_GoFast_Desktop.ClassesEntidade.Favorite> f = SQLFavorite.GetAll(0, int.MaxValue);
            // If both sides are still the loaded users, picked again or not, the record would only
            // match itself. The duplicate scan is skipped so that a date-only edit is accepted.
            if (user_cliente.Id == favorite.UserClient.Id && user_estafeta.Id == favorite.UserEstafeta.Id)
            {
                return true;
            }
            else
            {
                // Example: a loaded pair with client 3 and courier 7, where courier 8 is picked,
                // is tested as (3, 8); any stored favorite with client 3 and courier 8 rejects the
                // edit.
                foreach (PAP_GoFast_Desktop.ClassesEntidade.Favorite item in f)
                {
                    if (item.UserClient.Id.Equals(user_cliente.Id) && item.UserEstafeta.Id.Equals(user_estafeta.Id))
                    {
                        MessageBox.Show("O Cliente " + user_cliente.Name + " já está associado ao Estafeta " + user_estafeta.Name, "Aviso", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
