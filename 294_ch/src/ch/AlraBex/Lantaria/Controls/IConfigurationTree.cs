using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Controls
{
	public interface IConfigurationTree
	{
		event EventHandler<IConfigurationTree, EventArgs> TreeEnterKeyPressed;

		event EventHandler<IConfigurationTree, EventArgs> GridEntitiesEnterKeyPressed;

		event EventHandler<IConfigurationTree, ConfigurationTreeNodeDoubleClickedEventArgs> TreeNodeDoubleClicked;

		event EventHandler<IConfigurationTree, EntityNodeDoubleClickedEventArgs> EntityNodeDoubleClicked;

		event EventHandler<IConfigurationTree, EventArgs> BeforeEntitiesNodeContextMenuPopup;

		IEnumerable<IConfigurationNode> SelectedConfigurationNodes { get; }

		IEnumerable<ILantariaEntity> SelectedEntities { get; }
	}
}
