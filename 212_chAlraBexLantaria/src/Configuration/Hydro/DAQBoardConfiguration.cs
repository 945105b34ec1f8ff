namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
	using System.Collections.Generic;

	public class DAQBoardConfiguration
	{
		private readonly List<Slot> _slots = new List<Slot>();

		public IList<Slot> Slots
		{
			get { return _slots; }
		}
	}
}
