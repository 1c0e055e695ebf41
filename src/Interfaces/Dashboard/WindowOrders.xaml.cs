/*
 * Shows a paged list of user orders, nine rows per page, for one of two modes: an administrator
 * (Flag 0, all orders) or an estafeta (Flag 1, orders queried with the given user's Name).
 * WindowLoaded applies the theme, counts pages from an unpaged query, shows the first page and
 * sets the next and previous buttons. Button_Click_1 and Button_Click_2 then step forward or back
 * one page, sharing the Pag and PagTotal counters. The sort order is stored only in the IcoOrd
 * icon: Button_Click cycles it and reloads a reference search, and the paging and search handlers
 * read it to pick "asc" or "desc". TextBox_TextChanged replaces the list with search results, and
 * a double-click opens the selected order in a modal WindowOrdersUser.
 */
using MaterialDesignThemes.Wpf;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    using User = PAP_GoFast_Desktop.ClassesEntidade.User;
    /// <summary>
    /// Lógica interna para WindowOrders.xaml
    /// </summary>
    public partial class WindowOrders : UserControl
    {
        /// <summary>
        /// Pag is the 1-based page on screen and PagTotal the page count computed at load. Flag
        /// picks the branch every handler takes: 0 for the admin queries, 1 for the estafeta
        /// queries that pass User.Name. Any other value matches no case, so nothing is loaded or
        /// paged.
        /// </summary>
        int Pag = 1, PagTotal = 1, Flag = 0;
        /// <summary>
        /// Read only in the Flag 1 branches, where its Name is passed to every SQLUserOrder
        /// estafeta query; the Flag 0 branches never touch it.
        /// </summary>
        User User = null;
        /// <summary>
        /// Stores only the mode and the user; every query and list fill happens later, in
        /// WindowLoaded and the button and text handlers.
        /// </summary>
        public WindowOrders(int flag, User user)
        {
            InitializeComponent();
            Flag = flag;
            User = user;
        }

        /// <summary>
        /// Runs four stages in order: the theme, the page count plus first page, a probe of the
        /// second page to set Proximo, and the Anterior state. The dashboard menu is disabled for
        /// the whole run, so the user cannot switch views while the awaited queries are still in
        /// flight.
        /// </summary>
        private async void WindowLoaded(object sender, RoutedEventArgs e)
        {
            #region TEMAS
            // When Settings.TemaEscuro is false, the light theme applies: black text and icons,
            // and both page buttons get a fixed colour parsed from a hex string. When it is true,
            // text turns white and the buttons black.
            if (!Settings.TemaEscuro)
            {
                LAbel.Foreground = System.Windows.Media.Brushes.Black;
                Pagina.Foreground = System.Windows.Media.Brushes.Black;
                // BrushConverter.ConvertFromString returns object, hence the cast to
                // SolidColorBrush.
                Proximo.Background = (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFromString("#FFFF7A05");
                Anterior.Background = (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFromString("#FFFF7A05");
                ListViewProducts.Foreground = System.Windows.Media.Brushes.Black;
                IcoSearch.Foreground = System.Windows.Media.Brushes.Black;
                TextBoxPesquisa.Foreground = System.Windows.Media.Brushes.Black;
                IcoOrd.Foreground = System.Windows.Media.Brushes.Black;
            }
            else
            {
                LAbel.Foreground = System.Windows.Media.Brushes.White;
                Pagina.Foreground = System.Windows.Media.Brushes.White;
                Proximo.Background = System.Windows.Media.Brushes.Black;
                Anterior.Background = System.Windows.Media.Brushes.Black;
                ListViewProducts.Foreground = System.Windows.Media.Brushes.White;
                IcoSearch.Foreground = System.Windows.Media.Brushes.White;
                TextBoxPesquisa.Foreground = System.Windows.Media.Brushes.White;
                IcoOrd.Foreground = System.Windows.Media.Brushes.White;
            }
            #endregion

            // Finds the first open WindowAdminDashboard, disables its ListViewMenu and stops; if
            // no such window is open, the loop just ends and nothing is disabled.
            foreach (Window window in Application.Current.Windows)
            {
                if (window.GetType() == typeof(WindowAdminDashboard))
                {
                    (window as WindowAdminDashboard).ListViewMenu.IsEnabled = false;
                    break;
                }
            }

            // Each case runs its count query and its first-page query together inside one
            // Task.Run, so the UI thread only awaits them.
            switch (Flag)
            {
                #region ADMIN
                case 0://ADMIN
                    // Both lists start null and are filled inside the lambda; they are read only
                    // after the await, once the task has finished.
                    List<UserOrder> ListUserOrder = null;
                    List<UserOrder> PrimeiraPagina = null;
                    await Task.Run(() =>
                    {
                        // Only the Count of this unpaged result is used, to size PagTotal.
                        ListUserOrder = SQLUserOrder.GetAllUnpaged();
                        // First page: offset 0, nine rows, ascending.
                        PrimeiraPagina = SQLUserOrder.GetAll("asc", 0, 9);
                    });
                    // The integer division happens before the value becomes a double, so
                    // Math.Round changes nothing. For example, 20 orders give (20-1)/9 = 2, so
                    // PagTotal is 3; 9 orders give 0, so 1; 10 orders give 1, so 2; and 0 orders
                    // give -1/9 = 0 in C#, so PagTotal is still 1.
                    double cal = (ListUserOrder.Count - 1) / 9;
                    PagTotal = Convert.ToInt32(Math.Round(cal));
                    PagTotal++;
                    // The counter reads "Página: 1 de N" because Pag is still at its initial 1
                    // here.
                    Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                    // GetAllUnpaged only counts the pages; the first nine rows, in the order the page
                    // buttons use, are shown.
                    ListViewProducts.ItemsSource = PrimeiraPagina;
                    break;
                #endregion
                #region ESTAFETA
                // Same steps as the admin case, but both queries take User.Name and the heading
                // label is changed for the estafeta list.
                case 1://ESTAFETA  
                    LAbel.Content = "Encomendas do Estafeta";
                    List<UserOrder> ListUserOrder2 = null;
                    List<UserOrder> PrimeiraPagina2 = null;
                    await Task.Run(() =>
                    {
                        // Count source for the estafeta, passing only User.Name.
                        ListUserOrder2 = SQLUserOrder.GetAllEstafeta(User.Name);
                        // First estafeta page for the same name: offset 0, nine rows, ascending.
                        PrimeiraPagina2 = SQLUserOrder.GetAllEstafeta(User.Name, "asc", 0, 9);
                    });
                    // Same calculation as cal: 19 orders give 18/9 = 2, so PagTotal is 3.
                    double cal2 = (ListUserOrder2.Count - 1) / 9;
                    PagTotal = Convert.ToInt32(Math.Round(cal2));
                    PagTotal++;
                    Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                    ListViewProducts.ItemsSource = PrimeiraPagina2;
                    break;
                #endregion
            }

            // Probes the page after the current one, at offset 9*Pag, which is 9 when Pag is 1. An
            // empty result disables Proximo, so a single-page list cannot be advanced. The rows
            // fetched here are not shown.
            switch (Flag)
            {
                #region ADMIN
                case 0://ADMIN
                    List<UserOrder> ListUserOrder = null;
                    await Task.Run(() =>
                    {
                        ListUserOrder = SQLUserOrder.GetAll("asc", 9 * Pag, 9);
                    });
                    // Only the empty case is handled; a non-empty probe leaves Proximo.IsEnabled
                    // untouched.
                    if (ListUserOrder.Count == 0)
                    {
                        Proximo.IsEnabled = false;
                    }
                    break;
                #endregion
                #region ESTAFETA
                case 1://ESTAFETA 
                    List<UserOrder> ListUserOrder2 = null;
                    await Task.Run(() =>
                    {
                        // Same probe for the estafeta: offset 9*Pag, nine rows, for User.Name.
                        ListUserOrder2 = SQLUserOrder.GetAllEstafeta(User.Name, "asc", 9 * Pag, 9);
                    });
                    if (ListUserOrder2.Count == 0)
                    {
                        Proximo.IsEnabled = false;
                    }
                    break;
                    #endregion
            }

            // Both cases do the same thing: Anterior is enabled only when Pag is past 1. Pag
            // starts at 1, so on the first run Anterior ends up disabled.
            switch (Flag)
            {
                #region ADMIN
                case 0://ADMIN
                    if (Pag == 1)
                        Anterior.IsEnabled = false;
                    else
                        Anterior.IsEnabled = true;
                    break;
                #endregion
                #region ESTAFETA
                case 1://ESTAFETA
                    if (Pag == 1)
                        Anterior.IsEnabled = false;
                    else
                        Anterior.IsEnabled = true;
                    break;
                    #endregion
            }

            // Re-enables the dashboard menu that was disabled above, once all loading and button
            // setup is done.
            foreach (Window window in Application.Current.Windows)
            {
                if (window.GetType() == typeof(WindowAdminDashboard))
                {
                    (window as WindowAdminDashboard).ListViewMenu.IsEnabled = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Opens the first selected order in a modal WindowOrdersUser. ShowDialog blocks this
        /// handler until that window closes, and the list is not reloaded afterwards. With nothing
        /// selected, an information box asks the user to pick a record.
        /// </summary>
        private void ListViewProducts_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ListViewProducts.SelectedItems.Count > 0)
            {
                // The cast relies on every bound item being a UserOrder, which holds for the lists
                // this control assigns.
                UserOrder UserOrder = (UserOrder)ListViewProducts.SelectedItems[0];
                if (UserOrder != null)
                {
                    Window window = new WindowOrdersUser(UserOrder);
                    window.ShowDialog();
                }
            }
            else
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Next page. Page n (1-based) starts at offset 9*(n-1), so the page after Pag starts at
        /// 9*Pag: with Pag 2, the query skips 18 rows and asks for 9. Pag moves forward only when
        /// rows come back.
        /// </summary>
        private async void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // The sort order is kept only in IcoOrd.Kind and read back here to choose
            // between "asc" and "desc". A Kind that matches none of the three values leaves the
            // page, the counter and the buttons unchanged.
            switch (Flag)
            {
                #region ADMIN
                case 0://ADMIN
                    // Kind Sort (the icon before any sort click) and SortAscending both fetch in
                    // "asc", the same order WindowLoaded used for the first page.
                    if (IcoOrd.Kind == PackIconKind.Sort)
                    {
                        List<UserOrder> ListUserOrder = null;
                        await Task.Run(() =>
                        {
                            ListUserOrder = SQLUserOrder.GetAll("asc", 9 * Pag, 9);
                        });
                        if (ListUserOrder.Count != 0)
                        {
                            // ItemsSource is set to null before Items.Clear because WPF throws
                            // InvalidOperationException when Items is changed while an ItemsSource
                            // is bound.
                            ListViewProducts.ItemsSource = null;
                            ListViewProducts.Items.Clear();
                            ListViewProducts.ItemsSource = ListUserOrder;
                            // Pag is bumped only after the rows are shown, so the offset above
                            // used the old value. Reaching PagTotal disables Proximo: with 20
                            // orders and PagTotal 3, clicks take Pag from 1 to 2 to 3, and the
                            // second click disables it.
                            Pag++;
                            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                            if (Pag == PagTotal)
                            {
                                Proximo.IsEnabled = false;

                            }
                        }
                        // Anterior is recomputed even when the fetch came back empty and Pag did
                        // not move.
                        if (Pag == 1)
                            Anterior.IsEnabled = false;
                        else
                            Anterior.IsEnabled = true;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortAscending)
                    {
                        List<UserOrder> ListUserOrder = null;
                        await Task.Run(() =>
                        {
                            ListUserOrder = SQLUserOrder.GetAll("asc", 9 * Pag, 9);
                        });
                        if (ListUserOrder.Count != 0)
                        {
                            ListViewProducts.ItemsSource = null;
                            ListViewProducts.Items.Clear();
                            ListViewProducts.ItemsSource = ListUserOrder;
                            Pag++;
                            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                            if (Pag == PagTotal)
                            {
                                Proximo.IsEnabled = false;

                            }
                        }
                        if (Pag == 1)
                            Anterior.IsEnabled = false;
                        else
                            Anterior.IsEnabled = true;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortDescending)
                    {
                        List<UserOrder> ListUserOrder = null;
                        await Task.Run(() =>
                        {
                            // Descending uses the same offsets, so page 2 holds rows 10 to 18
                            // counted from the other end of the order.
                            ListUserOrder = SQLUserOrder.GetAll("desc", 9 * Pag, 9);
                        });
                        if (ListUserOrder.Count != 0)
                        {
                            ListViewProducts.ItemsSource = null;
                            ListViewProducts.Items.Clear();
                            ListViewProducts.ItemsSource = ListUserOrder;
                            Pag++;
                            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                            if (Pag == PagTotal)
                            {
                                Proximo.IsEnabled = false;

                            }
                        }
                        if (Pag == 1)
                            Anterior.IsEnabled = false;
                        else
                            Anterior.IsEnabled = true;
                    }
                    break;
                #endregion
                #region ESTAFETA
                case 1://ESTAFETA    
                    // The estafeta branches mirror the admin ones, replacing GetAll with
                    // GetAllEstafeta and passing User.Name first.
                    if (IcoOrd.Kind == PackIconKind.Sort)
                    {
                        List<UserOrder> ListUserOrder = null;
                        await Task.Run(() =>
                        {
                            ListUserOrder = SQLUserOrder.GetAllEstafeta(User.Name, "asc", 9 * Pag, 9);
                        });
                        if (ListUserOrder.Count != 0)
                        {
                            ListViewProducts.ItemsSource = null;
                            ListViewProducts.Items.Clear();
                            ListViewProducts.ItemsSource = ListUserOrder;
                            Pag++;
                            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                            if (Pag == PagTotal)
                            {
                                Proximo.IsEnabled = false;

                            }
                        }
                        if (Pag == 1)
                            Anterior.IsEnabled = false;
                        else
                            Anterior.IsEnabled = true;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortAscending)
                    {
                        List<UserOrder> ListUserOrder = null;
                        await Task.Run(() =>
                        {
                            ListUserOrder = SQLUserOrder.GetAllEstafeta(User.Name, "asc", 9 * Pag, 9);
                        });
                        if (ListUserOrder.Count != 0)
                        {
                            ListViewProducts.ItemsSource = null;
                            ListViewProducts.Items.Clear();
                            ListViewProducts.ItemsSource = ListUserOrder;
                            Pag++;
                            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                            if (Pag == PagTotal)
                            {
                                Proximo.IsEnabled = false;

                            }
                        }
                        if (Pag == 1)
                            Anterior.IsEnabled = false;
                        else
                            Anterior.IsEnabled = true;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortDescending)
                    {
                        List<UserOrder> ListUserOrder = null;
                        await Task.Run(() =>
                        {
                            // Descending estafeta fetch of the next page, same offset 9*Pag.
                            ListUserOrder = SQLUserOrder.GetAllEstafeta(User.Name, "desc", 9 * Pag, 9);
                        });
                        if (ListUserOrder.Count != 0)
                        {
                            ListViewProducts.ItemsSource = null;
                            ListViewProducts.Items.Clear();
                            ListViewProducts.ItemsSource = ListUserOrder;
                            Pag++;
                            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                            if (Pag == PagTotal)
                            {
                                Proximo.IsEnabled = false;

                            }
                        }
                        if (Pag == 1)
                            Anterior.IsEnabled = false;
                        else
                            Anterior.IsEnabled = true;
                    }
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Previous page. The offset of page Pag-1 is 9*(Pag-2), written as (9*(Pag-1))-9: with Pag
        /// 3 that is 9, the rows of page 2. The Pag != 1 guard keeps the offset from going negative
        /// while on page 1.
        /// </summary>
        private async void Button_Click_2(object sender, RoutedEventArgs e)
        {
            switch (Flag)
            {
                #region ADMIN
                case 0://ADMIN
                    if (IcoOrd.Kind == PackIconKind.Sort)
                    {
                        if (Pag != 1)
                        {
                            List<UserOrder> ListUserOrder = null;
                            await Task.Run(() =>
                            {
                                ListUserOrder = SQLUserOrder.GetAll("asc", (9 * (Pag - 1)) - 9, 9);
                            });
                            // The fetched rows replace the list without a check for an empty
                            // result, and Pag then drops by one.
                            ListViewProducts.ItemsSource = null;
                            ListViewProducts.Items.Clear();
                            ListViewProducts.ItemsSource = ListUserOrder;
                            Pag--;
                            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                            // After stepping back, Pag is below PagTotal whenever it started at or
                            // under it, so this re-enables the Proximo that reaching the last page
                            // had disabled.
                            if (Pag != PagTotal)
                            {
                                Proximo.IsEnabled = true;

                            }
                        }
                        if (Pag == 1)
                            Anterior.IsEnabled = false;
                        else
                            Anterior.IsEnabled = true;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortAscending)
                    {
                        if (Pag != 1)
                        {
                            List<UserOrder> ListUserOrder = null;
                            await Task.Run(() =>
                            {
                                // With Pag 2 the offset is 9*1-9 = 0, which brings back page 1.
                                ListUserOrder = SQLUserOrder.GetAll("asc", (9 * (Pag - 1)) - 9, 9);
                            });
                            ListViewProducts.ItemsSource = null;
                            ListViewProducts.Items.Clear();
                            ListViewProducts.ItemsSource = ListUserOrder;
                            Pag--;
                            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                            if (Pag != PagTotal)
                            {
                                Proximo.IsEnabled = true;

                            }
                        }
                        if (Pag == 1)
                            Anterior.IsEnabled = false;
                        else
                            Anterior.IsEnabled = true;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortDescending)
                    {
                        if (Pag != 1)
                        {
                            List<UserOrder> ListUserOrder = null;
                            await Task.Run(() =>
                            {
                                // Descending previous page, using the same offset formula as the
                                // ascending branches.
                                ListUserOrder = SQLUserOrder.GetAll("desc", (9 * (Pag - 1)) - 9, 9);
                            });
                            ListViewProducts.ItemsSource = null;
                            ListViewProducts.Items.Clear();
                            ListViewProducts.ItemsSource = ListUserOrder;
                            Pag--;
                            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                            if (Pag != PagTotal)
                            {
                                Proximo.IsEnabled = true;

                            }
                        }
                        if (Pag == 1)
                            Anterior.IsEnabled = false;
                        else
                            Anterior.IsEnabled = true;
                    }
                    break;
                #endregion
                #region ESTAFETA
                case 1://ESTAFETA
                    // Estafeta branches repeat the admin steps with GetAllEstafeta and User.Name.
                    if (IcoOrd.Kind == PackIconKind.Sort)
                    {
                        if (Pag != 1)
                        {
                            List<UserOrder> ListUserOrder = null;
                            await Task.Run(() =>
                            {
                                ListUserOrder = SQLUserOrder.GetAllEstafeta(User.Name, "asc", (9 * (Pag - 1)) - 9, 9);
                            });
                            ListViewProducts.ItemsSource = null;
                            ListViewProducts.Items.Clear();
                            ListViewProducts.ItemsSource = ListUserOrder;
                            Pag--;
                            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                            if (Pag != PagTotal)
                            {
                                Proximo.IsEnabled = true;

                            }
                        }
                        if (Pag == 1)
                            Anterior.IsEnabled = false;
                        else
                            Anterior.IsEnabled = true;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortAscending)
                    {
                        if (Pag != 1)
                        {
                            List<UserOrder> ListUserOrder = null;
                            await Task.Run(() =>
                            {
                                ListUserOrder = SQLUserOrder.GetAllEstafeta(User.Name, "asc", (9 * (Pag - 1)) - 9, 9);
                            });
                            ListViewProducts.ItemsSource = null;
                            ListViewProducts.Items.Clear();
                            ListViewProducts.ItemsSource = ListUserOrder;
                            Pag--;
                            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                            if (Pag != PagTotal)
                            {
                                Proximo.IsEnabled = true;

                            }
                        }
                        if (Pag == 1)
                            Anterior.IsEnabled = false;
                        else
                            Anterior.IsEnabled = true;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortDescending)
                    {
                        if (Pag != 1)
                        {
                            List<UserOrder> ListUserOrder = null;
                            await Task.Run(() =>
                            {
                                // Descending estafeta fetch of the previous page for User.Name.
                                ListUserOrder = SQLUserOrder.GetAllEstafeta(User.Name, "desc", (9 * (Pag - 1)) - 9, 9);
                            });
                            ListViewProducts.ItemsSource = null;
                            ListViewProducts.Items.Clear();
                            ListViewProducts.ItemsSource = ListUserOrder;
                            Pag--;
                            Pagina.Content = "Página: " + Pag.ToString() + " de " + PagTotal.ToString();
                            if (Pag != PagTotal)
                            {
                                Proximo.IsEnabled = true;

                            }
                        }
                        if (Pag == 1)
                            Anterior.IsEnabled = false;
                        else
                            Anterior.IsEnabled = true;
                    }
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// Runs on every keystroke and queries synchronously on the UI thread, with no paging: the
        /// whole result of the reference search replaces the list. The search text is passed as
        /// both of the first two arguments, and the order follows IcoOrd. Pag, PagTotal and the
        /// page buttons are not touched, so they keep describing the paged list.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            switch (Flag)
            {
                #region ADMIN
                case 0://ADMIN
                    // Sort and SortAscending both search in "asc"; an icon in any other Kind
                    // leaves the list as it was.
                    if (IcoOrd.Kind == PackIconKind.Sort)
                    {
                        List<UserOrder> ListUserOrders = new List<UserOrder>();
                        string Descr = TextBoxPesquisa.Text;
                        // The list created on the line above is replaced by the query result at
                        // once.
                        ListUserOrders = SQLUserOrder.GetAllByReference(Descr, Descr, "asc");
                        ListViewProducts.ItemsSource = null;
                        ListViewProducts.Items.Clear();
                        ListViewProducts.ItemsSource = ListUserOrders;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortAscending)
                    {
                        List<UserOrder> ListUserOrders = new List<UserOrder>();
                        string Descr = TextBoxPesquisa.Text;
                        ListUserOrders = SQLUserOrder.GetAllByReference(Descr, Descr, "asc");
                        ListViewProducts.ItemsSource = null;
                        ListViewProducts.Items.Clear();
                        ListViewProducts.ItemsSource = ListUserOrders;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortDescending)
                    {
                        List<UserOrder> ListUserOrders = new List<UserOrder>();
                        string Descr = TextBoxPesquisa.Text;
                        // The SortDescending icon gives a "desc" search with the same text.
                        ListUserOrders = SQLUserOrder.GetAllByReference(Descr, Descr, "desc");
                        ListViewProducts.ItemsSource = null;
                        ListViewProducts.Items.Clear();
                        ListViewProducts.ItemsSource = ListUserOrders;
                    }
                    break;
                #endregion
                #region ESTAFETA
                case 1://ESTAFETA
                    if (IcoOrd.Kind == PackIconKind.Sort)
                    {
                        List<UserOrder> ListUserOrders = new List<UserOrder>();
                        string Descr = TextBoxPesquisa.Text;
                        // The estafeta search adds User.Name as the fourth argument.
                        ListUserOrders = SQLUserOrder.GetAllEstafetaByReference(Descr, Descr, "asc", User.Name);
                        ListViewProducts.ItemsSource = null;
                        ListViewProducts.Items.Clear();
                        ListViewProducts.ItemsSource = ListUserOrders;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortAscending)
                    {
                        List<UserOrder> ListUserOrders = new List<UserOrder>();
                        string Descr = TextBoxPesquisa.Text;
                        ListUserOrders = SQLUserOrder.GetAllEstafetaByReference(Descr, Descr, "asc", User.Name);
                        ListViewProducts.ItemsSource = null;
                        ListViewProducts.Items.Clear();
                        ListViewProducts.ItemsSource = ListUserOrders;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortDescending)
                    {
                        List<UserOrder> ListUserOrders = new List<UserOrder>();
                        string Descr = TextBoxPesquisa.Text;
                        ListUserOrders = SQLUserOrder.GetAllEstafetaByReference(Descr, Descr, "desc", User.Name);
                        ListViewProducts.ItemsSource = null;
                        ListViewProducts.Items.Clear();
                        ListViewProducts.ItemsSource = ListUserOrders;
                    }
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// Cycles the sort icon and reloads the reference search with the current text in the new
        /// order. Sort gives "asc" and SortAscending; SortAscending gives "desc" and
        /// SortDescending; SortDescending gives "asc" and SortAscending. The Kind set here is what
        /// the paging and search handlers later read. The list then shows search results, while Pag
        /// and the counter keep their paged values.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            switch (Flag)
            {
                #region ADMIN
                case 0://ADMIN
                    if (IcoOrd.Kind == PackIconKind.Sort)
                    {
                        List<UserOrder> ListUserOrders = new List<UserOrder>();
                        string Descr = TextBoxPesquisa.Text;
                        ListUserOrders = SQLUserOrder.GetAllByReference(Descr, Descr, "asc");
                        ListViewProducts.ItemsSource = null;
                        ListViewProducts.Items.Clear();
                        ListViewProducts.ItemsSource = ListUserOrders;
                        // Kind is set after the list is filled; the next click reads SortAscending
                        // and switches to "desc".
                        IcoOrd.Kind = PackIconKind.SortAscending;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortAscending)
                    {
                        List<UserOrder> ListUserOrders = new List<UserOrder>();
                        string Descr = TextBoxPesquisa.Text;
                        // From SortAscending the search is reloaded in "desc".
                        ListUserOrders = SQLUserOrder.GetAllByReference(Descr, Descr, "desc");
                        ListViewProducts.ItemsSource = null;
                        ListViewProducts.Items.Clear();
                        ListViewProducts.ItemsSource = ListUserOrders;
                        IcoOrd.Kind = PackIconKind.SortDescending;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortDescending)
                    {
                        List<UserOrder> ListUserOrders = new List<UserOrder>();
                        string Descr = TextBoxPesquisa.Text;
                        ListUserOrders = SQLUserOrder.GetAllByReference(Descr, Descr, "asc");
                        ListViewProducts.ItemsSource = null;
                        ListViewProducts.Items.Clear();
                        ListViewProducts.ItemsSource = ListUserOrders;
                        // Leaving SortDescending goes back to SortAscending, not Sort, so Sort is
                        // only seen before the first click.
                        IcoOrd.Kind = PackIconKind.SortAscending;
                    }
                    break;
                #endregion
                #region ESTAFETA
                // Same three-step cycle for the estafeta, using GetAllEstafetaByReference with
                // User.Name.
                case 1://ESTAFETA
                    if (IcoOrd.Kind == PackIconKind.Sort)
                    {
                        List<UserOrder> ListUserOrders = new List<UserOrder>();
                        string Descr = TextBoxPesquisa.Text;
                        ListUserOrders = SQLUserOrder.GetAllEstafetaByReference(Descr, Descr, "asc", User.Name);
                        ListViewProducts.ItemsSource = null;
                        ListViewProducts.Items.Clear();
                        ListViewProducts.ItemsSource = ListUserOrders;
                        IcoOrd.Kind = PackIconKind.SortAscending;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortAscending)
                    {
                        List<UserOrder> ListUserOrders = new List<UserOrder>();
                        string Descr = TextBoxPesquisa.Text;
                        // From SortAscending the estafeta search is reloaded in "desc" and the
                        // icon becomes SortDescending.
                        ListUserOrders = SQLUserOrder.GetAllEstafetaByReference(Descr, Descr, "desc", User.Name);
                        ListViewProducts.ItemsSource = null;
                        ListViewProducts.Items.Clear();
                        ListViewProducts.ItemsSource = ListUserOrders;
                        IcoOrd.Kind = PackIconKind.SortDescending;
                    }
                    else if (IcoOrd.Kind == PackIconKind.SortDescending)
                    {
                        List<UserOrder> ListUserOrders = new List<UserOrder>();
                        string Descr = TextBoxPesquisa.Text;
                        ListUserOrders = SQLUserOrder.GetAllEstafetaByReference(Descr, Descr, "asc", User.Name);
                        ListViewProducts.ItemsSource = null;
                        ListViewProducts.Items.Clear();
                        ListViewProducts.ItemsSource = ListUserOrders;
                        IcoOrd.Kind = PackIconKind.SortAscending;
                    }
                    break;
                    #endregion
            }
        }
    }
}
