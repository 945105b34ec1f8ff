/*
 * An observable description of an operation: its text, status, detail text, and progress range and
 * value. Each of these changes is announced by its own event, with the operation as sender.
 * IsProgressKnown tells whether the decimal progress values apply.
 */
namespace ch.AlraBex.Lantaria
{
    public interface IOperationInfo
    {
        event EventHandler<IOperationInfo, EventArgs> CurrentStatusChanged;
        event EventHandler<IOperationInfo, EventArgs> CurrentDetailTextChanged;
        event EventHandler<IOperationInfo, EventArgs> ProgressMinMaxValueChanged;
        event EventHandler<IOperationInfo, EventArgs> ProgressCurrentValueChanged;

        string Text { get; }
        bool IsProgressKnown { get; }
        OperationStatus CurrentStatus { get; }
        string CurrentDetailText { get; }
        decimal ProgressMinValue { get; }
        decimal ProgressMaxValue { get; }
        decimal ProgressCurrentValue { get; }

        void Initialize();
    }
}
