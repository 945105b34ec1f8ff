/*
 * Exposes an OPC server to its host by wrapping a controller built from the application id in the
 * constructor, with an adapter that pushes tags into the generic server. CreateServerItems starts
 * that controller and ShutdownSignal stops it. The query methods forward to the controller and
 * turn its QueryResult into int status codes, with 0 for success and negative codes for failure.
 * Every out parameter is assigned on each path, including the exception path. Writes are refused
 * without reaching the controller.
 */
using System;
using System.Linq;
using System.Reflection;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.OpcServer;
using ch.AlraBex.Lantaria.OpcServer.Utils;
using ch.AlraBex.Lantaria.Settings;

namespace QuaveTo;

[Obfuscation(Exclude = true, Feature = "renaming", StripAfterObfuscation = true, ApplyToMembers = true)]
public class AppPlugin : GenericServer
{
    /// <summary>
    /// Static, so the unhandled-exception handler can log without an instance.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger("Client.OpcServer.AppPlugin");
    private const BROWSEMODE BROWSE_MODE = BROWSEMODE.REAL;
    private readonly OpcServerController _opcServerController;

    /// <summary>
    /// Technical-log settings are applied first, before the remaining setup steps and the
    /// controller are created. Any exception is logged and swallowed, so the object is still built
    /// but with a null controller. Each later call through the controller then ends in its own
    /// catch block and returns the failure code.
    /// </summary>
    public AppPlugin()
    {
        _logger.Trace("AppPlugin - Enter.");

        try
        {
            AssemblyInitialization.Enable();
            ch.AlraBex.Lantaria.Configuration.Utils.Settings.LantariaTechnicalLogSettings.GetInstance().ApplySettings();
            VcRedistributable.CheckInstalledRedistributable(_logger);
            LantariaPhysicalQuantityPreferencesSettings.Instance.ApplySettings();
            // Handle Non-UI thread exceptions
            AppDomain.CurrentDomain.UnhandledException += OnNonUiUnhandledThreadException;

            // The same id is later reported as ClsidApp, and as ClsidServer when the controller
            // has no server id of its own.
            Guid applicationId = AppPluginUtils.GetServerApplicationId();

            // The adapter is the channel through which the controller adds, updates and deletes
            // tags in the generic server.
            _opcServerController = new OpcServerController(applicationId)
            {
                OpcInterface = new OpcInterfaceAdapter()
            };
        }
        catch(Exception ex)
        {
            _logger.Error(ex);
        }
        finally
        {
            _logger.Trace("AppPlugin - Leave.");
        }
    }

    /// <summary>
    /// cmdParams is not used. The method returns 0 once Start returns; any exception is logged and
    /// turned into the general failure code.
    /// </summary>
    public int CreateServerItems( string cmdParams )
    {
        try
        {
            _logger.Trace("CreateServerItems - Enter.");

            _opcServerController.Start();
            return 0;
        }
        catch(Exception ex)
        {
            _logger.Error(ex);
            return -2147467259;
        }
        finally
        {
            _logger.Trace("CreateServerItems - Leave.");
        }
    }

    public void ShutdownSignal()
    {
        _logger.Trace("ShutdownSignal - Enter.");

        try
        {
            _opcServerController.Stop();
        }
        catch(Exception ex)
        {
            _logger.Error(ex);
        }
        finally
        {
            _logger.Trace("ShutdownSignal - Leave.");
        }
    }

    /// <summary>
    /// Fills four parallel arrays with one entry per property of the item, so index i in ids,
    /// names, descriptions and values describes the same property.
    /// </summary>
    public int QueryProperties( int itemHandle, out int numProp, out int[]? ids, out string[]? names, out string[]? descriptions, out object[]? values )
    {
        _logger.Trace("QueryProperties - Enter.");

        try
        {
            QueryResult result = _opcServerController.GetProperties(itemHandle, out var properties);

            switch( result )
            {
                case QueryResult.Ok:
                    // properties is enumerated here, by each Select, and again by ElementAt inside
                    // the loop.
                    numProp = properties.Count();
                    ids = properties.Select(p => p.PropertyId).ToArray();
                    names = properties.Select(p => p.Name).ToArray();
                    descriptions = properties.Select(p => p.Description).ToArray();

                    // Entries stay null when a value cannot be read, yet the call as a whole still
                    // succeeds.
                    values = new object[numProp];

                    for( int i = 0; i < numProp; i++ )
                    {
                        // Example: with three properties where only the second lookup is not Ok,
                        // values becomes [v0, null, v2] and the method returns 0.
                        if( _opcServerController.TryGetPropertyValue(itemHandle, properties.ElementAt(i).PropertyId, out object? value) == QueryResult.Ok )
                        {
                            values[i] = value;
                        }
                    }

                    return 0;

                // An unknown item handle gets its own code, separate from the general failure
                // code.
                case QueryResult.UnknownTagId:
                    numProp = 0;
                    ids = null;
                    names = null;
                    descriptions = null;
                    values = null;
                    return -1073479679;

                case QueryResult.Failed:
                default:
                    numProp = 0;
                    ids = null;
                    names = null;
                    descriptions = null;
                    values = null;
                    return -2147467259;
            }
        }
        catch(Exception ex)
        {
            _logger.Error(ex);

            numProp = 0;
            ids = null;
            names = null;
            descriptions = null;
            values = null;

            return -2147467259;
        }
        finally
        {
            _logger.Trace("QueryProperties - Leave.");
        }
    }

