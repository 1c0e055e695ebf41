/*
 * Shows users read through SQLUser in a list view and works in one of two ways, chosen by the mode
 * passed to the constructor. With the default -1 it is a management list: Edit, Delete and
 * double-click open WindowUserEdit modally, and the list is reloaded after that window closes.
 * With any listing mode from SQL_Connection it is a picker: Edit and Delete are hidden, and a
 * double-click stores the chosen user in the Settings property tied to that mode and closes the
 * window. Column headers sort the view, a filter button queries by value ranges off the UI thread,
 * and two buttons step a page counter and reload through SQLUser.GetAll with arguments derived
 * from it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.ComponentModel;
using PAP_GoFast_Desktop.SQL;

namespace PAP_GoFast_Desktop.Interfaces.User
{
    /// <summary>
    /// Interaction logic for WindowUserList.xaml
    /// </summary>
    public partial class WindowUserList : Window
    {
        /// <summary>
        /// Header that was last clicked for sorting, and the arrow adorner drawn on it. Both stay
        /// null until the first header click, and lvUsersColumnHeader_Click uses them to remove the
        /// old arrow and to choose the next direction.
        /// </summary>
        GridViewColumnHeader listViewSortCol = null;
        Sorter listViewSortAdorner = null;

        /// <summary>
        /// Mode chosen by the caller. -1 means management mode, where no Settings property is
        /// written and editing opens WindowUserEdit. Window_Loaded and MetodoEditaPara2Eventos both
        /// switch on this value, so a value that matches none of their cases leaves the buttons
        /// visible and makes a double-click do nothing.
        /// </summary>
        private int SQLDML = -1;
        /// <summary>
        /// Page number shown in PagLabel, starting at 1. The paging buttons keep the first GetAll
        /// argument equal to (Pag - 1) * 10 for the page being shown.
        /// </summary>
        int Pag = 1;

        /// <summary>
        /// Only stores the mode; nothing is read from the database until Window_Loaded runs.
        /// </summary>
        public WindowUserList(int sqldml)
        {
            InitializeComponent();

            SQLDML = sqldml;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The list is filled before the mode is checked, so picker and management modes start
            // with the same rows.
            listViewUser.ItemsSource = SQL.SQLUser.GetAll();

            // In every picker mode the window only chooses a user, so Edit and Delete are hidden;
            // under -1 they stay visible.
            switch (SQLDML)
            {
                case SQL_Connection.SQL_Lista:
                case SQL_Connection.SQL_ListaRC:
                case SQL_Connection.SQL_ListaRE:
                case SQL_Connection.SQL_ListaURC:
                case SQL_Connection.SQL_ListaURE:
                case SQL_Connection.SQL_ListaFC:
                case SQL_Connection.SQL_ListaFE:
                case SQL_Connection.SQL_ListaUC:
                case SQL_Connection.SQL_ListaUNE:
                case SQL_Connection.SQL_ListaUNC:
                case SQL_Connection.SQL_ListaEV:
                case SQL_Connection.SQL_ListaOC:
                case SQL_Connection.SQL_ListaOE:
                {
                    ButtonEdit.Visibility = Visibility.Hidden;
                    ButtonDelete.Visibility = Visibility.Hidden;
                }
                break;
            }
        }

        /// <summary>
        /// Runs on a double-click of the list. Each picker case takes the first selected row,
        /// writes it to the Settings property belonging to that mode and closes the window, which
        /// is how the calling window receives the choice. The cases differ only in that property.
        /// With no selection, a notice is shown instead.
        /// </summary>
        private void MetodoEditaPara2Eventos(object sender, RoutedEventArgs e)
        {
            switch (SQLDML)
            {
                case SQL_Connection.SQL_Lista:
                {
                    if (listViewUser.SelectedItems.Count > 0)
                    {
                        // Only the first selected row is used, even when several rows are
                        // selected.
                        ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                        if (user != null)
                        {
                            Settings.UserTemp = user;
                            this.Close();
                        }

                        // This still runs after Close, because Close does not end the method, so
                        // the list is reloaded and Pag reset to 1 either way.
                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                break;
                case SQL_Connection.SQL_ListaUC:
                {
                    if (listViewUser.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                        if (user != null)
                        {
                            Settings.UserTempUserConfig = user;
                            this.Close();
                        }

                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                break;
                case SQL_Connection.SQL_ListaRC:
                {
                    if (listViewUser.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                        if (user != null)
                        {
                            Settings.UserTempReportC = user;
                            this.Close();
                        }

                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                break;
                case SQL_Connection.SQL_ListaRE:
                {
                    if (listViewUser.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                        if (user != null)
                        {
                            Settings.UserTempReportE = user;
                            this.Close();
                        }

                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                break;
                case SQL_Connection.SQL_ListaFC:
                {
                    if (listViewUser.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                        if (user != null)
                        {
                            Settings.UserTempUserFC = user;
                            this.Close();
                        }

                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                break;
                case SQL_Connection.SQL_ListaFE:
                {
                    if (listViewUser.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                        if (user != null)
                        {
                            Settings.UserTempUserFE = user;
                            this.Close();
                        }

                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                break;
                case SQL_Connection.SQL_ListaURC:
                {
                    if (listViewUser.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                        if(user != null)
                        {
                            Settings.UserTempUserRC = user;
                            this.Close();
                        }

                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                break;
                case SQL_Connection.SQL_ListaURE:
                {
                    if (listViewUser.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                        if (user != null)
                        {
                            Settings.UserTempUserRE = user;
                            this.Close();
                        }

                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                break;
                case SQL_Connection.SQL_ListaUNC:
                {
                    if (listViewUser.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                        if (user != null)
                        {
                            Settings.UserTempUserNC = user;
                            this.Close();
                        }

                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                break;
                case SQL_Connection.SQL_ListaUNE:
                {
                    if (listViewUser.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                        if (user != null)
                        {
                            Settings.UserTempUserNE = user;
                            this.Close();
                        }

                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                break;
                case SQL_Connection.SQL_ListaEV:
                {
                    if (listViewUser.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                        if (user != null)
                        {
                            Settings.UserTempEV = user;
                            this.Close();
                        }

                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                break;
                case SQL_Connection.SQL_ListaOC:
                {
                    if (listViewUser.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                        if (user != null)
                        {
                            Settings.UserTempOC = user;
                            this.Close();
                        }

                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                break;
                case SQL_Connection.SQL_ListaOE:
                {
                    if (listViewUser.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                        if (user != null)
                        {
                            Settings.UserTempOE = user;
                            this.Close();
                        }

                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                break;
                // Management mode: instead of returning the user, this opens WindowUserEdit in
                // update mode. ShowDialog blocks until that window closes, so the reload below
                // picks up the changes.
                case -1:
                {
                    if (listViewUser.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                        if (user != null)
                        {
                            Window window = new WindowUserEdit(SQL_Connection.SQL_UPDATE, user);
                            window.ShowDialog();
                        }

                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Fires for a double-click anywhere on the list; the selection check in
        /// MetodoEditaPara2Eventos covers the case where nothing is selected.
        /// </summary>
        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MetodoEditaPara2Eventos(sender, e);
        }

        /// <summary>
        /// Reloads the list from SQLUser.GetAll() with no arguments, which replaces any filter
        /// result or paged rows, and puts the counter back on page 1.
        /// </summary>
        private void RefreshListView()
        {
            // ItemsSource is cleared before Items.Clear because WPF throws on Items.Clear while an
            // ItemsSource is set. Every refill in this class uses the same order.
            listViewUser.ItemsSource = null;
            listViewUser.Items.Clear();
            listViewUser.ItemsSource = SQL.SQLUser.GetAll();
            // The first page is shown again.
            Pag = 1;
            PagLabel.Content = Pag.ToString();
        }

        private void ButtonFechar_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Edit button, visible only when the mode is not a picker mode. It opens WindowUserEdit in
        /// update mode for the first selected user and reloads the list afterwards, as a
        /// double-click does under -1.
        /// </summary>
        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (listViewUser.SelectedItems.Count > 0)
            {
                ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                if (user != null)
                {
                    Window window = new WindowUserEdit(SQL_Connection.SQL_UPDATE, user);
                    window.ShowDialog();
                }

                RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Deletion goes through WindowUserEdit in delete mode rather than happening here. The list
        /// is reloaded after that window closes, whatever it did.
        /// </summary>
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (listViewUser.SelectedItems.Count > 0)
            {
                ClassesEntidade.User user = (ClassesEntidade.User)listViewUser.SelectedItems[0];

                if (user != null)
                {
                    Window window = new WindowUserEdit(SQL_Connection.SQL_DELETE, user);
                    window.ShowDialog();
                }

                RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Sorts the view by the clicked header's Tag, which must hold the bound property path.
        /// Clicking the same header while it is ascending switches it to descending. Any other
        /// click, on a new column or on a descending one, starts ascending again. Example: clicking
        /// one column three times gives ascending, then descending, then ascending.
        /// </summary>
        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader column = sender as GridViewColumnHeader;
            string columnBinding = column.Tag.ToString();

            if (listViewSortCol != null)
            {
                // The old arrow is removed and the previous sort is cleared first, so only one
                // column is sorted and marked at a time.
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                listViewUser.Items.SortDescriptions.Clear();
            }

            ListSortDirection newDir = ListSortDirection.Ascending;
            // listViewSortAdorner is read only when listViewSortCol equals the clicked header,
            // which cannot happen on the first click while both fields are null.
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;

            listViewSortCol = column;
            listViewSortAdorner = new Sorter(listViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);
            listViewUser.Items.SortDescriptions.Add(new SortDescription(columnBinding, newDir));
        }

        /// <summary>
        /// Marks every mouse move over the headers as handled, so the event does not reach the
        /// headers' own mouse-move handling.
        /// </summary>
        private void GridViewColumnHeader_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Filters by ranges: each pair of text boxes gives a start and an end, passed in order to
        /// SQLUser.GetAllFiltro. The query runs on a pool thread through Task.Run so the window
        /// stays responsive. After the await, the code is back on the UI thread, where the list can
        /// be set. Pag and PagLabel are left unchanged.
        /// </summary>
        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            List<PAP_GoFast_Desktop.ClassesEntidade.User> listview = new List<PAP_GoFast_Desktop.ClassesEntidade.User>();
            // Read here on the UI thread. Post code and NIF are numbers in the database, so an
            // empty bound there becomes the lowest or highest number instead of text.
            string init = textboxUsernameIni.Text;
            string final = textboxUsernameFinal.Text;
            string init2 = textboxNomeIni.Text;
            string final2 = textboxNomeFinal.Text;
            string init3 = textboxEmailIni.Text;
            string final3 = textboxEmailFinal.Text;
            // Example: empty post code boxes send "0" and "9999999", and empty NIF boxes send "0"
            // and "999999999"; typed values are passed as typed. The text bounds above stay empty
            // strings when left blank.
            string init4 = textboxZipCodeIni.Text == "" ? "0" : textboxZipCodeIni.Text;
            string final4 = textboxZipCodeFinal.Text == "" ? "9999999" : textboxZipCodeFinal.Text;
            string init5 = textboxNifIni.Text == "" ? "0" : textboxNifIni.Text;
            string final5 = textboxNifFinal.Text == "" ? "999999999" : textboxNifFinal.Text;

            // The lambda writes to the captured listview. That write is complete when the await
            // resumes, so the lines below see the result.
            await System.Threading.Tasks.Task.Run(() =>
            {
                listview = SQL.SQLUser.GetAllFiltro(init, final, init2, final2, init3, final3, init4, final4, init5, final5);
            });

            listViewUser.ItemsSource = null;
            listViewUser.Items.Clear();
            listViewUser.ItemsSource = listview;
        }

        /// <summary>
        /// Next page. Pag is incremented only after the call, so the first argument comes from the
        /// old page. With Pag 1 it passes 10 and 10 and then shows 2; with Pag 3 it passes 30 and
        /// 10 and then shows 4.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            listViewUser.ItemsSource = null;
            listViewUser.Items.Clear();
            
            listViewUser.ItemsSource = SQL.SQLUser.GetAll(Pag * 10, 10);

            Pag++;
            PagLabel.Content = Pag.ToString();
        }

        /// <summary>
        /// Previous page; it does nothing on page 1. From Pag 2 it passes (2 - 1) * 10 - 10 = 0,
        /// and from Pag 3 it passes 10, before decrementing. That matches what Next passed when
        /// each of those pages was reached.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            if(Pag == 1)
            {
                return;
            }

            listViewUser.ItemsSource = null;
            listViewUser.Items.Clear();

            listViewUser.ItemsSource = SQL.SQLUser.GetAll((Pag - 1) * 10 - 10, 10);

            Pag--;
            PagLabel.Content = Pag.ToString();
        }
    }
}
