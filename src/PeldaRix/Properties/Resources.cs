/*
 * Gives each image name a property that builds a new 32 by 32 bitmap through Blank. Because every
 * getter calls Blank, reading a property creates a fresh GDI+ object that nothing here keeps or
 * disposes, so the code that reads it owns it.
 */
namespace PeldaRix.Properties
{
    /// <summary>
    /// The images the add-in names. Their art is missing, so each is a blank placeholder bitmap.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The two-argument Bitmap constructor makes a 32 bits-per-pixel ARGB image whose pixels
        /// are all zero, which is fully transparent.
        /// </summary>
        private static System.Drawing.Bitmap Blank()
        {
            return new System.Drawing.Bitmap(32, 32);
        }

        /// <summary>
        /// Expression-bodied, so each read runs Blank again: two reads of addpoint give two
        /// distinct Bitmap objects, and comparing them by reference gives false.
        /// </summary>
        internal static System.Drawing.Bitmap addpoint => Blank();
        internal static System.Drawing.Bitmap opendata => Blank();
        internal static System.Drawing.Bitmap refresh => Blank();
        internal static System.Drawing.Bitmap globe => Blank();
        internal static System.Drawing.Bitmap geocode => Blank();
        internal static System.Drawing.Bitmap geocodekey => Blank();
        internal static System.Drawing.Bitmap pushpin => Blank();
        internal static System.Drawing.Bitmap heatmap => Blank();
        internal static System.Drawing.Bitmap filter => Blank();
        internal static System.Drawing.Bitmap map_edit => Blank();
        internal static System.Drawing.Bitmap printmap => Blank();
        internal static System.Drawing.Bitmap word => Blank();
        internal static System.Drawing.Bitmap imageexport => Blank();
        internal static System.Drawing.Bitmap outlook => Blank();
        internal static System.Drawing.Bitmap ppt => Blank();
        internal static System.Drawing.Bitmap pdf => Blank();
        internal static System.Drawing.Bitmap export => Blank();
        internal static System.Drawing.Bitmap _20161222_143221 => Blank();
        internal static System.Drawing.Bitmap bingsearch => Blank();
        internal static System.Drawing.Bitmap bingsbox => Blank();
        internal static System.Drawing.Bitmap tour => Blank();
        internal static System.Drawing.Bitmap bingcalc => Blank();
        internal static System.Drawing.Bitmap logo => Blank();
        internal static System.Drawing.Bitmap WatermarkFree => Blank();
        internal static System.Drawing.Bitmap def689598__approved => Blank();
        internal static System.Drawing.Bitmap basic1301289__turned => Blank();
    }
}
