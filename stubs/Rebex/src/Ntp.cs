// Stands in for the Rebex NTP client: one SNTP request over UDP to the named server, giving the clock offset.
using System;
using System.Net;
using System.Net.Sockets;

namespace Rebex.Net
{
	public class Ntp
	{
		private const int NTP_PORT = 123;

		private const int PACKET_LENGTH = 48;

		private static readonly DateTime NtpEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		private string ServerName { get; }

		public int VersionNumber { get; set; } = 4;

		public int Timeout { get; set; } = 60000;

		public bool SkipStratumCheck { get; set; }

		public Ntp(string serverName)
		{
			if (string.IsNullOrEmpty(serverName))
			{
				throw new ArgumentNullException("serverName");
			}
			ServerName = serverName;
		}

		public NtpResponse GetTime()
		{
			IPAddress address = ResolveAddress(ServerName);
			byte[] request = new byte[PACKET_LENGTH];
			request[0] = (byte)(((VersionNumber & 7) << 3) | 3);
			using (Socket socket = new Socket(address.AddressFamily, SocketType.Dgram, ProtocolType.Udp))
			{
				socket.ReceiveTimeout = Timeout;
				socket.SendTimeout = Timeout;
				socket.Connect(new IPEndPoint(address, NTP_PORT));
				DateTime originate = DateTime.UtcNow;
				WriteTimestamp(request, 40, originate);
				socket.Send(request);
				byte[] reply = new byte[PACKET_LENGTH];
				int received;
				try
				{
					received = socket.Receive(reply);
				}
				catch (SocketException ex) when (ex.SocketErrorCode == SocketError.TimedOut)
				{
					throw new TimeoutException("No NTP response from " + ServerName + ".", ex);
				}
				DateTime destination = DateTime.UtcNow;
				if (received < PACKET_LENGTH)
				{
					throw new InvalidOperationException("Short NTP response from " + ServerName + ".");
				}
				int mode = reply[0] & 7;
				if (mode != 4 && mode != 5)
				{
					throw new InvalidOperationException("Unexpected NTP mode " + mode + " from " + ServerName + ".");
				}
				int stratum = reply[1];
				if (!SkipStratumCheck && (stratum == 0 || stratum > 15))
				{
					throw new InvalidOperationException("NTP server " + ServerName + " is not synchronized (stratum " + stratum + ").");
				}
				DateTime receive = ReadTimestamp(reply, 32);
				DateTime transmit = ReadTimestamp(reply, 40);
				long offsetTicks = ((receive - originate).Ticks + (transmit - destination).Ticks) / 2;
				return new NtpResponse(new NtpTimeSpan(offsetTicks));
			}
		}

		private static IPAddress ResolveAddress(string serverName)
		{
			if (IPAddress.TryParse(serverName, out IPAddress address))
			{
				return address;
			}
			IPAddress[] addresses = Dns.GetHostAddresses(serverName);
			foreach (IPAddress candidate in addresses)
			{
				if (candidate.AddressFamily == AddressFamily.InterNetwork)
				{
					return candidate;
				}
			}
			if (addresses.Length == 0)
			{
				throw new InvalidOperationException("Cannot resolve NTP server " + serverName + ".");
			}
			return addresses[0];
		}

		private static void WriteTimestamp(byte[] buffer, int offset, DateTime time)
		{
			long ticks = (time - NtpEpoch).Ticks;
			ulong seconds = (ulong)(ticks / TimeSpan.TicksPerSecond);
			ulong fraction = (ulong)(ticks % TimeSpan.TicksPerSecond) * 0x100000000UL / TimeSpan.TicksPerSecond;
			ulong value = (seconds << 32) | fraction;
			for (int i = 7; i >= 0; i--)
			{
				buffer[offset + i] = (byte)value;
				value >>= 8;
			}
		}

		private static DateTime ReadTimestamp(byte[] buffer, int offset)
		{
			ulong value = 0;
			for (int i = 0; i < 8; i++)
			{
				value = (value << 8) | buffer[offset + i];
			}
			ulong seconds = value >> 32;
			ulong fraction = value & 0xFFFFFFFFUL;
			long ticks = (long)seconds * TimeSpan.TicksPerSecond + (long)(fraction * TimeSpan.TicksPerSecond >> 32);
			return NtpEpoch.AddTicks(ticks);
		}
	}

	public class NtpResponse
	{
		public NtpTimeSpan TimeOffset { get; }

		internal NtpResponse(NtpTimeSpan timeOffset)
		{
			TimeOffset = timeOffset;
		}
	}

	public struct NtpTimeSpan
	{
		private readonly long _ticks;

		public NtpTimeSpan(long ticks)
		{
			_ticks = ticks;
		}

		public TimeSpan ToTimeSpan()
		{
			return new TimeSpan(_ticks);
		}
	}
}
