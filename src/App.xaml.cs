using System.Security.Cryptography;
using System.Windows;
using FireSharp.Config;
using FireSharp.Interfaces;

namespace PAP_GoFast_Desktop
{
    public partial class App : Application
    {
    }
}
