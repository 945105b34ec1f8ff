using System.Linq;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using NetMulticastDNS.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Ressources;
using Lantaria.Discovery.Bonjour.MDns.Data;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Threading;

namespace Lantaria.Discovery.Bonjour.MDns;

/// <summary>
/// This class defines a discovery request that states a DNS node should be started to listen a mDNS request.
/// It also allows to send questions to the multicast node and register to receive response.
/// As all nodes can be contacted when one is started, all discovery instant have the same node.
/// e.g. Device A will start NodeDiscovery A1. Device B started B1. Device B will also receive response of A, and vice versa.
/// 
/// </summary>
public class NodeDiscovery
{
    /// <summary>
    /// The loop runs from 0 to this value inclusive, so a new interface gets this count plus one
    /// rounds of queries, 4 in total.
    /// </summary>
    private const int NB_OF_ANNOUCEMENT_AFTER_NEW_CARD = 3;
    /// <summary>
    /// Pause between rounds only; no pause follows the last round, so the whole burst lasts about 3
    /// seconds.
    /// </summary>
    private const int MS_BETWEEN_EACH_ANNOUCEMENT = 1000;
        
    /// <summary>
    /// Action called when a response is received. Method parameters are:
    /// 1. The local IP
    /// 2. The source from where the message was received
    /// 3. All resources that are part of the message (Additional and standard)
    /// </summary>
    public event Action<NodeDiscovery, IPAddress, Source, IEnumerable<IResource>>? ResponseReceived;

    /// <summary>
    /// Action called when an interface was lost. The IP address of the lost interface is sent in the endpoint.
    /// </summary>
    public event Action<NodeDiscovery, IPAddress /* Address */>? InterfaceLost;

    /// <summary>
    /// One shared instance, so every discovery user shares the same start tokens, search types and
    /// multicast node subscription.
    /// </summary>
    private static readonly NodeDiscovery m_instance = new();

    private readonly List<SearchType> m_searchTypes = new();
    private readonly ReaderWriterLockSlim m_currentIpsLock = new(LockRecursionPolicy.SupportsRecursion);
    /// <summary>
    /// Set only in Start; the interface handlers and OnNodeMessageReceived rely on Start having run
    /// first.
    /// </summary>
    private List<IPAddress> m_currentIps = null!;
    private readonly List<Guid> m_startTokens = new(); // This list tracks currents discovery requested (started).
    private Guid? m_nodeToken;

