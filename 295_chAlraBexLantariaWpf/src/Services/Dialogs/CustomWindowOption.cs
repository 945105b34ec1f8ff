/*
 * Carries an optional title and a default 960 by 540 size for custom dialog windows.
 */
namespace ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
#region Type Definitions
public class CustomWindowOption
{
    public string? Title { get; set; }
    public int WindowWidth { get; set; } = 960;
    public int WindowHeight { get; set; } = 540;
}
#endregion
