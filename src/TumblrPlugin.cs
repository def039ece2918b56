/*
 * Implements the gallery's publish plug-in. The host shows the settings dialog, which stores a
 * remembered login in persistXml, and the typed login builds a shared Tumblr client; then
 * PublishItem posts each photo and LaunchPublishResults opens the blog. The static client is the
 * only state kept between calls, so ShowConfigurationSettings must return true first in the same
 * process.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using Microsoft.WindowsLive.PublishPlugins;

using Tumblr.API;

using TumblrPlugin.Session;
using TumblrPlugin.Settings;

namespace TumblrPlugin
{
    public class TumblrPlugin: IPublishPlugin
    {
        private static TumblrApi _tumblrApi ;
        public bool ShowConfigurationSettings(IWin32Window parentWindow, XmlDocument sessionXml, XmlDocument persistXml, IPublishProperties publishProperties)
        {
            SettingsForm settingsForm = new SettingsForm(persistXml);
            DialogResult dialogResult = settingsForm.ShowDialog(parentWindow);

            if (dialogResult == DialogResult.OK)
            {
                // Uses the login typed in the dialog; persistXml holds it only when remembered.
                AccountSettings account = settingsForm.Account;

                _tumblrApi = new TumblrApi( new Account(account.Email, account.Password) );

                return true;
            }

            return false;
        }

        public bool PublishItem(IWin32Window parentWindow, string mediaObjectId, Stream stream, XmlDocument sessionXml, IPublishProperties publishProperties, IPublishProgressCallback callback, EventWaitHandle cancelEvent)
        {
            PhotoGalleryPublishSession photoGalleryPublishSession = PhotoGalleryPublishSession.Deserialize(sessionXml);

            // The host calls once for each item: posts the item whose id is mediaObjectId, and
            // returns false when the reply's code is not 201 (Created).
            foreach (PhotoGalleryPublishItem item in photoGalleryPublishSession.ItemSet)
            {
                if (item.Id.ToString() != mediaObjectId)
                {
                    continue;
                }

                // The caption falls back to the file name when the title is null or empty.
                PostType.Photo photo =  new PostType.Photo()
                                        {
                                            Caption = string.IsNullOrEmpty(item.Title) ? item.OriginalFileName : item.Title, 
                                            Data =  item.FullFilePath
                                        };

                foreach (string keyword in item.KeywordSet)
                {
                    // Builds a comma list with a trailing comma: the keywords sea and sun give
                    // sea,sun,
                    photo.Tags += keyword + ",";
                }

                Status status = _tumblrApi.PostPhoto(photo);

                if (status.Code != (int)HttpStatusCode.Created)
                {
                    return false;
                }
            }

            return true;
        }

        public bool HasPublishResults(XmlDocument sessionXml)
        {
            return true;
        }

        public void LaunchPublishResults(XmlDocument sessionXml)
        {
            // Fetches the account info on each call and opens the blog URL with the default
            // handler.
            Process.Start(_tumblrApi.GetAccountInfo().TumbleLog.Url);
        }

        public bool HasSummaryInformation(XmlDocument sessionXml)
        {
            return false;
        }

        public void ShowSummaryInformation(IWin32Window parentWindow, XmlDocument sessionXml)
        {
        }
    }
}
