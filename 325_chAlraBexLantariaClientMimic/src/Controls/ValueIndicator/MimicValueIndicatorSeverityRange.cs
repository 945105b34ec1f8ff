using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator
{
    public class MimicValueIndicatorSeverityRange
    {
        public SeverityLevel Level { get; }

        public float Low { get; }

        public float High { get; }

        public Color Color { get; }

        public MimicValueIndicatorSeverityRange(SeverityLevel level, float low, float high, Color color)
        {
            Level = level;
            Low = low;
            High = high;
            Color = color;
        }
    }
}
