using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using PublishPlugins;

namespace DorleLia
{
    /// <summary>
    /// The publish plug-in that the host calls: it joins the account dialog, the chunked upload and the results dialog.
    /// </summary>
    public class DorleLiaPlugin : IPublishPlugin
    {
        /// <summary>
        /// Shows the account and album dialog, modal to the host's window.
        /// </summary>
        /// <returns>True if the user confirmed an album, false if the dialog was cancelled</returns>
        public bool ShowConfigurationSettings(IWin32Window parentWindow, XmlDocument sessionXml, XmlDocument persistXml)
        {
            // SettingsForm reads PluginSettings/Username and PluginSettings/Email without checking
            // that they exist; the host's document is empty the first time.
            if (persistXml["PluginSettings"] == null)
            {
                persistXml.AppendChild(persistXml.CreateElement("PluginSettings"));
            }
            foreach (string name in new string[] { "Username", "Email" })
            {
                if (persistXml["PluginSettings"][name] == null)
                {
                    persistXml["PluginSettings"].AppendChild(persistXml.CreateElement(name));
                }
            }

            using (SettingsForm settingsForm = new SettingsForm())
            {
                settingsForm.SessionXml = sessionXml;
                settingsForm.PersistentXml = persistXml;
                return settingsForm.ShowDialog(parentWindow) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Uploads one photo in chunks, reporting the percent done after each chunk, and records the
        /// site's message in the item's UploadMessage.
        /// </summary>
        public PublishResult PublishItem(IWin32Window parentWindow, string mediaObjectId, Stream stream, XmlDocument sessionXml, IPublishProgressCallback callback)
        {
            string status;
            string message;
            try
            {
                UploadContext context = ShutterAPI.PreparePhotoUpload(stream, sessionXml, mediaObjectId);
                bool more;
                do
                {
                    more = ShutterAPI.UploadChunk(context);
                    callback.SetPercentComplete(context.PercentComplete);
                }
                while (more);

                XmlElement reply = ShutterAPI.GetUploadResult(context)["upload"];
                status = reply.GetAttribute("status");
                message = reply["message"].InnerText;
                if (reply["album_id"] != null)
                {
                    // PreparePhotoUpload leaves ExistingAlbumId empty when it creates a new album;
                    // filling it sends the later photos of the session into that album.
                    sessionXml.LastChild["ExistingAlbumId"].InnerText = reply["album_id"].InnerText;
                }
            }
            catch (Exception ex)
            {
                // StatusForm reads UploadMessage for every item, so a failed upload still gets one.
                status = "fail";
                message = ex.Message;
            }

            XmlNode item = sessionXml.SelectSingleNode(string.Format("/PhotoGalleryPublishSession/ItemSet/Item[@id='{0}']", mediaObjectId));
            XmlElement uploadMessage = sessionXml.CreateElement("UploadMessage");
            uploadMessage.InnerText = message;
            item.AppendChild(uploadMessage);

            return status == "ok" ? PublishResult.Completed : PublishResult.Failed;
        }

        /// <summary>
        /// Shows what happened to each photo of the session.
        /// </summary>
        public void ShowResult(IWin32Window parentWindow, XmlDocument sessionXml)
        {
            StatusForm.DisplayResults(parentWindow, sessionXml);
        }
    }
}
