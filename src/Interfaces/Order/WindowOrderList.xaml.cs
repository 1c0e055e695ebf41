using MySql.Data.MySqlClient;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using static PAP_GoFast_Desktop.Settings;

namespace PAP_GoFast_Desktop.Interfaces.Order
{
    /// <summary>
    /// Interaction logic for WindowOrderList.xaml
    /// </summary>
    public partial class WindowOrderList : Window
    {
        /// <summary>
        /// Header currently sorted and the arrow adorner drawn on it. Both stay null until the
        /// first header click.
        /// </summary>
        private GridViewColumnHeader listViewSortCol = null;
        private Sorter listViewSortAdorner = null;

        /// <summary>
        /// Page number shown in PagLabel; starts at 1.
        /// </summary>
        private int Pag = 1;

        public WindowOrderList()
        {
            InitializeComponent();
        }

        #region EventsMethods

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.listViewOrder.ItemsSource = SQLUserOrder.GetAll("asc", 0, 10);
        }

        /// <summary>
        /// Shared by double-click. Opens the selected order in edit mode and reloads the list
        /// afterwards, whether or not anything was saved.
        /// </summary>
        private void MetodoEditaPara2Eventos(object sender, RoutedEventArgs e)
        {
            // Verifica se há algum item na list view que esteja selecionado
            if (this.listViewOrder.SelectedItems.Count > 0)
            {
                // Se há algum elemento selecionado obtém esse elemento e guarda-o numa váriavel temporária
                UserOrder Order = (UserOrder)this.listViewOrder.SelectedItems[0];

                if (Order != null)
                {
                    // Cria uma nova janela passando a váriavel (Order) que definimos acima de com parametro
                    // para outra janela onde poderemos editar o objeto que queremos
                    Window winOrderEdit = new WindowOrderEdit(SQL_Connection.SQL_UPDATE, Order);

                    winOrderEdit.ShowDialog();
                }
                RefreshListView();
            }
            // Caso não apareça nenhuma encomenda selecionada emite a mensagem de aviso
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação",
                                MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.MetodoEditaPara2Eventos(sender, e);
        }

        /// <summary>
        /// ItemsSource is cleared first because Items.Clear throws while ItemsSource is set. The
        /// list is then reloaded from the database so edits and deletions appear.
        /// </summary>
        private void RefreshListView()
        {
            this.listViewOrder.ItemsSource = null;
            this.listViewOrder.Items.Clear();
            this.listViewOrder.ItemsSource = SQLUserOrder.GetAll("asc", 0, 10);
            // The first page is shown again.
            Pag = 1;
            PagLabel.Content = Pag.ToString();
        }
        
        private void ButtonFechar_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            // Verifica se há algum item na list view que esteja selecionado
            if (this.listViewOrder.SelectedItems.Count > 0)
            {
                // Se há algum elemento selecionado obtém esse elemento e guarda-o numa váriavel temporária
                UserOrder Order = (UserOrder)this.listViewOrder.SelectedItems[0];

                if (Order != null)
                {
                    // Cria uma nova janela passando a váriavel (Order) que definimos acima de com parametro
                    // para outra janela onde poderemos editar o objeto que queremos
                    Window winOrderEdit = new WindowOrderEdit(SQL_Connection.SQL_UPDATE, Order);

                    winOrderEdit.ShowDialog();
                }
                RefreshListView();
            } // Caso não apareça nenhuma encomenda selecionada emite a mensagem de aviso
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação",
                                MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Opens the order in mode 3, where the edit window carries out the delete and the list is
        /// reloaded afterwards.
        /// </summary>
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            // Verifica se há algum item na list view que esteja selecionado
            if (this.listViewOrder.SelectedItems.Count > 0)
            {
                // Se há algum elemento selecionado obtém esse elemento e guarda-o numa váriavel temporária
                UserOrder Order = (UserOrder)this.listViewOrder.SelectedItems[0];

                if (Order != null)
                {
                    // Cria uma nova janela passando a váriavel (Order) que definimos acima de com parametro
                    // para outra janela onde poderemos eliminar o objeto que queremos
                    Window winOrderEdit = new WindowOrderEdit(SQL_Connection.SQL_DELETE, Order);

                    winOrderEdit.ShowDialog();
                }
                RefreshListView();
            }
            // Caso não apareça nenhuma encomenda selecionada emite a mensagem de aviso
            else
            {
                MessageBox.Show("Por favor escolha um registo para mostrar", "Informação",
                                MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Sorts by the header's Tag, a binding path such as "UserClient.Name", and keeps only one
        /// sort at a time. Clicking the same header while it is ascending flips it to descending.
        /// Any other click starts ascending, e.g. clicking Cliente three times gives ascending,
        /// descending, ascending.
        /// </summary>
        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            //cabeçalho sobre o qual se realizou o clique
            GridViewColumnHeader column = (sender as GridViewColumnHeader);

            //Obtem o que nos interessa nomeadamente a coluna que comporta os dados, a designação corresponde ao nome que consta
            //no XAML
            string sortBy = column.Tag.ToString();

            // Verifica se já houve algum cabeçalho clicado e caso afirmativo limpa o adorner (imagem indicativa da ordenação)
            // e limpa a propriedade que define a ordenação
            if (listViewSortCol != null)
            {
                // The previous header's arrow and sort are removed before the new ones are added.
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                listViewOrder.Items.SortDescriptions.Clear();
            }

            // Por defeito a ordenação vai ser ascendente
            ListSortDirection newDir = ListSortDirection.Ascending;

            // Verificação (e atribuição) do sentido da ordenação
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;


            listViewSortCol = column;

            //Definição de qual a imagem a usar
            listViewSortAdorner = new Sorter(listViewSortCol, newDir);

            //instanciação do objeto associado à ordenação
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);

            //aplicação da ordenação pretendida aos dados da lista
            listViewOrder.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));
        }
        private void GridViewColumnHeader_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Prevent dragging of the column header.
            e.Handled = true;
        }
        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            List<UserOrder> listview = new List<UserOrder>();

            string init = textboxClienteIni.Text;
            string final = textboxClienteFinal.Text;
            string init2 = textboxEstafetaIni.Text;
            string final2 = textboxEstafetaFinal.Text;
            string init3 = textboxReportIni.Text;
            string final3 = textboxReportFinal.Text;
            string init4 = textboxReport2Ini.Text;
            string final4 = textboxReport2Final.Text;

            await Task.Run(() =>
            {
                listview = SQLUserOrder.GetAllFiltro(init, final, init2, final2, init3, final3, init4, final4);
            });

            this.listViewOrder.ItemsSource = null;
            this.listViewOrder.Items.Clear();
            this.listViewOrder.ItemsSource = listview;

        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            this.listViewOrder.ItemsSource = null;
            this.listViewOrder.Items.Clear();
            // As the sibling lists: page N starts at row (N-1)*10, read before the increment.
            this.listViewOrder.ItemsSource = SQLUserOrder.GetAll("asc", Pag * 10, 10);
            Pag++;
            PagLabel.Content = Pag.ToString();
        }

        /// <summary>
        /// The page never goes below 1; at page 1 the list is left as it is.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            if (Pag == 1)
            {
                return;
            }
            else
            {
                this.listViewOrder.ItemsSource = null;
                this.listViewOrder.Items.Clear();
                this.listViewOrder.ItemsSource = SQLUserOrder.GetAll("asc", (Pag - 1) * 10 - 10, 10);
                Pag--;
                PagLabel.Content = Pag.ToString();
            }
        }

        #endregion

        #region HelperMethods

        #endregion
    }
}
