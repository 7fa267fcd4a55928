namespace Alvovio.VPro.VProCustomRE.Properties
{
    /// <summary>The resources of VProCustomRE: its window icon.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Alvovio.VPro.VProCustomRE.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon App
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("App"); }
        }
    }
}
