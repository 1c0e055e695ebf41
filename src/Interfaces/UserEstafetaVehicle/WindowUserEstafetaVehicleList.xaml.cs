/*
 * Shows the UserEstafetaVehicle records in a ListView and lets the user open, filter, sort and
 * page through them. Double-click, edit and delete all open WindowUserEstafetaVehicleEdit as a
 * modal dialog with the first selected record. After the dialog closes, RefreshListView reloads
 * the whole list and sets the page field Pag back to 1. The filter button reads every text box on
 * the UI thread, runs the query on a worker thread and then binds the result. The paging buttons
 * instead ask SQLUserEstafetaVehicle.GetAll for a slice whose first argument comes from Pag.
 * Sorting acts only on the ListView's item view and sends no new query.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace PAP_GoFast_Desktop.Interfaces.UserEstafetaVehicle
{
    /// <summary>
    /// Interaction logic for WindowUserEstafetaVehicleList.xaml
    /// </summary>
    public partial class WindowUserEstafetaVehicleList : Window
    {
        /// <summary>
        /// The header currently sorted on and the Sorter adorner drawn on it. Both stay null until
        /// the first header click, which is why the removal step checks for null.
        /// </summary>
        private GridViewColumnHeader listViewSortCol = null;
        private Sorter listViewSortAdorner = null;
        public WindowUserEstafetaVehicleList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads every record through the parameterless GetAll; filtering and paging only apply
        /// after their buttons are used.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            //Lista UserEstafetaVehicle
            listViewUserEstafetaVehicle.ItemsSource = SQLUserEstafetaVehicle.GetAll();
        }

        /// <summary>
        /// Shared by the double-click handler; ButtonEdit_Click repeats the same steps. Only the
        /// first selected item is edited, even when several are selected.
        /// </summary>
        private void MetodoEditaPara2Eventos(object sender, RoutedEventArgs e)
        {
            // The count is checked first because indexing SelectedItems[0] on an empty selection
            // would throw.
            if (listViewUserEstafetaVehicle.SelectedItems.Count > 0)
            {
                // Vai buscar os objetos do UserEstafetaVehicle ao ListView
                ClassesEntidade.UserEstafetaVehicle userEstafetaVehicle = (ClassesEntidade.UserEstafetaVehicle)listViewUserEstafetaVehicle.SelectedItems[0];

                if (userEstafetaVehicle != null)
                {

                    // Create new window WindowUserEstafetaVehicleEdit
                    Window UserEstafetaVehicleEdit = new WindowUserEstafetaVehicleEdit(SQL_Connection.SQL_UPDATE, userEstafetaVehicle);
                    // ShowDialog blocks until the edit window closes, so the reload below sees its
                    // changes; the reload also runs when the dialog was closed without saving.
                    UserEstafetaVehicleEdit.ShowDialog();
                }

                //Update Listview
                RefreshListView();

            }
            else
            {
                //Caso não tenha nada selecionado mostra uma mensagem
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MetodoEditaPara2Eventos(sender, e);
        }

        /// <summary>
        /// Atualiza a ListView sem precisar de fechar a janela
        /// </summary>
        private void RefreshListView()
        {

            //Limpa a listView
            listViewUserEstafetaVehicle.ItemsSource = null;
            // Items.Clear throws InvalidOperationException while ItemsSource is set, so
            // ItemsSource is cleared first; every reload in this class repeats this pair of steps.
            listViewUserEstafetaVehicle.Items.Clear();

            //Lista UserEstafetaVehicle
            listViewUserEstafetaVehicle.ItemsSource = SQLUserEstafetaVehicle.GetAll();
            // The first page is shown again.
            Pag = 1;
            // Without this, the next paging click would compute its argument from a page that is
            // no longer on screen.
            PagLabel.Content = Pag.ToString();
        }

        private void ButtonFechar_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (listViewUserEstafetaVehicle.SelectedItems.Count > 0)
            {
                // Vai buscar os objetos do UserEstafetaVehicle ao ListView
                ClassesEntidade.UserEstafetaVehicle userEstafetaVehicle = (ClassesEntidade.UserEstafetaVehicle)listViewUserEstafetaVehicle.SelectedItems[0];

                if (userEstafetaVehicle != null)
                {

                    // Create new window WindowUserEstafetaVehicleEdit
                    Window UserEstafetaVehicleEdit = new WindowUserEstafetaVehicleEdit(SQL_Connection.SQL_UPDATE, userEstafetaVehicle);
                    UserEstafetaVehicleEdit.ShowDialog();
                }

                //Update Listview
                RefreshListView();

            }
            else
            {
                //Caso não tenha nada selecionado mostra uma mensagem
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (listViewUserEstafetaVehicle.SelectedItems.Count > 0)
            {
                // Vai buscar os objetos do UserEstafetaVehicle ao ListView
                ClassesEntidade.UserEstafetaVehicle userEstafetaVehicle = (ClassesEntidade.UserEstafetaVehicle)listViewUserEstafetaVehicle.SelectedItems[0];

                if (userEstafetaVehicle != null)
                {

                    // Create new window WindowUserEstafetaVehicleEdit
                    Window UserEstafetaVehicleEdit = new WindowUserEstafetaVehicleEdit(SQL_Connection.SQL_DELETE, userEstafetaVehicle);
                    // Passing SQL_DELETE opens the same edit window in its delete mode; the list
                    // is reloaded afterwards whatever the dialog did.
                    UserEstafetaVehicleEdit.ShowDialog();
                }

                //Update Listview
                RefreshListView();

            }
            else
            {
                //Caso não tenha nada selecionado mostra uma mensagem
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        //ORDER
        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader column = sender as GridViewColumnHeader;
            // Each clickable header needs a Tag holding the property name that the SortDescription
            // sorts by.
            string sortBy = column.Tag.ToString();
            if (listViewSortCol != null)
            {
                // The old arrow is removed and the old sort cleared, so only one column sorts at a
                // time.
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                listViewUserEstafetaVehicle.Items.SortDescriptions.Clear();
            }

            ListSortDirection newDir = ListSortDirection.Ascending;
            // The direction flips only when the same header is clicked again while ascending.
            // Clicking A gives ascending, A again gives descending, and A a third time gives
            // ascending; clicking B at any point starts B ascending.
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;

            listViewSortCol = column;
            listViewSortAdorner = new Sorter(listViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);
            listViewUserEstafetaVehicle.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));
        }

        private void GridViewColumnHeader_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Marking the preview event handled stops the following MouseMove from reaching header
            // handlers that skip handled events.
            e.Handled = true;
        }        

        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            List<PAP_GoFast_Desktop.ClassesEntidade.UserEstafetaVehicle> listview = new List<PAP_GoFast_Desktop.ClassesEntidade.UserEstafetaVehicle>();
            // The values are copied to locals because the query below runs on a worker thread,
            // where WPF controls may not be read.
            string init = textboxEstafetaIni.Text;
            string final = textboxEstafetaFinal.Text;
            string init2 = textboxVeiculoIni.Text;
            string final2 = textboxVeiculoFinal.Text;
            string init3 = textboxMatriculaIni.Text;
            string final3 = textboxMatriculaFinal.Text;
            string init4 = "";
            string final4 = "";

            try
            {
                // An empty date box stays "", so the branches below can tell an open bound from a
                // given one.
                if (textboxDateIni.Text == "")
                {
                    init4 = "";
                }
                else
                {
                    // Convert.ToDateTime parses with the current culture. Text it cannot read is
                    // warned about below, and no query starts.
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
                // A FormatException from either date stops the handler before any query, and the
                // list keeps its current contents.
                MessageBox.Show("A data não é válida!", "Aviso", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            await System.Threading.Tasks.Task.Run(() =>
            {
                // An empty bound is replaced by a far past or far future value, so GetAll always
                // receives both dates. For example, with only a start date given, the call gets
                // that start and "9999-01-01".
                if (init4 == "" && final4 != "")
                {
                    listview = SQLUserEstafetaVehicle.GetAll(init, final, init2, final2, init3, final3, "0000-01-01", final4);
                }
                else if (init4 != "" && final4 == "")
                {
                    listview = SQLUserEstafetaVehicle.GetAll(init, final, init2, final2, init3, final3, init4, "9999-01-01");
                }
                else if (init4 == "" && final4 == "")
                {
                    listview = SQLUserEstafetaVehicle.GetAll(init, final, init2, final2, init3, final3, "0000-01-01", "9999-01-01");
                }
                else
                {
                    listview = SQLUserEstafetaVehicle.GetAll(init, final, init2, final2, init3, final3, init4, final4);
                }
            });

            //Limpa a listView
            listViewUserEstafetaVehicle.ItemsSource = null;
            listViewUserEstafetaVehicle.Items.Clear();
            // The await resumes on the UI thread, so the result can be bound here directly;
            // filtering leaves Pag unchanged.
            listViewUserEstafetaVehicle.ItemsSource = listview;
        }

        /// <summary>
        /// The page number shown in PagLabel. It starts at 1 and is reset by RefreshListView.
        /// </summary>
        int Pag = 1;
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            listViewUserEstafetaVehicle.ItemsSource = null;
            listViewUserEstafetaVehicle.Items.Clear();

            // The first argument uses Pag before the increment. At Pag 1 the call gets 10 and 10,
            // and the label then reads 2, so the page labelled n is loaded with (n-1)*10.
            listViewUserEstafetaVehicle.ItemsSource = SQLUserEstafetaVehicle.GetAll(Pag * 10, 10);
            Pag++;
            PagLabel.Content = Pag.ToString();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // On page 1 the button does nothing, so Pag never drops below 1.
            if (Pag == 1)
            {

            }
            else
            {

                listViewUserEstafetaVehicle.ItemsSource = null;
                listViewUserEstafetaVehicle.Items.Clear();

                // Undoes the step of the next button. At Pag 3 the call gets (3-1)*10-10 = 10 and
                // the label shows 2, the same argument the next button used for page 2; at Pag 2
                // it gets 0.
                listViewUserEstafetaVehicle.ItemsSource = SQLUserEstafetaVehicle.GetAll((Pag - 1) * 10 - 10, 10);
                Pag--;
                PagLabel.Content = Pag.ToString();
            }
        }
    }
}
