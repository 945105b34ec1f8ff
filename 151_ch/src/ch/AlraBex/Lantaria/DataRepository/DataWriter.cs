/*
 * Routes data items to one database sub-writer per package and gates writes by licence. The
 * constructor builds the package-to-writer map from the given device database accesses, subscribes
 * to LicenseStateChanged and computes whether dynamic and static data may be written. The handler
 * recomputes these flags whenever the licence state changes. Write checks the flag for the item's
 * data category under m_sync, then forwards items that carry a measurement to the writer
 * registered for their package. Dispose disposes every sub-writer and removes the licence
 * subscription.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.DataRepository
{
	internal class DataWriter : IDataWriter
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger (LoggerProvider.DatabaseRepository);

		/// <summary>
		/// Keyed by package. Write looks up item.Package here, so an item whose package had no
		/// database access raises a KeyNotFoundException, which Write wraps.
		/// </summary>
		protected readonly Dictionary<PackageIdentifier, IDatabaseSubDataWriter> m_dataWriters;

		/// <summary>
		/// These flags are static, so every DataWriter instance shares them; each instance's
		/// constructor and handler overwrite them.
		/// </summary>
		protected static bool m_canWriteDynamicData;
		protected static bool m_canWriteStaticData;

		private readonly object m_sync = new object ();

		internal DataWriter(IEnumerable<IDeviceDatabaseAccess> deviceDatabaseAccesses)
		{
			if(deviceDatabaseAccesses == null)
			{
				throw new ArgumentNullException (nameof(deviceDatabaseAccesses));
			}

			try
			{
				this.m_dataWriters =
					new Dictionary<PackageIdentifier, IDatabaseSubDataWriter> ();
				// Dictionary.Add throws ArgumentException for a second access with the same
				// package. That exception is wrapped below unless ExceptionHelper.IsUnwrappable
				// accepts it.
				foreach(IDeviceDatabaseAccess i_DatabaseAccess in deviceDatabaseAccesses)
				{
					this.m_dataWriters.Add (
						i_DatabaseAccess.Package,
						i_DatabaseAccess.GetWriter ());
				}

				// Subscribing before the first check means a licence change during construction
				// still updates the flags under the same lock.
				LicenseManager.LicenseStateChanged +=
					this.OnLicenseStateChanged;

				lock(this.m_sync)
				{
					// Both features also need XSR; without XSR, both flags are false whatever the
					// other features allow.
					if(LicenseManager.IsAllowed (
						LantariaProductInfoParser.Instance,
						(int)Feature.XSR))
					{
						m_canWriteDynamicData = LicenseManager.IsAllowed (
							LantariaProductInfoParser.Instance,
							(int)Feature.DynamicData);

						m_canWriteStaticData = LicenseManager.IsAllowed (
							LantariaProductInfoParser.Instance,
							(int)Feature.StaticData);
					}
					else
					{
						m_canWriteDynamicData = false;
						m_canWriteStaticData = false;
					}
				}
			}
			catch(LantariaDataAccessLayerException)
			{
				// Already a data access exception, so it passes through unchanged instead of being
				// wrapped twice.
				throw;
			}
			catch(Exception ex)
			{
				if(ExceptionHelper.IsUnwrappable (ex))
				{
					throw;
				}

				DataWriter._logger.Error (ex);

				throw new LantariaDataAccessLayerException (
					Resources.ERROR_CONFIGURE_DATAWRITER,
					ex);
			}
		}

		#region IDataWriter members

		/// <summary>
		/// Only the Collected and SinglePoint categories are checked against the licence; items of
		/// any other category skip the check.
		/// </summary>
		public void Write(ILantariaDataItem item)
		{
			lock(this.m_sync)
			{
				if((item.DataType.GetCategory () == DataCategory.Collected) &&
					!m_canWriteDynamicData)
				{
					// After the warning, XSR and DynamicData are validated. If Validate returns
					// normally, the write below still happens.
					DataWriter._logger.Warning (
						Resources.WARNING_CANNOT_WRITE_DYNAMIC_DATA);

					LicenseManager.Validate (
						LantariaProductInfoParser.Instance,
						(int)Feature.XSR);

					LicenseManager.Validate (
						LantariaProductInfoParser.Instance,
						(int)Feature.DynamicData);
				}
				else if((item.DataType.GetCategory () == DataCategory.SinglePoint) &&
					!m_canWriteStaticData)
				{
					DataWriter._logger.Warning (
						Resources.WARNING_CANNOT_WRITE_STATIC_DATA);

					LicenseManager.Validate (
						LantariaProductInfoParser.Instance,
						(int)Feature.XSR);

					LicenseManager.Validate (
						LantariaProductInfoParser.Instance,
						(int)Feature.StaticData);
				}
			}

			try
			{
				// Items without a measurement are ignored without any message. bulkCopyPerformed
				// is always passed as true.
				if(item.HasMeasurement)
				{
					this.m_dataWriters [item.Package].Write (item, bulkCopyPerformed: true);
				}
			}
			catch(Exception ex)
			{
				// Unwrappable exceptions and existing data access exceptions keep their type.
				// Anything else is logged and wrapped with ERROR_WRITE_DATA.
				if(ExceptionHelper.IsUnwrappable (ex))
				{
					throw;
				}
				else if(ex is LantariaDataAccessLayerException)
				{
					throw;
				}

				DataWriter._logger.Error (ex);

				throw new LantariaDataAccessLayerException (
					Resources.ERROR_WRITE_DATA,
					ex);
			}
		}

		#endregion

		#region IDisposable members

		public virtual void Dispose()
		{
			try
			{
				foreach(IDatabaseSubDataWriter i_DataWriter in this.m_dataWriters.Values)
				{
					i_DataWriter.Dispose ();
				}

				// Clearing the map means a later Write cannot reach the disposed sub-writers; its
				// lookup fails instead.
				this.m_dataWriters.Clear ();
			}
			catch(LantariaDataAccessLayerException)
			{
				throw;
			}
			catch(Exception ex)
			{
				DataWriter._logger.Error (ex);

				throw new LantariaDataAccessLayerException (
					Resources.ERROR_DISPOSE_DATAWRITER,
					ex);
			}

			// Detaches the licence handler so that later licence changes no longer reach this
			// instance.
			LicenseManager.LicenseStateChanged -=
				this.OnLicenseStateChanged;
		}

		#endregion

		#region private methods

		/// <summary>
		/// Applies the same licence rule as the constructor. A LicenseException while checking
		/// disables both kinds of writing instead of propagating to the code that raised the event.
		/// </summary>
		private void OnLicenseStateChanged(object sender, LicenseStateChangedEventArgs e)
		{
			lock(this.m_sync)
			{
				try
				{
					if(LicenseManager.IsAllowed (
						LantariaProductInfoParser.Instance,
						(int)Feature.XSR))
					{
						m_canWriteDynamicData = LicenseManager.IsAllowed (
							LantariaProductInfoParser.Instance,
							(int)Feature.DynamicData);

						m_canWriteStaticData = LicenseManager.IsAllowed (
							LantariaProductInfoParser.Instance,
							(int)Feature.StaticData);
					}
					else
					{
						m_canWriteDynamicData = false;
						m_canWriteStaticData = false;
					}
				}
				catch(LicenseException)
				{
					m_canWriteDynamicData = false;
					m_canWriteStaticData = false;
				}
			}
		}

		#endregion

	} // class DataWriter
} // namespace ch.AlraBex.Lantaria.DataRepository
