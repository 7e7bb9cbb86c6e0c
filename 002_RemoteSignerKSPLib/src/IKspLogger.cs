/*
 * Declares a logging contract that takes debug messages and can be closed.
 */
namespace RemoteSignerKSPLib
{
    public interface IKspLogger 
    {
        void debug(string message);
        void close();
    }
}
