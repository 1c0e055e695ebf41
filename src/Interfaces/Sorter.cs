using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace PAP_GoFast_Desktop.Interfaces
{
    /// <summary>
    /// Draws the sort direction, an arrow up or down, at the right of a list's clicked column
    /// header. The list windows add it to the header's adorner layer and read Direction back to
    /// switch it on the next click.
    /// </summary>
    public class Sorter : Adorner
    {
        public ListSortDirection Direction { get; }

        public Sorter(UIElement header, ListSortDirection direction) : base(header)
        {
            Direction = direction;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            Size header = AdornedElement.RenderSize;
            if (header.Width < 20) return;

            Geometry arrow = Geometry.Parse(Direction == ListSortDirection.Ascending ? "M 0 4 L 3.5 0 L 7 4 Z" : "M 0 0 L 3.5 4 L 7 0 Z");
            drawingContext.PushTransform(new TranslateTransform(header.Width - 15, (header.Height - 5) / 2));
            drawingContext.DrawGeometry(Brushes.Black, null, arrow);
            drawingContext.Pop();
        }
    }
}
