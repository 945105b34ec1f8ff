/*
 * Maps each state entity identifier to a controller that it obtains from the owning group, so
 * membership here is the group's set of subscribed entities. Adding an identifier creates a
 * controller through the group and marks it used, and removing or clearing disposes the
 * controller. Each member except IsReadOnly locks the dictionary. All of them except Count also
 * log unexpected failures and rethrow them as LantariaServerException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Server.Core.LiveData.Properties;

namespace ch.AlraBex.Lantaria.Server.Core.LiveData
{
	internal class LiveStatesGroupStateEntityIdentifierCollection : IExtendedCollection<ILantariaStateEntityIdentifier>
	{
		private readonly LiveStatesGroup _group;
		/// <summary>
		/// An identifier is a key only after its controller has been created and marked used.
		/// </summary>
		private readonly Dictionary<ILantariaStateEntityIdentifier, IDataConsumerStateEntityController> _controllers = new();

		public LiveStatesGroupStateEntityIdentifierCollection(LiveStatesGroup group)
		{
			_group = group ?? throw new ArgumentNullException(nameof(group));
		}

		public void Add(ILantariaStateEntityIdentifier identifier)
		{
			if (identifier == null)
			{
				throw new ArgumentNullException(nameof(identifier));
			}
			try
			{
				lock (_controllers)
				{
					if (!_controllers.ContainsKey(identifier))
					{
						// Throws if the data manager is not started; every failure is logged and
						// rethrown as LantariaServerException.
						var controller = _group.GetController(identifier);
						// Setting IsUsed can fire the group's IsUsedChanged handler, which loads
						// the current values.
						controller.IsUsed = true;
						_controllers.Add(identifier, controller);
					}
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
				throw new LantariaServerException(Properties.Resources.LiveStatesGroupUnknowError);
			}
		}

		public void AddRange(IEnumerable<ILantariaStateEntityIdentifier> identifiers)
		{
			if (identifiers == null)
			{
				throw new ArgumentNullException(nameof(identifiers));
			}

			// Checked before the lock, so one null item rejects the whole batch before any
			// controller is created.
			if (identifiers.Any(i=>i == null))
			{
				throw new ArgumentNullException(nameof(identifiers), "Can't have null items in collection");
			}

			try
			{
				lock (_controllers)
				{
					// If GetController throws partway through, identifiers added earlier stay
					// added; adding [a, b, c] that fails at b keeps a.
					foreach (var entityIdentifier in identifiers)
					{
						if (!_controllers.ContainsKey(entityIdentifier))
						{
							var controller = _group.GetController(entityIdentifier);
							controller.IsUsed = true;
							_controllers.Add(entityIdentifier, controller);
						}
					}
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
				throw new LantariaServerException(Properties.Resources.LiveStatesGroupUnknowError);
			}
		}

		public bool Contains(ILantariaStateEntityIdentifier item)
		{
			if (item == null)
			{
				// Null is reported as absent rather than rejected.
				return false;
			}
			try
			{
				lock (_controllers)
				{
					return _controllers.ContainsKey(item);
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
				throw new LantariaServerException(Properties.Resources.LiveStatesGroupUnknowError);
			}
		}

		public bool Remove(ILantariaStateEntityIdentifier identifier)
		{
			if (identifier == null)
			{
				return false;
			}
			try
			{
				lock (_controllers)
				{
					if (_controllers.TryGetValue(identifier, out IDataConsumerStateEntityController dataConsumerStateEntityController))
					{
						// The controller is disposed before its key is removed.
						dataConsumerStateEntityController.Dispose();
						_controllers.Remove(identifier);
						return true;
					}
					return false;
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
				throw new LantariaServerException(Properties.Resources.LiveStatesGroupUnknowError);
			}
		}

		public void Clear()
		{
			try
			{
				lock (_controllers)
				{
					// Every controller is disposed before the dictionary is emptied.
					foreach (var controller in _controllers.Values)
					{
						controller.Dispose();
					}
					_controllers.Clear();
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
				throw new LantariaServerException(Properties.Resources.LiveStatesGroupUnknowError);
			}
		}

		public void CopyTo(ILantariaStateEntityIdentifier[] array, int arrayIndex)
		{
			try
			{
				lock (_controllers)
				{
					// Only the identifiers are copied, never the controllers.
					_controllers.Keys.CopyTo(array, arrayIndex);
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
				throw new LantariaServerException(Properties.Resources.LiveStatesGroupUnknowError);
			}
		}

		public IEnumerator<ILantariaStateEntityIdentifier> GetEnumerator()
		{
			try
			{
				lock (_controllers)
				{
					// The enumerator walks a snapshot of the keys taken under the lock, so
					// concurrent changes do not invalidate it.
					return _controllers.Keys.ToList().GetEnumerator();
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
				throw new LantariaServerException(Properties.Resources.LiveStatesGroupUnknowError);
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		/// <summary>
		/// Reads under the lock but, unlike the other members, does not wrap exceptions.
		/// </summary>
		public int Count
		{
			get
			{
				lock (_controllers)
				{
					return _controllers.Count;
				}
			}
		}
		public bool IsReadOnly => false;

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveStatesGroupStateEntityIdentifierCollection));
	}
}
