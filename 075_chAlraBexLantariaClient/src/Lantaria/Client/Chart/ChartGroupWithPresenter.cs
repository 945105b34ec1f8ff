using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;

namespace Lantaria.Client.Chart
{
    /// <summary>
    ///     Chart group with Presenter (i.e. Model and View).
    /// </summary>
    internal abstract class ChartGroupWithPresenter : ChartGroup
    {
        /// <summary>
        ///     Creates a new instance of the <see cref="ChartGroupWithPresenter"/> class.
        /// </summary>
        protected ChartGroupWithPresenter(AxisSystemGroup axisSystemGroup)
            : base(axisSystemGroup)
        {
        }

        /// <summary>
        /// Builds the group from an existing set of charts instead of an axis system group.
        /// </summary>
        protected ChartGroupWithPresenter(IEnumerable<ch.AlraBex.Lantaria.Client.Chart.Chart> charts)
            : base(charts)
        {
        }
    }
}
