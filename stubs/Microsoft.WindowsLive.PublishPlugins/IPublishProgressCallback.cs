/*
 * Stand-in for the photo gallery host's progress callback; the plug-in calls none of its members.
 */
namespace Microsoft.WindowsLive.PublishPlugins
{
    public interface IPublishProgressCallback
    {
    }
}
