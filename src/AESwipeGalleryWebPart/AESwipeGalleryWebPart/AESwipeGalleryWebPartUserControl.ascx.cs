/*
 * Renders a SharePoint swipe-gallery web part. Its settings are stored as shared personalization
 * and edited through a custom editor part. On each request it emits stylesheet links, script tags
 * and a container div whose sg-attr-* attributes pass the gallery settings to client-side script.
 * OnInit builds the literal controls and runs the license check, so gs_licenseAlert and
 * gs_licenseInfo are set before Page_Load fills the literals. The license check can write
 * InstallDate back to shared personalization the first time it runs.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using System.ComponentModel;
using Microsoft.SharePoint.Utilities;
using ALTEVEL.classes;
using ALTEVEL.Utilities;
using System.Configuration;

namespace AESwipeGallery.AESwipeGalleryWebPart
{
    [ToolboxItemAttribute(false)]
    public partial class AESwipeGalleryWebPart : WebPart
    {
        #region Variables

        /// <summary>
        /// Default list name, emitted as sg-attr-listname until personalization overrides it.
        /// </summary>
        private string _ListName = "AESwipeGalleryDefaultImages";

        private bool _HideSwipeTip = false;
        private bool _HideDotPager = false;
        /// <summary>
        /// These numeric mode codes are not interpreted in this class; they are written into the
        /// container attributes as their ToString text.
        /// </summary>
        private int _SwipeBorderStyle = 1;
        private int _CaptionDisplayMode = 0;
        private int _SwipeDirection = 0;
        private int _SwipeCursor = 1;
        private int _SwipeType = 0;


        /// <summary>
        /// Timing and distance defaults are passed through without any range check, so any
        /// personalized integer reaches the markup unchanged.
        /// </summary>
        private int _SwipeSnapDistance = 20;
        private int _SwipeDuration = 750;
        private int _SwipeEasingEffect = 20;

        /// <summary>
        /// Pixel size that LoadCss applies to the viewport, the swipe strip, each panel and each
        /// image of this instance only.
        /// </summary>
        private int _SwipeWidth = 500;
        private int _SwipeHeight = 300;

        private bool _ShowArrows = false;
        private bool _FadeArrows = false;

        /// <summary>
        /// Slideshow settings are only emitted as attributes: the two booleans become 1 or 0, and
        /// the two integers are written as plain numbers.
        /// </summary>
        private bool _EnableSlideShow = false;
        private bool _SlideShowPauseOnHover = true;
        private int _SlideShowAutoStart = 100;
        private int _SlideShowTime = 4000;
 
        #endregion


        #region Get set Variables

        /// <summary>
        /// Properties in this region use Shared scope, so each has one value for all users, and
        /// WebBrowsable(false) keeps them out of the generic property pane. When LicenseKey is
        /// empty, ValidateLicenseInfo falls back to the AESG appSetting and then the AEWB
        /// appSetting.
        /// </summary>
        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public string LicenseKey { get; set; }

        /// <summary>
        /// Holds a yyyyMMddhhmmss stamp that ValidateLicenseInfo writes on first run. The
        /// evaluation countdown is measured from it, and a value that does not parse in that format
        /// produces an eval-check alert.
        /// </summary>
        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public string InstallDate { get; set; }

        /// <summary>
        /// When this is empty, LoadSwiperContainer hands GenUtil.NVL the site collection's
        /// server-relative URL along with it for sg-attr-weburl.
        /// </summary>
        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public string WebServerRelUrl { get; set; }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public string ListName { get { return _ListName; } set { _ListName = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public string ViewName { get; set; }


        /// <summary>
        /// LoadCss emits this link after the base myapp.css, so its rules come later in the page
        /// than the base ones.
        /// </summary>
        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public string ExtraCssUrl { get; set; }

        /// <summary>
        /// LoadCss inserts this text verbatim inside a style element.
        /// </summary>
        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public string ExtraCssInline { get; set; }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public bool HideSwipeTip { get { return _HideSwipeTip; } set { _HideSwipeTip = value; } }
        
        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public bool HideDotPager { get { return _HideDotPager; } set { _HideDotPager = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public int SwipeBorderStyle { get { return _SwipeBorderStyle; } set { _SwipeBorderStyle = value; } }
        
        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public int CaptionDisplayMode { get { return _CaptionDisplayMode; } set { _CaptionDisplayMode = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public int SwipeDirection { get { return _SwipeDirection; } set { _SwipeDirection = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public int SwipeCursor { get { return _SwipeCursor; } set { _SwipeCursor = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public int SwipeType { get { return _SwipeType; } set { _SwipeType = value; } }


        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public int SwipeSnapDistance { get { return _SwipeSnapDistance; } set { _SwipeSnapDistance = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public int SwipeDuration { get { return _SwipeDuration; } set { _SwipeDuration = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public int SwipeEasingEffect { get { return _SwipeEasingEffect; } set { _SwipeEasingEffect = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public int SwipeWidth { get { return _SwipeWidth; } set { _SwipeWidth = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public int SwipeHeight { get { return _SwipeHeight; } set { _SwipeHeight = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public bool ShowArrows { get { return _ShowArrows; } set { _ShowArrows = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public bool FadeArrows { get { return _FadeArrows; } set { _FadeArrows = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public bool EnableSlideShow { get { return _EnableSlideShow; } set { _EnableSlideShow = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public bool SlideShowPauseOnHover { get { return _SlideShowPauseOnHover; } set { _SlideShowPauseOnHover = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public int SlideShowAutoStart { get { return _SlideShowAutoStart; } set { _SlideShowAutoStart = value; } }

        [Personalizable(PersonalizationScope.Shared),
        WebBrowsableAttribute(false)]
        public int SlideShowTime { get { return _SlideShowTime; } set { _SlideShowTime = value; } }

        #endregion

        /// <summary>
        /// Both are reset and then set by ValidateLicenseInfo during OnInit. Page_Load turns a
        /// non-empty gs_licenseAlert into a delayed browser alert.
        /// </summary>
        public string gs_licenseInfo;
        public string gs_licenseAlert;


        /// <summary>
        /// Keeps the base editor parts and adds one AESwipeGalleryEditorPart. Its ID is built from
        /// this part's ID, so each gallery on a page gets a distinct editor ID.
        /// </summary>
        public override System.Web.UI.WebControls.WebParts.EditorPartCollection CreateEditorParts()
        {
            // Create an array of custom editor part controls and pass it into the constructor of a new EditorPartCollection                  
            return new EditorPartCollection(base.CreateEditorParts(),
            new[]
            {
                new AESwipeGalleryEditorPart{ ID = this.ID  + "_swipeGalleryEditorPart", Title = "Swipe Gallery Settings" }
            });
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Must run first: Page_Load writes into the literals created here, and
            // InitializeControl also attaches Page_Load to the Load event.
            this.InitializeControl();

            // Runs before Load, so the license fields are ready when Page_Load checks
            // gs_licenseAlert.
            this.ValidateLicenseInfo(); 
        }

        /// <summary>
        /// Page load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Each step fills its own literal. The on-page order (CSS, scripts, alerts, container,
            // version) is fixed by the order in which InitializeControl added the literals, not by
            // this call order.
            LoadCss();
            LoadJs();
            LoadSwiperContainer();

            // Nothing stops rendering here: the gallery markup is still emitted, and the alert
            // only adds a script.
            if (!GenUtil.IsNull(this.gs_licenseAlert))
                CreateJsAlert("AESwipeGallery Web Part: " + this.gs_licenseAlert);

            // Writes the version into a hidden div, so it appears in the page source without being
            // displayed.
            this.litVersion.Text = string.Format("<div style='display: none;'>AESG_VERSION_NUMBER: {0}</div>", "1.4");

        }

        /// <summary>
        /// Fills a markup template by plain string replacement of @{name} tokens. The outer div ID
        /// is div_sg_ plus the part ID; for example, ID g_1 gives div_sg_g_1, which LoadCss also
        /// builds to scope its size rules.
        /// </summary>
        private void LoadSwiperContainer()
        {
            string content = @"
<div id=""@{divid1}"" class=""swipe_container"" sg-attr-wpid=""@{wpid}"" sg-attr-viewname=""@{viewname}"" sg-attr-weburl=""@{weburl}"" sg-attr-listname=""@{listname}"" sg-attr-hideswipetip='@{hideswipetip}' sg-attr-hidedotpager='@{hidedotpager}' sg-attr-borderstyle='@{borderstyle}' sg-attr-captiondisplaymode='@{captiondisplaymode}' sg-attr-swipedirection='@{swipedirection}' sg-attr-swipetype='@{swipetype}' sg-attr-swipesnapdistance='@{swipesnapdistance}' sg-attr-swipeduration='@{swipeduration}' sg-attr-swipeeasingeffect='@{swipeeasingeffect}' sg-attr-showarrows='@{showarrows}' sg-attr-fadearrows='@{fadearrows}' sg-attr-swipecursor='@{swipecursor}' sg-attr-enableslideshow='@{enableslideshow}' sg-attr-slideshowpauseonhover='@{slideshowpauseonhover}' sg-attr-slideshowautostart='@{slideshowautostart}' sg-attr-slideshowtime='@{slideshowtime}' >
    <div class=""viewport"" onselectstart=""return false;"">
        <div class=""mouseSwipe"" id=""@{divid2}"">
        </div>
        <div class=""tip""></div>
        <div class=""dotpager""></div>
    </div>
</div>";

            // The div_sg_ prefix must match the one in LoadCss, or the size rules will no longer
            // select this container.
            content = content.Replace("@{divid1}", "div_sg_" + this.ID);
            content = content.Replace("@{wpid}", this.ID);
            content = content.Replace("@{weburl}",  GenUtil.NVL(this.WebServerRelUrl, SPContext.Current.Site.ServerRelativeUrl));
            content = content.Replace("@{listname}", this.ListName);
            content = content.Replace("@{viewname}", this.ViewName);
            content = content.Replace("@{divid2}", "div_msw_" + this.ID);
            // Booleans are written as 1 or 0 rather than the True/False text that bool.ToString
            // would produce.
            content = content.Replace("@{hideswipetip}", this.HideSwipeTip ? "1" : "0");
            content = content.Replace("@{hidedotpager}", this.HideDotPager ? "1" : "0");
            content = content.Replace("@{borderstyle}", this.SwipeBorderStyle.ToString());
            content = content.Replace("@{swipecursor}", this.SwipeCursor.ToString());
            content = content.Replace("@{captiondisplaymode}", this.CaptionDisplayMode.ToString());
            content = content.Replace("@{swipedirection}", this.SwipeDirection.ToString());
            content = content.Replace("@{swipetype}", this.SwipeType.ToString());
            content = content.Replace("@{swipesnapdistance}", this.SwipeSnapDistance.ToString());
            content = content.Replace("@{swipeduration}", this.SwipeDuration.ToString());
            content = content.Replace("@{swipeeasingeffect}", this.SwipeEasingEffect.ToString());
            content = content.Replace("@{showarrows}", this.ShowArrows ? "1" : "0");
            content = content.Replace("@{fadearrows}", this.FadeArrows ? "1" : "0");
            content = content.Replace("@{enableslideshow}", this.EnableSlideShow ? "1" : "0");
            content = content.Replace("@{slideshowpauseonhover}", this.SlideShowPauseOnHover ? "1" : "0");
            content = content.Replace("@{slideshowautostart}", this.SlideShowAutoStart.ToString());
            content = content.Replace("@{slideshowtime}", this.SlideShowTime.ToString());

            // Assigned rather than appended, so the container appears once however many times this
            // runs.
            this.litSwiperContainer.Text = content;
        }

        /// <summary>
        /// Load js
        /// </summary>
        private void LoadJs()
        {
            // Script tags execute in page order. jQuery is emitted first so the jQuery plugin
            // files after it can attach to it, and myapp.js comes last. Because litContentJs has
            // view state disabled, += starts from empty on each request instead of piling up
            // across postbacks.
            this.litContentJs.Text += GenUtil.PathHelper.AddJsScript(SPUtility.ConcatUrls("Lists/AESwipeGalleryAssets", "js/jquery-1.11.1.min.js"), false) + Environment.NewLine;
            this.litContentJs.Text += GenUtil.PathHelper.AddJsScript(SPUtility.ConcatUrls("Lists/AESwipeGalleryAssets", "js/jquery.easing.js"), false) + Environment.NewLine;
            this.litContentJs.Text += GenUtil.PathHelper.AddJsScript(SPUtility.ConcatUrls("Lists/AESwipeGalleryAssets", "v14/jquery.mouseSwipe.js"), false) + Environment.NewLine;
            this.litContentJs.Text += GenUtil.PathHelper.AddJsScript(SPUtility.ConcatUrls("Lists/AESwipeGalleryAssets", "js/jquery.hoverIntent.minified.js"), false) + Environment.NewLine;
            this.litContentJs.Text += GenUtil.PathHelper.AddJsScript(SPUtility.ConcatUrls("Lists/AESwipeGalleryAssets", "js/jquery.SPServices.min.js"), false) + Environment.NewLine;
            this.litContentJs.Text += GenUtil.PathHelper.AddJsScript(SPUtility.ConcatUrls("Lists/AESwipeGalleryAssets", "v14/banderUtil.js"), false) + Environment.NewLine;
            this.litContentJs.Text += GenUtil.PathHelper.AddJsScript(SPUtility.ConcatUrls("Lists/AESwipeGalleryAssets", "v14/myapp.js"), false) + Environment.NewLine;

        }

        /// <summary>
        /// Load css
        /// </summary>
        private void LoadCss()
        {
            // All asset paths are relative to Lists/AESwipeGalleryAssets. The container markup
            // classes and the v14 stylesheet and script are loaded together from there.
            this.litContentCss.Text += GenUtil.PathHelper.AddCssLink(SPUtility.ConcatUrls("Lists/AESwipeGalleryAssets", "v14/myapp.css"), false) + Environment.NewLine;

            // Unlike the asset paths, the personalized URL is passed with true as the second
            // argument.
            if (!GenUtil.IsNull(this.ExtraCssUrl))
                this.litContentCss.Text += GenUtil.PathHelper.AddCssLink(this.ExtraCssUrl, true) + Environment.NewLine;

            if (!GenUtil.IsNull(this.ExtraCssInline))
                this.litContentCss.Text += string.Format(@"
<style type=""text/css"">
    {0}
</style>", this.ExtraCssInline) + Environment.NewLine;

            // The size rule is scoped to this instance's div ID, so two galleries on one page can
            // differ in size. For example, SwipeWidth 500 and SwipeHeight 300 yield width: 500px;
            // height: 300px for all four selectors.
            string content = @"
<style type=""text/css"">
    #@{divid} .viewport, 
    #@{divid} .viewport .mouseSwipe, 
    #@{divid} .viewport .mouseSwipe .swipepanel, 
    #@{divid} .viewport .mouseSwipe .swipepanel img {
        width: @{width}px;
        height: @{height}px;
    }
</style>" + Environment.NewLine;

            content = content.Replace("@{divid}", "div_sg_" + this.ID);
            content = content.Replace("@{width}", this.SwipeWidth.ToString());
            content = content.Replace("@{height}", this.SwipeHeight.ToString());

            this.litContentCss.Text += content;
        }

        /// <summary>
        /// Wraps msg in a script that calls alert after 500 ms. Double quotes become single quotes
        /// because the message sits inside a double-quoted JavaScript string. Text is appended, so
        /// several calls queue several alerts.
        /// </summary>
        private void CreateJsAlert(string msg)
        {
            this.litJsAlerts.Text += string.Format("<script type=\"text/javascript\"> setTimeout(function(){{ alert(\"{0}\"); }}, 500); </script>", GenUtil.SafeTrim(msg).Replace("\"", "'"));
        }

        /// <summary>
        /// Every path sets exactly one of gs_licenseInfo or gs_licenseAlert. If no key is found, it
        /// runs a 30-day evaluation counted from InstallDate. Otherwise it accepts one fixed key or
        /// checks the key's structure and checksum.
        /// </summary>
        public void ValidateLicenseInfo()
        {
            // Cleared first so that a second call in the same request does not keep a stale
            // message.
            this.gs_licenseAlert = "";
            this.gs_licenseInfo = "";

            bool li_is_web_part_manager_present;
            WebPartManager li_webpartmanager;

            // On first run, stamps InstallDate with the current time. It marks personalization
            // dirty only when the page has a WebPartManager, so the stamp can be saved.
            if (GenUtil.IsNull(this.InstallDate))
            {
                try
                {
                    // Check if Web Part Manager present
                    li_is_web_part_manager_present = false;
                    li_webpartmanager = WebPartManager.GetCurrentWebPartManager(this.Page);
                    li_is_web_part_manager_present = li_webpartmanager != null;

                    this.InstallDate = DateTime.Now.ToString("yyyyMMddhhmmss");

                    if (li_is_web_part_manager_present)
                        this.SetPersonalizationDirty();
                }
                catch (Exception er)
                {
                    // Returns early, so the key check is skipped on this request.
                    this.gs_licenseAlert = "License init error: " + er.Message;
                    return;
                }
            }


            // Check License Key 
            string licensekey = this.LicenseKey;

            // Lookup order: personalized LicenseKey, then appSetting AESG, then appSetting AEWB;
            // each value is trimmed.
            if (GenUtil.IsNull(licensekey))
                licensekey = GenUtil.SafeTrim(ConfigurationManager.AppSettings["AESG"]);

            if (GenUtil.IsNull(licensekey))
                licensekey = GenUtil.SafeTrim(ConfigurationManager.AppSettings["AEWB"]);


            if (GenUtil.IsNull(licensekey))
            {
                // Evaluation 
                try
                {
                    // Example: InstallDate 10 days ago gives diff.Days 10 and "20 days left".
                    // After exactly 30 days it reports 0 days left, and only from day 31 does it
                    // raise the expired alert.
                    TimeSpan diff = DateTime.Now - DateTime.ParseExact(this.InstallDate, "yyyyMMddhhmmss", null);
                    if (diff.Days > 30)
                    {
                        this.gs_licenseAlert = "30 day Evaluation period has expired!";
                        return;
                    }
                    else
                    {
                        this.gs_licenseInfo = "30 day Evaluation period: " + (30 - diff.Days).ToString() + " days left.";
                    }
                }
                catch (Exception er)
                {
                    this.gs_licenseAlert = "License eval check error: " + er.Message;
                }

                // With no key, the evaluation result is final and the key checks below never run.
                return;
            }

            // A key equal to this fixed value, as judged by GenUtil.IsEqual, is reported as
            // licensed without any checksum test.
            if (GenUtil.IsEqual(licensekey, "MASTER_LICENSE_KEY_PLACEHOLDER"))
            {
                this.gs_licenseInfo = "Product Licensed.";
                return;
            }

            try
            {
                // The key must split on '-' into at least six parts: prefix, edition, three
                // numbers a, b, c, and a checksum. A shorter key or a non-numeric part throws and
                // ends in the exception alert. Prefix AESG needs edition 2 or 3; AEWB accepts any
                // edition.
                string[] lic = licensekey.Split('-');
                if (((lic[0] == "AESG" && (lic[1] == "2" || lic[1] == "3")) || lic[0] == "AEWB"))
                {
                    int a = int.Parse(lic[2]);
                    int b = int.Parse(lic[3]);
                    int c = int.Parse(lic[4]);
                    // Built from the third and fourth prefix characters minus 64. For AESG, 'S'
                    // (83) gives 19 and 'G' (71) gives 7, so l = 19007.
                    int l = (lic[0][2] - 64) * 1000 + (lic[0][3] - 64);

                    int ckksum = (a + b + c + l) % 999;
                    // For AEWB the checksum ignores c and l and uses (a + b) % 99 instead of the
                    // modulo-999 sum.
                    if (lic[0] == "AEWB")
                        ckksum = (a + b) % 99;

                    if (ckksum == int.Parse(lic[5]))
                    {
                        // Counts elapsed days from a fixed reference date and compares them with
                        // b, so b works as the last valid day number.
                        DateTime dtAESpecial = new DateTime(1951, 10, 17);
                        TimeSpan DateDiff = DateTime.Now - dtAESpecial;
                        int traildays = DateDiff.Days;

                        if (traildays <= b)
                        {
                            // When c is 11, the key is reported as an evaluation copy with b minus
                            // elapsed days left. Any other c is reported as licensed.
                            if (c == 11)
                            {
                                this.gs_licenseInfo = "Evaluation copy:" + (b - traildays) + " days left.";
                                return;
                            }
                            else
                            {
                                this.gs_licenseInfo = "Product Licensed.";
                                return;
                            }
                        }
                        else
                        {
                            this.gs_licenseAlert = "Trial License has expired!";
                            return;
                        }
                    }
                    else
                    {
                        this.gs_licenseAlert = "Invalid License Key: checksum.";
                        return;
                    }
                }
                else
                {
                    this.gs_licenseAlert = "Invalid License Key: format.";
                }
            }
            catch (Exception)
            {
                // Catches short keys and parse failures in any part, including the checksum part.
                this.gs_licenseAlert = "Invalid License Key: exception.";
            }
        }



  
    }
}
