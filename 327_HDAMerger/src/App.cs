/*
 * Shows a Yes/No disclaimer at startup and displays the main window only when the user answers
 * Yes; otherwise the application shuts down without showing any window.
 */
using System.Windows;

namespace HDAMerger;

public partial class App : Application
{
    protected override void OnStartup(StartupEventArgs e)
    {
        MainWindow mainWindow            = new MainWindow();
        // With OnMainWindowClose, closing the window registered on the next line ends the process,
        // so it must be assigned as MainWindow before it is shown.
        Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
        Application.Current.MainWindow   = mainWindow;
        if (MessageBox.Show("This HDA Merger is provided ' as is ' and with all faults. Obvidor makes no representations or warranties of any kind concerning the safety, suitability, lack of viruses, inaccuracies, typographical errors, or other harmful components of this software. There are inherent dangers in the use of any software, and you are solely responsible for determining whether this software is compatible with your equipment and other software installed on your equipment. You are also solely responsible for the protection of your equipment and backup of your data, and Obvidor will not be liable for any damages you may suffer in connection with using, modifying, or distributing this software.\nDo you want to continue?", "Disclaimer", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
        {
            mainWindow.Show();
        }
        else
        {
            Shutdown();
        }
    }
}
