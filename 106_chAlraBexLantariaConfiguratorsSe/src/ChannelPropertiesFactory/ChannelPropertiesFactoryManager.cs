/*
 * Finds the one registered factory that accepts a given channel type and returns the new channel
 * properties it builds. The static constructor registers the single, dual and quad factories
 * before any member runs, and RegisterFactory appends further factories to the same shared list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelPropertiesFactory
{
    public static class ChannelPropertiesFactoryManager
    {
        private static readonly List<IChannelPropertiesFactory> _factories;

        static ChannelPropertiesFactoryManager()
        {
            _factories = new List<IChannelPropertiesFactory>();

            RegisterFactory(new SingleChannelPropertiesFactory());
            RegisterFactory(new DualChannelPropertiesFactory());
            RegisterFactory(new QuadChannelPropertiesFactory());
        }

        public static void RegisterFactory(IChannelPropertiesFactory factory)
        {
            _factories.Add(factory);
        }

        public static ChannelProperties CreateChannelProperties(ChannelType channelType)
        {
            // SingleOrDefault throws if two registered factories accept the same type, so adding a
            // second factory for Single makes lookups for Single fail; no match gives null.
            var factory = _factories.SingleOrDefault(f => f.IsApplicable(channelType));
            if (factory == null)
            {
                throw new NotSupportedException($"Channel type {channelType} is not supported.");
            }

            return factory.CreateChannelProperties();
        }
    }
}
