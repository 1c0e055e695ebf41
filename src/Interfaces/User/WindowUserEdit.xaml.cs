/*
 * Drives one window that inserts, edits or deletes a user record, depending on the operation code
 * and user object passed to the constructor. On load, Window_Loaded labels the window for that
 * operation and, for edit and delete, copies the user's data into the form; delete also locks
 * every input. When the action button is clicked, ButtonAction_Click runs ValidaDados for insert
 * and edit, uploads a chosen picture to Firebase Storage to get its URL, builds or changes the
 * user object, and hands it to SQLUser; delete goes straight to SQLUser after a relational check.
 * The picture path picked in selectImage_Click and the background brush saved at load are the
 * state shared between these steps.
 */
using Firebase.Auth;
using Firebase.Storage;
using Microsoft.Win32;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PAP_GoFast_Desktop.Interfaces.User
{
    public partial class WindowUserEdit : Window
    {
        /// <summary>
        /// Brush captured from textboxEmail at the end of Window_Loaded; ValidaDados paints a field
        /// back to it once that field passes, so it must be set before the first validation.
        /// </summary>
        public Brush FieldBackgroundColor { get; private set; }
        /// <summary>
        /// Operation code compared with the SQL_Connection insert, update and delete constants; -1
        /// matches none of them, so Window_Loaded takes its default branch and ButtonAction_Click
        /// only closes the window.
        /// </summary>
        private int SqlDml { get; set; } = -1;
        /// <summary>
        /// Local path of a picture picked in selectImage_Click; the empty string means no new
        /// picture was chosen, and both save branches test for exactly that value.
        /// </summary>
        private string FilePath = "";
        /// <summary>
        /// Record shown by the window; for edit it is changed in place and then saved, for insert
        /// it is replaced by a newly built object.
        /// </summary>
        private ClassesEntidade.User user { get; set; } = null;

        /// <summary>
        /// Only stores its arguments; the form is filled later in Window_Loaded, once the controls
        /// are loaded.
        /// </summary>
        public WindowUserEdit(int sqlDml, ClassesEntidade.User user)
        {
            InitializeComponent();
            SqlDml = sqlDml;
            this.user = user;
        }

        //----1-------------------------------------------------------------------------------------
        //Ao iniciar a janela faz algumas coisas com base na opção da janela

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each branch sets the button text, window title and heading label for its operation.
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    buttonAction.Content = "Inserir";
                    Title = "Inserir Utilizador";
                    LabelNome.Content = "Inserir Utilizador";
                    textboxRating.Focus();
                    // DisplayDate only decides which month the calendar opens on; no date is
                    // selected, so ValidaDados still asks for one.
                    datepickerData.DisplayDate = new DateTime(2011, 1, 1);
                    break;
                case SQL_Connection.SQL_UPDATE:
                    buttonAction.Content = "Alterar";
                    Title = "Editar Utilizador";
                    LabelNome.Content = "Editar Utilizador";
                    if (user != null)
                    {
                        // The username is written again a few lines below without Trim, and that
                        // later value is what ends up in the box.
                        textboxUsername.Text = user.Username.Trim();
                        textboxEmail.Text = user.Email;
                        textboxNif.Text = user.Nif.ToString();
                        textboxNome.Text = user.Name;
                        textboxUsername.Text = user.Username;
                        // The stored picture URL is loaded straight into the image control;
                        // FilePath stays empty, so a save keeps this URL unless a new file is
                        // picked.
                        imageProfile.Source = new BitmapImage(new Uri(user.ProfielPicture));
                        // Gender codes 1, 2 and 3 map to radioM, radioF and radioO; any other
                        // value leaves all three unchecked.
                        if (user.Gender == 1)
                            radioM.IsChecked = true;
                        if (user.Gender == 2)
                            radioF.IsChecked = true;
                        if (user.Gender == 3)
                            radioO.IsChecked = true;
                        datepickerData.Text = user.BornDate.ToString();
                        textboxMorada.Text = user.Address;
                        // The zip code is held as one integer and split by position: 1234567 gives
                        // "1234" and "567". ToString must give at least 7 digits, or Substring
                        // throws ArgumentOutOfRangeException.
                        textboxCodigoPostalE.Text = user.ZipCode.ToString().Substring(0, 4);
                        textboxCodigoPostalD.Text = user.ZipCode.ToString().Substring(4, 3);
                        if (user.Rating == 0)
                        {
                            textboxRating.Text = "0";
                        }
                        else
                        {
                            textboxRating.Text = user.Rating.ToString();
                        }
                        textboxNif.Focus();
                    }
                    else
                    {
                        // With no user to show, the action button is disabled and painted red so
                        // ButtonAction_Click cannot run on a null record.
                        MessageBox.Show("Atenção ao programador.\n User está NULL", this.Name + " - Load - Switch - Update", MessageBoxButton.OK, MessageBoxImage.Hand);
                        buttonAction.Content = "ERRO";
                        buttonAction.Background = Brushes.Red;
                        buttonAction.IsEnabled = false;
                    }

                    break;
                case SQL_Connection.SQL_DELETE:
                    buttonAction.Content = "Eliminar";
                    Title = "Eliminar Utilizador";
                    LabelNome.Content = "Eliminar Utilizador";
                    if (user != null)
                    {
                        textboxUsername.Text = user.Username.Trim();
                        textboxEmail.Text = user.Email;
                        textboxNif.Text = user.Nif.ToString();
                        textboxNome.Text = user.Name;
                        // Unlike the edit branch, the stored password is also copied into the
                        // password box here.
                        textboxPassword.Password = user.Password;
                        textboxUsername.Text = user.Username;
                        imageProfile.Source = new BitmapImage(new Uri(user.ProfielPicture));
                        if (user.Gender == 1)
                            radioM.IsChecked = true;
                        if (user.Gender == 2)
                            radioF.IsChecked = true;
                        if (user.Gender == 3)
                            radioO.IsChecked = true;
                        datepickerData.Text = user.BornDate.ToString();
                        textboxMorada.Text = user.Address;
                        textboxCodigoPostalE.Text = user.ZipCode.ToString().Substring(0, 4);
                        textboxCodigoPostalD.Text = user.ZipCode.ToString().Substring(4, 3);
                        if (user.Rating == 0)
                        {
                            textboxRating.Text = "0";
                        }
                        else
                        {
                            textboxRating.Text = user.Rating.ToString();
                        }
                        textboxNif.Focus();
                    }
                    else
                    {
                        MessageBox.Show("Atenção ao programador.\n User está NULL", this.Name + " - Load - Switch - Update", MessageBoxButton.OK, MessageBoxImage.Hand);
                        buttonAction.Content = "ERRO";
                        buttonAction.Background = Brushes.Red;
                        buttonAction.IsEnabled = false;
                    }

                    // Delete only shows the record: every input and the picture button are
                    // disabled, so the data cannot be changed before deletion.
                    textboxEmail.IsEnabled = false;
                    textboxNif.IsEnabled = false;
                    textboxNome.IsEnabled = false;
                    textboxPassword.IsEnabled = false;
                    textboxUsername.IsEnabled = false;
                    radioF.IsEnabled = false;
                    radioM.IsEnabled = false;
                    radioO.IsEnabled = false;
                    datepickerData.IsEnabled = false;
                    textboxMorada.IsEnabled = false;
                    textboxCodigoPostalE.IsEnabled = false;
                    textboxCodigoPostalD.IsEnabled = false;
                    selectImage.IsEnabled = false;
                    textboxRating.IsEnabled = false;
                    break;
                default:
                    // An unknown operation code is only reported when the debug setting is on;
                    // otherwise the window opens with its default labels.
                    if (Settings.DEBUG_GERAL)
                        MessageBox.Show("SqlDml Indeterminado: " + SqlDml.ToString(), this.Name + " - Load - switch(SqlDml)", MessageBoxButton.OK, MessageBoxImage.Hand);
                    break;
            }
            // Taken after the switch, so the brush is the email box's background as styled when
            // the window loads.
            FieldBackgroundColor = textboxEmail.Background;
        }

        //----2-------------------------------------------------------------------------------------
        //Faz o evento de fechar a janela

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        //----3-------------------------------------------------------------------------------------
        //Faz dependendo da opção da janela

        private async void ButtonAction_Click(object sender, RoutedEventArgs d)
        {
            // Insert and edit both return early if validation fails or a save throws, which keeps
            // the window open; only a branch that reaches break falls through to Close.
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    if (ValidaDados())
                    {
                        try
                        {
                            string urlImagem;

                            // With no picture chosen, the user gets the fixed default image URL
                            // and nothing is uploaded.
                            if (FilePath == "")
                            {
                                urlImagem = "https://firebasestorage.googleapis.com/v0/b/storage-bucket.example/o/defaulUserImg.png?alt=media&token=YOUR_DOWNLOAD_TOKEN";
                            }
                            else
                            {
                                // The file stays open until the end of this else block, which
                                // covers the whole upload.
                                using var stream = File.OpenRead(FilePath);

                                var auth = new FirebaseAuthProvider(new FirebaseConfig(Settings.FirebaseApiKey));
                                // The upload signs in with the configured uploader account, not
                                // the user being created; its token is passed to storage through
                                // AuthTokenAsyncFactory.
                                var authLink = await auth.SignInWithEmailAndPasswordAsync(Settings.UploaderEmail, Settings.UploaderPassword);
                                var cancellation = new CancellationTokenSource();

                                // The picture is stored under Users/<username>/<username>ImgP.png,
                                // so a second upload with the same username writes to the same
                                // path.
                                var task = new FirebaseStorage(
                                    "storage-bucket.example",
                                    new FirebaseStorageOptions
                                    {
                                        AuthTokenAsyncFactory = () => Task.FromResult(authLink.FirebaseToken),
                                        ThrowOnCancel = true
                                    }
                                    )
                                    .Child("Users")
                                    .Child(textboxUsername.Text)
                                    .Child(textboxUsername.Text + "ImgP.png")
                                    .PutAsync(stream, cancellation.Token);
                                // Awaiting the upload task gives the download URL of the stored
                                // file, which becomes the user's picture URL.
                                urlImagem = await task;
                            }

                            
                            double rating;

                            // An empty rating box is saved as 0; any other text must parse as a
                            // double, or the FormatException handler below shows the rating
                            // warning.
                            if (textboxRating.Text == string.Empty)
                            {
                                rating = 0;
                            }
                            else
                            {
                                rating = double.Parse(textboxRating.Text);
                            }

                            // Stays 0 when no gender radio button is checked; with several
                            // checked, the last test wins.
                            int Genero = 0;
                            if (radioM.IsChecked == true)
                                Genero = 1;
                            if (radioF.IsChecked == true)
                                Genero = 2;
                            if (radioO.IsChecked == true)
                                Genero = 3;

                            // The two zip boxes are joined as text and parsed as one integer:
                            // "1234" and "567" give 1234567.
                            string zipcode = textboxCodigoPostalE.Text + textboxCodigoPostalD.Text;

                            // -1 is passed as the first constructor argument; the form values go
                            // in the order the constructor takes them, and SelectedDate.Value is
                            // safe here because ValidaDados required a date.
                            user = new ClassesEntidade.User(
                                -1,
                                textboxUsername.Text,
                                textboxEmail.Text,
                                textboxPassword.Password,
                                textboxNome.Text,
                                Genero,
                                datepickerData.SelectedDate.Value,
                                textboxMorada.Text,
                                int.Parse(zipcode),
                                long.Parse(textboxNif.Text),
                                urlImagem,
                                rating
                                );
                            SQLUser.Add(user);

                        }
                        catch (FormatException)
                        {
                            // Any FormatException in the try block lands here, including failed
                            // parses of the zip code and Nif, and the message always refers to the
                            // rating.
                            MessageBox.Show("Coloque um Rating normal (0.0)!", "Dado Inválido", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                        catch (Exception ex)
                        {
                            // The picture upload (or the save) failed: the window stays open.
                            MessageBox.Show("Não foi possível guardar o utilizador:\n" + ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }
                    }
                    else
                        return;
                    break;
                // Edit writes form values onto the same user object that was passed in, then saves
                // it with SQLUser.Set.
                case SQL_Connection.SQL_UPDATE:
                    if (ValidaDados())
                    {
                        try
                        {
                            //Aqui dois if, mas primeiro: caso não alterar a imagem e a imagem anterior feita manualmente então deixa como está.
                            //                            caso não alterar a imagem e a imagem anterior ser a imagem predefinida então mete o Link para o utilizador.
                            if (FilePath == "" && user.ProfielPicture != "https://firebasestorage.googleapis.com/v0/b/storage-bucket.example/o/defaulUserImg.png?alt=media&token=YOUR_DOWNLOAD_TOKEN")
                            {
                                //keep image
                            }
                            else if (FilePath == "" && user.ProfielPicture == "https://firebasestorage.googleapis.com/v0/b/storage-bucket.example/o/defaulUserImg.png?alt=media&token=YOUR_DOWNLOAD_TOKEN")
                            {
                                user.ProfielPicture = "https://firebasestorage.googleapis.com/v0/b/storage-bucket.example/o/defaulUserImg.png?alt=media&token=YOUR_DOWNLOAD_TOKEN";
                            }
                            else
                            {
                                // Same upload as in insert: same account and same storage path,
                                // using the username now in the form, so renaming a user also
                                // moves where the new picture is stored.
                                using var stream = File.OpenRead(FilePath);

                                var auth = new FirebaseAuthProvider(new FirebaseConfig(Settings.FirebaseApiKey));
                                var authLink = await auth.SignInWithEmailAndPasswordAsync(Settings.UploaderEmail, Settings.UploaderPassword);
                                var cancellation = new CancellationTokenSource();

                                var task = new FirebaseStorage(
                                    "storage-bucket.example",
                                    new FirebaseStorageOptions
                                    {
                                        AuthTokenAsyncFactory = () => Task.FromResult(authLink.FirebaseToken),
                                        ThrowOnCancel = true
                                    }
                                    )
                                    .Child("Users")
                                    .Child(textboxUsername.Text)
                                    .Child(textboxUsername.Text + "ImgP.png")
                                    .PutAsync(stream, cancellation.Token);
                                // The URL is set on the user before the later parses; if one of
                                // them throws, the object passed in already holds the new URL even
                                // though nothing is saved.
                                user.ProfielPicture = await task;
                            }

                            // Nullable here so an empty box can be told apart from an entered
                            // value; it still becomes 0 when assigned below.
                            double? rating;

                            if (textboxRating.Text == string.Empty)
                            {
                                rating = null;
                            }
                            else
                            {
                                rating = double.Parse(textboxRating.Text);
                            }

                            // Gender only changes when a radio button is checked; with none
                            // checked, the stored code stays as it was.
                            if (radioM.IsChecked == true)
                                user.Gender = 1;
                            if (radioF.IsChecked == true)
                                user.Gender = 2;
                            if (radioO.IsChecked == true)
                                user.Gender = 3;

                            string zipcode = textboxCodigoPostalE.Text + textboxCodigoPostalD.Text;
                            // Read before the fields below are changed, so that a refused number leaves them.
                            int zip = int.Parse(zipcode);
                            // The Nif is trimmed before parsing, so surrounding spaces are
                            // accepted; any other text fails with FormatException.
                            long nif = long.Parse(textboxNif.Text.Trim());

                            // Text fields are trimmed before they are stored, while the password
                            // is kept exactly as typed.
                            user.Username = textboxUsername.Text.Trim();
                            user.Email = textboxEmail.Text.Trim();
                            user.Password = textboxPassword.Password;
                            user.Name = textboxNome.Text.Trim();
                            user.BornDate = datepickerData.SelectedDate.Value;
                            user.Address = textboxMorada.Text.Trim();
                            user.ZipCode = zip;
                            user.Nif = nif;
                            user.Rating = rating ?? 0;
                            SQLUser.Set(user);
                        }
                        catch (FormatException)
                        {
                            MessageBox.Show("Coloque um Rating normal (0.0)!", "Dado Inválido", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                        catch (Exception ex)
                        {
                            // The picture upload (or the save) failed: the window stays open.
                            MessageBox.Show("Não foi possível guardar o utilizador:\n" + ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }
                    }
                    else
                        return;

                    break;
                // Delete skips validation; the record is removed only when SQLUser reports no
                // relational integrity violation, and the window closes either way.
                case SQL_Connection.SQL_DELETE:
                    if (!SQLUser.CheckRelationalIntegrityViolation(user))
                    {
                        SQLUser.Del(user);
                    }
                    break;
            }
            Close();
        }

        //----4-------------------------------------------------------------------------------------
        //Faz o evento de selecionar a imagem

        private void selectImage_Click(object sender, RoutedEventArgs d)
        {
            // Lets the user pick one image file; cancelling leaves both the shown picture and
            // FilePath unchanged.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Select a picture";
            openFileDialog.Filter = "JPEG Files (.jpeg)|*.jpeg|PNG Files (.png)|*.png|JPG Files (.jpg)|*.jpg|GIF Files (.gif)|*.gif|All files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == true)
            { //Se abrir a janela
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                // OnLoad reads the whole image into memory when EndInit runs, so the file is not
                // held open for the rest of the window's life.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.UriSource = new Uri(openFileDialog.FileName);
                bitmap.EndInit();
                imageProfile.Source = bitmap;
                // The upload happens later, on save; picking a file only previews it and records
                // the path.
                FilePath = openFileDialog.FileName; // caminho do ficheiro
            }
        }

        //----5-------------------------------------------------------------------------------------
        //Faz somente números e se conter o ponto vai os números após o ponto

        private void Double_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Checks each piece of typed text on its own, not the whole box: a single digit, '.'
            // or ',' is let through and letters are blocked, but the box's full contents are never
            // checked here.
            Regex regex = new Regex("^[.][0-9]+$|^[0-1.]*[.,]{0,1}[0-9]*$");
            e.Handled = !regex.IsMatch(e.Text);
        }

        //----6----------------------
        //Faz somente números nos sitios onde estar

        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // Blocks any input that holds a non-digit character; pasted text does not pass through
            // this event.
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        //----7----------------------
        //Faz somente letras

        private void txtLastName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Only the first character of the input is tested, so a typed space, digit or accented
            // letter is blocked while a multi-character input that starts with a letter gets
            // through.
            if (!Regex.IsMatch(e.Text, "^[a-zA-Z]"))
            {
                e.Handled = true;
            }
        }

        //----8----------------------
        //Faz as validações dos campos

        private bool ValidaDados()
        {
            //VALIDAÇÃO OBRIGATÓRIA
            if (textboxNif.Text == "")
            {
                // Checks fields from top to bottom and stops at the first failure: that field
                // turns red, takes focus and a message is shown. Fields already passed get their
                // normal background back, while fields after the failing one are not touched.
                textboxNif.Background = Brushes.Red;
                textboxNif.Focus();
                MessageBox.Show("O campo Nif tem que se preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                textboxNif.Background = FieldBackgroundColor;

                if (textboxEmail.Text == "")
                {
                    textboxEmail.Background = Brushes.Red;
                    textboxEmail.Focus();
                    MessageBox.Show("O campo Email tem que se preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
                else
                {
                    textboxEmail.Background = FieldBackgroundColor;
                    // Runs only after the empty check, so ValidateEmail never sees an empty string
                    // from this path.
                    if (!ValidateEmail())
                    {
                        textboxEmail.Background = Brushes.Red;
                        textboxEmail.Focus();
                        MessageBox.Show("O Email não é valido", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                    else
                    {
                        textboxEmail.Background = FieldBackgroundColor;

                        if (textboxUsername.Text == "")
                        {
                            textboxUsername.Background = Brushes.Red;
                            textboxUsername.Focus();
                            MessageBox.Show("O campo Username tem que se preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return false;
                        }
                        else
                        {
                            textboxUsername.Background = FieldBackgroundColor;

                            // There is no separate empty check for the password; an empty password
                            // simply fails the pattern.
                            if (!ValidatePassword())
                            {
                                textboxPassword.Background = Brushes.Red;
                                textboxPassword.Focus();
                                MessageBox.Show("A Password tem que ter pelo menos:\n - 8 caracteres \n - 1 número\n - 1ª letra maiúscula\n - 1ª minuscula\n - 1 caracter especial", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                                return false;
                            }
                            else
                            {
                                textboxPassword.Background = FieldBackgroundColor;

                                if (textboxNome.Text == "")
                                {
                                    textboxNome.Background = Brushes.Red;
                                    textboxNome.Focus();
                                    MessageBox.Show("O campo Nome tem que se preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                                    return false;
                                }
                                else
                                {
                                    textboxNome.Background = FieldBackgroundColor;

                                    // This check is what allows both save branches to read
                                    // SelectedDate.Value without testing it again.
                                    if (!datepickerData.SelectedDate.HasValue)
                                    {
                                        datepickerData.Background = Brushes.Red;
                                        datepickerData.Focus();
                                        MessageBox.Show("A data de nascimento tem que ser preenchida!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                                        return false;
                                    }
                                    else
                                    {
                                        datepickerData.Background = FieldBackgroundColor;

                                        if (textboxMorada.Text == "")
                                        {
                                            textboxMorada.Background = Brushes.Red;
                                            textboxMorada.Focus();
                                            MessageBox.Show("O campo Morada tem que se preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                                            return false;
                                        }
                                        else
                                        {
                                            textboxMorada.Background = FieldBackgroundColor;

                                            // Only a minimum length is checked; the box's own
                                            // input filter decides which characters can be typed,
                                            // and the parse in ButtonAction_Click is what finally
                                            // rejects non-digits.
                                            if (textboxCodigoPostalE.Text.Length < 4)
                                            {
                                                textboxCodigoPostalE.Background = Brushes.Red;
                                                textboxCodigoPostalE.Focus();
                                                MessageBox.Show("O primeiro campo do Codigo Postal tem que ter 4 digitos!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                                                return false;
                                            }
                                            else
                                            {
                                                textboxCodigoPostalE.Background = FieldBackgroundColor;

                                                // Passing this last check is the only way to return
                                                // true.
                                                if (textboxCodigoPostalD.Text.Length < 3)
                                                {
                                                    textboxCodigoPostalD.Background = Brushes.Red;
                                                    textboxCodigoPostalD.Focus();
                                                    MessageBox.Show("O ultimo campo do Codigo Postal tem que ter 3 digitos!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                                                    return false;
                                                }
                                                else
                                                {
                                                    textboxCodigoPostalD.Background = FieldBackgroundColor;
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

        //-----8.1-------------------------------------------------------------------------------------
        //Validação do email

        private bool ValidateEmail()
        {
            string email = textboxEmail.Text;
            Regex emailRegex = new Regex(@"^([\w.-]+)@([\w-]+)((.(\w){2,3})+)$");
            Match emailMatch = emailRegex.Match(email);
            if (emailMatch.Success)
                return true;
            else
                return false;
        }

        //-----8.2-------------------------------------------------------------------------------------
        //Validação da Password

        private bool ValidatePassword()
        {
            string password = textboxPassword.Password;
            // The lookaheads require at least one lowercase letter, one uppercase letter, one
            // digit and one of !@#$%^&*(), and forbid any character repeated three or more times
            // in a row; with at least 8 characters overall, "Abcdef1!" passes and "Aaaa1!xy" fails
            // on "aaa".
            Regex UpperCase = new Regex(@"^(?=.*[a-z])(?=.*[A-Z])(?=.*\d)(?=.*[!@#$%^&*()])(?!.*textboxUsername.Text)(?!.*(.)\1{2,}).{8,}$");
            Match passwordMatch = UpperCase.Match(password);
            if (passwordMatch.Success)
                return true;
            else
                return false;
        }
    }
}
