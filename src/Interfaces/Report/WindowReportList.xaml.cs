/*
 * Lists reports ten at a time in a ListView and opens WindowReportEdit as a modal dialog to update
 * or delete the selected one. Each time a dialog closes, the list reloads the first block of ten
 * and the page counter goes back to 1. The next and previous buttons change the counter and ask
 * SQLReport.GetAll for the matching block of ten. Clicking a column header sorts the loaded rows
 * in the view, and a Sorter adorner marks the sorted column and its direction.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Documents;

using Firebase.Storage;
using Firebase.Auth;

namespace PAP_GoFast_Desktop.Interfaces.Report
{
    /// <summary>
    /// Interaction logic for WindowReportList.xaml
    /// </summary>
    public partial class WindowReportList : Window
    {
        public WindowReportList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The header that is currently sorted, and the adorner drawn on it. Both stay null until
        /// the first header click, which lets lvUsersColumnHeader_Click skip removing an old
        /// adorner on that click.
        /// </summary>
        GridViewColumnHeader listViewSortCol = null;
        Sorter listViewSortAdorner = null;

        /// <summary>
        /// The page on display, counted from 1. The first GetAll argument grows by 10 per page:
        /// going next from page 2 requests GetAll(20, 10) and shows 3.
        /// </summary>
        int Pag = 1;

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The window opens on the first block, so it matches Pag = 1.
            listViewReport.ItemsSource = SQLReport.GetAll(0, 10);
        }

        #region Double click / metodo redundante
        /// <summary>
        /// Shared by the double-click handler. It opens the first selected report in update mode,
        /// and ShowDialog blocks until the dialog closes, so the reload after it sees any change
        /// the dialog made.
        /// </summary>
        private void MetodoEditaPara2Eventos(object sender, RoutedEventArgs e)
        {
            if (listViewReport.SelectedItems.Count > 0)
            {
                ClassesEntidade.Report select = (ClassesEntidade.Report)listViewReport.SelectedItems[0];
                if (select != null)
                {
                    Window newWindow = new WindowReportEdit(SQL_Connection.SQL_UPDATE, select);
                    newWindow.ShowDialog();
                }
                // The reload runs after any selected row is handled, even if the cast gave null
                // and no dialog opened.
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

        void RefreshListView()
        {
            // ItemsSource is detached before Items.Clear because WPF lets Items be changed
            // directly only while no source is bound.
            listViewReport.ItemsSource = null;
            listViewReport.Items.Clear();
            listViewReport.ItemsSource = SQLReport.GetAll(0, 10);
            // The first page is shown again.
            Pag = 1;
            PagLabel.Content = Pag.ToString();
        }

        #endregion

        private void ButtonFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (listViewReport.SelectedItems.Count > 0)
            {
                ClassesEntidade.Report select = (ClassesEntidade.Report)listViewReport.SelectedItems[0];
                if (select != null)
                {
                    Window newWindow = new WindowReportEdit(SQL_Connection.SQL_UPDATE, select);
                    newWindow.ShowDialog();
                }
                RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Follows the same flow as editing, but the dialog opens in delete mode. The list reloads
        /// whether or not the row was actually removed.
        /// </summary>
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (listViewReport.SelectedItems.Count > 0)
            {
                ClassesEntidade.Report select = (ClassesEntidade.Report)listViewReport.SelectedItems[0];
                if (select != null)
                {
                    Window newWindow = new WindowReportEdit(SQL_Connection.SQL_DELETE, select);
                    newWindow.ShowDialog();
                }
                RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        #region sorter / e funçoes
        /// <summary>
        /// A click on the column that is already sorted ascending switches it to descending; any
        /// other click sorts ascending. The header's Tag must hold the property name that
        /// SortDescription sorts by.
        /// </summary>
        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader column = (sender as GridViewColumnHeader);
            string sortBy = column.Tag.ToString();
            if (listViewSortCol != null)
            {
                // The old adorner and sort are removed first, so only one column is marked and
                // sorted at a time.
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                listViewReport.Items.SortDescriptions.Clear();
            }

            ListSortDirection newDir = ListSortDirection.Ascending;
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;

            listViewSortCol = column;
            listViewSortAdorner = new Sorter(listViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);
            // SortDescriptions reorder only the rows already loaded in the view; no new query is
            // made.
            listViewReport.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));
        }

        private void GridViewColumnHeader_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            //Evitar o header ser arrastado
            e.Handled = true;
        }
        #endregion sorter


        private async void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Next page: from Pag 1 it requests GetAll(10, 10), the second block of ten, and the label
        /// shows 2.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            listViewReport.ItemsSource = null;
            listViewReport.Items.Clear();
            listViewReport.ItemsSource = SQLReport.GetAll(Pag * 10, 10);
            Pag++;
            PagLabel.Content = Pag.ToString();
        }

        /// <summary>
        /// Previous page: (Pag - 1) * 10 - 10 is the start of the block before the current one.
        /// From Pag 3 it requests GetAll(10, 10) and the label shows 2. On page 1 the click does
        /// nothing.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {

            if (Pag == 1)
            {

            }
            else
            {
                listViewReport.ItemsSource = null;
                listViewReport.Items.Clear();
                listViewReport.ItemsSource = SQLReport.GetAll((Pag - 1) * 10 - 10, 10);
                Pag--;
                PagLabel.Content = Pag.ToString();
            }
        }
    }
}
