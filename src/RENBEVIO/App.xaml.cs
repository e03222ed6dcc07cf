using System.Windows;

namespace RENBEVIO
{
    /// <summary>
    /// App
    /// </summary>
    public partial class App : Application
    {
    }
}
