/*
 * Lists users returned by SQLUser.GetAllRating, in pages of nine, inside a WPF control. On load it
 * colours the controls to match Settings.TemaEscuro and disables the admin dashboard menu while it
 * fetches data. It runs the queries on a worker thread, binds the results, works out the page
 * count and then re-enables the menu. Next and Previous fetch nine rows at a time by moving Pag.
 * The search box and the sort button rerun a filtered query whose order comes from IcoOrd.Kind. A
 * double-click replaces the content of RenderPages with the orders of the chosen user.
 */
using MaterialDesignThemes.Wpf;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    using User = PAP_GoFast_Desktop.ClassesEntidade.User;
    /// <summary>
    /// Interação lógica para WindowEstafetasHistory.xam
    /// </summary>
    public partial class WindowEstafetasHistory : UserControl
    {                
        /// <summary>
        /// ListUsers2 holds every courier, shown on load, and ListProfiles holds the rows from
        /// page 2 on that tell whether Next starts enabled.
        /// </summary>
        List<User> ListUsers2 = new List<User>();
        /// <summary>
        /// Only WindowLoaded writes this field; each button handler declares its own local
        /// ListProfiles that hides it.
        /// </summary>
        List<User> ListProfiles = null;
        /// <summary>
        /// Current page, starting at 1; it changes only after a page fetch has finished.
        /// </summary>
        int Pag = 1;
        /// <summary>
        /// Computed once on load from ListUsers2.Count; searching and paging never recompute it.
        /// </summary>
        int PagTotal = 1;
        public WindowEstafetasHistory()
        {
            InitializeComponent();                                   
        }

        #region MainMethods
        private async void WindowLoaded(object sender, RoutedEventArgs e)
        {
            // The light theme gets black text with orange buttons, and the dark theme gets white
            // text with black buttons.
            if (!Settings.TemaEscuro)
            {
                LogoDash.Foreground = Brushes.Black;
                Pagina.Foreground = Brushes.Black;
                Previous.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                Next.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                ListViewProducts.Foreground = Brushes.Black;
                IcoSearch.Foreground = Brushes.Black;
                TextBoxPesquisa.Foreground = Brushes.Black;
                IcoOrd.Foreground = Brushes.Black;
            }
            else
            {
                LogoDash.Foreground = Brushes.White;
                Pagina.Foreground = Brushes.White;
                Next.Background = Brushes.Black;
                Previous.Background = Brushes.Black;
                ListViewProducts.Foreground = Brushes.White;
                IcoSearch.Foreground = Brushes.White;
                TextBoxPesquisa.Foreground = Brushes.White;
                IcoOrd.Foreground = Brushes.White;
            }
            // Disables the menu of the first open WindowAdminDashboard while the fetch below runs;
            // the matching loop after the fetch re-enables it. If no such window is open, nothing
            // is disabled.
            foreach (Window window in Application.Current.Windows)
            {
                if (window.GetType() == typeof(WindowAdminDashboard))
                {
                    (window as WindowAdminDashboard).ListViewMenu.IsEnabled = false;
                    break;
                }
            }

            // The fields are assigned on a pool thread and read only after the await, back on the
            // UI thread. With Pag 1 the second call gets (9, 9), the same arguments Next uses to
            // reach page 2.
            await Task.Run(() =>
            {
                ListUsers2 = SQLUser.GetAllRating();
                ListProfiles = SQLUser.GetAllRating((Pag * 9), (9));
            });
            // The first view binds the whole of ListUsers2, not only nine rows.
            ListViewProducts.ItemsSource = ListUsers2;


            // When the query for page 2 returns nothing, Next starts disabled.
            if (ListProfiles.Count == 0)
            {
                Next.IsEnabled = false;
            }
            if (Pag == 1)
            {
                Previous.IsEnabled = false;
            }
            // Ceiling division by nine: 20 users give (20+8)/9 = 3 pages, and 0 users give 0,
            // which Math.Max raises to 1.
            PagTotal = Math.Max(1, (ListUsers2.Count + 8) / 9);
            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();


            foreach (Window window in Application.Current.Windows)
            {
                if (window.GetType() == typeof(WindowAdminDashboard))
                {
                    (window as WindowAdminDashboard).ListViewMenu.IsEnabled = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Opens the selected user in a WindowOrders view, discarding whatever RenderPages showed
        /// before.
        /// </summary>
        private void ListViewProducts_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ListViewProducts.SelectedItems.Count > 0)
            {
                User usuario = (User)ListViewProducts.SelectedItems[0];
                if (usuario != null)
                {
                    UserControl usc = null;

                    this.RenderPages.Children.Clear();
                    usc = new WindowOrders(1, usuario);
                    this.RenderPages.Children.Add(usc);
                }
            }
            else
            {
                // Reached when the list is double-clicked with nothing selected.
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Next handler. The button stays disabled during the fetch, so a second click cannot start
        /// another query. With Pag 2 it requests (18, 9).
        /// </summary>
        private async void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Next.IsEnabled = false;

            List<User> ListProfiles = null;
            await Task.Run(() =>
            {
                ListProfiles = SQLUser.GetAllRating(Pag * 9, 9);
            });
            // An empty next page leaves the rows, Pag and the label as they are.
            if (ListProfiles.Count != 0)
            {
                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = ListProfiles;
                // Pag advances only once rows have arrived, and the label keeps the PagTotal
                // computed on load.
                Pag++;
                Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                Previous.IsEnabled = true;
            }

            // Runs even when the page was empty, so a later click repeats the same query.
            Next.IsEnabled = true;
        }

        /// <summary>
        /// Previous handler; it does nothing on page 1.
        /// </summary>
        private async void Button_Click_2(object sender, RoutedEventArgs e)
        {
            if (Pag == 1)
            {
            }
            else
            {
                Previous.IsEnabled = false;

                List<User> ListProfiles = null;
                await Task.Run(() =>
                {
                    // With Pag 3 the call is ((3-1)*9)-9 = 9, the same arguments that loaded page
                    // 2. With Pag 2 it is 0.
                    ListProfiles = SQLUser.GetAllRating(((Pag - 1) * 9) - 9, 9);
                });
                // ItemsSource must be cleared before Items.Clear, because WPF throws
                // InvalidOperationException when Items is modified while ItemsSource is set.
                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = ListProfiles;
                Pag--;
                Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();

                // Re-enabled even on page 1, where the Pag check at the top makes a click do
                // nothing.
                Previous.IsEnabled = true;
            }
        }

        #endregion
        /// <summary>
        /// Each keystroke reruns the query synchronously on the UI thread and passes the text as
        /// both of the first two arguments. Filter and AZArrowUp sort "asc", and ZAArrowDown sorts
        /// "desc". The results replace the page but leave Pag and the label untouched.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IcoOrd.Kind == PackIconKind.Filter)
            {
                List<User> ListProfiles = new List<User>();
                string text = TextBoxPesquisa.Text;
                ListProfiles = SQLUser.GetAllRating(text, text, "asc");

                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = ListProfiles;
            }
            else if (IcoOrd.Kind == PackIconKind.AZArrowUp)
            {
                List<User> ListProfiles = new List<User>();
                string text = TextBoxPesquisa.Text;
                ListProfiles = SQLUser.GetAllRating(text, text, "asc");

                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = ListProfiles;
            }
            else if (IcoOrd.Kind == PackIconKind.ZAArrowDown)
            {
                List<User> ListProfiles = new List<User>();
                string text = TextBoxPesquisa.Text;
                ListProfiles = SQLUser.GetAllRating(text, text, "desc");

                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = ListProfiles;
            }
        }

        /// <summary>
        /// Cycles the sort icon from Filter to AZArrowUp, then to ZAArrowDown, then back to
        /// AZArrowUp; Filter is never returned to. Each step requeries with the current text in the
        /// order the new icon shows, so the list and the icon match.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (IcoOrd.Kind == PackIconKind.Filter)
            {
                List<User> ListProfiles = new List<User>();
                string text = TextBoxPesquisa.Text;
                ListProfiles = SQLUser.GetAllRating(text, text, "asc");

                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = ListProfiles;
                IcoOrd.Kind = PackIconKind.AZArrowUp;
            }
            else if (IcoOrd.Kind == PackIconKind.AZArrowUp)
            {
                List<User> ListProfiles = new List<User>();
                string text = TextBoxPesquisa.Text;
                // Switching from ascending to descending is the only step that queries with
                // "desc".
                ListProfiles = SQLUser.GetAllRating(text, text, "desc");

                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = ListProfiles;
                IcoOrd.Kind = PackIconKind.ZAArrowDown;
            }
            else if (IcoOrd.Kind == PackIconKind.ZAArrowDown)
            {
                List<User> ListProfiles = new List<User>();
                string text = TextBoxPesquisa.Text;
                ListProfiles = SQLUser.GetAllRating(text, text, "asc");

                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = ListProfiles;
                IcoOrd.Kind = PackIconKind.AZArrowUp;
            }
        }
    }
}
