/*
 * Holds six brute-force-prevention settings as a data contract, so they can be read from and
 * written to the OPC UA configuration. The class only stores the values; whatever reads them
 * decides how they apply.
 */
using System.Runtime.Serialization;
using Opc.Ua;

namespace Calrito.Opc.Ua.Server
{
    [DataContract(Namespace = Namespaces.OpcUaConfig)]
	public class BruteForceAttackPrevention
	{
		private bool                 m_enable;
		private uint				 m_minimumRetryInterval;
		private uint				 m_nrAttemptsBeforeInc;
		private uint				 m_incrementTimeValue;
		private bool				 m_stopNewConnections;
		private uint                 m_nrIncDelaysBeforeStop;

		public BruteForceAttackPrevention()
		{
			Initialize();
		}

		/// <summary>
		/// DataContractSerializer does not run constructors, so this callback sends deserialized
		/// instances through the same Initialize as the constructor, before member values are
		/// assigned.
		/// </summary>
		[OnDeserializing]
		private void Initialize(StreamingContext context)
		{
			Initialize();
		}

		private void Initialize()
		{ 
		}

		/// <summary>
		/// IsRequired makes deserialization fail if this element is missing, and Order fixes the
		/// element sequence; the five properties below use the same attributes.
		/// </summary>
		[DataMember(IsRequired=true, EmitDefaultValue=true, Order=1)]
		public bool Enable
		{
			get { return m_enable; }
			set {m_enable = value; }
		}

		[DataMember(IsRequired=true, EmitDefaultValue=true, Order=2)]
		public uint MinimumRetryInterval
		{
			get { return m_minimumRetryInterval; }
			set { m_minimumRetryInterval = value; }
		}

		[DataMember(IsRequired=true, EmitDefaultValue=true, Order=3)]
		public uint NrAttemptsBeforeInc
		{
			get { return m_nrAttemptsBeforeInc; }
			set { m_nrAttemptsBeforeInc = value; }
		}
	
		[DataMember(IsRequired=true, EmitDefaultValue=true, Order=4)]
		public uint IncrementTimeValue
		{
			get { return m_incrementTimeValue; }
			set { m_incrementTimeValue = value; }
		}

		[DataMember(IsRequired=true, EmitDefaultValue=true, Order=5)]
		public bool StopNewConnections
		{
			get { return m_stopNewConnections; }
			set { m_stopNewConnections = value; }
		}

		[DataMember(IsRequired=true, EmitDefaultValue=true, Order=6)]
		public uint NrIncDelaysBeforeStop
		{
			get { return m_nrIncDelaysBeforeStop; }
			set { m_nrIncDelaysBeforeStop = value; }
		}

	}
	
	

 }
