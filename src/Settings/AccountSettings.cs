/*
 * Holds the login saved by the settings dialog and converts it to and from XML. The password is
 * written to a Password element only after being encrypted with Windows DPAPI for the current user
 * and then Base64-encoded.
 */
#region

using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using TumblrPlugin;

#endregion

namespace TumblrPlugin.Settings
{
    [System.Serializable]
    public class AccountSettings : SerializerBase<AccountSettings>
    {
        /// <summary>
        /// The dialog builds the typed login with this constructor; it saves it only when the
        /// remember box is checked, otherwise a default instance with no email or password and false.
        /// </summary>
        public AccountSettings(string email, string password, bool rememberCredentials)
        {
            Email = email;
            Password = password;
            RememberCredentials = rememberCredentials;
        }

        public AccountSettings()
        {
        }

        [XmlElement]
        public string Email { get; set; }

        /// <summary>
        /// Kept out of the XML so the plain text is not serialized; ProtectedPassword carries the
        /// value instead.
        /// </summary>
        [XmlIgnore]
        public string Password { get; set; }

        [XmlElement("Password")]
        public string ProtectedPassword
        {
            get { return Protect(Password); }
            set { Password = Unprotect(value); }
        }

        private static string Protect(string value)
        {
            // A null password gives a null element value, which XmlSerializer omits, so Password
            // stays null after reading back.
            if (value == null)
            {
                return null;
            }

            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        private static string Unprotect(string value)
        {
            // Text that is not Base64 or that this user cannot decrypt, such as a plain-text
            // password, is returned unchanged and becomes Password.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                return value;
            }
            catch (CryptographicException)
            {
                return value;
            }
        }

        [XmlElement]
        public bool RememberCredentials { get; set; }
    }
}
