/*
 * Turns a processing block's input channel reference into a local input channel. The dispatching
 * overload checks the original block's input channel for a tacho, dynamic or quasi-static
 * reference. It then calls the overload for that kind. Each overload builds a local input channel
 * of the same kind from the reference's sensor chain and sensor orientation, and sets it on the
 * target block's channel.
 */
using System;

using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ImportReferencesSolver;

public static class XmxReferenceReplacerHelper
{
    /// <summary>
    /// Replaces the input channel of the mergedProcessingBlock with a local input channel built from the input channel reference of the originalProcessingBlock.
    /// </summary>
    /// <param name="originalProcessingBlock">Processing block with an input channel reference.</param>
    /// <param name="mergedProcessingBlock">The processing block to have its input channel replaced.</param>
    public static void ReplaceWithLocalInputChannel(XmxProcessingBlock originalProcessingBlock, XmxProcessingBlock mergedProcessingBlock)
    {
        // The cases test disjoint reference types, so case order does not change which overload
        // runs.
        switch (originalProcessingBlock.InputChannel)
        {
            case XmxTachoInputChannelReference tacho:
                ReplaceWithLocalInputChannel(mergedProcessingBlock, tacho);
                return;
            case XmxDynamicInputChannelReference dynamic:
                ReplaceWithLocalInputChannel(mergedProcessingBlock, dynamic);
                return;
            case XmxQuasiStaticInputChannelReference quasiStatic:
                ReplaceWithLocalInputChannel(mergedProcessingBlock, quasiStatic);
                return;
            default:
                // Any other input channel type throws NotSupportedException without a message. A
                // null input channel also ends here, because type patterns never match null.
                throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Only SensorChain and SensorOrientation are carried over. processingBlock.Channel must be an
    /// XmxSingleChannel, or the cast throws InvalidCastException.
    /// </summary>
    public static void ReplaceWithLocalInputChannel(XmxProcessingBlock processingBlock, XmxDynamicInputChannelReference dynamicInputChannelReference)
    {
        XmxDynamicInputChannel localDynamicInputChannel = new(dynamicInputChannelReference.SensorChain)
        {
            SensorOrientation = dynamicInputChannelReference.SensorOrientation
        };

        ((XmxSingleChannel)processingBlock.Channel).InputChannel = localDynamicInputChannel;
    }

    /// <summary>
    /// Same steps as the dynamic overload, but it builds an XmxTachoInputChannel.
    /// </summary>
    public static void ReplaceWithLocalInputChannel(XmxProcessingBlock processingBlock, XmxTachoInputChannelReference tachoInputChannelReference)
    {
        XmxTachoInputChannel localTachoInputChannel = new(tachoInputChannelReference.SensorChain)
        {
            SensorOrientation = tachoInputChannelReference.SensorOrientation
        };

        ((XmxSingleChannel)processingBlock.Channel).InputChannel = localTachoInputChannel;
    }

    /// <summary>
    /// Same steps as the dynamic overload, but it builds an XmxQuasiStaticInputChannel.
    /// </summary>
    public static void ReplaceWithLocalInputChannel(XmxProcessingBlock processingBlock, XmxQuasiStaticInputChannelReference quasiStaticInputChannel)
    {
        XmxQuasiStaticInputChannel localQuasiStaticInputChannel = new(quasiStaticInputChannel.SensorChain)
        {
            SensorOrientation = quasiStaticInputChannel.SensorOrientation
        };

        ((XmxSingleChannel)processingBlock.Channel).InputChannel = localQuasiStaticInputChannel;
    }
}
