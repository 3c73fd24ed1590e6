using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace DorleLia
{
    class ShutterAPI
    {
        /// <summary>
        /// Establishes an HTTP connection for uploading a new photo
        /// </summary>
        /// <param name="photoStream">Stream that contains the contents of the photo</param>
        /// <param name="sessionXml">The XML document that describes the entire session</param>
        /// <param name="mediaObjectId">Unique identifier of the media object</param>
        /// <returns>A reference variable used to pass state across upload fragments</returns>
        public static UploadContext PreparePhotoUpload(Stream photoStream, XmlDocument sessionXml, string mediaObjectId)
        {
            // Create a context variable to maintain the state of the upload
            UploadContext context = new UploadContext();

            // Determine the original name of the file
            string fileName = string.Empty;
            // The media object id is placed straight into the XPath. If no item matches, fileName
            // stays empty.
            XmlNode item = sessionXml.SelectSingleNode(string.Format("/PhotoGalleryPublishSession/ItemSet/Item[@id='{0}']", mediaObjectId));
            if (item != null)
            {
                XmlElement originalFileName = item.SelectSingleNode("OriginalFileName") as XmlElement;
                fileName = originalFileName.InnerText;
            }

            // Establish an HTTP connection for the upload
            string boundary = Guid.NewGuid().ToString();
            // A fresh GUID serves as the multipart boundary so that it is unlikely to occur inside
            // the field values or the photo bytes.
            context.Request.ContentType = string.Format("multipart/form-data; boundary={0}", boundary);

            // Prepare the start of the request
            StringBuilder startBuilder = new StringBuilder();

            // Add a series of parameters that identify the user and place the uploaded image into an album
            SortedDictionary<string, string> settings = new SortedDictionary<string, string>();
            // The session settings are read from the document's last child, which is taken to be
            // the session element.
            settings.Add("username", sessionXml.LastChild["ShutterName"].InnerText);
            settings.Add("email", sessionXml.LastChild["ShutterMail"].InnerText);
            settings.Add("ui", "Dorlelia Demo Plugin");
            if (sessionXml.LastChild["ExistingAlbumId"] != null)
            {
                settings.Add("album_id", sessionXml.LastChild["ExistingAlbumId"].InnerText);
            }
            else
            {
                settings.Add("new_album_name", sessionXml.LastChild["NewAlbumName"].InnerText);
                // Adding an ExistingAlbumId element makes later uploads in the same session take
                // the album_id branch, so each photo does not create another album.
                sessionXml.LastChild.AppendChild(sessionXml.CreateElement("ExistingAlbumId"));
            }
            foreach (KeyValuePair<string, string> keyValue in settings)
            {
                startBuilder.AppendFormat("--{0}\r\n", boundary);
                startBuilder.AppendFormat("Content-Disposition: form-data; name=\"{0}\"\r\n", keyValue.Key);
                startBuilder.AppendFormat("\r\n{0}\r\n", keyValue.Value);
            }

            // Add a file description to the end of the request
            startBuilder.AppendFormat("--{0}\r\n", boundary);
            startBuilder.AppendFormat("Content-Disposition: form-data; name=\"filename\"; filename=\"{0}\"\r\n", fileName);

            // Add correct content type declaration to start of multipart request
            if (fileName.EndsWith(".jpg", true, System.Globalization.CultureInfo.CurrentUICulture) ||
                fileName.EndsWith(".jpeg", true, System.Globalization.CultureInfo.CurrentUICulture))
            {
                // The second CRLF makes the blank line that ends the part headers, and the photo
                // bytes follow it.
                startBuilder.Append("Content-Type: image/jpeg\r\n\r\n");
            }
            else if (fileName.EndsWith(".tif", true, System.Globalization.CultureInfo.CurrentUICulture) ||
                fileName.EndsWith(".tiff", true, System.Globalization.CultureInfo.CurrentUICulture))
            {
                startBuilder.Append("Content-Type: image/tiff\r\n\r\n");
            }
            else
            {
                // Any other file still needs the blank line that ends the part headers.
                startBuilder.Append("\r\n");
            }

            context.HeadBuffer = System.Text.Encoding.UTF8.GetBytes(startBuilder.ToString());
            context.PhotoStream = photoStream;
            context.FootBuffer = System.Text.Encoding.UTF8.GetBytes(string.Format("\r\n--{0}--\r\n", boundary));
            // With write buffering off, ContentLength must be set before GetRequestStream and must
            // equal the exact total of head, photo and foot bytes.
            context.Request.ContentLength = context.HeadBuffer.LongLength + context.PhotoStream.Length + context.FootBuffer.LongLength;

            // Disable write buffering so the request is streamed in chunks
            context.Request.AllowWriteStreamBuffering = false;

            // Write start of request
            context.RequestStream = context.Request.GetRequestStream();
            // About 1% of the photo per chunk, so progress moves in roughly 1% steps, with a floor
            // of 64 KiB. A 20,000,000-byte photo gives 200,000. A 1,000,000-byte photo gives
            // 65,536.
            context.ChunkSize = Math.Max((int)(context.PhotoStream.Length / 100), 65536);

            return context;
        }

        /// <summary>
        /// Transmits a chunk of the photo upload request
        /// </summary>
        /// <param name="context">Context variable that maintains the state of the upload</param>
        /// <returns>True if more uploading is to be done, false if upload is complete</returns>
        public static bool UploadChunk(UploadContext context)
        {
            // CurrentPosition counts across head, photo and foot as one sequence. Each call writes
            // from only one of them, so a chunk never crosses a boundary.
            if (context.CurrentPosition < context.HeadBuffer.LongLength)
            {
                // Upload part of the header
                int chunk = Math.Min(context.ChunkSize, (int)(context.HeadBuffer.LongLength - context.CurrentPosition));
                int offset = Convert.ToInt32(context.CurrentPosition);
                context.RequestStream.Write(context.HeadBuffer, offset, chunk);
                context.CurrentPosition += chunk;
            }
            else if (context.CurrentPosition < context.HeadBuffer.LongLength + context.PhotoStream.Length)
            {
                // Upload part of the photo
                int chunk = Math.Min(context.ChunkSize, (int)(context.HeadBuffer.LongLength + context.PhotoStream.Length - context.CurrentPosition));
                byte[] buffer = new byte[chunk];

                // Continue reading until the entire buffer is full
                int offset = 0;
                int remaining = chunk;
                // Read may return fewer bytes than requested, so keep reading until the whole
                // chunk is filled.
                while (remaining > 0)
                {
                    int got = context.PhotoStream.Read(buffer, offset, remaining);
                    if (got <= 0)
                    {
                        throw new EndOfStreamException(string.Format("End of file reached with {0} bytes left to read", remaining));
                    }
                    remaining -= got;
                    offset += got;
                }

                // Upload whatever we read          
                context.RequestStream.Write(buffer, 0, chunk);
                context.CurrentPosition += chunk;
            }
            else
            {
                // Upload part of the footer
                int chunk = Math.Min(context.ChunkSize, (int)(context.HeadBuffer.LongLength + context.PhotoStream.Length + context.FootBuffer.LongLength - context.CurrentPosition));
                // This is the position within the footer, found by subtracting the head and photo
                // lengths.
                int offset = Convert.ToInt32(context.CurrentPosition - context.HeadBuffer.LongLength - context.PhotoStream.Length);
                context.RequestStream.Write(context.FootBuffer, offset, chunk);
                context.CurrentPosition += chunk;
            }
            return (context.CurrentPosition < context.HeadBuffer.LongLength + context.PhotoStream.Length + context.FootBuffer.LongLength);
        }

        /// <summary>
        /// Gets the completed response from the request
        /// </summary>
        /// <param name="context">The context variable containing state</param>
        /// <returns>A document containing the response from the server</returns>
        public static XmlDocument GetUploadResult(UploadContext context)
        {
            // Closing the request stream finishes the request body before the response is
            // requested.
            context.RequestStream.Close();
            string responseText;
            using (WebResponse response = context.Request.GetResponse())
            using (StreamReader responseReader = new StreamReader(response.GetResponseStream()))
            {
                responseText = responseReader.ReadToEnd();
            }

            XmlDocument document = new XmlDocument();
            // LoadXml throws if the reply is not well-formed XML.
            document.LoadXml(responseText);
            return document;
        }
    }
}
