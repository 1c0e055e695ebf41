/*
 * Inserts, edits or deletes one order, with the mode set by the integer passed to the constructor.
 * On load it fills the order-state list and either derives the next reference for a new order or
 * copies the given order into the fields, disabling fields by mode. Client and courier are chosen
 * in a separate user list window, and the choice is read back from the shared Settings fields
 * UserTempOC and UserTempOE. Those fields are cleared when this window opens and after a save. The
 * action button validates, builds or updates the order, hands it to SQLUserOrder Add, Set or Del,
 * and then closes; a failed check leaves the window open.
 */
using MySql.Data.MySqlClient;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using static PAP_GoFast_Desktop.Settings;

namespace PAP_GoFast_Desktop.Interfaces.Order
{
    using OrderState = PAP_GoFast_Desktop.ClassesEntidade.OrderState;
    /// <summary>
    /// Interaction logic for WindowOrderEdit.xaml
    /// </summary>
    public partial class WindowOrderEdit : Window
    {
        /// <summary>
        /// Mode selector compared against SQL_Connection.SQL_INSERT, SQL_UPDATE and SQL_DELETE. Any
        /// other value, including the default -1, only reaches the debug message in Window_Loaded
        /// and does nothing in ButtonAction_Click, since that switch has no default branch.
        /// </summary>
        private int SqlDml { get; set; } = -1;
        /// <summary>
        /// For update and delete this must be the order passed in, because Window_Loaded reads its
        /// UserClient, UserEstafeta and OrderState members. For insert it is replaced by a new
        /// UserOrder when the action button succeeds.
        /// </summary>
        private UserOrder Order { get; set; } = null;

        /// <summary>
        /// Holds the background the fields have before validation paints any of them red, so the
        /// checks can restore it afterwards.
        /// </summary>
        public Brush FieldBackgroundColor { get; private set; }

        /// <summary>
        /// sqlDml picks the mode, and order is the record to show, which is only read in the update
        /// and delete modes.
        /// </summary>
        public WindowOrderEdit(int sqlDml, UserOrder order)
        {
            InitializeComponent();

            this.SqlDml = sqlDml;
            this.Order = order;
            // Picks left by a window closed without saving must not reach this one.
            UserTempOC = null;
            UserTempOE = null;
        }

        #region Events Methods
        //Protected//
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // All orders are loaded in every mode, but only the insert branch uses the list, to
            // derive the next reference.
            List<UserOrder> orders = SQLUserOrder.GetAllUnpaged();

            // Pasting is cancelled in the reference and weight boxes through OnPasteCommand, so
            // these boxes only receive typed text.
            DataObject.AddPastingHandler(textBoxReferencia, OnPasteCommand);
            DataObject.AddPastingHandler(textBoxPeso, OnPasteCommand);

            List<OrderState> states = SQLOrderState.GetAll();

            comboBoxOrderState.ItemsSource = states;
            // The list shows each OrderState's Descri value, while SelectedValue and SelectedItem
            // still return the OrderState object that the action button casts.
            comboBoxOrderState.DisplayMemberPath = "Descri";

