/*
 * Declares four device-domain state sets for XMC: acquisition, configuration, NTP and pairing.
 * Each nested struct holds GUID-keyed state values, a list of them and a definition built from
 * that list and Unknown. The static constructor first calls each struct's empty InitializeStruct,
 * then registers this type as a resource provider under two provider GUIDs. A failure in that
 * registration is logged rather than thrown. Callers use the empty Initialize to make that static
 * constructor run.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Xmc;

public class XmcStatesDefinitionProvider
{
    /// <summary>
    /// Used only to record registration failures in the static constructor.
    /// </summary>
    static Logger _logger = LoggerProvider.GetLogger("Lantaria.Xmc.XmcStatesDefinitionProvider");

    public struct AcquisitionState
    {
        public static LantariaStateValue Unknown = new(new("{B6283AC6-6E6F-4722-9998-F68ACAA5E7E0}"));
        public static LantariaStateValue Started = new(new("{B296EA36-06F6-4C18-9718-C00BFDC9A3D8}"));
        public static LantariaStateValue NotStarted = new(new("{91CA09F9-A456-4D06-8B96-6B84894854B6}"));

        /// <summary>
        /// Static field initializers run in textual order, so this list must stay below the three
        /// values it holds. If it were moved above them, it would capture nulls.
        /// </summary>
        public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>()
        {
            Unknown,
            Started,
            NotStarted
        };

        /// <summary>
        /// Has its own GUID, distinct from the value GUIDs. Because it reads AllStates and Unknown,
        /// it must stay declared after both.
        /// </summary>
        public static readonly LantariaStateDefinition Definition = new(
            new("{28AA1780-4B0C-4699-9BC3-571C8BA10EB4}"),
            DataDomain.Device,
            AllStates,
            Unknown
        );

        /// <summary>
        /// Has no body; the outer static constructor calls it on each of the four structs before
        /// registering the providers.
        /// </summary>
        public static void InitializeStruct() { } 
    }

    public struct ConfigurationState
    {
        public static LantariaStateValue Unknown = new(new("{C4084476-2114-4B96-B721-BDC84A3E26EA}"));
        public static LantariaStateValue Configured = new(new("{1D4741D0-A8A3-4E39-9DA4-33C238538492}"));
        public static LantariaStateValue NotConfigured = new(new("{30EA9A25-6803-4D01-95E7-06714A0E6657}"));

        public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>()
        {
            Unknown,
            Configured,
            NotConfigured,
        };

        public static readonly LantariaStateDefinition Definition = new(
            new("{C9E2627C-ECB8-42F3-A900-3DD43CC5B931}"),
            DataDomain.Device,
            AllStates,
            Unknown
        );
        
        public static void InitializeStruct() { }
    }

    public struct NtpState
    {
        public static LantariaStateValue Unknown = new(new("{B9425660-7806-4897-B460-685B692E4C25}"));
        public static LantariaStateValue Synchronized = new(new("{1DB8FD85-E6E8-4DF8-BB2F-F5B31986B8F3}"));
        public static LantariaStateValue NotSynchronized = new(new("{B1C1509A-AAF0-463A-9122-51C2E15E90B4}"));

        public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>()
        {
            Unknown,
            Synchronized,
            NotSynchronized,
        };

        public static readonly LantariaStateDefinition Definition = new(
            new ("{AE5AB7A8-544C-4C58-A04A-36BC29DE666E}"),
            DataDomain.Device,
            AllStates,
            Unknown
        );

        public static void InitializeStruct() { }
    }


    public struct PairingState
    {
        public static LantariaStateValue Unknown = new(new("{080110A6-F5AA-4E9E-BA23-106D0B8A5849}"));
        public static LantariaStateValue Paired = new(new("{AA34AB0D-F9F6-4C28-A191-2694169E4C67}"));
        public static LantariaStateValue NotPaired = new(new("{676C7CC4-C509-448B-9BC4-92989F7BD4AF}"));

        public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>()
        {
            Unknown,
            Paired,
            NotPaired
        };

        public static readonly LantariaStateDefinition Definition = new(
            new("{791D6666-ECC7-4B88-8C37-DCE1CF4D2291}"),
            DataDomain.Device,
            AllStates,
            Unknown
        );

        public static void InitializeStruct() { }
    }

    /// <summary>
    /// Runs once, on first use of this class, for example a call to Initialize. The same type is
    /// registered for both the data and the configuration state providers.
    /// </summary>
    static XmcStatesDefinitionProvider()
    {
        AcquisitionState.                  InitializeStruct();
        ConfigurationState.                InitializeStruct();
        NtpState.                          InitializeStruct();
        PairingState.                      InitializeStruct();
        try
        {
            LantariaResourceHelper.RegisterResourceProvider(Xmc.Guids.Providers.Data.States,
            new(typeof(XmcStatesDefinitionProvider)));

            LantariaResourceHelper.RegisterResourceProvider(Xmc.Guids.Providers.Configuration.States,
            new(typeof(XmcStatesDefinitionProvider)));
        }
        catch (Exception ex)
        {
            // Catching here keeps the exception from escaping the static constructor, so the class
            // still loads even if registration fails.
            _logger.Error(ex);
        }
    }

    /// <summary>
    /// No body; calling it triggers the static constructor if it has not run yet.
    /// </summary>
    public static void Initialize()
    { }
}
