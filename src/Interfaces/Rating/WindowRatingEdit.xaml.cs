/*
 * A dialog that inserts, edits or deletes one rating, with the mode set by the SQL_Connection
 * constant passed to the constructor. Window_Loaded sets the captions for that mode and, for
 * update and delete, fills the fields from the given rating. It then saves the description box's
 * background. ButtonAction_Click validates through ValidaDados for insert and update, writes the
 * field values into a rating, calls the SQLRating method for the mode and closes the window.
 * ValidaDados turns the first invalid field red and puts the saved brush back on fields that pass,
 * so the brush must be captured on load before any validation.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using PAP_GoFast_Desktop.SQL;

namespace PAP_GoFast_Desktop.Interfaces.Rating
{
    /// <summary>
    /// Interaction logic for WindowRatingEdit.xaml
    /// </summary>
    public partial class WindowRatingEdit : Window
    {
        /// <summary>
        /// Holds textboxDescri's background as it was at load. ValidaDados uses it to clear the red
        /// marking from fields that pass.
        /// </summary>
        public Brush FieldBackgroundColor { get; private set; }
        /// <summary>
        /// One of the SQL_Connection DML constants, or -1 until the constructor runs. A value that
        /// no case matches leaves the default captions, and the action button then only closes the
        /// window.
        /// </summary>
        private int SqlDml { get; set; } = -1;

        /// <summary>
        /// Insert replaces this with a new rating. Update writes the edited values into the same
        /// object the caller passed in.
        /// </summary>
        private ClassesEntidade.Rating Rating { get; set; } = null;

        public WindowRatingEdit(int sqlDml, ClassesEntidade.Rating rating)
        {
            InitializeComponent();

            SqlDml = sqlDml;
            Rating = rating;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
     
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    buttonAction.Content = "Inserir";
                    this.Title = "Inserir Avaliação";

                    LabelNome.Content = "Inserir Avaliação";

                    // Insert mode leaves every field empty and only moves the focus.
                    textboxDescri.Focus();
                    break;
                case SQL_Connection.SQL_UPDATE:
                    buttonAction.Content = "Alterar";
                    this.Title = "Editar Avaliação";

                    LabelNome.Content = "Editar Avaliação";

                    textboxDescri.Text = Rating.Descri;
                    textboxValue.Text = Rating.Value.ToString();

                    // Rating.Color holds the text of Color.ToString(), an ARGB hex string such as
                    // "#FFFF0000", which ColorConverter parses back. Text it cannot parse throws
                    // here.
                    Color color = (Color)ColorConverter.ConvertFromString(Rating.Color);
                    colorPicker.SelectedColor = color;

                    break;
                case SQL_Connection.SQL_DELETE:
                    buttonAction.Content = "Eliminar";
                    this.Title = "Eliminar Avaliação";

                    LabelNome.Content = "Eliminar Avaliação";

                    textboxDescri.Text = Rating.Descri;

                    Color color2 = (Color)ColorConverter.ConvertFromString(Rating.Color);
                    colorPicker.SelectedColor = color2;

                    textboxValue.Text = Rating.Value.ToString();

                    // Delete mode only displays the record, because ButtonAction_Click never reads
                    // the fields back for a delete.
                    textboxDescri.IsEnabled = false;
                    this.colorPicker.IsEnabled = false;
                    break;
                default:
                    // The message box is shown only when Settings.DEBUG_GERAL is set, so otherwise
                    // an unknown mode passes silently.
                    if (Settings.DEBUG_GERAL) { MessageBox.Show("SqlDml Indeterminado: " + SqlDml.ToString(), this.Name + " - Load - switch(SqlDml)", MessageBoxButton.OK, MessageBoxImage.Error); }
                    break;
            }
            // This is captured after the switch, so it is the brush textboxDescri has once loading
            // is done, before any red marking.
            FieldBackgroundColor = textboxDescri.Background;
        }
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Failed validation returns early, so the window stays open for correction. A successful
        /// insert or update, or any delete attempt, reaches Close.
        /// </summary>
        private void ButtonAction_Click(object sender, RoutedEventArgs e)
        {
            switch (SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    if (ValidaDados())
                    {
                        // The new rating gets id -1. Neither int.Parse nor SelectedColor.Value can
                        // fail here, because ValidaDados has already checked both with TryParse
                        // and a null test.
                        Rating = new ClassesEntidade.Rating(-1, textboxDescri.Text, int.Parse(textboxValue.Text), colorPicker.SelectedColor.Value.ToString());
                        SQL.SQLRating.Add(Rating);
                    }
                    else { return; }
                    break;
                case SQL_Connection.SQL_UPDATE:
                    if (ValidaDados())
                    {
                        Rating.Descri = textboxDescri.Text;
                        Rating.Value = int.Parse(textboxValue.Text);
                        Rating.Color = colorPicker.SelectedColor.Value.ToString();
                        SQL.SQLRating.Set(Rating); }
                    else { return; }
                    break;
                case SQL_Connection.SQL_DELETE:
                    // Del runs only when the integrity check returns false. Otherwise nothing is
                    // deleted and the window still closes.
                    if (SQL.SQLRating.CheckRelationalIntegrityViolation(Rating) == false)
                    {
                        SQL.SQLRating.Del(Rating);
                    }
                    break;
            }
            Close();
        }

        /// <summary>
        /// The regex is anchored only at the start and is tested against each typed chunk, not the
        /// whole box. Typing "a" passes, while "1" or "é" is blocked.
        /// </summary>
        private void txtLastName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("^[a-zA-Z]");
            if (!regex.IsMatch(e.Text))
            e.Handled = true;
        }

        /// <summary>
        /// Marks the input handled, which blocks it, when it contains any non-digit. "7" goes
        /// through, while "-" or "," is rejected, so only non-negative digits can be typed.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// Checks the fields in the order description, value, colour and stops at the first
        /// failure, which it focuses and reports. Fields after the failing one keep whatever
        /// background they had.
        /// </summary>
        private bool ValidaDados()
        {
            if (textboxDescri.Text == "")
            {
                textboxDescri.Background = Brushes.Red;
                textboxDescri.Focus();
                MessageBox.Show("O campo Descrição tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                // The description passed, so its earlier red marking is cleared before the next
                // field is checked.
                textboxDescri.Background = FieldBackgroundColor;
                if (textboxValue.Text == "")
                {
                    textboxValue.Background = Brushes.Red;
                    textboxValue.Focus();
                    MessageBox.Show("O campo Value tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
                else
                {
                    // "100" passes; "150", or text that is not a whole number, is refused.
                    if (!int.TryParse(textboxValue.Text, out int valor) || valor > 100)
                    {
                        textboxValue.Background = Brushes.Red;
                        textboxValue.Focus();
                        MessageBox.Show("O campo Value tem que ser um número de no maximo 100!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                    else
                    {
                        textboxValue.Background = FieldBackgroundColor;
                        // SelectedColor is a nullable Color, and it is null when the picker has no
                        // selection.
                        if (colorPicker.SelectedColor == null)
                        {
                            colorPicker.Background = Brushes.Red;
                            colorPicker.Focus();
                            MessageBox.Show("O campo Cor tem que ser preenchido!", "Campo obrigatório", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return false;
                        }
                        else
                        {
                            colorPicker.Background = FieldBackgroundColor;
                        }
                        return true;
                    }
                }
            }
        }
    }
}
