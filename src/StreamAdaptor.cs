using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Diagnostics;



namespace SytaNor.Sms
{
    /// <summary>
    /// Adapts a COM IStream to a .NET Stream. Only the offset 0 read and the write and flush paths
    /// are backed by the COM stream; Length, Position and SetLength always throw
    /// NotSupportedException.
    /// </summary>
    public class StreamAdaptor : Stream
    {
        // seek origins of the COM stream
        private const int StreamSeekSet = 0;
        private const int StreamSeekCur = 1;
        private const int StreamSeekEnd = 2;

        // Private Declarations
        private IStream inner;    // inner stream interface
        /// <summary>
        /// The COM stream is not null-checked here, and the adaptor never releases it, so the
        /// caller keeps ownership.
        /// </summary>
        public StreamAdaptor(IStream stream)
        {
            this.inner = stream;
        }
        public override bool CanRead
        {
            get { return true; }
        }
        public override bool CanSeek
        {
            get { return false; }
        }
        public override bool CanWrite
        {
            get { return true; }
        }
        /// <summary>
        /// Writes an empty block and then commits with flag 0. Any failure is only traced, so
        /// callers never see an exception from Flush.
        /// </summary>
        public override void Flush()
        {
            // Flush may be called if some data has been written.
            // However have to be careful with 0-length data.
            try
            {
                inner.Write(new byte[0], 0, IntPtr.Zero);
                inner.Commit(0);
            }
            catch (Exception ex)
            {
                // Trace errors
                Trace.WriteLine(ex.ToString());
            }

        }
        public override long Length
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        public override long Position
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        public override int Read(byte[] buffer, int offset, int count)
        {
            // Reads always fill the buffer from index 0, so a non-zero offset is rejected rather
            // than ignored.
            if (offset != 0) throw new ArgumentException(Localizer.Exception("ARGUMENT_MUST_BE_ZERO"), "offset");

            IntPtr bytesReadIntPtr = Marshal.AllocHGlobal(sizeof(int));

            // clear the buffer so that we guarantee that it is null terminated
            Array.Clear(buffer, 0, buffer.Length);

            int bytesRead;
            try
            {
                Marshal.WriteInt32(bytesReadIntPtr, 0);

                // read from the inner stream
                inner.Read(buffer, count, bytesReadIntPtr);

                // The IntPtr passed above points to memory the COM call fills with the count read;
                // the branch below only decides the length when nothing was read.
                bytesRead = Marshal.ReadInt32(bytesReadIntPtr);
            }
            finally
            {
                Marshal.FreeHGlobal(bytesReadIntPtr);
            }

            // however most of them expect a rightly terminated string....
            if (bytesRead == 0)
            {
                // length of zero string automatically passed
                bytesRead = Array.IndexOf(buffer, (byte)0);
                // Returned length is the index of the first zero byte, e.g. 5 data bytes followed
                // by zeros returns 5; a buffer with no zero byte returns buffer.Length.
                if (bytesRead == -1) bytesRead = buffer.Length;   // oops no 0 byte
            }
            return bytesRead;
        }
        public override long Seek(long offset, SeekOrigin origin)
        {
            int inner_origin;

            // Maps the .NET origin one to one onto the COM seek values 0, 1 and 2.
            switch (origin)
            {
                case SeekOrigin.Begin:
                    inner_origin = StreamSeekSet;
                    break;
                case SeekOrigin.Current:
                    inner_origin = StreamSeekCur;
                    break;
                case SeekOrigin.End:
                    inner_origin = StreamSeekEnd;
                    break;
                default:
                    throw new ArgumentException(Localizer.Exception("ARGUMENT_INVALID_PARAMETER"), "origin");
            }

            IntPtr newPosition = new IntPtr();

            inner.Seek(offset, inner_origin, newPosition);

            return newPosition.ToInt64();
        }
        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
        public override void Write(byte[] buffer, int offset, int count)
        {
            // unlike Read, Write can have an offset
            if (count <= 0) return; // nothing to write.  0-length data will truncate

            // With an offset, count bytes starting at offset are copied first, so offset + count
            // must not exceed buffer.Length or Array.Copy throws.
            if (offset > 0)
            {
                byte[] buffer2 = new byte[count];
                Array.Copy(buffer, offset, buffer2, 0, buffer2.Length);

                inner.Write(buffer2, buffer2.Length, IntPtr.Zero);
            }
            else
            {
                inner.Write(buffer, count, IntPtr.Zero);
            }
        }
    }
}
