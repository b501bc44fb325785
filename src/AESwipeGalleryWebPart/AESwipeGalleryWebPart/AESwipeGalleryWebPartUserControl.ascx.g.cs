using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AESwipeGallery.AESwipeGalleryWebPart
{
    public partial class AESwipeGalleryWebPart
    {
        protected Literal litContentCss;
        protected Literal litContentJs;
        protected Literal litJsAlerts;
        protected Literal litSwiperContainer;
        protected Literal litVersion;

        /// <summary>
        /// Build the control tree
        /// </summary>
        private void InitializeControl()
        {
            this.litContentCss = new Literal { ID = "litContentCss", EnableViewState = false };
            this.litContentJs = new Literal { ID = "litContentJs", EnableViewState = false };
            this.litJsAlerts = new Literal { ID = "litJsAlerts", EnableViewState = false };
            this.litSwiperContainer = new Literal { ID = "litSwiperContainer" };
            this.litVersion = new Literal { ID = "litVersion" };

            this.Controls.Add(this.litContentCss);
            this.Controls.Add(new LiteralControl("\r\n\r\n"));
            this.Controls.Add(this.litContentJs);
            this.Controls.Add(new LiteralControl("\r\n\r\n"));
            this.Controls.Add(this.litJsAlerts);
            this.Controls.Add(new LiteralControl("\r\n\r\n"));
            this.Controls.Add(this.litSwiperContainer);
            this.Controls.Add(new LiteralControl(@"

<div class='msw-wptooltip msw-wptooltip-inner' style=""display: none;"">
	<span>Custom Tip</span>
	<div>Some description here.</div>
	<a href='javascript:;'>Close</a>
</div>

".Replace("\r\n", "\n").Replace("\n", "\r\n")));
            this.Controls.Add(this.litVersion);
            this.Controls.Add(new LiteralControl("\r\n"));

            this.Load += new EventHandler(Page_Load);
        }
    }
}
