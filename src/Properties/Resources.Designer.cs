namespace MiniERP.Properties
{
    /// <summary>
    /// Resources.resx 中图片资源的强类型访问
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("MiniERP.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap question
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("question"); }
        }
    }
}
