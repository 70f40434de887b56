/*
 * Wraps a readable stream and raises StreamRead after every read, passing the total length and the
 * running count of bytes read, so callers can show transfer progress. The wrapper only reads
 * forward: writing, seeking and setting the length or position throw NotSupportedException.
 * Closing or disposing it also closes or disposes the wrapped stream.
 */
using System;
using System.IO;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    /// Stream implementation which sends notification each time bytes are read.
    /// Can be used to show upload/download overall progress
    public class ProgressNotificationStream : Stream
    {
        #region Fields (3)

        private readonly Stream _internalStream;
        private readonly long _streamLength;
        private long _bytesRead;

        #endregion Fields

        #region Events and Delegates (1)

        public event EventHandler<StreamReadEventArgs> StreamRead;

        #endregion Events and Delegates

        #region Constructors (2)

        public ProgressNotificationStream(Stream internalStream)
            : this(internalStream, 0)
        { }

        /// <summary>
        /// A seekable inner stream supplies its own Length and the argument is ignored. Otherwise
        /// the argument is used, with zero or a negative value giving 0. The one-argument
        /// constructor always passes 0, so for a non-seekable stream PercentProgress then stays at
        /// 0.
        /// </summary>
        public ProgressNotificationStream(Stream internalStream, long streamLength)
        {
            _internalStream = internalStream;
            _bytesRead = 0;

            if (_internalStream.CanSeek)
            {
                _streamLength = _internalStream.Length;
            }
            else
            {
                _streamLength = streamLength > 0 ? streamLength : 0;
            }
        }

        #endregion Constructors

        #region Methods (9)

        // Public Methods (7) 

        public override void Flush()
        { }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException("This method is not supported.");
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException("This method is not supported.");
        }

        /// Reads a sequence of bytes from the current stream
        /// and returns an integer indicating number of bytes read
        /// 
        public override int Read(byte[] buffer, int offset, int count)
        {
            // The event fires after every call, including a final read that returns zero bytes, so
            // listeners may see the same total more than once.
            var bytesRead = _internalStream.Read(buffer, offset, count);

            _bytesRead += bytesRead;
            OnStreamRead();

            return bytesRead;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException("This method is not supported.");
        }

        public override bool CanRead
        {
            get
            {
                return true;
            }
        }

        public override bool CanSeek
        {

            get
            {
                return false;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }

        public override long Length
        {
            get
            {
                return _streamLength;
            }
        }

        public override long Position
        {
            get
            {
                // Position comes from the inner stream even though CanSeek reports false.
                return _internalStream.Position;
            }
            set
            {
                throw new NotSupportedException("This method is not supported.");
            }
        }


        // Protected Methods (2) 

        public override void Close()
        {
            if (_internalStream != null)
            {
                _internalStream.Close();
            }

            // base.Close runs Dispose(true), so the inner stream receives both Close and Dispose.
            base.Close();
        }

        /// Releases the internal stream when disposing.
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                if (_internalStream != null)
                {
                    _internalStream.Dispose();
                }
            }
        }
        // Private Methods (1) 

        private void OnStreamRead()
        {
            // Both values passed are cumulative totals, not the size of this read.
            if (StreamRead != null)
            {
                StreamRead(this, new StreamReadEventArgs(_streamLength, _bytesRead));
            }
        }
        #endregion Methods
    }
}
