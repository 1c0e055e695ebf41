/*
 * Shows ratings in a ListView and lets the user choose, edit, delete, filter, sort and page
 * through them. The mode given to the constructor controls the behaviour. The list modes hide Edit
 * and Delete, and in SQL_Lista a double-click stores the chosen rating in Settings.RatingTemp and
 * closes the window. In mode -1 a double-click opens WindowRatingEdit for update. Edit, delete and
 * double-click open the editor modally and then reload the full list. The filter button queries on
 * a background task, and the paging buttons fetch ten records per call while Pag tracks the number
 * shown in PagLabel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using PAP_GoFast_Desktop.SQL;

namespace PAP_GoFast_Desktop.Interfaces.Rating
{
    /// <summary>
    /// Lógica interna para WindowRatingList.xaml
    /// </summary>
    public partial class WindowRatingList : Window
    {
        /// <summary>
        /// Holds the currently sorted header and its arrow adorner, both null until the first
        /// header click. They are kept together so the next click can remove the old adorner and
        /// decide the direction.
        /// </summary>
        private GridViewColumnHeader listViewSortCol = null;
        private Sorter listViewSortAdorner = null;

        /// <summary>
        /// Holds the mode passed to the constructor, one of the SQL_Connection constants or -1.
        /// </summary>
        private int SQLDML = -1;

        /// <summary>
        /// Holds the page number shown in PagLabel. It starts at 1 and RefreshListView resets it to
        /// 1.
        /// </summary>
        private int Pag = 1;

        public WindowRatingList(int sqldml)
        {
            this.InitializeComponent();

            this.SQLDML = sqldml;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The initial load is the full unpaged list, which counts as page 1.
            this.listViewRating.ItemsSource = SQL.SQLRating.GetAll();

            switch (this.SQLDML)
            {
                case SQL_Connection.SQL_INSERT:
                case SQL_Connection.SQL_UPDATE:
                case SQL_Connection.SQL_DELETE:
                    break;
                case SQL_Connection.SQL_Lista:
                case SQL_Connection.SQL_ListaRC:
                case SQL_Connection.SQL_ListaRE:
                case SQL_Connection.SQL_ListaURC:
                case SQL_Connection.SQL_ListaURE:
                    // In every list mode the user can only pick a record, so the editing buttons
                    // are hidden.
                    this.ButtonEdit.Visibility = Visibility.Hidden;
                    this.ButtonDelete.Visibility = Visibility.Hidden;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This is the double-click handler. It does nothing in the insert, update and delete modes
        /// or in any other list mode.
        /// </summary>
        private void MetodoEditaPara2Eventos(object sender, RoutedEventArgs e)
        {
            switch (this.SQLDML)
            {
                case SQL_Connection.SQL_INSERT:
                    break;
                case SQL_Connection.SQL_UPDATE:
                    break;
                case SQL_Connection.SQL_DELETE:
                    break;
                case SQL_Connection.SQL_Lista:
                    if (this.listViewRating.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.Rating rating = this.listViewRating.SelectedItems[0] as ClassesEntidade.Rating;
                        if (rating != null)
                        {
                            // The selection is passed on through the shared Settings.RatingTemp
                            // before the window closes.
                            Settings.RatingTemp = rating;
                            this.Close();
                        }


                        this.RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    break;
                // -1 is the mode's initial value. ShowDialog blocks until the editor closes, so
                // the refresh below already sees the change.
                case -1:
                    if (this.listViewRating.SelectedItems.Count > 0)
                    {
                        ClassesEntidade.Rating rating = this.listViewRating.SelectedItems[0] as ClassesEntidade.Rating;
                        if (rating != null)
                        {
                            Window window2 = new Rating.WindowRatingEdit(SQL_Connection.SQL_UPDATE, rating);
                            window2.ShowDialog();
                        }

                        this.RefreshListView();
                    }
                    else
                    {
                        MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    break;
                default:
                    break;
            }
        }

        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.MetodoEditaPara2Eventos(sender, e);
        }

        private void RefreshListView()
        {
            // ItemsSource must be cleared first, because WPF throws when Items is changed while an
            // ItemsSource is in use.
            this.listViewRating.ItemsSource = null;
            this.listViewRating.Items.Clear();
            this.listViewRating.ItemsSource = SQL.SQLRating.GetAll();
            // The first page is shown again.
            Pag = 1;
            PagLabel.Content = Pag.ToString();
        }

        /// <summary>
        /// The header's Tag supplies the property name for SortDescription. Only a second click on
        /// a column that is sorted ascending switches it to descending, so three clicks on one
        /// column give ascending, descending, ascending. A different column always starts
        /// ascending.
        /// </summary>
        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader column = (sender as GridViewColumnHeader);
            string sortBy = column.Tag.ToString();
            if (listViewSortCol != null)
            {
                // The old arrow and sort are removed so that only one column is ever sorted.
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                this.listViewRating.Items.SortDescriptions.Clear();
            }

            ListSortDirection newDir = ListSortDirection.Ascending;
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;

            listViewSortCol = column;
            listViewSortAdorner = new Sorter(listViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);
            this.listViewRating.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));
        }

        private void GridViewColumnHeader_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Every mouse move over a header is marked handled, so the event goes no further along
            // its route.
            e.Handled = true;
            return;
        }

        private void ButtonFechar_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (this.listViewRating.SelectedItems.Count > 0)
            {
                ClassesEntidade.Rating rating = this.listViewRating.SelectedItems[0] as ClassesEntidade.Rating;
                if (rating != null)
                {
                    Window window2 = new Rating.WindowRatingEdit(SQL_Connection.SQL_UPDATE, rating);
                    window2.ShowDialog();
                }

                this.RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (this.listViewRating.SelectedItems.Count > 0)
            {
                ClassesEntidade.Rating rating = this.listViewRating.SelectedItems[0] as ClassesEntidade.Rating;
                if (rating != null)
                {
                    // The editor decides whether the delete happens, through its integrity check.
                    // The list is reloaded either way.
                    Window window2 = new Rating.WindowRatingEdit(SQL_Connection.SQL_DELETE, rating);
                    window2.ShowDialog();
                }

                this.RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// The filter values are read on the UI thread before Task.Run, because WPF controls cannot
        /// be touched from the background task. After the await the code resumes on the UI thread,
        /// so assigning ItemsSource works. An empty colour picker sends an empty string, and Pag is
        /// not changed.
        /// </summary>
        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            List<ClassesEntidade.Rating> listview = new List<ClassesEntidade.Rating>();
            string init = this.textboxDescriIni.Text;
            string final = this.textboxDescriFinal.Text;

            string init2 = "";
            string final2 = "";

            if (this.colorPickerDe.SelectedColor != null)
            {
                init2 = this.colorPickerDe.SelectedColor.Value.ToString();
            }

            if (this.colorPickerPara.SelectedColor == null)
            {
                final2 = "";
            }
            else
            {
                final2 = this.colorPickerPara.SelectedColor.Value.ToString();
            }

            string init3 = this.textboxValueIni.Text;
            string final3 = this.textboxValueFinal.Text;

            await Task.Run(() =>
            {
                if (final3 == "")
                {
                    // When the upper value box is empty, this long digit string is passed as the
                    // upper value instead.
                    listview = SQL.SQLRating.GetAllFiltro(init, final, init2, final2, init3, "999999999999999999999999");
                }
                else
                {
                    listview = SQL.SQLRating.GetAllFiltro(init, final, init2, final2, init3, final3);
                }

            });
            this.listViewRating.ItemsSource = null;
            this.listViewRating.Items.Clear();
            this.listViewRating.ItemsSource = listview;
        }

        /// <summary>
        /// Passes Pag * 10 as the first argument and then increments Pag. From page 1 it calls
        /// GetAll(10, 10) and the label shows 2. There is no upper limit on Pag.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            this.listViewRating.ItemsSource = null;
            this.listViewRating.Items.Clear();
            this.listViewRating.ItemsSource = SQL.SQLRating.GetAll(Pag * 10, 10);

            Pag++;
            this.PagLabel.Content = Pag.ToString();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // On page 1 nothing happens.
            if (Pag == 1)
            {

            }
            else
            {
                this.listViewRating.ItemsSource = null;
                this.listViewRating.Items.Clear();

                // This repeats what Next sent when it reached page Pag - 1. From page 3 it calls
                // GetAll(10, 10), the call Next made when going from page 1 to 2. From page 2 it
                // calls GetAll(0, 10).
                this.listViewRating.ItemsSource = SQL.SQLRating.GetAll((Pag - 1) * 10 - 10, 10);

                Pag--;
                this.PagLabel.Content = Pag.ToString();
            }
        }
    }
}
