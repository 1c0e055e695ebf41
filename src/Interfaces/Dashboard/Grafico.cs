/*
 * Plain data holder that pairs a float percentage with a title and the brush used to draw it.
 */
using System.Windows.Media;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    public class Grafico
    {
            public float Percentage { get; set; }
            public string Title { get; set; }

            public Brush ColorBrush { get; set; }
    }
}
