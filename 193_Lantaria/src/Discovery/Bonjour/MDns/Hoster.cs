using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Threading;
using NetMulticastDNS.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Ressources;
using Lantaria.Discovery.Bonjour.MDns.Data;

namespace Lantaria.Discovery.Bonjour.MDns
{
    /// <summary>
    /// Publishes groups of mDNS resource records through the shared MDnsSimplify instance. Start
    /// subscribes to its events. AddResource probes a group's unique records, stores the group and
    /// announces it. Incoming queries and probes are answered from a snapshot of the stored groups,
    /// and Stop and RemoveResource resend records with zero time to live. lock(this) serialises
    /// start, stop, adding and removal announcements, while m_resourcesLock guards only the
    /// m_resources list.
    /// </summary>
    public class Hoster : IDisposable
    {
        /// <summary>
        /// Number of announcement rounds sent on a newly found interface, spaced
        /// MS_BETWEEN_EACH_ANNOUCEMENT apart. No sleep follows the last round, so three rounds take
        /// about two seconds.
        /// </summary>
        private const int NB_OF_ANNOUCEMENT_AFTER_NEW_CARD = 3;
        /// <summary>
        /// Set by CheckCurrentQuestionMatch when a response answers a probe question.
        /// ProbeNewResources resets it before probing and waits on it for 250 ms after each send.
        /// </summary>
        private readonly ManualResetEvent m_questionAnswered = new ManualResetEvent(initialState: false);
        /// <summary>
        /// Also serves TryToRespondToQuestion as the minimum gap before the same question is
        /// answered again.
        /// </summary>
        private const     int             MS_BETWEEN_EACH_ANNOUCEMENT      = 1000;
        /// <summary>
        /// Bound on records per outgoing response. Whole groups are packed, so a single group
        /// larger than this still goes out in one message.
        /// </summary>
        private const     int             MAX_RESSOURCES_PER_MESSAGE       = 30;
        private readonly  List<ResourcesGroup>            m_resources;
        private readonly  object                          m_resourcesLock = new object();
        /// <summary>
        /// Recently answered questions, read through Elements as pairs of last-answer time and
        /// question. They drive both the query rate limit and the probe reply delay.
        /// </summary>
        private readonly  FixedSizeSortedList<Question>   m_lastQuery;

