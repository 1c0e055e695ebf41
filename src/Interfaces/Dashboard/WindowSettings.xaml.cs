/*
 * A settings panel for a signed-in user, mainly a light/dark theme toggle. The constructor reads
 * the shared Settings.TemaEscuro flag once to set the toggle and paint the panel's own labels and
 * icons. The toggle handler flips that flag and writes "Escuro" or "Claro" to the user's config
 * rows through SQL.SQLUserConfig. It then repaints this panel and the first open
 * WindowAdminDashboard with matching colours. Two buttons swap the RenderPages area to a fresh
 * about page or a fresh privacy page.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    /// <summary>
    /// Lógica interna para WindowSettings.xaml
    /// </summary>
    public partial class WindowSettings : UserControl
    {
        /// <summary>
        /// The logged-in user whose config rows the theme handler rewrites. The handler reads
        /// user.Id, so it must be non-null by then; the constructor sets it from its argument.
        /// </summary>
        private ClassesEntidade.User user = null;
        public WindowSettings(ClassesEntidade.User User)
        {
            InitializeComponent();
            user = User;
            // Only the flag's value at construction time is used. A panel built before the flag
            // changes keeps its old colours until the toggle handler repaints it.
            if (Settings.TemaEscuro)
            {
                Tema.IsChecked = true;
                // These colour and brush values are repeated in the toggle handler's matching
                // branch. Change both places together, or the panel will look different after
                // construction than after a toggle.
                Cor1.Color = (Color)ColorConverter.ConvertFromString("#29292e");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#29292e");
                LabelTema.Foreground = Brushes.White;
                LabelAcercaDe.Foreground = Brushes.White;
                LabelPolitica.Foreground = Brushes.White;
                LabelSettings.Foreground = Brushes.White;
                IcoTema.Foreground = Brushes.White;
                IcoAbout.Foreground = Brushes.White;
                IcoSecurity.Foreground = Brushes.White;
            }
            else
            {
                Tema.IsChecked = false;
                Cor1.Color = (Color)ColorConverter.ConvertFromString("#FFFFBC82");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#FFFFBC82");
                LabelTema.Foreground = Brushes.Black;
                LabelAcercaDe.Foreground = Brushes.Black;
                LabelPolitica.Foreground = Brushes.Black;
                LabelSettings.Foreground = Brushes.Black;
                IcoTema.Foreground = Brushes.Black;
                IcoAbout.Foreground = Brushes.Black;
                IcoSecurity.Foreground = Brushes.Black;
            }
        }

        /// <summary>
        /// Works from the toggle's current state rather than the event type, so the same body
        /// serves either direction. The order is: lock the toggle, set the shared flag, persist the
        /// value for the user, repaint this panel, repaint the dashboard window, then unlock. The
        /// method is async void, so an exception from the database calls is not returned to a
        /// caller.
        /// </summary>
        private async void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            // IsChecked is a bool?, so both false and null fall through to the light-theme branch.
            if (Tema.IsChecked == true)
            {
                // The toggle stays disabled until the save and recolouring finish, so a second
                // click cannot start an overlapping save. If GetAllUnpaged or Set throws, the lines
                // after it do not run and the toggle stays disabled.
                Tema.IsEnabled = false;
                Settings.TemaEscuro = true;
                // GetAllUnpaged (every config row) runs on the UI thread and only Set is moved off it.
                // Every config row whose user matches is overwritten with the theme value. If there are no such
                // rows, nothing is saved, but the theme still changes for this session.
                foreach (var userConfig in SQL.SQLUserConfig.GetAllUnpaged())
                {
                    // Matching is by Id on both sides, so a row whose User is null would throw
                    // here.
                    if (user.Id == userConfig.User.Id)
                    {
                        if (Settings.TemaEscuro == true)
                        {
                            userConfig.Value = "Escuro";
                            // Each matching row is awaited in turn, so the saves run one after
                            // another. In WPF the code after await resumes on the UI thread, which
                            // is why the brush changes below can touch controls directly.
                            await Task.Run(() =>
                            {
                                SQL.SQLUserConfig.Set(userConfig);
                            });
                        }

                    }
                }

                Cor1.Color = (Color)ColorConverter.ConvertFromString("#29292e");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#29292e");
                LabelTema.Foreground = Brushes.White;
                LabelAcercaDe.Foreground = Brushes.White;
                LabelPolitica.Foreground = Brushes.White;
                LabelSettings.Foreground = Brushes.White;
                IcoTema.Foreground = Brushes.White;
                IcoAbout.Foreground = Brushes.White;
                IcoSecurity.Foreground = Brushes.White;
                // Application.Current.Windows covers every open window of the app. The loop
                // repaints the dashboard's menu, header and buttons to fit the theme that was just
                // chosen.
                foreach (Window window in Application.Current.Windows)
                {
                    // GetType() is compared exactly, so a class derived from WindowAdminDashboard
                    // would not match. The break means only the first matching window is
                    // recoloured, even if several are open.
                    if (window.GetType() == typeof(WindowAdminDashboard))
                    {
                        (window as WindowAdminDashboard).Cor4.Color = (Color)ColorConverter.ConvertFromString("#29292e");
                        (window as WindowAdminDashboard).Cor5.Color = (Color)ColorConverter.ConvertFromString("#29292e");
                        (window as WindowAdminDashboard).ListViewMenu.Foreground = Brushes.White;
                        (window as WindowAdminDashboard).Settings.Foreground = Brushes.White;
                        (window as WindowAdminDashboard).Logout.Foreground = Brushes.White;
                        (window as WindowAdminDashboard).ButtonOpenMenu.Foreground = Brushes.White;
                        (window as WindowAdminDashboard).ButtonCloseMenu.Foreground = Brushes.White;
                        (window as WindowAdminDashboard).GridMenu.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#3d3e45"));
                        (window as WindowAdminDashboard).Settings.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#55565c"));
                        (window as WindowAdminDashboard).Dashboard.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#3d3e45"));
                        (window as WindowAdminDashboard).Account.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#3d3e45"));
                        (window as WindowAdminDashboard).Utilizadores.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#3d3e45"));
                        (window as WindowAdminDashboard).Encomendas.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#3d3e45"));
                        (window as WindowAdminDashboard).HistoricoEstafetas.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#3d3e45"));
                        (window as WindowAdminDashboard).LocalizacaoEstafetas.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#3d3e45"));
                        (window as WindowAdminDashboard).Logout.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#3d3e45"));
                        (window as WindowAdminDashboard).GridUp.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#3d3e45"));
                        (window as WindowAdminDashboard).GridButton.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#3d3e45"));
                        (window as WindowAdminDashboard).LogoName.Foreground = Brushes.White;
                        break;
                    }
                }
                // Reached only if every earlier step succeeded, which makes the toggle clickable
                // again.
                Tema.IsEnabled = true;
            }
            else
            {
                // Mirrors the dark branch, with the same disable-then-enable guard and the same
                // effect when the user has no config rows. The differences are the stored value
                // "Claro" and the light palette.
                Tema.IsEnabled = false;
                Settings.TemaEscuro = false;

                // As in the dark branch, GetAllUnpaged runs on the UI thread and only each Set is
                // moved to the thread pool. Every row for this user is overwritten with the same
                // value.
                foreach (var userConfig in SQL.SQLUserConfig.GetAllUnpaged())
                {
                    if (user.Id == userConfig.User.Id)
                    {
                        if (Settings.TemaEscuro == false)
                        {
                            userConfig.Value = "Claro";
                            await Task.Run(() =>
                            {
                                SQL.SQLUserConfig.Set(userConfig);
                            });
                        }
                    }
                }
                // Same light values as the constructor's else branch.
                Cor1.Color = (Color)ColorConverter.ConvertFromString("#FFFFBC82");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#FFFFBC82");
                LabelTema.Foreground = Brushes.Black;
                LabelAcercaDe.Foreground = Brushes.Black;
                LabelPolitica.Foreground = Brushes.Black;
                LabelSettings.Foreground = Brushes.Black;
                IcoTema.Foreground = Brushes.Black;
                IcoAbout.Foreground = Brushes.Black;
                IcoSecurity.Foreground = Brushes.Black;
                foreach (Window window in Application.Current.Windows)
                {
                    // In the light palette the dashboard's Settings entry gets a darker RGB(189,
                    // 90, 4) background while the other menu entries share #FFFF7A05. The dark
                    // palette likewise gives Settings #55565c against #3d3e45. Keep those pairs
                    // when changing colours.
                    if (window.GetType() == typeof(WindowAdminDashboard))
                    {
                        (window as WindowAdminDashboard).Cor4.Color = (Color)ColorConverter.ConvertFromString("#FFFFBC82");
                        (window as WindowAdminDashboard).Cor5.Color = (Color)ColorConverter.ConvertFromString("#FFFFBC82");
                        (window as WindowAdminDashboard).ListViewMenu.Foreground = Brushes.Black;
                        (window as WindowAdminDashboard).Settings.Foreground = Brushes.Black;
                        (window as WindowAdminDashboard).Logout.Foreground = Brushes.Black;
                        (window as WindowAdminDashboard).ButtonOpenMenu.Foreground = Brushes.Black;
                        (window as WindowAdminDashboard).ButtonCloseMenu.Foreground = Brushes.Black;
                        (window as WindowAdminDashboard).GridMenu.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                        (window as WindowAdminDashboard).Settings.Background = new SolidColorBrush(Color.FromRgb(189, 90, 4));
                        (window as WindowAdminDashboard).Dashboard.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                        (window as WindowAdminDashboard).Account.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                        (window as WindowAdminDashboard).Utilizadores.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                        (window as WindowAdminDashboard).Encomendas.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                        (window as WindowAdminDashboard).HistoricoEstafetas.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                        (window as WindowAdminDashboard).LocalizacaoEstafetas.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                        (window as WindowAdminDashboard).Logout.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                        (window as WindowAdminDashboard).GridUp.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                        (window as WindowAdminDashboard).GridButton.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFF7A05"));
                        (window as WindowAdminDashboard).LogoName.Foreground = Brushes.Black;
                        break;
                    }
                }
                Tema.IsEnabled = true;
            }
        }

        /// <summary>
        /// Clears RenderPages before adding, so the panel holds only the newly created about page.
        /// Each click builds a new WindowAcercaDe instance and drops the previous one from the
        /// tree.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            UserControl usc = null;
            RenderPages.Children.Clear();
            usc = new WindowAcercaDe();
            RenderPages.Children.Add(usc);
        }

        /// <summary>
        /// Same swap pattern as Button_Click, with a fresh WindowRGPD. Whichever of the two buttons
        /// was clicked last decides what RenderPages shows.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            UserControl usc = null;
            RenderPages.Children.Clear();
            usc = new WindowRGPD();
            RenderPages.Children.Add(usc);
        }
    }
}
