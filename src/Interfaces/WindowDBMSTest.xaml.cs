/*
 * Lets the user test each of five MySQL connection targets and then choose the one the application
 * should use. Each test handler disables the buttons and points the shared static
 * SQL_Connection.DBMS_ACTIVE at its target. It then calls SQL_Connection.OpenConnection on a
 * worker thread, resets DBMS_ACTIVE to DBMS_NULL, and colours the buttons by the result. A lasting
 * target is set only by ButtonClose_Click, which maps the combo box index to a target;
 * Window_Loaded does the reverse, showing the current target by name.
 */
using PAP_GoFast_Desktop.SQL;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PAP_GoFast_Desktop.Interfaces {
    public partial class WindowDBMSTest : Window {
        // ==================================================
        // Global Variables
        // ==================================================
        #region GlobalVariables
        // Debug_local Variable for debug in local context
        private const bool DEBUG_LOCAL = false;
        #endregion GlobalVariables

        // ==================================================
        // Brush Background Colors...etc
        // ==================================================
        #region BackGroundColors
        private Brush ButtonDBMSBackgroundBrushes { get; set; } = null;
        #endregion Brush Background Colors...etc



        // ==================================================
        // Constuctor(s)
        // ==================================================
        #region Constructors
        public WindowDBMSTest() {
            // Init GUI (wxs)
            InitializeComponent();
        }
        #endregion Constructors

        // ==================================================
        // Window Code
        // ==================================================
        #region WindowCode
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // The first test button's default brush is kept here before any handler recolours it.
            ButtonDBMSBackgroundBrushes = ButtonBDtestMySqlLocalCasa.Background;
            // Selection is by item text; a DBMS_ACTIVE value matching none of the five cases
            // leaves the combo box as it was.
            switch (SQL_Connection.DBMS_ACTIVE) {
                case (int)Enums.SQLDbms.MySQLLocalCasa:
                    ComboBoxDBMS.Text = "MySQLLocalCasa";
                    break;
                case (int)Enums.SQLDbms.MySQLLocalEscola:
                    ComboBoxDBMS.Text = "MySQLLocalEscola";
                    break;
                case (int)Enums.SQLDbms.MySQLIberweb:
                    ComboBoxDBMS.Text = "MySQLIberweb";
                    break;
                case (int)Enums.SQLDbms.MySQLEscola:
                    ComboBoxDBMS.Text = "MySQLEscola";
                    break;
                case (int)Enums.SQLDbms.MySQLEscolaE:
                    ComboBoxDBMS.Text = "MySQLEscolaE";
                    break;
            }
        }

        private async void ButtonBDtestMySqlLocalCasa_Click(object sender, RoutedEventArgs e) {
            // Disabling every button first, Close included, stops a second test or a close from
            // changing DBMS_ACTIVE while this test is in flight.
            ButtonsStatus(false);
            WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_connecting4"));
            // The target is placed in the shared static before OpenConnection runs, because the
            // call itself takes no argument.
            SQL_Connection.DBMS_ACTIVE = (int)Enums.SQLDbms.MySQLLocalCasa;
            System.Data.Common.DbConnection connectionIsSuccess = null;
            // Running the open on the thread pool keeps the UI thread free so the connecting
            // animation keeps playing. The awaited continuation resumes on the UI thread, where
            // the controls below are updated.
            await Task.Run(() => {
                // The result is written into the captured local, and a null result is treated as
                // failure below.
                connectionIsSuccess = SQL_Connection.OpenConnection();
            });
            // The reset runs on both outcomes, so a test never leaves the application pointed at
            // the tested target; only ButtonClose_Click makes a lasting choice.
            SQL_Connection.DBMS_ACTIVE = SQL_Connection.DBMS_NULL; // Force dbms criteria
            // Success paints this button green and the other four red, while failure leaves
            // colours from earlier tests untouched. For example, if LocalCasa succeeds and Escola
            // then fails, LocalCasa stays green.
            if (connectionIsSuccess != null) {
                ButtonsStatus(true);
                ButtonBDtestMySqlLocalCasa.Background = Brushes.Green;
                WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_sucess2"));
                ButtonBDtestMySqlLocalEscola.Background = Brushes.Red;
                ButtonBDtestMySqlEscola.Background = Brushes.Red;
                ButtonBDtestMySqlEscolaE.Background = Brushes.Red;
                ButtonBDtestMySqlIberweb.Background = Brushes.Red;
            } else {
                WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_pushButton"));
                // On failure, the text held in SQL_Connection.ClipboardText is copied to the
                // system clipboard before the buttons are re-enabled.
                Clipboard.SetText(SQL_Connection.ClipboardText);
                ButtonsStatus(true);
            }
        }

        /// <summary>
        /// Same sequence as ButtonBDtestMySqlLocalCasa_Click, with MySQLLocalEscola as the target
        /// and its own button turned green on success.
        /// </summary>
        private async void ButtonBDtestMySqlLocalEscola_Click(object sender, RoutedEventArgs e) {
            ButtonsStatus(false);
            WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_connecting4"));
            SQL_Connection.DBMS_ACTIVE = (int)Enums.SQLDbms.MySQLLocalEscola;
            System.Data.Common.DbConnection connectionIsSuccess = null;
            await Task.Run(() => {
                connectionIsSuccess = SQL_Connection.OpenConnection();
            });
            SQL_Connection.DBMS_ACTIVE = SQL_Connection.DBMS_NULL; // Force dbms criteria
            if (connectionIsSuccess != null) {
                ButtonsStatus(true);
                ButtonBDtestMySqlLocalEscola.Background = Brushes.Green;
                WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_sucess2"));
                ButtonBDtestMySqlLocalCasa.Background = Brushes.Red;
                ButtonBDtestMySqlEscola.Background = Brushes.Red;
                ButtonBDtestMySqlEscolaE.Background = Brushes.Red;
                ButtonBDtestMySqlIberweb.Background = Brushes.Red;
            } else {
                WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_pushButton"));
                Clipboard.SetText(SQL_Connection.ClipboardText);
                ButtonsStatus(true);
            }
        }

        /// <summary>
        /// Same sequence as ButtonBDtestMySqlLocalCasa_Click, with MySQLEscola as the target and
        /// its own button turned green on success.
        /// </summary>
        private async void ButtonBDtestMySqlEscola_Click(object sender, RoutedEventArgs e) {
            ButtonsStatus(false);
            WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_connecting4"));
            SQL_Connection.DBMS_ACTIVE = (int)Enums.SQLDbms.MySQLEscola;
            System.Data.Common.DbConnection connectionIsSuccess = null;
            await Task.Run(() => {
                connectionIsSuccess = SQL_Connection.OpenConnection();
            });
            SQL_Connection.DBMS_ACTIVE = SQL_Connection.DBMS_NULL; // Force dbms criteria
            if (connectionIsSuccess != null) {
                ButtonsStatus(true);
                ButtonBDtestMySqlEscola.Background = Brushes.Green;
                WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_sucess2"));
                ButtonBDtestMySqlLocalCasa.Background = Brushes.Red;
                ButtonBDtestMySqlLocalEscola.Background = Brushes.Red;
                ButtonBDtestMySqlEscolaE.Background = Brushes.Red;
                ButtonBDtestMySqlIberweb.Background = Brushes.Red;
            } else {
                WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_pushButton"));
                Clipboard.SetText(SQL_Connection.ClipboardText);
                ButtonsStatus(true);
            }
        }

        /// <summary>
        /// Same sequence as ButtonBDtestMySqlLocalCasa_Click, with MySQLEscolaE as the target and
        /// its own button turned green on success.
        /// </summary>
        private async void ButtonBDtestMySqlEscolaE_Click(object sender, RoutedEventArgs e) {
            ButtonsStatus(false);
            WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_connecting4"));
            SQL_Connection.DBMS_ACTIVE = (int)Enums.SQLDbms.MySQLEscolaE;
            System.Data.Common.DbConnection connectionIsSuccess = null;
            await Task.Run(() => {
                connectionIsSuccess = SQL_Connection.OpenConnection();
            });
            SQL_Connection.DBMS_ACTIVE = SQL_Connection.DBMS_NULL; // Force dbms criteria
            if (connectionIsSuccess != null) {
                ButtonsStatus(true);
                ButtonBDtestMySqlEscolaE.Background = Brushes.Green;
                WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_sucess2"));
                ButtonBDtestMySqlLocalCasa.Background = Brushes.Red;
                ButtonBDtestMySqlLocalEscola.Background = Brushes.Red;
                ButtonBDtestMySqlEscola.Background = Brushes.Red;
                ButtonBDtestMySqlIberweb.Background = Brushes.Red;
            } else {
                WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_pushButton"));
                Clipboard.SetText(SQL_Connection.ClipboardText);
                ButtonsStatus(true);
            }
        }

        /// <summary>
        /// Same sequence as ButtonBDtestMySqlLocalCasa_Click, with MySQLIberweb as the target and
        /// its own button turned green on success.
        /// </summary>
        private async void ButtonBDtestMySqlIberweb_Click(object sender, RoutedEventArgs e) {
            ButtonsStatus(false);
            WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_connecting4"));
            SQL_Connection.DBMS_ACTIVE = (int)Enums.SQLDbms.MySQLIberweb;
            System.Data.Common.DbConnection connectionIsSuccess = null;
            await Task.Run(() => {
                connectionIsSuccess = SQL_Connection.OpenConnection();
            });
            SQL_Connection.DBMS_ACTIVE = SQL_Connection.DBMS_NULL; // Force dbms criteria
            if (connectionIsSuccess != null) {
                ButtonsStatus(true);
                ButtonBDtestMySqlIberweb.Background = Brushes.Green;
                WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_sucess2"));
                ButtonBDtestMySqlLocalCasa.Background = Brushes.Red;
                ButtonBDtestMySqlLocalEscola.Background = Brushes.Red;
                ButtonBDtestMySqlEscola.Background = Brushes.Red;
                ButtonBDtestMySqlEscolaE.Background = Brushes.Red;
            } else {
                WpfAnimatedGif.ImageBehavior.SetAnimatedSource(Image, (ImageSource)TryFindResource("conn_pushButton"));
                Clipboard.SetText(SQL_Connection.ClipboardText);
                ButtonsStatus(true);
            }
        }

        /// <summary>
        /// Toggles the five test buttons and Close together. The handlers call it with false before
        /// a test and with true on both outcomes, so a failed test does not leave the window
        /// locked.
        /// </summary>
        private void ButtonsStatus(bool ativar) {
            if (ativar) {
                ButtonBDtestMySqlLocalCasa.IsEnabled = true;
                ButtonBDtestMySqlLocalEscola.IsEnabled = true;
                ButtonBDtestMySqlEscola.IsEnabled = true;
                ButtonBDtestMySqlEscolaE.IsEnabled = true;
                ButtonBDtestMySqlIberweb.IsEnabled = true;
                ButtonClose.IsEnabled = true;
            } else {
                ButtonBDtestMySqlLocalCasa.IsEnabled = false;
                ButtonBDtestMySqlLocalEscola.IsEnabled = false;
                ButtonBDtestMySqlEscola.IsEnabled = false;
                ButtonBDtestMySqlEscolaE.IsEnabled = false;
                ButtonBDtestMySqlIberweb.IsEnabled = false;
                ButtonClose.IsEnabled = false;
            }
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e) {
            // Maps the combo box position, not its text, to a target: index 2 selects MySQLIberweb
            // and index 3 MySQLEscola, an order that differs from the test buttons. With nothing
            // selected (index -1), no case matches and DBMS_ACTIVE keeps its value, which is
            // DBMS_NULL after any test.
            switch (ComboBoxDBMS.SelectedIndex) {
                case 0: SQL_Connection.DBMS_ACTIVE = ((int)Enums.SQLDbms.MySQLLocalCasa); break;
                case 1: SQL_Connection.DBMS_ACTIVE = ((int)Enums.SQLDbms.MySQLLocalEscola); break;
                case 2: SQL_Connection.DBMS_ACTIVE = ((int)Enums.SQLDbms.MySQLIberweb); break;
                case 3: SQL_Connection.DBMS_ACTIVE = ((int)Enums.SQLDbms.MySQLEscola); break;
                case 4: SQL_Connection.DBMS_ACTIVE = ((int)Enums.SQLDbms.MySQLEscolaE); break;
            }
            Close();
        }
        #endregion WindowCode
    }
}
