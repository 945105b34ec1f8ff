namespace ch.AlraBex.Lantaria.UndoRedo {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Diagnostics.CodeAnalysis;
	using Lantaria.Localization.Common;
	using Collections;

	/// <summary>
	/// Allow child classes to automatically manage undo/redo. Inherits from <see cref="Bindable"/> and implements
	/// <see cref="ITrackable"/>.
	/// </summary>
	public abstract class UndoableBase : Bindable, ITrackable {
		private static readonly Dictionary<NotifyCollectionChangedAction, string> _collectionChangedActionNames =
			new Dictionary<NotifyCollectionChangedAction, string> {
				{ NotifyCollectionChangedAction.Add, UndoRedo.CollectionAddMessage },
				{ NotifyCollectionChangedAction.Remove, UndoRedo.CollectionRemoveMessage },
				{ NotifyCollectionChangedAction.Replace, UndoRedo.CollectionReplaceMessage },
				{ NotifyCollectionChangedAction.Move, UndoRedo.CollectionMoveMessage },
				{ NotifyCollectionChangedAction.Reset, UndoRedo.CollectionClearMessage },
			};

		private readonly Dictionary<ILantariaNotifyCollectionChanged, NotifyCollectionChangedEventHandler> _handlers =
				new Dictionary<ILantariaNotifyCollectionChanged, NotifyCollectionChangedEventHandler>();

		private readonly Type _ownerType;

		/// <summary>
		/// Initializes a new instance of the <see cref="UndoableBase"/> class.
		/// </summary>
		protected UndoableBase() {
			_ownerType = GetType();
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="ITrackable"/> instance status is being tracked by the
		/// <see cref="UndoRedoManager.Instance"/>.
		/// </summary>
		public abstract bool MustBeTracked { get; }

		/// <summary>
		/// Handles the before new value set.
		/// </summary>
		/// <typeparam name="T">The type of the property tracked</typeparam>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="previousValue">The previous value.</param>
		/// <param name="newValue">The new value.</param>
		protected override void HandleBeforeNewValueSet<T>(string propertyName, T previousValue, T newValue) {
			base.HandleBeforeNewValueSet(propertyName, previousValue, newValue);
			// The old collection is unhooked before the new value replaces it, so its later
			// changes are no longer recorded against this property.
			UnregisterObservable(previousValue);
		}

		/// <summary>
		/// Handles the after new value set.
		/// </summary>
		/// <typeparam name="T">The type of the property tracked</typeparam>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="previousValue">The previous value.</param>
		/// <param name="newValue">The new value.</param>
		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue) {
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

			// Both the undo record and the collection hook are skipped for properties that are not
			// registered, such as "Name" by default.
			if (ShouldPropertyBeRegistered(propertyName, previousValue, newValue)) {
				RegisterUndoAction(propertyName, previousValue, newValue);
				RegisterObservable(propertyName, newValue);
			}
		}

		/// <summary>
		/// Determines whether the specified property should be added to the undo manager. By default return
		/// <see langword="true"/> if the property is not <c>"Name"</c>
		/// </summary>
		/// <typeparam name="T">The type of the property</typeparam>
		/// <param name="propertyName">    Name of the property.</param>
		/// <param name="previousValue">   The previous value.</param>
		/// <param name="newValue">The new value.</param>
		/// <returns>
		/// 	<see langword="true"/> if the property should be added to the undo manager; otherwise, <see langword="false"/>.
		/// </returns>
		protected virtual bool ShouldPropertyBeRegistered<T>(string propertyName, T previousValue, T newValue) {
			if (propertyName == "Name") {
				return false;
			}

			return true;
		}

		private void RegisterUndoAction<T>(string propertyName, T previousValue, T newValue) {
			if (MustBeTracked) {
				// The closure captures the previous value; undoing sets it back through SetValue,
				// which in turn registers a new property change.
				var item = new PropertyChangeAction<T>(_ownerType, propertyName, previousValue, newValue, () => { SetValue(previousValue, propertyName); }, UndoRedoManager.Instance);
				UndoRedoManager.Instance.RegisterAction(item);
			}
		}

		private void RegisterObservable<T>(string propertyName, T newValue) {
			if (newValue is ILantariaNotifyCollectionChanged collection) {
				void Handler(object sender, NotifyCollectionChangedEventArgs args) {
					ObservableCollectionChangedOnCollectionChanged(sender, propertyName, args);
				}

				// The handler is stored per collection so that UnregisterObservable can detach the
				// same delegate instance.
				_handlers[collection] = Handler;
				collection.CollectionChanged += Handler;
			}
		}

		private void UnregisterObservable<T>(T previousValue) {
			if (previousValue is ILantariaNotifyCollectionChanged collection && _handlers.TryGetValue(collection, out NotifyCollectionChangedEventHandler handler)) {
				// The entry stays in the dictionary after detaching; assigning the same collection
				// again overwrites it.
				collection.CollectionChanged -= handler;
			}
		}

		private void ObservableCollectionChangedOnCollectionChanged(object sender, string propertyName, NotifyCollectionChangedEventArgs e) {
			ILantariaNotifyCollectionChanged collection = (ILantariaNotifyCollectionChanged)sender;

			void Action() {
				OnObservableCollectionChanged(propertyName, collection, e);
			}

			// While tracked, the change handling runs in its own transaction so the undo action it
			// registers is grouped with anything else it triggers.
			if (MustBeTracked) {
				string message = GetCollectionChangeMessage(propertyName, e);
				using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(message)) {
					Action();
					transaction.Commit();
				}
			}
			else {
				Action();
			}
		}

		/// <summary>
		/// Called when a child ObservableCollection is changed.
		/// </summary>
		/// <param name="propertyName">Name of the property containing the child collection</param>
		/// <param name="collection">The collection that has been changed.</param>
		/// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
		[SuppressMessage("Major Code Smell", "S2219:\"is\" should be used instead of testing for null or type", Justification = "Performance")]
		protected virtual void OnObservableCollectionChanged(string propertyName, ILantariaNotifyCollectionChanged collection, NotifyCollectionChangedEventArgs e) {
			if (MustBeTracked) {
				dynamic observableCollectionDynamic = collection;
				string message = GetCollectionChangeMessage(propertyName, e);
				Action action;
				switch (e.Action) {
				case NotifyCollectionChangedAction.Add:
					// Only the first item of the event is recorded, so undo of a change with
					// several items restores only that one.
					dynamic addedItem = e.NewItems[0];
					action = () => { observableCollectionDynamic.Remove(addedItem); };
					break;

				case NotifyCollectionChangedAction.Remove:
					dynamic removedItem = e.OldItems[0];
					int removedIndex = e.OldStartingIndex;
					// An index of -1 means the position is unknown, so the item is re-added at the
					// end instead of inserted.
					if (removedIndex != -1) {
						action = () => { observableCollectionDynamic.Insert(removedIndex, removedItem); };
					}
					else {
						action = () => { observableCollectionDynamic.Add(removedItem); };
					}

					break;

				case NotifyCollectionChangedAction.Replace:
					dynamic overridenItem = e.OldItems[0];
					int overridenIndex = e.OldStartingIndex;
					action = () => { observableCollectionDynamic[overridenIndex] = overridenItem; };
					break;

				case NotifyCollectionChangedAction.Move:
					// Undo moves the item back from its new index to its old one.
					action = () => { observableCollectionDynamic.Move(e.NewStartingIndex, e.OldStartingIndex); };
					break;

				case NotifyCollectionChangedAction.Reset:
					// The cleared items are read from the collection at event time; undo re-adds
					// them in that order inside a single transaction.
					IList clearedItems = collection.ClearedItems;
					action = () => {
						using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(message)) {
							foreach (dynamic item in clearedItems) {
								observableCollectionDynamic.Add(item);
							}

							transaction.Commit();
						}
					};
					break;

				default:
					// Reached for any action value not listed above.
					throw new InvalidOperationException("NotifyCollectionChangedAction.SetItem not handled");
				}

				UndoRedoManager.Instance.RegisterAction(new GenericRevertableAction(message, action));
			}
		}

		private string GetCollectionChangeMessage(string propertyName, NotifyCollectionChangedEventArgs e) {
			// Throws for an action with no message format, before any undo action is built.
			if (!_collectionChangedActionNames.TryGetValue(e.Action, out var formatString)) {
				throw new InvalidOperationException($"The given collection changed action is not handled: {e.Action}");
			}

			string propertyDisplayName = LantariaLocalizationHelper.GetPropertyDisplayName(_ownerType, propertyName);
			return string.Format(formatString, propertyDisplayName);
		}
	}
}
