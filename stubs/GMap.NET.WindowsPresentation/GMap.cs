// Stand-in for GMap.NET (not served here; a map renderer fed by a tile server): a plain control
// that places its markers' shapes around its Position, scaled by Zoom, with no map tiles.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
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

        public GMapControl()
        {
            ClipToBounds = true;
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

        /// <summary>Each shape is centred on its marker: 256 pixels span the world at zoom 0.</summary>
        private void PlaceMarkers()
        {
            Children.Clear();
            double pixelsPerDegree = 256 * Math.Pow(2, Zoom) / 360;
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
