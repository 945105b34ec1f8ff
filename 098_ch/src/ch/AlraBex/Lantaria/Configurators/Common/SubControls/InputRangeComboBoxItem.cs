/*
 * Represents one AC input range as a combo-box entry. It holds the range value and a label built
 * from the symmetric range from minus to plus that value, rendered through the sensor chain with
 * the plus-minus symbol.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
    using ch.AlraBex.Lantaria.TransferFunctions;

    public class InputRangeComboBoxItem: IEquatable<InputRangeComboBoxItem>
    {
        public PhysicalValue PhysicalValue { get; }
        public string Text { get; }

        public InputRangeComboBoxItem(
            PhysicalValue physicalValue,
            ISensorChain sensorChain)

        {
            this.PhysicalValue = physicalValue;
            this.Text = InputRangeViewModel.GetRangeText(
                TransferFunctionCalculationMode.Default,
                new PhysicalValueRange(-this.PhysicalValue.Value, this.PhysicalValue.Value, this.PhysicalValue.Unit),
                sensorChain,
                true);                
        }

        public bool Equals(InputRangeComboBoxItem? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Items of different runtime types never compare equal, even when one derives from the
            // other.
            if (other.GetType() != this.GetType())
            {
                return false;
            }

            // Equality ignores Text and compares only PhysicalValue. A fresh item from
            // InputRangeViewModel.SelectedRangeItem therefore matches the equal entry in
            // RangeItems, and GetHashCode follows the same value.
            return Equals(this.PhysicalValue, other.PhysicalValue);
        }

        public override bool Equals(object? obj)
        {
            return this.Equals(obj as InputRangeComboBoxItem);
        }

        public override int GetHashCode()
        {
            return this.PhysicalValue is not null ? this.PhysicalValue.GetHashCode() : 0;
        }
    }
}
