/*
 * Serves the background bitmaps from the embedded Resources.resx data through one shared
 * ResourceManager. Each getter fetches the object by name anew on every call.
 */
using System.Drawing;
using System.Resources;

namespace VeldaNia.Peanuts.Properties
{
    /// <summary>
    /// Hintergrundbilder aus Resources.resx
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan = new ResourceManager("VeldaNia.Peanuts.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// A missing name makes GetObject return null, so the property is null; a resource that is
        /// not a bitmap throws InvalidCastException.
        /// </summary>
        internal static Bitmap strips { get { return (Bitmap)resourceMan.GetObject("strips"); } }
        internal static Bitmap hintergrund { get { return (Bitmap)resourceMan.GetObject("hintergrund"); } }
        internal static Bitmap ergebnisse { get { return (Bitmap)resourceMan.GetObject("ergebnisse"); } }
        internal static Bitmap hintergrund_gelb { get { return (Bitmap)resourceMan.GetObject("hintergrund_gelb"); } }
    }
}
