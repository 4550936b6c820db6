using System.Windows;

namespace AmazonDesktopScraper
{
    /// <summary>
    /// Interaction logic for App.xaml: it opens MainWindow.
    /// </summary>
    public partial class App : Application
    {
    }
}
