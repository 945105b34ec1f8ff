using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor {
	public class DualMirrorDataCursor1Index : DualDataCursor1Index {
		public DualMirrorDataCursor1Index(IDataCursorOwner1BaseDimension owner, ISeries1Index series) : base(owner, series) { }

		/// <summary>
		/// Series changes are handled by DualMirrorDataCursor, which places both pairs together;
		/// handling them here too would move the cursors twice.
		/// </summary>
		protected override void OnSeriesModified(object sender, EventArgs args) {
			// Do nothing becuase in "mirror" type we have to handle this in the other class.
		}
	}
}
