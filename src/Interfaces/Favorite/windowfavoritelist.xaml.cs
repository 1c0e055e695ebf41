/*
 * Lists favorite records from SQLFavorite, filters them by the start/end ranges typed in the text
 * boxes, sorts them by clicked column header and pages through them ten at a time. Edit, delete
 * and double-click all open WindowFavoriteEdit as a modal dialog for the first selected record,
 * then reload the full list through RefreshListView, which also resets Pag to 1. Filtering and
 * paging replace the ItemsSource directly, so a later refresh or page step drops a filter result.
 * The sort header and its adorner are kept in two fields between header clicks.
 */
namespace PAP_GoFast_Desktop.Interfaces.Favorite
{
    using PAP_GoFast_Desktop.SQL;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;

    public partial class WindowFavoriteList : Window
    {
        /// <summary>
        /// Header currently sorted on; null until the first header click. It is always set together
        /// with listViewSortAdorner.
        /// </summary>
        private GridViewColumnHeader listViewSortCol = null;
        private Sorter listViewSortAdorner = null;
        /// <summary>
        /// One-based number of the page shown in PagLabel; the paging handlers read ten rows from
        /// offset (Pag - 1) * 10.
        /// </summary>
        private int Pag = 1;

        public WindowFavoriteList()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            listViewFavorite.ItemsSource = SQLFavorite.GetAll();
        }

        /// <summary>
        /// Shared edit path for the double-click handler; ButtonEdit_Click repeats the same steps
        /// inline.
        /// </summary>
        private void MetodoEditaPara2Eventos(object sender, RoutedEventArgs e)
        {
            if (listViewFavorite.SelectedItems.Count > 0)
            {
                PAP_GoFast_Desktop.ClassesEntidade.Favorite favorite = (PAP_GoFast_Desktop.ClassesEntidade.Favorite)listViewFavorite.SelectedItems[0];
                if (favorite != null)
                {
                    Window secondWindow = new WindowFavoriteEdit(SQL_Connection.SQL_UPDATE, favorite);
                    secondWindow.ShowDialog();
                }

                // Reload runs even if the dialog was cancelled, so the list always reflects the
                // database after the dialog closes.
                RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MetodoEditaPara2Eventos(sender, e);
        }

        private void RefreshListView()
        {
            // WPF throws on Items.Clear while an ItemsSource is bound, so the source is detached
            // first.
            listViewFavorite.ItemsSource = null;
            listViewFavorite.Items.Clear();
            listViewFavorite.ItemsSource = SQLFavorite.GetAll();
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
            if (listViewFavorite.SelectedItems.Count > 0)
            {
                PAP_GoFast_Desktop.ClassesEntidade.Favorite favorite = (PAP_GoFast_Desktop.ClassesEntidade.Favorite)listViewFavorite.SelectedItems[0];
                if (favorite != null)
                {
                    Window secondWindow = new WindowFavoriteEdit(SQL_Connection.SQL_UPDATE, favorite);
                    secondWindow.ShowDialog();
                }

                RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (listViewFavorite.SelectedItems.Count > 0)
            {
                PAP_GoFast_Desktop.ClassesEntidade.Favorite favorite = (PAP_GoFast_Desktop.ClassesEntidade.Favorite)listViewFavorite.SelectedItems[0];
                if (favorite != null)
                {
                    // Deletion goes through the same edit window, opened in SQL_DELETE mode.
                    Window secondWindow = new WindowFavoriteEdit(SQL_Connection.SQL_DELETE, favorite);
                    secondWindow.ShowDialog();
                }

                RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader column = (sender as GridViewColumnHeader);
            string sortBy = column.Tag.ToString();
            // The old arrow adorner and sort are removed before a new one is added, so only one
            // column is ever sorted.
            if (listViewSortCol != null)
            {
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                listViewFavorite.Items.SortDescriptions.Clear();
            }

            ListSortDirection newDir = ListSortDirection.Ascending;
            // The same column clicked again while ascending flips to descending; any other click
            // starts ascending. The Direction read is only reached when the column matches, and
            // then the adorner was set with it.
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;

            listViewSortCol = column;
            listViewSortAdorner = new Sorter(listViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);
            // The header's Tag names the bound property used as the sort key.
            listViewFavorite.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));
        }

        private void GridViewColumnHeader_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Marks every mouse move over a header as handled, so later handlers on that route
            // skip it unless registered for handled events.
            e.Handled = true;
        }

        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            List<PAP_GoFast_Desktop.ClassesEntidade.Favorite> listview = new List<PAP_GoFast_Desktop.ClassesEntidade.Favorite>();
            // Text box values are copied here because the controls cannot be read from inside
            // Task.Run.
            string init = textboxClienteIni.Text;
            string final = textboxClienteFinal.Text;
            string init2 = textboxEstafetaIni.Text;
            string final2 = textboxEstafetaFinal.Text;
            string init3 = "";
            string final3 = "";
            try
            {
                if (textboxDateIni.Text == "")
                {
                    init3 = "";
                }
                else
                {
                    // Non-empty dates are parsed with the current culture and reformatted for the
                    // query; an unparsable date shows a warning and stops the search.
                    init3 = Convert.ToDateTime(textboxDateIni.Text).ToString("yyyy/MM/dd");
                }

                if (textboxDateFinal.Text == "")
                {
                    final3 = "";
                }
                else
                {
                    final3 = Convert.ToDateTime(textboxDateFinal.Text).ToString("yyyy/MM/dd");
                }
            }
            catch (FormatException)
            {
                MessageBox.Show("A data não é válida!", "Aviso", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // The query runs off the UI thread; after the await, the list is rebound on the UI
            // thread.
            await System.Threading.Tasks.Task.Run(() =>
            {
                // A missing date bound is replaced by a far-past or far-future default, so the
                // query always gets both bounds.
                if (init3 == "" && final3 != "")
                {
                    listview = SQLFavorite.GetAllFiltro(init, final, init2, final2, "0000-01-01", final3);
                }
                else if (init3 != "" && final3 == "")
                {
                    listview = SQLFavorite.GetAllFiltro(init, final, init2, final2, init3, "9999-01-01");
                }
                else if (init3 == "" && final3 == "")
                {
                    listview = SQLFavorite.GetAllFiltro(init, final, init2, final2, "0000-01-01", "9999-01-01");
                }
                else
                {
                    listview = SQLFavorite.GetAllFiltro(init, final, init2, final2, init3, final3);
                }
            });

            listViewFavorite.ItemsSource = null;
            listViewFavorite.Items.Clear();
            listViewFavorite.ItemsSource = listview;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            listViewFavorite.ItemsSource = null;
            listViewFavorite.Items.Clear();
            // Reads the rows after the current page, then advances the counter. With Pag 1 this
            // reads offset 10, count 10, and shows page 2.
            listViewFavorite.ItemsSource = SQLFavorite.GetAll(Pag * 10, 10);
            Pag++;
            PagLabel.Content = Pag.ToString();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // On page 1 there is no earlier page, so nothing happens.
            if (Pag == 1)
            {
            }
            else
            {
                listViewFavorite.ItemsSource = null;
                listViewFavorite.Items.Clear();
                // Offset is (Pag - 2) * 10, the start of the previous page. With Pag 2 this is (1
                // * 10) - 10 = 0, and the label becomes 1.
                listViewFavorite.ItemsSource = SQLFavorite.GetAll(((Pag - 1) * 10) - 10, 10);
                Pag--;
                PagLabel.Content = Pag.ToString();
            }
        }
    }
}
