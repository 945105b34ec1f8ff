/*
 * Exposes one PersistanceManager named DurationCountersPostProcessing, created when the class is
 * first used and shared by all callers through the static Instance property; constructing this
 * class creates no further manager.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.DurationCounters.PostProcessing {
	public class DurationCountersPostProcessingPersistanceManager {
		#region Properties


		/// <summary>
		/// Gets the single instance of the persistance manager
		/// </summary>
		public static PersistanceManager Instance {
			get;
		} = new PersistanceManager("DurationCountersPostProcessing");

		#endregion Properties

		#region Constructors

		public DurationCountersPostProcessingPersistanceManager() {
		}
		#endregion Constructors


	}
}
