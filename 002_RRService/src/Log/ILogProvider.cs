/*
 * Output sink that Logger passes every LogItem to.
 */
namespace CrossCompileSharing.Log
{
    public interface ILogProvider
    {
        void Write(LogItem logItem);
    }
}
