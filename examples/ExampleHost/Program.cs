/*
 * Example host: does the photo gallery program's part. It loads the session and persist XML, opens
 * the plug-in's login dialog, saves the persist XML, publishes each item of the session by its id and
 * opens the results.
 * Usage: ExampleHost.exe <session.xml> <persist.xml>
 */
namespace ExampleHost
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Xml;

    using Microsoft.WindowsLive.PublishPlugins;

    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // Any argument count other than two prints the usage line and exits with code 2, which
            // is distinct from the 0 returned both on success and when the dialog is declined.
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: ExampleHost.exe <session.xml> <persist.xml>");
                return 2;
            }

            XmlDocument sessionXml = new XmlDocument();
            sessionXml.Load(args[0]);
            XmlDocument persistXml = new XmlDocument();
            // On a first run the persist file may not exist yet. The document then stays empty for
            // the plug-in, and the Save call further down creates the file.
            if (File.Exists(args[1]))
            {
                persistXml.Load(args[1]);
            }

            IPublishPlugin plugin = new TumblrPlugin.TumblrPlugin();
            // No parent window or properties are passed. persistXml is the same document that is
            // saved below, so anything the plug-in writes into it during the dialog reaches disk.
            bool configured = plugin.ShowConfigurationSettings(null, sessionXml, persistXml, null);
            Console.WriteLine("ShowConfigurationSettings: " + configured);
            // A false result ends the run with code 0 before Save, so the persist file on disk is
            // left as it was.
            if (!configured)
            {
                return 0;
            }

            persistXml.Save(args[1]);
            // Items are selected by path in the session XML and published one by one through their
            // id attribute. No stream, callback or cancel handle is given, and a false result is
            // only printed, so the later items are still tried.
            foreach (XmlElement item in sessionXml.SelectNodes("/PhotoGalleryPublishSession/ItemSet/Item"))
            {
                string id = item.GetAttribute("id");
                Console.WriteLine("PublishItem " + id + ": " + plugin.PublishItem(null, id, null, sessionXml, null, null, null));
            }

            bool hasResults = plugin.HasPublishResults(sessionXml);
            Console.WriteLine("HasPublishResults: " + hasResults);
            if (hasResults)
            {
                try
                {
                    // Only a Win32Exception is caught here, so a failure to open the results is
                    // printed and the summary step still runs. Any other exception ends the
                    // program.
                    plugin.LaunchPublishResults(sessionXml);
                    Console.WriteLine("LaunchPublishResults: done");
                }
                catch (Win32Exception e)
                {
                    Console.WriteLine("LaunchPublishResults failed: " + e.Message);
                }
            }

            bool hasSummary = plugin.HasSummaryInformation(sessionXml);
            Console.WriteLine("HasSummaryInformation: " + hasSummary);
            if (hasSummary)
            {
                plugin.ShowSummaryInformation(null, sessionXml);
            }

            return 0;
        }
    }
}
