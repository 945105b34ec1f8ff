/*
 * Batches outgoing mDNS messages: callers queue messages with AddMessage, and one background loop
 * merges them into a single message passed to the send function given at construction. Start and
 * Stop act as a reference count. Each Start returns a token, the first one creates the
 * cancellation source and launches the loop, and the Stop that removes the last token cancels it.
 * The loop waits for one message, then keeps collecting for up to 200 ms or until the distinct
 * content reaches 30 items, merges the batch and sends it. Dispose cancels the loop regardless of
 * how many tokens are still held.
 */
using System.Collections.Concurrent;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Threading;
using NetMulticastDNS.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Ressources;

namespace Lantaria.Discovery.Bonjour.MDns;

/// <summary>
/// This class offers a way to merge a object of type Question in a merged question object which has a load
/// enought small to be placed in a package.
/// </summary>
public class QuestionMerger : IDisposable
{
    private const int MS_TO_WAIT_BEFORE_SENDING = 200;
    /// <summary>
    /// Threshold on the number of distinct questions and records across a batch; reaching it ends
    /// the wait early.
    /// </summary>
    private const int MAX_LOAD_TRIGGER = 30;
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(QuestionMerger));

    private readonly BlockingCollection<Message> _messagesToSend = new BlockingCollection<Message>();
    private readonly Action<Message> _sendFunction;
    /// <summary>
    /// Holds the tokens returned by Start; when the last one is removed, the loop is cancelled.
    /// </summary>
    private readonly List<Guid> _startedInstances = new List<Guid>();
    private CancellationTokenSource _cancellationTokenSource;
    private bool _isStarted;

    public QuestionMerger(Action<Message> sendFunction)
    {
        _sendFunction = sendFunction;
    }

    public Guid Start()
    {
        // Locking the merger itself keeps Start and Stop from racing over the token list and the
        // started flag.
        lock (this)
        {
            Guid startedGuid = Guid.NewGuid();

            _startedInstances.Add(startedGuid);

            if (!_isStarted)
            {
                _isStarted = true;
                // A fresh source is created on each restart, because a cancelled one stays
                // cancelled.
                _cancellationTokenSource = new CancellationTokenSource();

                MonitoredTask.ExecuteTask(StartListening, "QuestionMerger.StartListening");
            }

            return startedGuid;
        }
    }

    public void Stop(Guid guidToStop)
    {
        lock (this)
        {
            // Unknown or already stopped tokens are ignored.
            if (_startedInstances.Contains(guidToStop))
            {
                _startedInstances.Remove(guidToStop);

                if (_isStarted && !_startedInstances.Any())
                {
                    _isStarted = false;

                    StopListening();
                }
            }
        }
    }

    public void AddMessage(Message message)
    {
        // Does not block; the message waits in the queue until the loop takes it.
        _messagesToSend.Add(message);
    }

    public void Dispose()
    {
        _cancellationTokenSource?.Cancel();
    }

    private void StartListening()
    {
        try
        {
            while (!_cancellationTokenSource.Token.IsCancellationRequested)
            {
                // Blocks until a first message arrives. Cancelling the token makes Take throw
                // OperationCanceledException, which ends the loop through the catch below.
                List<Message> resultToMerge = new List<Message> { _messagesToSend.Take(_cancellationTokenSource.Token) };
                // The 200 ms window starts when the first message is taken, not when it was
                // queued.
                DateTime waitUntil = LantariaEnvironment.Instance.Now.AddMilliseconds(MS_TO_WAIT_BEFORE_SENDING);
                int remainingMs;

                /* Wait until timeout or until the questions take enought place in a package. */
                while ((remainingMs = (int) (waitUntil - LantariaEnvironment.Instance.Now).TotalMilliseconds) > 0)
                {
                    // Waits no longer than the time left in the window. remainingMs is recomputed
                    // on every pass, so collecting stops once the window runs out.
                    if (_messagesToSend.TryTakeSafe(out Message messageTemp, remainingMs, _cancellationTokenSource.Token))
                    {
                        resultToMerge.Add(messageTemp);

                        // For example, three messages with ten distinct questions each reach a
                        // load of 30 and are sent without waiting out the window, while ten copies
                        // of one question count as 1.
                        if (ComputeLoad(resultToMerge) >= MAX_LOAD_TRIGGER)
                        {
                            break;
                        }
                    }
                }

                /* Merge the group of packets */
                Message toSend = MergeMessage(resultToMerge);

                _logger.Trace($"Q-Merged-{toSend}");

                /* Send it */
                _sendFunction(toSend);
            }
        }
        catch (OperationCanceledException)
        {
        }
    }

    private int ComputeLoad(IReadOnlyCollection<Message> messages)
    {
        // Counts distinct items per section the same way MergeMessage builds them, so the load
        // equals the size of the merged message.
        ICollection<Question> questions = messages.SelectMany(m => m.Questions).Distinct().ToArray();
        ICollection<IResource> answers = messages.SelectMany(m => m.Answers).Distinct().ToArray();
        ICollection<IResource> nameServers = messages.SelectMany(m => m.NameServers).Distinct().ToArray();
        ICollection<IResource> additionalRecords = messages.SelectMany(m => m.AdditionalRecords).Distinct().ToArray();

        return questions.Count + answers.Count() + nameServers.Count() + additionalRecords.Count();
    }

    private void StopListening()
    {
        _cancellationTokenSource.Cancel();
    }

    private static Message MergeMessage(IEnumerable<Message> messages)
    {
        Message firstMessage = messages.First();

        // The merged header holds only one set of flags, so all messages must carry the same
        // flags; otherwise ArgumentException is thrown.
        if (!messages.All(m => Equals(m.Header.Flags, firstMessage.Header.Flags)))
        {
            throw new ArgumentException(ServerInformations.MDNS_TRAILER + "Trying to merge responses with distinct Flags", nameof(messages));
        }

        MessageHeader flags = firstMessage.Header;

        // Duplicates across messages are dropped using each item's own equality.
        ICollection<Question> questions = messages.SelectMany(m => m.Questions).Distinct().ToArray();
        ICollection<IResource> answers = messages.SelectMany(m => m.Answers).Distinct().ToArray();
        ICollection<IResource> nameServers = messages.SelectMany(m => m.NameServers).Distinct().ToArray();
        ICollection<IResource> additionalRecords = messages.SelectMany(m => m.AdditionalRecords).Distinct().ToArray();

        // The merged message takes message ID zero and the first message's flags. Its section
        // counts are recomputed from the deduplicated collections and cast to ushort.
        return new Message(
            new MessageHeader(MessageId.MessageIdZero, flags.Flags, (ushort) questions.Count(), (ushort) answers.Count(), (ushort) nameServers.Count(), (ushort) additionalRecords.Count()), questions,
            answers, nameServers, additionalRecords);
    }
}
