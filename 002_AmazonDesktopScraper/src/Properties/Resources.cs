/*
 * Exposes three icons embedded as manifest resources of this assembly. Each property access reads
 * a fresh resource stream and builds a new Icon.
 */
using System.Drawing;
using System.IO;

namespace AmazonDesktopScraper.Properties
{
    /// <summary>
    /// The icons embedded in the program from Resources/*.ico.
    /// </summary>
    internal static class Resources
    {
        internal static Icon AmazonScraper { get { return LoadIcon("AmazonScraper.ico"); } }

        internal static Icon _125 { get { return LoadIcon("125.ico"); } }

        internal static Icon _220 { get { return LoadIcon("220.ico"); } }

        private static Icon LoadIcon(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream(name))
            {
                return new Icon(stream);
            }
        }
    }
}
