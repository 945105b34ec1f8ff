/*
 * Wraps another stream and forwards every read, write, seek, length and position call to it, but
 * closing the wrapper only flushes the inner stream and blocks further use of the wrapper. Code
 * that closes or disposes the stream it receives can therefore be handed this wrapper while the
 * inner stream stays open and reachable through BaseStream.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.ExtensionLanguage.Messages;

namespace ch.AlraBex.Lantaria.Streams;

public class NonClosingStreamWrapper : Stream
{
    private readonly Stream m_stream;

    /// <summary>
    /// Set once by Close and never cleared; CheckClosed and the three capability properties read
    /// it.
    /// </summary>
    private bool m_isClosed;

    public override long Length
    {
        get
        {
            this.CheckClosed();
            return this.m_stream.Length;
        }
    }

    public override long Position
    {
        get
        {
            this.CheckClosed();
            return this.m_stream.Position;
        }
        set
        {
            this.CheckClosed();
            this.m_stream.Position = value;
        }
    }

    public Stream BaseStream => this.m_stream;

    /// <summary>
    /// After Close, the capability properties report false instead of asking the inner stream, so
    /// callers that test them before use stop without an exception.
    /// </summary>
    public override bool CanRead
    {
        get
        {
            if (!this.m_isClosed)
            {
                return this.m_stream.CanRead;
            }

            return false;
        }
    }

    public override bool CanSeek
    {
        get
        {
            if (!this.m_isClosed)
            {
                return this.m_stream.CanSeek;
            }

            return false;
        }
    }

    public override bool CanWrite
    {
        get
        {
            if (!this.m_isClosed)
            {
                return this.m_stream.CanWrite;
            }

            return false;
        }
    }

    public NonClosingStreamWrapper(Stream stream)
    {
        if (stream == null)
        {
            throw new ArgumentNullException(MessagesStreams.StreamIsNull);
        }

        this.m_stream = stream;
    }

    public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
    {
        this.CheckClosed();
        return this.m_stream.BeginRead(buffer, offset, count, callback, state);
    }

    public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
    {
        this.CheckClosed();
        return this.m_stream.BeginWrite(buffer, offset, count, callback, state);
    }

    /// <summary>
    /// Flushes the inner stream only on the first call and never closes it; later calls just set
    /// the flag again. Stream.Dispose calls Close, so a using block around the wrapper also leaves
    /// the inner stream open.
    /// </summary>
    public override void Close()
    {
        if (!this.m_isClosed)
        {
            this.m_stream.Flush();
        }

        this.m_isClosed = true;
    }

    /// <summary>
    /// An asynchronous operation begun before Close cannot be ended through the wrapper afterwards,
    /// because the closed check runs first.
    /// </summary>
    public override int EndRead(IAsyncResult asyncResult)
    {
        this.CheckClosed();
        return this.m_stream.EndRead(asyncResult);
    }

    public override void EndWrite(IAsyncResult asyncResult)
    {
        this.CheckClosed();
        this.m_stream.EndWrite(asyncResult);
    }

    public override void Flush()
    {
        this.CheckClosed();
        this.m_stream.Flush();
    }

    /// <summary>
    /// Lifetime leases are refused outright rather than delegated to the inner stream.
    /// </summary>
    public override object InitializeLifetimeService()
    {
        throw new NotSupportedException();
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        this.CheckClosed();
        return this.m_stream.Read(buffer, offset, count);
    }

    public override int ReadByte()
    {
        this.CheckClosed();
        return this.m_stream.ReadByte();
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
        this.CheckClosed();
        return this.m_stream.Seek(offset, origin);
    }

    public override void SetLength(long value)
    {
        this.CheckClosed();
        this.m_stream.SetLength(value);
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        this.CheckClosed();
        this.m_stream.Write(buffer, offset, count);
    }

    public override void WriteByte(byte value)
    {
        this.CheckClosed();
        this.m_stream.WriteByte(value);
    }

    /// <summary>
    /// Guard run first by every forwarding member, so after Close they all throw
    /// InvalidOperationException, while BaseStream still hands out the inner stream.
    /// </summary>
    private void CheckClosed()
    {
        if (this.m_isClosed)
        {
            throw new InvalidOperationException(ch.AlraBex.Lantaria.ExtensionLanguage.Messages.MessagesStreams.StreamIsClosed);
        }
    }
}
