/*
 * Strongly typed access to images stored as resources of this assembly under the base name
 * App.Buffers.ImageResources. Each getter looks its object up by a name taken from StringResources
 * and casts it to Bitmap.
 */
namespace App.Buffers
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using App.Localization;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    internal class ImageResources
    {
        private static ResourceManager resourceMan;
        /// <summary>
        /// When left null, the ResourceManager looks up objects with the current UI culture.
        /// </summary>
        private static CultureInfo resourceCulture;

        internal ImageResources()
        {
        }

        internal static Bitmap GetContactImage() {
            return (Bitmap)ImageResources.ResourceManager.GetObject(StringResources.GetString166(), ImageResources.resourceCulture);
        }

        internal static Bitmap GetWebsiteImage() {
            return (Bitmap)ImageResources.ResourceManager.GetObject(StringResources.GetString167(), ImageResources.resourceCulture);
        }

        internal static Bitmap GetSplashImage() {
            return (Bitmap)ImageResources.ResourceManager.GetObject(StringResources.GetString168(), ImageResources.resourceCulture);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                // Creates the manager on first use and reuses it afterwards; there is no lock
                // around this check.
                if (object.ReferenceEquals(ImageResources.resourceMan, null))
                {
                    ImageResources.resourceMan = new ResourceManager("App.Buffers.ImageResources", typeof(ImageResources).Assembly);
                }
                return ImageResources.resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return ImageResources.resourceCulture;
            }
            // Setting this changes the culture used by every later image lookup.
            set
            {
                ImageResources.resourceCulture = value;
            }
        }
    }
}
