// Stand-in for the Windows Runtime's Windows.Storage.Streams, which Mono lacks: only what DT305Lib calls.
using System;
using System.IO;

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Length { get; }
    }

    internal sealed class ByteBuffer : IBuffer
    {
        internal readonly byte[] Bytes;

        internal ByteBuffer(byte[] bytes)
        {
            Bytes = bytes;
        }

        public uint Length => (uint)Bytes.Length;
    }

    public sealed class DataReader : IDisposable
    {
        private readonly byte[] _bytes;
        private int _position;

        private DataReader(byte[] bytes)
        {
            _bytes = bytes;
        }

        public static DataReader FromBuffer(IBuffer buffer)
        {
            // Only this stub's ByteBuffer is accepted, and any other IBuffer throws
            // InvalidCastException, unlike Windows.
            return new DataReader(((ByteBuffer)buffer).Bytes);
        }

        public void ReadBytes(byte[] value)
        {
            Array.Copy(_bytes, _position, value, 0, value.Length);
            _position += value.Length;
        }

        public void Dispose()
        {
        }
    }

    public sealed class DataWriter : IDisposable
    {
        private readonly MemoryStream _stream = new MemoryStream();

        public void WriteBytes(byte[] value)
        {
            _stream.Write(value, 0, value.Length);
        }

        public IBuffer DetachBuffer()
        {
            var buffer = new ByteBuffer(_stream.ToArray());
            _stream.SetLength(0);
            return buffer;
        }

        public void Dispose()
        {
            _stream.Dispose();
        }
    }
}
