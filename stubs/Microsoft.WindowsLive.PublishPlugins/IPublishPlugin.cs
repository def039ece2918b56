/*
 * Stand-in for the photo gallery host's publish plug-in interface: the host creates the plug-in and
 * calls it through these methods.
 */
namespace Microsoft.WindowsLive.PublishPlugins
{
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;

    public interface IPublishPlugin
    {
        bool ShowConfigurationSettings(IWin32Window parentWindow, XmlDocument sessionXml, XmlDocument persistXml, IPublishProperties publishProperties);

        bool PublishItem(IWin32Window parentWindow, string mediaObjectId, Stream stream, XmlDocument sessionXml, IPublishProperties publishProperties, IPublishProgressCallback callback, EventWaitHandle cancelEvent);

        bool HasPublishResults(XmlDocument sessionXml);

        void LaunchPublishResults(XmlDocument sessionXml);

        bool HasSummaryInformation(XmlDocument sessionXml);

        void ShowSummaryInformation(IWin32Window parentWindow, XmlDocument sessionXml);
    }
}
