/*
 * Holds the maximum width and height from the session's PublishParameters element, read as
 * integers.
 */
#region

using System;
using System.Xml.Serialization;

#endregion

namespace TumblrPlugin.Session
{
    [Serializable]
    public class PublishParameters
    {
        [XmlElement]
        public int MaxWidth { get; set; }
        [XmlElement]
        public int MaxHeight { get; set; }
    }
}
