/*
 * Picks and builds the provider-side controller for an entity by testing its runtime type, passing
 * each controller the same data provider and consumer controllers.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

internal static class DataProviderEntityControllerFactory
{
	internal static IDataProviderEntityController CreateController(ILantariaEntity entity, IDataProvider dataProvider, IEnumerable<IDataConsumerEntityController> dataConsumerEntityControllers)
	{
		// Cases are tested top to bottom, so an entity implementing several of these interfaces
		// gets the first match; reordering them changes which controller it receives.
		switch (entity)
		{
			case IDataEntity dataEntity:
				return new DataProviderDataEntityController(dataEntity, dataProvider, dataConsumerEntityControllers);
			case ILantariaStateEntity stateEntity:
				return new DataProviderStateEntityController(stateEntity, dataProvider, dataConsumerEntityControllers);
			case ILantariaEventEntity eventEntity:
				return new DataProviderEventEntityController(eventEntity, dataProvider, dataConsumerEntityControllers);
			case ILantariaStatusEntity statusEntity:
				return new DataProviderStatusEntityController(statusEntity, dataProvider, dataConsumerEntityControllers);
			default:
				// Any other entity type, including null since type patterns never match null,
				// throws here instead of returning a null controller.
				throw new NotSupportedException();
		}
	}
}
