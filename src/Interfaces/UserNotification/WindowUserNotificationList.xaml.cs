/*
 * Lists user notifications and lets the user sort, filter, page through and open them. Edit
 * (button or double-click) and delete open WindowUserNotificationEdit modally in the matching
 * mode. Once that window closes, the list is reloaded from SQLUserNotification and the page
 * counter returns to 1. The filter button reads the text boxes and then runs the query on a
 * background task. The two paging buttons call a paged GetAll overload whose first argument is
 * worked out from the Pag counter. RecebidoConverter turns a bool into "Sim" or "Não" text and
 * back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using PAP_GoFast_Desktop.ClassesEntidade;
using System.ComponentModel;
using PAP_GoFast_Desktop.SQL;
using System.Windows.Data;
using PAP_GoFast_Desktop.Interfaces.User;
using GMap.NET.WindowsPresentation;
using GMap.NET;
using System.Windows.Documents;

namespace PAP_GoFast_Desktop.Interfaces.UserNotification
{
    /// <summary>
    /// Interaction logic for WindowUserNotificationList.xaml
    /// </summary>
    public partial class WindowUserNotificationList : Window
    {
        /// <summary>
        /// Header currently sorted on and its direction adorner. Both stay null until the first
        /// header click.
        /// </summary>
        private GridViewColumnHeader listViewSortCol = null;
        private Sorter listViewSortAdorner = null;
        /// <summary>
        /// Page counter shown in PagLabel. It starts at 1, and RefreshListView sets it back to 1.
        /// </summary>
        private int Pag = 1;

        public WindowUserNotificationList()
        {

            InitializeComponent();
            
        }




        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            // The first load calls GetAll with no arguments, not the paged overload used by the
            // paging buttons.
            listViewUserNotification.ItemsSource = SQLUserNotification.GetAll();

        }




        /// <summary>
        /// Shared body for the double-click handler; ButtonEdit_Click repeats the same steps
        /// inline.
        /// </summary>
        private void MetodoEditaPara2Eventos(object sender, RoutedEventArgs e)
        {
            if (listViewUserNotification.SelectedItems.Count > 0)
            {
                ClassesEntidade.UserNotification userNotification = (ClassesEntidade.UserNotification)listViewUserNotification.SelectedItems[0];
                if (userNotification != null)
                {
                    Window windowUserNotificationEdit = new WindowUserNotificationEdit(SQL_Connection.SQL_UPDATE, userNotification);
                    windowUserNotificationEdit.ShowDialog();
                }

                // Runs after the dialog closes whether or not anything was saved, so any change
                // made there shows in the list.
                RefreshListView();
            }
            else { MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Asterisk); }
        }

        private void ListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            MetodoEditaPara2Eventos(sender, e);
        }

        private void RefreshListView()
        {
            // ItemsSource is set to null first, because WPF does not allow changing Items while an
            // ItemsSource is in use, and Items.Clear would otherwise throw.
            listViewUserNotification.ItemsSource = null;
            listViewUserNotification.Items.Clear();
            listViewUserNotification.ItemsSource = SQLUserNotification.GetAll();
            // The first page is shown again.
            Pag = 1;
            PagLabel.Content = Pag.ToString();
        }
        private void ButtonFechar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (listViewUserNotification.SelectedItems.Count > 0)
            {
                ClassesEntidade.UserNotification userNotification = (ClassesEntidade.UserNotification)listViewUserNotification.SelectedItems[0];
                if (userNotification != null)
                {
                    Window windowUserNotificationEdit = new WindowUserNotificationEdit(SQL_Connection.SQL_UPDATE, userNotification);
                    windowUserNotificationEdit.ShowDialog();
                }

                RefreshListView();
            }
            else { MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Asterisk); }
        }


        /// <summary>
        /// No row is removed here. The edit window is opened in SQL_DELETE mode, and the list
        /// reloads after it closes.
        /// </summary>
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (listViewUserNotification.SelectedItems.Count > 0)
            {
                ClassesEntidade.UserNotification userNotification = (ClassesEntidade.UserNotification)listViewUserNotification.SelectedItems[0];
                if (userNotification != null)
                {
                    Window windowUserNotificationEdit = new WindowUserNotificationEdit(SQL_Connection.SQL_DELETE, userNotification);
                    windowUserNotificationEdit.ShowDialog();
                }

                RefreshListView();

            }
            else { MessageBox.Show("Por favor escolha um registo para mostrar", "Informação", MessageBoxButton.OK, MessageBoxImage.Asterisk); }

        }

        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader column = (sender as GridViewColumnHeader);
            // The header's Tag holds the name of the property the list is sorted by.
            string sortBy = column.Tag.ToString();
            if (listViewSortCol != null)
            {
                // The old arrow and the old sort are removed before the new ones are added, so
                // only one column is sorted at a time.
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                listViewUserNotification.Items.SortDescriptions.Clear();
            }

            ListSortDirection newDir = ListSortDirection.Ascending;
            // Clicking the column already sorted ascending flips it to descending; a descending
            // column or a new column sorts ascending. Example: clicks on one column go ascending,
            // then descending, then ascending again.
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;

            listViewSortCol = column;
            listViewSortAdorner = new Sorter(listViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);
            listViewUserNotification.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));
        }

        private void GridViewColumnHeader_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Every mouse move over a header is marked handled in this preview pass, so the header
            // itself never receives it.
            e.Handled = true;
        }


        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            List<ClassesEntidade.UserNotification> listview = new List<ClassesEntidade.UserNotification>();
            // The text boxes are read on the UI thread before Task.Run, since WPF controls can't
            // be accessed from the background task.
            string init = textboxEnviaIni.Text;
            string final = textboxEnviaFinal.Text;
            string init2 = textboxRecebeIni.Text;
            string final2 = textboxRecebeFinal.Text;
            string init3 = textboxTituloIni.Text;
            string final3 = textboxTituloFinal.Text;
            string init4 = "";
            string final4 = "";

            // Dates are parsed with the current culture; text Convert.ToDateTime can't parse is
            // warned about and no query starts. An empty box means no bound on that side.
            try
            {
                // In the custom "yyyy/MM/dd" format, each "/" becomes the current culture's date
                // separator.
                if (textboxDateIni.Text == "")
                {
                    init4 = "";
                }
                else
                    init4 = Convert.ToDateTime(textboxDateIni.Text).ToString("yyyy/MM/dd");

                if (textboxDateFinal.Text == "")
                {
                    final4 = "";
                }
                else
                    final4 = Convert.ToDateTime(textboxDateFinal.Text).ToString("yyyy/MM/dd");
            }
            catch (FormatException)
            {
                MessageBox.Show("A data não é válida!", "Aviso", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }




            await Task.Run(() =>
            {
                // An empty side is widened to a fixed wide bound. Example: an empty start with a
                // filled end queries from "0000-01-01" to that end.
                if (init4 == "" && final4 != "")
                {
                    listview = SQLUserNotification.GetAll(init, final, init2, final2, init3, final3, "0000-01-01", final4);
                }

                else if (init4 != "" && final4 == "")
                {
                    listview = SQLUserNotification.GetAll(init, final, init2, final2, init3, final3, init4, "9999-01-01");
                }

                else if (init4 == "" && final4 == "")
                {
                    listview = SQLUserNotification.GetAll(init, final, init2, final2, init3, final3, "0000-01-01", "9999-01-01");
                }

                else
                {
                    listview = SQLUserNotification.GetAll(init, final, init2, final2, init3, final3, init4, final4);
                }
            });


            // After the await, the method resumes on the UI thread, where the list can be
            // replaced.
            listViewUserNotification.ItemsSource = null;
            listViewUserNotification.Items.Clear();
            listViewUserNotification.ItemsSource = listview;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e) /////////MAIS
        {
            listViewUserNotification.ItemsSource = null;
            listViewUserNotification.Items.Clear();
            // Pag*10 is computed before Pag grows. On page 1 this calls GetAll(10, 10) and the
            // label becomes 2.
            listViewUserNotification.ItemsSource = SQLUserNotification.GetAll(Pag * 10, 10);
            Pag++;
            PagLabel.Content = Pag.ToString();

        }

        private void Button_Click_2(object sender, RoutedEventArgs e) //////MENOS
        {

            // On page 1 there is no earlier page, so the click does nothing.
            if (Pag == 1)
            {

            }
            else
            {
                listViewUserNotification.ItemsSource = null;
                listViewUserNotification.Items.Clear();
                // The first argument works out to (Pag-2)*10 before the decrement. From page 3
                // this calls GetAll(10, 10), the same call made when moving from page 2 to page 3.
                // From page 2 it calls GetAll(0, 10).
                listViewUserNotification.ItemsSource = SQLUserNotification.GetAll(((Pag - 1) * 10) - 10, 10);
                Pag--;
                PagLabel.Content = Pag.ToString();
            }
        }
    }

    /// <summary>
    /// Two-way converter between a bool and "Sim"/"Não" text.
    /// </summary>
    public class RecebidoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a bool, null included, becomes "ERRO".
            if (value is bool)
            {
                if ((bool)value)
                { return "Sim"; }
                else
                { return "Não"; }

            }
            else
                return "ERRO";

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The comparison ignores case, and any text other than "sim" becomes false.
            if (value.ToString().ToLower() == "sim")
                return true;
            else
                return false;
        }
    }
}
