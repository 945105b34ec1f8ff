/*
 * Holds the duration and item count that the dialog's editors are data-bound to, and raises a
 * change event after each setter so the dialog can refresh its details label. The text properties
 * convert between invariant-culture strings and ints, and int.Parse throws on text that is not a
 * whole number. Interval is a plain property and raises no event.
 */
using System;
using System.Globalization;

namespace ch.AlraBex.Lantaria.Client.Vision.TimeRange
{
    public partial class CustomDurationEditorDialog
    {
        private class Binder
        {
            private Duration _duration;
            private int _numberOfItems;

            public event EventHandler<EventArgs> DurationChanged;
            public event EventHandler<EventArgs> NumberOfItemsChanged;

            public DurationUnit DurationUnit
            {
                get => this._duration.Unit;
                set
                {
                    // Rebuilds the duration and keeps the old value, so a value of 5 with the unit
                    // changed to Hour becomes 5 hours.
                    this._duration = new Duration(this._duration.Value, value);
                    this.DurationChanged?.Invoke(this, EventArgs.Empty);
                }
            }

            public string DurationNumberOfItemsText
            {
                get => this._duration.Value.ToString(CultureInfo.InvariantCulture);
                set
                {
                    // Keeps the current unit and replaces only the count, so unit and count can be
                    // edited independently.
                    this._duration = new Duration(int.Parse(value), this._duration.Unit);
                    this.DurationChanged?.Invoke(this, EventArgs.Empty);
                }
            }

            public string NumberOfItemsText
            {
                get => this.NumberOfItems.ToString(CultureInfo.InvariantCulture);
                set => this.NumberOfItems = int.Parse(value);
            }

            public Duration Duration
            {
                get => this._duration;
                set
                {
                    this._duration = value;
                    this.DurationChanged?.Invoke(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Setting this alone does not refresh anything; callers rebind or change another
            /// property to update the label.
            /// </summary>
            public Duration Interval { get; set; }

            public int NumberOfItems
            {
                get => this._numberOfItems;
                set
                {
                    this._numberOfItems = value;
                    this.NumberOfItemsChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
