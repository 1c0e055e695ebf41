/*
 * Shows the details of one order in a standalone window. The constructor stores the UserOrder.
 * Window_Loaded copies values into the named controls: the UserEstafeta and UserClient pictures
 * and usernames, the client's email and address, and the order's reference, notes, weight and
 * state description. It then sets both background colours and all listed text controls to
 * white-on-dark or black-on-light, according to Settings.TemaEscuro. Both click handlers close the
 * window.
 */
using PAP_GoFast_Desktop.ClassesEntidade;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    /// <summary>
    /// Interação lógica para WindowOrdersUser.xam
    /// </summary>

    public partial class WindowOrdersUser : Window
    {
        /// <summary>
        /// Set once by the constructor and only read afterwards. If the constructor is handed null,
        /// Window_Loaded throws on its first dereference.
        /// </summary>
        private UserOrder UserOrder = null;
        public WindowOrdersUser(UserOrder userOrder)
        {
            InitializeComponent();
            this.UserOrder = userOrder;
        }

        /// <summary>
        /// Runs after InitializeComponent, so every named control exists. Settings.TemaEscuro is
        /// read only here, so a theme change made while the window is open does not restyle it.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // new Uri(string) requires an absolute URI, such as a full file path or an http
            // address. A relative ProfielPicture string throws UriFormatException here, and the
            // rest of the handler does not run.
            ImageProfileEstafeta.ImageSource = new BitmapImage(new Uri(this.UserOrder.UserEstafeta.ProfielPicture));
            ImageProfileCliente.ImageSource = new BitmapImage(new Uri(this.UserOrder.UserClient.ProfielPicture));
            NomeEstafeta.Content = this.UserOrder.UserEstafeta.Username;
            NomeCliente.Content = this.UserOrder.UserClient.Username;
            EmailCliente.Content = this.UserOrder.UserClient.Email;
            MoradaCliente.Content = this.UserOrder.UserClient.Address;
            Referencia.Content = this.UserOrder.Reference;
            // Obs is a text control, so the notes go to Text. The other fields are set through
            // Content, which renders non-string values such as Weight by ToString.
            Obs.Text = this.UserOrder.Obs;
            Peso.Content = this.UserOrder.Weight;
            this.OrderState.Content = this.UserOrder.OrderState.Descri;

            // The dark and light branches list the same controls. A control added to one branch
            // must also be added to the other, or it keeps its previous colour when the theme
            // changes.
            if (Settings.TemaEscuro)
            {
                Cor1.Color = (Color)ColorConverter.ConvertFromString("#29292e");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#29292e");

                Label1.Foreground = Brushes.White;
                Label2.Foreground = Brushes.White;
                Label3.Foreground = Brushes.White;
                Label4.Foreground = Brushes.White;
                Label5.Foreground = Brushes.White;
                Label6.Foreground = Brushes.White;
                Label7.Foreground = Brushes.White;
                Label8.Foreground = Brushes.White;
                Label9.Foreground = Brushes.White;
                NomeCliente.Foreground = Brushes.White;
                EmailCliente.Foreground = Brushes.White;
                MoradaCliente.Foreground = Brushes.White;
                Referencia.Foreground = Brushes.White;
                Peso.Foreground = Brushes.White;
                OrderState.Foreground = Brushes.White;
                Obs.Foreground = Brushes.White;
                NomeEstafeta.Foreground = Brushes.White;
            }
            else
            {
                Cor1.Color = (Color)ColorConverter.ConvertFromString("#FFFFBC82");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#FFFFBC82");

                Label1.Foreground = Brushes.Black;
                Label2.Foreground = Brushes.Black;
                Label3.Foreground = Brushes.Black;
                Label4.Foreground = Brushes.Black;
                Label5.Foreground = Brushes.Black;
                Label6.Foreground = Brushes.Black;
                Label7.Foreground = Brushes.Black;
                Label8.Foreground = Brushes.Black;
                Label9.Foreground = Brushes.Black;
                NomeCliente.Foreground = Brushes.Black;
                EmailCliente.Foreground = Brushes.Black;
                MoradaCliente.Foreground = Brushes.Black;
                Referencia.Foreground = Brushes.Black;
                Peso.Foreground = Brushes.Black;
                OrderState.Foreground = Brushes.Black;
                Obs.Foreground = Brushes.Black;
                NomeEstafeta.Foreground = Brushes.Black;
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
