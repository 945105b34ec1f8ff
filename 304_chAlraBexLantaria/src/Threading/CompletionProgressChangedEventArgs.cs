/*
 * Completion event data carrying an optional error message and a cancelled flag, always reporting
 * 100 percent with no user state.
 */
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Threading;

public partial class CompletionProgressChangedEventArgs : ProgressChangedEventArgs
{
    public string ErrorMessage { get; set; }
    public bool Cancelled { get; set; }
    public CompletionProgressChangedEventArgs(string errorMessage, bool cancelled)
    : base(100, null)
    {
        ErrorMessage = errorMessage;
        Cancelled = cancelled;
    }
}
