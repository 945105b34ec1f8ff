/*
 * Carries one point's index, radial and angular values and optional label text to the polar
 * adapter; ToString prints all four.
 */
namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class PolarPointInfo
    {
        public int Index { get; set; }

        public float RadialValue { get; set; }

        public float AngularValue { get; set; }

        public string LabelValue { get; set; }

        public override string ToString()
        {
            return $"R={this.RadialValue},A={this.AngularValue},I={this.Index},L={this.LabelValue}";
        }
    }
}
