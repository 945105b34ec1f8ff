/*
 * Base options shared by open and save file dialogs. By default they add extensions and require
 * both the file and the path to exist, and FileNames starts as one empty entry rather than an
 * empty array.
 */
using Microsoft.Win32;
namespace ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
public abstract class FileDialogSettings
{
    public bool AddExtension { get; set; } = true;
    public bool CheckFileExists { get; set; } = true;
    public bool CheckPathExists { get; set; } = true;
    public string DefaultExt { get; set; } = string.Empty;
    public string FileName { get; set; } = string.Empty;
    public string[] FileNames { get; set; } = new[] {string.Empty};
    public string Filter { get; set; } = string.Empty;
    public string InitialDirectory { get; set; } = string.Empty;
    public string Title { get; set; } = string.Empty;
}
