// Stand-in for the host program's plug-in contract: the host cannot be had here, so this holds what
// the plug-in and the host stand-in need of it, nothing more.
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace PublishPlugins
{
    public interface IPublishPlugin
    {
        bool ShowConfigurationSettings(IWin32Window parentWindow, XmlDocument sessionXml, XmlDocument persistXml);
        PublishResult PublishItem(IWin32Window parentWindow, string mediaObjectId, Stream stream, XmlDocument sessionXml, IPublishProgressCallback callback);
        void ShowResult(IWin32Window parentWindow, XmlDocument sessionXml);
    }
}
