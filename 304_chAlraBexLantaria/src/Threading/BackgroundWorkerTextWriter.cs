/*
 * Turns a background worker's progress, completion and information events, and direct WriteLine
 * calls, into lines written to a set of TextWriters. The worker can be given to the constructor or
 * attached once later through BackgroundWorker, which subscribes the three event handlers. Every
 * write and every change to the worker or writers happens under m_lock, so lines from the worker's
 * threads and from callers are written one at a time. Dispose detaches the handlers and closes the
 * writers, which this object therefore owns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.Threading;

public sealed class BackgroundWorkerTextWriter : IBackgroundWorkerTextWriter, IDisposable
{
    /// <summary>
    /// Can be set once only: the setter rejects replacing a worker with a different one.
    /// </summary>
    private IBackgroundWorker m_backgroundWorker;
    /// <summary>
    /// Holds the constructor's writer array until Dispose swaps it for an empty sequence, so later
    /// writes and events produce no output.
    /// </summary>
    private IEnumerable<TextWriter> m_textWriters;
    /// <summary>
    /// Only the progress handler reads this; the completion handler always takes a timestamp.
    /// </summary>
    private readonly bool m_addTimestamp;
    /// <summary>
    /// All writes and handlers lock this. Monitor locks are reentrant, so the progress handler can
    /// read BackgroundWorker while already holding it.
    /// </summary>
    private readonly object m_lock = new object();
    public IBackgroundWorker BackgroundWorker
    {
        get
        {
            lock (m_lock)
            {
                return m_backgroundWorker;
            }
        }
        // A null value throws and the same instance is a no-op. Any other instance throws once a
        // worker is set, so the handlers are subscribed at most once.
        set
        {
            lock (m_lock)
            {
                if (value == null)
                {
                    throw new ArgumentNullException(EncryptedStrings.Get(10253));
                }
                if (m_backgroundWorker == value)
                {
                    return;
                }
                if (m_backgroundWorker != null)
                {
                    throw new NotSupportedException(EncryptedStrings.Get(11248));
                }
                m_backgroundWorker = value;
                m_backgroundWorker.ProgressChanged += OnBackgroundWorkerProgressChanged;
                m_backgroundWorker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
                m_backgroundWorker.InformationGenerated += OnOnBackgroundWorkerInformationGenerated;
            }
        }
    }
    /// <summary>
    /// Assigns through the BackgroundWorker property so the handlers are subscribed there.
    /// </summary>
    public BackgroundWorkerTextWriter(IBackgroundWorker backgroundWorker, bool addTimestamp, params TextWriter[] textWriters)
    {
        if (backgroundWorker == null)
        {
            throw new ArgumentNullException(EncryptedStrings.Get(11230));
        }
        if (textWriters == null)
        {
            throw new ArgumentNullException(EncryptedStrings.Get(4301));
        }
        BackgroundWorker = backgroundWorker;
        m_textWriters = textWriters;
        m_addTimestamp = addTimestamp;
    }
    /// <summary>
    /// Creates the writer with no worker; one can be attached later by setting BackgroundWorker.
    /// </summary>
    public BackgroundWorkerTextWriter(bool addTimestamp, params TextWriter[] textWriters)
    {
        if (textWriters == null)
        {
            throw new ArgumentNullException(EncryptedStrings.Get(4305));
        }
        m_textWriters = textWriters;
        m_addTimestamp = addTimestamp;
    }
    /// <summary>
    /// A second call only unsubscribes again, which does nothing, and then iterates the empty
    /// sequence. Null entries in the writer array are skipped.
    /// </summary>
    public void Dispose()
    {
        lock (m_lock)
        {
            if (m_backgroundWorker != null)
            {
                m_backgroundWorker.ProgressChanged -= OnBackgroundWorkerProgressChanged;
                m_backgroundWorker.RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
                m_backgroundWorker.InformationGenerated -= OnOnBackgroundWorkerInformationGenerated;
            }
            if (m_textWriters != null)
            {
                m_textWriters.Where((TextWriter w) => w != null).ForEach(delegate(TextWriter w)
                {
                    w.Close();
                    w.Dispose();
                });
                m_textWriters = Enumerable.Empty<TextWriter>();
            }
        }
    }
    /// <summary>
    /// Passes format and args on to TextWriter.WriteLine(string, object[]) for each writer.
    /// </summary>
    public void WriteLine(string format, params object[] args)
    {
        lock (m_lock)
        {
            m_textWriters.ForEach(delegate(TextWriter w)
            {
                w.WriteLine(format, args);
            });
        }
    }
    public void WriteLine(string line)
    {
        lock (m_lock)
        {
            m_textWriters.ForEach(delegate(TextWriter w)
            {
                w.WriteLine(line);
            });
        }
    }
    /// <summary>
    /// Chooses one of three lines: Cancelled wins over an error, and a non-null ErrorMessage is put
    /// into the error resource text. Otherwise the completed text is used.
    /// </summary>
    private void OnBackgroundWorkerRunWorkerCompleted(object sender, CompletionProgressChangedEventArgs runWorkerCompletedEventArgs)
    {
        lock (m_lock)
        {
            string timestamp = DateTime.Now.ToLongTimeString();
            if (runWorkerCompletedEventArgs.Cancelled)
            {
                m_textWriters.ForEach(delegate(TextWriter w)
                {
                    w.WriteLine(EncryptedStrings.Get(11097), timestamp, Properties.Resources.BackgroundWorker_Cancelled);
                });
            }
            else if (runWorkerCompletedEventArgs.ErrorMessage != null)
            {
                m_textWriters.ForEach(delegate(TextWriter w)
                {
                    w.WriteLine(EncryptedStrings.Get(11324), timestamp, string.Format(Properties.Resources.BackgroundWorker_Error, runWorkerCompletedEventArgs.ErrorMessage));
                });
            }
            else
            {
                m_textWriters.ForEach(delegate(TextWriter w)
                {
                    w.WriteLine(EncryptedStrings.Get(5003), timestamp, Properties.Resources.BackgroundWorker_Completed);
                });
            }
        }
    }
    private void OnBackgroundWorkerProgressChanged(object sender, VerboseProgressChangedEventArgs verboseProgressChangedEventArgs)
    {
        lock (m_lock)
        {
            // Reports that lack a SubTask or a VerboseMessage are dropped and write nothing.
            if (string.IsNullOrEmpty(verboseProgressChangedEventArgs.SubTask) || string.IsNullOrEmpty(verboseProgressChangedEventArgs.VerboseMessage))
            {
                return;
            }
            // When timestamps are off, the empty string is still passed so the same format slots
            // are filled.
            string timestamp = string.Empty;
            if (m_addTimestamp)
            {
                timestamp = DateTime.Now.ToLongTimeString();
            }
            // Determinate workers also get ProgressPercentage in the line; otherwise only the
            // message is written.
            if (BackgroundWorker.IsProgressDeterminate)
            {
                m_textWriters.ForEach(delegate(TextWriter w)
                {
                    w.WriteLine(EncryptedStrings.Get(4930), timestamp, verboseProgressChangedEventArgs.ProgressPercentage, verboseProgressChangedEventArgs.VerboseMessage);
                });
            }
            else
            {
                m_textWriters.ForEach(delegate(TextWriter w)
                {
                    w.WriteLine(EncryptedStrings.Get(5618), timestamp, verboseProgressChangedEventArgs.VerboseMessage);
                });
            }
        }
    }
    /// <summary>
    /// Information messages are written unchanged, without a timestamp.
    /// </summary>
    private void OnOnBackgroundWorkerInformationGenerated(object sender, string informationMessage)
    {
        lock (m_lock)
        {
            m_textWriters.ForEach(delegate(TextWriter w)
            {
                w.WriteLine(informationMessage);
            });
        }
    }
}
