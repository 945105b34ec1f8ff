using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;

namespace ch.AlraBex.Lantaria.Resources;

/// <summary>
/// This class provides global resource access for hardware and software resources.
/// </summary>
public static class LantariaResourceHelper
{
    private static readonly object m_helperSync = new object();
    private static readonly object m_registrationSync = new object();
    private static ILantariaResourceHelper m_helper;
    private static Queue<Registration> m_registrations;

    /// <summary>
    /// Global resource helpers must be created in your startup sequence.
    /// </summary>
    /// <param name="helper"></param>
    /// <exception cref="ArgumentNullException">when helper is null.</exception>
    /// <exception cref="InvalidOperationException">when an helper was already registered.</exception>
    public static void RegisterHelper(ILantariaResourceHelper helper)
    {
        // Null and duplicate checks run under the helper lock, so two concurrent callers cannot
        // both register.
        lock (m_helperSync)
        {
            if (helper == null)
                throw new ArgumentNullException(nameof(helper));

            if (m_helper != null)
                throw new InvalidOperationException("Another LantariaResourceHelper was already registered.");

            m_helper = helper;
        }

        // Queued providers are replayed in arrival order; clearing the queue afterwards leaves
        // later calls to go straight to the helper.
        lock (m_registrationSync)
        {
            if (m_registrations != null)
            {
                while (m_registrations.Count > 0)
                {
                    var registration = m_registrations.Dequeue();
                    m_helper.RegisterResourceProvider(registration.Type, registration.Provider);
                }
                m_registrations = null;
            }
        }
    }

    /// <summary>
    /// Call this function when registering the resources.
    /// </summary>
    /// <param name="type">
    /// My be 'hardware' for hardware resources or 'software' for the software resources. You can define your own resource type id.
    /// Consider to predict define the resource type id's as constant string values.
    /// </param>
    /// <param name="provider"></param>
    public static void RegisterResourceProvider(string type, ResourceManager provider)
    {
        var isDefered = false;
        try
        {
            // The helper lock is released before the queue lock is taken, so the two locks are
            // never held together along this path.
            System.Threading.Monitor.Enter(LantariaResourceHelper.m_helperSync);
            if (m_helper != null)
                m_helper.RegisterResourceProvider(type, provider);
            else
                isDefered = true;
        }
        finally
        {
            System.Threading.Monitor.Exit(LantariaResourceHelper.m_helperSync);
            // Deferred registrations are queued outside the helper lock, so a helper registered in
            // between may miss this entry.
            if (isDefered)
            {
                lock (m_registrationSync)
                {
                    if (m_registrations == null)
                        m_registrations =
                            new Queue<Registration>();
                    m_registrations.Enqueue(new Registration(type, provider));
                }
            }
        }
    }

    /// <summary>
    /// Return the resource string associated with the given identifier. Return <see langword="null"/> if string could not be found.
    /// </summary>
    /// <param name="identifier">Description of string to retrieve.</param>
    /// <returns>String or <see langword="null"/>.</returns>
    public static string GetString(LantariaResourceIdentifier identifier)
    {
        lock (m_helperSync)
        {
            if (m_helper != null)
            {
                return m_helper.GetString(identifier);
            }

            // Before a helper exists, strings are served straight from the queued providers of the
            // matching type.
            lock (m_registrationSync)
            {
                if (m_registrations != null)
                    foreach (var registration in m_registrations)
                        if (registration.Type == identifier.ResourceType)
                        {
                            registration.Provider.IgnoreCase = true;
                            var v = registration.Provider.GetString(identifier.ToString());
                            if (v != null)
                                return v;
                        }
            }

            return null;
        }
    }

    /// <summary>
    /// Return the resource Image associated with the given identifier.
    /// </summary>
    /// <param name="identifier">Description of image to retrieve.</param>
    /// <exception cref="InvalidOperationException">when no helper registered.</exception>
    /// <returns>Image returned by the registered helper.</returns>
    public static Image GetImage(LantariaResourceIdentifier identifier)
    {
        lock (m_helperSync)
        {
            // Unlike GetString, image lookup needs a registered helper and throws without one.
            if (m_helper == null)
                throw new InvalidOperationException("No resource helper registred.");
            return m_helper.GetImage(identifier);
        }
    }
    private class Registration
    {
        public readonly string Type;
        public readonly ResourceManager Provider;
        public Registration(string type, ResourceManager provider)
        {
            this.Type = type;
            this.Provider = provider;
        }
    }
}
