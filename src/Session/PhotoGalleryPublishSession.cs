/*
 * Mirrors the session XML passed to PublishItem: a PublishParameters element, plus an ItemSet
 * whose Item children become PhotoGalleryPublishItem objects.
 */
using System.Xml.Serialization;

namespace TumblrPlugin.Session
{
    [XmlRoot("PhotoGalleryPublishSession")]
    public class PhotoGalleryPublishSession : SerializerBase<PhotoGalleryPublishSession>
    {
        [XmlElement]
        public PublishParameters PublishParameters { get; set; }

        [XmlArrayItem("Item")]
        [XmlArray("ItemSet")]
        public PhotoGalleryPublishItem[] ItemSet { get; set; }
    }
}
