// Stand-in for the helper that the delegate binder calls before its own work; it does nothing.
namespace Stubs
{
    internal static class NoOpHelper
    {
        internal static void DoNothing()
        {
        }
    }
}
