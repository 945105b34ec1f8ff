using System;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Defines an operation that can be performed by the manager's main class. Most often, these information will be displayed in a
    /// progress window. You can customize what is displayed during the progress by handling the events provided.
    /// </summary>
    public partial class OperationInfo : IOperationInfo
    {
        /// <summary>
        /// Displayed next to the progress window.
        /// </summary>
        public string Text
        {
            get { return m_text; }
        }

        /// <summary>
        /// Whether the total progress in steps (<see cref="ProgressMinValue"/> through <see cref="ProgressMaxValue"/>)
        /// is known. This will determine whether the progress bar
        /// will be indeterminate or not.
        /// </summary>
        public bool IsProgressKnown
        {
            get { return m_isProgressKnown; }
        }

        /// <summary>
        /// The operation's current status.
        /// </summary>
        public OperationStatus CurrentStatus
        {
            get
            {
                return m_currentStatus;
            }

            set
            {
                // Setters ignore an unchanged value, so change events fire only on a real change.
                // They fire synchronously on the setting thread, after the field is updated.
                if (m_currentStatus == value)
                {
                    return;
                }

                m_currentStatus = value;
                CurrentStatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the operation canceled.
        /// </summary>
        /// <value>
        /// The operation canceled.
        /// </value>
        public bool OperationCanceled
        {
            // No change event. Initialize resets it to false.
            get; set;
        }

        /// <summary>
        /// Displays details of the operation's current task. You can use this indicator to be more
        /// specific about what is happening. For instance, a backup operation might display the
        /// current file that is being copied.
        /// </summary>
        public string CurrentDetailText
        {
            get { return m_currentDetailText; }
            set
            {
                // Compared by value; setting null over null raises nothing.
                if (m_currentDetailText == value)
                {
                    return;
                }

                m_currentDetailText = value;
                CurrentDetailTextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The minimum value for the progress. Usually 0.
        /// </summary>
        public decimal ProgressMinValue
        {
            get { return m_progressMinValue; }
        }

        /// <summary>
        /// The maximum value for the progress.
        /// </summary>
        public decimal ProgressMaxValue
        {
            get { return m_progressMaxValue; }
        }

        /// <summary>
        /// The operation's current progress, relative to the step.
        /// </summary>
        public decimal ProgressCurrentValue
        {
            get { return m_progressCurrentValue; }
            set
            {
                // Decimal equality ignores scale, so changing 1.0 to 1.00 raises no event.
                if (m_progressCurrentValue == value)
                {
                    return;
                }

                m_progressCurrentValue = value;
                ProgressCurrentValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets an object that wraps the action to execute.
        /// </summary>
        public OperationAction Action
        {
            get
            {
                // Operations built with the two-argument constructor have no action, so reading
                // this throws instead of returning null.
                if (m_action == null)
                {
                    throw new ArgumentNullException(nameof(m_action), "This operation is not supposed to be executed since it has no action to do.");
                }

                return m_action;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [execute after exception].
        /// </summary>
        /// <value>
        /// <c>true</c> if [execute after exception]; otherwise, <c>false</c>.
        /// </value>
        public bool ExecuteAfterException
        {
            get { return m_executeAfterException; }
        }

        /// <summary>
        /// Must be called before the operation is executed.
        /// </summary>
        public void Initialize()
        {
            // Only the cancel flag is reset. Status, detail text and progress keep their last
            // values when an instance is reused.
            OperationCanceled = false;
        }

        /// <summary>
        /// Creates an OperationInfo.
        /// </summary>
        public OperationInfo(string text, bool isProgressKnown)
        {
            // Null and empty text both throw ArgumentNullException.
            if (String.IsNullOrEmpty(text))
            {
                throw new ArgumentNullException(nameof(text));
            }

            m_text = text;
            m_isProgressKnown = isProgressKnown;
            // Without an action, Action throws, and ExecuteAfterException stays false.
            m_action = null;
            OperationCanceled = false;
            m_executeAfterException = false;
        }

        /// <summary>
        /// Creates an OperationInfo.
        /// </summary>
        /// <param name="text">The text of the operation</param>
        /// <param name="isProgressKnown">True if progress is known, false otherwise</param>
        /// <param name="action">Action to execute</param>
        /// <param name="executeAfterException">Should be execute when there is already an exception</param>
        public OperationInfo(string text, bool isProgressKnown, OperationInfo.OperationAction action, bool executeAfterException = false)
            : this(text, isProgressKnown)
        {
            // The action and the flag are kept for whoever executes the operation; this class
            // never calls the action.
            m_action = action;
            m_executeAfterException = executeAfterException;
        }

        /// <summary>
        /// Invoked when <see cref="CurrentStatus"/> changes.
        /// </summary>
        public event EventHandler<IOperationInfo, EventArgs> CurrentStatusChanged;

        /// <summary>
        /// Invoked when <see cref="CurrentDetailText"/> changes.
        /// </summary>
        public event EventHandler<IOperationInfo, EventArgs> CurrentDetailTextChanged;

        /// <summary>
        /// Invoked when one of <see cref="ProgressMinValue"/> and/or <see cref="ProgressMaxValue"/>
        /// changes.
        /// </summary>
        public event EventHandler<IOperationInfo, EventArgs> ProgressMinMaxValueChanged;

        /// <summary>
        /// Invoked when <see cref="ProgressCurrentValue"/> changes.
        /// </summary>
        public event EventHandler<IOperationInfo, EventArgs> ProgressCurrentValueChanged;

        /// <summary>
        /// Helper method to set <see cref="ProgressMinValue"/> and <see cref="ProgressMaxValue"/>.
        /// </summary>
        public void SetProgressMinMaxValue(decimal min, decimal max)
        {
            // Min and max are stored as given and are not checked against each other or the
            // current value. One event covers both.
            if (m_progressMinValue == min && m_progressMaxValue == max)
            {
                return;
            }

            // Both are set before the single event, so handlers see a matching pair.
            m_progressMinValue = min;
            m_progressMaxValue = max;
            ProgressMinMaxValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Operation action delegate
        /// </summary>
        public delegate void OperationAction(OperationInfo operation, object param);

        /// <summary>
        /// Status starts at the enum's default value, detail text at null and all progress values
        /// at 0 until set.
        /// </summary>
        private OperationStatus m_currentStatus;
        private readonly string m_text;
        private string m_currentDetailText;
        private decimal m_progressMinValue;
        private decimal m_progressMaxValue;
        private decimal m_progressCurrentValue;
        private readonly bool m_isProgressKnown;
        private readonly OperationAction m_action;
        private readonly bool m_executeAfterException;
    }
}
