/*
 * Lists vehicle types from the database in a ListView and lets the user open one for editing or
 * deletion, or pick one, depending on the mode passed to the constructor. Loading, refreshing,
 * filtering and paging all replace the ListView's ItemsSource with a fresh query result from
 * SQLVehicleType. Double-clicking either hands the selected row back through
 * Settings.VehicleTypeTemp and closes the window, or opens WindowVehicleTypeEdit as a modal dialog
 * and reloads the list afterwards. Column headers sort the loaded rows in memory and show the
 * direction with a Sorter adorner.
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
using System.Windows.Markup;

namespace PAP_GoFast_Desktop.Interfaces.VehicleType
{
    using VehicleType = PAP_GoFast_Desktop.ClassesEntidade.VehicleType;

    /// <summary>
    /// Interaction logic for WindowVehicleTypeList.xaml
    /// </summary>
    public partial class WindowVehicleTypeList : Window
    {
        /// <summary>
        /// Header currently sorted, or null before the first header click; kept so its adorner can
        /// be removed on the next click.
        /// </summary>
        GridViewColumnHeader listViewSortCol = null;
        /// <summary>
        /// Adorner on listViewSortCol; its Direction decides whether a repeat click on the same
        /// column flips to descending.
        /// </summary>
        Sorter listViewSortAdorner = null;
        //0 - criar
        //1 - editar
        //2 - eliminar
        //3 - consultar
        //4 - escolher
        int SQLDML = -1;
        /// <summary>
        /// Page number shown in PagLabel; Next loads offset Pag * 10, so after n presses of Next
        /// the list holds rows from offset (Pag - 1) * 10.
        /// </summary>
        int Pag = 1;

        public WindowVehicleTypeList(int sql)
        {
            InitializeComponent();
            // The mode stays fixed for the window's lifetime; -1 (the default) means view/edit on
            // double-click, SQL_Lista means pick mode, and any other value makes double-click do
            // nothing.
            SQLDML = sql;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Preencher o ListView com informação da BD
            listViewVehicleType.ItemsSource = SQLVehicleType.GetAll();

            //Mudar layout consorante a escolha do utilizador (aceder ou escolher)
            switch (SQLDML)
            {
                case SQL_Connection.SQL_Lista:
                    //escolher
                    ButtonEdit.Visibility = Visibility.Hidden;
                    // In pick mode the window only returns a selection, so editing and deleting
                    // are hidden.
                    ButtonDelete.Visibility = Visibility.Hidden;
                    break;
            }
        }
        /// <summary>
        /// Shared by double-click; behaviour depends on SQLDML, and only the first selected item is
        /// used.
        /// </summary>
        private void MetodoEditaPara2Eventos(object sender, RoutedEventArgs e)
        {
            //Mudar layout consorante a escolha do utilizador (aceder ou escolher)
            switch (SQLDML)
            {
                case SQL_Connection.SQL_Lista:
                    //escolher
                    if (listViewVehicleType.SelectedItems.Count > 0)
                    {
                        VehicleType tempVehicle = (VehicleType)listViewVehicleType.SelectedItems[0];
                        if (tempVehicle != null)
                        {
                            // The chosen row is passed on through the shared
                            // Settings.VehicleTypeTemp rather than a return value.
                            Settings.VehicleTypeTemp = tempVehicle;
                            this.Close();
                        }
                        // Still runs after Close, reloading the list of the closing window.
                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    break;
                case -1:
                    //ver
                    if (listViewVehicleType.SelectedItems.Count > 0)
                    {

                        VehicleType vehicleType = (VehicleType)listViewVehicleType.SelectedItems[0];
                        if (vehicleType != null)
                        {
                            // ShowDialog blocks until the edit window closes, so the refresh below
                            // sees any saved change.
                            Window window = new WindowVehicleTypeEdit(SQL_Connection.SQL_UPDATE, vehicleType);
                            window.ShowDialog();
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

        private void RefreshListView()
        {
            //Refrescar ListiView -> apagar e buscar novo
            listViewVehicleType.ItemsSource = null;
            // ItemsSource must be null before Items.Clear, because WPF throws when the Items
            // collection is changed while ItemsSource is set.
            listViewVehicleType.Items.Clear();
            listViewVehicleType.ItemsSource = SQLVehicleType.GetAll();
            // The first page is shown again.
            Pag = 1;
            // Reloading uses the unpaged GetAll, so the page counter goes back to 1.
            PagLabel.Content = Pag.ToString();
        }

        private void ButtonFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (listViewVehicleType.SelectedItems.Count > 0)
            {
                VehicleType vehicleType = (VehicleType)listViewVehicleType.SelectedItems[0];
                if (vehicleType != null)
                {
                    // Same flow as double-click in view mode: modal edit, then reload whether or
                    // not anything changed.
                    Window window = new WindowVehicleTypeEdit(SQL_Connection.SQL_UPDATE, vehicleType);
                    window.ShowDialog();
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
            if (listViewVehicleType.SelectedItems.Count > 0)
            {
                VehicleType vehicleType = (VehicleType)listViewVehicleType.SelectedItems[0];
                if (vehicleType != null)
                {
                    // The same edit window is reused in delete mode; the list is reloaded after it
                    // closes.
                    Window window = new WindowVehicleTypeEdit(SQL_Connection.SQL_DELETE, vehicleType);
                    window.ShowDialog();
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
            // Only three combinations of the two boxes are handled; an empty start with a filled
            // end matches no branch and leaves the list as it is.
            if (textboxDescriIni.Text != "" && textboxDescriFinal.Text != "")
            {
                List<VehicleType> listview = new List<VehicleType>();

                // Text is read into locals on the UI thread because the TextBoxes cannot be
                // touched from inside Task.Run.
                string init = textboxDescriIni.Text;
                string final = textboxDescriFinal.Text;

                await Task.Run(() =>
                {
                    // Filter code 1 is used when both bounds are given.
                    listview = SQLVehicleType.GetAllFiltro(1, init, final);
                });

                listViewVehicleType.ItemsSource = null;
                listViewVehicleType.Items.Clear();
                listViewVehicleType.ItemsSource = listview;
            }

            if (textboxDescriIni.Text != "" && textboxDescriFinal.Text == "")
            {
                List<VehicleType> listview = new List<VehicleType>();

                string init = textboxDescriIni.Text;

                await Task.Run(() =>
                {
                    // Filter code 11 is used when only the start bound is given, with null for the
                    // end.
                    listview = SQLVehicleType.GetAllFiltro(11, init, null);
                });

                listViewVehicleType.ItemsSource = null;
                listViewVehicleType.Items.Clear();
                listViewVehicleType.ItemsSource = listview;
            }

            // Both boxes empty restores the full, unfiltered list.
            if (textboxDescriIni.Text == "" && textboxDescriFinal.Text == "")
            {
                List<VehicleType> listview = new List<VehicleType>();

                await Task.Run(() =>
                {
                    listview = SQLVehicleType.GetAll();
                });

                listViewVehicleType.ItemsSource = null;
                listViewVehicleType.Items.Clear();
                listViewVehicleType.ItemsSource = listview;
            }
        }

        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            // Sorting acts on the ListView's view of the loaded rows, so no database query is
            // made.
            GridViewColumnHeader column = (sender as GridViewColumnHeader);
            // The header Tag is used as the property name for SortDescription, so it must match
            // the bound property ("Descri").
            string sortBy = column.Tag.ToString();
            // Only one column is sorted at a time: the old adorner and sort description are
            // dropped first.
            if (listViewSortCol != null)
            {
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                listViewVehicleType.Items.SortDescriptions.Clear();
            }

            ListSortDirection newDir = ListSortDirection.Ascending;
            // Ascending by default; clicking the same column again while it is ascending switches
            // it to descending, and a third click goes back to ascending.
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;

            listViewSortCol = column;
            listViewSortAdorner = new Sorter(listViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);
            listViewVehicleType.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));
        }

        private void GridViewColumnHeader_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Marking the event handled stops header mouse-move events from going any further.
            e.Handled = true;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            listViewVehicleType.ItemsSource = null;
            listViewVehicleType.Items.Clear();
            // Starting from Pag = 1 this loads offset 10, count 10, then the label shows 2; there
            // is no check against the end of the data.
            listViewVehicleType.ItemsSource = SQLVehicleType.GetAll(Pag * 10, 10);
            Pag += 1;
            PagLabel.Content = Pag.ToString();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // Page 1 is the lowest, so Previous does nothing there.
            if (Pag == 1)
            {
                return;
            }
            else
            {
                listViewVehicleType.ItemsSource = null;
                listViewVehicleType.Items.Clear();
                // From Pag = 3 this loads offset ((3 - 1) * 10) - 10 = 10, count 10, and the label
                // becomes 2, matching what Next showed for that page.
                listViewVehicleType.ItemsSource = SQLVehicleType.GetAll(((Pag - 1) * 10) - 10, 10);
                Pag -= 1;
                PagLabel.Content = Pag.ToString();
            }

        }
    }
}
