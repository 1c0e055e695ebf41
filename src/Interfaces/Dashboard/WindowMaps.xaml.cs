/*
 * Shows couriers on a GMap.NET map inside a WPF control, reading each one's position from a
 * Firebase Realtime Database through FireSharp and drawing it as a round marker filled with the
 * courier's picture. When the map loads, mapView_Loaded configures it once and fetches the user
 * list through SQLUser.GetAllRating on a worker thread. It then redraws every courier marker about
 * every two seconds, for as long as the map stays loaded and no newer load has begun; the
 * carregamentos counter tells the loops apart. A second handler, dispatcherTimer_Tick, moves one
 * marker a single step along a fixed loop of 89 coordinates per call, choosing the next step only
 * from the position of the first marker on the map. Both paths write to the same mapView.Markers
 * collection, so the polling loop's Clear also removes the stepping marker, and the stepping
 * handler reads whatever marker is first.
 */
using FireSharp;
using FireSharp.Config;
using FireSharp.Interfaces;
using GMap.NET;
using GMap.NET.MapProviders;
using Newtonsoft.Json;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using GMap.NET.WindowsPresentation;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    using User = PAP_GoFast_Desktop.ClassesEntidade.User;
    /// <summary>
    /// Interaction logic for WindowMaps.xaml
    /// </summary>
    public partial class WindowMaps : UserControl
    {
        /// <summary>
        /// Filled once per load by SQLUser.GetAllRating and then only read by the polling loop, so
        /// couriers added to the database later show up only after the map is loaded again. Each
        /// entry supplies the Id used in the Firebase key, the picture URI and the tooltip name.
        /// </summary>
        private List<User> listaUsers;
        /// <summary>
        /// A DispatcherTimer raises Tick on the dispatcher's thread, which is the thread a Tick
        /// handler needs in order to change mapView.Markers directly.
        /// </summary>
        private DispatcherTimer dispatcherTimer = new DispatcherTimer();
        /// <summary>
        /// Built once per instance: AuthSecret comes from Settings and BasePath is the database
        /// root, so keys given to GetAsync, such as an Id followed by /Location, resolve beneath
        /// it.
        /// </summary>
        IFirebaseConfig config = new FirebaseConfig
        {
            AuthSecret = Settings.FirebaseAuthSecret,
            BasePath = "https://realtime-db.example/"
        };
        /// <summary>
        /// Created once in the constructor and reused for every request of every polling round.
        /// </summary>
        IFirebaseClient client;
        /// <summary>
        /// Counts the map's loads: the polling loop of an earlier load stops when it sees a newer
        /// one, or when the map is unloaded.
        /// </summary>
        private int carregamentos;
        /// <summary>
        /// InitializeComponent must run first so that mapView and the other XAML elements exist
        /// before any handler uses them; the Firebase client is then ready before a load can start
        /// polling.
        /// </summary>
        public WindowMaps()
        {
            InitializeComponent();
            client = new FireSharp.FirebaseClient(config);
        }

        /// <summary>
        /// Sets up the map, loads the users, then stays in a loop that redraws every courier
        /// marker. As an async void handler it returns to its caller at the first await and keeps
        /// running on the UI thread afterwards. An exception from GetAllRating is outside the try
        /// and, as with any async void method, is rethrown on the dispatcher.
        /// </summary>
        private async void mapView_Loaded(object sender, RoutedEventArgs e)
        {
            // ServerAndCache makes GMap.NET fetch tiles from the provider and keep them in its
            // local cache, so areas already seen can be served from the cache.
            GMap.NET.GMaps.Instance.Mode = GMap.NET.AccessMode.ServerAndCache;
            mapView.MapProvider = GoogleMapProvider.Instance;
            // The starting centre is the same coordinate as GarLanrivia35 on the route that
            // dispatcherTimer_Tick steps through.
            mapView.Position = new PointLatLng(38.769995, -9.305255);
            // Zoom 20 lies inside the 5 to 100 range set here, so the first view starts close in
            // while the wheel can still zoom out as far as level 5.
            mapView.MinZoom = 5;
            mapView.MaxZoom = 100;
            mapView.Zoom = 20;             
            // Wheel zoom keeps the point under the mouse in view and centres on it; the next two
            // settings let the left button drag the map.
            mapView.MouseWheelZoomType = MouseWheelZoomType.MousePositionAndCenter;
            mapView.CanDragMap = true;
            mapView.DragButton = MouseButton.Left;


            // Task.Run keeps the database query off the UI thread. The await then resumes on the
            // UI thread through WPF's synchronization context, which the loop below relies on
            // because it changes mapView.Markers.
            await Task.Run(() => {
                listaUsers = SQLUser.GetAllRating();
            });
         
            // Each load takes the next number, and its loop runs only while that number is still
            // the latest. Example: the first load gets 1; if the map is unloaded and loaded again,
            // the new call gets 2, and when the first loop next reaches its condition it sees 1 !=
            // 2 and ends. The test runs only before each delay, so an older loop that has already
            // passed it still completes that delay and one more round.
            int carregamento = ++carregamentos;
            // mapView.IsLoaded turns false when the map leaves the visual tree, which also ends
            // the loop at its next check.
            while (mapView.IsLoaded && carregamento == carregamentos)
            {
                // Rounds are at least two seconds apart, and the first markers appear only after
                // this first delay.
                await Task.Delay(2000);
                // Clearing before any request is made leaves the map empty while the round's
                // requests run, and markers come back one at a time as each answer arrives. It
                // also removes any marker that dispatcherTimer_Tick added.
                mapView.Markers.Clear();
                // Couriers are handled one after another, so a round lasts two seconds plus the
                // sum of all request times. With 10 couriers answering in 100 ms each, redraws
                // come about 3 seconds apart.
                foreach (var user in listaUsers)
                {
                    try
                    {
                        // The key is the user's Id followed by /Location under the database root.
                        // The await resumes on the UI thread, so the marker code below runs there.
                        var response = await client.GetAsync(user.Id+"/Location");
                        // The body must be a JSON object whose values read as strings. A literal
                        // null body deserializes to null and is handled by the check below, while
                        // text that is not valid JSON throws into the catch.
                        var location = JsonConvert.DeserializeObject<Dictionary<string, string>>(response.Body);
                        // A new brush is made for each courier in each round, because each circle
                        // shows that courier's own picture.
                        ImageBrush imageBrushUser = new ImageBrush();
                        // The picture is loaded before the location check, so a ProfielPicture
                        // that the Uri constructor rejects, such as null or a relative path, sends
                        // this courier to the catch even when a location exists.
                        imageBrushUser.ImageSource = new BitmapImage(new Uri(user.ProfielPicture));
                        // A null location means the database had nothing at that key; the courier
                        // is skipped for this round without an error.
                        if (location != null)
                        {
                            // InvariantCulture makes a value such as "38.769995" parse as
                            // 38.769995 whatever the machine's culture; under a culture with a
                            // decimal comma, a plain double.Parse would read it differently. A
                            // missing latitude or longitude key raises KeyNotFoundException and an
                            // unparsable value raises FormatException, and both end in the catch.
                            var marker = new GMapMarker(new GMap.NET.PointLatLng(double.Parse(location["latitude"], System.Globalization.CultureInfo.InvariantCulture), double.Parse(location["longitude"], System.Globalization.CultureInfo.InvariantCulture)));
                            // Each courier gets its own Ellipse: a 50 by 50 circle filled with the
                            // picture, a 5 pixel black ring, and the courier's Name as tooltip.
                            var orangeMarker = new Ellipse
                            {
                                Width = 50,
                                Height = 50,
                                Stroke = new SolidColorBrush(Color.FromRgb(0, 0, 0)),
                                StrokeThickness = 5,
                                ToolTip = user.Name,
                                Visibility = Visibility.Visible,
                                Fill = imageBrushUser
                            };
                            // The Ellipse becomes the marker's visual, and the map places it at
                            // the marker's position.
                            marker.Shape = orangeMarker;
                            // Markers added here stay until the next round's Clear.
                            mapView.Markers.Add(marker);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A location that can't be read (no answer, no latitude, no picture) leaves
                        // this courier off the map until the next round.
                        Console.WriteLine("Erro: WindowMaps - " + user.Id + " - " + ex.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Each call moves a single marker one step along a fixed route of 89 points, GarLanrivia
        /// through GarLanrivia88, and keeps no state of its own. It works out the current step by
        /// comparing the position of the first marker in mapView.Markers with every route point in
        /// order. All route markers are rebuilt on each call, which is why the comparison uses
        /// positions rather than object identity. Calling it repeatedly, for example from a timer
        /// tick, walks the marker round the loop.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Route points in walking order: GarLanrivia is where a walk begins, and each later
            // number is the next step.
            var GarLanrivia = new GMapMarker(new GMap.NET.PointLatLng(38.767892, -9.300866));
            var GarLanrivia1 = new GMapMarker(new GMap.NET.PointLatLng(38.767976, -9.300928));
            var GarLanrivia2 = new GMapMarker(new GMap.NET.PointLatLng(38.768198, -9.30099));
            var GarLanrivia3 = new GMapMarker(new GMap.NET.PointLatLng(38.768384, -9.301025));
            var GarLanrivia4 = new GMapMarker(new GMap.NET.PointLatLng(38.768558, -9.301052));
            var GarLanrivia5 = new GMapMarker(new GMap.NET.PointLatLng(38.768761, -9.301149));
            var GarLanrivia6 = new GMapMarker(new GMap.NET.PointLatLng(38.768874, -9.301286));
            var GarLanrivia7 = new GMapMarker(new GMap.NET.PointLatLng(38.768937, -9.301434));
            var GarLanrivia8 = new GMapMarker(new GMap.NET.PointLatLng(38.768991, -9.301603));
            var GarLanrivia9 = new GMapMarker(new GMap.NET.PointLatLng(38.769033, -9.301775));
            var GarLanrivia10 = new GMapMarker(new GMap.NET.PointLatLng(38.769075, -9.301952));
            var GarLanrivia11 = new GMapMarker(new GMap.NET.PointLatLng(38.769123, -9.302105));
            var GarLanrivia12 = new GMapMarker(new GMap.NET.PointLatLng(38.769194, -9.302282));
            var GarLanrivia13 = new GMapMarker(new GMap.NET.PointLatLng(38.769282, -9.302448));
            var GarLanrivia14 = new GMapMarker(new GMap.NET.PointLatLng(38.769382, -9.302577));
            var GarLanrivia15 = new GMapMarker(new GMap.NET.PointLatLng(38.769497, -9.302706));
            var GarLanrivia16 = new GMapMarker(new GMap.NET.PointLatLng(38.769606, -9.302829));
            var GarLanrivia17 = new GMapMarker(new GMap.NET.PointLatLng(38.769723, -9.30295));
            var GarLanrivia18 = new GMapMarker(new GMap.NET.PointLatLng(38.769821, -9.303028));
            var GarLanrivia19 = new GMapMarker(new GMap.NET.PointLatLng(38.769932, -9.303102));
            var GarLanrivia20 = new GMapMarker(new GMap.NET.PointLatLng(38.77012, -9.303252));
            var GarLanrivia21 = new GMapMarker(new GMap.NET.PointLatLng(38.770187, -9.303424));
            var GarLanrivia22 = new GMapMarker(new GMap.NET.PointLatLng(38.77022, -9.303596));
            var GarLanrivia23 = new GMapMarker(new GMap.NET.PointLatLng(38.770253, -9.303792));
            var GarLanrivia24 = new GMapMarker(new GMap.NET.PointLatLng(38.770291, -9.303953));
            var GarLanrivia25 = new GMapMarker(new GMap.NET.PointLatLng(38.770316, -9.304125));
            var GarLanrivia26 = new GMapMarker(new GMap.NET.PointLatLng(38.770349, -9.304254));
            var GarLanrivia27 = new GMapMarker(new GMap.NET.PointLatLng(38.770374, -9.304393));
            var GarLanrivia28 = new GMapMarker(new GMap.NET.PointLatLng(38.770399, -9.304527));
            var GarLanrivia29 = new GMapMarker(new GMap.NET.PointLatLng(38.77043, -9.304683));
            var GarLanrivia30 = new GMapMarker(new GMap.NET.PointLatLng(38.770459, -9.304822));
            var GarLanrivia31 = new GMapMarker(new GMap.NET.PointLatLng(38.770347, -9.305105));
            var GarLanrivia32 = new GMapMarker(new GMap.NET.PointLatLng(38.770259, -9.305153));
            var GarLanrivia33 = new GMapMarker(new GMap.NET.PointLatLng(38.770154, -9.305196));
            var GarLanrivia34 = new GMapMarker(new GMap.NET.PointLatLng(38.77007, -9.305223));
            // This point equals the centre set in mapView_Loaded, so the walking marker passes
            // through the middle of the initial view.
            var GarLanrivia35 = new GMapMarker(new GMap.NET.PointLatLng(38.769995, -9.305255));
            var GarLanrivia36 = new GMapMarker(new GMap.NET.PointLatLng(38.769916, -9.30526));
            var GarLanrivia37 = new GMapMarker(new GMap.NET.PointLatLng(38.769841, -9.305292));
            var GarLanrivia38 = new GMapMarker(new GMap.NET.PointLatLng(38.769757, -9.305319));
            var GarLanrivia39 = new GMapMarker(new GMap.NET.PointLatLng(38.769657, -9.30534));
            var GarLanrivia40 = new GMapMarker(new GMap.NET.PointLatLng(38.769461, -9.3054));
            var GarLanrivia41 = new GMapMarker(new GMap.NET.PointLatLng(38.76938, -9.305428));
            var GarLanrivia42 = new GMapMarker(new GMap.NET.PointLatLng(38.769321, -9.305407));
            var GarLanrivia43 = new GMapMarker(new GMap.NET.PointLatLng(38.769267, -9.305369));
            var GarLanrivia44 = new GMapMarker(new GMap.NET.PointLatLng(38.769211, -9.305331));
            var GarLanrivia45 = new GMapMarker(new GMap.NET.PointLatLng(38.769165, -9.305293));
            var GarLanrivia46 = new GMapMarker(new GMap.NET.PointLatLng(38.769111, -9.305258));
            var GarLanrivia47 = new GMapMarker(new GMap.NET.PointLatLng(38.769061, -9.305228));
            var GarLanrivia48 = new GMapMarker(new GMap.NET.PointLatLng(38.769005, -9.305185));
            var GarLanrivia49 = new GMapMarker(new GMap.NET.PointLatLng(38.768946, -9.305153));
            var GarLanrivia50 = new GMapMarker(new GMap.NET.PointLatLng(38.768902, -9.305123));
            var GarLanrivia51 = new GMapMarker(new GMap.NET.PointLatLng(38.768843, -9.305085));
            var GarLanrivia52 = new GMapMarker(new GMap.NET.PointLatLng(38.768784, -9.304935));
            var GarLanrivia53 = new GMapMarker(new GMap.NET.PointLatLng(38.768799, -9.30479));
            var GarLanrivia54 = new GMapMarker(new GMap.NET.PointLatLng(38.768799, -9.304554));
            var GarLanrivia55 = new GMapMarker(new GMap.NET.PointLatLng(38.76877, -9.304388));
            var GarLanrivia56 = new GMapMarker(new GMap.NET.PointLatLng(38.76872, -9.304222));
            var GarLanrivia57 = new GMapMarker(new GMap.NET.PointLatLng(38.76867, -9.304066));
            var GarLanrivia58 = new GMapMarker(new GMap.NET.PointLatLng(38.768603, -9.303932));
            var GarLanrivia59 = new GMapMarker(new GMap.NET.PointLatLng(38.768557, -9.303803));
            var GarLanrivia60 = new GMapMarker(new GMap.NET.PointLatLng(38.768503, -9.303664));
            var GarLanrivia61 = new GMapMarker(new GMap.NET.PointLatLng(38.768444, -9.303519));
            var GarLanrivia62 = new GMapMarker(new GMap.NET.PointLatLng(38.768406, -9.30339));
            var GarLanrivia63 = new GMapMarker(new GMap.NET.PointLatLng(38.76836, -9.303272));
            var GarLanrivia64 = new GMapMarker(new GMap.NET.PointLatLng(38.768293, -9.303133));
            var GarLanrivia65 = new GMapMarker(new GMap.NET.PointLatLng(38.768243, -9.302983));
            var GarLanrivia66 = new GMapMarker(new GMap.NET.PointLatLng(38.768193, -9.302838));
            var GarLanrivia67 = new GMapMarker(new GMap.NET.PointLatLng(38.768147, -9.302709));
            var GarLanrivia68 = new GMapMarker(new GMap.NET.PointLatLng(38.76808, -9.302521));
            var GarLanrivia69 = new GMapMarker(new GMap.NET.PointLatLng(38.768017, -9.302376));
            var GarLanrivia70 = new GMapMarker(new GMap.NET.PointLatLng(38.76798, -9.302269));
            var GarLanrivia71 = new GMapMarker(new GMap.NET.PointLatLng(38.767909, -9.30214));
            var GarLanrivia72 = new GMapMarker(new GMap.NET.PointLatLng(38.767886, -9.302033));
            var GarLanrivia73 = new GMapMarker(new GMap.NET.PointLatLng(38.767838, -9.30195));
            var GarLanrivia74 = new GMapMarker(new GMap.NET.PointLatLng(38.767813, -9.301875));
            var GarLanrivia75 = new GMapMarker(new GMap.NET.PointLatLng(38.767788, -9.301813));
            var GarLanrivia76 = new GMapMarker(new GMap.NET.PointLatLng(38.767755, -9.301749));
            var GarLanrivia77 = new GMapMarker(new GMap.NET.PointLatLng(38.767709, -9.301674));
            var GarLanrivia78 = new GMapMarker(new GMap.NET.PointLatLng(38.767632, -9.301489));
            var GarLanrivia79 = new GMapMarker(new GMap.NET.PointLatLng(38.767536, -9.301366));
            var GarLanrivia80 = new GMapMarker(new GMap.NET.PointLatLng(38.767473, -9.30113));
            var GarLanrivia81 = new GMapMarker(new GMap.NET.PointLatLng(38.767517, -9.300926));
            var GarLanrivia82 = new GMapMarker(new GMap.NET.PointLatLng(38.767542, -9.300792));
            var GarLanrivia83 = new GMapMarker(new GMap.NET.PointLatLng(38.767555, -9.300655));
            var GarLanrivia84 = new GMapMarker(new GMap.NET.PointLatLng(38.767586, -9.300481));
            var GarLanrivia85 = new GMapMarker(new GMap.NET.PointLatLng(38.767668, -9.30035));
            var GarLanrivia86 = new GMapMarker(new GMap.NET.PointLatLng(38.767796, -9.300441));
            var GarLanrivia87 = new GMapMarker(new GMap.NET.PointLatLng(38.767802, -9.300637));
            // The last point lies within a few metres of the first, so the route closes on itself
            // before the walk restarts at GarLanrivia.
            var GarLanrivia88 = new GMapMarker(new GMap.NET.PointLatLng(38.767802, -9.300819));
            ImageBrush imageBrush = new ImageBrush();
            // The pack URI loads place_marker.png from the application's own resources, so this
            // image does not depend on any courier data.
            imageBrush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resources/place_marker.png"));
            // One Ellipse is shared by all route markers. Only one of them is on the map at a
            // time, because each step removes the previous marker before adding the next. Its
            // tooltip is a fixed text.
            var orangeMarker = new Ellipse
            {
                Width = 50,
                Height = 50,
                ToolTip = "Rui Tavares",
                Visibility = Visibility.Visible,
                Fill = imageBrush,
            };
            // Assignments begin at GarLanrivia1, so the starting marker GarLanrivia is added
            // without this Ellipse.
            GarLanrivia1.Shape = orangeMarker;
            GarLanrivia2.Shape = orangeMarker;
            GarLanrivia3.Shape = orangeMarker;
            GarLanrivia4.Shape = orangeMarker;
            GarLanrivia5.Shape = orangeMarker;
            GarLanrivia6.Shape = orangeMarker;
            GarLanrivia7.Shape = orangeMarker;
            GarLanrivia8.Shape = orangeMarker;
            GarLanrivia9.Shape = orangeMarker;
            GarLanrivia10.Shape = orangeMarker;
            GarLanrivia11.Shape = orangeMarker;
            GarLanrivia12.Shape = orangeMarker;
            GarLanrivia13.Shape = orangeMarker;
            GarLanrivia14.Shape = orangeMarker;
            GarLanrivia15.Shape = orangeMarker;
            GarLanrivia16.Shape = orangeMarker;
            GarLanrivia17.Shape = orangeMarker;
            GarLanrivia18.Shape = orangeMarker;
            GarLanrivia19.Shape = orangeMarker;
            GarLanrivia20.Shape = orangeMarker;
            GarLanrivia21.Shape = orangeMarker;
            GarLanrivia22.Shape = orangeMarker;
            GarLanrivia23.Shape = orangeMarker;
            GarLanrivia24.Shape = orangeMarker;
            GarLanrivia25.Shape = orangeMarker;
            GarLanrivia26.Shape = orangeMarker;
            GarLanrivia27.Shape = orangeMarker;
            GarLanrivia28.Shape = orangeMarker;
            GarLanrivia29.Shape = orangeMarker;
            GarLanrivia30.Shape = orangeMarker;
            GarLanrivia31.Shape = orangeMarker;
            GarLanrivia32.Shape = orangeMarker;
            GarLanrivia33.Shape = orangeMarker;
            GarLanrivia34.Shape = orangeMarker;
            GarLanrivia35.Shape = orangeMarker;
            GarLanrivia36.Shape = orangeMarker;
            GarLanrivia37.Shape = orangeMarker;
            GarLanrivia38.Shape = orangeMarker;
            GarLanrivia29.Shape = orangeMarker;
            GarLanrivia30.Shape = orangeMarker;
            GarLanrivia31.Shape = orangeMarker;
            GarLanrivia32.Shape = orangeMarker;
            GarLanrivia33.Shape = orangeMarker;
            GarLanrivia34.Shape = orangeMarker;
            GarLanrivia35.Shape = orangeMarker;
            GarLanrivia36.Shape = orangeMarker;
            GarLanrivia37.Shape = orangeMarker;
            GarLanrivia38.Shape = orangeMarker;
            GarLanrivia39.Shape = orangeMarker;
            GarLanrivia40.Shape = orangeMarker;
            GarLanrivia41.Shape = orangeMarker;
            GarLanrivia42.Shape = orangeMarker;
            GarLanrivia43.Shape = orangeMarker;
            GarLanrivia44.Shape = orangeMarker;
            GarLanrivia45.Shape = orangeMarker;
            GarLanrivia46.Shape = orangeMarker;
            GarLanrivia47.Shape = orangeMarker;
            GarLanrivia48.Shape = orangeMarker;
            GarLanrivia49.Shape = orangeMarker;
            GarLanrivia50.Shape = orangeMarker;
            GarLanrivia51.Shape = orangeMarker;
            GarLanrivia52.Shape = orangeMarker;
            GarLanrivia53.Shape = orangeMarker;
            GarLanrivia54.Shape = orangeMarker;
            GarLanrivia55.Shape = orangeMarker;
            GarLanrivia56.Shape = orangeMarker;
            GarLanrivia57.Shape = orangeMarker;
            GarLanrivia58.Shape = orangeMarker;
            GarLanrivia59.Shape = orangeMarker;
            GarLanrivia60.Shape = orangeMarker;
            GarLanrivia61.Shape = orangeMarker;
            GarLanrivia62.Shape = orangeMarker;
            GarLanrivia63.Shape = orangeMarker;
            GarLanrivia64.Shape = orangeMarker;
            GarLanrivia65.Shape = orangeMarker;
            GarLanrivia66.Shape = orangeMarker;
            GarLanrivia67.Shape = orangeMarker;
            GarLanrivia68.Shape = orangeMarker;
            GarLanrivia69.Shape = orangeMarker;
            GarLanrivia70.Shape = orangeMarker;
            GarLanrivia71.Shape = orangeMarker;
            GarLanrivia72.Shape = orangeMarker;
            GarLanrivia73.Shape = orangeMarker;
            GarLanrivia74.Shape = orangeMarker;
            GarLanrivia75.Shape = orangeMarker;
            GarLanrivia76.Shape = orangeMarker;
            GarLanrivia77.Shape = orangeMarker;
            GarLanrivia78.Shape = orangeMarker;
            GarLanrivia79.Shape = orangeMarker;
            GarLanrivia80.Shape = orangeMarker;
            GarLanrivia81.Shape = orangeMarker;
            GarLanrivia82.Shape = orangeMarker;
            GarLanrivia83.Shape = orangeMarker;
            GarLanrivia84.Shape = orangeMarker;
            GarLanrivia85.Shape = orangeMarker;
            GarLanrivia86.Shape = orangeMarker;
            GarLanrivia87.Shape = orangeMarker;
            GarLanrivia88.Shape = orangeMarker;
            // An empty collection starts a walk: the start point is added, and on the next call
            // the chain below finds it first and moves on to GarLanrivia1.
            if (mapView.Markers.Count == 0)
            {
                mapView.Markers.Add(GarLanrivia);
            }
            else if (mapView.Markers.First().Position == GarLanrivia.Position)
            {
                // Each branch removes the marker at index 0 and appends the next point. Example:
                // if the first marker sits at GarLanrivia5's coordinates, the chain reaches that
                // branch, removes it and adds GarLanrivia6. If the first marker matches no route
                // point, for instance a courier marker placed by the polling loop, no branch runs
                // and nothing moves.
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia1);
            }
            else if (mapView.Markers.First().Position == GarLanrivia1.Position)
            {
                // Matching relies on PointLatLng equality of the exact coordinate values. It holds
                // because the marker already on the map and the freshly built one come from the
                // same literals in this method.
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia2);
            }
            else if (mapView.Markers.First().Position == GarLanrivia2.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia3);
            }
            else if (mapView.Markers.First().Position == GarLanrivia3.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia4);
            }
            else if (mapView.Markers.First().Position == GarLanrivia4.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia5);
            }
            else if (mapView.Markers.First().Position == GarLanrivia5.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia6);
            }
            else if (mapView.Markers.First().Position == GarLanrivia6.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia7);
            }
            else if (mapView.Markers.First().Position == GarLanrivia7.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia8);
            }
            else if (mapView.Markers.First().Position == GarLanrivia8.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia9);
            }
            else if (mapView.Markers.First().Position == GarLanrivia9.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia10);
            }
            else if (mapView.Markers.First().Position == GarLanrivia10.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia11);
            }
            else if (mapView.Markers.First().Position == GarLanrivia11.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia12);
            }
            else if (mapView.Markers.First().Position == GarLanrivia12.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia13);
            }
            else if (mapView.Markers.First().Position == GarLanrivia13.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia14);
            }
            else if (mapView.Markers.First().Position == GarLanrivia14.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia15);
            }
            else if (mapView.Markers.First().Position == GarLanrivia15.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia16);
            }
            else if (mapView.Markers.First().Position == GarLanrivia16.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia17);
            }
            else if (mapView.Markers.First().Position == GarLanrivia17.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia18);
            }
            else if (mapView.Markers.First().Position == GarLanrivia18.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia19);
            }
            else if (mapView.Markers.First().Position == GarLanrivia19.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia20);
            }
            else if (mapView.Markers.First().Position == GarLanrivia20.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia21);
            }
            else if (mapView.Markers.First().Position == GarLanrivia21.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia22);
            }
            else if (mapView.Markers.First().Position == GarLanrivia22.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia23);
            }
            else if (mapView.Markers.First().Position == GarLanrivia23.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia24);
            }
            else if (mapView.Markers.First().Position == GarLanrivia24.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia25);
            }
            else if (mapView.Markers.First().Position == GarLanrivia25.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia26);
            }
            else if (mapView.Markers.First().Position == GarLanrivia26.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia27);
            }
            else if (mapView.Markers.First().Position == GarLanrivia27.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia28);
            }
            else if (mapView.Markers.First().Position == GarLanrivia28.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia29);
            }
            else if (mapView.Markers.First().Position == GarLanrivia29.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia30);
            }
            else if (mapView.Markers.First().Position == GarLanrivia30.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia31);
            }
            else if (mapView.Markers.First().Position == GarLanrivia31.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia32);
            }
            else if (mapView.Markers.First().Position == GarLanrivia32.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia33);
            }
            else if (mapView.Markers.First().Position == GarLanrivia33.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia34);
            }
            else if (mapView.Markers.First().Position == GarLanrivia34.Position)
            {
                mapView.Markers.RemoveAt(0);
                // Moving to GarLanrivia35 brings the marker back to the centre of the initial map
                // view.
                mapView.Markers.Add(GarLanrivia35);
            }
            else if (mapView.Markers.First().Position == GarLanrivia35.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia36);
            }
            else if (mapView.Markers.First().Position == GarLanrivia36.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia37);
            }
            else if (mapView.Markers.First().Position == GarLanrivia37.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia38);
            }
            else if (mapView.Markers.First().Position == GarLanrivia38.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia39);
            }
            else if (mapView.Markers.First().Position == GarLanrivia39.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia40);
            }
            else if (mapView.Markers.First().Position == GarLanrivia40.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia41);
            }
            else if (mapView.Markers.First().Position == GarLanrivia41.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia42);
            }
            else if (mapView.Markers.First().Position == GarLanrivia42.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia43);
            }
            else if (mapView.Markers.First().Position == GarLanrivia43.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia44);
            }
            else if (mapView.Markers.First().Position == GarLanrivia44.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia45);
            }
            else if (mapView.Markers.First().Position == GarLanrivia45.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia46);
            }
            else if (mapView.Markers.First().Position == GarLanrivia46.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia47);
            }
            else if (mapView.Markers.First().Position == GarLanrivia47.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia48);
            }
            else if (mapView.Markers.First().Position == GarLanrivia48.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia49);
            }
            else if (mapView.Markers.First().Position == GarLanrivia49.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia50);
            }
            else if (mapView.Markers.First().Position == GarLanrivia50.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia51);
            }
            else if (mapView.Markers.First().Position == GarLanrivia51.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia52);
            }
            else if (mapView.Markers.First().Position == GarLanrivia52.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia53);
            }
            else if (mapView.Markers.First().Position == GarLanrivia53.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia54);
            }
            else if (mapView.Markers.First().Position == GarLanrivia54.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia55);
            }
            else if (mapView.Markers.First().Position == GarLanrivia55.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia56);
            }
            else if (mapView.Markers.First().Position == GarLanrivia56.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia57);
            }
            else if (mapView.Markers.First().Position == GarLanrivia57.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia58);
            }
            else if (mapView.Markers.First().Position == GarLanrivia58.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia59);
            }
            else if (mapView.Markers.First().Position == GarLanrivia59.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia60);
            }
            else if (mapView.Markers.First().Position == GarLanrivia60.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia61);
            }
            else if (mapView.Markers.First().Position == GarLanrivia61.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia62);
            }
            else if (mapView.Markers.First().Position == GarLanrivia62.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia63);
            }
            else if (mapView.Markers.First().Position == GarLanrivia63.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia64);
            }
            else if (mapView.Markers.First().Position == GarLanrivia64.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia65);
            }
            else if (mapView.Markers.First().Position == GarLanrivia65.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia66);
            }
            else if (mapView.Markers.First().Position == GarLanrivia66.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia67);
            }
            else if (mapView.Markers.First().Position == GarLanrivia67.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia68);
            }
            else if (mapView.Markers.First().Position == GarLanrivia68.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia69);
            }
            else if (mapView.Markers.First().Position == GarLanrivia69.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia70);
            }
            else if (mapView.Markers.First().Position == GarLanrivia70.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia71);
            }
            else if (mapView.Markers.First().Position == GarLanrivia71.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia72);
            }
            else if (mapView.Markers.First().Position == GarLanrivia72.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia73);
            }
            else if (mapView.Markers.First().Position == GarLanrivia73.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia74);
            }
            else if (mapView.Markers.First().Position == GarLanrivia74.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia75);
            }
            else if (mapView.Markers.First().Position == GarLanrivia75.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia76);
            }
            else if (mapView.Markers.First().Position == GarLanrivia76.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia77);
            }
            else if (mapView.Markers.First().Position == GarLanrivia77.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia78);
            }
            else if (mapView.Markers.First().Position == GarLanrivia78.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia79);
            }
            else if (mapView.Markers.First().Position == GarLanrivia79.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia80);
            }
            else if (mapView.Markers.First().Position == GarLanrivia80.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia81);
            }
            else if (mapView.Markers.First().Position == GarLanrivia81.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia82);
            }
            else if (mapView.Markers.First().Position == GarLanrivia82.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia83);
            }
            else if (mapView.Markers.First().Position == GarLanrivia83.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia84);
            }
            else if (mapView.Markers.First().Position == GarLanrivia84.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia85);
            }
            else if (mapView.Markers.First().Position == GarLanrivia85.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia86);
            }
            else if (mapView.Markers.First().Position == GarLanrivia86.Position)
            {
                mapView.Markers.RemoveAt(0);
                mapView.Markers.Add(GarLanrivia87);
            }
            else if (mapView.Markers.First().Position == GarLanrivia87.Position)
            {
                mapView.Markers.RemoveAt(0);
                // This is the last step of the route; the marker at GarLanrivia88 stays until the
                // next call.
                mapView.Markers.Add(GarLanrivia88);
            }
            else if (mapView.Markers.First().Position == GarLanrivia88.Position)
            {
                // At the end of the route the marker is removed and nothing is added, so the next
                // call finds the collection empty and starts again at GarLanrivia. With no other
                // markers present, a full cycle takes 90 calls: 89 that each show a point and one
                // that leaves the route marker off the map.
                mapView.Markers.RemoveAt(0);
            }
            // InvalidateRequerySuggested makes WPF raise CommandManager.RequerySuggested, so
            // command sources re-check whether their commands can run after the marker change.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
