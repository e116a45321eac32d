/*
 * Gives typed access to three bitmaps. Each is read by name through one ResourceManager, which is
 * created on first use and then kept in a static field for every later read.
 */
namespace RalvaTra.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RalvaTra.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap Loading
        {
            // GetObject returns null when the resources hold no entry of that name, and casting
            // null to Bitmap gives null, so a missing image surfaces here as null rather than as
            // an exception.
            get { return ((Bitmap)(ResourceManager.GetObject("Loading"))); }
        }

        internal static Bitmap smartphone
        {
            get { return ((Bitmap)(ResourceManager.GetObject("smartphone"))); }
        }

        internal static Bitmap telephone
        {
            get { return ((Bitmap)(ResourceManager.GetObject("telephone"))); }
        }
    }
}
