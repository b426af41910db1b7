using System.Drawing;

namespace CustomReportDownloaderTool.Properties
{
    /// <summary>
    /// The tool's images. The info icon's art is missing: a blank placeholder stands in for it.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap sign_info_icon1
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
