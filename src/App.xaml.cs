using System.Windows;

namespace PAP_GoFast_Desktop
{
    public partial class App : Application
    {
    }
}
