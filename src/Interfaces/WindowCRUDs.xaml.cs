/*
 * A WPF main menu whose click handlers each open one modal window, either to test the database
 * connection or to insert or list one kind of record. The insert handlers pass
 * SQL_Connection.SQL_INSERT and a null second argument to an edit window. The list handlers open a
 * list window, some of them with -1 as the argument. Every window is shown with ShowDialog, so the
 * menu is blocked until it closes and only one of these windows is open at a time.
 */
using PAP_GoFast_Desktop.SQL;

namespace PAP_GoFast_Desktop.Interfaces
{
    /// <summary>
    /// Interaction logic for WindowCRUDs.xaml
    /// </summary>
    public partial class WindowCRUDs : System.Windows.Window
    {
        /// <summary>
        /// InitializeComponent builds the window from its XAML and wires the menu items to the
        /// Click handlers below, so it must run before any of them can fire.
        /// </summary>
        public WindowCRUDs()
        {
            InitializeComponent();
        }

        #region Controller

        /// <summary>
        /// Closes this window only after the user answers Yes; any other answer leaves it open.
        /// </summary>
        private void MenuItemFicheiro_Sair_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (System.Windows.MessageBox.Show("Tem a certeza que quer sair?", "Notificação", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
            {
                Close();
            }
        }

        private void MenuItemFicheiroTestarDBMS_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The window is typed as the base Window because only ShowDialog is needed, and its
            // dialog result is ignored, so nothing in this menu reacts when the test window
            // closes.
            System.Windows.Window newWindow = new WindowDBMSTest();
            newWindow.ShowDialog();
        }

        private void MenuItemUserInserir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // This starts the insert path for users: the edit window gets the SQL_INSERT code (1)
            // and null, the same pair every Inserir handler below passes.
            System.Windows.Window newWindow = new User.WindowUserEdit(SQL_Connection.SQL_INSERT, null);
            newWindow.ShowDialog();
        }

        private void MenuItemUserList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The User list takes -1 as its constructor argument, as do the UserType, ReportState,
            // Rating and VehicleType lists; the other list windows are built with no argument.
            System.Windows.Window newWindow = new User.WindowUserList(-1);
            newWindow.ShowDialog();
        }

        private void MenuItemProfileInserir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Each click builds a new window, so this menu keeps no state from an earlier visit to
            // a form.
            System.Windows.Window newWindow = new Profile.WindowProfileEdit(SQL_Connection.SQL_INSERT, null);
            newWindow.ShowDialog();
        }

        private void MenuItemProfileList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The Profile list takes no argument, unlike the User list above.
            System.Windows.Window newWindow = new Profile.WindowProfileList();
            newWindow.ShowDialog();
        }

        private void MenuItemUserTypeInserir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new UserType.WindowUserTypeEdit(SQL_Connection.SQL_INSERT, null);
            newWindow.ShowDialog();
        }

        private void MenuItemUserTypeList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // -1 is passed here as it is to the User list; the next pair, for UserConfig, passes
            // no argument to its list.
            System.Windows.Window newWindow = new UserType.WindowUserTypeList(-1);
            newWindow.ShowDialog();
        }

        private void MenuItemUserConfigInserir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new UserConfig.WindowUserConfigEdit(SQL_Connection.SQL_INSERT, null);
            newWindow.ShowDialog();
        }

        private void MenuItemUserConfigList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new UserConfig.WindowUserConfigList();
            newWindow.ShowDialog();
        }

        private void MenuItemReportInserir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Report insert follows the same SQL_INSERT and null pattern; the call returns only
            // after the edit window closes.
            System.Windows.Window newWindow = new Report.WindowReportEdit(SQL_Connection.SQL_INSERT, null);
            newWindow.ShowDialog();
        }

        private void MenuItemReportList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new Report.WindowReportList();
            newWindow.ShowDialog();
        }

        private void MenuItemReportStateInserir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new ReportState.WindowReportStateEdit(SQL_Connection.SQL_INSERT, null);
            newWindow.ShowDialog();
        }

        private void MenuItemReportStateList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // ReportState gets -1 while the Report list above gets none, so the two list
            // constructors differ in signature.
            System.Windows.Window newWindow = new ReportState.WindowReportStateList(-1);
            newWindow.ShowDialog();
        }

        private void MenuItemUserRatingInserir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new UserRating.WindowUserRatingEdit(SQL_Connection.SQL_INSERT, null);
            newWindow.ShowDialog();
        }

        private void MenuItemUserRatingList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new UserRating.WindowUserRatingList();
            newWindow.ShowDialog();
        }

        private void MenuItemRatingInserir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new Rating.WindowRatingEdit(SQL_Connection.SQL_INSERT, null);
            newWindow.ShowDialog();
        }

        private void MenuItemRatingList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The Rating list takes -1, whereas the UserRating list just above is built without
            // arguments.
            System.Windows.Window newWindow = new Rating.WindowRatingList(-1);
            newWindow.ShowDialog();
        }

        private void MenuItemFavoriteInserir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new Favorite.WindowFavoriteEdit(SQL_Connection.SQL_INSERT, null);
            newWindow.ShowDialog();
        }

        private void MenuItemFavoriteList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new Favorite.WindowFavoriteList();
            newWindow.ShowDialog();
        }

        private void MenuItemUserNotificaçãoInserir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The handler names use the Portuguese word Notificação while the window namespace is
            // UserNotification; the XAML must reference these exact handler names for the menu
            // items to work.
            System.Windows.Window newWindow = new UserNotification.WindowUserNotificationEdit(SQL_Connection.SQL_INSERT, null);
            newWindow.ShowDialog();
        }

        private void MenuItemUserNotificaçãoList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new UserNotification.WindowUserNotificationList();
            newWindow.ShowDialog();
        }

        private void MenuItemUserEstafetaVehicleInserir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Opens the insert form for UserEstafetaVehicle records with the same SQL_INSERT code
            // and null argument as the other insert handlers.
            System.Windows.Window newWindow = new UserEstafetaVehicle.WindowUserEstafetaVehicleEdit(SQL_Connection.SQL_INSERT, null);
            newWindow.ShowDialog();
        }

        private void MenuItemUserEstafetaVehicleList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new UserEstafetaVehicle.WindowUserEstafetaVehicleList();
            newWindow.ShowDialog();
        }

        private void MenuItemVehicleTypeInserir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new VehicleType.WindowVehicleTypeEdit(SQL_Connection.SQL_INSERT, null);
            newWindow.ShowDialog();
        }

        private void MenuItemVehicleTypeList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // VehicleType is the last list here that takes -1; the Order and OrderState lists
            // below take none.
            System.Windows.Window newWindow = new VehicleType.WindowVehicleTypeList(-1);
            newWindow.ShowDialog();
        }

        private void MenuItemOrderInserir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new Order.WindowOrderEdit(SQL_Connection.SQL_INSERT, null);
            newWindow.ShowDialog();
        }

        private void MenuItemOrderList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new Order.WindowOrderList();
            newWindow.ShowDialog();
        }

        private void MenuItemOrderStateInserir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Window newWindow = new OrderState.WindowOrderStateEdit(SQL_Connection.SQL_INSERT, null);
            newWindow.ShowDialog();
        }

        private void MenuItemOrderStateList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // OrderState is listed with no argument, unlike ReportState, which is passed -1.
            System.Windows.Window newWindow = new OrderState.WindowOrderStateList();
            newWindow.ShowDialog();
        }

        #endregion Controller
    }
}
