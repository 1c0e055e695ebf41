using System.Windows.Controls;
using System.Windows.Media;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    /// <summary>
    /// The about page that WindowSettings opens.
    /// </summary>
    public partial class WindowAcercaDe : UserControl
    {
        public WindowAcercaDe()
        {
            InitializeComponent();
            // The text inherits this colour; the Label's style sets its own, so it is painted too.
            Foreground = Settings.TemaEscuro ? Brushes.White : Brushes.Black;
            LabelTitulo.Foreground = Foreground;
        }
    }
}
