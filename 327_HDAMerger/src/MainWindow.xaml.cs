/*
 * Code-behind for the main window; it only loads the markup.
 */
using System.Windows;

namespace HDAMerger;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
    }
}
