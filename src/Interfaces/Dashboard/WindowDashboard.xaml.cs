using MaterialDesignThemes.Wpf;
using Newtonsoft.Json;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    using Profile = PAP_GoFast_Desktop.ClassesEntidade.Profile;
    using Report = PAP_GoFast_Desktop.ClassesEntidade.Report;
    using User = PAP_GoFast_Desktop.ClassesEntidade.User;
    /// <summary>
    /// Interação lógica para WindowDashboard.xaml
    /// </summary>
    public partial class WindowDashboard : UserControl
    {
        /// <summary>
        /// Lista/Coleção para gráficos
        /// </summary>
        private List<Grafico> ListGrafico { get; set; }
        /// <summary>
        /// Lista/Coleção para gráfico 2
        /// </summary>
        private List<Grafico> ListGrafico2 { get; set; }
        /// <summary>
        /// Lista/Coleção para gráfico 3
        /// </summary>
        private List<Grafico> ListGrafico3 { get; set; }
        public WindowDashboard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Evento load
        /// </summary>
        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The timer lives in Settings and outlives this control, and TimerStop tells whether a
            // Tick handler is attached. The handler is attached only while the flag is 0, so loading
            // the same dashboard again does not add a second one; Window_Unloaded detaches it and
            // sets the flag back to 0, so the next dashboard attaches its own.
            if(Settings.TimerStop == 0)
            {
                //Inicializações essenciais
                //Timer que será usado em diversos locais de modo a manter os dados atualizados
                Settings.TimerAtualizarDashboard.Tick += dispatcherTimer_Tick;
                //A cada 5 minutos
                Settings.TimerAtualizarDashboard.Interval = new TimeSpan(0, 5, 0);
                //Iniciar
                Settings.TimerAtualizarDashboard.Start();
                Settings.TimerStop = 1;
            }
            else
            {
                // Later loads only restart the timer, which both page buttons stop before leaving
                // the dashboard.
                Settings.TimerAtualizarDashboard.Start();
            }
            //Mudar a cor de acordo com o tema
            if (Settings.TemaEscuro == false)
            {
                LogoDash.Foreground = Brushes.Black;
            }
            else
            {
                LogoDash.Foreground= Brushes.White;
            }
            //Desativar o menu temporariamente
            foreach (Window item in Application.Current.Windows)
            {
                // Only the first WindowAdminDashboard found is changed. The menu stays disabled
                // until the queries and the drawing below have finished, so the page cannot be
                // switched mid-load.
                if (item.GetType() == typeof(WindowAdminDashboard))
                {
                   (item as WindowAdminDashboard).ListViewMenu.IsEnabled = false;
                    break;
                }
            }
            // Both buttons stay disabled until this method ends, because their handlers clear
            // RenderPages and close the SQL connections while the queries below are running.
            RatingsButton.IsEnabled = false;
            DenunciasButton.IsEnabled = false;
                // Define the diameter and radius of the pie/donut
                float pieWidth = 150;
                float pieHeight = 150;
                float centerX = pieWidth / 2;
                float centerY = pieHeight / 2;
                // With a width of 150 the centre and the radius are both 75, so the circle touches
                // all four edges of the 150 x 150 canvas.
                float radius = pieWidth / 2;

                // Define the diameter and radius of the pie/donut
                float pieWidth2 = 150;
                float pieHeight2 = 150;
                float centerX2 = pieWidth2 / 2;
                float centerY2 = pieHeight2 / 2;
                float radius2 = pieWidth2 / 2;


                // Define the diameter and radius of the pie/donut
                float pieWidth3 = 150;
                float pieHeight3 = 150;
                float centerX3 = pieWidth3 / 2;
                float centerY3 = pieHeight3 / 2;
                float radius3 = pieWidth3 / 2;

                //Desenho do gráfico
                mainCanvas.Width = pieWidth;
                // A Canvas does not size itself to its children. Without this explicit size the
                // StackPanel would give it no room and the wedges would be drawn over the legend
                // below.
                mainCanvas.Height = pieHeight;

                mainCanvas2.Width = pieWidth2;
                mainCanvas2.Height = pieHeight2;

                mainCanvas3.Width = pieWidth3;
                mainCanvas3.Height = pieHeight3;
                // The wedges and lines of the last drawing are removed before the new ones.
                mainCanvas.Children.Clear();
                mainCanvas2.Children.Clear();
                mainCanvas3.Children.Clear();

                //Inicializar a collection
                List<Profile> ListProfileEstafeta = null;
                List<Profile> ListProfileCliente = null;
                List<Report> ListReportPT = null;
                List<Report> ListReportT = null;
                List<UserOrder> ListEncomendasStateEA = null;
                List<UserOrder> ListEncomendasStateE = null;
                List<User> ListUsers= null;
            // The queries run on a pool thread so the UI stays responsive. The results come back
            // only through these captured locals and are read after the await, back on the UI
            // thread, so nothing inside this lambda may touch a control.
            await Task.Run(() =>
            {
                // Create a collection
                ListProfileEstafeta = SQLProfile.GetAllGrafico("Estafeta", "Estafeta");
                ListProfileCliente = SQLProfile.GetAllGrafico("Cliente", "Cliente");
                ListReportPT =  SQLReport.GetAllList("Por Tratar", "Por Tratar");
                ListReportT = SQLReport.GetAllList("Tratada", "Tratada");
                ListEncomendasStateEA = SQLUserOrder.GetAllByState("4");
                ListEncomendasStateE = SQLUserOrder.GetAllByState("5");
                ListUsers = SQLUser.GetAllGrafico();
            });

            //Rating
            double RatingTotal = 0;
            int RatingM = 0;
            double RatingFinal = 0;
            //Somar apenas os ratings diferentes de zero
            foreach (User user in ListUsers)
            {
                // A rating of 0 is left out of both the sum and the count. Example: ratings 4, 5
                // and 0 give 9 / 2 = 4.5, not 9 / 3 = 3.
                if (user.Rating != 0)
                {
                    RatingTotal += user.Rating;
                    RatingM += 1;
                }
            }
            // With no non-zero rating the average is set to 0, because 0 / 0 on doubles is NaN and
            // Convert.ToInt32 would throw on it. Math.Round rounds halves to even by default, so
            // an average of 4.5 shows 4 stars and 3.5 shows 4.
            RatingFinal = RatingM > 0 ? RatingTotal / RatingM : 0;
            //Arredondar o rating final
            RatingEstafeta.Value = Convert.ToInt32(Math.Round(RatingFinal));

            //Cliente/Estafeta
            float clienteEstafeta = ListProfileCliente.Count + ListProfileEstafeta.Count;
            //Por Tratar/Tratadas
            float porTratarTratado = ListReportPT.Count + ListReportT.Count;
            //Em Andamento/Entreges
            float emAndamentoEntregue = ListEncomendasStateEA.Count + ListEncomendasStateE.Count;

            //Percentagens de cada uma
            float cliente = clienteEstafeta > 0 ? ListProfileCliente.Count / clienteEstafeta * 100 : 0;
            // The totals are float, so these divisions are floating point; with int totals 3 / 4
            // would give 0. Example: 3 clientes and 1 estafeta give 3 / 4f * 100 = 75 and 25. A
            // total of zero gives 0 to both slices of that chart, so neither slice sweeps any
            // angle.
            float portratar = porTratarTratado > 0 ? ListReportPT.Count / porTratarTratado * 100 : 0;
            float tratado = porTratarTratado > 0 ? ListReportT.Count / porTratarTratado * 100 : 0;
            float emdandamento = emAndamentoEntregue > 0 ? ListEncomendasStateEA.Count / emAndamentoEntregue * 100 : 0;
            float entregues = emAndamentoEntregue > 0 ? ListEncomendasStateE.Count / emAndamentoEntregue * 100 : 0;
            float estafeta = clienteEstafeta > 0 ? ListProfileEstafeta.Count / clienteEstafeta * 100 : 0;

                // Create a collection of categories and their percentages
                ListGrafico = new List<Grafico>
                {
                    new Grafico { Title = "Cliente", Percentage = Convert.ToInt64(Math.Round(cliente)), ColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4472C4")) },
                    new Grafico { Title = "Estafeta", Percentage = Convert.ToInt64(Math.Round(estafeta)), ColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00f2ba"))}
                };

                // The legend and the angles below both use the rounded Percentage, so the drawn
                // slices follow the rounded values. Example: 1 of 3 becomes 33 and 67, which is
                // 118.8° and 241.2°.
                detailsItemsControl.ItemsSource = ListGrafico;


                //Total sweep angle
                float angle = 0;
                // angle is the running end angle and prevAngle the end of the previous slice. Both
                // start at 0°, the point directly to the right of the centre.
                float prevAngle =0;

                foreach (var category in ListGrafico)
                {
                    // Define the start and end points of the path segments
                    double line1X = radius * Math.Cos((angle * Math.PI) / 180) + centerX;
                    double line1Y = radius * Math.Sin((angle * Math.PI) / 180) + centerY;
                    // The start point above is computed before angle advances, so each slice
                    // begins where the previous one ended. Swapping these steps would start every
                    // slice at its own end. Example: 25% then 75% sweep 0° to 90° and then 90° to
                    // 360°. Math.Cos and Math.Sin take radians, hence the * PI / 180.
                    angle = (Math.Min(category.Percentage, 99.99f) * 360f) / 100f + prevAngle; // a full share stops short of 360°: an arc that ends where it starts draws nothing
                    //adicionar a angle anterior
                    Debug.WriteLine(angle);
                    double arcX = radius * Math.Cos((angle * Math.PI) / 180) + centerX;
                    double arcY = radius * Math.Sin((angle * Math.PI) / 180) + centerY;

                    // Create the path segments
                    var line1Segment = new LineSegment(new Point(line1X, line1Y), false);

                    // Define the arc width and height
                    double arcWidth = radius;
                    double arcHeight = radius;
                    // IsLargeArc must be true once a slice passes 180°, or WPF draws the shorter
                    // of the two arcs between the same end points. Example: 75% is 270° and needs
                    // the large arc. At exactly 50% both arcs are the same half circle, so the
                    // flag makes no difference.
                    bool isLargeArc = category.Percentage > 50;
                    // WPF's y axis points down, so a growing angle moves clockwise on screen from
                    // 0° at the right of the centre. The arc must therefore sweep Clockwise to
                    // follow the same direction as the angles.
                    var arcSegment = new ArcSegment
                    {
                        Size = new Size(arcWidth, arcHeight),
                        Point = new Point(arcX, arcY),
                        SweepDirection = SweepDirection.Clockwise,
                        IsLargeArc = isLargeArc
                    };

                    // Both LineSegments are created unstroked, so the wedge has no edge of its
                    // own. The closed figure runs from the centre, out to the start point, along
                    // the arc and back to the centre.
                    var line2Segment = new LineSegment(new Point(centerX, centerY), false);

                    // Create the path figure
                    var pathFigure = new PathFigure(new Point(centerX, centerY),
                        new List<PathSegment> { line1Segment, arcSegment, line2Segment }, true);

                    // Create the path geometry with the path figure
                    var pathFigures = new List<PathFigure> { pathFigure };
                    var pathGeometry = new PathGeometry(pathFigures);

                    // Create the path with the path geometry
                    var path = new Path
                    {
                        Fill = category.ColorBrush,
                        Data = pathGeometry
                    };

                    // Add the path to the canvas
                    mainCanvas.Children.Add(path);

                    // prevAngle is updated only after both points of this slice have been
                    // computed. It carries this slice's end angle into the next iteration.
                    prevAngle = angle;

                    // Create the outlines as separate Line elements
                    var outline1 = new Line
                    {
                        X1 = centerX,
                        Y1 = centerY,
                        X2 = line1Segment.Point.X,
                        Y2 = line1Segment.Point.Y,
                        Stroke = Brushes.White,
                        StrokeThickness = 5
                    };

                    // The Lines are added after the path, so the Canvas draws them on top of the
                    // wedge. Each slice draws a 5 unit white line from the centre to both of its
                    // end points, so a border shared by two slices is drawn twice.
                    var outline2 = new Line
                    {
                        X1 = centerX,
                        Y1 = centerY,
                        X2 = arcSegment.Point.X,
                        Y2 = arcSegment.Point.Y,
                        Stroke = Brushes.White,
                        StrokeThickness = 5
                    };

                    // Add the outlines to the canvas
                    mainCanvas.Children.Add(outline1);
                    mainCanvas.Children.Add(outline2);
                }
            //Grafico Por tratar/Tratado
            // Create a collection of categories and their percentages
            ListGrafico2 = new List<Grafico>
                {
                    new Grafico { Title = "Por Tratar", Percentage = Convert.ToInt64(Math.Round(portratar)), ColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ff5d47")) },
                    new Grafico { Title = "Tratado", Percentage = Convert.ToInt64(Math.Round(tratado)), ColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFF39221")) }
                };

            detailsItemsControl2.ItemsSource = ListGrafico2;


            //Total sweep angle
            float angle2 = 0;
            // angle2 and prevAngle2 restart at 0, so this chart begins at the right of its own
            // centre, independent of the first chart.
            float prevAngle2 = 0;

            foreach (var category in ListGrafico2)
            {
                // Define the start and end points of the path segments
                double line2X = radius2 * Math.Cos((angle2 * Math.PI) / 180) + centerX2;
                double line2Y = radius2 * Math.Sin((angle2 * Math.PI) / 180) + centerY2;
                // Same ordering as the first chart: the start point uses the previous end angle
                // before angle2 advances.
                angle2 = (Math.Min(category.Percentage, 99.99f) * 360f) / 100f + prevAngle2; // a full share stops short of 360°: an arc that ends where it starts draws nothing
                //adicionar a angle anterior
                Debug.WriteLine(angle2);
                double arcX2 = radius2 * Math.Cos((angle2 * Math.PI) / 180) + centerX2;
                double arcY2 = radius2 * Math.Sin((angle2 * Math.PI) / 180) + centerY2;

                // Create the path segments
                var line1Segment2 = new LineSegment(new Point(line2X, line2Y), false);

                // Define the arc width and height
                double arcWidth2 = radius2;
                double arcHeight2 = radius2;
                // Above 50%, i.e. past 180°, the arc must be the large one.
                bool isLargeArc2 = category.Percentage > 50;
                var arcSegment2 = new ArcSegment
                {
                    Size = new Size(arcWidth2, arcHeight2),
                    Point = new Point(arcX2, arcY2),
                    SweepDirection = SweepDirection.Clockwise,
                    IsLargeArc = isLargeArc2
                };

                var line2Segment2 = new LineSegment(new Point(centerX2, centerY2), false);

                // Create the path figure
                var pathFigure2 = new PathFigure(new Point(centerX2, centerY2),
                    new List<PathSegment> { line1Segment2, arcSegment2, line2Segment2 }, true);

                // Create the path geometry with the path figure
                var pathFigures2 = new List<PathFigure> { pathFigure2 };
                var pathGeometry2 = new PathGeometry(pathFigures2);

                // Create the path with the path geometry
                var path2 = new Path
                {
                    Fill = category.ColorBrush,
                    Data = pathGeometry2
                };

                // Add the path to the canvas
                mainCanvas2.Children.Add(path2);

                // Carries this slice's end angle into the next slice.
                prevAngle2 = angle2;

                // Create the outlines as separate Line elements
                var outline2 = new Line
                {
                    X1 = centerX2,
                    Y1 = centerY2,
                    X2 = line1Segment2.Point.X,
                    Y2 = line1Segment2.Point.Y,
                    Stroke = Brushes.White,
                    StrokeThickness = 5
                };

                var outline3 = new Line
                {
                    X1 = centerX2,
                    Y1 = centerY2,
                    X2 = arcSegment2.Point.X,
                    Y2 = arcSegment2.Point.Y,
                    Stroke = Brushes.White,
                    StrokeThickness = 5
                };

                // Add the outlines to the canvas
                mainCanvas2.Children.Add(outline2);
                mainCanvas2.Children.Add(outline3);
            }

            //Grafico Em Andamento/Entregues
            ListGrafico3 = new List<Grafico>
                {
                    new Grafico { Title = "Em Andamento", Percentage = Convert.ToInt64(Math.Round(emdandamento)), ColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ff9d00")) },
                    new Grafico { Title = "Entregues", Percentage = Convert.ToInt64(Math.Round(entregues)), ColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0cf200")) }
                };

            detailsItemsControl3.ItemsSource = ListGrafico3;


            //Total sweep angle
            float angle3 = 0;
            // angle3 and prevAngle3 restart at 0, so this chart begins at the right of its own
            // centre.
            float prevAngle3 = 0;

            foreach (var category in ListGrafico3)
            {
                // Define the start and end points of the path segments
                double line3X = radius3 * Math.Cos((angle3 * Math.PI) / 180) + centerX3;
                double line3Y = radius3 * Math.Sin((angle3 * Math.PI) / 180) + centerY3;
                // The start point uses the previous end angle before angle3 advances.
                angle3 = (Math.Min(category.Percentage, 99.99f) * 360f) / 100f + prevAngle3; // a full share stops short of 360°: an arc that ends where it starts draws nothing
                //adicionar a angle anterior
                Debug.WriteLine(angle3);
                double arcX3 = radius3 * Math.Cos((angle3 * Math.PI) / 180) + centerX3;
                double arcY3 = radius3 * Math.Sin((angle3 * Math.PI) / 180) + centerY3;

                // Create the path segments
                var line1Segment3 = new LineSegment(new Point(line3X, line3Y), false);

                // Define the arc width and height
                double arcWidth3 = radius3;
                double arcHeight3 = radius3;
                // Above 50%, i.e. past 180°, the arc must be the large one.
                bool isLargeArc3 = category.Percentage > 50;
                var arcSegment3 = new ArcSegment
                {
                    Size = new Size(arcWidth3, arcHeight3),
                    Point = new Point(arcX3, arcY3),
                    SweepDirection = SweepDirection.Clockwise,
                    IsLargeArc = isLargeArc3
                };

                var line2Segment3 = new LineSegment(new Point(centerX3, centerY3), false);

                // Create the path figure
                var pathFigure3 = new PathFigure(new Point(centerX3, centerY3),
                    new List<PathSegment> { line1Segment3, arcSegment3, line2Segment3 }, true);

                // Create the path geometry with the path figure
                var pathFigures3 = new List<PathFigure> { pathFigure3 };
                var pathGeometry3 = new PathGeometry(pathFigures3);

                // Create the path with the path geometry
                var path3 = new Path
                {
                    Fill = category.ColorBrush,
                    Data = pathGeometry3
                };

                // Add the path to the canvas
                mainCanvas3.Children.Add(path3);

                // Carries this slice's end angle into the next slice.
                prevAngle3 = angle3;

                // Create the outlines as separate Line elements
                var outline3 = new Line
                {
                    X1 = centerX3,
                    Y1 = centerY3,
                    X2 = line1Segment3.Point.X,
                    Y2 = line1Segment3.Point.Y,
                    Stroke = Brushes.White,
                    StrokeThickness = 5
                };

                var outline4 = new Line
                {
                    X1 = centerX3,
                    Y1 = centerY3,
                    X2 = arcSegment3.Point.X,
                    Y2 = arcSegment3.Point.Y,
                    Stroke = Brushes.White,
                    StrokeThickness = 5
                };

                // Add the outlines to the canvas
                mainCanvas3.Children.Add(outline3);
                mainCanvas3.Children.Add(outline4);
            }
            //Voltar a ativar o menu
            foreach (Window item in Application.Current.Windows)
            {
                // The menu is re-enabled only after all three charts and the rating have been
                // filled in.
                if (item.GetType() == typeof(WindowAdminDashboard))
                {
                    (item as WindowAdminDashboard).ListViewMenu.IsEnabled = true;
                    break;
                }
            }
            RatingsButton.IsEnabled = true;
            DenunciasButton.IsEnabled = true;
        }
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            Settings.TimerAtualizarDashboard.Tick -= dispatcherTimer_Tick;
            Settings.TimerStop = 0;
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The timer is stopped first so a tick cannot redraw the charts while this page is
            // being replaced. Window_Loaded starts it again the next time the dashboard is loaded.
            Settings.TimerAtualizarDashboard.Stop();
            //Fechar todas as conexões usadas no dashboard para o botão
            SQL_Connection.CloseAllConnections();
            UserControl user = null;
            // RenderPages is this control's own root grid, so clearing it removes the title, the
            // charts and the buttons. The new page is then shown inside this control.
            RenderPages.Children.Clear();
            user = new WindowReports();
            RenderPages.Children.Add(user);
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Same order as the Denúncias button: stop the timer, close the connections, then
            // replace the content with the ratings page.
            Settings.TimerAtualizarDashboard.Stop();
            //Fechar todas as conexões usadas no dashboard para o botão
            SQL_Connection.CloseAllConnections();
            UserControl user = null;
            RenderPages.Children.Clear();
            user = new WindowRatings();
            RenderPages.Children.Add(user);
        }
        /// <summary>
        /// Repeats the query, rating and drawing steps of Window_Loaded without the timer and theme
        /// setup. A change to the charts has to be made in both methods.
        /// </summary>
        private async void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            //Desativar o menu temporariamente
            foreach (Window item in Application.Current.Windows)
            {
                // Same rule as on load: the menu and both buttons stay disabled until this refresh
                // has drawn all three charts.
                if (item.GetType() == typeof(WindowAdminDashboard))
                {
                    (item as WindowAdminDashboard).ListViewMenu.IsEnabled = false;
                    break;
                }
            }
            RatingsButton.IsEnabled = false;
            DenunciasButton.IsEnabled = false;
            // Define the diameter and radius of the pie/donut
            float pieWidth = 150;
            float pieHeight = 150;
            float centerX = pieWidth / 2;
            float centerY = pieHeight / 2;
            float radius = pieWidth / 2;

            // Define the diameter and radius of the pie/donut
            float pieWidth2 = 150;
            float pieHeight2 = 150;
            float centerX2 = pieWidth2 / 2;
            float centerY2 = pieHeight2 / 2;
            float radius2 = pieWidth2 / 2;


            // Define the diameter and radius of the pie/donut
            float pieWidth3 = 150;
            float pieHeight3 = 150;
            float centerX3 = pieWidth3 / 2;
            float centerY3 = pieHeight3 / 2;
            float radius3 = pieWidth3 / 2;

            //Desenho do gráfico
            mainCanvas.Width = pieWidth;
            mainCanvas.Height = pieHeight;

            mainCanvas2.Width = pieWidth2;
            mainCanvas2.Height = pieHeight2;

            mainCanvas3.Width = pieWidth3;
            mainCanvas3.Height = pieHeight3;
            // The wedges and lines of the last drawing are removed before the new ones.
            mainCanvas.Children.Clear();
            mainCanvas2.Children.Clear();
            mainCanvas3.Children.Clear();

            //Inicializar a collection
            List<Profile> ListProfileEstafeta = null;
            List<Profile> ListProfileCliente = null;
            List<Report> ListReportPT = null;
            List<Report> ListReportT = null;
            List<User> ListUsers = null;
            List<UserOrder> ListEncomendasStateEA = null;
            List<UserOrder> ListEncomendasStateE= null;

            // As on load, the queries run off the UI thread and nothing inside the lambda may
            // touch a control.
            await Task.Run(() =>
            {
                // Create a collection
                ListProfileEstafeta = SQLProfile.GetAllGrafico("Estafeta", "Estafeta");
                ListProfileCliente = SQLProfile.GetAllGrafico("Cliente", "Cliente");
                ListReportPT = SQLReport.GetAllList("Por Tratar", "Por Tratar");
                ListReportT = SQLReport.GetAllList("Tratada", "Tratada");
                ListEncomendasStateEA = SQLUserOrder.GetAllByState("4");
                ListEncomendasStateE = SQLUserOrder.GetAllByState("5");
                ListUsers = SQLUser.GetAllGrafico();
            });

            //Rating
            double RatingTotal = 0;
            int RatingM = 0;
            double RatingFinal = 0;
            //Somar apenas os ratings diferentes de zero
            foreach (User user in ListUsers)
            {
                if (user.Rating != 0)
                {
                    RatingTotal += user.Rating;
                    RatingM += 1;
                }
            }
            // A zero count gives an average of 0 rather than NaN, and halves round to even as on
            // load.
            RatingFinal = RatingM > 0 ? RatingTotal / RatingM : 0;
            //Arredondar o rating final
            RatingEstafeta.Value = Convert.ToInt32(Math.Round(RatingFinal));

            //Cliente/Estafeta
            float clienteEstafeta = ListProfileCliente.Count + ListProfileEstafeta.Count;
            //Por Tratar/Tratadas
            float porTratarTratado = ListReportPT.Count + ListReportT.Count;
            //Em Andamento/Entreges
            float emAndamentoEntregue = ListEncomendasStateEA.Count + ListEncomendasStateE.Count;

            //Percentagens de cada uma
            float cliente = clienteEstafeta > 0 ? ListProfileCliente.Count / clienteEstafeta * 100 : 0;
            // Float totals keep these divisions fractional, and a zero total gives 0 to both
            // slices.
            float portratar = porTratarTratado > 0 ? ListReportPT.Count / porTratarTratado * 100 : 0;
            float tratado = porTratarTratado > 0 ? ListReportT.Count / porTratarTratado * 100 : 0;
            float emdandamento = emAndamentoEntregue > 0 ? ListEncomendasStateEA.Count / emAndamentoEntregue * 100 : 0;
            float entregues = emAndamentoEntregue > 0 ? ListEncomendasStateE.Count / emAndamentoEntregue * 100 : 0;
            float estafeta = clienteEstafeta > 0 ? ListProfileEstafeta.Count / clienteEstafeta * 100 : 0;

            // Create a collection of categories and their percentages
            ListGrafico = new List<Grafico>
                {
                    new Grafico { Title = "Cliente", Percentage = Convert.ToInt64(Math.Round(cliente)), ColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4472C4")) },
                    new Grafico { Title = "Estafeta", Percentage = Convert.ToInt64(Math.Round(estafeta)), ColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00f2ba"))}
                };

            detailsItemsControl.ItemsSource = ListGrafico;


            //Total sweep angle
            float angle = 0;
            float prevAngle = 0;

            foreach (var category in ListGrafico)
            {
                // Define the start and end points of the path segments
                double line1X = radius * Math.Cos((angle * Math.PI) / 180) + centerX;
                double line1Y = radius * Math.Sin((angle * Math.PI) / 180) + centerY;
                // The start point must still be computed before angle advances, so each slice
                // begins where the last one ended.
                angle = (Math.Min(category.Percentage, 99.99f) * 360f) / 100f + prevAngle; // a full share stops short of 360°: an arc that ends where it starts draws nothing
                //adicionar a angle anterior
                Debug.WriteLine(angle);
                double arcX = radius * Math.Cos((angle * Math.PI) / 180) + centerX;
                double arcY = radius * Math.Sin((angle * Math.PI) / 180) + centerY;

                // Create the path segments
                var line1Segment = new LineSegment(new Point(line1X, line1Y), false);

                // Define the arc width and height
                double arcWidth = radius;
                double arcHeight = radius;
                // Slices over 50% (180°) need the large arc, as on load.
                bool isLargeArc = category.Percentage > 50;
                var arcSegment = new ArcSegment
                {
                    Size = new Size(arcWidth, arcHeight),
                    Point = new Point(arcX, arcY),
                    SweepDirection = SweepDirection.Clockwise,
                    IsLargeArc = isLargeArc
                };

                var line2Segment = new LineSegment(new Point(centerX, centerY), false);

                // Create the path figure
                var pathFigure = new PathFigure(new Point(centerX, centerY),
                    new List<PathSegment> { line1Segment, arcSegment, line2Segment }, true);

                // Create the path geometry with the path figure
                var pathFigures = new List<PathFigure> { pathFigure };
                var pathGeometry = new PathGeometry(pathFigures);

                // Create the path with the path geometry
                var path = new Path
                {
                    Fill = category.ColorBrush,
                    Data = pathGeometry
                };

                // Add the path to the canvas
                mainCanvas.Children.Add(path);

                // Carries this slice's end angle into the next slice.
                prevAngle = angle;

                // Create the outlines as separate Line elements
                var outline1 = new Line
                {
                    X1 = centerX,
                    Y1 = centerY,
                    X2 = line1Segment.Point.X,
                    Y2 = line1Segment.Point.Y,
                    Stroke = Brushes.White,
                    StrokeThickness = 5
                };

                var outline2 = new Line
                {
                    X1 = centerX,
                    Y1 = centerY,
                    X2 = arcSegment.Point.X,
                    Y2 = arcSegment.Point.Y,
                    Stroke = Brushes.White,
                    StrokeThickness = 5
                };

                // Add the outlines to the canvas
                mainCanvas.Children.Add(outline1);
                mainCanvas.Children.Add(outline2);
            }
            //Grafico Por tratar/Tratado
            // Create a collection of categories and their percentages
            ListGrafico2 = new List<Grafico>
                {
                    new Grafico { Title = "Por Tratar", Percentage = Convert.ToInt64(Math.Round(portratar)), ColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ff5d47")) },
                    new Grafico { Title = "Tratado", Percentage = Convert.ToInt64(Math.Round(tratado)), ColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFF39221")) }
                };

            detailsItemsControl2.ItemsSource = ListGrafico2;


            //Total sweep angle
            float angle2 = 0;
            float prevAngle2 = 0;

            foreach (var category in ListGrafico2)
            {
                // Define the start and end points of the path segments
                double line2X = radius2 * Math.Cos((angle2 * Math.PI) / 180) + centerX2;
                double line2Y = radius2 * Math.Sin((angle2 * Math.PI) / 180) + centerY2;
                // The start point uses the previous end angle before angle2 advances.
                angle2 = (Math.Min(category.Percentage, 99.99f) * 360f) / 100f + prevAngle2; // a full share stops short of 360°: an arc that ends where it starts draws nothing
                //adicionar a angle anterior
                Debug.WriteLine(angle2);
                double arcX2 = radius2 * Math.Cos((angle2 * Math.PI) / 180) + centerX2;
                double arcY2 = radius2 * Math.Sin((angle2 * Math.PI) / 180) + centerY2;

                // Create the path segments
                var line1Segment2 = new LineSegment(new Point(line2X, line2Y), false);

                // Define the arc width and height
                double arcWidth2 = radius2;
                double arcHeight2 = radius2;
                // Above 50% the arc must be the large one.
                bool isLargeArc2 = category.Percentage > 50;
                var arcSegment2 = new ArcSegment
                {
                    Size = new Size(arcWidth2, arcHeight2),
                    Point = new Point(arcX2, arcY2),
                    SweepDirection = SweepDirection.Clockwise,
                    IsLargeArc = isLargeArc2
                };

                var line2Segment2 = new LineSegment(new Point(centerX2, centerY2), false);

                // Create the path figure
                var pathFigure2 = new PathFigure(new Point(centerX2, centerY2),
                    new List<PathSegment> { line1Segment2, arcSegment2, line2Segment2 }, true);

                // Create the path geometry with the path figure
                var pathFigures2 = new List<PathFigure> { pathFigure2 };
                var pathGeometry2 = new PathGeometry(pathFigures2);

                // Create the path with the path geometry
                var path2 = new Path
                {
                    Fill = category.ColorBrush,
                    Data = pathGeometry2
                };

                // Add the path to the canvas
                mainCanvas2.Children.Add(path2);

                prevAngle2 = angle2;

                // Create the outlines as separate Line elements
                var outline2 = new Line
                {
                    X1 = centerX2,
                    Y1 = centerY2,
                    X2 = line1Segment2.Point.X,
                    Y2 = line1Segment2.Point.Y,
                    Stroke = Brushes.White,
                    StrokeThickness = 5
                };

                var outline3 = new Line
                {
                    X1 = centerX2,
                    Y1 = centerY2,
                    X2 = arcSegment2.Point.X,
                    Y2 = arcSegment2.Point.Y,
                    Stroke = Brushes.White,
                    StrokeThickness = 5
                };

                // Add the outlines to the canvas
                mainCanvas2.Children.Add(outline2);
                mainCanvas2.Children.Add(outline3);
            }

            //Grafico Em Andamento/Entregues
            ListGrafico3 = new List<Grafico>
                {
                    new Grafico { Title = "Em Andamento", Percentage = Convert.ToInt64(Math.Round(emdandamento)), ColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ff9d00")) },
                    new Grafico { Title = "Entregues", Percentage = Convert.ToInt64(Math.Round(entregues)), ColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0cf200")) }
                };

            detailsItemsControl3.ItemsSource = ListGrafico3;


            //Total sweep angle
            float angle3 = 0;
            float prevAngle3 = 0;

            foreach (var category in ListGrafico3)
            {
                // Define the start and end points of the path segments
                double line3X = radius3 * Math.Cos((angle3 * Math.PI) / 180) + centerX3;
                double line3Y = radius3 * Math.Sin((angle3 * Math.PI) / 180) + centerY3;
                // The start point uses the previous end angle before angle3 advances.
                angle3 = (Math.Min(category.Percentage, 99.99f) * 360f) / 100f + prevAngle3; // a full share stops short of 360°: an arc that ends where it starts draws nothing
                //adicionar a angle anterior
                Debug.WriteLine(angle3);
                double arcX3 = radius3 * Math.Cos((angle3 * Math.PI) / 180) + centerX3;
                double arcY3 = radius3 * Math.Sin((angle3 * Math.PI) / 180) + centerY3;

                // Create the path segments
                var line1Segment3 = new LineSegment(new Point(line3X, line3Y), false);

                // Define the arc width and height
                double arcWidth3 = radius3;
                double arcHeight3 = radius3;
                // Above 50% the arc must be the large one.
                bool isLargeArc3 = category.Percentage > 50;
                var arcSegment3 = new ArcSegment
                {
                    Size = new Size(arcWidth3, arcHeight3),
                    Point = new Point(arcX3, arcY3),
                    SweepDirection = SweepDirection.Clockwise,
                    IsLargeArc = isLargeArc3
                };

                var line2Segment3 = new LineSegment(new Point(centerX3, centerY3), false);

                // Create the path figure
                var pathFigure3 = new PathFigure(new Point(centerX3, centerY3),
                    new List<PathSegment> { line1Segment3, arcSegment3, line2Segment3 }, true);

                // Create the path geometry with the path figure
                var pathFigures3 = new List<PathFigure> { pathFigure3 };
                var pathGeometry3 = new PathGeometry(pathFigures3);

                // Create the path with the path geometry
                var path3 = new Path
                {
                    Fill = category.ColorBrush,
                    Data = pathGeometry3
                };

                // Add the path to the canvas
                mainCanvas3.Children.Add(path3);

                prevAngle3 = angle3;

                // Create the outlines as separate Line elements
                var outline3 = new Line
                {
                    X1 = centerX3,
                    Y1 = centerY3,
                    X2 = line1Segment3.Point.X,
                    Y2 = line1Segment3.Point.Y,
                    Stroke = Brushes.White,
                    StrokeThickness = 5
                };

                var outline4 = new Line
                {
                    X1 = centerX3,
                    Y1 = centerY3,
                    X2 = arcSegment3.Point.X,
                    Y2 = arcSegment3.Point.Y,
                    Stroke = Brushes.White,
                    StrokeThickness = 5
                };

                // Add the outlines to the canvas
                mainCanvas3.Children.Add(outline3);
                mainCanvas3.Children.Add(outline4);
            }
            //Voltar a ativar o menu
            foreach (Window item in Application.Current.Windows)
            {
                // The menu and buttons are re-enabled only after the whole refresh has been drawn.
                if (item.GetType() == typeof(WindowAdminDashboard))
                {
                    (item as WindowAdminDashboard).ListViewMenu.IsEnabled = true;
                    break;
                }
            }
            RatingsButton.IsEnabled = true;
            DenunciasButton.IsEnabled = true;
        }
    }
}
