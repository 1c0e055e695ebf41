/*
 * Lists report states and serves two roles, chosen by the code passed to the constructor. With -1
 * it manages them: double-click, edit and delete open WindowReportStateEdit as a modal dialog and
 * then reload. With SQL_Lista it is a picker: edit and delete are hidden, and a double-click
 * stores the chosen state in Settings.ReportStateTypeTemp and closes the window. A filter button
 * runs a SQLReportState query on a worker task, using one or two description texts. Header clicks
 * sort the loaded rows, with an adorner on the sorted column, and the next and previous buttons
 * page through blocks of ten.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Documents;

using Firebase.Storage;
using Firebase.Auth;

namespace PAP_GoFast_Desktop.Interfaces.ReportState
{
    /// <summary>
    /// Interaction logic for WindowReportStateList.xaml
    /// </summary>
    public partial class WindowReportStateList : Window
    {
        /// <summary>
        /// -1 means manage and SQL_Lista means pick. Any other value leaves every button visible
        /// but makes double-click do nothing.
        /// </summary>
        private int SQLDML = -1;
        public WindowReportStateList(int sqldml)
        {
            InitializeComponent();
            SQLDML = sqldml;
        }

        /// <summary>
        /// The sorted header and its adorner. Both stay null until the first header click, so the
        /// first sort has nothing to remove.
        /// </summary>
        GridViewColumnHeader listViewSortCol = null;
        Sorter listViewSortAdorner = null;

        /// <summary>
        /// The page counter for the next and previous buttons. Window_Loaded and RefreshListView
        /// load with GetAll() and no arguments, while the paging buttons call GetAll with a start
        /// and a count.
        /// </summary>
        int Pag = 1;

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            listViewReportState.ItemsSource = SQLReportState.GetAll();
            switch (SQLDML)
            {
                case SQL_Connection.SQL_Lista:
                    // In picker mode the window only selects a state, so the buttons that change
                    // data are hidden.
                    ButtonEdit.Visibility = Visibility.Hidden;
                    ButtonDelete.Visibility = Visibility.Hidden;
                    break;
            }
        }

        #region Double click / metodo redundante
        /// <summary>
        /// Double-click behaviour depends on SQLDML. A code other than -1 or SQL_Lista matches no
        /// case and has no effect.
        /// </summary>
        private void MetodoEditaPara2Eventos(object sender, RoutedEventArgs e)
        {
            switch (SQLDML)
            {
                case -1:

                    if (listViewReportState.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.ReportState select = (ClassesEntidade.ReportState)listViewReportState.SelectedItems[0];
                        if (select != null)
                        {
                            Window newWindow = new WindowReportStateEdit(SQL_Connection.SQL_UPDATE, select);
                            newWindow.ShowDialog();
                        }
                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    break;
                case SQL_Connection.SQL_Lista:

                    if (listViewReportState.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.ReportState select = (ClassesEntidade.ReportState)listViewReportState.SelectedItems[0];
                        if (select != null)
                        {
                            // The chosen state is passed back through the shared
                            // Settings.ReportStateTypeTemp, not a return value. Closing without a
                            // selection leaves that setting as it was.
                            Settings.ReportStateTypeTemp = select;
                            Close();
                        }
                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    break;
            }
        }

        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MetodoEditaPara2Eventos(sender, e);
        }

        /// <summary>
        /// Reloads with GetAll() and no arguments, as on load, and resets the page label to 1.
        /// </summary>
        void RefreshListView()
        {
            // The source is detached before Items.Clear, because Items can be changed directly
            // only while no ItemsSource is bound.
            listViewReportState.ItemsSource = null;
            listViewReportState.Items.Clear();
            listViewReportState.ItemsSource = SQLReportState.GetAll();
            // The first page is shown again.
            Pag = 1;
            PagLabel.Content = Pag.ToString();
        }

        #endregion

        private void ButtonFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The edit button works in the same way as a double-click in manage mode.
        /// </summary>
        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (listViewReportState.SelectedItems.Count > 0)
            {
                ClassesEntidade.ReportState select = (ClassesEntidade.ReportState)listViewReportState.SelectedItems[0];
                if (select != null)
                {
                    Window newWindow = new WindowReportStateEdit(SQL_Connection.SQL_UPDATE, select);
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
        /// Opens the edit dialog in delete mode. The dialog runs the relational integrity check,
        /// and the list reloads whatever that check decides.
        /// </summary>
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (listViewReportState.SelectedItems.Count > 0)
            {
                ClassesEntidade.ReportState select = (ClassesEntidade.ReportState)listViewReportState.SelectedItems[0];
                if (select != null)
                {
                    Window newWindow = new WindowReportStateEdit(SQL_Connection.SQL_DELETE, select);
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
        /// Filtering: with both boxes filled it calls GetAllFiltro with code 1 and both texts; with
        /// only the first filled it uses code 11 and null as the second text; with both empty it
        /// reloads everything. With only the second box filled, no branch matches and the list
        /// stays as it is.
        /// </summary>
        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            if (textboxDescriIni.Text != "" && textboxDescriFinal.Text != "")
            {
                List<ClassesEntidade.ReportState> listview = new List<ClassesEntidade.ReportState>();
                // The texts are copied into locals on the UI thread, because WPF controls cannot
                // be read from inside Task.Run.
                string init = textboxDescriIni.Text;
                string final = textboxDescriFinal.Text;

                // The query runs off the UI thread. After the await, execution is back on the UI
                // thread, where the ListView can safely be rebound.
                await Task.Run(() =>
                {
                    listview = SQLReportState.GetAllFiltro(1, init, final);
                });

                listViewReportState.ItemsSource = null;
                listViewReportState.Items.Clear();
                listViewReportState.ItemsSource = listview;
            }

            if (textboxDescriIni.Text != "" && textboxDescriFinal.Text == "")
            {
                List<ClassesEntidade.ReportState> listview = new List<ClassesEntidade.ReportState>();
                string init = textboxDescriIni.Text;

                await Task.Run(() =>
                {
                    listview = SQLReportState.GetAllFiltro(11, init, null);
                });

                listViewReportState.ItemsSource = null;
                listViewReportState.Items.Clear();
                listViewReportState.ItemsSource = listview;
            }

            if (textboxDescriIni.Text == "" && textboxDescriFinal.Text == "")
            {
                List<ClassesEntidade.ReportState> listview = new List<ClassesEntidade.ReportState>();
                await Task.Run(() =>
                {
                    listview = SQLReportState.GetAll();
                });

                listViewReportState.ItemsSource = null;
                listViewReportState.Items.Clear();
                listViewReportState.ItemsSource = listview;
            }
        }

        #region sorter / e funçoes
        /// <summary>
        /// A click on the column already sorted ascending switches it to descending; any other
        /// click sorts ascending. The header's Tag must hold the property name that SortDescription
        /// uses.
        /// </summary>
        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader column = (sender as GridViewColumnHeader);
            string sortBy = column.Tag.ToString();
            if (listViewSortCol != null)
            {
                // The previous adorner and sort are removed, so only one column is marked and
                // sorted at a time.
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                listViewReportState.Items.SortDescriptions.Clear();
            }

            ListSortDirection newDir = ListSortDirection.Ascending;
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;

            listViewSortCol = column;
            listViewSortAdorner = new Sorter(listViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);
            listViewReportState.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));
        }

        private void GridViewColumnHeader_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            //Evitar o header ser arrastado
            e.Handled = true;
        }
        #endregion sorter

        /// <summary>
        /// Next page: from Pag 1 it requests GetAll(10, 10), the second block of ten, and the label
        /// shows 2.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            listViewReportState.ItemsSource = null;
            listViewReportState.Items.Clear();
            listViewReportState.ItemsSource = SQLReportState.GetAll(Pag * 10, 10);
            Pag++;
            PagLabel.Content = Pag.ToString();
        }

        /// <summary>
        /// Previous page: (Pag - 1) * 10 - 10 is the start of the earlier block. From Pag 3 it
        /// requests GetAll(10, 10) and shows 2. On page 1 the click does nothing.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {

            if (Pag == 1)
            {

            }
            else
            {
                listViewReportState.ItemsSource = null;
                listViewReportState.Items.Clear();
                listViewReportState.ItemsSource = SQLReportState.GetAll((Pag - 1) * 10 - 10, 10);
                Pag--;
                PagLabel.Content = Pag.ToString();
            }
        }
    }
}
