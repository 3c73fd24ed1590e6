/*
 * Carries the state of one chunked multipart POST to the configured upload URL: the request, the
 * header and footer bytes around the photo stream, the open request stream, and a byte position
 * counted across all three in order.
 */
using System;
using System.IO;
using System.Net;

namespace DorleLia
{
    class UploadContext
    {
        public HttpWebRequest Request;
        public byte[] HeadBuffer;
        public Stream PhotoStream;
        public byte[] FootBuffer;
        public Stream RequestStream;
        public long CurrentPosition;
        public int ChunkSize;
        public UploadContext()
        {
            // Establish an HTTP connection for the upload
            Request = (HttpWebRequest)HttpWebRequest.Create(Properties.Settings.Default.UploadUrl);
            Request.Method = "POST";
            Request.Timeout = System.Threading.Timeout.Infinite;

            // Initialize all variables
            HeadBuffer = null;
            PhotoStream = null;
            FootBuffer = null;
            RequestStream = null;
            CurrentPosition = 0;
            ChunkSize = 0;
        }
        public int PercentComplete
        {
            get
            {
                // Needs the buffers and photo stream to be set first; for example, position 500 of
                // 2000 total bytes gives 25.
                return Convert.ToInt32(CurrentPosition * 100 / (HeadBuffer.LongLength + PhotoStream.Length + FootBuffer.LongLength));
            }
        }
    }
}
