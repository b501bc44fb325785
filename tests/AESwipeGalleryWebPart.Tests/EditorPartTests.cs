/*
 * Checks the gallery's editor part without a page: a helper hands it a web part and runs its
 * initialisation by reflection. The tests then fill its controls with SyncChanges, edit them, save
 * with ApplyChanges and read the web part back, or render the part to check the licence footer.
 * Controls are found by CSS class.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ALTEVEL.classes;
using Xunit;
using GalleryWebPart = AESwipeGallery.AESwipeGalleryWebPart.AESwipeGalleryWebPart;

namespace AESwipeGalleryWebPart.Tests
{
    public class EditorPartTests
    {
        /// <summary>
        /// Does the editor zone's part: hands the editor part its web part and initialises it
        /// </summary>
        private static AESwipeGalleryEditorPart Edit(GalleryWebPart webPart)
        {
            AESwipeGalleryEditorPart part = new AESwipeGalleryEditorPart();
            // Sets the non-public webPartToEdit field of the EditorPart base before OnInit runs,
            // so initialisation can reach the web part.
            typeof(EditorPart).GetField("webPartToEdit", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(part, webPart);
            // The method is looked up on the runtime type, so an OnInit override in the editor
            // part is found.
            part.GetType().GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(part, new object[] { EventArgs.Empty });
            return part;
        }

        private static T Find<T>(EditorPart part, string cssClass) where T : WebControl
        {
            // Searches direct children only and matches one space-separated CssClass token; Single
            // throws if no control or several controls match.
            return part.Controls.OfType<T>().Single(c => c.CssClass.Split(' ').Contains(cssClass));
        }

        private static string Render(EditorPart part)
        {
            StringWriter writer = new StringWriter();
            part.RenderControl(new HtmlTextWriter(writer));
            return writer.ToString();
        }

        [Fact]
        public void ShowsTheSettingsAndSavesThemBack()
        {
            GalleryWebPart webPart = new GalleryWebPart { ListName = "Holiday Photos", SwipeWidth = 640, SwipeBorderStyle = 3, EnableSlideShow = true };
            AESwipeGalleryEditorPart part = Edit(webPart);

            part.SyncChanges();
            Assert.Equal("Holiday Photos", Find<TextBox>(part, "msw_tbListName").Text);
            Assert.Equal("640", Find<TextBox>(part, "msw_tbWidth").Text);
            Assert.Equal("3", Find<DropDownList>(part, "msw_ddlBorderStyle").SelectedValue);
            Assert.True(Find<CheckBox>(part, "msw_cbEnableSlideShow").Checked);

            Find<TextBox>(part, "msw_tbListName").Text = "  Team Photos ";
            Find<TextBox>(part, "msw_tbWidth").Text = " 800 ";
            Find<DropDownList>(part, "msw_ddlBorderStyle").SelectedValue = "0";
            Find<CheckBox>(part, "msw_cbEnableSlideShow").Checked = false;
            // The padding typed above is expected back trimmed, and 800 is read from " 800 ".
            Assert.True(part.ApplyChanges());

            Assert.Equal("Team Photos", webPart.ListName);
            Assert.Equal(800, webPart.SwipeWidth);
            Assert.Equal(0, webPart.SwipeBorderStyle);
            Assert.False(webPart.EnableSlideShow);
            // Height and easing were never set here, so these check that ApplyChanges keeps a new
            // web part's starting values.
            Assert.Equal(300, webPart.SwipeHeight);
            Assert.Equal(20, webPart.SwipeEasingEffect);
        }

        [Fact]
        public void SavesZeroForAWidthThatIsNotANumber()
        {
            GalleryWebPart webPart = new GalleryWebPart();
            AESwipeGalleryEditorPart part = Edit(webPart);
            part.SyncChanges();

            Find<TextBox>(part, "msw_tbWidth").Text = "wide";
            // Text that is no whole number saves as 0, as SafeToNum also returns.
            part.ApplyChanges();

            Assert.Equal(0, webPart.SwipeWidth);
        }

        [Fact]
        public void FooterShowsTheLicenceInfoOrAlert()
        {
            // Each case sets only one licence string on a fresh web part, and only that string's
            // div may appear.
            string html = Render(Edit(new GalleryWebPart { gs_licenseInfo = "30 day Evaluation period: 12 days left." }));
            Assert.Contains("<div class=\"msw_editorpart_licinfo\">30 day Evaluation period: 12 days left.</div>", html);
            Assert.DoesNotContain("msw_editorpart_licalert", html);

            html = Render(Edit(new GalleryWebPart { gs_licenseAlert = "30 day Evaluation period has expired!" }));
            Assert.Contains("<div class=\"msw_editorpart_licalert\">30 day Evaluation period has expired!</div>", html);
            Assert.DoesNotContain("msw_editorpart_licinfo", html);
        }
    }
}
