// Stand-in for the host program, which cannot be had here; it does the host's part and no more.
// It builds the session document from the photo files named on its command line, keeps the
// plug-in's persistent document in persist.xml in the working directory, and drives the plug-in:
// the settings dialog, one PublishItem per photo, then the results dialog.
// Use: PublishHost.exe PHOTO [PHOTO ...]
using System;
using System.IO;
using System.Xml;
using DorleLia;
using PublishPlugins;

namespace PublishHost
{
    class Program : IPublishProgressCallback
    {
        private const string PersistPath = "persist.xml";

        public void SetPercentComplete(int percent)
        {
            Console.WriteLine("{0}%", percent);
        }

        [STAThread]
        static void Main(string[] args)
        {
            XmlDocument sessionXml = new XmlDocument();
            XmlNode itemSet = sessionXml.AppendChild(sessionXml.CreateElement("PhotoGalleryPublishSession")).AppendChild(sessionXml.CreateElement("ItemSet"));
            for (int i = 0; i < args.Length; i++)
            {
                XmlElement item = sessionXml.CreateElement("Item");
                item.SetAttribute("id", (i + 1).ToString());
                item.AppendChild(sessionXml.CreateElement("OriginalFileName")).InnerText = args[i];
                itemSet.AppendChild(item);
            }

            XmlDocument persistXml = new XmlDocument();
            if (File.Exists(PersistPath))
            {
                persistXml.Load(PersistPath);
            }

            IPublishPlugin plugin = new DorleLiaPlugin();
            if (plugin.ShowConfigurationSettings(null, sessionXml, persistXml))
            {
                for (int i = 0; i < args.Length; i++)
                {
                    using (FileStream stream = File.OpenRead(args[i]))
                    {
                        PublishResult result = plugin.PublishItem(null, (i + 1).ToString(), stream, sessionXml, new Program());
                        Console.WriteLine("{0}: {1}", args[i], result);
                    }
                }
                plugin.ShowResult(null, sessionXml);
            }
            persistXml.Save(PersistPath);
        }
    }
}
