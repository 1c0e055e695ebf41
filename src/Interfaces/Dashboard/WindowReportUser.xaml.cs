/*
 * Shows one report with the courier's and the client's picture, name, email and address side by
 * side with the report's reason, coloured for the dark or light theme. The report comes in through
 * the constructor and is read when the window loads. The action button writes state id 4 back
 * through SQLReport.Set and closes, and that same id hides the button when the report is opened
 * again.
 */
using Firebase.Auth;
using Firebase.Storage;
using MySql.Data.MySqlClient.Authentication;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    /// <summary>
    /// Interaction logic for WindowReportUser.xaml
    /// </summary>
    public partial class WindowReportUser : Window
    {
        /// <summary>
        /// Report on display, set by the constructor before Loaded can fire; Window_Loaded and
        /// Button_Click both dereference it, so it must not be null.
        /// </summary>
        ClassesEntidade.Report Report = null;
        public WindowReportUser(ClassesEntidade.Report report)
        {
            InitializeComponent();
            Report = report;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Uri(string) needs an absolute address, so a null or relative ProfielPicture throws
            // here and nothing below is filled in.
            ImageProfileEstafeta.ImageSource = new BitmapImage(new Uri(Report.UserEstafeta.ProfielPicture));
            ImageProfileCliente.ImageSource = new BitmapImage(new Uri(Report.UserClient.ProfielPicture));
            NomeEstafeta.Content = Report.UserEstafeta.Username;
            NomeCliente.Content = Report.UserClient.Username;
            EmailEstafeta.Content = Report.UserEstafeta.Email;
            EmailCliente.Content = Report.UserClient.Email;
            MoradaEstafeta.Content = Report.UserEstafeta.Address;
            MoradaCliente.Content = Report.UserClient.Address;
            Reason.Text = Report.Reason;

            // Id 4 is the state Button_Click assigns, so once a report has been moved to it the
            // action button is hidden.
            if (Report.ReportState.Id == 4)
            {
                BotaoAction.Visibility = Visibility.Hidden;
            }

            //Definir cor do tema escuro/claro
            if (Settings.TemaEscuro == true)
            {
                //Cor do tema escuro
                Cor1.Color = (Color)ColorConverter.ConvertFromString("#29292e");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#29292e");

                // Every label and value field turns white on the dark background; the light branch
                // sets the same fields to black.
                Label1.Foreground = Brushes.White;
                Label2.Foreground = Brushes.White;
                Label3.Foreground = Brushes.White;
                Label4.Foreground = Brushes.White;
                Label5.Foreground = Brushes.White;
                Label6.Foreground = Brushes.White;
                NomeCliente.Foreground = Brushes.White;
                EmailCliente.Foreground = Brushes.White;
                MoradaCliente.Foreground = Brushes.White;
                Reason.Foreground = Brushes.White;

                NomeEstafeta.Foreground = Brushes.White;
                EmailEstafeta.Foreground = Brushes.White;
                MoradaEstafeta.Foreground = Brushes.White;
                NomeEstafeta.Foreground = Brushes.White;
            }
            else
            {
                //Cor do tema claro
                Cor1.Color = (Color)ColorConverter.ConvertFromString("#FFFFBC82");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#FFFFBC82");


                Label1.Foreground = Brushes.Black;
                Label2.Foreground = Brushes.Black;
                Label3.Foreground = Brushes.Black;
                Label4.Foreground = Brushes.Black;
                Label5.Foreground = Brushes.Black;
                Label6.Foreground = Brushes.Black;
                NomeCliente.Foreground = Brushes.Black;
                EmailCliente.Foreground = Brushes.Black;
                MoradaCliente.Foreground = Brushes.Black;
                Reason.Foreground = Brushes.Black;

                NomeEstafeta.Foreground = Brushes.Black;
                EmailEstafeta.Foreground = Brushes.Black;
                MoradaEstafeta.Foreground = Brushes.Black;
                NomeEstafeta.Foreground = Brushes.Black;
            }
        }

        #region EventosJanela

        #region ClickJanela
        //Evento de Clicar em sair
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
        #endregion

        #endregion

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The state is attached to the same Report object the reports list passed in, then
            // saved with SQLReport.Set.
            Report.ReportState = SQLReportState.Get(4);

            // Update
            SQLReport.Set(Report);
            // Closing returns to the ShowDialog call in the reports list, which then reloads its
            // rows so the new state shows.
            Close();
        }

        /// <summary>
        /// Closes without saving, leaving the report's state as it was.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
