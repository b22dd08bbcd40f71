namespace Mediator.Properties
{
    /// <summary>
    /// The images of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Mediator.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap PCMRgimpFullXX
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PCMRgimpFullXX"); }
        }

        internal static global::System.Drawing.Bitmap Down3Left
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Down3Left"); }
        }

        internal static global::System.Drawing.Bitmap Down3Right
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Down3Right"); }
        }
    }
}