    /// <summary>
    /// Used when a caller passes no duration to RunUniqueQuery or RunUniqueQueryFirstResponse.
    /// </summary>
    private static readonly TimeSpan m_defaultTimeout = new(days: 0, hours: 0, minutes: 0, seconds: 4);
    /// <summary>
    /// Serializes one-shot queries, because the current question and its answer list are static and
    /// shared by all callers.
    /// </summary>
    private static readonly object m_runUniqueQueryLock = new();
    private static readonly ManualResetEvent m_manualCurrentFirstQuestion = new(initialState: false);
    private static Question? m_currentQuestion;
    private static List<ReceivedResource>? m_currentQuestionAnswers;
    private static readonly QuestionMerger m_questionMerger = new(MDnsSimplify.Instance.SendMessageAsync); // Help limit extra message in question
    private bool m_isStarted;
    private Guid m_questionMergerId;

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(NodeDiscovery));

    /// <summary>
    /// Gets a shared instance between all discovery
    /// </summary>
    public static NodeDiscovery Instance => m_instance;

    /// <summary>
    /// Starts a NodeDiscovery. If a node is already started, no other node are started.
    /// All node discovery will receive mDNS all messages from all nodes (same node).
    /// </summary>
    /// <returns> Returns a token that can be used (see <see cref="Stop"/> with this instance in order to stop the node.
    /// When no more discovery exists, the DNS node is shutdown.
    /// </returns>
    public Guid Start()
    {
        // The same lock guards the started flag and the token list, so Start and Stop cannot
        // interleave subscribing and unsubscribing.
        lock (m_startTokens)
        {
            // The first Start subscribes to the multicast node and starts the merger; later calls
            // only add a token.
            if (!m_isStarted)
            {
                m_isStarted = true;
                // The IP list is taken before subscribing, so messages that arrive at once are
                // filtered against known interfaces.
                m_currentIps = MDnsSimplify.Instance.AvailableInterfaces.ToList();
                MDnsSimplify.Instance.MessageReceived += OnNodeMessageReceived;
                MDnsSimplify.Instance.InterfaceFound += OnInstanceInterfaceFound;
                MDnsSimplify.Instance.InterfaceLost += OnInstanceInterfaceLost;
                m_questionMergerId = m_questionMerger.Start();
                m_nodeToken = MDnsSimplify.Instance.Start();
            }

            // Each caller gets its own token, so repeated Start calls need the same number of Stop
            // calls before the node shuts down.
            var token = Guid.NewGuid();
            m_startTokens.Add(token);
            return token;
        }
    }

    /// <summary>
    /// Stops a NodeDiscovery
    /// The node is shutdown when no more NodeDiscovery exist. This method must always be called after instance creation
    /// </summary>
    /// <param name="nodeDiscoveryGuid">Token obtained as Start result.</param>
    public void Stop(Guid nodeDiscoveryGuid)
    {
        lock (m_startTokens)
        {
            // Unknown or already used tokens are ignored, so a second Stop with the same token
            // does nothing.
            if (m_startTokens.Contains(nodeDiscoveryGuid))
            {
                m_startTokens.Remove(nodeDiscoveryGuid);
                // Only the last remaining token tears down the subscriptions, the merger and the
                // node.
                if (!m_startTokens.Any())
                {
                    m_isStarted = false;
                    MDnsSimplify.Instance.MessageReceived -= OnNodeMessageReceived;
                    MDnsSimplify.Instance.InterfaceFound -= OnInstanceInterfaceFound;
                    MDnsSimplify.Instance.InterfaceLost -= OnInstanceInterfaceLost;
                    m_questionMerger.Stop(m_questionMergerId);
                    if (m_nodeToken.HasValue)
                    {
                        MDnsSimplify.Instance.Stop(m_nodeToken.Value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Run a question and waits the time specified to return all response.
    /// </summary>
    /// <param name="name">Name of resource to search</param>
    /// <param name="classType">Internet class type to search</param>
    /// <param name="qclass">Specific qclass to search</param>
    /// <param name="durationToWait">Duration to wait. If none is specified, the default value is used</param>
    /// <returns>Resources found</returns>
    public static IEnumerable<IResource> RunUniqueQuery(IName name, InternetClassType classType, QClass qclass, TimeSpan? durationToWait = null)
    {
        if (durationToWait == null)
            durationToWait = m_defaultTimeout;
        var message = CreateSearchMessage(name, classType, qclass);
        lock (m_runUniqueQueryLock)
        {
            m_currentQuestion = message.Questions.First();
            m_currentQuestionAnswers = new List<ReceivedResource>();
            MDnsSimplify.Instance.MessageReceived += InstanceMessageReceived;
            // Sent after the handler is attached, so a fast reply is not missed.
            MDnsSimplify.Instance.SendMessageAsync(message);
            // Blocks the calling thread for the whole duration, even when answers arrive early.
            Thread.Sleep((int)durationToWait.Value.TotalMilliseconds);
            MDnsSimplify.Instance.MessageReceived -= InstanceMessageReceived;

            // Read under the lock, so a query started next cannot replace the list first.
            return m_currentQuestionAnswers.SelectMany(q => q.Resources).Distinct();
        }
    }

    private static void InstanceMessageReceived(IPAddress address, Source source, Message message)
    {
        // Unlike the first-response handler, this one does not check the response flag and filters
        // only by matching the current question.
        var resourceMatchingQuestion =
            message.Answers.Where(a => a.IsMatching(m_currentQuestion!));
        if (resourceMatchingQuestion.Any())
        {
            m_currentQuestionAnswers!.Add(new ReceivedResource()
            {
                LocalInterface = address,
                Source = source,
                Resources = resourceMatchingQuestion,
            });
        }
    }

    /// <summary>
    /// Performs a question and hold all response until the <see cref="durationToWait"/> time is reached.
    /// Once time is reached or once the first message is received, no more message are received anymore.
    /// Prefer use with <see cref="RunUniqueQuery"/>
    /// </summary>
    /// <param name="name">Name to search</param>
    /// <param name="classType">Internet to search</param>
    /// <param name="qclass">QClass of resource to search</param>
    /// <param name="durationToWait">Timeout for the research</param>
    /// <returns>Resources found</returns>
    public static ReceivedResource? RunUniqueQueryFirstResponse(IName name, InternetClassType classType, QClass qclass, TimeSpan? durationToWait = null)
    {
        if (durationToWait == null)
            durationToWait = m_defaultTimeout;
        var message = CreateSearchMessage(name, classType, qclass);
        lock (m_runUniqueQueryLock)
        {
            m_currentQuestion = message.Questions.First();
            m_currentQuestionAnswers = new List<ReceivedResource>();
            // Reset before subscribing and sending, so a signal left over from an earlier query
            // cannot end this wait at once.
            m_manualCurrentFirstQuestion.Reset();
            MDnsSimplify.Instance.MessageReceived += OnMulticastNodeFirstResponseReceived;
            // Sent after the handler is attached, so a fast reply is not missed.
            MDnsSimplify.Instance.SendMessageAsync(message);
            // Returns on the first matching response or after the timeout; either way the handler
            // is detached next.
            m_manualCurrentFirstQuestion.WaitOne(durationToWait.Value);
            MDnsSimplify.Instance.MessageReceived -= OnMulticastNodeFirstResponseReceived;

            // Null when nothing matched before the timeout.
            return m_currentQuestionAnswers!.FirstOrDefault();
        }
    }

    private static void OnMulticastNodeFirstResponseReceived(IPAddress ipAddress, Source source, Message message)
    {
        // Question are not part of response packets.
        if (message.Header.Flags.IsResponse)
        {
            var resourceMatchingQuestion =
                message.Answers.Where(a => a.IsMatching(m_currentQuestion!));
            if (resourceMatchingQuestion.Any())
            {
                m_currentQuestionAnswers!.Add(new ReceivedResource()
                {
                    LocalInterface = ipAddress,
                    Source = source,
                    Resources = resourceMatchingQuestion,
                });
                m_manualCurrentFirstQuestion.Set();
            }
        }
    }

    /// <summary>
    /// Sends a question
    /// </summary>
    /// <param name="search">Search to send</param>
    public void SendQueryMessage(SearchType search, IEnumerable<IPAddress>? addresses = null)
    {
        lock (m_searchTypes)
        {
            // Each search type is stored once, so it can be repeated when an interface appears.
            if (!m_searchTypes.Contains(search))
                m_searchTypes.Add(search);

            var message = CreateSearchMessage(search.Name, search.InternetClassType, search.QClass);
            // The merger sends the message, so several searches queued close together can go out
            // in fewer packets.
            m_questionMerger.AddMessage(message);
        }
    }

    private void OnInstanceInterfaceLost(IPAddress address)
    {
        _logger.Information("Interface with address " + address + " is lost!");

        m_currentIpsLock.EnterWriteLock();
        try
        {
            if (m_currentIps.Contains(address))
                m_currentIps.Remove(address);
        }
        finally
        {
            m_currentIpsLock.ExitWriteLock();
        }
        // Raised outside the write lock, so subscribers can read the IP list without blocking.
        InterfaceLost?.Invoke(this, address);
    }
        
    private void OnInstanceInterfaceFound(IPAddress ipAddress)
    {
        _logger.Information($"Interface with IP {ipAddress} was found. Component will send announcement.");

        m_currentIpsLock.EnterWriteLock();
        try
        {
            if (!m_currentIps.Contains(ipAddress))
                m_currentIps.Add(ipAddress);
        }
        finally
        {
            m_currentIpsLock.ExitWriteLock();
        }
            
        // Runs on a separate task so the node's event thread is not held up by the sleeps.
        MonitoredTask.ExecuteTask(
            () =>   {
                        for (var idx = 0; idx <= NB_OF_ANNOUCEMENT_AFTER_NEW_CARD; idx++)
                        {
                            // Enumerates m_searchTypes without its lock, while SendQueryMessage
                            // takes that lock to add entries.
                            foreach (var search in m_searchTypes)
                                SendQueryMessage(search, new List<IPAddress>{ipAddress});
                            if (idx != NB_OF_ANNOUCEMENT_AFTER_NEW_CARD)
                                Thread.Sleep(MS_BETWEEN_EACH_ANNOUCEMENT);
                        }
                   }, "NodeDiscovery - announcement");
    }
        
    private void OnNodeMessageReceived(IPAddress address, Source source, Message message)
    {
        // A local copy of the event, so a subscriber leaving during the check does not null it
        // before Invoke.
        var messageReceived = ResponseReceived;
        m_currentIpsLock.EnterReadLock();
        bool containsAddress;
        try
        {
            containsAddress = m_currentIps.Contains(address);
        }
        finally
        {
            m_currentIpsLock.ExitReadLock();
        }
            
        var isNotProbePacket = !message.IsProbePacket();
        var hasResource = message.Answers.Any();
            
        // Probe packets, messages with no answers and messages from interfaces not in the list are
        // dropped.
        if(isNotProbePacket && containsAddress && hasResource)
        {
            _logger.Trace($"Package from {source} with local IP {address} with message <{message}>");
            messageReceived?.Invoke(this,
                                    address,
                                    source,
                                    message.Answers.Concat(message.AdditionalRecords).Distinct());
        }
    }

    private static Message CreateSearchMessage(IName name, InternetClassType classType, QClass qclass)
    {
        // mDNS queries use message ID zero and no recursion.
        var messageHeader = new MessageHeader(messageId: MessageId.MessageIdZero,
                                              flags: new MessageHeaderFlags(queryResponseFlag: false, 
                                                                            operationCode: OperationCode.Query,
                                                                            isTruncated: false, 
                                                                            authoritativeAnswer: false, 
                                                                            recursionDesired: false,
                                                                            availableRecursion: false, 
                                                                            responseCode: ResponseCode.NoError),
                                              questions: 1,
                                              answers: 0,
                                              authorities: 0,
                                              additionals: 0);
            
        var question = new Question(name, classType, qclass);
        return new Message(messageHeader, new List<Question> { question });
    }
        

    /// <summary>
    /// Sends a refresh of all specified resource
    /// </summary>
    /// <param name="resources"></param>
    public void AskRefresh(IEnumerable<IResource> resources)
    {
        var message = CreateSearchMessageWithMultipleQuestions(resources);
        _logger.Debug("Sends refresh message " + message);
        MDnsSimplify.Instance.SendMessageAsync(message);
    }

    private Message CreateSearchMessageWithMultipleQuestions(IEnumerable<IResource> resources)
    {
        // Duplicates are removed first, so the question count in the header matches the questions
        // built below.
        resources = resources.Distinct();
            
        var messageHeader = new MessageHeader(messageId: MessageId.MessageIdZero,
                                              flags: new MessageHeaderFlags(queryResponseFlag: false, 
                                                                            operationCode: OperationCode.Query,
                                                                            isTruncated: false, 
                                                                            authoritativeAnswer: false, 
                                                                            recursionDesired: false,
                                                                            availableRecursion: false, 
                                                                            responseCode: ResponseCode.NoError),
                                              questions: (ushort)resources.Count(),
                                              answers: 0,
                                              authorities: 0,
                                              additionals: 0);
            
        var questions = new List<Question>();
        foreach (var resource in resources )
        {
            questions.Add(new Question(resource.Name, resource.InternetClassType, resource.QClass));
        }

        return new Message(messageHeader, questions);
    }

}
