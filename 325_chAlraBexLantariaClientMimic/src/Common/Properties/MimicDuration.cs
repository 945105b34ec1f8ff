using System;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Properties
{
    public class MimicDuration
    {
        public int Value { get; set; }

        public MimicTimeUnit Unit { get; set; }

        public MimicDuration(int value, MimicTimeUnit unit)
        {
            Value = value;
            Unit = unit;
        }

        public void Update(int value, MimicTimeUnit unit)
        {
            Value = value;
            Unit = unit;
        }

        public double ConvertToMillisecond()
        {
            switch (Unit)
            {
                case MimicTimeUnit.Millisecond:
                    return Value;
                case MimicTimeUnit.Second:
                    return TimeSpan.FromSeconds(Value).TotalMilliseconds;
                case MimicTimeUnit.Minute:
                    return TimeSpan.FromMinutes(Value).TotalMilliseconds;
                case MimicTimeUnit.Hour:
                    return TimeSpan.FromHours(Value).TotalMilliseconds;
                case MimicTimeUnit.Days:
                    return TimeSpan.FromDays(Value).TotalMilliseconds;
                default:
                    throw new ArgumentOutOfRangeException(nameof(Unit), Unit, null);
            }
        }
    }
}
