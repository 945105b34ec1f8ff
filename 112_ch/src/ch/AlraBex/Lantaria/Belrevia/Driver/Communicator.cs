/*
 * Finds a card's three network end points, then reads, compares and writes the card's
 * configuration through them. The end points come either from resolving a host name or address and
 * probing three fixed ports in parallel, or from a node provider lookup by node identifier.
 * SetConfiguration compares a new configuration with an optional old one section by section and
 * writes only the parts that differ, unless it is a dry run. When anything differs, it triggers
 * one reconfigure at the end. GetConfiguration reads the same sections back, and
 * IsVersionCompatible asks the system configuration end point for device info. The only shared
 * state is a static logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Belrevia.Protocol;
using ch.AlraBex.Lantaria.Belrevia.Protocol.CardAcquisitionServer.GetFile;
using ch.AlraBex.Lantaria.Belrevia.Protocol.CardAcquisitionServer.Reconfigure;
using ch.AlraBex.Lantaria.Belrevia.Protocol.CardAcquisitionServer.SetFile;
using ch.AlraBex.Lantaria.Belrevia.Protocol.FieldbusServer.GetFieldbusConfiguration;
using ch.AlraBex.Lantaria.Belrevia.Protocol.FieldbusServer.SetFieldbusConfiguration;
using ch.AlraBex.Lantaria.Discovery.Belrevia;
using ch.AlraBex.Lantaria.Xmc.Xnp.Common;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService;
using ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService.GetDeviceInfo;

namespace ch.AlraBex.Lantaria.Belrevia.Driver;

public class Communicator
{
    /// <summary>
    /// Returns true only when all three end points answered. Any exception is logged as a warning
    /// and swallowed, so the caller sees false. If the probes fail partway, the outputs stay null
    /// because they are assigned only after every probe has finished.
    /// </summary>
    public virtual bool TryGetConnectionEndPoints(
        string hostNameOrAddress,
        out System.Net.IPEndPoint sysConfigTcpEndPoint,
        out System.Net.IPEndPoint cardConfigurationEndPoint,
        out System.Net.IPEndPoint fieldbusConfigurationEndPoint,
        System.Threading.CancellationToken cancellationToken
    )
    {
        // Out parameters must be assigned before the try block, so that the exception path can
        // return with all three set to null.
        sysConfigTcpEndPoint = null;
        cardConfigurationEndPoint = null;
        fieldbusConfigurationEndPoint = null;

        try
        {
            _logger.Trace("Resolving host name or IP {Address}...", new object[] { hostNameOrAddress });

            // Dns.GetHostAddresses also accepts an IP literal and returns that address without a
            // lookup, so one code path serves both kinds of input.
            var addresses = System.Net.Dns.GetHostAddresses(hostNameOrAddress);

            _logger.Trace(
                "Resolved host name or IP {Address} as {Addresses}",
                new object[]
                {
                    hostNameOrAddress,
                    string.Join(", ", addresses.Select(a => a.ToString())),
                }
            );

            _logger.Trace("Finding card {HostNameOrAddress}'s responding end points...", new object[] { hostNameOrAddress });

            // These locals exist because C# lambdas cannot capture out parameters. The lambdas
            // below write here, and the results are copied out afterwards.
            System.Net.IPEndPoint localSysConfigTcpEndPoint = null;
            System.Net.IPEndPoint localCardConfigurationEndPoint = null;
            System.Net.IPEndPoint localFieldbusConfigurationEndPoint = null;

            // The three probes run concurrently, and Parallel.Invoke blocks until all of them
            // finish. Each probe pairs every resolved address with its own fixed port (50003,
            // 16001 or 16002) and keeps the first end point that responds. A probe that finds
            // nothing leaves its value null.
            System.Threading.Tasks.Parallel.Invoke(
                () =>
                    localSysConfigTcpEndPoint = System.Net.IPAddressExtension.GetFirstRespondingEndPoint(
                        addresses.Select(a => new System.Net.IPEndPoint(a, 50003)),
                        null,
                        cancellationToken
                    ),
                () =>
                    localCardConfigurationEndPoint = System.Net.IPAddressExtension.GetFirstRespondingEndPoint(
                        addresses.Select(a => new System.Net.IPEndPoint(a, 16001)),
                        null,
                        cancellationToken
                    ),
                () =>
                    localFieldbusConfigurationEndPoint = System.Net.IPAddressExtension.GetFirstRespondingEndPoint(
                        addresses.Select(a => new System.Net.IPEndPoint(a, 16002)),
                        null,
                        cancellationToken
                    )
            );

            sysConfigTcpEndPoint = localSysConfigTcpEndPoint;
            cardConfigurationEndPoint = localCardConfigurationEndPoint;
            fieldbusConfigurationEndPoint = localFieldbusConfigurationEndPoint;

            _logger.Trace(
                "Finding card {Address} completed: {SysConfigTcpEndPoint}, {CardConfigurationEndPoint}, {FieldbusConfigurationEndPoint}",
                new object[]
                {
                    hostNameOrAddress,
                    sysConfigTcpEndPoint,
                    cardConfigurationEndPoint,
                    fieldbusConfigurationEndPoint,
                }
            );
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, "Failed finding card " + hostNameOrAddress + " with exception.", Array.Empty<object>());
        }

        // If only one port fails to answer, the method returns false while the out parameters
        // still carry the end points that were found. Callers should test the return value, not
        // the individual outputs.
        return sysConfigTcpEndPoint != null && cardConfigurationEndPoint != null && fieldbusConfigurationEndPoint != null;
    }

    /// <summary>
    /// Wraps the serial number in a node identifier and delegates to the overload below.
    /// </summary>
    public virtual bool TryResolveConnectionEndPoints(
        string serialNumber,
        out IPEndPoint sysConfigTcpEndPoint,
        out IPEndPoint cardConfigurationEndPoint,
        out IPEndPoint fieldbusConfigurationEndPoint,
        CancellationToken cancellationToken
    )
    {
        return TryResolveConnectionEndPoints(new Telvodex2CardNetworkNodeIdentifier(serialNumber), out sysConfigTcpEndPoint, out cardConfigurationEndPoint, out fieldbusConfigurationEndPoint, cancellationToken);
    }

    /// <summary>
    /// Resolves the service through a node provider instead of probing by address. One five-second
    /// timeout bounds both the service lookup and the end point resolution. Only the system
    /// configuration end point is probed; the other two are derived from its address.
    /// </summary>
    public virtual bool TryResolveConnectionEndPoints(
        INetworkNodeIdentifier nodeIdentifier,
        out IPEndPoint sysConfigTcpEndPoint,
        out IPEndPoint cardConfigurationEndPoint,
        out IPEndPoint fieldbusConfigurationEndPoint,
        CancellationToken cancellationToken
    )
    {
        System.TimeSpan timeout = System.TimeSpan.FromSeconds(5);

        _logger.Trace("Resolving card {NodeName}'s configuration end point...", new object[] { nodeIdentifier.NodeName });

        using (NetworkNodeProvider<Telvodex2CardNetworkNode> nodeProvider = new Telvodex2CardNetworkNodeProvider())
        {
            if (nodeProvider.TryResolveService<Telvodex2CardNetworkNodeService>(nodeIdentifier, Telvodex2CardNetworkNode.SysConfigTcpServiceType, timeout, out var service))
            {
                // The linked source cancels when either the internal timeout expires or the
                // caller's token is cancelled. Whichever fires first ends the end point
                // resolution.
                using (System.Threading.CancellationTokenSource internalCancellationTokenSource = new System.Threading.CancellationTokenSource(timeout))
                using (System.Threading.CancellationTokenSource combinedCancellationTokenSource = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(internalCancellationTokenSource.Token, cancellationToken))
                {
                    if (service.TryResolveEndPoints(combinedCancellationTokenSource.Token, out var endPoints))
                    {
                        // This probe receives the default token, so neither the timeout nor the
                        // caller's token applies to it.
                        sysConfigTcpEndPoint = System.Net.IPAddressExtension.GetFirstRespondingEndPoint(endPoints, null, default);

                        if (sysConfigTcpEndPoint != null)
                        {
                            // The other services are assumed to share the responding host. If the
                            // probe answered on address A, port 50003, the results become A:16001
                            // and A:16002. Neither derived end point is checked for a response.
                            cardConfigurationEndPoint = new System.Net.IPEndPoint(sysConfigTcpEndPoint.Address, 16001);
                            fieldbusConfigurationEndPoint = new System.Net.IPEndPoint(sysConfigTcpEndPoint.Address, 16002);

                            _logger.Trace(
                                "Resolving card {NodeName}'s configuration end point completed: {SysConfigTcpEndPoint}, {CardConfigurationEndPoint}, {FieldbusConfigurationEndPoint}",
                                new object[]
                                {
                                    nodeIdentifier.NodeName,
                                    sysConfigTcpEndPoint,
                                    cardConfigurationEndPoint,
                                    fieldbusConfigurationEndPoint,
                                }
                            );

                            return true;
                        }
                    }
                }
            }
        }

        // Reached on every failure path: service not found, end points not resolved, or no
        // responding end point. All three outputs are cleared before returning false.
        sysConfigTcpEndPoint = null;
        cardConfigurationEndPoint = null;
        fieldbusConfigurationEndPoint = null;

        return false;
    }

    /// <summary>
    /// alreadyFullyConfigured starts true and is cleared by any section that differs. With no old
    /// configuration, every section counts as changed and is written. With dryRun set, only the
    /// flag is computed and nothing is sent to the card.
    /// </summary>
    public virtual void SetConfiguration(
        System.Net.IPEndPoint cardAcquisitionServerEndPoint,
        System.Net.IPEndPoint fieldbusServerEndPoint,
        Telvodex2DeviceConfiguration configuration,
        bool dryRun,
        bool allowDirectConnectionToManagedCards,
        out bool alreadyFullyConfigured,
        Telvodex2DeviceConfiguration oldConfiguration = null
    )
    {
        alreadyFullyConfigured = true;

        // string.Equals on two strings compares them ordinally, so any change in whitespace or
        // case counts as a difference.
        if (oldConfiguration == null || !string.Equals(oldConfiguration.FieldbusServer, configuration.FieldbusServer))
        {
            alreadyFullyConfigured = false;

            if (dryRun == false)
            {
                SetFieldbusConfiguration(fieldbusServerEndPoint, configuration);
            }
        }

        // The CymeDor text is sent as UTF-8 bytes. The file path doubles as the operation label in
        // error logs.
        if (oldConfiguration == null || !string.Equals(oldConfiguration.CymeDor, configuration.CymeDor))
        {
            alreadyFullyConfigured = false;

            if (dryRun == false)
            {
                SetFileOnCardAcquisitionServer(cardAcquisitionServerEndPoint, Constants.PathCymeDorXml, System.Text.Encoding.UTF8.GetBytes(configuration.CymeDor), Constants.PathCymeDorXml);
            }
        }

        if (oldConfiguration == null || !string.Equals(oldConfiguration.CardAcquisitionServer, configuration.CardAcquisitionServer))
        {
            alreadyFullyConfigured = false;

            if (dryRun == false)
            {
                SetFileOnCardAcquisitionServer(cardAcquisitionServerEndPoint, Constants.PathCardAcquisitionServerXml, System.Text.Encoding.UTF8.GetBytes(configuration.CardAcquisitionServer), Constants.PathCardAcquisitionServerXml);
            }
        }

        // Covers every index present in either configuration, so that removed cards are handled as
        // well as added and changed ones. For example, old keys {1,2} and new keys {2,3} give
        // {1,2,3}: index 1 is cleared, 2 is compared, and 3 is written.
        int[] allIndices = oldConfiguration?.ManagedCards.Keys.Union(configuration.ManagedCards.Keys).Distinct().ToArray() ?? configuration.ManagedCards.Keys.ToArray();

        foreach (int managedCardIndex in allIndices)
        {
            byte[] oldManagedCard = null;
            bool containsOldManagedCard = oldConfiguration != null && oldConfiguration.ManagedCards.TryGetValue(managedCardIndex, out oldManagedCard);
            bool containsNewManagedCard = configuration.ManagedCards.TryGetValue(managedCardIndex, out byte[] managedCard);
            string fileName = $"{Constants.ManagedCardsFolder}/{managedCardIndex}/{Constants.GenericCardConfigurationFile}";

            if (containsOldManagedCard && containsNewManagedCard)
            {
                string oldXml = System.Text.Encoding.UTF8.GetString(oldManagedCard);
                string xml = System.Text.Encoding.UTF8.GetString(managedCard);

                // Both sides are decoded as UTF-8 text and compared through
                // Helper.AreConfigurationEquals, not byte by byte. The negated
                // allowDirectConnectionToManagedCards value is passed as its third argument.
                if (!Helper.AreConfigurationEquals(oldXml, xml, !allowDirectConnectionToManagedCards))
                {
                    alreadyFullyConfigured = false;

                    if (dryRun == false)
                    {
                        SetFileOnCardAcquisitionServer(cardAcquisitionServerEndPoint, fileName, managedCard, $"{Constants.ManagedCardsFolder}/{managedCardIndex}/{Constants.GenericCardConfigurationFile}");
                    }
                }
            }
            else if (containsOldManagedCard)
            {
                alreadyFullyConfigured = false;

                if (dryRun == false)
                {
                    // A card that appears only in the old configuration is cleared by writing an
                    // empty file at its path. The file is not removed.
                    SetFileOnCardAcquisitionServer(cardAcquisitionServerEndPoint, fileName, [], $"{Constants.ManagedCardsFolder}/{managedCardIndex}/{Constants.GenericCardConfigurationFile}");
                }
            }
            else if (containsNewManagedCard)
            {
                // A card that appears only in the new configuration is written in full.
                alreadyFullyConfigured = false;

                if (dryRun == false)
                {
                    SetFileOnCardAcquisitionServer(cardAcquisitionServerEndPoint, fileName, managedCard, $"{Constants.ManagedCardsFolder}/{managedCardIndex}/{Constants.GenericCardConfigurationFile}");
                }
            }
        }

        // The reconfigure runs once, after all writes, and only if something differed outside a
        // dry run. If any write threw, the exception propagates and this step is not reached.
        if ((alreadyFullyConfigured == false) && (dryRun == false))
        {
            Reconfigure.Execute(cardAcquisitionServerEndPoint);
        }
    }

    /// <summary>
    /// The constructor takes the card acquisition server text first, then the fieldbus
    /// configuration, then CymeDor. Each one is fetched and decoded as UTF-8.
    /// </summary>
    public virtual Telvodex2DeviceConfiguration GetConfiguration(System.Net.IPEndPoint cardAcquisitionServerEndPoint, System.Net.IPEndPoint fieldbusServerEndPoint)
    {
        var configuration = new Telvodex2DeviceConfiguration(
            System.Text.Encoding.UTF8.GetString(GetFile.Execute(cardAcquisitionServerEndPoint, Constants.PathCardAcquisitionServerXml)),
            System.Text.Encoding.UTF8.GetString(GetFieldbusConfiguration.Execute(fieldbusServerEndPoint)),
            System.Text.Encoding.UTF8.GetString(GetFile.Execute(cardAcquisitionServerEndPoint, Constants.PathCymeDorXml))
        );

        var managedCards = new Dictionary<int, byte[]>();

        // The managed card indices are not listed separately. The configuration object derives
        // them from the card acquisition server content that was just read, and each index's file
        // is then fetched by the same path pattern that SetConfiguration writes.
        foreach (int i in configuration.GetManagedCardInfoFromCardAcquisitionServer().Keys)
        {
            managedCards[i] = GetFile.Execute(cardAcquisitionServerEndPoint, $"{Constants.ManagedCardsFolder}/{i}/{Constants.GenericCardConfigurationFile}");
        }

        configuration.ManagedCards = managedCards;

        return configuration;
    }

    /// <summary>
    /// Connects without a cancellation token and returns whatever result GetDeviceInfo produces.
    /// The socket is disposed on return and on exceptions.
    /// </summary>
    public virtual CompatibilityResult IsVersionCompatible(System.Net.IPEndPoint sysConfigTcpEndPoint)
    {
        using (XnpTcpSocket tcpSocket = new XnpTcpSocket(MessageFactory.ResponseFactory))
        {
            tcpSocket.Connect(sysConfigTcpEndPoint, default);
            GetDeviceInfo.Execute(tcpSocket, out CompatibilityResult result);
            return result;
        }
    }

    /// <summary>
    /// Only ProtocolException is logged here, with its localized status. A bare throw rethrows it
    /// with its original stack, and other exception types pass through without being logged.
    /// </summary>
    void SetFileOnCardAcquisitionServer(
        System.Net.IPEndPoint cardConfigurationEndPoint,
        string fileName,
        byte[] fileContent,
        string operationForLog
    )
    {
        try
        {
            SetFile.Execute(cardConfigurationEndPoint, fileName, fileContent);
        }
        catch (ProtocolException ex)
        {
            _logger.Error(ex, "Failed setting {Operation} due to XNP exception: {ExceptionDescription}", new object[] { operationForLog, ex.Status.ToLocalizedString() });
            throw;
        }
    }

    /// <summary>
    /// The fieldbus section is sent as UTF-8 bytes. The fully qualified call is needed because this
    /// private method has the same name as the protocol class. ProtocolException handling matches
    /// SetFileOnCardAcquisitionServer.
    /// </summary>
    void SetFieldbusConfiguration(System.Net.IPEndPoint fieldbusServerEndPoint, Telvodex2DeviceConfiguration configuration)
    {
        try
        {
            global::ch.AlraBex.Lantaria.Belrevia.Protocol.FieldbusServer.SetFieldbusConfiguration.SetFieldbusConfiguration.Execute(fieldbusServerEndPoint, System.Text.Encoding.UTF8.GetBytes(configuration.FieldbusServer));
        }
        catch (ProtocolException ex)
        {
            _logger.Error(ex, "Failed setting FieldbusServer configuration due to XNP exception: {ExceptionDescription}", new object[] { ex.Status.ToLocalizedString() });
            throw;
        }
    }

    /// <summary>
    /// A single static logger is shared by every instance and every method.
    /// </summary>
    static readonly Logger _logger = LoggerProvider.GetLogger(Constants.DriverLogNamespace);
}
