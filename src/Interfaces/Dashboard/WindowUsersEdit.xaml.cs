/*
 * Edits one user's account data in a dialog opened with a Profile. Window_Loaded copies the user's
 * stored fields into the form and colours the controls according to Settings.TemaEscuro. Choosing
 * a picture only previews it and records its path. When the edit button is pressed and ValidaDados
 * passes, that file is uploaded to Firebase Storage, the returned download address and the parsed
 * form values are written onto the same User object, and SQLUser.Set saves it on a background
 * task. Two confirmed delete handlers remove either the profile or the user's data, and both
 * buttons stay disabled while any save or delete runs.
 */
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Firebase.Auth;
using Firebase.Storage;
using System.Threading;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using User = PAP_GoFast_Desktop.ClassesEntidade.User;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    using Profile = PAP_GoFast_Desktop.ClassesEntidade.Profile;
    using User = PAP_GoFast_Desktop.ClassesEntidade.User;
    /// <summary>
    /// Interaction logic for WindowUsersEdit.xaml
    /// </summary>
    public partial class WindowUsersEdit : Window
    {
        /// <summary>
        /// The profile's own User object: on save the form values are written into this instance in
        /// place, so the object the caller holds is changed too.
        /// </summary>
        User user = null;
        /// <summary>
        /// Refers to the same User object as user; it is the value the delete-all handler passes to
        /// SQLUser.DelAll.
        /// </summary>
        User UserDelete = null;
        Profile Profile = null;
        /// <summary>
        /// Path of a picture chosen in the file dialog. It stays empty until a file is picked, and
        /// while it is empty the save handler uploads nothing.
        /// </summary>
        string FilePath = "";

        public WindowUsersEdit(Profile profile)
        {
            InitializeComponent();

            user = profile.User;
            UserDelete = profile.User;
            Profile = profile;
        }

        /// <summary>
        /// Função que define qual a cor do texto e dos botões e Label acinzentadas e qual a cor dos botões e do degrade de laranja
        /// </summary>
        /// <param name="sender">Chamada da função a ser realizada na abertura da Janela</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if(Profile == null)
            {
                ButtonDelete.IsEnabled = false;
            }

            // Shows the stored picture by loading it straight from the address kept on the user.
            ImageProfile.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(user.ProfielPicture));
            textBoxUsername.Text = user.Username;
            textBoxEmail.Text = user.Email;
            textBoxNif.Text = user.Nif.ToString();
            textBoxNome.Text = user.Name;
            // The stored password is put back into the PasswordBox so that saving without retyping
            // keeps it; ValidaDados refuses an empty box.
            textBoxPassword.Password = user.Password;
            // The date is shown through DateTime.ToString, so its text follows the current
            // culture's date format.
            datePicker.Text = user.BornDate.ToString();
            textBoxMorada.Text = user.Address;

            try
            {
                // The zip code is stored as a number and shown as four digits, a hyphen and three
                // digits, so 1234567 becomes 1234-567. A number with fewer than seven digits, such
                // as 123456, makes Substring throw, and the box is left empty.
                textBoxZipCode.Text = user.ZipCode.ToString().Substring(0, 4) + "-" + user.ZipCode.ToString().Substring(4, 3);
            } catch (Exception)
            {
                textBoxZipCode.Text = "";
            }

            // When Settings.TemaEscuro is true, one colour is used for the edit button and for
            // Cor1 and Cor2, with white text and icons. Otherwise a different colour is used with
            // black text. Both branches style the same set of controls.
            if(Settings.TemaEscuro == true)
            {
                ButtonEdit.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#29292e"));


                Cor1.Color = (Color)ColorConverter.ConvertFromString("#29292e");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#29292e");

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


                ButtonDelete.Foreground = Brushes.White;
            } 
            else
            {
                ButtonEdit.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFBC82"));

                Cor1.Color = (Color)ColorConverter.ConvertFromString("#FFFFBC82");
                Cor2.Color = (Color)ColorConverter.ConvertFromString("#FFFFBC82");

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

                ButtonDelete.Foreground = Brushes.Black;
            }
            
        }

        /// <summary>
        /// Função que chama a função Set do SQLUser para alterar
        /// </summary>
        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            // ValidaDados shows its own warning and marks the field that failed, so nothing else
            // happens here when it returns false.
            if(ValidaDados() == true)
            {
                // Both buttons stay disabled until the save finishes or fails, so a second click
                // cannot start another upload or save at the same time.
                ButtonEdit.IsEnabled = false;
                ButtonDelete.IsEnabled = false;

                try
                {
                    // Without a newly chosen file, the stored picture address is kept. Only a file
                    // picked through the dialog is uploaded.
                    if (FilePath == "" && user.ProfielPicture != "https://firebasestorage.googleapis.com/v0/b/gofast-storage.example/o/defaulUserImg.png?alt=media&token=YOUR_DOWNLOAD_TOKEN")
                    {

                    }
                    else if (FilePath == "" && user.ProfielPicture == "https://firebasestorage.googleapis.com/v0/b/gofast-storage.example/o/defaulUserImg.png?alt=media&token=YOUR_DOWNLOAD_TOKEN")
                    {
                        user.ProfielPicture = "https://firebasestorage.googleapis.com/v0/b/gofast-storage.example/o/defaulUserImg.png?alt=media&token=YOUR_DOWNLOAD_TOKEN";
                    }
                    else
                    {
                        // The stream stays open until the end of this block, which comes after the
                        // upload has been awaited.
                        using var stream = File.OpenRead(FilePath);

                        // The uploader account from Settings is signed in to get the token that
                        // the storage client sends with the upload.
                        var auth = new FirebaseAuthProvider(new FirebaseConfig(Settings.FirebaseApiKey));
                        var authLink = await auth.SignInWithEmailAndPasswordAsync(Settings.UploaderEmail, Settings.UploaderPassword);

                        var cancellation = new CancellationTokenSource();

                        // The object path is built from the typed, untrimmed username. For the
                        // username ana it is Users/ana/anaImgP.png, whatever format the chosen
                        // file has.
                        var task = new FirebaseStorage(
                            "gofast-storage.example",
                            new FirebaseStorageOptions
                            {
                                AuthTokenAsyncFactory = () => Task.FromResult(authLink.FirebaseToken),
                                ThrowOnCancel = true
                            })
                            .Child("Users")
                            .Child(textBoxUsername.Text)
                            .Child(textBoxUsername.Text + "ImgP.png")
                            .PutAsync(stream, cancellation.Token);

                        // Awaiting the upload task gives the file's download address, which
                        // becomes the user's picture.
                        user.ProfielPicture = await task;
                    }

                    string zipcode = "";

                    try
                    {
                        // Turns the shown form back into seven digits: 1234-567 gives 1234 plus
                        // 567, so 1234567. The character at index 4 is skipped whatever it is.
                        // Text shorter than eight characters throws and is reported here, and
                        // anything after the eighth character is ignored.
                        zipcode = textBoxZipCode.Text.Substring(0, 4) + textBoxZipCode.Text.Substring(5, 3);
                    } catch(Exception)
                    {
                        MessageBox.Show("Preencha o Codigo Postal Corretamente!");
                        ButtonEdit.IsEnabled = true;
                        ButtonDelete.IsEnabled = true;

                        return;
                    }

                    // Read before the user is changed, so that a refused number changes nothing.
                    int zip = int.Parse(zipcode);
                    // ValidaDados checks only that the NIF has nine characters, so a value that is
                    // not numeric fails here with a FormatException.
                    long nif = long.Parse(textBoxNif.Text.Trim());

                    // Text fields are trimmed before they are saved; the password is stored
                    // exactly as typed.
                    user.Username = textBoxUsername.Text.Trim();
                    user.Email = textBoxEmail.Text.Trim();
                    user.Password = textBoxPassword.Password;
                    user.Name = textBoxNome.Text.Trim();
                    // ValidaDados has already refused an empty date, so SelectedDate has a value
                    // at this point.
                    user.BornDate = datePicker.SelectedDate.Value;
                    user.Address = textBoxMorada.Text.Trim();
                    user.ZipCode = zip;
                    user.Nif = nif;

                    // SQLUser.Set runs on a thread-pool thread so the window keeps responding. The
                    // await returns to the UI thread before Close is called.
                    await Task.Run(() =>
                    {
                        SQLUser.Set(user);
                    });

                    // The window closes only after a successful save. Every failure path below
                    // re-enables the buttons and leaves the window open.
                    Close();
                }
                catch (FormatException)
                {
                    // Reached when the zip digits or the NIF are not numeric. No form text has
                    // been copied into the user yet, but a newly chosen picture may already have
                    // been uploaded and its address set on the user.
                    MessageBox.Show("Coloque um Rating normal (0.0)!", "Dado Inválido", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ButtonEdit.IsEnabled = true;
                    ButtonDelete.IsEnabled = true;

                    return;
                }
                catch (Exception ex)
                {
                    // The picture upload (or the save) failed: the window stays open.
                    MessageBox.Show("Não foi possível guardar o utilizador:\n" + ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                    ButtonEdit.IsEnabled = true;
                    ButtonDelete.IsEnabled = true;

                    return;
                }

                // Reached after a successful save, once Close has already been called.
                ButtonEdit.IsEnabled = true;
                ButtonDelete.IsEnabled = true;
            }
        }

        /// <summary>
        /// Chama a função Del do SQLProfile para apagar o Profile
        /// </summary>
        private async void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Deletion runs only on an explicit Yes; any other answer leaves everything as it was.
            MessageBoxResult Result = MessageBox.Show("Tem a certeza que deseja apagar a conta?\nA ação é IRREVERSÍVEL", "Eliminar a Conta", MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (Result == MessageBoxResult.Yes)
            {
                ButtonEdit.IsEnabled = false;
                ButtonDelete.IsEnabled = false;

                // SQLProfile.Del runs off the UI thread with the profile this window was opened
                // for, and the window then closes.
                await Task.Run(() =>
                {
                    SQLProfile.Del(Profile);
                });

                ButtonEdit.IsEnabled = true;
                ButtonDelete.IsEnabled = true;

                Close();
            }
        }
        
        /// <summary>
        /// Chama a função DelAll do SQLUser para apagar os dados objetivo desta classe
        /// </summary>
        private async void Button_Click_3(object sender, RoutedEventArgs e)
        {
            // Confirmed the same way as the profile deletion, but SQLUser.DelAll is given
            // UserDelete, the profile's user object.
            MessageBoxResult Result = MessageBox.Show("Tem a certeza que deseja apagar todos os dados?\nA ação é IRREVERSÍVEL", "Eliminar Dados", MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (Result == MessageBoxResult.Yes)
            {
                ButtonEdit.IsEnabled = false;
                ButtonDelete.IsEnabled = false;

                await Task.Run(() =>
                {
                    SQLUser.DelAll(UserDelete);
                });

                ButtonEdit.IsEnabled = true;
                ButtonDelete.IsEnabled = true;

                Close();
            }
        }

        /// <summary>
        /// Torna a Moldura da Janela Arrastavel e Fecha-a
        /// </summary>
        private void RectangleTitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove only works while the left button is down.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        private void LabelClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // The filter lists common image types plus all files. The chosen file is only
            // previewed and remembered here; the upload waits for the edit button.
            OpenFileDialog op = new OpenFileDialog();
            op.Title = "Select a picture";
            op.Filter = "JPEG Files (.jpeg)|*.jpeg|PNG Files (.png)|*.png|JPG Files (.jpg)|*.jpg|GIF Files (.gif)|*.gif|All files (*.*)|*.*";

            if (op.ShowDialog() == true)
            {
                var bitmap = new System.Windows.Media.Imaging.BitmapImage();

                bitmap.BeginInit();
                // OnLoad reads the whole image during EndInit, so the preview does not keep the
                // file open.
                bitmap.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                bitmap.UriSource = new Uri(op.FileName);
                bitmap.EndInit();
                ImageProfile.ImageSource = bitmap;
                // A non-empty FilePath is what makes the save handler upload this file.
                FilePath = op.FileName;
            }
        }

        /// <summary>
        /// Checks the fields one at a time in a fixed order and stops at the first one that fails.
        /// It marks that field red, focuses it and shows a warning, while each field that passed
        /// before it is reset to black. True means every check passed.
        /// </summary>
        private bool ValidaDados()
        {
            // Each check compares against the exact empty string, so text made only of spaces
            // passes.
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
                            // Only presence is checked here. The 1234-567 layout is checked when
                            // the save handler splits the text.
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
                                    // The address needs at least five characters; four or fewer
                                    // are refused.
                                    if(textBoxMorada.Text.Length < 5)
                                    {
                                        textBoxMorada.BorderBrush = Brushes.Red;
                                        textBoxMorada.Focus();
                                        MessageBox.Show("O campo Morada tem que se preenchido corretamente!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                                        ButtonEdit.IsEnabled = true;
                                        return false;
                                    } else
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
                                            // The NIF must have exactly nine characters. Digits
                                            // are not checked here; that is left to long.Parse in
                                            // the save handler.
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
