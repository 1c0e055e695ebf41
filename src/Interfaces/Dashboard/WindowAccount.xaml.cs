/*
 * Lets a User's account data be viewed and edited in a WPF control. The User given to the
 * constructor fills the fields when the control loads, and Settings.TemaEscuro picks a light or
 * dark colour set for them. A new picture can be picked from disk; it is previewed at once and its
 * path is kept in FilePath. On save, ValidaDados checks the fields in a fixed order. If they pass,
 * any picked picture is uploaded to Firebase Storage, the form values are parsed and copied into
 * the same User object, and SQLUser.Set stores it off the UI thread.
 */
using Firebase.Auth;
using Firebase.Storage;
using Microsoft.Win32;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    using User = PAP_GoFast_Desktop.ClassesEntidade.User;
    /// <summary>
    /// Interaction logic for WindowAccount.xaml
    /// </summary>
    public partial class WindowAccount : UserControl
    {
        /// <summary>
        /// Path of a picture chosen in the file dialog; empty means no new picture was picked, so
        /// saving keeps the current picture address instead of uploading.
        /// </summary>
        private string FilePath = "";

        /// <summary>
        /// The User shown and edited. The save copies form values into this same object in place
        /// before passing it to SQLUser.Set, so every holder of the reference sees the change.
        /// </summary>
        private User user = null;

        /// <summary>
        /// Only stores the User. Window_Loaded reads it to fill the fields, so it must not be null
        /// by then.
        /// </summary>
        public WindowAccount(User User)
        {
            InitializeComponent();

            user = User;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Uri needs an absolute address here, such as a stored download link; a relative or
            // malformed string makes the constructor throw.
            ImageProfile.ImageSource = new BitmapImage(new Uri(user.ProfielPicture));
            textBoxUsername.Text = user.Username;
            textBoxEmail.Text = user.Email;
            textBoxNif.Text = user.Nif.ToString();
            textBoxNome.Text = user.Name;
            // The stored password is put into the PasswordBox, so saving without touching it
            // writes the same value back.
            textBoxPassword.Password = user.Password;
            // The date goes in as text and the DatePicker parses it into SelectedDate, which the
            // save later requires.
            datePicker.Text = user.BornDate.ToString();
            textBoxMorada.Text = user.Address;
            // The stored number is shown as four digits, a dash and three digits: 1234567 becomes
            // "1234" + "-" + "567". With fewer than seven digits, such as 4700, Substring(4, 3)
            // runs past the end and throws. The catch then leaves the box empty, which ValidaDados
            // refuses until it is filled.
            try
            {
                textBoxZipCode.Text = user.ZipCode.ToString().Substring(0, 4) + "-" + user.ZipCode.ToString().Substring(4, 3);
            }
            catch (Exception)
            {
                textBoxZipCode.Text = "";
            }

            // Both branches set every themed control explicitly, so the colours follow the current
            // setting whatever the XAML defaults are.
            if (Settings.TemaEscuro)
            {
                ButtonEdit.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#29292e"));
                ButtonEdit.Foreground = Brushes.White;
                AlterarImagem.Foreground = Brushes.White;
                IcoUsername.Foreground = Brushes.White;
                textBoxUsername.Foreground = Brushes.White;
                IcoName.Foreground = Brushes.White;
                textBoxNome.Foreground = Brushes.White;
                IcoEmail.Foreground = Brushes.White;
                textBoxEmail.Foreground = Brushes.White;
                IcoPassword.Foreground = Brushes.White;
                textBoxPassword.Foreground = Brushes.White;
                IcoZipCode.Foreground = Brushes.White;
                textBoxZipCode.Foreground = Brushes.White;
                IcoAddress.Foreground = Brushes.White;
                textBoxMorada.Foreground = Brushes.White;
                IcoDate.Foreground = Brushes.White;
                datePicker.Foreground = Brushes.White;
                IcoNif.Foreground = Brushes.White;
                textBoxNif.Foreground = Brushes.White;
                Labela.Foreground = Brushes.White;
            }
            else
            {
                ButtonEdit.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFBC82"));
                ButtonEdit.Foreground = Brushes.Black;
                AlterarImagem.Foreground = Brushes.Black;
                IcoUsername.Foreground = Brushes.Black;
                textBoxUsername.Foreground = Brushes.Black;
                IcoName.Foreground = Brushes.Black;
                textBoxNome.Foreground = Brushes.Black;
                IcoEmail.Foreground = Brushes.Black;
                textBoxEmail.Foreground = Brushes.Black;
                IcoPassword.Foreground = Brushes.Black;
                textBoxPassword.Foreground = Brushes.Black;
                IcoZipCode.Foreground = Brushes.Black;
                textBoxZipCode.Foreground = Brushes.Black;
                IcoAddress.Foreground = Brushes.Black;
                textBoxMorada.Foreground = Brushes.Black;
                IcoDate.Foreground = Brushes.Black;
                datePicker.Foreground = Brushes.Black;
                IcoNif.Foreground = Brushes.Black;
                textBoxNif.Foreground = Brushes.Black;
                Labela.Foreground = Brushes.Black;
            }
        }

        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            // On failure ValidaDados has already marked the field and shown the message, so
            // nothing else happens here.
            if (ValidaDados())
            {
                // Disabled before the first await, so a second click cannot start another upload
                // and save while this one is pending. Each exit path below turns the button back
                // on.
                ButtonEdit.IsEnabled = false;
                // The two specific catches must come before the general Exception one, which the
                // compiler would otherwise reject as unreachable. Each handler re-enables the
                // button and returns before the success branch runs.
                try
                {
                    // Only a file picked through the image dialog leads to an upload; with
                    // FilePath empty the stored picture address stays in place.
                    if (FilePath == "" && user.ProfielPicture != "https://firebasestorage.googleapis.com/v0/b/gofast-storage.example/o/defaulUserImg.png?alt=media&token=YOUR_DOWNLOAD_TOKEN")
                    {

                    }
                    else if (FilePath == "" && user.ProfielPicture == "https://firebasestorage.googleapis.com/v0/b/gofast-storage.example/o/defaulUserImg.png?alt=media&token=YOUR_DOWNLOAD_TOKEN")
                    {
                        user.ProfielPicture = "https://firebasestorage.googleapis.com/v0/b/gofast-storage.example/o/defaulUserImg.png?alt=media&token=YOUR_DOWNLOAD_TOKEN";
                    }
                    else
                    {
                        // The file stays open for the whole upload, since the using block only
                        // ends after the awaited PutAsync result is stored.
                        using (Stream stream = File.OpenRead(FilePath))
                        {
                            // Signs in with the uploader account from Settings to get a token. The
                            // storage options hand that token to each request through
                            // AuthTokenAsyncFactory.
                            var auth = new FirebaseAuthProvider(new FirebaseConfig(Settings.FirebaseApiKey));
                            var authLink = await auth.SignInWithEmailAndPasswordAsync(Settings.UploaderEmail, Settings.UploaderPassword);
                            var cancellation = new CancellationTokenSource();
                            // The object path is Users/<username>/<username>ImgP.png, built from
                            // the username box as typed. The awaited result of PutAsync is the
                            // download address that replaces ProfielPicture.
                            var task = new FirebaseStorage("gofast-storage.example",
                                    new FirebaseStorageOptions
                                    {
                                        AuthTokenAsyncFactory = () => Task.FromResult(authLink.FirebaseToken),
                                        ThrowOnCancel = true
                                    })
                                    .Child("Users")
                                    .Child(textBoxUsername.Text)
                                    .Child(textBoxUsername.Text + "ImgP.png")
                                    .PutAsync(stream, cancellation.Token);
                            user.ProfielPicture = await task;
                        }
                    }

                    {
                        // Expects the form shown on load, "1234-567": characters 0-3 and 5-7 are
                        // joined into "1234567", skipping the dash at index 4. Text shorter than
                        // eight characters throws ArgumentOutOfRangeException. Non-digits make the
                        // Parse calls below throw FormatException. Both are caught further down.
                        string zipcode = textBoxZipCode.Text.Substring(0, 4) + textBoxZipCode.Text.Substring(5, 3);
                        // Read before the user is changed, so that a refused number changes nothing.
                        int zip = int.Parse(zipcode);
                        // ValidaDados only checks that the NIF text has nine characters; Trim and
                        // then Parse decide whether they are digits.
                        long nif = long.Parse(textBoxNif.Text.Trim());

                        user.Username = textBoxUsername.Text.Trim();
                        user.Email = textBoxEmail.Text.Trim();
                        user.Password = textBoxPassword.Password;
                        user.Name = textBoxNome.Text.Trim();
                        // Value cannot fail here, because ValidaDados refuses a null SelectedDate.
                        user.BornDate = datePicker.SelectedDate.Value;
                        user.Address = textBoxMorada.Text.Trim();
                        user.ZipCode = zip;
                        user.Nif = nif;

                        // The database write runs on a thread-pool thread so the window stays
                        // responsive. An exception from it comes back through the await into the
                        // general catch.
                        await Task.Run(() =>
                        {
                            SQLUser.Set(user);
                        });
                    }
                }
                catch (FormatException)
                {
                    MessageBox.Show("Coloque um Rating normal (0.0)!", "Dado Inválido", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ButtonEdit.IsEnabled = true;
                    return;
                }
                catch (ArgumentOutOfRangeException)
                {
                    // Raised by the Substring calls when the postal code text is too short, such
                    // as "1234-56", where Substring(5, 3) needs an eighth character.
                    MessageBox.Show("Coloque o codigo postal corretamente!", "Dado Inválido", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ButtonEdit.IsEnabled = true;
                    return;
                }
                catch (Exception ex)
                {
                    // The picture upload (or the save) failed.
                    MessageBox.Show("Não foi possível guardar a conta:\n" + ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                    ButtonEdit.IsEnabled = true;
                    return;
                }

                // Administrators get a fresh WindowDashboard in RenderPages, replacing whatever it
                // showed. Other users stay on this page and see a confirmation.
                if (Settings.AdministradorDaApp)
                {
                    ButtonEdit.IsEnabled = true;
                    RenderPages.Children.Clear();
                    UserControl usc = new WindowDashboard();
                    RenderPages.Children.Add(usc);
                }
                else
                {
                    MessageBox.Show("Alterado com sucesso!", "Alteração", MessageBoxButton.OK, MessageBoxImage.Information);
                    ButtonEdit.IsEnabled = true;
                }
            }
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // Choosing a file only previews it and records its path; nothing is uploaded until the
            // edit button is pressed.
            OpenFileDialog op = new OpenFileDialog();
            op.Title = "Select a picture";
            op.Filter = "JPEG Files (.jpeg)|*.jpeg|PNG Files (.png)|*.png|JPG Files (.jpg)|*.jpg|GIF Files (.gif)|*.gif|All files (*.*)|*.*";
            if (op.ShowDialog() == true)
            {
                var image = new BitmapImage();
                image.BeginInit();
                // OnLoad reads the whole file into memory at EndInit. The file is therefore not
                // held open, and File.OpenRead can read it again during the save.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(op.FileName);
                image.EndInit();
                ImageProfile.ImageSource = image;
                FilePath = op.FileName;
            }
        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first problem. That field gets a red
        /// border, focus and a warning, and false is returned. Each field that passes gets its
        /// border reset to black, so a field flagged on an earlier try looks normal again once
        /// fixed; fields after the failing one are left as they were. The postal code is only
        /// checked for being non-empty here; its format is left to the parsing in Button_Click.
        /// </summary>
        private bool ValidaDados()
        {
            if (textBoxUsername.Text == "")
            {
                textBoxUsername.BorderBrush = Brushes.Red;
                textBoxUsername.Focus();
                MessageBox.Show("O campo Username tem que se preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                ButtonEdit.IsEnabled = true;
                return false;
            }
            else
            {
                textBoxUsername.BorderBrush = Brushes.Black;
                if (textBoxNome.Text == "")
                {
                    textBoxNome.BorderBrush = Brushes.Red;
                    textBoxNome.Focus();
                    MessageBox.Show("O campo Nome tem que se preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ButtonEdit.IsEnabled = true;
                    return false;
                }
                else
                {
                    textBoxNome.BorderBrush = Brushes.Black;
                    if (textBoxEmail.Text == "")
                    {
                        textBoxEmail.BorderBrush = Brushes.Red;
                        textBoxEmail.Focus();
                        MessageBox.Show("O campo Email tem que se preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                        ButtonEdit.IsEnabled = true;
                        return false;
                    }
                    else
                    {
                        textBoxEmail.BorderBrush = Brushes.Black;
                        if (textBoxPassword.Password == "")
                        {
                            textBoxPassword.BorderBrush = Brushes.Red;
                            textBoxPassword.Focus();
                            MessageBox.Show("A Password tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                            ButtonEdit.IsEnabled = true;
                            return false;
                        }
                        else
                        {
                            textBoxPassword.BorderBrush = Brushes.Black;
                            if (textBoxZipCode.Text == "")
                            {
                                textBoxZipCode.BorderBrush = Brushes.Red;
                                textBoxZipCode.Focus();
                                MessageBox.Show("O campo Codigo Postal tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                                ButtonEdit.IsEnabled = true;
                                return false;
                            }
                            else
                            {
                                textBoxZipCode.BorderBrush = Brushes.Black;
                                if (textBoxMorada.Text == "")
                                {
                                    textBoxMorada.BorderBrush = Brushes.Red;
                                    textBoxMorada.Focus();
                                    MessageBox.Show("O campo Morada tem que se preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                                    ButtonEdit.IsEnabled = true;
                                    return false;
                                }
                                else
                                {
                                    textBoxMorada.BorderBrush = Brushes.Black;
                                    // A non-empty address still needs at least five characters, so
                                    // "Rua" is refused.
                                    if (textBoxMorada.Text.Length < 5)
                                    {
                                        textBoxMorada.BorderBrush = Brushes.Red;
                                        textBoxMorada.Focus();
                                        MessageBox.Show("O campo Morada tem que se preenchido corretamente!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                                        ButtonEdit.IsEnabled = true;
                                        return false;
                                    }
                                    else
                                    {
                                        textBoxMorada.BorderBrush = Brushes.Black;
                                        if (datePicker.SelectedDate == null)
                                        {
                                            datePicker.BorderBrush = Brushes.Red;
                                            datePicker.Focus();
                                            MessageBox.Show("A data de nascimento tem que ser preenchida!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                                            ButtonEdit.IsEnabled = true;
                                            return false;
                                        }
                                        else
                                        {
                                            datePicker.BorderBrush = Brushes.Black;
                                            // The NIF must be exactly nine characters: "123456789"
                                            // passes and "12345678" fails.
                                            if (textBoxNif.Text == "" || textBoxNif.Text.Length > 9 || textBoxNif.Text.Length < 9)
                                            {
                                                textBoxNif.BorderBrush = Brushes.Red;
                                                textBoxNif.Focus();
                                                MessageBox.Show("O campo Nif tem que se preenchido corretamente!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                                                ButtonEdit.IsEnabled = true;
                                                return false;
                                            }
                                            else
                                            {
                                                textBoxNif.BorderBrush = Brushes.Black;
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
