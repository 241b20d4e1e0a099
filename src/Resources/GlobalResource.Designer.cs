namespace DesktopCMS_Pro.Resources
{
    /// <summary>
    /// Strongly typed access to the strings of GlobalResource.resx.
    /// </summary>
    public class GlobalResource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan is null)
                    resourceMan = new global::System.Resources.ResourceManager("DesktopCMS_Pro.Resources.GlobalResource", typeof(GlobalResource).Assembly);
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string ItemNotReceivedBoxTitle => ResourceManager.GetString("ItemNotReceivedBoxTitle", Culture);

        public static string ItemNotReceivedBoxDetail => ResourceManager.GetString("ItemNotReceivedBoxDetail", Culture);
    }
}
