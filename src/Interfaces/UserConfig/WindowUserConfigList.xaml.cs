/*
 * Lists user configuration records in a ListView and opens WindowUserConfigEdit modally to edit or
 * delete the selected one, reloading the list afterwards. Rows can be sorted by clicking a column
 * header, which shows a Sorter adorner with the direction. They can be filtered through six range
 * text boxes queried on a background task. Next and previous buttons page through the data ten
 * rows at a time, tracked by the Pag field, which RefreshListView resets to 1.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace PAP_GoFast_Desktop.Interfaces.UserConfig
{
    /// <summary>
    /// Interaction logic for WindowUserConfigList.xaml
    /// </summary>
    public partial class WindowUserConfigList : Window
    {
        public WindowUserConfigList()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The first load asks for all records with no paging arguments, while Pag already
            // reads 1.
            listViewUserConfig.ItemsSource = SQLUserConfig.GetAll();
        }

        /// <summary>
        /// Shared by the double-click handler; it opens the edit dialog for the first selected row.
        /// </summary>
        private void MetodoEditaPara2Eventos(object sender, RoutedEventArgs e)
        {
            if (listViewUserConfig.SelectedItems.Count > 0)
            {
                ClassesEntidade.UserConfig u = (ClassesEntidade.UserConfig)listViewUserConfig.SelectedItems[0];
                if (u != null)
                {
                    Window w = new WindowUserConfigEdit(SQL_Connection.SQL_UPDATE, u);
                    w.ShowDialog();
                }
                // Runs after the dialog closes whether or not anything was saved, so the list
                // always reloads and returns to page 1.
                RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Double click numa Linha na LisView
        /// </summary>
        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MetodoEditaPara2Eventos(sender, e);
        }

        /// <summary>
        /// Volta a dar load aos dados na LisView
        /// </summary>
        private void RefreshListView()
        {
            // ItemsSource is cleared before Items.Clear, since WPF does not allow Items to be
            // changed while an ItemsSource is bound.
            listViewUserConfig.ItemsSource = null;
            listViewUserConfig.Items.Clear();
            listViewUserConfig.ItemsSource = SQLUserConfig.GetAll();
            // The first page is shown again.
            Pag = 1;
            PagLabel.Content = Pag.ToString();
        }

        /// <summary>
        /// Botao Fechar a Janela
        /// </summary>
        private void ButtonFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Botao com a opção de editar
        /// </summary>
        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (listViewUserConfig.SelectedItems.Count > 0)
            {
                ClassesEntidade.UserConfig u = (ClassesEntidade.UserConfig)listViewUserConfig.SelectedItems[0];
                if (u != null)
                {
                    Window w = new WindowUserConfigEdit(SQL_Connection.SQL_UPDATE, u);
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
        /// Botao para eliminar uma linha
        /// </summary>
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (listViewUserConfig.SelectedItems.Count > 0)
            {
                ClassesEntidade.UserConfig u = (ClassesEntidade.UserConfig)listViewUserConfig.SelectedItems[0];
                if (u != null)
                {
                    Window w = new WindowUserConfigEdit(SQL_Connection.SQL_DELETE, u);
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
        /// Remember the header last sorted on and its adorner, so the next click can remove the old
        /// arrow and decide the direction.
        /// </summary>
        GridViewColumnHeader listViewSortCol = null;
        Sorter listViewSortAdorner = null;

        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            var column = sender as GridViewColumnHeader;
            // The header's Tag must hold the name of the property to sort by, because it becomes
            // the SortDescription property path.
            string sortBy = column.Tag.ToString();
            if (listViewSortCol != null)
            {
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                listViewUserConfig.Items.SortDescriptions.Clear();
            }

            ListSortDirection newDir = ListSortDirection.Ascending;
            // Clicking the same header while it is ascending switches to descending. Any other
            // click, or a click on a descending header, sorts ascending.
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;

            listViewSortCol = column;
            listViewSortAdorner = new Sorter(listViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);
            listViewUserConfig.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));
        }

        private void GridViewColumnHeader_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Marks every mouse move over a column header as handled, so the move goes no further
            // through event routing.
            e.Handled = true;
        }

        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            List<ClassesEntidade.UserConfig> listview = new List<ClassesEntidade.UserConfig>();
            // The filter values are read on the UI thread before Task.Run, because WPF controls
            // cannot be touched from the worker thread.
            string init = textboxUserIni.Text;
            string final = textboxUserFinal.Text;
            string init2 = textboxDescriIni.Text;
            string final2 = textboxDescriFinal.Text;
            string init3 = textboxvalueIni.Text;
            string final3 = textboxValueFinal.Text;

            await Task.Run(() =>
            {
                listview = SQLUserConfig.GetAllFiltro(init, final, init2, final2, init3, final3);
            });
            // After the await the method continues on the UI thread, so the list can be rebound
            // here with the filtered results.
            listViewUserConfig.ItemsSource = null;
            listViewUserConfig.Items.Clear();
            listViewUserConfig.ItemsSource = listview;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            listViewUserConfig.ItemsSource = null;
            listViewUserConfig.Items.Clear();
            // The first argument is the current page times ten. From page 1 this requests
            // GetAll(10, 10) and the label becomes 2; from page 2 it requests GetAll(20, 10) and
            // shows 3. There is no upper limit on Pag.
            listViewUserConfig.ItemsSource = SQLUserConfig.GetAll((Pag * 10), 10);
            Pag += 1;
            PagLabel.Content = Pag.ToString();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // On page 1 the button does nothing.
            if (Pag == 1)
            {
            }
            else
            {
                listViewUserConfig.ItemsSource = null;
                listViewUserConfig.Items.Clear();
                // Steps back to the previous block of ten: on page 3, ((3 - 1) * 10) - 10 = 10 is
                // requested and the label becomes 2; on page 2 it requests 0 and returns to 1.
                listViewUserConfig.ItemsSource = SQLUserConfig.GetAll(((Pag - 1) * 10) - 10, 10);
                Pag -= 1;
                PagLabel.Content = Pag.ToString();
            }
        }

        /// <summary>
        /// Necessaria criar uma variavel para a paginação para mais a frente fazermos a consulta nas linhas onde o numero devia estar
        /// </summary>
        private int Pag = 1;
    }
}
