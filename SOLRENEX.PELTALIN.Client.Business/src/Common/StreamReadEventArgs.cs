/*
 * Carries one progress report from ProgressNotificationStream: the total length and the cumulative
 * bytes read, both fixed at construction.
 */
using System;

namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    public class StreamReadEventArgs : EventArgs
    {
        #region Fields (2) 

        private readonly long _fileLength;
        private readonly long _bytesRead;

        #endregion Fields 

        #region Constructors (1) 

        public StreamReadEventArgs(long fileLength, long bytesRead)
        {
            _fileLength = fileLength;
            _bytesRead = bytesRead;
        }

        #endregion Constructors 

        #region Properties (3) 

        /// Gets the total file length
        public long FileLength
        {
            get { return _fileLength; }
        }

        /// Gets the total bytes read so far
        public long BytesRead
        {
            get { return _bytesRead; }
        }

        /// Gets the percentage of progress
        public double PercentProgress
        {
            // The result is a fraction, not multiplied by 100: 250 bytes of 1000 gives 0.25. A
            // length of zero or less gives 0, whatever has been read.
            get
            {
                double percentProgress = 0;
                if (_fileLength > 0)
                {
                    percentProgress = (double)_bytesRead / _fileLength;
                }
                return percentProgress;
            }
        }

        #endregion Properties 
    }
}
