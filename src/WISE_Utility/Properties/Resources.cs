namespace WISE_Utility.Properties
{
    using System.Drawing;

    /// <summary>
    /// The images of the window. Their art is not in the source, so each one is a blank,
    /// transparent placeholder.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap upload { get { return Blank(); } }
        internal static Bitmap download { get { return Blank(); } }
        internal static Bitmap updating { get { return Blank(); } }
        internal static Bitmap DevicetoDevice { get { return Blank(); } }
        internal static Bitmap PCtoDevice { get { return Blank(); } }
        internal static Bitmap BackupRule { get { return Blank(); } }
        internal static Bitmap FolderOpen_7140_24 { get { return Blank(); } }

        static Bitmap Blank()
        {
            return new Bitmap(24, 24);
        }
    }
}
