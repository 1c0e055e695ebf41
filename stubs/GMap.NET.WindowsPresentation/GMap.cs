// Stand-in for GMap.NET (not served here; a map renderer fed by a tile server): a plain control
// that places its markers' shapes around its Position, scaled by Zoom, with no map tiles. The mouse
// wheel zooms, and dragging with DragButton moves Position while CanDragMap.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GMap.NET.MapProviders;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; set; }
        public double Lng { get; set; }

        public static bool operator ==(PointLatLng left, PointLatLng right) => left.Lat == right.Lat && left.Lng == right.Lng;

        public static bool operator !=(PointLatLng left, PointLatLng right) => !(left == right);

        public override bool Equals(object obj) => obj is PointLatLng other && this == other;

        public override int GetHashCode() => (Lat, Lng).GetHashCode();
    }

    public enum AccessMode { ServerAndCache }

    public enum MouseWheelZoomType { MousePositionAndCenter }

    /// <summary>Map settings shared by every control; this stand-in fetches nothing.</summary>
    public class GMaps
    {
        public static GMaps Instance { get; } = new GMaps();

        public AccessMode Mode { get; set; }
    }
}

namespace GMap.NET.MapProviders
{
    public abstract class GMapProvider
    {
    }

    public class GoogleMapProvider : GMapProvider
    {
        public static readonly GoogleMapProvider Instance = new GoogleMapProvider();
    }
}

namespace GMap.NET.WindowsPresentation
{
    public class GMapMarker
    {
        public GMapMarker(PointLatLng position)
        {
            Position = position;
        }

        public PointLatLng Position { get; set; }
        public UIElement Shape { get; set; }
    }

    public class GMapControl : Canvas
    {
        private double zoom;
        private PointLatLng position;
        private Point? dragStart;

        public GMapControl()
        {
            ClipToBounds = true;
            Background = Brushes.Transparent; // so that the empty map takes the mouse too
            Markers.CollectionChanged += (sender, e) => PlaceMarkers();
            SizeChanged += (sender, e) => PlaceMarkers();
        }

        public ObservableCollection<GMapMarker> Markers { get; } = new ObservableCollection<GMapMarker>();
        public GMapProvider MapProvider { get; set; }
        public int MinZoom { get; set; }
        public int MaxZoom { get; set; } = 20;
        public MouseWheelZoomType MouseWheelZoomType { get; set; }
        public bool CanDragMap { get; set; }
        public MouseButton DragButton { get; set; }

        public PointLatLng Position { get => position; set { position = value; PlaceMarkers(); } }

        public double Zoom { get => zoom; set { zoom = Math.Max(MinZoom, Math.Min(MaxZoom, value)); PlaceMarkers(); } }

        private double PixelsPerDegree => 256 * Math.Pow(2, Zoom) / 360;

        /// <summary>MousePositionAndCenter: the point under the mouse becomes the centre, then one zoom level in or out.</summary>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            Point mouse = e.GetPosition(this);
            position = new PointLatLng(Position.Lat - (mouse.Y - ActualHeight / 2) / PixelsPerDegree, Position.Lng + (mouse.X - ActualWidth / 2) / PixelsPerDegree);
            Zoom += e.Delta > 0 ? 1 : -1;
            e.Handled = true;
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            if (!CanDragMap || e.ChangedButton != DragButton) return;
            dragStart = e.GetPosition(this);
            CaptureMouse();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragStart == null) return;
            Point now = e.GetPosition(this);
            // The map follows the mouse: dragging right shows what lies to the west.
            Position = new PointLatLng(Position.Lat + (now.Y - dragStart.Value.Y) / PixelsPerDegree, Position.Lng - (now.X - dragStart.Value.X) / PixelsPerDegree);
            dragStart = now;
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragStart == null || e.ChangedButton != DragButton) return;
            dragStart = null;
            ReleaseMouseCapture();
        }

        /// <summary>Each shape is centred on its marker: 256 pixels span the world at zoom 0.</summary>
        private void PlaceMarkers()
        {
            Children.Clear();
            double pixelsPerDegree = PixelsPerDegree;
            foreach (GMapMarker marker in Markers)
            {
                if (marker.Shape == null) continue;
                double width = (marker.Shape as FrameworkElement)?.Width ?? 0;
                double height = (marker.Shape as FrameworkElement)?.Height ?? 0;
                SetLeft(marker.Shape, ActualWidth / 2 + (marker.Position.Lng - Position.Lng) * pixelsPerDegree - (double.IsNaN(width) ? 0 : width / 2));
                SetTop(marker.Shape, ActualHeight / 2 - (marker.Position.Lat - Position.Lat) * pixelsPerDegree - (double.IsNaN(height) ? 0 : height / 2));
                Children.Add(marker.Shape);
            }
        }
    }
}
