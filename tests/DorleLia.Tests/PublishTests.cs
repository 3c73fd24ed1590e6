/*
 * Exercises the plug-in's publish path against the site that SiteFixture supplies. Each test
 * writes random photo files into its own temporary folder and builds a session document of the
 * shape the host and SettingsForm leave behind. It then calls PublishItem, ShutterAPI or
 * ShowResult and checks the result, the progress percents, each item's UploadMessage, the bytes
 * the site stored and the layout of the request body. Item ids run from 1 in file order, and
 * Publish passes index + 1 as the media object id so that the two match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using PublishPlugins;
using Xunit;
using static DorleLia.Tests.Dialogs;

namespace DorleLia.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another, never in parallel, so these
    /// tests and SettingsFormTests never reach the site or the shared settings at the same time.
    /// </summary>
    [Collection("site")]
    public class PublishTests
    {
        private readonly SiteFixture site;
        private readonly DorleLiaPlugin plugin = new DorleLiaPlugin();
        /// <summary>
        /// xUnit makes a new instance for each test, so each test writes its photos into a fresh
        /// folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public PublishTests(SiteFixture site)
        {
            this.site = site;
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// Keeps every percent reported, in order, so a test can check that they never go down and
        /// end at 100.
        /// </summary>
        private class Progress : IPublishProgressCallback
        {
            public readonly List<int> Percents = new List<int>();

            public void SetPercentComplete(int percent)
            {
                Percents.Add(percent);
            }
        }

        /// <summary>
        /// Records where each write ends, so that chunk boundaries can be checked.
        /// </summary>
        private class ChunkLog : MemoryStream
        {
            /// <summary>
            /// Length after each write is the offset where that write ended, so a part boundary
            /// that appears here proves that no single write crossed it.
            /// </summary>
            public readonly List<long> Ends = new List<long>();

            public override void Write(byte[] buffer, int offset, int count)
            {
                base.Write(buffer, offset, count);
                Ends.Add(Length);
            }
        }

        private string Photo(string name, int size)
        {
            byte[] bytes = new byte[size];
            // Seeding with the size makes a photo of a given size have the same bytes on every
            // run; the bytes are random, not a real image, and only their round trip matters.
            new Random(size).NextBytes(bytes);
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        /// <summary>
        /// A session as the host and SettingsForm leave it: one Item per file, the account, and the album element.
        /// </summary>
        private static XmlDocument Session(string email, string album, params string[] files)
        {
            // The album argument is raw XML put last inside the root; an empty string leaves out
            // both album elements, and session.LastChild is that root element, which the plug-in
            // reads.
            XmlDocument session = new XmlDocument();
            session.LoadXml(string.Format("<PhotoGalleryPublishSession><ItemSet>{0}</ItemSet><ShutterName>alice</ShutterName><ShutterMail>{1}</ShutterMail>{2}</PhotoGalleryPublishSession>",
                string.Concat(files.Select((file, i) => string.Format("<Item id=\"{0}\"><OriginalFileName>{1}</OriginalFileName></Item>", i + 1, file))), email, album));
            return session;
        }

        private PublishResult Publish(XmlDocument session, string[] files, int index, Progress progress)
        {
            using (FileStream stream = File.OpenRead(files[index]))
            {
                // The id must equal the Item id that Session gave this file, or PublishItem finds
                // no Item to put the message under.
                return plugin.PublishItem(null, (index + 1).ToString(), stream, session, progress);
            }
        }

        private static string UploadMessage(XmlDocument session, int index)
        {
            // Throws if the item has no UploadMessage; PublishItem appends one on success and on
            // failure alike.
            return session.SelectSingleNode(string.Format("//Item[@id='{0}']/UploadMessage", index + 1)).InnerText;
        }

        [Fact]
        public void PublishSendsEveryPhotoOfTheSessionIntoOneNewAlbum()
        {
            // The first upload creates the album "Trip", and PublishItem copies the returned
            // album_id into ExistingAlbumId, so the second and third photos are expected to land
            // in that same album.
            string[] files = { Photo("beach.jpg", 200000), Photo("dunes.jpg", 3000), Photo("map.png", 4000) };
            XmlDocument session = Session("alice@example.com", "<NewAlbumName>Trip</NewAlbumName>", files);

            for (int i = 0; i < files.Length; i++)
            {
                Progress progress = new Progress();
                Assert.Equal(PublishResult.Completed, Publish(session, files, i, progress));
                // Comparing with a sorted copy fails as soon as any reported percent is lower than
                // one before it.
                Assert.Equal(progress.Percents.OrderBy(p => p), progress.Percents);
                Assert.Equal(100, progress.Percents.Last());
                Assert.Equal("Added to album 'Trip'.", UploadMessage(session, i));
            }

            string albumId = session.LastChild["ExistingAlbumId"].InnerText;
            // The new album must not take the id of the album that already exists, so a different
            // id shows that a new album was made.
            Assert.NotEqual("1", albumId);
            foreach (string file in files)
            {
                // The site stores each photo under photos, then the album id, then the file name,
                // in the fixture's data folder; equal bytes show the photo survived the multipart
                // round trip.
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(site.DataFolder, "photos", albumId, Path.GetFileName(file))));
            }
        }

        [Fact]
        public void ARefusedOrUnsentPhotoFailsWithItsMessage()
        {
            string[] files = { Photo("beach.jpg", 1000) };
            // A username that exists with the wrong email is refused by the site, which answers
            // status fail; the site's message becomes the item's UploadMessage.
            XmlDocument refused = Session("mallory@example.com", "<ExistingAlbumId>1</ExistingAlbumId>", files);
            Assert.Equal(PublishResult.Failed, Publish(refused, files, 0, new Progress()));
            Assert.Equal("The email is not the one of this user.", UploadMessage(refused, 0));

            string uploadUrl = Properties.Settings.Default.UploadUrl;
            // Nothing listens on port 1 of the loopback address, so the request throws and
            // PublishItem's catch turns the exception text into the message; only non-empty is
            // checked, since that text depends on the platform.
            Properties.Settings.Default["UploadUrl"] = "http://127.0.0.1:1/ws/upload.cfm";
            try
            {
                XmlDocument unsent = Session("alice@example.com", "<ExistingAlbumId>1</ExistingAlbumId>", files);
                Assert.Equal(PublishResult.Failed, Publish(unsent, files, 0, new Progress()));
                Assert.NotEqual(string.Empty, UploadMessage(unsent, 0));
            }
            finally
            {
                // Settings.Default is shared by every test, so the URL is restored even when an
                // assert fails.
                Properties.Settings.Default["UploadUrl"] = uploadUrl;
            }
        }

        [Fact]
        public void RequestBodyIsHeadPhotoAndFootInChunksThatStayInsideTheirPart()
        {
            string[] files = { Photo("beach.jpg", 200000) };
            byte[] photo = File.ReadAllBytes(files[0]);
            // Here the photo goes into the existing album with id 1, and the session needs no
            // NewAlbumName.
            UploadContext context = ShutterAPI.PreparePhotoUpload(new MemoryStream(photo), Session("alice@example.com", "<ExistingAlbumId>1</ExistingAlbumId>", files), "1");
            Stream request = context.RequestStream;
            ChunkLog log = new ChunkLog();
            // Swapping the request stream captures exactly what UploadChunk writes; the real
            // stream is kept so that the same bytes can be sent afterwards.
            context.RequestStream = log;
            while (ShutterAPI.UploadChunk(context))
            {
            }

            long head = context.HeadBuffer.LongLength;
            Assert.EndsWith("Content-Type: image/jpeg\r\n\r\n", Encoding.UTF8.GetString(context.HeadBuffer));
            // The body must be the head buffer, the photo unchanged, then the foot buffer, and its
            // length must equal the ContentLength set on the request.
            Assert.Equal(context.HeadBuffer.Concat(photo).Concat(context.FootBuffer), log.ToArray());
            Assert.Equal(context.Request.ContentLength, log.Length);
            // Both the end of the head and the end of the photo must be write ends, so no chunk
            // mixes head bytes with photo bytes or photo bytes with foot bytes.
            Assert.Contains(head, log.Ends);
            Assert.Contains(head + photo.Length, log.Ends);
            Assert.Equal(100, context.PercentComplete);

            // Replaying the captured body into the real stream lets GetUploadResult complete the
            // request as if UploadChunk had written there.
            request.Write(log.ToArray(), 0, (int)log.Length);
            context.RequestStream = request;
            Assert.Equal("ok", ShutterAPI.GetUploadResult(context)["upload"].GetAttribute("status"));
        }

        [Fact]
        public void ResultsListEveryPhotoWithItsMessage()
        {
            XmlDocument session = Session("alice@example.com", string.Empty, "/p/beach.jpg", "/p/dunes.jpg");
            // No upload happens; the messages are set by hand so that only StatusForm's formatting
            // is tested.
            session.SelectSingleNode("//Item[@id='1']").AppendChild(session.CreateElement("UploadMessage")).InnerText = "Added.";
            session.SelectSingleNode("//Item[@id='2']").AppendChild(session.CreateElement("UploadMessage")).InnerText = "Refused.";
            string text = null;
            Drive(() => plugin.ShowResult(null, session), f => f is StatusForm, form =>
            {
                text = Find<TextBox>(form, "infoTextBox").Text;
                form.Close();
            });

            // One line per item, in item order: the original file name, a dash, then the message,
            // and each line ends with a newline.
            Assert.Equal("/p/beach.jpg - Added." + Environment.NewLine + "/p/dunes.jpg - Refused." + Environment.NewLine, text);
        }
    }
}
