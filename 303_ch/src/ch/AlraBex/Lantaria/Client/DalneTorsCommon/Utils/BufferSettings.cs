/*
 * Buffer limit settings: unlimited, or bounded by a duration or by a size.
 */
using System;
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils
{
	public enum BufferMode
	{
		Unlimited,
		Duration,
		Size
	}
	public struct BufferSettings
	{
		public BufferMode BufferMode;
		public int Size;
		public TimeSpan Duration;
	}
}
