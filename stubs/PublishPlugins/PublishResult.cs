// Stand-in for the host program's plug-in contract: the host cannot be had here.
namespace PublishPlugins
{
    public enum PublishResult
    {
        Completed,
        Failed
    }
}
