using System.Windows.Controls;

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
        }
    }
}
