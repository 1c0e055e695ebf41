/*
 * Lists reports nine to a page and lets the user page through them, filter them by state, search
 * them and flip their sort order. Double-clicking a row opens it in WindowReportUser and reloads
 * the list once that dialog closes. Pag holds the current page and PagTotal the page count, both
 * shown in the Pagina label, and the paging buttons turn a page number into the offset passed to
 * SQLReport.GetAll. The PT and T boxes, the search text and the IcoOrd icon's Kind together pick
 * the query, so the icon doubles as the stored sort direction.
 */
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    using Report = PAP_GoFast_Desktop.ClassesEntidade.Report;
    public partial class WindowReports : UserControl
    {

        /// <summary>
        /// Current page, starting at 1; the Next and Previous handlers move it by one and
        /// RefreshListView resets it to 1.
        /// </summary>
        int Pag = 1;
        /// <summary>
        /// Computed once in the constructor; filtering, searching and refreshing leave it
        /// unchanged.
        /// </summary>
        int PagTotal = 1;

        #region Funções
        public WindowReports()
        {
            InitializeComponent();

            //Definir cor do tema escuro/claro
            if (Settings.TemaEscuro == false)
            {
                //Cor do tema claro
                LAbel.Foreground = Brushes.Black;
                // Light theme: orange paging buttons and header rectangle with black text; the
                // dark branch uses black buttons, a dark grey rectangle and white text on the same
                // controls.
                Pagina.Foreground = Brushes.Black;
                Previous.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                Next.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                ListViewProducts.Foreground = Brushes.Black;
                Rect.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                Filtro1.Foreground = Brushes.Black;
                PT.Foreground = Brushes.Black;
                T.Foreground = Brushes.Black;
                IcoSearch.Foreground = Brushes.Black;
                TextBoxPesquisa.Foreground = Brushes.Black;
                IcoOrd.Foreground = Brushes.Black;
            }
            else
            {
                //Cor do tema escuro
                LAbel.Foreground = Brushes.White;
                Pagina.Foreground = Brushes.White;
                Previous.Background = Brushes.Black;
                Next.Background = Brushes.Black;
                ListViewProducts.Foreground = Brushes.White;
                Rect.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#3d3e45"));
                Filtro1.Foreground = Brushes.White;
                PT.Foreground = Brushes.White;
                T.Foreground = Brushes.White;
                IcoSearch.Foreground = Brushes.White;
                TextBoxPesquisa.Foreground = Brushes.White;
                IcoOrd.Foreground = Brushes.White;
            }

            List<Report> ListReports = null;

            // With Pag at 1 this reads 9 rows from offset 9, the second page, so an empty result
            // means there is nothing ahead and Next starts disabled.
            ListReports = SQLReport.GetAll(Pag * 9, 9);
            if (ListReports.Count == 0)
            {
                Next.IsEnabled = false;
            }
            if (Pag == 1)
            {
                Previous.IsEnabled = false;
            }

            // Rounds the report count up to whole pages: 20 reports give (20 + 8) / 9 = 3, 18 give
            // 26 / 9 = 2, and 0 gives 0, which Math.Max lifts to 1.
            PagTotal = Math.Max(1, (SQLReport.GetAllUnpaged().Count + 8) / 9);

            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
            // ListReports serves only the Next check; the visible rows come from the parameterless
            // GetAll.
            ListViewProducts.ItemsSource = SQLReport.GetAll();
        }
        #endregion

        #region Mouse clicks
        private void ListViewProducts_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only the first selected row is opened; with nothing selected an information box is
            // shown instead.
            if (ListViewProducts.SelectedItems.Count > 0)
            {
                Report report = (Report)ListViewProducts.SelectedItems[0];
                if (report != null)
                {
                    Window w = new WindowReportUser(report);
                    // ShowDialog blocks until WindowReportUser closes, so the refresh below sees
                    // any state it saved.
                    w.ShowDialog();
                }
                // The reload goes back to page one of the unfiltered list even if a state box or
                // search text is still set.
                RefreshListView();
            }
            else MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void RefreshListView()
        {
            // ItemsSource is set to null before Items.Clear because WPF throws
            // InvalidOperationException when Items is changed while ItemsSource is in use; every
            // handler below repeats this three-step reset.
            ListViewProducts.ItemsSource = null;
            ListViewProducts.Items.Clear();
            ListViewProducts.ItemsSource = SQLReport.GetAll();
            // GetAll is the first page.
            Pag = 1;
            // Next and Previous keep whatever enabled state they already had.
            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
        }
        #region Paginação
        private async void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Disabled while the query runs on a worker thread, so repeated clicks cannot start a
            // second load.
            Next.IsEnabled = false;

            List<Report> ListProfiles = null;
            await Task.Run(() =>
            {
                // Pag * 9 is the offset of the page after the current one: from page 2 it reads 9
                // rows starting at offset 18.
                ListProfiles = SQLReport.GetAll((Pag) * 9, 9);
            });
            // An empty result leaves the rows, Pag and the label untouched, so clicking past the
            // last page changes nothing.
            if (ListProfiles.Count != 0)
            {
                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = ListProfiles;
                Pag++;
                Previous.IsEnabled = true;

                Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
            }

            Next.IsEnabled = true;
        }

        private async void Button_Click_2(object sender, RoutedEventArgs e)
        {

            // This guard is what keeps Pag from going below 1, since Previous is enabled again at
            // the end of every move, page 1 included.
            if (Pag != 1)
            {
                Previous.IsEnabled = false;

                List<Report> ListProfiles = null;
                await Task.Run(() =>
                {
                    // (Pag - 1) * 9 - 9 is the offset of the previous page: from page 3 it is 2 *
                    // 9 - 9 = 9, and from page 2 it is 0.
                    ListProfiles = SQLReport.GetAll((Pag - 1) * 9 - 9, 9);
                });

                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = ListProfiles;
                Pag--;

                Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();

                Previous.IsEnabled = true;
            }
        }
        #endregion
        #endregion

        #region Eventos da barra de opções

        #region Filtros
        private async void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

            // Clearing T keeps the two state boxes exclusive.
            T.IsChecked = false;

            List<Report> listview = new List<Report>();
            await Task.Run(() =>
            {
                // Pag and the Pagina label are not touched by filtering, so they still describe
                // the paged list.
                listview = SQLReport.GetAll("Por Tratar", "Por Tratar");
            });
            ListViewProducts.ItemsSource = null;
            ListViewProducts.Items.Clear();
            ListViewProducts.ItemsSource = listview;
        }

        private async void T_Checked(object sender, RoutedEventArgs e)
        {

            PT.IsChecked = false;

            List<Report> listview = new List<Report>();
            await Task.Run(() =>
            {
                listview = SQLReport.GetAll("Tratada", "Tratada");
            });
            ListViewProducts.ItemsSource = null;
            ListViewProducts.Items.Clear();
            ListViewProducts.ItemsSource = listview;
        }

        private async void PT_Unchecked(object sender, RoutedEventArgs e)
        {
            // Reloads the full list only when both boxes are clear; while either is still checked
            // its filtered rows stay.
            if (T.IsChecked == false && PT.IsChecked == false)
            {
                List<Report> listview = new List<Report>();
                await Task.Run(() =>
                {
                    listview = SQLReport.GetAll();
                });
                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = listview;
            }
        }
        #endregion
        #endregion

        #region Pesquisa
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Kind picks the direction: OrderAlphabeticalDescending and SortAlphabeticalAscending
            // search with "asc", SortNumericDescending with "desc", and any other Kind leaves the
            // list as it is.
            if (IcoOrd.Kind == PackIconKind.OrderAlphabeticalDescending)
            {
                List<Report> listview = new List<Report>();
                // The query runs on the UI thread for every text change, unlike the state filters,
                // which use Task.Run.
                string pes = TextBoxPesquisa.Text;
                // PT takes precedence over T when both are checked; with neither, empty strings
                // are passed for the state.
                if (PT.IsChecked == true) {
                    listview = SQLReport.GetAllByNameAndState(pes, pes, "Por Tratar", "Por Tratar", "asc");
                }
                else
                {
                    if (T.IsChecked == true) {
                        listview = SQLReport.GetAllByNameAndState(pes, pes, "Tratada", "Tratada", "asc");
                    }
                    else {
                        listview = SQLReport.GetAllByNameAndState(pes, pes, "", "", "asc");
                    }
                }
                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = listview;
            }
            else if (IcoOrd.Kind == PackIconKind.SortAlphabeticalAscending)
            {
                List<Report> listview = new List<Report>();
                string pes = TextBoxPesquisa.Text;
                if (PT.IsChecked == true)
                {
                    listview = SQLReport.GetAllByNameAndState(pes, pes, "Por Tratar", "Por Tratar", "asc");
                }
                else
                {
                    if (T.IsChecked == true)
                    {
                        listview = SQLReport.GetAllByNameAndState(pes, pes, "Tratada", "Tratada", "asc");
                    }
                    else
                    {
                        listview = SQLReport.GetAllByNameAndState(pes, pes, "", "", "asc");
                    }
                }
                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = listview;
            }
            else if (IcoOrd.Kind == PackIconKind.SortNumericDescending)
            {
                List<Report> listview = new List<Report>();
                string pes = TextBoxPesquisa.Text;
                if (PT.IsChecked == true)
                {
                    listview = SQLReport.GetAllByNameAndState(pes, pes, "Por Tratar", "Por Tratar", "desc");
                }
                else
                {
                    if (T.IsChecked == true)
                    {
                        listview = SQLReport.GetAllByNameAndState(pes, pes, "Tratada", "Tratada", "desc");
                    }
                    else
                    {
                        listview = SQLReport.GetAllByNameAndState(pes, pes, "", "", "desc");
                    }
                }
                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = listview;
            }
        }
        #endregion

        #region Ordenação
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Each click loads the rows in the direction the new icon stands for in
            // TextBox_TextChanged and then swaps the icon, so typing afterwards keeps the same
            // order: OrderAlphabeticalDescending goes to SortAlphabeticalAscending with "asc",
            // which goes to SortNumericDescending with "desc", and back to "asc".
            if (IcoOrd.Kind == PackIconKind.OrderAlphabeticalDescending)
            {
                List<Report> listview = new List<Report>();

                string pes = TextBoxPesquisa.Text;
                if (PT.IsChecked == true)
                {
                    listview = SQLReport.GetAllByNameAndState(pes, pes, "Por Tratar", "Por Tratar", "asc");
                }
                else
                {
                    if (T.IsChecked == true)
                    {
                        listview = SQLReport.GetAllByNameAndState(pes, pes, "Tratada", "Tratada", "asc");
                    }
                    else
                    {
                        listview = SQLReport.GetAllByNameAndState(pes, pes, "", "", "asc");
                    }
                }
                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = listview;
                IcoOrd.Kind = PackIconKind.SortAlphabeticalAscending;
            }
            else if (IcoOrd.Kind == PackIconKind.SortAlphabeticalAscending)
            {
                List<Report> listview = new List<Report>();

                string pes = TextBoxPesquisa.Text;
                if (PT.IsChecked == true)
                {
                    listview = SQLReport.GetAllByNameAndState(pes, pes, "Por Tratar", "Por Tratar", "desc");
                }
                else
                {
                    if (T.IsChecked == true)
                    {
                        listview = SQLReport.GetAllByNameAndState(pes, pes, "Tratada", "Tratada", "desc");
                    }
                    else
                    {
                        listview = SQLReport.GetAllByNameAndState(pes, pes, "", "", "desc");
                    }
                }
                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = listview;
                IcoOrd.Kind = PackIconKind.SortNumericDescending;
            }
            else if (IcoOrd.Kind == PackIconKind.SortNumericDescending)
            {
                List<Report> listview = new List<Report>();

                string pes = TextBoxPesquisa.Text;
                if (PT.IsChecked == true)
                {
                    listview = SQLReport.GetAllByNameAndState(pes, pes, "Por Tratar", "Por Tratar", "asc");
                }
                else
                {
                    if (T.IsChecked == true)
                    {
                        listview = SQLReport.GetAllByNameAndState(pes, pes, "Tratada", "Tratada", "asc");
                    }
                    else
                    {
                        listview = SQLReport.GetAllByNameAndState(pes, pes, "", "", "asc");
                    }
                }
                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = listview;
                // After the first click the icon only alternates between these two kinds;
                // OrderAlphabeticalDescending is never set again.
                IcoOrd.Kind = PackIconKind.SortAlphabeticalAscending;
            }
        }
        #endregion

    }
}
