// Stand-in for SharePoint, the host program, which can't be had here: only what the web part calls.
namespace Microsoft.SharePoint
{
    /// <summary>The context of the request: in SharePoint, the host sets it; here it is a site at "/" until whoever hosts the web part sets another.</summary>
    public class SPContext
    {
        public static SPContext Current { get; set; } = new SPContext { Site = new SPSite { ServerRelativeUrl = "/" } };

        public SPSite Site { get; set; }
    }

    /// <summary>A site collection.</summary>
    public class SPSite
    {
        public string ServerRelativeUrl { get; set; }
    }
}
