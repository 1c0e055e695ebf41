using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.Interfaces.Dashboard;
using PAP_GoFast_Desktop.SQL;

namespace PAP_GoFast_Desktop
{
    /// <summary>
    /// The login: only an administrator (SQLUser.GetLogin) gets in, to WindowAdminDashboard.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private async void ButtonEntrar_Click(object sender, RoutedEventArgs e)
        {
            string email = textBoxEmail.Text.Trim();
            string password = passwordBox.Password;
            buttonEntrar.IsEnabled = false;
            textBlockErro.Text = "";

            User user = null;
            bool temaEscuro = false;
            await Task.Run(() =>
            {
                user = SQLUser.GetLogin(email, password);
                // GetLogin reads the password as stored (encrypted); the account page saves what
                // it is handed, so the dashboard gets the user as SQLUser.Get reads it.
                if (user != null)
                    user = SQLUser.Get(user.Id);
                // The theme is the "Escuro"/"Claro" value that WindowSettings writes to the
                // user's configs.
                if (user != null)
                    temaEscuro = SQLUserConfig.GetAllUnpaged().Any(c => c.User != null && c.User.Id == user.Id && c.Value == "Escuro");
            });

            if (user == null)
            {
                textBlockErro.Text = "E-mail ou palavra-passe errados, ou a conta não é de um administrador.";
                buttonEntrar.IsEnabled = true;
                return;
            }

            Settings.TemaEscuro = temaEscuro;
            Settings.AdministradorDaApp = true;
            new WindowAdminDashboard(user).Show();
            Close();
        }
    }
}
