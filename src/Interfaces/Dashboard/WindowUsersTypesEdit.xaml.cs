/*
 * Dialog for choosing a user type for the profile passed to the constructor. On load it reads
 * every user type on a worker thread and turns each into a list row with an icon link for three
 * known descriptions. It then binds the rows, keeps a copy of the profile's user and type in
 * Settings.ProfileTemp, and applies the dark or light theme colours. Double-clicking a row saves
 * that type to the database, either as a new profile or as an update to the existing one, and then
 * closes the window.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    using UserType = PAP_GoFast_Desktop.ClassesEntidade.UserType;
    using Profile = PAP_GoFast_Desktop.ClassesEntidade.Profile;
    /// <summary>
    /// Interaction logic for WindowUsersTypesEdit.xaml
    /// </summary>
    public partial class WindowUsersTypesEdit : Window
    {
        /// <summary>
        /// A null UserType here makes the double-click handler add a new profile instead of
        /// updating this one.
        /// </summary>
        private Profile Profile { get; set; } = null;
        private List<ListaPersonalizada> Lists = new List<ListaPersonalizada>();

        public WindowUsersTypesEdit(Profile profile)
        {
            InitializeComponent();
            this.Profile = profile;
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            List<UserType> ListUserTypes = null;

            // The loop writes into these by index, adds an entry for each type past the third and
            // then drops the entries no type filled.
            Lists = new List<ListaPersonalizada>()
            {
                new ListaPersonalizada(){ID = 0, ImageUT = "", Descri = "OLA" },
                new ListaPersonalizada(){ID = 0, ImageUT = "", Descri = "OLA2" },
                new ListaPersonalizada(){ID = 0, ImageUT = "", Descri = "OLA3" }
            };

            await System.Threading.Tasks.Task.Run(() =>
            {
                // The list is filled inside Task.Run and bound only after the await, so the view
                // never sees it change during the fill.
                ListUserTypes = SQLUserType.GetAll(0, int.MaxValue);

                for (int a = 0; a < ListUserTypes.Count; a++)
                {
                    // Example: with 5 types, a = 3 and a = 4 each find a == Lists.Count and append
                    // a row, so indexes 3 and 4 exist.
                    if (a == Lists.Count)
                        Lists.Add(new ListaPersonalizada());
                    Lists[a].ID = ListUserTypes[a].Id;
                    Lists[a].Descri = ListUserTypes[a].Descri;
                    // Matching uses exact string equality. A row with any other description keeps
                    // "" as its image if it was one of the first three rows, or null if it was
                    // appended.
                    if (Lists[a].Descri == "Administrador")
                    {
                        Lists[a].ImageUT = "https://firebasestorage.googleapis.com/v0/b/sample-bucket.appspot.com/o/Admin.png?alt=media&token=YOUR_ADMIN_IMAGE_TOKEN";
                    }
                    else if (Lists[a].Descri == "Cliente")
                    {
                        Lists[a].ImageUT = "https://firebasestorage.googleapis.com/v0/b/sample-bucket.appspot.com/o/Cliente.png?alt=media&token=YOUR_CLIENT_IMAGE_TOKEN";
                    }
                    else if (Lists[a].Descri == "Estafeta")
                    {
                        Lists[a].ImageUT = "https://firebasestorage.googleapis.com/v0/b/sample-bucket.appspot.com/o/Estafeta.png?alt=media&token=YOUR_COURIER_IMAGE_TOKEN";
                    }
                }
                // Example: 2 types leave 3 rows, so RemoveRange(2, 1) drops the last one. 0 types
                // drop all three.
                Lists.RemoveRange(ListUserTypes.Count, Lists.Count - ListUserTypes.Count);
            });

            // This is a plain List, so later changes to Lists would not refresh the view.
            ListViewProducts.ItemsSource = Lists;

            // The double-click handler writes into this object, so it must be set before any row
            // can be chosen.
            Settings.ProfileTemp = new Profile(this.Profile.User, this.Profile.UserType);

            // Both gradient stops get the same colour, giving a flat fill in either theme.
            if (Settings.TemaEscuro)
            {
                Cor1.Color = (Color)ColorConverter.ConvertFromString("#29292e");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#29292e");
                ListViewProducts.Foreground = Brushes.White;
            }
            else
            {
                Cor1.Color = (Color)ColorConverter.ConvertFromString("#FFFF7A05");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#FFFF7A05");
                ListViewProducts.Foreground = Brushes.Black;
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

        private async void ListViewProducts_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ListViewProducts.SelectedItems.Count > 0)
            {
                // Items are ListaPersonalizada because ItemsSource is Lists. Only the first
                // selected row is used.
                ListaPersonalizada UserType = (ListaPersonalizada)ListViewProducts.SelectedItems[0];
                if (UserType != null)
                {
                    await System.Threading.Tasks.Task.Run(() =>
                    {

                        if (this.Profile.UserType == null)
                        {
                            // The new profile is stamped with the current time and a UserType
                            // built from the row ID alone.
                            SQLProfile.Add(new Profile(DateTime.Now, this.Profile.User, new UserType(UserType.ID)));
                        }
                        else
                        {
                            // The old type is saved in ProfileTemp before it is overwritten on the
                            // next line.
                            Settings.ProfileTemp.UserType = this.Profile.UserType;
                            // The full type is read back from the database by ID rather than built
                            // from the row.
                            this.Profile.UserType = SQLUserType.Get(UserType.ID);
                            SQLProfile.Set(this.Profile);
                        }


                    });
                    // The window closes only after the database work has finished.
                    this.Close();
                }
            }
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
            }

        }

        /// <summary>
        /// This button closes the window without saving, just like the title-bar close.
        /// </summary>
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
