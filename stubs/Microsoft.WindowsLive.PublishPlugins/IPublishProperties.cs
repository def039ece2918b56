/*
 * Stand-in for the photo gallery host's publish properties; the plug-in calls none of its members.
 */
namespace Microsoft.WindowsLive.PublishPlugins
{
    public interface IPublishProperties
    {
    }
}
