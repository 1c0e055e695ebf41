/*
 * A WPF window lists user types and works in two modes chosen by the constructor. In mode -1 it
 * manages them, opening WindowUserTypeEdit for update or delete. In SQL_Lista mode it is a picker:
 * a double-click puts the selected type in Settings.UserTypeTemp and closes the window. It also
 * filters by a description range, pages ten rows at a time, and sorts in two ways: a
 * server-ordered reload from the description header, and an in-memory sort from tagged headers.
 * Every reload replaces ItemsSource, and Pag holds the page number shown in PagLabel.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace PAP_GoFast_Desktop.Interfaces.UserType
{
    public partial class WindowUserTypeList : Window
    {
        /// <summary>
        /// Header and arrow adorner of the last in-memory sort. Both are null until the first sort
        /// and are set together.
        /// </summary>
        private GridViewColumnHeader listViewSortCol = null;
        private Sorter listViewSortAdorner = null;
        /// <summary>
        /// -1 means management mode; SQL_Lista means picker mode.
        /// </summary>
        private int SQLDML { get; set; } = -1;
        /// <summary>
        /// Starts at 1. RefreshListView resets it to 1, and the page buttons move it.
        /// </summary>
        private int Pag { get; set; } = 1;

        public WindowUserTypeList(int sqldml)
        {
            InitializeComponent();
            this.SQLDML = sqldml;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            listViewUserType.ItemsSource = SQLUserType.GetAll();
            switch (SQLDML)
            {
                //Combo Box
                case SQL_Connection.SQL_Lista:
                    // In picker mode only a double-click acts, so the edit and delete buttons are
                    // hidden.
                    ButtonEdit.Visibility = Visibility.Hidden;
                    ButtonDelete.Visibility = Visibility.Hidden;
                    break;
            }
        }

        /// <summary>
        /// Handles double-clicks. Modes other than -1 and SQL_Lista do nothing.
        /// </summary>
        private void MetodoEditaPara2Eventos(object sender, RoutedEventArgs e)
        {
            switch (this.SQLDML)
            {
                case -1:
                    if (listViewUserType.SelectedItems.Count > 0)
                    {
                        // With several rows selected, only the first is used.
                        ClassesEntidade.UserType UserType = (ClassesEntidade.UserType)listViewUserType.SelectedItems[0];
                        if (UserType != null)
                        {
                            Window window = new WindowUserTypeEdit(SQL_Connection.SQL_UPDATE, UserType);
                            window.ShowDialog();
                        }
                        // The list reloads after the edit window closes whether or not anything
                        // was saved. This drops any filter or sort and returns to page 1.
                        RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    break;

                case SQL_Connection.SQL_Lista:
                    if (listViewUserType.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.UserType UserType = (ClassesEntidade.UserType)listViewUserType.SelectedItems[0];

                        if (UserType != null)
                        {
                            // The caller reads the choice from this slot once the dialog closes.
                            Settings.UserTypeTemp = UserType;
                            this.Close();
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
            this.MetodoEditaPara2Eventos(sender, e);
        }

        private void RefreshListView()
        {
            // ItemsSource is cleared first because WPF throws if Items.Clear is called while
            // ItemsSource is in use.
            listViewUserType.ItemsSource = null;
            listViewUserType.Items.Clear();
            listViewUserType.ItemsSource = SQLUserType.GetAll();
            // GetAll is the first page.
            Pag = 1;
            PagLabel.Content = Pag.ToString();
        }

        private async void listViewUserType_Click(object sender, RoutedEventArgs e)
        {
            List<ClassesEntidade.UserType> listviewAsc = null;
            List<ClassesEntidade.UserType> listviewDesc = null;

            // The header text is matched with and without its arrow, because the arrow is written
            // into the header after each sort. The filler right of the last column has no column.
            if (((GridViewColumnHeader)e.OriginalSource).Column?.Header.ToString() == "Descrição" | ((GridViewColumnHeader)e.OriginalSource).Column?.Header.ToString() == "Descrição ↓" | ((GridViewColumnHeader)e.OriginalSource).Column?.Header.ToString() == "Descrição ↑")
            {
                // Both orders are fetched off the UI thread. The await resumes on the UI thread,
                // so the list can be set afterwards.
                await Task.Run(() =>
                {
                    listviewAsc = SQLUserType.GetAllAsc();
                    listviewDesc = SQLUserType.GetAllDesc();
                });

                List<ClassesEntidade.UserType> listview = (List<ClassesEntidade.UserType>)this.listViewUserType.ItemsSource;
                // For example, if the shown first row and the ascending first row are both
                // "Admin", the descending list is shown and the header becomes "Descrição ↓".
                ClassesEntidade.UserType firstShown = listview.FirstOrDefault();
                ClassesEntidade.UserType firstAsc = listviewAsc.FirstOrDefault();
                ClassesEntidade.UserType firstDesc = listviewDesc.FirstOrDefault();

                #region AscDesc

                // The current order is guessed from the first row alone. If it matches the first
                // ascending row, descending is shown next; otherwise ascending is shown. With a
                // single row, or equal first descriptions, the first test always matches. An empty
                // shown list has no first row and gets ascending. ItemsSource must be a List.
                if (firstShown?.Descri == firstAsc?.Descri)
                {
                    listViewUserType.ItemsSource = null;
                    listViewUserType.Items.Clear();
                    listViewUserType.ItemsSource = listviewDesc;
                    ((GridViewColumnHeader)e.OriginalSource).Column.Header = "Descrição ↓";
                }
                else if (firstShown?.Descri == firstDesc?.Descri)
                {
                    listViewUserType.ItemsSource = null;
                    listViewUserType.Items.Clear();
                    listViewUserType.ItemsSource = listviewAsc;
                    ((GridViewColumnHeader)e.OriginalSource).Column.Header = "Descrição ↑";
                }
                else
                {
                    listViewUserType.ItemsSource = null;
                    listViewUserType.Items.Clear();
                    listViewUserType.ItemsSource = listviewAsc;
                    ((GridViewColumnHeader)e.OriginalSource).Column.Header = "Descrição ↑";
                }
                #endregion
            }
        }
        private void ButtonFechar_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Same as a double-click in management mode.
        /// </summary>
        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (listViewUserType.SelectedItems.Count > 0)
            {
                ClassesEntidade.UserType UserType = (ClassesEntidade.UserType)listViewUserType.SelectedItems[0];
                if (UserType != null)
                {
                    Window window = new WindowUserTypeEdit(SQL_Connection.SQL_UPDATE, UserType);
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
        /// Opens the edit window in delete mode, which shows the record with its fields locked,
        /// then reloads.
        /// </summary>
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (listViewUserType.SelectedItems.Count > 0)
            {
                ClassesEntidade.UserType UserType = (ClassesEntidade.UserType)listViewUserType.SelectedItems[0];
                if (UserType != null)
                {
                    Window window = new WindowUserTypeEdit(SQL_Connection.SQL_DELETE, UserType);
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
        /// Filters by the two description boxes. With both filled, GetAllFiltro gets 1 and both
        /// texts; with only the start filled, it gets 11 and the start. With both empty, all rows
        /// are reloaded. With only the end filled, no branch runs and the list stays as it is.
        /// </summary>
        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            if (textboxDescriIni.Text != "" && textboxDescriFinal.Text != "")
            {
                List<ClassesEntidade.UserType> listview = new List<ClassesEntidade.UserType>();
                // The texts are read into locals because the controls can only be touched on the
                // UI thread, not inside Task.Run.
                string init = textboxDescriIni.Text;
                string final = textboxDescriFinal.Text;
                await Task.Run(() => { listview = SQLUserType.GetAllFiltro(1, init, final); });

                #region ABC DEF
                listViewUserType.ItemsSource = null;
                listViewUserType.Items.Clear();
                listViewUserType.ItemsSource = listview; 
                #endregion
            }

            if (textboxDescriIni.Text != "" && textboxDescriFinal.Text == "")
            {
                List<ClassesEntidade.UserType> listview = new List<ClassesEntidade.UserType>();
                string init = textboxDescriIni.Text;
                await Task.Run(() => { listview = SQLUserType.GetAllFiltro(11, init, null); });

                #region ABC _
                listViewUserType.ItemsSource = null;
                listViewUserType.Items.Clear();
                listViewUserType.ItemsSource = listview; 
                #endregion
            }

            if (textboxDescriIni.Text == "" && textboxDescriFinal.Text == "")
            {
                List<ClassesEntidade.UserType> listview = new List<ClassesEntidade.UserType>();
                await Task.Run(() => { listview = SQLUserType.GetAll(); });

                #region _ _
                listViewUserType.ItemsSource = null;
                listViewUserType.Items.Clear();
                listViewUserType.ItemsSource = listview; 
                #endregion
            }
        }

        /// <summary>
        /// Sorts only the rows already loaded, through the view's SortDescriptions, by the property
        /// named in the header's Tag. Clicking the same header while it is ascending switches to
        /// descending; any other click sorts ascending. For example, a first click on a header
        /// gives ascending, a second gives descending and a third gives ascending again.
        /// </summary>
        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            var column = sender as GridViewColumnHeader;
            string sortBy = column.Tag.ToString();
            if (listViewSortCol != null)
            {
                // The old arrow and sort are removed so only one column shows a direction.
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                listViewUserType.Items.SortDescriptions.Clear();
            }

            ListSortDirection newDir = ListSortDirection.Ascending;
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;

            listViewSortCol = column;
            listViewSortAdorner = new Sorter(listViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);
            listViewUserType.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));
        }

        private void GridViewColumnHeader_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            e.Handled = true; //disables column-resizing
        }

        /// <summary>
        /// Next page. From page 1 it asks for GetAll(10, 10), then shows 2. There is no upper
        /// limit: past the last row the list comes back empty and the number keeps rising.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            listViewUserType.ItemsSource = null;
            listViewUserType.Items.Clear();
            listViewUserType.ItemsSource = SQLUserType.GetAll(Pag * 10, 10);
            Pag++;
            PagLabel.Content = Pag.ToString();
        }

        /// <summary>
        /// Previous page. From page 2 it asks for GetAll(0, 10) and shows 1; from page 3 it asks
        /// for GetAll(10, 10). On page 1 it does nothing.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            if (Pag == 1)
            {
                return;
            }
            else
            {
                listViewUserType.ItemsSource = null;
                listViewUserType.Items.Clear();
                listViewUserType.ItemsSource = SQLUserType.GetAll((Pag - 1) * 10 - 10, 10);
                Pag--;
                PagLabel.Content = Pag.ToString();
            }

        }
    }
}
