/*
 * Lists users with their ratings in a paged, searchable and sortable view, and opens a detail
 * window for one of them. WindowRatings keeps the full GetAllRating result in ListUsers, tracks
 * the current page in Pag and the page count in PagTotal, and uses blocks of nine rows. The Next
 * and Previous handlers query on a worker thread with Task.Run, then update the list, the page
 * label and the buttons on the UI thread. Search and sort re-query with the text box contents and
 * a direction, using IcoOrd's icon Kind as the sort state. Double-clicking a row opens
 * WindowRatingsUser, which loads that user's rating count and shows the picture, name and rounded
 * rating.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    /// <summary>
    /// Interação lógica para WindowRatings.xaml
    /// </summary>
    public partial class WindowRatings : UserControl
    {
        /// <summary>
        /// Filled by Window_Loaded with the unpaged result. RefreshListView rebinds to this list,
        /// so after a double-click the view shows the full list, not the page or search result that
        /// was showing before.
        /// </summary>
        private List<ClassesEntidade.User> ListUsers = new List<ClassesEntidade.User>();

        /// <summary>
        /// A 1-based page number shown in the label. Next and Previous change it only after their
        /// query returns.
        /// </summary>
        private int Pag = 1;

        /// <summary>
        /// Computed once in Window_Loaded. Neither paging nor search recomputes it.
        /// </summary>
        private int PagTotal = 1;

        /// <summary>
        /// Theme colours for the text and paging buttons are applied here, before Loaded, by
        /// reading Settings.TemaEscuro once.
        /// </summary>
        public WindowRatings()
        {
            this.InitializeComponent();
      
            if (!Settings.TemaEscuro)
            {
                LAbel.Foreground = Brushes.Black;
                this.Pagina.Foreground = Brushes.Black;
                this.Previous.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                this.Next.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                ListViewProducts.Foreground = Brushes.Black;
                IcoSearch.Foreground = Brushes.Black;
                TextBoxPesquisa.Foreground = Brushes.Black;
                IcoOrd.Foreground = Brushes.Black;
            }
            else
            {
                LAbel.Foreground = Brushes.White;
                this.Pagina.Foreground = Brushes.White;
                this.Next.Background = Brushes.Black;
                this.Previous.Background = Brushes.Black;
                ListViewProducts.Foreground = Brushes.White;
                IcoSearch.Foreground = Brushes.White;
                TextBoxPesquisa.Foreground = Brushes.White;
                IcoOrd.Foreground = Brushes.White;
            }
        }

        /// <summary>
        /// Both queries run on a worker thread, and the code after await continues on the UI
        /// thread, where the control updates must happen. ListProfiles is assigned inside the
        /// lambda, so it holds the query result once the await completes.
        /// </summary>
        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            List<ClassesEntidade.User> ListProfiles = null;

            await Task.Run(() =>
            {
                ListUsers = SQL.SQLUser.GetAllRating();
                // Uses the same arguments Next uses on page 1 (9 and 9). If that block is empty,
                // Next is disabled.
                ListProfiles = SQL.SQLUser.GetAllRating(this.Pag * 9, 9);
            });

            if (ListProfiles.Count == 0)
            {
                this.Next.IsEnabled = false;
            }

            if (this.Pag == 1)
            {
                this.Previous.IsEnabled = false;
            }

            // Ceiling division by nine with a minimum of one. For example, 19 users give (19+8)/9
            // = 3 pages, 18 give 2, and 0 give max(1, 0) = 1.
            this.PagTotal = Math.Max(1, (ListUsers.Count + 8) / 9);

            this.Pagina.Content = "Página: " + this.Pag + " de " + this.PagTotal;

            ListViewProducts.ItemsSource = ListUsers;
        }

        /// <summary>
        /// Only the first selected row is used. The cast holds because every ItemsSource this
        /// control assigns is a list of ClassesEntidade.User. ShowDialog blocks until the detail
        /// window closes, so RefreshListView runs afterwards.
        /// </summary>
        private void ListViewProducts_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ListViewProducts.SelectedItems.Count > 0)
            {
                ClassesEntidade.User user = (ClassesEntidade.User)ListViewProducts.SelectedItems[0];

                if (user != null)
                {
                    Window windowRatingsUser = new WindowRatingsUser(user);
                    windowRatingsUser.ShowDialog();
                }
                this.RefreshListView();
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void RefreshListView()
        {
            // WPF does not allow Items to be modified while ItemsSource is set, so ItemsSource is
            // nulled before Items.Clear(). Assigning the same List<T> again makes the view re-read
            // it, since a plain List raises no change notifications.
            ListViewProducts.ItemsSource = null;
            ListViewProducts.Items.Clear();
            ListViewProducts.ItemsSource = ListUsers;
        }

        /// <summary>
        /// The button is disabled during the query so repeated clicks cannot start overlapping
        /// loads, and it is re-enabled at the end whatever the result. The first argument is Pag*9,
        /// for example 9 on page 1 and 18 on page 2. Pag, the label and Previous change only if
        /// rows come back, so an empty block leaves the current page showing.
        /// </summary>
        private async void Button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Next.IsEnabled = false;

            List<ClassesEntidade.User> ListProfiles = null;

            await Task.Run(() =>
            {
                ListProfiles = SQL.SQLUser.GetAllRating(this.Pag * 9, 9);
            });

            if (ListProfiles.Count != 0)
            {
                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = ListProfiles;

                this.Pag = this.Pag + 1;
                this.Pagina.Content = "Página: " + this.Pag + " de " + this.PagTotal;
                this.Previous.IsEnabled = true;
            }

            this.Next.IsEnabled = true;
        }

        /// <summary>
        /// Does nothing on page 1. From page Pag the first argument is (Pag-1)*9-9, which is nine
        /// less than the value Next used to reach Pag. For example, it is 0 from page 2 and 9 from
        /// page 3.
        /// </summary>
        private async void Button_Click_2(object sender, RoutedEventArgs e)
        {
            if (Pag == 1)
            {

            }
            else
            {
                this.Previous.IsEnabled = false;

                List<ClassesEntidade.User> ListProfiles = null;

                await Task.Run(() =>
                {
                    ListProfiles = SQL.SQLUser.GetAllRating((this.Pag - 1) * 9 - 9, 9);
                });

                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = ListProfiles;

                this.Pag = this.Pag - 1;

                this.Pagina.Content = "Página: " + this.Pag + " de " + this.PagTotal;

                this.Previous.IsEnabled = true;
            }
        }

        /// <summary>
        /// Re-queries on every keystroke, synchronously on the UI thread, unlike the paging
        /// handlers. The search text is passed as both of the first two arguments. The direction
        /// follows the current icon without changing it: ArrowDownDropCircle and ArrowUpDropCircle
        /// both use "asc", and IosArrowDown uses "desc". Any other Kind leaves the list as it is.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IcoOrd.Kind == MaterialDesignThemes.Wpf.PackIconKind.ArrowDownDropCircle)
            {
                List<ClassesEntidade.User> users = new List<ClassesEntidade.User>();

                string Nome = TextBoxPesquisa.Text;

                users = SQL.SQLUser.GetAllRating(Nome, Nome, "asc");

                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = users;
            }
            else if (IcoOrd.Kind == MaterialDesignThemes.Wpf.PackIconKind.ArrowUpDropCircle)
            {
                List<ClassesEntidade.User> users = new List<ClassesEntidade.User>();

                string Nome = TextBoxPesquisa.Text;

                users = SQL.SQLUser.GetAllRating(Nome, Nome, "asc");

                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = users;
            }
            else if (IcoOrd.Kind == MaterialDesignThemes.Wpf.PackIconKind.IosArrowDown)
            {
                List<ClassesEntidade.User> users = new List<ClassesEntidade.User>();

                string Nome = TextBoxPesquisa.Text;

                users = SQL.SQLUser.GetAllRating(Nome, Nome, "desc");

                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = users;
            }
        }

        /// <summary>
        /// Advances the sort icon. ArrowDownDropCircle queries "asc" and becomes ArrowUpDropCircle.
        /// ArrowUpDropCircle queries "desc" and becomes IosArrowDown. IosArrowDown queries "asc"
        /// and returns to ArrowUpDropCircle. Each branch uses the direction TextBox_TextChanged
        /// associates with the new icon, so typing afterwards keeps the same order.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (IcoOrd.Kind == MaterialDesignThemes.Wpf.PackIconKind.ArrowDownDropCircle)
            {
                List<ClassesEntidade.User> users = new List<ClassesEntidade.User>();

                string Nome = TextBoxPesquisa.Text;

                users = SQL.SQLUser.GetAllRating(Nome, Nome, "asc");

                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = users;
                IcoOrd.Kind = MaterialDesignThemes.Wpf.PackIconKind.ArrowUpDropCircle;
            }
            else if (IcoOrd.Kind == MaterialDesignThemes.Wpf.PackIconKind.ArrowUpDropCircle)
            {
                List<ClassesEntidade.User> users = new List<ClassesEntidade.User>();

                string Nome = TextBoxPesquisa.Text;

                users = SQL.SQLUser.GetAllRating(Nome, Nome, "desc");

                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = users;
                IcoOrd.Kind = MaterialDesignThemes.Wpf.PackIconKind.IosArrowDown;
            }
            else if (IcoOrd.Kind == MaterialDesignThemes.Wpf.PackIconKind.IosArrowDown)
            {
                List<ClassesEntidade.User> users = new List<ClassesEntidade.User>();

                string Nome = TextBoxPesquisa.Text;

                users = SQL.SQLUser.GetAllRating(Nome, Nome, "asc");

                ListViewProducts.ItemsSource = null;
                ListViewProducts.Items.Clear();
                ListViewProducts.ItemsSource = users;
                IcoOrd.Kind = MaterialDesignThemes.Wpf.PackIconKind.ArrowUpDropCircle;
            }
        }
    }

    /// <summary>
    /// Interação lógica para WindowRatingsUser.xaml
    /// </summary>
    public partial class WindowRatingsUser : Window
    {
        /// <summary>
        /// Assigned at the end of the constructor, after theming. Window_Loaded reads Name,
        /// ProfielPicture and Rating from it.
        /// </summary>
        private ClassesEntidade.User User = null;

        public WindowRatingsUser(ClassesEntidade.User user)
        {
            this.InitializeComponent();

            if (!Settings.TemaEscuro)
            { 
                NumeroAvalido.Foreground = Brushes.Black;
                LabelClientes.Foreground = Brushes.Black;
                NameRating.Foreground = Brushes.Black;
                NomeEstafeta.Foreground = Brushes.Black;
            }
            else
            {
                NumeroAvalido.Foreground = Brushes.White;
                LabelClientes.Foreground = Brushes.White;
                NameRating.Foreground = Brushes.White;
                NomeEstafeta.Foreground = Brushes.White;
            }

            this.User = user;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs synchronously on the UI thread with User.Name as both arguments. Only the Count
            // of the result is displayed.
            List<ClassesEntidade.UserRating> avaliations = SQL.SQLUserRating.GetAllParaEstafeta(this.User.Name, this.User.Name);

            // As in the order window, ProfielPicture must be an absolute URI string, or new Uri
            // throws.
            ImageProfileEstafeta.ImageSource = new BitmapImage(new Uri(this.User.ProfielPicture));
            NomeEstafeta.Content = this.User.Name;
            // Math.Round uses round-half-to-even by default, so a rating of 2.5 shows 2, 3.5 shows
            // 4, and 3.6 shows 4.
            Rating.Value = Convert.ToInt32(Math.Round(this.User.Rating));
            NumeroAvalido.Content = avaliations.Count;

            // The constructor sets the text colours, while the two background colours are set here
            // when the window loads.
            if (Settings.TemaEscuro)
            {
                Cor1.Color = (Color)ColorConverter.ConvertFromString("#29292e");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#29292e");
            }
            else
            {
                Cor1.Color = (Color)ColorConverter.ConvertFromString("#FFFFBC82");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#FFFFBC82");
            }
        }

        private void LabelClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void RectangleTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove only works while the left button is down.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        /// <summary>
        /// Does the same as LabelClose_Click, so two different controls close the window.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
