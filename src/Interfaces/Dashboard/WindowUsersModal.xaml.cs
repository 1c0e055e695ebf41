/*
 * Shows a small chooser for one Profile, coloured by Settings.TemaEscuro. Its buttons open either
 * the user editor or the user-type editor for that profile as a modal dialog, then close the
 * chooser.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Application = System.Windows.Application;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    using Profile = PAP_GoFast_Desktop.ClassesEntidade.Profile;
    /// <summary>
    /// Interaction logic for WindowUsersModal.xaml
    /// </summary>
    public partial class WindowUsersModal : Window
    {
        /// <summary>
        /// The profile passed on unchanged to whichever editor window is opened.
        /// </summary>
        Profile Profile = null;
        public WindowUsersModal(Profile profile)
        {
            InitializeComponent();

            if (Settings.TemaEscuro == true)
            {
                Cor1.Color = (Color)ColorConverter.ConvertFromString("#29292e");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#29292e");
            }
            else
            {
                Cor1.Color = (Color)ColorConverter.ConvertFromString("#FFFF7A05");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#FFFF7A05");
            }

            Profile = profile;
        }

        private void LabelClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void RectangleTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove only works while the left button is down.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        /// <summary>
        /// ShowDialog blocks until the editor closes, so the chooser closes only after the edit or
        /// delete is done.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Window wUser = new WindowUsersEdit(Profile);
            wUser.ShowDialog();

            Close();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Window wUserType = new WindowUsersTypesEdit(Profile);
            wUserType.ShowDialog();

            Close();
        }

        /// <summary>
        /// Closes the chooser without opening any editor.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
