// Stand-in for the host program's plug-in contract: the host cannot be had here.
namespace PublishPlugins
{
    public interface IPublishProgressCallback
    {
        void SetPercentComplete(int percent);
    }
}
