/*
 * Shows user profiles in a WPF list, nine per page, with a search box, a three-state sort button
 * and Previous/Next paging buttons. Pag (the current page) and PagTotal are shared by the load and
 * paging handlers, and only the load handler sets PagTotal, from a count of all users. Each
 * handler copies the search text on the UI thread, runs the SQLProfile query inside Task.Run, then
 * rebinds the list and updates the label and buttons after the await. The sort icon's Kind doubles
 * as the sort state: the paging and search handlers read it to choose "asc" or "desc", and the
 * sort, search and paging handlers change it.
 */
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    /// <summary>
    /// Interaction logic for WindowUsers.xaml
    /// </summary>
    public partial class WindowUsers : UserControl
    {
        /// <summary>
        /// Current page, starting at 1; its first row is at offset (Pag - 1) * 9, so page 3 starts
        /// at row 18.
        /// </summary>
        int Pag = 1;
        /// <summary>
        /// Number of pages, set only when the control loads; the paging handlers compare Pag with
        /// it to decide whether Next stays enabled.
        /// </summary>
        int PagTotal = 1;
        public WindowUsers()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the control loads: applies the theme colours, fetches the first page plus a
        /// full list for the page count, and binds the list.
        /// </summary>
        private async void WindowLoaded(object sender, RoutedEventArgs e)
        {
            // The light theme uses black text and a fixed colour for the paging buttons; the dark
            // theme uses white text and black paging buttons.
            if (Settings.TemaEscuro == false)
            {
                LAbel.Foreground = Brushes.Black;
                Pagina.Foreground = Brushes.Black;
                IcoSearch.Foreground = Brushes.Black;
                TextBoxPesquisa.Foreground = Brushes.Black;
                IcoOrd.Foreground = Brushes.Black;
                Previous.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                Next.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                ListViewProducts.Foreground = Brushes.Black;
            }
            else
            {
                LAbel.Foreground = Brushes.White;
                Pagina.Foreground = Brushes.White;
                Next.Background = Brushes.Black;
                IcoSearch.Foreground = Brushes.White;
                TextBoxPesquisa.Foreground = Brushes.White;
                IcoOrd.Foreground = Brushes.White;
                Previous.Background = Brushes.Black;
                ListViewProducts.Foreground = Brushes.White;
            }
            // Pag is 1 on a fresh control, so Previous starts disabled.
            if (Pag == 1)
            {
                Previous.IsEnabled = false;
            }
            else
            {
                Previous.IsEnabled = true;
            }
            // The dashboard window's menu is disabled while the queries run and enabled again at
            // the end, so it cannot be used until this page has loaded; break stops at the first
            // matching window.
            foreach (Window window in Application.Current.Windows)
            {
                if (window.GetType() == typeof(WindowAdminDashboard))
                {
                    (window as WindowAdminDashboard).ListViewMenu.IsEnabled = false;
                    break;
                }
            }
            // Both lists are filled inside Task.Run and read only after the await, once the task
            // has finished.
            List<ClassesEntidade.Profile> ListProfiles = null;
            List<ClassesEntidade.Profile> ListProfiles2 = null;
            await Task.Run(() =>
            {
                // Empty strings for both filter arguments, ascending order, offset (Pag - 1) * 9
                // and 9 rows: on page 1 this reads rows 0 to 8.
                ListProfiles = SQLProfile.GetAllUsers("", "", "asc", (Pag - 1) * 9, 9);
                // Called without arguments to get every profile; only its Count is used, for
                // PagTotal.
                ListProfiles2 = SQLProfile.GetAllUsers();
            });
            // All rows divided by 9, rounded up: 18 profiles give 2 pages, 19 give 3.
            PagTotal = Math.Max(1, (ListProfiles2.Count + 8) / 9);
            // With Pag 1 and PagTotal 3 the label reads "Página: 1 de 3".
            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
            ListViewProducts.ItemsSource = ListProfiles;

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
        /// Double-click opens the modal for the selected profile; ShowDialog blocks until it
        /// closes, and the current page is then reloaded from the database.
        /// </summary>
        private void ListViewProducts_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ListViewProducts.SelectedItems.Count > 0)
            {                
                // Only the first selected item is opened, cast to Profile.
                ClassesEntidade.Profile profile = (ClassesEntidade.Profile)ListViewProducts.SelectedItems[0];
                if (profile != null)
                {
                    Window window = new WindowUsersModal(profile);
                    window.ShowDialog();
                }
                RefreshListView();
            }
            else
            {
                // With nothing selected, an information box asks the user to pick a record.
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Reloads the current page synchronously on the UI thread, with no filter and ascending
        /// order, whatever the search box or sort icon holds.
        /// </summary>
        private void RefreshListView()
        {
            // ItemsSource must be null before Items.Clear, because WPF throws
            // InvalidOperationException when Items is changed while a source is bound.
            ListViewProducts.ItemsSource = null;
            ListViewProducts.Items.Clear();
            ListViewProducts.ItemsSource = SQLProfile.GetAllUsers("", "", "asc", (Pag - 1) * 9, 9);
        }

        /// <summary>
        /// Next button: fetches the page after Pag using the search text and the order shown by the
        /// sort icon, and advances Pag only if rows came back.
        /// </summary>
        private async void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (IcoOrd.Kind == PackIconKind.SortAlphabeticalDescending)
            {
                // Next stays disabled during the fetch so a second click cannot request a page
                // ahead of this one.
                Next.IsEnabled = false;
                List<ClassesEntidade.Profile> ListProfiles = null;
                // The text is read here, on the UI thread, because controls cannot be read from
                // inside Task.Run.
                var variavel = TextBoxPesquisa.Text;
                await Task.Run(() =>
                {
                    // Offset Pag * 9 is the first row of the following page: on page 1 it is 9,
                    // giving rows 9 to 17.
                    ListProfiles = SQLProfile.GetAllUsers(variavel, variavel, "asc", Pag * 9, 9);
                });
                // An empty result leaves the list, Pag and the label unchanged; only the button
                // states below are recomputed.
                if (ListProfiles.Count != 0)
                {
                    ListViewProducts.ItemsSource = null;
                    ListViewProducts.Items.Clear();
                    ListViewProducts.ItemsSource = ListProfiles;
                    Pag++;
                    Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                    // The initial Descending kind becomes Ascending once a page is shown, matching
                    // the ascending query just used.
                    IcoOrd.Kind = PackIconKind.SortAlphabeticalAscending;
                }
                Next.IsEnabled = true;
                // Next is disabled once Pag reaches PagTotal, for example on page 2 of 2.
                if (Pag == PagTotal)
                {
                    Next.IsEnabled = false;
                }
                if (Pag == 1)
                {
                    Previous.IsEnabled = false;
                }
                else
                {
                    Previous.IsEnabled = true;
                }
            }
            else if (IcoOrd.Kind == PackIconKind.SortAlphabeticalAscending)
            {
                // Same steps as the branch above for a list already in ascending order; the icon
                // is left as it is.
                Next.IsEnabled = false;
                List<ClassesEntidade.Profile> ListProfiles = null;
                var variavel = TextBoxPesquisa.Text;
                await Task.Run(() =>
                {
                    ListProfiles = SQLProfile.GetAllUsers(variavel, variavel, "asc", Pag * 9, 9);
                });
                if (ListProfiles.Count != 0)
                {
                    ListViewProducts.ItemsSource = null;
                    ListViewProducts.Items.Clear();
                    ListViewProducts.ItemsSource = ListProfiles;
                    Pag++;
                    Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                }
                Next.IsEnabled = true;
                if (Pag == PagTotal)
                {
                    Next.IsEnabled = false;
                }
                if (Pag == 1)
                {
                    Previous.IsEnabled = false;
                }
                else
                {
                    Previous.IsEnabled = true;
                }
            }
            else if (IcoOrd.Kind == PackIconKind.SortAlphabeticalVariant)
            {
                Next.IsEnabled = false;
                List<ClassesEntidade.Profile> ListProfiles = null;
                var variavel = TextBoxPesquisa.Text;
                await Task.Run(() =>
                {
                    // The Variant kind marks descending order, so this branch asks for "desc".
                    ListProfiles = SQLProfile.GetAllUsers(variavel, variavel, "desc", Pag * 9, 9);
                });
                if (ListProfiles.Count != 0)
                {
                    ListViewProducts.ItemsSource = null;
                    ListViewProducts.Items.Clear();
                    ListViewProducts.ItemsSource = ListProfiles;
                    Pag++;
                    Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                }
                Next.IsEnabled = true;
                if (Pag == PagTotal)
                {
                    Next.IsEnabled = false;
                }
                if (Pag == 1)
                {
                    Previous.IsEnabled = false;
                }
                else
                {
                    Previous.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Previous button: fetches the page before Pag with the current search text and order,
        /// binds it and decrements Pag.
        /// </summary>
        private async void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // On page 1 there is no earlier page, so the button is only disabled.
            if (Pag == 1)
            {
                Previous.IsEnabled = false;
            }
            else
            {
                // Disabled during the fetch, as Next is, so a second click cannot step back twice;
                // each branch sets it again from the new Pag.
                Previous.IsEnabled = false;
                if (IcoOrd.Kind == PackIconKind.SortAlphabeticalDescending)
                {
                    var variavel = TextBoxPesquisa.Text;
                    List<ClassesEntidade.Profile> ListProfiles = null;
                    await Task.Run(() =>
                    {
                        // ((Pag - 1) * 9) - 9 equals (Pag - 2) * 9, the first row of the previous
                        // page: from page 3 it is 9, rows 9 to 17.
                        ListProfiles = SQLProfile.GetAllUsers(variavel, variavel, "asc", ((Pag - 1) * 9) - 9, 9);
                    });
                    // The result is bound even when it is empty.
                    ListViewProducts.ItemsSource = null;
                    ListViewProducts.Items.Clear();
                    ListViewProducts.ItemsSource = ListProfiles;
                    Pag--;
                    Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                    // Once the new page is not the last one, Next is enabled again.
                    if (Pag != PagTotal)
                    {
                        Next.IsEnabled = true;
                    }
                    Previous.IsEnabled = true;
                    if (Pag == 1)
                    {
                        Previous.IsEnabled = false;
                    }
                    else
                    {
                        Previous.IsEnabled = true;
                    }
                    // As with Next, the initial Descending kind becomes Ascending after this
                    // ascending query.
                    IcoOrd.Kind = PackIconKind.SortAlphabeticalAscending;
                }
                else if (IcoOrd.Kind == PackIconKind.SortAlphabeticalAscending)
                {
                    var variavel = TextBoxPesquisa.Text;
                    List<ClassesEntidade.Profile> ListProfiles = null;
                    await Task.Run(() =>
                    {
                        ListProfiles = SQLProfile.GetAllUsers(variavel, variavel, "asc", ((Pag - 1) * 9) - 9, 9);
                    });
                    ListViewProducts.ItemsSource = null;
                    ListViewProducts.Items.Clear();
                    ListViewProducts.ItemsSource = ListProfiles;
                    Pag--;
                    Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                    if (Pag != PagTotal)
                    {
                        Next.IsEnabled = true;
                    }
                    Previous.IsEnabled = true;
                    if (Pag == 1)
                    {
                        Previous.IsEnabled = false;
                    }
                    else
                    {
                        Previous.IsEnabled = true;
                    }

                }
                else if (IcoOrd.Kind == PackIconKind.SortAlphabeticalVariant)
                {
                    var variavel = TextBoxPesquisa.Text;
                    List<ClassesEntidade.Profile> ListProfiles = null;
                    await Task.Run(() =>
                    {
                        // The Variant kind marks descending order, so the previous page is read
                        // with "desc".
                        ListProfiles = SQLProfile.GetAllUsers(variavel, variavel, "desc", ((Pag - 1) * 9) - 9, 9);
                    });
                    ListViewProducts.ItemsSource = null;
                    ListViewProducts.Items.Clear();
                    ListViewProducts.ItemsSource = ListProfiles;
                    Pag--;
                    Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                    if (Pag != PagTotal)
                    {
                        Next.IsEnabled = true;
                    }
                    Previous.IsEnabled = true;
                    if (Pag == 1)
                    {
                        Previous.IsEnabled = false;
                    }
                    else
                    {
                        Previous.IsEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reruns the search on every text change, in the order shown by the sort icon; GetAll
        /// returns all matches rather than a nine-row page, and Pag and the page label are not
        /// touched.
        /// </summary>
        private async void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (IcoOrd.Kind == PackIconKind.SortAlphabeticalDescending)//Asc
                {
                    // The box is disabled during the query so typing cannot start an overlapping
                    // search; it is re-enabled and focused afterwards, since disabling it takes
                    // keyboard focus away.
                    TextBoxPesquisa.IsEnabled = false;
                    List<ClassesEntidade.Profile> listview = new List<ClassesEntidade.Profile>();
                    var variavel = TextBoxPesquisa.Text;
                    await Task.Run(() =>
                    {
                        listview = SQLProfile.GetAll(variavel, variavel, "asc");
                    });
                    ListViewProducts.ItemsSource = null;
                    ListViewProducts.Items.Clear();
                    ListViewProducts.ItemsSource = listview;
                    // The initial Descending kind becomes Ascending after the first ascending
                    // search.
                    IcoOrd.Kind = PackIconKind.SortAlphabeticalAscending;
                    TextBoxPesquisa.IsEnabled = true;
                    TextBoxPesquisa.Focus();
                }
                else if (IcoOrd.Kind == PackIconKind.SortAlphabeticalAscending)//asc
                {
                    TextBoxPesquisa.IsEnabled = false;
                    List<ClassesEntidade.Profile> listview = new List<ClassesEntidade.Profile>();
                    var variavel = TextBoxPesquisa.Text;
                    await Task.Run(() =>
                    {
                        listview = SQLProfile.GetAll(variavel, variavel, "asc");
                    });
                    ListViewProducts.ItemsSource = null;
                    ListViewProducts.Items.Clear();
                    ListViewProducts.ItemsSource = listview;
                    TextBoxPesquisa.IsEnabled = true;
                    TextBoxPesquisa.Focus();
                }
                else if (IcoOrd.Kind == PackIconKind.SortAlphabeticalVariant)//Desc
                {
                    TextBoxPesquisa.IsEnabled = false;
                    List<ClassesEntidade.Profile> listview = new List<ClassesEntidade.Profile>();
                    var variavel = TextBoxPesquisa.Text;
                    await Task.Run(() =>
                    {
                        // The Variant kind marks descending order, so the search uses "desc".
                        listview = SQLProfile.GetAll(variavel, variavel, "desc");
                    });
                    ListViewProducts.ItemsSource = null;
                    ListViewProducts.Items.Clear();
                    ListViewProducts.ItemsSource = listview;
                    TextBoxPesquisa.IsEnabled = true;
                    TextBoxPesquisa.Focus();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the query or the list update is shown as a message box
                // instead of escaping the async void handler; the search box is usable again.
                MessageBox.Show(ex.Message);
                TextBoxPesquisa.IsEnabled = true;
            }
        }

        /// <summary>
        /// Sort button: cycles the order and the icon. From Descending (the initial kind) or
        /// Variant it loads ascending and shows Ascending; from Ascending it loads descending and
        /// shows Variant.
        /// </summary>
        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IcoOrd.Kind == PackIconKind.SortAlphabeticalDescending)
                {
                    // Both the button and the search box are disabled during the query, so neither
                    // can start another query before this result is bound.
                    ButtonOrd.IsEnabled = false;
                    TextBoxPesquisa.IsEnabled = false;
                    List<ClassesEntidade.Profile> listview = new List<ClassesEntidade.Profile>();
                    var variavel = TextBoxPesquisa.Text;
                    await Task.Run(() =>
                    {
                        listview = SQLProfile.GetAll(variavel, variavel, "asc");
                    });
                    ListViewProducts.ItemsSource = null;
                    ListViewProducts.Items.Clear();
                    ListViewProducts.ItemsSource = listview;
                    IcoOrd.Kind = PackIconKind.SortAlphabeticalAscending;
                    TextBoxPesquisa.IsEnabled = true;
                    ButtonOrd.IsEnabled = true;
                    TextBoxPesquisa.Focus();
                }
                else if (IcoOrd.Kind == PackIconKind.SortAlphabeticalAscending)
                {
                    ButtonOrd.IsEnabled = false;
                    TextBoxPesquisa.IsEnabled = false;
                    List<ClassesEntidade.Profile> listview = new List<ClassesEntidade.Profile>();
                    var variavel = TextBoxPesquisa.Text;
                    await Task.Run(() =>
                    {
                        listview = SQLProfile.GetAll(variavel, variavel, "desc");
                    });
                    ListViewProducts.ItemsSource = null;
                    ListViewProducts.Items.Clear();
                    ListViewProducts.ItemsSource = listview;
                    // Variant is the kind that the paging and search handlers treat as descending.
                    IcoOrd.Kind = PackIconKind.SortAlphabeticalVariant;
                    TextBoxPesquisa.IsEnabled = true;
                    ButtonOrd.IsEnabled = true;
                    TextBoxPesquisa.Focus();
                }
                else if (IcoOrd.Kind == PackIconKind.SortAlphabeticalVariant)
                {
                    ButtonOrd.IsEnabled = false;
                    TextBoxPesquisa.IsEnabled = false;
                    List<ClassesEntidade.Profile> listview = new List<ClassesEntidade.Profile>();
                    var variavel = TextBoxPesquisa.Text;
                    await Task.Run(() =>
                    {
                        listview = SQLProfile.GetAll(variavel, variavel, "asc");
                    });
                    ListViewProducts.ItemsSource = null;
                    ListViewProducts.Items.Clear();
                    ListViewProducts.ItemsSource = listview;
                    IcoOrd.Kind = PackIconKind.SortAlphabeticalAscending;
                    TextBoxPesquisa.IsEnabled = true;
                    ButtonOrd.IsEnabled = true;
                    TextBoxPesquisa.Focus();
                }

            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and both controls are enabled again; the icon
                // keeps its previous kind, because it is only changed after the list is bound.
                MessageBox.Show(ex.Message);
                TextBoxPesquisa.IsEnabled = true;
                ButtonOrd.IsEnabled = true;
            }
        }
    }
}
