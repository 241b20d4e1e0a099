/*
 * Exposes four embedded PNG images as Bitmap properties; every get reads the manifest resource
 * named DesktopCMS_Pro.Images, the name and .png, and builds a new Bitmap, so each access returns
 * a separate image.
 */
using System.Drawing;

namespace DesktopCMS_Pro.Properties
{
    /// <summary>
    /// The program's images, embedded from Properties\Images (blank placeholders).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap error_32x32 => Load("error_32x32");
        internal static Bitmap warning_32x32 => Load("warning_32x32");
        internal static Bitmap apply_32x32 => Load("apply_32x32");
        internal static Bitmap cancel_16x16 => Load("cancel_16x16");

        private static Bitmap Load(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("DesktopCMS_Pro.Images." + name + ".png"));
        }
    }
}