            switch (this.SqlDml)
            {
                case SQL_Connection.SQL_INSERT:
                    this.buttonAction.Content = "Inserir";
                    this.Title = "Inserir Encomenda";
                    LabelNome.Content = "Inserir Encomenda";
                    // For insert, the reference box is filled in and disabled, so the user starts
                    // with the client picker.
                    this.comboBoxCliente.Focus();

                    // The new reference is the last of all orders' reference plus one, e.g. last
                    // "41" gives "42". With no orders it starts at 1. int.Parse throws if that
                    // reference is not a whole number.
                    int ultReferen = 0;
                    if (orders.Count == 0)
                    {
                        ultReferen = 1;
                    }
                    else
                    {
                        UserOrder ultOrderRef = orders.Last();
                        ultReferen = int.Parse(ultOrderRef.Reference);
                        ultReferen++;
                    }
                    this.textBoxReferencia.Text = ultReferen.ToString();
                    this.textBoxReferencia.IsEnabled = false;

                    break;
                case SQL_Connection.SQL_UPDATE:
                    this.buttonAction.Content = "Alterar";
                    this.Title = "Editar Encomenda";
                    LabelNome.Content = "Editar Encomenda";
                    // The client and courier controls are buttons showing a name. Update keeps the
                    // order's existing client and courier unless one of them is picked again.
                    this.comboBoxCliente.Content = Order.UserClient.Name;
                    this.comboBoxEstafeta.Content = Order.UserEstafeta.Name;
                    this.comboBoxOrderState.Text = Order.OrderState.Descri;
                    this.textboxObs.Text = Order.Obs;
                    this.textBoxPeso.Text = Order.Weight.ToString();
                    this.textBoxReferencia.Text = Order.Reference;
                    // Only the reference is locked on update, so every other field stays editable.
                    this.textBoxReferencia.IsEnabled = false;
                    break;
                case SQL_Connection.SQL_DELETE:
                    this.buttonAction.Content = "Eliminar";
                    this.Title = "Eliminar Encomenda";
                    LabelNome.Content = "Eliminar Encomenda";
                    this.comboBoxCliente.Content = Order.UserClient.Name;
                    this.comboBoxEstafeta.Content = Order.UserEstafeta.Name;
                    this.comboBoxOrderState.Text = Order.OrderState.Descri;
                    this.textboxObs.Text = Order.Obs;
                    this.textBoxPeso.Text = Order.Weight.ToString();
                    this.textBoxReferencia.Text = Order.Reference;
                    // Delete shows the order read-only: every input is disabled and the action
                    // button removes it without further checks.
                    this.comboBoxCliente.IsEnabled = false;
                    this.comboBoxEstafeta.IsEnabled = false;
                    this.comboBoxOrderState.IsEnabled = false;
                    this.textboxObs.IsEnabled = false;
                    this.textBoxPeso.IsEnabled = false;
                    this.textBoxReferencia.IsEnabled = false;
                    break;
                default:
                    // An unknown mode only produces a message when Settings.DEBUG_GERAL is on;
                    // otherwise the window opens with its default labels.
                    if (Settings.DEBUG_GERAL)
                        MessageBox.Show("SqlDml Indeterminado: " + this.SqlDml.ToString(),
                                    this.Name + " - Load - switch(SqlDml)",
                                    MessageBoxButton.OK, MessageBoxImage.Hand);
                    break;
            }
            // The brush is taken from the client control alone and then reused to restore every
            // validated field, so all fields are assumed to share one normal background.
            this.FieldBackgroundColor = this.comboBoxCliente.Background;
        }

        //Private//
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void ButtonAction_Click(object sender, RoutedEventArgs e)
        {
            switch (this.SqlDml)
            {
                case SQL_Connection.SQL_INSERT:

                    // When ValidaDados returns false, the method returns before Close, so the user
                    // can correct the highlighted field.
                    if (ValidaDados())
                    {
                        // Id -1 marks an order not yet stored. Client and courier come from the
                        // picks held in Settings, which ValidaDados has checked are non-null.
                        // Weight is read by LerPeso, which ValidaDados has checked.
                        Order = new UserOrder(-1, Settings.UserTempOC, Settings.UserTempOE, (OrderState)this.comboBoxOrderState.SelectedValue,
                                              this.textboxObs.Text, this.textBoxReferencia.Text, LerPeso().Value);

                        // The shared picks are cleared only after Add returns, so the next insert
                        // window cannot reuse this order's client or courier.
                        SQLUserOrder.Add(Order);

                        Settings.UserTempOC = null;
                        Settings.UserTempOE = null;
                        
                        // The shared counter in Settings is incremented once per successful
                        // insert.
                        Settings.Ndocptemp++;
                    }
                    else
                        return;

                    break;
                case SQL_Connection.SQL_UPDATE:
                    // Update skips the client and courier checks because the order already has
                    // both. ValidaDados2 checks the rest in the same order as ValidaDados.
                    if (ValidaDados2())
                    {

                        // Content still holds the exact string object assigned in Window_Loaded
                        // unless a pick replaced it, so the client is swapped for
                        // Settings.UserTempOC only after a pick was made.
                        if(this.comboBoxCliente.Content != (object)Order.UserClient.Name)
                        {
                            Order.UserClient = Settings.UserTempOC;
                        }
                        if(this.comboBoxEstafeta.Content != (object)Order.UserEstafeta.Name)
                        {
                            Order.UserEstafeta = Settings.UserTempOE;
                        }

                        // SelectedItem is the OrderState object behind the displayed Descri text.
                        Order.OrderState = (OrderState)this.comboBoxOrderState.SelectedItem;
                        Order.Obs = this.textboxObs.Text;
                        Order.Reference = this.textBoxReferencia.Text;
                        // ValidaDados2 has already rejected a weight that LerPeso cannot read, so
                        // Value does not throw here.
                        Order.Weight = LerPeso().Value;

                        SQLUserOrder.Set(Order);

                        Settings.UserTempOC = null;
                        Settings.UserTempOE = null;

                    }
                    else
                        return;

                    break;

                case SQL_Connection.SQL_DELETE:
                    // Delete runs no validation and asks for no confirmation; pressing the action
                    // button in this mode removes the order and closes the window.
                    SQLUserOrder.Del(Order);
                    break;
            }

            // Reached only after a successful insert, update or delete, or for an unknown mode,
            // because each failed check returns first.
            this.Close();
        }