    /// <summary>
    /// propertyValue is filled by the controller call, and every non-Ok branch then resets it to
    /// null.
    /// </summary>
    public int GetPropertyValue( int itemHandle, int propertyId, out object? propertyValue )
    {
        _logger.Trace("GetPropertyValue - Enter.");

        try
        {
            switch( _opcServerController.TryGetPropertyValue(itemHandle, propertyId, out propertyValue) )
            {
                case QueryResult.Ok:
                    return 0;

                case QueryResult.UnknownTagId:
                    propertyValue = null;
                    return -1073479679;

                // An unknown property on a known item returns a code of its own.
                case QueryResult.UnknownPropertyId:
                    propertyValue = null;
                    return -1073479165;

                case QueryResult.Failed:
                default:
                    propertyValue = null;
                    return -2147467259;
            }
        }
        catch(Exception ex)
        {
            _logger.Error(ex);
            propertyValue = null;
            return -2147467259;
        }
        finally
        {
            _logger.Trace("GetPropertyValue - Leave.");
        }
    }

    public int WriteItems( DeviceItemValue[] values, out int[] errors )
    {
        _logger.Trace("WriteItems - Enter.");

        // The errors array is only allocated to satisfy the out parameter, so all its entries stay
        // 0.
        errors = new int[values.Length];
        _logger.Warning("A client has tried to write to the OPC server but it is not supported.");
        _logger.Trace("WriteItems - Leave.");
        return -1073478650;
    }

    public int GetServerParameters( out int updatePeriod, out int browseMode, out int validateMode, out char branchDelemitter )
    {
        _logger.Trace("GetDAServerParameters - Enter.");

        // Set before the try block, so these two values are returned on both the success and the
        // failure path.
        browseMode = ( int )BROWSEMODE.REAL;
        validateMode = 1;

        try
        {
            // The cast truncates any fraction. For example, an UpdateRate of 250.7 ms is reported
            // as 250.
            updatePeriod = ( int )_opcServerController.UpdateRate.TotalMilliseconds;
            branchDelemitter = OpcServerController.BranchDelimiter;

            return 0;
        }
        catch(Exception ex)
        {
            updatePeriod = 0;
            // Fallback values, so the out parameters are assigned when the controller throws.
            branchDelemitter = '.';
            _logger.Error(ex);

            return -2147467259;
        }
        finally
        {
            _logger.Trace("GetDAServerParameters - Leave.");
        }
    }

    public SrvRegDef GetServerRegistryDef()
    {
        _logger.Trace("GetServerRegistryDef - Enter.");

        try
        {
            // An empty ServerId makes the server class id fall back to the application id.
            var serverId = _opcServerController.ServerId == Guid.Empty ? _opcServerController.ApplicationId : _opcServerController.ServerId;

            _logger.Trace("Company Name:      {0}", _opcServerController.CompanyName);
            _logger.Trace("Application Id:    {0}", _opcServerController.ApplicationId);
            _logger.Trace("Application Name:  {0}", _opcServerController.ApplicationName);
            _logger.Trace("OPC Server Id:     {0}", serverId);
            _logger.Trace("OPC Server Name:   {0}", _opcServerController.ServerName);

            return new SrvRegDef
            {
                ClsidApp = _opcServerController.ApplicationId.ToString("B"),
                CompanyName = _opcServerController.CompanyName,
                ClsidServer = serverId.ToString("B"),

                PrgidServer = _opcServerController.ServerName, // serverName not provide by the client, reuse one of the existing field.
                PrgidCurrServer = _opcServerController.ServerName,

                NameServer = _opcServerController.ApplicationName, // Reuse what is existing
                NameCurrServer = _opcServerController.ApplicationName
            };
        }
        catch(Exception ex)
        {
            _logger.Error(ex);
            // On failure, an empty definition is returned instead of throwing to the host.
            return new SrvRegDef();
        }
        finally
        {
            _logger.Trace("GetServerRegistryDef - Leave.");
        }
    }

    private static void OnNonUiUnhandledThreadException( object sender, UnhandledExceptionEventArgs e )
    {
        // ExceptionObject is typed as object, so it is logged with the exception only when it is
        // an Exception.
        if( e.ExceptionObject is Exception ex )
        {
            _logger.Fatal(ex, "A unhandled exception has occurred.");
        }
        else
        {
            _logger.Fatal("A unhandled exception has occurred.");
        }
    }
}
