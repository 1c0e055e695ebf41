using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using PAP_GoFast_Desktop.SQL;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    /// <summary>
    /// The administrator's main window: the menu swaps the page shown in GridPrincipal. The pages
    /// find this window by its type in Application.Current.Windows to lock the menu while they load
    /// and to repaint it for the theme. Its element named Settings hides the Settings class here,
    /// so the class is named in full.
    /// </summary>
    public partial class WindowAdminDashboard : Window
    {
        private readonly ClassesEntidade.User user;

        public WindowAdminDashboard(ClassesEntidade.User user)
        {
            InitializeComponent();
            this.user = user;
            Pintar(PAP_GoFast_Desktop.Settings.TemaEscuro);
            ButtonCRUDs.Visibility = PAP_GoFast_Desktop.Settings.AdministradorDaApp ? Visibility.Visible : Visibility.Collapsed;
            ListViewMenu.SelectedItem = Dashboard;
        }

        /// <summary>
        /// Shows a page. Leaving the dashboard stops its refresh timer and closes its connections,
        /// as the dashboard's own buttons do; the dashboard starts the timer again when it loads.
        /// </summary>
        private void MostrarPagina(UserControl pagina)
        {
            if (!(pagina is WindowDashboard))
            {
                PAP_GoFast_Desktop.Settings.TimerAtualizarDashboard.Stop();
                SQL_Connection.CloseAllConnections();
            }
            GridPrincipal.Children.Clear();
            GridPrincipal.Children.Add(pagina);
        }

        private void ListViewMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ListViewMenu.SelectedItem == Dashboard) MostrarPagina(new WindowDashboard());
            else if (ListViewMenu.SelectedItem == Account) MostrarPagina(new WindowAccount(user));
            else if (ListViewMenu.SelectedItem == Utilizadores) MostrarPagina(new WindowUsers());
            else if (ListViewMenu.SelectedItem == Encomendas) MostrarPagina(new WindowOrders(0, null));
            else if (ListViewMenu.SelectedItem == HistoricoEstafetas) MostrarPagina(new WindowEstafetasHistory());
            else if (ListViewMenu.SelectedItem == LocalizacaoEstafetas) MostrarPagina(new WindowMaps());
        }

        /// <summary>
        /// A click on Dashboard while it is already selected (after the dashboard's Denúncias or
        /// Ratings button) changes no selection, so the dashboard is shown again here.
        /// </summary>
        private void Dashboard_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (ListViewMenu.SelectedItem == Dashboard) MostrarPagina(new WindowDashboard());
        }

        private void Settings_Click(object sender, RoutedEventArgs e)
        {
            // Unselected, so the item that was shown before can be chosen again.
            ListViewMenu.SelectedItem = null;
            MostrarPagina(new WindowSettings(user));
        }

        private void Logout_Click(object sender, RoutedEventArgs e)
        {
            PAP_GoFast_Desktop.Settings.TimerAtualizarDashboard.Stop();
            SQL_Connection.CloseAllConnections();
            PAP_GoFast_Desktop.Settings.AdministradorDaApp = false;
            new MainWindow().Show();
            Close();
        }

        private void ButtonCRUDs_Click(object sender, RoutedEventArgs e)
        {
            new WindowCRUDs().Show();
        }

        private void ButtonOpenMenu_Click(object sender, RoutedEventArgs e)
        {
            GridMenu.Width = 220;
            ButtonOpenMenu.Visibility = Visibility.Collapsed;
            ButtonCloseMenu.Visibility = Visibility.Visible;
        }

        private void ButtonCloseMenu_Click(object sender, RoutedEventArgs e)
        {
            GridMenu.Width = 60;
            ButtonCloseMenu.Visibility = Visibility.Collapsed;
            ButtonOpenMenu.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The colours WindowSettings gives this window for each theme.
        /// </summary>
        private void Pintar(bool escuro)
        {
            Color fundo = (Color)ColorConverter.ConvertFromString(escuro ? "#29292e" : "#FFFFBC82");
            Brush menu = new SolidColorBrush((Color)ColorConverter.ConvertFromString(escuro ? "#3d3e45" : "#FFFF7A05"));
            Brush texto = escuro ? Brushes.White : Brushes.Black;
            Cor4.Color = fundo;
            Cor5.Color = fundo;
            ListViewMenu.Foreground = texto;
            Settings.Foreground = texto;
            Logout.Foreground = texto;
            ButtonOpenMenu.Foreground = texto;
            ButtonCloseMenu.Foreground = texto;
            LogoName.Foreground = texto;
            foreach (Control item in new Control[] { Settings, Dashboard, Account, Utilizadores, Encomendas, HistoricoEstafetas, LocalizacaoEstafetas, Logout })
                item.Background = menu;
            GridMenu.Background = menu;
            GridUp.Background = menu;
            GridButton.Background = menu;
        }
    }
}
