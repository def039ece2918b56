/*
 * Stand-in for the blog service's client. The blog is a folder on this machine, named by the
 * environment variable TUMBLR_BLOG_DIR, else TumblrBlog under the user's local application data.
 * Each photo post copies the photo there, with a text file beside it holding caption and tags.
 */
namespace Tumblr.API
{
    using System;
    using System.IO;

    public class Account
    {
        public Account(string email, string password)
        {
            Email = email;
            Password = password;
        }

        public string Email { get; private set; }

        public string Password { get; private set; }
    }

    public class PostType
    {
        public class Photo
        {
            public string Caption { get; set; }

            /// <summary>Full path of the photo file to post.</summary>
            public string Data { get; set; }

            /// <summary>Comma list of tags.</summary>
            public string Tags { get; set; }
        }
    }

    public class Status
    {
        public Status(int code)
        {
            Code = code;
        }

        public int Code { get; private set; }
    }

    public class TumbleLog
    {
        public string Url { get; set; }
    }

    public class AccountInfo
    {
        public TumbleLog TumbleLog { get; set; }
    }

    public class TumblrApi
    {
        private readonly Account _account;

        public TumblrApi(Account account)
        {
            _account = account;
        }

        private static string BlogFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("TUMBLR_BLOG_DIR");
                return string.IsNullOrEmpty(folder)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TumblrBlog")
                    : Path.GetFullPath(folder);
            }
        }

        /// <summary>
        /// Returns 403 without a login, 400 when the photo file is missing, else 201 once the post
        /// stands in the blog folder.
        /// </summary>
        public Status PostPhoto(PostType.Photo photo)
        {
            if (string.IsNullOrEmpty(_account.Email) || string.IsNullOrEmpty(_account.Password))
            {
                return new Status(403);
            }

            if (!File.Exists(photo.Data))
            {
                return new Status(400);
            }

            string folder = BlogFolder;
            Directory.CreateDirectory(folder);
            string post = Path.Combine(folder, (Directory.GetFiles(folder, "*.txt").Length + 1).ToString("D4"));
            File.Copy(photo.Data, post + Path.GetExtension(photo.Data));
            File.WriteAllText(post + ".txt", "Caption: " + photo.Caption + "\nTags: " + photo.Tags + "\nPhoto: " + Path.GetFileName(photo.Data) + "\n");

            return new Status(201);
        }

        public AccountInfo GetAccountInfo()
        {
            return new AccountInfo { TumbleLog = new TumbleLog { Url = new Uri(BlogFolder + Path.DirectorySeparatorChar).AbsoluteUri } };
        }
    }
}
