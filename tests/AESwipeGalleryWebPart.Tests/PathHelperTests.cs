/*
 * Checks the script and stylesheet tags PathHelper writes for site-relative and absolute
 * addresses.
 */
using ALTEVEL.Utilities;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Xunit;

namespace AESwipeGalleryWebPart.Tests
{
    public class PathHelperTests
    {
        [Fact]
        public void JoinsAssetsOntoTheSiteCollectionAndWritesAbsoluteUrlsAsGiven()
        {
            // SPContext.Current is static, so this site stays set for later code.
            SPContext.Current = new SPContext { Site = new SPSite { ServerRelativeUrl = "/sites/team" } };

            // ConcatUrls builds the relative path, and AddJsScript with false joins it onto
            // /sites/team with one slash.
            Assert.Equal("<script type=\"text/javascript\" src=\"/sites/team/Lists/AESwipeGalleryAssets/v14/myapp.js\"></script>",
                GenUtil.PathHelper.AddJsScript(SPUtility.ConcatUrls("Lists/AESwipeGalleryAssets", "v14/myapp.js"), false));
            Assert.Equal("<link rel=\"stylesheet\" type=\"text/css\" href=\"https://cdn.example.com/gallery.css\" />",
                GenUtil.PathHelper.AddCssLink("https://cdn.example.com/gallery.css", true));
        }
    }
}
