using System;
using System.IO;

namespace SOLRENEX.PELTALIN.Client.Business
{
    public static class StreamExtension
    {
        /// <summary>
        /// Check for gzip signature
        /// start of stream is 0x1f, 0x8b
        /// 3rd byte is valid compression method (byte = 8)
        /// https://www.google.com/#q=gzip+1F-8B-08
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static bool HasGZipSignature(this Stream stream)
        {
            const string sigGzip = "1F-8B-08";
            const Int32 sigBytes = 3; // signature is only 3 bytes if we include compression method

            // Streams shorter than the signature are never gzip, which also keeps the read below
            // from running short.
            if (stream.Length < sigBytes)
                return false;

            var bytes = new byte[sigBytes];
            var offset = 0;
            var count = sigBytes;
            // Read may return fewer bytes than asked, so it loops until three bytes arrive or the
            // stream ends.
            while (count > 0)
            {
                var result = stream.Read(bytes, offset, count);
                if (result == 0)
                    break;
                count -= result;
                offset += result;
            }
            // The position is always reset to zero, not restored, so callers get the stream from
            // its start.
            stream.Position = 0; // reset to beginning of stream

            // BitConverter formats bytes as upper-case hex joined by dashes, matching the
            // constant.
            return BitConverter.ToString(bytes) == sigGzip;
        }
    }
}
