// Stand-in for the program's hidden-string table. The real table is not part of the source and is
// not decoded here: every id gives an empty string, which lets the window start. The call sites
// stay as they are, so a name looked up by a hidden id (a grid column, an XML node, a URL part)
// does not match.
namespace Resources2
{
    internal static class StringTable
    {
        internal static string GetString(int id)
        {
            return string.Empty;
        }

        internal static string Get(int id)
        {
            return string.Empty;
        }

        internal static string SawvYmGoRk(int id)
        {
            return string.Empty;
        }
    }
}
