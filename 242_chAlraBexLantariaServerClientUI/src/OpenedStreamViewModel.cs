/*
 * Mirrors three static stream registries as one list of StreamDisplayer rows, keyed by path, for
 * display. The constructor queues work on the current thread's dispatcher that creates
 * OpenedStreams, subscribes to each registry's CollectionChanged event and registers the
 * collection's SyncRoot with WPF binding. Each handler takes that same SyncRoot lock, finds or
 * creates the row whose Path equals the normalised path of each changed item, and updates its own
 * fields: the open time from file streams, the Cached flag from cached file streams and the cache
 * window from cached memory streams. DateTime.MinValue means "not set", and on Remove a row is
 * dropped once the fields that handler checks are all unset.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Data;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using ch.AlraBex.Lantaria.Server.Client.UI.Properties;
using Microsoft.Win32;

namespace ch.AlraBex.Lantaria.Server.Client.UI
{
    using Resources = ch.AlraBex.Lantaria.Server.Client.UI.Properties.Resources;
    /// <summary>
    /// Class OpenedStreamViewModel.
    /// </summary>
    public class OpenedStreamViewModel : LantariaViewModel
    {
        #region Fields

        /// <summary>
        /// Used only to report collection actions other than Add and Remove.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger();

        #endregion

        #region Properties

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title => Resources.OpenedStreamModuleTitle;

        /// <summary>
        /// Gets or sets the opened streams.
        /// </summary>
        /// <value>The opened streams.</value>
        public PropertyChangedAwareObservableCollection<StreamDisplayer> OpenedStreams
        {
            // Assigned only inside the callback the constructor queues, so it is not set until the
            // dispatcher runs that callback.
            get => GetValue<PropertyChangedAwareObservableCollection<StreamDisplayer>>();
            set => SetValue(value);
        }

        #endregion

        #region Constructor / Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenedStreamViewModel"/> class.
        /// </summary>
        public OpenedStreamViewModel()
        {
            // Dispatcher.FromThread returns null when the constructing thread has no dispatcher;
            // the null-conditional call below then skips the whole setup, so no collection is
            // created and no handler is attached.
            var dispatcherObject = System.Windows.Threading.Dispatcher.FromThread(Thread.CurrentThread);

            // The setup runs at DataBind priority on this dispatcher's thread, after the
            // constructor has returned, not inline.
            dispatcherObject?.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind,
                new Action(() =>
                {
                    OpenedStreams = new PropertyChangedAwareObservableCollection<StreamDisplayer>();

                    // The registries are static, so every instance adds its own handlers to the
                    // same shared events.
                    SafeFinalizerFileStream.CurrentlyOpenedStreams.CollectionChanged += OnSafeFinalizerFileStreamCollectionChanged;
                    CachedFileStream.CurrentlyCachedFileStreams.CollectionChanged +=
                        OnCurrentlyCachedFileStreamsCollectionChanged;
                    MemoryStreamCache.CurrentlyCachedMemoryStreams.CollectionChanged +=
                        OnCurrentlyCachedMemoryStreamsCollectionChanged;

                    // EnableCollectionSynchronization makes WPF take this same SyncRoot lock when
                    // it reads the collection, so the handlers below, which run on whatever thread
                    // raised the registry event, can change OpenedStreams under that lock while
                    // the view is bound to it.
                    lock (((ICollection)OpenedStreams).SyncRoot)
                    {
                        // As the operation is already in a lock. We can use EnableCollectionSynchronization.
                        BindingOperations.EnableCollectionSynchronization(OpenedStreams,
                            ((ICollection)OpenedStreams).SyncRoot);
                    }
                }));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when [safe finalize file stream collection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="notifyCollectionChangedEventArgs">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void OnSafeFinalizerFileStreamCollectionChanged(object sender,
            NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // Same lock that WPF uses for OpenedStreams, so each row lookup and its add or remove
            // happen as one step for readers and for the other two handlers.
            lock (((ICollection)OpenedStreams).SyncRoot)
            {
                if (notifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (var newItem in notifyCollectionChangedEventArgs.NewItems.OfType<SafeFinalizerFileStream>())
                    {
                        // Rows are matched on the stream's Name as is; because a row is only added
                        // when none matches and every add happens under this lock, normally at
                        // most one row matches.
                        var streamDisplayers = OpenedStreams.Where(s => s.Path == newItem.Name).ToArray();

                        if (!streamDisplayers.Any())
                        {
                            var sd = new StreamDisplayer(newItem.Name);

                            OpenedStreams.Add(sd);

                            streamDisplayers = new[] { sd };
                        }

                        // Overwrites any earlier open time, so a second open of the same path
                        // shows the newer stream's CreationDate.
                        streamDisplayers.ForEach(s => s.FileOpenSince = newItem.CreationDate);
                    }
                }
                else if (notifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Remove)
                {
                    // Find-or-create also runs here: a Remove for a path with no row creates one,
                    // and because a fresh row is not Cached it is removed again at once, leaving
                    // the list unchanged.
                    foreach (var newItem in notifyCollectionChangedEventArgs.OldItems.OfType<SafeFinalizerFileStream>())
                    {
                        var streamDisplayers = OpenedStreams.Where(s => s.Path == newItem.Name).ToArray();

                        if (!streamDisplayers.Any())
                        {
                            var sd = new StreamDisplayer(newItem.Name);

                            OpenedStreams.Add(sd);

                            streamDisplayers = new[] { sd };
                        }

                        streamDisplayers.ForEach(s =>
                        {
                            if (s.Cached)
                            {
                                // A cached row stays visible: only its open time is cleared, and
                                // it is dropped only if no memory-cache window is recorded either.
                                s.FileOpenSince = DateTime.MinValue;

                                if (DateTime.MinValue == s.CachedSince)
                                {
                                    OpenedStreams.Remove(s);
                                }
                            }
                            else
                            {
                                OpenedStreams.Remove(s);
                            }
                        });
                    }
                }
                else
                {
                    // Reset, Replace and Move are only logged and OpenedStreams is left as it was,
                    // so a Reset of the registry is not reflected here.
                    _logger.Error($"{nameof(SafeFinalizerFileStream)} - Collection action not managed: {notifyCollectionChangedEventArgs.Action}");
                }
            }
        }

        /// <summary>
        /// Called when [currently cached file streams collection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="notifyCollectionChangedEventArgs">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void OnCurrentlyCachedFileStreamsCollectionChanged(object sender,
            NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            lock (((ICollection)OpenedStreams).SyncRoot)
            {
                if (notifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Add)
                {
                    // Only the first tuple element is used; the DateTime and long parts are
                    // discarded, and items of any other type are skipped by OfType.
                    foreach (var (item1, _, _) in notifyCollectionChangedEventArgs.NewItems
                        .OfType<Tuple<string, DateTime, long>>())
                    {
                        // Removes every occurrence of the long-path prefix, not only a leading
                        // one; for example @"\\?\C:\data\a.bin" becomes @"C:\data\a.bin", the same
                        // key as the path written without the prefix.
                        string pathToUse = item1.Replace(@"\\?\", string.Empty);

                        var streamDisplayers = OpenedStreams.Where(s => s.Path == pathToUse).ToArray();

                        if (!streamDisplayers.Any())
                        {
                            var sd = new StreamDisplayer(pathToUse);

                            OpenedStreams.Add(sd);

                            streamDisplayers = new[] { sd };
                        }

                        // Only the flag is set; FileOpenSince and CachedSince are left untouched.
                        streamDisplayers.ForEach(s => { s.Cached = true; });
                    }
                }
                else if (notifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Remove)
                {
                    foreach (var (item1, _, _) in notifyCollectionChangedEventArgs.OldItems
                        .OfType<Tuple<string, DateTime, long>>())
                    {
                        string pathToUse = item1.Replace(@"\\?\", string.Empty);

                        var streamDisplayers = OpenedStreams.Where(s => s.Path == pathToUse).ToArray();

                        if (!streamDisplayers.Any())
                        {
                            var sd = new StreamDisplayer(pathToUse);

                            OpenedStreams.Add(sd);

                            streamDisplayers = new[] { sd };
                        }

                        streamDisplayers.ForEach(s =>
                        {
                            // The row is removed only when neither an open file stream nor a
                            // memory-cache window still holds it; otherwise only the flag is
                            // cleared, so a row with FileOpenSince set keeps showing with Cached
                            // false.
                            s.Cached = false;

                            if (DateTime.MinValue == s.FileOpenSince && DateTime.MinValue == s.CachedSince)
                            {
                                OpenedStreams.Remove(s);
                            }
                        });
                    }
                }
                else
                {
                    _logger.Error($"{nameof(CachedFileStream)} - Collection action not managed: {notifyCollectionChangedEventArgs.Action}");
                }
            }
        }

        /// <summary>
        /// Called when [currently cached memory streams collection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="notifyCollectionChangedEventArgs">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void OnCurrentlyCachedMemoryStreamsCollectionChanged(object sender,
            NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            lock (((ICollection)OpenedStreams).SyncRoot)
            {
                if (notifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (var newItem in
                            notifyCollectionChangedEventArgs.NewItems.OfType<Tuple<string, DateTime, DateTime, long>>()
                        )
                    {
                        // Collapses the double backslash after the scheme, for example
                        // @"memory:\\abc" becomes "memory:abc"; every occurrence of the sequence
                        // is replaced.
                        string pathToUse = newItem.Item1.Replace(@"memory:\\", @"memory:");

                        var streamDisplayers = OpenedStreams.Where(s => s.Path == pathToUse).ToArray();

                        if (!streamDisplayers.Any())
                        {
                            var sd = new StreamDisplayer(pathToUse);

                            OpenedStreams.Add(sd);

                            streamDisplayers = new[] { sd };
                        }

                        streamDisplayers.ForEach(s =>
                        {
                            // Item2 and Item3 are stored as the start and end of the caching
                            // window; a later Add for the same path replaces both.
                            s.CachedSince = newItem.Item2;
                            s.CachedUntil = newItem.Item3;
                        });
                    }
                }
                else if (notifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Remove)
                {
                    foreach (var newItem in
                        notifyCollectionChangedEventArgs.OldItems.OfType<Tuple<string, DateTime, DateTime, long>>())
                    {
                        string pathToUse = newItem.Item1.Replace(@"memory:\\", @"memory:");

                        var streamDisplayers = OpenedStreams.Where(s => s.Path == pathToUse).ToArray();

                        if (!streamDisplayers.Any())
                        {
                            var sd = new StreamDisplayer(pathToUse);

                            OpenedStreams.Add(sd);

                            streamDisplayers = new[] { sd };
                        }

                        streamDisplayers.ForEach(s =>
                        {
                            s.CachedSince = DateTime.MinValue;
                            s.CachedUntil = DateTime.MinValue;

                            // Removal depends only on FileOpenSince, not on the Cached flag, so a
                            // row still marked Cached by the file-stream cache is dropped once no
                            // file stream is open for it.
                            if (DateTime.MinValue == s.FileOpenSince)
                            {
                                OpenedStreams.Remove(s);
                            }
                        });
                    }
                }
                else
                {
                    // As in the other handlers, actions other than Add and Remove are logged and
                    // leave the list untouched.
                    _logger.Error($"{nameof(MemoryStreamCache)} - Collection action not managed: {notifyCollectionChangedEventArgs.Action}");
                }
            }
        }

        #endregion
    }
}
