/*
 * Command that tells a series document model that data loading has finished, passing along whether
 * smart loading was used. It belongs to the global command group and takes its creation time from
 * the environment clock when it is built.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

public class LoadingFinishedCommand : ICommand
{
    public DateTime CommandCreationDate { get; }

    public Guid CommandGroupId { get; } = CommandProvider.GlobalCommandGroupId;

    private readonly SeriesDocumentModel m_seriesDocumentModel;
    private readonly bool m_isSmartLoading;

    public LoadingFinishedCommand(SeriesDocumentModel seriesDocumentModel, bool isSmartLoading)
    {
        if (seriesDocumentModel == null)
        {
            throw new ArgumentNullException(nameof(seriesDocumentModel));
        }

        m_seriesDocumentModel = seriesDocumentModel;

        m_isSmartLoading = isSmartLoading;

        // The timestamp is fixed at construction, not at Execute.
        CommandCreationDate = LantariaEnvironment.Instance.Now;
    }

    public void Execute()
    {
        m_seriesDocumentModel.HandleDataLoadingFinished(m_isSmartLoading);
    }
}
