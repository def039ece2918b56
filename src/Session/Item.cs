/*
 * Describes one photo in the session XML: its path, names, title, dimensions, size and keywords,
 * which PublishItem turns into a photo post.
 */
#region

using System.Collections.Generic;
using System.Xml.Serialization;

#endregion

namespace TumblrPlugin.Session
{
    using System;

    [Serializable]
    public enum PerceivedType
    {
        /// <summary>
        /// The XML text image maps to Image; any other PerceivedType value in the session makes
        /// XmlSerializer throw while deserializing.
        /// </summary>
        [XmlEnum("image")] Image
    }

    [Serializable]
    public class PhotoGalleryPublishItem
    {
        [XmlAttribute("id")]
        public int Id { get; set; }

        [XmlElement]
        public string FullFilePath { get; set; }

        [XmlElement]
        public string OriginalFileName { get; set; }

        [XmlElement]
        public string OriginalFileExtension { get; set; }

        [XmlElement]
        public PerceivedType PerceivedType { get; set; }

        [XmlElement]
        public string Title { get; set; }

        [XmlElement]
        public int OriginalWidth { get; set; }

        [XmlElement]
        public int OriginalHeight { get; set; }

        [XmlElement]
        public int LengthMS { get; set; }

        [XmlElement]
        public int FileSize { get; set; }

        /// <summary>
        /// Keywords appear as Keyword children of a KeywordSet element, and each one is appended to
        /// the post's tags.
        /// </summary>
        [XmlArrayItem("Keyword")]
        public List<string> KeywordSet { get; set; }
    }
}