        private void comboBoxCliente_Click(object sender, RoutedEventArgs e)
        {
            // The list opens in the SQL_ListaOC mode as a modal dialog. Once it closes, its
            // choice, if any, is read from Settings.UserTempOC.
            Window windowUserList = new PAP_GoFast_Desktop.Interfaces.User.WindowUserList(SQL_Connection.SQL_ListaOC);
            windowUserList.ShowDialog();
            // If no client was picked, the field is null and the label keeps its previous text.
            if (Settings.UserTempOC != null)
            {
                this.comboBoxCliente.Content = Settings.UserTempOC.Name;
            }
        }

        private void comboBoxEstafeta_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as the client picker, using the SQL_ListaOE mode and Settings.UserTempOE.
            Window windowUserList = new PAP_GoFast_Desktop.Interfaces.User.WindowUserList(SQL_Connection.SQL_ListaOE);
            windowUserList.ShowDialog();
            if (Settings.UserTempOE != null)
            {
                this.comboBoxEstafeta.Content = Settings.UserTempOE.Name;
            }
        }
        private void OnPasteCommand(object sender, DataObjectPastingEventArgs e)
        {
            // Cancelling the paste command blocks every clipboard paste into the boxes registered
            // in Window_Loaded.
            e.CancelCommand();
        }
        private void Double_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            
            // The input is blocked when the typed text does not match this pattern. For example,
            // "5" matches the second alternative and is accepted, while "a" matches neither
            // alternative and is rejected.
            Regex regex = new Regex("^[.][0-9]+$|^[0-1.]*[.,]{0,1}[0-9]*$");
            e.Handled = !regex.IsMatch(e.Text);
        }

        #endregion

        #region Auxiliary Methods

        /// <summary>
        /// Insert checks in screen order: Cliente, Estafeta, Estado, Referência, Observação, Peso.
        /// It stops at the first empty field, paints it red, focuses it and warns. Each field
        /// passed on the way gets its normal background back. Weight must be a number.
        /// </summary>
        private bool ValidaDados()
        {
            // The nested else branches mean a field is only checked after every field before it
            // has passed. For example, with a client and courier picked but no state selected, the
            // client and courier backgrounds are restored, the state box turns red, and the
            // reference is not checked.
            if (UserTempOC == null)
            {
                this.comboBoxCliente.Background = System.Windows.Media.Brushes.Red;
                this.comboBoxCliente.Focus();
                MessageBox.Show("O campo Cliente tem que ser preenchido!", "Campo obrigatório",
                                MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            else
            {
                this.comboBoxCliente.Background = this.FieldBackgroundColor;

                if (UserTempOE == null)
                {
                    this.comboBoxEstafeta.Background = System.Windows.Media.Brushes.Red;
                    this.comboBoxEstafeta.Focus();
                    MessageBox.Show("O campo Estafeta tem que ser preenchido!", "Campo obrigatório",
                                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return false;
                }
                else
                {
                    this.comboBoxEstafeta.Background = this.FieldBackgroundColor;

                    if (this.comboBoxOrderState.Text == "")
                    {
                        this.comboBoxOrderState.Background = System.Windows.Media.Brushes.Red;
                        this.comboBoxOrderState.Focus();
                        MessageBox.Show("O campo Estado da Encomenda tem que ser preenchido!", "Campo obrigatório",
                                        MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return false;
                    }
                    else
                    {
                        this.comboBoxOrderState.Background = this.FieldBackgroundColor;

                        if (this.textBoxReferencia.Text == "")
                        {
                            this.textBoxReferencia.Background = System.Windows.Media.Brushes.Red;
                            this.textBoxReferencia.Focus();
                            MessageBox.Show("O campo Referencia tem que ser preenchido!", "Campo obrigatório",
                                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return false;
                        }
                        else
                        {
                            this.textBoxReferencia.Background = this.FieldBackgroundColor;

                            if (this.textboxObs.Text == "")
                            {
                                this.textboxObs.Background = System.Windows.Media.Brushes.Red;
                                this.textboxObs.Focus();
                                MessageBox.Show("O campo Observação tem que ser preenchido!", "Campo obrigatório",
                                                MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                return false;
                            }
                            else
                            {
                                this.textboxObs.Background = this.FieldBackgroundColor;

                                // A weight typed as "2,5" passes because LerPeso reads it as 2.5,
                                // while an empty box fails.
                                if (LerPeso() == null)
                                {
                                    this.textBoxPeso.Background = System.Windows.Media.Brushes.Red;
                                    this.textBoxPeso.Focus();
                                    MessageBox.Show("O campo Peso tem que ser preenchido com um número!", "Campo obrigatório",
                                                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                    return false;
                                }
                                else
                                {
                                    this.textBoxPeso.Background = this.FieldBackgroundColor;
                                }

                                // True is returned only when every check has passed and every
                                // field has its normal background back.
                                return true;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same chain as ValidaDados but starting at the order state, because an edited order keeps
        /// its client and courier unless the user picks new ones.
        /// </summary>
        private bool ValidaDados2()
        {
             if (this.comboBoxOrderState.Text == "")
             {
                  this.comboBoxOrderState.Background = System.Windows.Media.Brushes.Red;
                  this.comboBoxOrderState.Focus();
                  MessageBox.Show("O campo Estado da Encomenda tem que ser preenchido!", "Campo obrigatório",
                                  MessageBoxButton.OK, MessageBoxImage.Exclamation);
                  return false;
             }
             else
             {
                  this.comboBoxOrderState.Background = this.FieldBackgroundColor;

                  if (this.textBoxReferencia.Text == "")
                  {
                       this.textBoxReferencia.Background = System.Windows.Media.Brushes.Red;
                       this.textBoxReferencia.Focus();
                       MessageBox.Show("O campo Referencia tem que ser preenchido!", "Campo obrigatório",
                                       MessageBoxButton.OK, MessageBoxImage.Exclamation);
                       return false;
                  }
                  else
                  {
                       this.textBoxReferencia.Background = this.FieldBackgroundColor;

                       if (this.textboxObs.Text == "")
                       {
                            this.textboxObs.Background = System.Windows.Media.Brushes.Red;
                            this.textboxObs.Focus();
                            MessageBox.Show("O campo Observação tem que ser preenchido!", "Campo obrigatório",
                                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return false;
                       }
                       else
                       {
                            this.textboxObs.Background = this.FieldBackgroundColor;

                            // This uses the same LerPeso rule as insert, so the value written by
                            // Order.Weight in ButtonAction_Click is always one that this check
                            // accepted.
                            if (LerPeso() == null)
                            {
                                 this.textBoxPeso.Background = System.Windows.Media.Brushes.Red;
                                 this.textBoxPeso.Focus();
                                 MessageBox.Show("O campo Peso tem que ser preenchido com um número!", "Campo obrigatório",
                                                 MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                 return false;
                            }
                            else
                            {
                                 this.textBoxPeso.Background = this.FieldBackgroundColor;
                            }

                            return true;
                       }
                  }
             }
        }

        /// <summary>
        /// The weight typed, with a dot or a comma as the decimal separator, or null when it is
        /// not a number (empty, or with more than one separator).
        /// </summary>
        private double? LerPeso()
        {
            // Commas become dots before parsing with the invariant culture, so "2,5" becomes "2.5"
            // and parses as 2.5, while "1,2.3" becomes "1.2.3" and fails, giving null.
            if (double.TryParse(this.textBoxPeso.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double peso))
                return peso;
            return null;
        }

        /// <summary>
        /// Any input containing a character other than a digit is blocked. For example, "7" is
        /// allowed and "-" or "." is rejected, so this filter accepts whole numbers only.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {

            // The pattern looks for one or more non-digits, so a match means the text must be
            // rejected, which is why e.Handled takes IsMatch directly.
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
        #endregion
    }
}
