using System.Windows.Controls;

namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    /// <summary>
    /// The privacy (RGPD) notice that WindowSettings opens.
    /// </summary>
    public partial class WindowRGPD : UserControl
    {
        public WindowRGPD()
        {
            InitializeComponent();
        }
    }
}
