using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;

namespace ch.AlraBex.Lantaria.DataRepository
{
	/// <summary>
	/// Defines the way to write data, i.e <see cref="ILantariaDataItem"/>
	/// in the <see cref="IDataRepository"/>.
	/// </summary>
	public interface IDataWriter : IDisposable
	{
		/// <summary>
		/// Append a <see cref="ILantariaDataItem"/> to the <see cref="IDataRepository"/>.
		/// </summary>
		/// <param name="dataItem">The <see cref="ILantariaDataItem"/> to write</param>
		void Write(ILantariaDataItem dataItem);
	}
}
