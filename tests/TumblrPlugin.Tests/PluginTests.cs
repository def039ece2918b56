/*
 * Drives the plug-in as the example host does: the login dialog is filled and pressed by code, and
 * the blog stand-in writes its posts into a temporary folder.
 */
using TumblrPlugin.Session;
using TumblrPlugin.Settings;

namespace TumblrPlugin.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;

    using NUnit.Framework;

    [TestFixture]
    public class PluginTests
    {
        /// <summary>
        /// A fresh folder for each test holds the photo and the blog folder, and TearDown deletes
        /// it.
        /// </summary>
        private string _folder;
        private string _photo;

        [SetUp]
        public void SetUp()
        {
            // The random name means each test starts with no earlier posts, so Posts sees only the
            // files made by the current test.
            _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(_folder);
            _photo = Path.Combine(_folder, "photo.png");
            // These bytes only make the photo file exist for the blog's File.Exists check; their
            // content is never read back.
            File.WriteAllBytes(_photo, new byte[] { 137, 80, 78, 71 });
            // This sets the blog folder for the whole process inside this test's folder. The
            // folder is not created here, because PostPhoto creates it on the first post.
            Environment.SetEnvironmentVariable("TUMBLR_BLOG_DIR", Path.Combine(_folder, "blog"));
        }

        [TearDown]
        public void TearDown()
        {
            // The recursive delete removes the photo, the blog folder and every post written
            // during the test.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Calls ShowConfigurationSettings; once the dialog is open, hands its controls to inspect,
        /// fills the login and presses the named button.
        /// </summary>
        private static bool Login(TumblrPlugin plugin, XmlDocument persistXml, bool remember, string button, Action<Func<string, Control>> inspect = null)
        {
            // A Windows Forms timer ticks on this thread's message loop, so its handler can act on
            // the dialog while the ShowConfigurationSettings call at the end is still waiting for
            // it.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // Until a SettingsForm is open, each tick returns at once and polling continues
                // every 100 ms.
                Form form = Application.OpenForms.OfType<SettingsForm>().FirstOrDefault();
                if (form == null)
                {
                    return;
                }

                // The timer stops before the dialog is touched, so each Login call fills and
                // presses at most one dialog.
                timer.Stop();
                // Find searches all nested controls, and Single makes the test fail if a name is
                // missing or appears more than once.
                Func<string, Control> find = name => form.Controls.Find(name, true).Single();
                if (inspect != null)
                {
                    // inspect runs before the fields are filled, so it sees what the dialog loaded
                    // from persistXml.
                    inspect(find);
                }

                find("txtEmail").Text = "me@example.org";
                find("txtPassword").Text = "secret";
                ((CheckBox)find("chkRememberCredentials")).Checked = remember;
                ((Button)find(button)).PerformClick();
            };
            timer.Start();
            // The session document is empty, so only persistXml can affect what the dialog shows.
            // The return value is whatever the pressed button leads to.
            return plugin.ShowConfigurationSettings(null, new XmlDocument(), persistXml, null);
        }

        private XmlDocument Session(params string[] items)
        {
            XmlDocument sessionXml = new XmlDocument();
            // This wraps the given Item fragments in a session with MaxWidth 1024 and MaxHeight
            // 768. For example, Session() gives an empty ItemSet.
            sessionXml.LoadXml("<PhotoGalleryPublishSession><PublishParameters><MaxWidth>1024</MaxWidth><MaxHeight>768</MaxHeight></PublishParameters><ItemSet>"
                + string.Concat(items) + "</ItemSet></PhotoGalleryPublishSession>");
            return sessionXml;
        }

        private static string Item(int id, string path, string title, string perceivedType = "image")
        {
            // Path and title are pasted into the XML as they are. Every item gets the keywords sea
            // and sun and the OriginalFileName photo.
            return "<Item id=\"" + id + "\"><FullFilePath>" + path + "</FullFilePath><OriginalFileName>photo</OriginalFileName><PerceivedType>"
                + perceivedType + "</PerceivedType><Title>" + title + "</Title><KeywordSet><Keyword>sea</Keyword><Keyword>sun</Keyword></KeywordSet></Item>";
        }

        private string[] Posts()
        {
            // The blog names its posts 0001, 0002 and so on, so sorting by path returns them in
            // the order they were published.
            return Directory.GetFiles(Path.Combine(_folder, "blog"), "*.txt").OrderBy(post => post).Select(File.ReadAllText).ToArray();
        }

        [Test]
        public void RememberedLoginIsSavedProtectedAndFillsTheNextDialog()
        {
            TumblrPlugin plugin = new TumblrPlugin();
            XmlDocument persistXml = new XmlDocument();

            // Pressing publishNextButton with remember set returns true. The email is then saved
            // as typed, while the saved password differs from the typed text.
            Assert.IsTrue(Login(plugin, persistXml, true, "publishNextButton"));
            Assert.AreEqual("me@example.org", persistXml.SelectSingleNode("/AccountSettings/Email").InnerText);
            Assert.AreNotEqual("secret", persistXml.SelectSingleNode("/AccountSettings/Password").InnerText);

            string[] shown = null;
            // The second dialog on the same persistXml is cancelled. inspect captures the fields
            // before Login overwrites them, which shows that the stored password is shown again as
            // it was typed.
            Login(plugin, persistXml, true, "publishCancelButton", find => shown = new[] { find("txtEmail").Text, find("txtPassword").Text });
            Assert.AreEqual(new[] { "me@example.org", "secret" }, shown);
        }

        [Test]
        public void LoginNotRememberedIsNotSavedButPublishes()
        {
            TumblrPlugin plugin = new TumblrPlugin();
            XmlDocument persistXml = new XmlDocument();

            Assert.IsTrue(Login(plugin, persistXml, false, "publishNextButton"));
            // When remember is off, nothing is written under AccountSettings, yet the same plug-in
            // instance can still publish with the login it was given.
            Assert.IsNull(persistXml.SelectSingleNode("/AccountSettings/Email"));
            Assert.IsNull(persistXml.SelectSingleNode("/AccountSettings/Password"));
            Assert.IsTrue(plugin.PublishItem(null, "1", null, Session(Item(1, _photo, "Sunset")), null, null, null));
            Assert.AreEqual(1, Posts().Length);
        }

        [Test]
        public void EmptyPersistDocumentOpensEmptyDialogAndCancelReturnsFalse()
        {
            string[] shown = null;
            bool result = Login(new TumblrPlugin(), new XmlDocument(), false, "publishCancelButton", find => shown = new[] { find("txtEmail").Text, find("txtPassword").Text });

            Assert.IsFalse(result);
            // An empty persist document leaves both text boxes empty, and Cancel makes
            // ShowConfigurationSettings return false.
            Assert.AreEqual(new[] { "", "" }, shown);
        }

        [Test]
        public void PublishPostsEachPhotoWithCaptionFallbackAndTags()
        {
            TumblrPlugin plugin = new TumblrPlugin();
            // The Login result is ignored here; only the login the plug-in keeps matters for the
            // publish calls.
            Login(plugin, new XmlDocument(), false, "publishNextButton");

            XmlDocument sessionXml = Session(Item(1, _photo, "Sunset"), Item(2, _photo, ""));

            Assert.IsTrue(plugin.PublishItem(null, "1", null, sessionXml, null, null, null));
            Assert.IsTrue(plugin.PublishItem(null, "2", null, sessionXml, null, null, null));
            // Each keyword is followed by a comma, giving "sea,sun,". Item 2 has an empty title,
            // so its caption falls back to OriginalFileName, which is "photo".
            Assert.AreEqual(new[]
            {
                "Caption: Sunset\nTags: sea,sun,\nPhoto: photo.png\n",
                "Caption: photo\nTags: sea,sun,\nPhoto: photo.png\n"
            }, Posts());
        }

        [Test]
        public void RefusedPostReturnsFalseAndEarlierPostsStay()
        {
            TumblrPlugin plugin = new TumblrPlugin();
            Login(plugin, new XmlDocument(), false, "publishNextButton");
            string missing = Path.Combine(_folder, "missing.png");

            XmlDocument sessionXml = Session(Item(1, _photo, "1"), Item(2, missing, "2"));

            Assert.IsTrue(plugin.PublishItem(null, "1", null, sessionXml, null, null, null));
            // Item 2 points at a file that does not exist, so the blog answers 400 and PublishItem
            // returns false. The post from item 1 stays, leaving one file.
            Assert.IsFalse(plugin.PublishItem(null, "2", null, sessionXml, null, null, null));
            Assert.AreEqual(1, Posts().Length);
        }

        [Test]
        public void SessionWithOtherPerceivedTypeFailsToDeserialize()
        {
            // PerceivedType "video" makes Deserialize throw InvalidOperationException instead of
            // returning a session.
            Assert.Throws<InvalidOperationException>(() => PhotoGalleryPublishSession.Deserialize(Session(Item(1, _photo, "Clip", "video"))));
        }

        [Test]
        public void PasswordIsSavedProtectedAndReadBack()
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(AccountSettings.Serialize(new AccountSettings("me@example.org", "secret", true)));

            Assert.AreNotEqual("secret", xml.SelectSingleNode("/AccountSettings/Password").InnerText);
            // What Serialize stores as protected text, Deserialize turns back into the original
            // password.
            Assert.AreEqual("secret", AccountSettings.Deserialize(xml).Password);
        }

        /// <summary>
        /// One case is not valid Base64 and the other is. Both come back unchanged, so a stored
        /// password that cannot be unprotected is returned as it was written.
        /// </summary>
        [TestCase("not base64!")]
        [TestCase("c2VjcmV0")]
        public void PlainTextPasswordIsReadBackUnchanged(string password)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml("<AccountSettings><Password>" + password + "</Password></AccountSettings>");

            Assert.AreEqual(password, AccountSettings.Deserialize(xml).Password);
        }
    }
}
