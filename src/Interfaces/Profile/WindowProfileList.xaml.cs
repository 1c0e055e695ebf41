/*
 * Lists profiles ten at a time and is where profiles are edited and deleted. Each page comes from
 * SQLProfile.GetAll(offset, 10), and Pag tracks the page number shown in PagLabel. Editing or
 * deleting opens WindowProfileEdit modally in mode 2 or 3, then reloads the first page. Column
 * headers sort the loaded rows and show an arrow adorner. The filter button replaces the rows with
 * SQLProfile.GetAllFiltro results fetched on a background task.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using PAP_GoFast_Desktop.ClassesEntidade;
using System.Windows.Input;

namespace PAP_GoFast_Desktop.Interfaces.Profile
{
    public partial class WindowProfileList : Window
    {
        /// <summary>
        /// The sorted header and its arrow adorner. Both stay null until the first header click.
        /// </summary>
        GridViewColumnHeader listViewSortCol = null;
        Sorter listViewSortAdorner = null;
        /// <summary>
        /// Page shown, starting at 1. Page n starts at row offset (n-1)*10.
        /// </summary>
        int Pag = 1;

        public WindowProfileList()
        {
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            listViewProfile.ItemsSource = PAP_GoFast_Desktop.SQL.SQLProfile.GetAll(0, 10);
        }

        /// <summary>
        /// Shared by the double-click and the edit button. The first selected row opens in update
        /// mode. After the dialog closes the list is reloaded even if nothing was saved, and paging
        /// returns to page 1.
        /// </summary>
        private void MetodoEditaPara2Eventos(object sender, RoutedEventArgs e)
        {
            if (listViewProfile.SelectedItems.Count > 0)
            {
                PAP_GoFast_Desktop.ClassesEntidade.Profile Profile = listViewProfile.SelectedItems[0] as PAP_GoFast_Desktop.ClassesEntidade.Profile;

                if (Profile != null)
                {
                    Window w = new WindowProfileEdit(sqlDml: 2, Profile: Profile);
                    w.ShowDialog();
                }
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
            // ItemsSource is cleared first because Items cannot be changed while an ItemsSource is
            // bound.
            listViewProfile.ItemsSource = null;
            listViewProfile.Items.Clear();
            listViewProfile.ItemsSource = PAP_GoFast_Desktop.SQL.SQLProfile.GetAll(0, 10);
            // The first page is shown again.
            Pag = 1;
            PagLabel.Content = Pag.ToString();
        }

        private void ButtonFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Same steps as MetodoEditaPara2Eventos.
        /// </summary>
        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (listViewProfile.SelectedItems.Count > 0)
            {
                PAP_GoFast_Desktop.ClassesEntidade.Profile Profile = listViewProfile.SelectedItems[0] as PAP_GoFast_Desktop.ClassesEntidade.Profile;

                if (Profile != null)
                {
                    Window w = new WindowProfileEdit(sqlDml: 2, Profile: Profile);
                    w.ShowDialog();
                }
                RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// The dialog shows the record and deletes it only when its action button is pressed.
        /// </summary>
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (listViewProfile.SelectedItems.Count > 0)
            {
                PAP_GoFast_Desktop.ClassesEntidade.Profile Profile = listViewProfile.SelectedItems[0] as PAP_GoFast_Desktop.ClassesEntidade.Profile;

                if (Profile != null)
                {
                    Window w = new WindowProfileEdit(sqlDml: 3, Profile: Profile);
                    w.ShowDialog();
                }
                RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        //sorts the data when column header is clicked
        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            // The header's Tag names the property to sort by.
            GridViewColumnHeader column = sender as GridViewColumnHeader;
            string sortBy = column.Tag.ToString();
            // The old arrow and sort are removed first, so only one column is sorted at a time.
            if (listViewSortCol != null)
            {
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                listViewProfile.Items.SortDescriptions.Clear();
            }

            // A click on the column already sorted ascending switches it to descending. Any other
            // click, including a third click on the same column, sorts ascending.
            ListSortDirection newDir = ListSortDirection.Ascending;
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;

            listViewSortCol = column;
            listViewSortAdorner = new Sorter(listViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);
            // SortDescriptions reorder only the rows loaded in the view, which is the current page
            // or filter result.
            listViewProfile.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));
        }

        private void GridViewColumnHeader_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            e.Handled = true; //prevent mouse down event that move the column header
        }

        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            List<PAP_GoFast_Desktop.ClassesEntidade.Profile> listview = new List<PAP_GoFast_Desktop.ClassesEntidade.Profile>();

            var init = textboxTypeIni.Text;
            var final = textboxTypeFinal.Text;
            var init2 = textboxUserIni.Text;
            var final2 = textboxUserFinal.Text;
            string init3 = "";
            string final3 = "";
            // An empty picker leaves that end of the range open, as in the sibling lists. In
            // "yyyy/MM/dd" the "/" is replaced by the current culture's date separator.
            try
            {
                if (textboxDateIni.Text == "")
                {
                    init3 = "0000-01-01";
                }
                else
                    init3 = Convert.ToDateTime(textboxDateIni.Text).ToString("yyyy/MM/dd");
                if (textboxDateFinal.Text == "")
                {
                    final3 = "9999-01-01";
                }
                else
                    final3 = Convert.ToDateTime(textboxDateFinal.Text).ToString("yyyy/MM/dd");
            }
            catch (FormatException)
            {
                MessageBox.Show("A data não é válida!", "Aviso", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }


            // The query runs off the UI thread. After the await, the handler resumes on the UI
            // thread, where the list can be replaced.
            await Task.Run(() =>
            {
                listview = PAP_GoFast_Desktop.SQL.SQLProfile.GetAllFiltro(init, final, init2, final2, init3, final3);
            });
            listViewProfile.ItemsSource = null;
            listViewProfile.Items.Clear();
            listViewProfile.ItemsSource = listview;
        }

        /// <summary>
        /// Next page: with Pag at 1 the offset is 1*10 = 10, which is the second page, and Pag
        /// becomes 2.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            listViewProfile.ItemsSource = null;
            listViewProfile.Items.Clear();
            listViewProfile.ItemsSource = PAP_GoFast_Desktop.SQL.SQLProfile.GetAll(Pag * 10, 10);
            Pag++;
            PagLabel.Content = Pag.ToString();
        }

        /// <summary>
        /// Previous page: the offset is (Pag-1)*10-10, which is (Pag-2)*10. From page 3 that is 10,
        /// and Pag becomes 2. On page 1 nothing happens.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            if (Pag == 1)
            {

            }
            else
            {
                listViewProfile.ItemsSource = null;
                listViewProfile.Items.Clear();
                listViewProfile.ItemsSource = PAP_GoFast_Desktop.SQL.SQLProfile.GetAll((Pag - 1) * 10 - 10, 10);
                Pag--;
                PagLabel.Content = Pag.ToString();
            }
        }
    }
}
