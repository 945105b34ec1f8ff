/*
 * Input and output for the folder picker; SelectedPath is written back after showing.
 */
namespace ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
public class FolderBrowserDialogSettings
{
    public string Description { get; set; } = null!;
    public string SelectedPath { get; set; } = null!;
    public bool ShowNewFolderButton { get; set; }
}
