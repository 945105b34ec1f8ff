/*
 * Builds a firmware upgrade for one device from a set of files, each aimed at one component, and
 * sends them over one connection. Subclasses supply the component order, the card version lookup,
 * the socket and the upload step. Callers add or remove files, check them with
 * IsCardVersionsCompatibleWithFiles, then call Execute. The upgrade walks the sending order and
 * uploads each file whose target matches.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.FirmwareUpgrade;

using Nodes;

using Xnp;

using System.Text;

public abstract class FirmwareUpgradeAction
{
    private readonly IFirmwareUpgradeNode m_deviceNode;
    private readonly List<FirmwareUpgradeFile> m_files;
    /// <summary>
    /// Cached card versions, filled on first read of CurrentVersions.
    /// </summary>
    private XnpDeviceVersions? m_currentVersion;

    public XnpDeviceVersions CurrentVersions
    {
        get
        {
            // The card is queried only once per action. The cast succeeds because the constructor
            // received this object as an ISystemManagerNode.
            m_currentVersion ??= GetCardVersions((ISystemManagerNode)m_deviceNode);
            return m_currentVersion;
        }
    }


    public bool HasSensitiveComponents =>
        m_files.FirstOrDefault(f => IsSensitiveComponent(f.Target)) != null;


    public string FirmwareFileFilter => m_deviceNode.FirmwareFileFilter;


    public string FirmwareFolder => m_deviceNode.FirmwareFolder;


    public abstract string GetComponentDisplayName(string target);

    public abstract bool IsCardTypeValid(string cardType);


    /// <summary>
    /// The node must also implement IFirmwareUpgradeNode, or construction fails with
    /// ArgumentException.
    /// </summary>
    protected FirmwareUpgradeAction(ISystemManagerNode deviceNode)
    {
        m_files = new List<FirmwareUpgradeFile>();
        m_deviceNode = deviceNode as IFirmwareUpgradeNode;

        if (m_deviceNode == null)
        {
            throw new ArgumentException("Is not a valid node");
        }
    }

    protected abstract bool IsSensitiveComponent(string target);

    protected abstract string[] GetComponentSendingOrder();

    protected abstract XnpDeviceVersions GetCardVersions(ISystemManagerNode device);

    protected abstract XnpTcpSocket GetConnectedSocket(ISystemManagerNode device);

    protected abstract void UploadAndUpgrade(XnpTcpSocket socket, bool doUpgrade, byte[] content);


    public void Execute()
    {
        UpgradeFirmware((ISystemManagerNode)m_deviceNode, m_files);
    }


    public void AddFile(FirmwareUpgradeFile file)
    {
        m_files.Add(file);
    }


    public void RemoveFile(FirmwareUpgradeFile file)
    {
        m_files.Remove(file);
    }


    /// <summary>
    /// Checks versions as they would be after the upgrade. Each component starts at its current
    /// card version, and the files' versions are then laid over it.
    /// </summary>
    public bool IsCardVersionsCompatibleWithFiles(out string errorMessage)
    {
        if (m_files.Count <= 0)
        {
            errorMessage = FirmwareUpgradeResources.ErrorMsg_SelectOneFileToPerformUpgrade;
            return false;
        }

        // Every component in the sending order gets an entry. A component the card does not report
        // maps to an empty string.
        var targetVersions = new Dictionary<string, string>();
        foreach (string componentName in GetComponentSendingOrder())
        {
            if (CurrentVersions.Components.Contains(componentName))
            {
                targetVersions.Add(componentName, CurrentVersions.Components[componentName].Version);
            }
            else
            {
                targetVersions.Add(componentName, string.Empty);
            }
        }

        var addedTargets = new List<string>();
        foreach (FirmwareUpgradeFile file in this.m_files)
        {
            // Two files for one target are rejected here. Without this check, UpgradeFirmware's
            // dictionary Add would throw.
            if (addedTargets.Contains(file.Target))
            {
                errorMessage = string.Format(FirmwareUpgradeResources.ErrorMsg_MoreThanOneFileSelectedForTarget, GetComponentDisplayName(file.Target));
                return false;
            }
            addedTargets.Add(file.Target);
            targetVersions[file.Target] = file.Version;
        }

        // Example: the card reports A=1.0, and a file for B requires A in {1.0, 1.1}. That passes.
        // If a file for A at 1.2 is added as well, the check fails and the message lists "1.0,
        // 1.1".
        foreach (var file in this.m_files)
        {
            foreach (string componentName in file.Compatibilities)
            {
                if (false == file.Compatibilities[componentName].Contains(targetVersions[componentName]))
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < file.Compatibilities[componentName].Count; i++)
                    {
                        if (i > 0)
                        {
                            sb.Append(", ");
                        }
                        sb.Append(file.Compatibilities[componentName][i]);
                    }
                    errorMessage = string.Format(FirmwareUpgradeResources.ErrorMsg_VersionNotCompatible,
                        file.Version, file.Target, targetVersions[componentName], componentName, sb);

                    return false;
                }
            }
        }

        errorMessage = string.Empty;
        return true;
    }


    /// <summary>
    /// Returns the version of a file aimed at the component, or actualVersion if there is none. If
    /// several files match, the last one wins.
    /// </summary>
    public string GetUpgradedVersion(string component, string actualVersion)
    {
        string upgradedVersion = actualVersion;
        foreach (FirmwareUpgradeFile file in m_files)
        {
            if (file.Target == component)
            {
                upgradedVersion = file.Version;
            }
        }
        return upgradedVersion;
    }


    void UpgradeFirmware(ISystemManagerNode device, IEnumerable<FirmwareUpgradeFile> files)
    {
        var fileDic = new Dictionary<string, FirmwareUpgradeFile>(files.Count());
        foreach (var file in files)
        {
            fileDic.Add(file.Target, file);
        }

        int count = 0;
        using (XnpTcpSocket socket = GetConnectedSocket(device))
        {
            foreach (string componentName in GetComponentSendingOrder())
            {
                if (fileDic.ContainsKey(componentName))
                {
                    count++;
                    // doUpgrade becomes true when the counter reaches the number of files.
                    // Example: with files for A and C and the order A, B, C, A is sent with false
                    // and C with true.
                    UploadAndUpgrade(socket, count == fileDic.Count, fileDic[componentName].ToBinary());
                }
            }
        }
    }
}
