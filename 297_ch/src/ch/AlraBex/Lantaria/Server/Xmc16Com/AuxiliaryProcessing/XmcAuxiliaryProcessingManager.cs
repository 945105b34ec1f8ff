using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data.Xmc;

namespace ch.AlraBex.Lantaria.Server.Xmc16Com.AuxiliaryProcessing
{
	public class XmcAuxiliaryProcessingManager : IDisposable
	{
		readonly Logger m_logger = LoggerProvider.GetLogger("Server.Driver.Xmc.XmcAuxiliaryProcessingManager");
		#region constructors
		/// <summary>
		/// Constructs a new instance of the <see cref="XmcAuxiliaryProcessingManager"/> class.
		/// </summary>
		/// <param name="cardConfiguration">
		/// The configuration of the XMC whose data are being requested by waveform provider.
		/// </param>
		/// <param name="waveformProvider">
		/// Instance of the waveform provider interface that is there to store and retrieve previously recorded pieces of the according waveform.
		/// </param>
		/// <param name="clockConverter">
		/// The device clock converter.
		/// </param>
		public XmcAuxiliaryProcessingManager( XmcCard cardConfiguration,
											   IWaveformProvider waveformProvider,
											   DeviceClockConverter clockConverter)
		{
			if ( waveformProvider == null )
			{
				throw new ArgumentNullException( "waveformProvider" );
			}

			m_auxiliaryProcessingList = new List<XmcAuxiliaryProcessing>();
			// Only blocks whose ActivationState has the Enabled flag set are considered; the other
			// flag bits are masked off before the comparison.
			foreach ( var cardProcessingBlock in
				cardConfiguration.GetProcessingBlocks<XmcDynamicProcessingBlock>
					(
						pb => ( byte )( pb.ActivationState &
						                ActivationState.Active ) ==
						      ( byte )ActivationState.Active
					)
			)
			{
			    if (cardProcessingBlock.AuxiliaryProcessing == null)
			        continue;
                // A processor is built only when the waveform or the spectrum part is present and
                // not disabled; a block with both parts missing or disabled gets none.
                if ((cardProcessingBlock.AuxiliaryProcessing.Waveform != null &&
                    !cardProcessingBlock.AuxiliaryProcessing.Waveform.IsDisabled) ||
                    (cardProcessingBlock.AuxiliaryProcessing.Spectrum != null &&
                    !cardProcessingBlock.AuxiliaryProcessing.Spectrum.IsDisabled))
				{
					// An ArgumentException from one block is logged and that block is skipped, so
					// the other blocks still get their processors; any other exception aborts
					// construction.
					try
					{
						m_auxiliaryProcessingList.Add
						(
							new XmcAuxiliaryProcessing
							(
								cardProcessingBlock,
								waveformProvider,
								clockConverter
							)
						);
					}
					catch ( ArgumentException exc )
					{
						m_logger.Error( exc, 
                            "The creation of the auxiliary processing for the processing block \"{0}\" has failed.",
                            cardProcessingBlock.Name );
					}
				}
			}
		}
		#endregion constructors

		#region public methods

		/// <summary>
		/// Start calculation of auxiliary processing.
		/// </summary>
		public void Start()
		{
			foreach ( var item in m_auxiliaryProcessingList )
			{
				// The handler is attached before Start so that results produced right after
				// starting are not lost; calling Start twice attaches it twice and forwards each
				// result twice.
				item.DataProcessed += OnDataProcessed;
				item.Start();
			}
		}

		/// <summary>
		/// Stop producing of auxiliary processing results.
		/// </summary>
		public void Stop()
		{
			foreach ( var item in m_auxiliaryProcessingList )
			{
				// Detaching before Stop means results raised while stopping are no longer
				// forwarded.
				item.DataProcessed -= OnDataProcessed;
				item.Stop();
			}
		}

		#endregion public methods

		#region IDisposable

		public void Dispose()
		{
			if ( m_auxiliaryProcessingList != null )
			{
				foreach ( var item in m_auxiliaryProcessingList )
				{
					item.Dispose();
				}
                m_auxiliaryProcessingList.Clear();
				// After Dispose the list is null, so Start or Stop then throws a
				// NullReferenceException; a second Dispose does nothing.
				m_auxiliaryProcessingList = null;
			}
		}

		#endregion IDisposable

		#region events

		/// <summary>
		/// Calculation completion event.
		/// </summary>
		public event DataProcessedHandler DataProcessed;

		#endregion events

		#region private methods

	    void OnDataProcessed(DateTime timeStamp, XmcDataItem[] items)
		{
		    // With no subscribers, results are dropped.
		    if (DataProcessed != null)
		        DataProcessed(timeStamp, items);
		}

	    #endregion private methods

		#region private members

        List<XmcAuxiliaryProcessing> m_auxiliaryProcessingList;
		#endregion private members
	}
}
