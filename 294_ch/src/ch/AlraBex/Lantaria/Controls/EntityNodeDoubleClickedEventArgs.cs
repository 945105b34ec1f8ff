/*
 * Passes double-clicked entities to event handlers; null throws ArgumentNullException, while any
 * other sequence, even an empty one, is kept as given.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items;


namespace ch.AlraBex.Lantaria.Controls;

public class EntityNodeDoubleClickedEventArgs : EventArgs
{
	#region  Constructors

	public EntityNodeDoubleClickedEventArgs( IEnumerable<ILantariaEntity> entities )
	{
		switch (entities)
		{
			case null:
				throw new ArgumentNullException( nameof(entities) );
		}

		Entities = entities;
	}

	#endregion

	#region  Properties

	public IEnumerable<ILantariaEntity> Entities { get; }

	#endregion
}