        private bool                                                                m_isStarted;
        /// <summary>
        /// Questions of the current probe, each mapped to the unique records sharing its name. Each
        /// ProbeNewResources call rebuilds it, and CheckCurrentQuestionMatch reads it.
        /// </summary>
        private Dictionary<Question, IEnumerable<IResource>>                        m_questions;
        /// <summary>
        /// True only while ProbeNewResources is inside its probe loop. It gates
        /// CheckCurrentQuestionMatch.
        /// </summary>
        private bool                                                                m_probing;
        /// <summary>
        /// Answers seen during the current probe that match our unique records; their records are
        /// passed to NonUniqueException.
        /// </summary>
        private List<KeyValuePair<Question, IResource>>                             m_answeredQuestions;
        /// <summary>
        /// Token returned by MDnsSimplify.Start and needed by Stop. Without a value, Stop neither
        /// detaches handlers nor sends removals.
        /// </summary>
        private Guid?                                                               m_nodeToken;
        /// <summary>
        /// Null means no filter. Otherwise it holds the single configured address, which filters
        /// interface and message events and is the target of responses and removals.
        /// </summary>
        private readonly  List<IPAddress>                                           m_localIpsToUse;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Hoster));

        public Hoster()
        {
            m_resources = new List<ResourcesGroup>();
            m_lastQuery = new FixedSizeSortedList<Question>(50);
            // The filter is read once here. A configured string that IPAddress.Parse cannot read
            // throws FormatException from the constructor.
            m_localIpsToUse = CustomBonjourConfiguration.Instance.IpToUse == null 
                ? null 
                : new List<IPAddress> { IPAddress.Parse( CustomBonjourConfiguration.Instance.IpToUse ) };
        }

        /// <summary>
        /// A second call while started does nothing. Handlers are attached before
        /// nodeManager.Start, so they are in place when it begins raising events.
        /// </summary>
        public void Start()
        {
            lock ( this )
            {
                if (!m_isStarted)
                {
                    m_isStarted = true;

                    var nodeManager = MDnsSimplify.Instance;
                    nodeManager.MessageReceived += OnNodeMessageReceived;
                    nodeManager.InterfaceFound  += OnInterfaceFound;
                    nodeManager.InterfaceLost   += OnInterfaceLost;
                    m_nodeToken                 = nodeManager.Start();
                }
            }
        }

        /// <summary>
        /// Handlers are detached and the node manager stopped, then every stored group's records
        /// are sent with zero time to live. The groups themselves stay in m_resources.
        /// </summary>
        public void Stop()
        {
            lock ( this )
            {
                if (m_isStarted)
                {
                    m_isStarted = false;

                    if ( m_nodeToken.HasValue )
                    {
                        var nodeManager = MDnsSimplify.Instance;
                        nodeManager.InterfaceFound  -= OnInterfaceFound;
                        nodeManager.InterfaceLost   -= OnInterfaceLost;
                        nodeManager.MessageReceived -= OnNodeMessageReceived;
                        nodeManager.Stop( m_nodeToken.Value );
                        AnnounceResourcesRemoval( ResourcesSnapshot().SelectMany( r => r.AllResources ) );
                    }
                }
            }
        }

        /// <summary>
        /// Order matters here. The group first gets the current IPv4 non-loopback addresses, then
        /// probing may throw NonUniqueException before the group is stored. The group is added
        /// before announcing, so later queries find it. Throws InvalidOperationException when not
        /// started.
        /// </summary>
        public void AddResource(ResourcesGroup group)
        {
            lock ( this )
            {
                if (m_isStarted)
                {
                    RefreshResourcesForGroup( group );
                    ProbeNewResources( group.AllResources, m_localIpsToUse );
                    lock ( m_resourcesLock )
                    {
                        m_resources.Add( group );
                    }
                    AnnounceResources( group.AllResources, m_localIpsToUse );
                }
                else
                {
                    throw new InvalidOperationException("Hoster is not started");
                }
            }

        }

        /// <summary>
        /// The stored group is found by Identifier, not by reference. When none matches,
        /// Remove(null) leaves the list unchanged. The removal announcement uses the records of the
        /// group passed in.
        /// </summary>
        public void RemoveResource( ResourcesGroup group )
        {
            ResourcesGroup groupToRemove;
            
            lock ( m_resourcesLock )
            {
                groupToRemove = m_resources.FirstOrDefault(r => r.Identifier == group.Identifier);
                m_resources.Remove( groupToRemove );
            }

            lock ( this )
            {
                AnnounceResourcesRemoval( group.AllResources );
            }
        }

        /// <summary>
        /// Stop runs first so its removal announcement is sent before the probe wait handle is
        /// released.
        /// </summary>
        public void Dispose()
        {
            Stop();
            m_questionAnswered.Dispose();
        }

        /// <summary>
        /// Copies the list under its lock, so callers enumerate the copy without holding
        /// m_resourcesLock while groups are added or removed.
        /// </summary>
        private ResourcesGroup[] ResourcesSnapshot()
        {
            lock ( m_resourcesLock )
            {
                return m_resources.ToArray();
            }
        }

        /// <summary>
        /// Only IPv4 addresses that are not loopback are passed. An IPv6 address or the loopback
        /// address is dropped.
        /// </summary>
        private void RefreshResourcesForGroup(ResourcesGroup resourcesGroup)
        {
            resourcesGroup.RefreshResourcesWithAddresses(MDnsSimplify.Instance.AvailableInterfaces.Where(
                                                             a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback( a )));
        }

        /// <summary>
        /// Events for interfaces other than the configured one are ignored. Addresses are refreshed
        /// synchronously, then the three announcement rounds, sent only to the new interface, are
        /// handed to MonitoredTask.ExecuteTask.
        /// </summary>
        private void OnInterfaceFound(IPAddress ipAddress)
        {
            if ( m_localIpsToUse == null || m_localIpsToUse.Any( i => i.Equals( ipAddress ) ) )
            {
                Array.ForEach( ResourcesSnapshot(), RefreshResourcesForGroup );
                MonitoredTask.ExecuteTask(() =>
                {
                    for ( int i = 0; i < NB_OF_ANNOUCEMENT_AFTER_NEW_CARD; i++ )
                    {
                        // A fresh snapshot is taken each round, so groups added or removed between
                        // rounds are reflected.
                        IResource[] allResources = ResourcesSnapshot().SelectMany( r => r.AllResources ).ToArray();
                        AnnounceResources( allResources, new List<IPAddress> { ipAddress } );
                        // The sleep is skipped after the final round.
                        if ( i != NB_OF_ANNOUCEMENT_AFTER_NEW_CARD - 1 )
                        {
                            Thread.Sleep( MS_BETWEEN_EACH_ANNOUCEMENT );
                        }
                    }
                }, nameof( AnnounceResources ) );
            }
        }

        /// <summary>
        /// Every lost address refreshes all groups, whatever m_localIpsToUse holds. No announcement
        /// is sent.
        /// </summary>
        private void OnInterfaceLost(IPAddress obj)
        {
            Array.ForEach( ResourcesSnapshot(), RefreshResourcesForGroup );
        }

        /// <summary>
        /// Probe replies are attempted before the interface filter, so probes from any interface
        /// are handled. Ordinary queries and probe-conflict checks are handled only for the
        /// configured interface.
        /// </summary>
        private void OnNodeMessageReceived(IPAddress ipAddress, Source source, Message message)
        {

            RespondToProbe( message );

            if (m_localIpsToUse == null || m_localIpsToUse.Any(i => i.Equals(ipAddress)))
            {
                TryToRespondToQuestion( message );
                CheckCurrentQuestionMatch( message );
            }
        }

        private void TryToRespondToQuestion(Message message)
        {
            // Only plain queries are handled here. Responses and probe packets are skipped, and
            // probes go to RespondToProbe.
            if ( message.Header.NumberOfQuestions > 0 && !message.Header.Flags.IsResponse && !message.IsProbePacket() )
            {
                var lastQueries = m_lastQuery.Elements;

                var resourceGroupToSend = new List<ResourcesGroup>();
                var questionsResponded = new List<Question>();
                foreach ( var question in message.Questions )
                {
                    // A question is answered if it was never answered or was last answered more
                    // than a second ago. A repeat 400 ms after the previous reply is ignored,
                    // while one after 1200 ms is answered.
                    if (!lastQueries.Any( q => q.Value.Equals( question ) ) 
                        || ( LantariaEnvironment.Instance.Now - lastQueries.FirstOrDefault( q => q.Value.Equals( question ) ).Key ).TotalMilliseconds > MS_BETWEEN_EACH_ANNOUCEMENT )
                    {
                        // A group matching several questions is added once per question. Distinct
                        // below keeps it from being packed twice.
                        resourceGroupToSend.AddRange( ResourcesSnapshot().Where( g => g.AllResources.Any( r => r.IsMatching( question ) ) ) );
                        questionsResponded.Add(question);
                    }
                }

                if (resourceGroupToSend.Any())
                {
                    List<IResource> resourcesToSend = new List<IResource>();

                    // Whole groups are packed until adding the next would exceed the limit. With
                    // groups of 20, 15 and 10 records, the first message carries 20 and the second
                    // carries 25.
                    foreach ( ResourcesGroup group in resourceGroupToSend.Distinct() )
                    {
                        if ( resourcesToSend.Count + group.AllResources.Count() > MAX_RESSOURCES_PER_MESSAGE )
                        {
                            RespondToQuestion( resourcesToSend );
                            resourcesToSend = new List<IResource> ();
                        }

                        resourcesToSend.AddRange( group.AllResources );
                    }

                    if ( resourcesToSend.Any() )
                    {
                        RespondToQuestion( resourcesToSend );
                    }
                }

                // Only questions that passed the rate check get a new timestamp, so ignored
                // repeats do not push the next answer further away.
                foreach ( Question question in questionsResponded )
                {
                    m_lastQuery.AddOrRefresh( question );
                }
            }
        }

        /// <summary>
        /// Replies to probes whose questions match one of our unique records. If a question was
        /// answered under 250 ms ago, the reply waits out the remainder, taking the longest wait
        /// over all questions. A question answered 100 ms ago delays the reply by 150 ms. The sleep
        /// blocks the thread that raised MessageReceived.
        /// </summary>
        private void RespondToProbe( Message message )
        {
           if (message.IsProbePacket())
           {
                var lastQueries = m_lastQuery.Elements;

                int timeToWaitBeforeResponding = 0;

                var resourceGroupToSend = new List<ResourcesGroup>();
                var questionsResponded = new List<Question>();

                foreach ( Question question in message.Questions )
                {
                    IEnumerable<ResourcesGroup> matchingGroup = ResourcesSnapshot().Where(g => g.AllResources.Any( r => r.MustBeUnique && r.IsMatching( question )));
                    if (matchingGroup.Any())
                    {
                        questionsResponded.Add( question );
                        resourceGroupToSend.AddRange(matchingGroup);

                        KeyValuePair<DateTime, Question> lastQuery = lastQueries.FirstOrDefault( q => q.Value.Equals( question ) );
                        // FirstOrDefault yields the default pair when the question is absent, so
                        // comparing with default detects a question never answered.
                        if(!lastQuery.Equals(default(KeyValuePair<DateTime,Question>)))
                        {
                            if ((LantariaEnvironment.Instance.Now -lastQuery.Key).TotalMilliseconds < 250)
                            {
                                int timeToWaitForThisResource = (int)(250 - (LantariaEnvironment.Instance.Now - lastQuery.Key).TotalMilliseconds);
                                timeToWaitBeforeResponding = Math.Max(timeToWaitBeforeResponding, timeToWaitForThisResource);
                            }
                        }   
                    }
                }

                if (resourceGroupToSend.Any())
                {
                    if ( timeToWaitBeforeResponding >0)
                    {
                        Thread.Sleep( timeToWaitBeforeResponding );
                    }

                    // Groups are bucketed into messages first, then all are sent. Groups are not
                    // deduplicated here, but RespondToQuestion removes duplicate records within
                    // each message.
                    Dictionary<int, List<IResource>> resourcesToSendingGroup = new Dictionary<int, List<IResource>>();
                    int responseIndex = 0;
                    resourcesToSendingGroup[responseIndex] = new List<IResource>();

                    foreach ( ResourcesGroup group in resourceGroupToSend )
                    {
                        // When the next group would push this bucket past the limit, a new bucket
                        // starts. The group always lands whole in one bucket.
                        if ( resourcesToSendingGroup[responseIndex].Count + group.AllResources.Count() > MAX_RESSOURCES_PER_MESSAGE )
                        {
                            responseIndex++;
                            resourcesToSendingGroup[responseIndex] = new List<IResource>();
                        }

                        resourcesToSendingGroup[responseIndex].AddRange( group.AllResources );
                    }

                    foreach ( List<IResource> resourcesToSend in  resourcesToSendingGroup.Values)
                    {
                        RespondToQuestion( resourcesToSend );
                    }
                    
                }

                foreach ( Question question in questionsResponded )
                {
                    m_lastQuery.AddOrRefresh( question );
                }
            }
        }

        /// <summary>
        /// Builds an authoritative response with message id zero and all records in the answer
        /// section. The count is taken after Distinct, so the header matches the records sent. It
        /// is sent toward m_localIpsToUse, not specifically to the query's interface.
        /// </summary>
        private void RespondToQuestion(IEnumerable<IResource> resources)
        {
            resources = resources.Distinct().ToArray();
            _logger.Trace("We recieved a query, sending " + resources.Count());
            MessageHeaderFlags messageHeaderFlags = new MessageHeaderFlags( isResponse: true, operationCode: OperationCode.Query,
                                                                            aaFlag: true, tcFlag: false, rdFlag: false, raFlag: false,
                                                                            ResponseCode.NoError );
            var       message =
                new Message( new MessageHeader( MessageId.MessageIdZero, messageHeaderFlags, 0, (ushort) resources.Count(),
                                                0, 0 ),
                             new List<Question>(), resources, new List<IResource>(), new List<IResource>() );
            var nodeManager = MDnsSimplify.Instance;
            nodeManager.SendMessageAsync( message, m_localIpsToUse);
        }

        /// <summary>
        /// Only records marked MustBeUnique are probed. One query carries a question per distinct
        /// name with InternetClassType.Any, plus the records in the authority section, and is sent
        /// up to three times with a 250 ms wait after each. A probe without conflict therefore
        /// blocks about 750 ms. A conflict throws NonUniqueException.
        /// </summary>
        private void ProbeNewResources(IEnumerable<IResource> resources, IEnumerable<IPAddress> ipAddresses)
        {
            _logger.Trace("New resources added, probing...");
            lock ( m_resources )
            {
                resources = resources.Where(r => r.MustBeUnique).ToArray();

                if ( resources.Any() )
                {
                    // Records sharing a name collapse into one question. Two records with the same
                    // name give a single question mapped to both records.
                    m_questions = resources.Select( resource => new KeyValuePair<IResource,Question>(resource, new Question( resource.Name,
                                                                                                  InternetClassType.Any,
                                                                                                  QClass.Internet )) ).Distinct()
                                                          .GroupBy( r => r.Value ).ToDictionary( r => r.Key,
                                                                                                 r => r.Select( 
                                                                                                     v => v.Key) );
                    MessageHeaderFlags messageHeaderFlags = new MessageHeaderFlags( isResponse: false, operationCode: OperationCode.Query,
                                                                                    aaFlag: false, tcFlag: false, rdFlag: false, raFlag: false,
                                                                                    ResponseCode.NoError );
                    var message = new Message(
                        new MessageHeader(MessageId.MessageIdZero, messageHeaderFlags, (ushort) m_questions.Count, 0,
                                          (ushort) resources.Count(), 0), m_questions.Keys.ToArray(), new List<IResource>(), 
                                          resources, new List<IResource>() );

                    int nbOfProbe = 3;
                    m_answeredQuestions = new List<KeyValuePair<Question, IResource>>();
                    // Reset happens before m_probing is set, so a signal left from an earlier
                    // probe cannot end this one at once.
                    m_questionAnswered.Reset();
                    m_probing = true;
                    while ( nbOfProbe > 0 )
                    {
                        MDnsSimplify.Instance.SendMessageAsync( message, ipAddresses);
                        // WaitOne returns true only if CheckCurrentQuestionMatch signalled during
                        // the wait, meaning a response answered a probe question.
                        if ( m_questionAnswered.WaitOne( 250 ) )
                        {
                            m_probing = false;
                            throw new NonUniqueException(m_answeredQuestions.Select(r => r.Value));
                        }

                        nbOfProbe--;
                    }

                    m_probing = false;
                }
            }
        }

        /// <summary>
        /// Sends an unsolicited authoritative response listing the records. A null addresses value
        /// is passed straight through to SendMessageAsync. The sequence is materialised once so the
        /// header count equals the records sent.
        /// </summary>
        private void AnnounceResources(IEnumerable<IResource> resources, IEnumerable<IPAddress> addresses = null)
        {
            _logger.Trace("Call made to AnnounceResources");
            resources = resources.ToArray();
            MessageHeaderFlags messageHeaderFlags = new MessageHeaderFlags( isResponse: true, operationCode: OperationCode.Query,
                                                                            aaFlag: true, tcFlag: false, rdFlag: false, raFlag: false,
                                                                            ResponseCode.NoError );
            var message = new Message(
                new MessageHeader(MessageId.MessageIdZero, messageHeaderFlags, 0, (ushort) resources.Count(), 0,
                                  0), new List<Question>(), resources, new List<IResource>(), new List<IResource>() );
            MDnsSimplify.Instance.SendMessageAsync( message, addresses);
        }

        private void CheckCurrentQuestionMatch(Message message)
        {
            // Acts only while a probe is running and only on responses. Each probe question
            // answered by any record in the response is stored with its first matching answer, and
            // a single Set wakes ProbeNewResources.
            if ( m_probing && message.Header.Flags.IsResponse )
            {
                bool newQuestionAnswered = false;
                foreach ( Question question in m_questions.Keys )
                {
                    if (m_questions.Any( q =>
                            q.Key.Equals( question ) &&
                            message.Answers.Any( a => a.IsMatching( question ) ) ) )
                    {
                        m_answeredQuestions.Add(new KeyValuePair<Question, IResource>(question, message.Answers.First(a => a.IsMatching(question))));
                        newQuestionAnswered = true;
                    }
                }

                if ( newQuestionAnswered )
                {
                    m_questionAnswered.Set();
                }
            }
        }

        /// <summary>
        /// Sends the records with zero time to live, which in mDNS tells listeners to drop them.
        /// The header count comes from the materialised array; the conversion below is lazy and
        /// keeps the same number of records.
        /// </summary>
        private void AnnounceResourcesRemoval(IEnumerable<IResource> resources)
        {
            resources = resources.ToArray();
            var messageHeaderFlags = new MessageHeaderFlags(isResponse: true, operationCode: OperationCode.Query,
                                                            aaFlag: true, tcFlag: false, rdFlag: false, raFlag: false,
                                                            ResponseCode.NoError);
            var messageHeader = new MessageHeader(MessageId.MessageIdZero, messageHeaderFlags, 0, (ushort) resources.Count(), 0,
                                               0);
            resources = resources.Select(r => r.GetResourceWithNoTimeToLive());
            var message = new Message(messageHeader, new List<Question>(), resources, new List<IResource>(), new List<IResource>());
            MDnsSimplify.Instance.SendMessageAsync(message, m_localIpsToUse);
        }
    }
}
