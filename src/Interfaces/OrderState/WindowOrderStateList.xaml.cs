/*
 * List window for order states: it loads them all from SQLOrderState into listViewOrderState and
 * opens WindowOrderStateEdit as a modal dialog to edit or delete the selected one, reloading the
 * list after the dialog closes. Column headers sort the view by the property named in their Tag
 * and show a Sorter adorner on the current column. A description filter runs its query off the UI
 * thread. Two buttons page through results in blocks of 10, sharing the Pag counter with
 * RefreshListView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;

namespace PAP_GoFast_Desktop.Interfaces.OrderState
{
    /// <summary>
    /// Interação lógica para WindowOrderStateList.xam
    /// </summary>
    public partial class WindowOrderStateList : Window
    {
        /// <summary>
        /// Header and adorner of the current sort; both are null until the first header click and
        /// are replaced together on every click.
        /// </summary>
        private GridViewColumnHeader listViewSortCol = null;
        private Sorter listViewSortAdorner = null;

        public WindowOrderStateList()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            listViewOrderState.ItemsSource = SQLOrderState.GetAll();
        }

        /// <summary>
        /// Called from ListView_MouseDoubleClick and does the same as ButtonEdit_Click: only the
        /// first selected item is edited, and the list is reloaded after the dialog closes whether
        /// or not anything was saved.
        /// </summary>
        private void MetodoEditaPara2Eventos(object sender, RoutedEventArgs e)
        {
            if (listViewOrderState.SelectedItems.Count > 0)
            {
                PAP_GoFast_Desktop.ClassesEntidade.OrderState orderState = (PAP_GoFast_Desktop.ClassesEntidade.OrderState)listViewOrderState.SelectedItems[0];
                if (orderState != null)
                {
                    Window w = new WindowOrderStateEdit(SQL_Connection.SQL_UPDATE, orderState);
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
            // ItemsSource is cleared first because WPF refuses Items.Clear while an ItemsSource is
            // bound; GetAll then rebinds every row.
            listViewOrderState.ItemsSource = null;
            listViewOrderState.Items.Clear();
            listViewOrderState.ItemsSource = SQLOrderState.GetAll();
            // The first page is shown again.
            Pag = 1;
            PagLabel.Content = Pag.ToString();
        }

        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {

            GridViewColumnHeader column = (sender as GridViewColumnHeader);
            // The Tag must name a property of the listed items, since it becomes the
            // SortDescription path.
            string sortBy = column.Tag.ToString();

            if (listViewSortCol != null)
            {
                // The previous arrow and sort are removed first so that only one column is sorted
                // at a time.
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                listViewOrderState.Items.SortDescriptions.Clear();
            }

            ListSortDirection newDir = ListSortDirection.Ascending;

            // A click on the same column while it is ascending switches to descending; any other
            // click sorts ascending, so repeated clicks on one column go ascending, descending,
            // ascending.
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;

            listViewSortCol = column;
            listViewSortAdorner = new Sorter(listViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);
            listViewOrderState.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));

        }

        
        private void GridViewColumnHeader_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Every mouse move over a header is marked handled, so it is not routed on to later
            // handlers.
            e.Handled = true;
        }

        private void ButtonFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (listViewOrderState.SelectedItems.Count > 0)
            {
                PAP_GoFast_Desktop.ClassesEntidade.OrderState orderState = (PAP_GoFast_Desktop.ClassesEntidade.OrderState)listViewOrderState.SelectedItems[0];
                if (orderState != null)
                {
                    Window w = new WindowOrderStateEdit(SQL_Connection.SQL_UPDATE, orderState);
                    w.ShowDialog();
                }

                RefreshListView();
            }

            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (listViewOrderState.SelectedItems.Count > 0)
            {
                PAP_GoFast_Desktop.ClassesEntidade.OrderState orderState = (PAP_GoFast_Desktop.ClassesEntidade.OrderState)listViewOrderState.SelectedItems[0];
                if (orderState != null)
                {
                    // Delete goes through the same edit dialog opened with SQL_DELETE, which does
                    // the integrity check and the deletion; the list is reloaded afterwards.
                    Window w = new WindowOrderStateEdit(SQL_Connection.SQL_DELETE, orderState);
                    w.ShowDialog();
                }

                RefreshListView();
            }

            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            // The three checks are independent and at most one matches; with the first box empty
            // and the second filled, none does and the list stays as it is.
            if(textboxDescriIni.Text != "" && textboxDescriFinal.Text != "")
            {
                List<PAP_GoFast_Desktop.ClassesEntidade.OrderState> listview = new List<PAP_GoFast_Desktop.ClassesEntidade.OrderState>();
                // The texts are copied into locals on the UI thread because the TextBoxes cannot
                // be read from the Task.Run thread.
                string init = textboxDescriIni.Text;
                string final = textboxDescriFinal.Text;
                await Task.Run(() =>
                {
                    // Only the query runs off the UI thread; after the await, execution is back on
                    // the UI thread to rebind the ListView. The 1 here and the 11 below are passed
                    // to GetAllFiltro as they stand.
                    listview = SQLOrderState.GetAllFiltro(1, init, final);
                });

                listViewOrderState.ItemsSource = null;
                listViewOrderState.Items.Clear();
                listViewOrderState.ItemsSource = listview;
            }

            if (textboxDescriIni.Text != "" && textboxDescriFinal.Text == "")
            {
                List<PAP_GoFast_Desktop.ClassesEntidade.OrderState> listview = new List<PAP_GoFast_Desktop.ClassesEntidade.OrderState>();
                string init = textboxDescriIni.Text;
                await Task.Run(() =>
                {
                    listview = SQLOrderState.GetAllFiltro(11, init, null);
                });

                listViewOrderState.ItemsSource = null;
                listViewOrderState.Items.Clear();
                listViewOrderState.ItemsSource = listview;
            }

            if (textboxDescriIni.Text == "" && textboxDescriFinal.Text == "")
            {
                List<PAP_GoFast_Desktop.ClassesEntidade.OrderState> listview = new List<PAP_GoFast_Desktop.ClassesEntidade.OrderState>();
                await Task.Run(() =>
                {
                    // With both boxes empty the full list is reloaded, but Pag and its label keep
                    // their current values.
                    listview = SQLOrderState.GetAll();
                });

                listViewOrderState.ItemsSource = null;
                listViewOrderState.Items.Clear();
                listViewOrderState.ItemsSource = listview;
            }

        }

        /// <summary>
        /// Current page number shown in PagLabel; it starts at 1, and RefreshListView sets it back
        /// to 1.
        /// </summary>
        int Pag = 1;
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            listViewOrderState.ItemsSource = null;
            listViewOrderState.Items.Clear();
            // GetAll receives Pag*10 and 10 before Pag is raised: from page 1 it gets (10, 10) and
            // the label shows 2; from page 3 it gets (30, 10) and shows 4. This method sets no
            // upper bound on Pag.
            listViewOrderState.ItemsSource = SQLOrderState.GetAll(Pag * 10, 10);
            Pag++;
            PagLabel.Content = Pag.ToString();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // On page 1 the back button does nothing.
            if (Pag == 1)
            {
            }
            else
            {
                listViewOrderState.ItemsSource = null;
                listViewOrderState.Items.Clear();
                // The first argument is two blocks below Pag, which matches the block the forward
                // button fetched to reach the new page: from page 3 it gets (10, 10) and shows 2,
                // and from page 2 it gets (0, 10) and shows 1.
                listViewOrderState.ItemsSource = SQLOrderState.GetAll((Pag*10)-20, 10);
                Pag--;
                PagLabel.Content = Pag.ToString();

            }
        }
    }
}
