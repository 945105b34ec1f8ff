using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hook
{
   /// <summary>
   /// Provides entry points for handling configuration changes
   /// </summary>
   /// <remarks>
   /// Designed to implement one-way authorization, i.e. to take action when values are set, not to govern whether or not the changes are allowed.
   /// </remarks>
   public interface IConfigurationHook
   {
      /// <summary>
      /// Higher priority callbacks are called before lower priority callbacks
      /// </summary>
      int Priority { get; }

      /// <summary>
      /// Called before a value is set on a defined object property
      /// </summary>
      void OnBeforeValueSet( IDefinedObject source, string propertyName, object previousValue, object newValue );

      /// <summary>
      /// Called after a value has been set on a defined object property
      /// </summary>
      void OnValueSet( IDefinedObject source, string propertyName, object previousValue, object newValue );

      /// <summary>
      /// Called when an item is added to a defined object collection
      /// </summary>
      void OnCollectionItemAdded( IDefinedObject source, string collectionName, params object[] addedItem );

      /// <summary>
      /// Called when one or more items are removed from a defined object collection
      /// </summary>
      void OnCollectionItemsRemoved( IDefinedObject source, string collectionName, params object[] removedItems );
   }
}
