/*
 * Lists user ratings from SQLUserRating in a WPF ListView and opens WindowUserRatingEdit in update
 * or delete mode for the first selected row. Clicking a column header sorts by that header's Tag
 * and marks it with a Sorter adorner. A filter button queries by the client, Estafeta, report and
 * date range boxes off the UI thread. The two paging buttons step the Pag counter in blocks of
 * ten. Every reload sets ItemsSource to null and clears Items before assigning the new list.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace PAP_GoFast_Desktop.Interfaces.UserRating
{
    /// <summary>
    /// Interaction logic for WindowUserRatingList.xaml
    /// </summary>
    public partial class WindowUserRatingList : Window
    {
        /// <summary>
        /// Last sorted header and its adorner. Both stay null until the first header click, and the
        /// next click uses them to remove the old arrow and sort.
        /// </summary>
        private GridViewColumnHeader listViewSortCol = null;
        private Sorter listViewSortAdorner = null;
        /// <summary>
        /// Page number shown in PagLabel. It starts at 1 and goes back to 1 on every refresh.
        /// </summary>
        private int Pag = 1;

        public WindowUserRatingList()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The first load shows the full list from GetAll with no arguments, not a ten-row
            // page.
            listViewUserRating.ItemsSource = SQLUserRating.GetAll();
        }

        /// <summary>
        /// Shared by double-click and could serve another event too. It opens the first selected
        /// rating in update mode.
        /// </summary>
        private void MetodoEditaPara2Eventos(object sender, RoutedEventArgs e)
        {
            if (listViewUserRating.SelectedItems.Count > 0)
            {
                PAP_GoFast_Desktop.ClassesEntidade.UserRating selected_user = (PAP_GoFast_Desktop.ClassesEntidade.UserRating)listViewUserRating.SelectedItems[0];

                if (selected_user != null)
                {
                    Window windowUserRatingEdit = new WindowUserRatingEdit(SQL_Connection.SQL_UPDATE, selected_user);
                    windowUserRatingEdit.ShowDialog();
                }
                // Refreshes after the dialog closes, whether or not anything was saved.
                RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MetodoEditaPara2Eventos(sender, e);
        }

        private void RefreshListView()
        {
            // ItemsSource must be null before Items.Clear, because WPF throws when Items is
            // changed while ItemsSource is in use.
            listViewUserRating.ItemsSource = null;
            listViewUserRating.Items.Clear();
            listViewUserRating.ItemsSource = SQLUserRating.GetAll();
            // The first page is shown again.
            Pag = 1;
            PagLabel.Content = Pag.ToString();
        }

        private void ButtonFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (listViewUserRating.SelectedItems.Count > 0)
            {
                PAP_GoFast_Desktop.ClassesEntidade.UserRating selected_user = (PAP_GoFast_Desktop.ClassesEntidade.UserRating)listViewUserRating.SelectedItems[0];

                if (selected_user != null)
                {
                    Window windowUserRatingEdit = new WindowUserRatingEdit(SQL_Connection.SQL_UPDATE, selected_user);
                    windowUserRatingEdit.ShowDialog();
                }
                RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Deletion itself happens inside the edit window opened in delete mode. This window only
        /// reloads afterwards.
        /// </summary>
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (listViewUserRating.SelectedItems.Count > 0)
            {
                PAP_GoFast_Desktop.ClassesEntidade.UserRating selected_user = (PAP_GoFast_Desktop.ClassesEntidade.UserRating)listViewUserRating.SelectedItems[0];

                if (selected_user != null)
                {
                    Window windowUserRatingEdit = new WindowUserRatingEdit(SQL_Connection.SQL_DELETE, selected_user);
                    windowUserRatingEdit.ShowDialog();
                }
                RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            var column = sender as GridViewColumnHeader;
            // Tag holds the property name handed to SortDescription, so every sortable header
            // needs one.
            string sortBy = column.Tag.ToString();
            if (listViewSortCol != null)
            {
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                listViewUserRating.Items.SortDescriptions.Clear();
            }

            System.ComponentModel.ListSortDirection newDir = System.ComponentModel.ListSortDirection.Ascending;
            // Only a second click on the same ascending column flips to descending. A third click
            // finds Descending and sorts ascending again.
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = System.ComponentModel.ListSortDirection.Descending;

            listViewSortCol = column;
            listViewSortAdorner = new Sorter(listViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);
            listViewUserRating.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription(sortBy, newDir));
        }

        private void GridViewColumnHeader_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Marking the preview event handled stops mouse-move handling from going further for
            // that header.
            e.Handled = true;
        }

        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            List<PAP_GoFast_Desktop.ClassesEntidade.UserRating> listview = new List<PAP_GoFast_Desktop.ClassesEntidade.UserRating>() { };
            // Text is read on the UI thread before Task.Run, because the background lambda must
            // not touch controls.
            string init = textboxClienteIni.Text;
            string final = textboxClienteFinal.Text;
            string init2 = textboxEstafetaIni.Text;
            string final2 = textboxEstafetaFinal.Text;
            string init3 = textboxReportIni.Text;
            string final3 = textboxReportFinal.Text;
            string init4 = "";
            string final4 = "";

            try
            {
                // An empty date box stays empty. Other text is parsed by Convert.ToDateTime, and a
                // FormatException aborts the filter with a warning.
                if (textboxDateIni.Text == "")
                {
                    init4 = "";
                }
                else
                {
                    init4 = Convert.ToDateTime(textboxDateIni.Text).ToString("yyyy/MM/dd");
                }

                if (textboxDateFinal.Text == "")
                {
                    final4 = "";
                }
                else
                {
                    final4 = Convert.ToDateTime(textboxDateFinal.Text).ToString("yyyy/MM/dd");
                }
            }
            catch (FormatException)
            {
                MessageBox.Show("A data não é válida!", "Aviso", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            await Task.Run(() =>
            {
                // A missing bound becomes "0000-01-01" or "9999-01-01", so the query always gets
                // both ends. For example, only an end date of 2020-05-01 gives the range
                // "0000-01-01" to that date.
                if (init4 == "" && final4 != "")
                {
                    listview = SQLUserRating.GetAll(init, final, init2, final2, init3, final3, "0000-01-01", final4);
                }
                else if (init4 != "" && final4 == "")
                {
                    listview = SQLUserRating.GetAll(init, final, init2, final2, init3, final3, init4, "9999-01-01");
                }
                else if (init4 == "" && final4 == "")
                {
                    listview = SQLUserRating.GetAll(init, final, init2, final2, init3, final3, "0000-01-01", "9999-01-01");
                }
                else
                {
                    listview = SQLUserRating.GetAll(init, final, init2, final2, init3, final3, init4, final4);
                }
            });

            // After the await, the code runs on the UI thread again, so the list can be swapped
            // here.
            listViewUserRating.ItemsSource = null;
            listViewUserRating.Items.Clear();
            listViewUserRating.ItemsSource = listview;
        }

        /// <summary>
        /// Next page calls GetAll(Pag*10, 10) and then increments Pag. From page 1 it requests 10,
        /// 10 and shows 2.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            listViewUserRating.ItemsSource = null;
            listViewUserRating.Items.Clear();
            listViewUserRating.ItemsSource = SQLUserRating.GetAll(Pag*10, 10);
            Pag++;
            PagLabel.Content = Pag.ToString();
        }

        /// <summary>
        /// Nothing happens on page 1. From page 3 it requests (3-1)*10-10 = 10, 10 and shows 2,
        /// matching the first argument the next button used for that page.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            if (Pag == 1)
            {
            }
            else { 
                listViewUserRating.ItemsSource = null;
                listViewUserRating.Items.Clear();
                listViewUserRating.ItemsSource = SQLUserRating.GetAll((Pag-1) *10 - 10, 10);
                Pag--;
                PagLabel.Content = Pag.ToString();
            }
        }
    }
}
