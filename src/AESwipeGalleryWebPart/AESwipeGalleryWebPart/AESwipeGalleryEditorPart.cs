/*
 * Builds the editing pane for the swipe gallery web part and moves setting values between the
 * pane's form inputs and the web part's properties. OnInit creates every input once and
 * interleaves it with literal HTML fragments for labels, help links and a footer, keeping each
 * input in a field. SyncChanges copies the web part's current values into those fields, and
 * ApplyChanges reads them back into the web part, so both methods must use the same
 * field-to-property pairs. Choice settings travel as integers: each drop-down item shows an enum
 * member name as its text and carries that member's integer as its value.
 */
using ALTEVEL.Utilities;
using AESwipeGallery.AESwipeGalleryWebPart;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ALTEVEL.classes
{
    /// <summary>ALTEVEL-Sharepoint Swipe Gallery Editor part.</summary>
    /// <remarks>Allows user to edit web part settings from the edit pane of the web part.</remarks>
    internal class AESwipeGalleryEditorPart : EditorPart
    {
        /// <summary>
        /// Each input field is assigned once in OnInit, then read by ApplyChanges and written by
        /// SyncChanges. The fields stay null until OnInit has run, so neither sync method works
        /// before initialisation.
        /// </summary>
        private TextBox _tbWebUrl;
        private TextBox _tbListName;
        private TextBox _tbViewName;
        private TextBox _tbExtraCssUrl;
        private TextBox _tbExtraCssInline;
        private TextBox _tbLicenseKey;
        private TextBox _tbInstallDate;
        /// <summary>
        /// Snap distance, duration, width, height and the two slide show times are numbers entered
        /// as free text. They are parsed in ApplyChanges and turned back into text in SyncChanges.
        /// </summary>
        private TextBox _tbSwipeSnapDistance;
        private TextBox _tbSwipeDuration;
        private TextBox _tbWidth;
        private TextBox _tbHeight;

        /// <summary>
        /// Checkbox fields map one-to-one onto boolean web part properties, with no conversion in
        /// either direction.
        /// </summary>
        private CheckBox _cbEnableSlideShow;
        private CheckBox _cbPauseOnHover;
        /// <summary>
        /// This text box sits inside a row hidden with display: none, so users never see it, but it
        /// is still rendered and round-tripped.
        /// </summary>
        private TextBox _tbSlideShowAutoStart;
        private TextBox _tbSlideShowTime;
        /// <summary>
        /// Drop-down fields hold integer strings as item values, and those values are converted to
        /// and from the web part's integer properties.
        /// </summary>
        private DropDownList _ddlSwipeCursorStyle;
        private DropDownList _ddlBorderStyle;
        private DropDownList _ddlCaptionDisplayMode;
        private DropDownList _ddlSwipeDirection;
        /// <summary>
        /// The swipe type drop-down is rendered in a hidden row, like the slide show auto start
        /// box.
        /// </summary>
        private DropDownList _ddlSwipeType;
        private DropDownList _ddlSwipeEasingEffect;
        private CheckBox _cbHideSwipeTip;
        private CheckBox _cbHideDotPager;
        private CheckBox _cbShowArrows;
        private CheckBox _cbFadeArrows;

        /// <summary>
        /// Members are numbered 0, 1, … in declaration order, and those numbers are what the
        /// drop-down posts and what ApplyChanges stores, e.g. MouseSwipe is 1. Inserting, removing
        /// or reordering a member in any of these enums remaps every saved setting to a different
        /// option.
        /// </summary>
        public enum WPSwipeType { PanelSwipe, MouseSwipe }
        public enum WPSwipeDirection { Horizontal, Vertical }
        /// <summary>
        /// There are 32 members, numbered 0 to 31. easeOutBack, which the help text calls the
        /// default, is 20, jswing is 30 and none is 31. The drop-down lists them in this same
        /// order.
        /// </summary>
        public enum WPSwipeEasingEffect { easeInBack, easeInBounce, easeInCirc, easeInCubic, easeInElastic, easeInExpo, easeInOutBack, easeInOutBounce, easeInOutCirc, easeInOutCubic, easeInOutElastic, easeInOutExpo, easeInOutQuad, easeInOutQuart, easeInOutQuint, easeInOutSine, easeInQuad, easeInQuart, easeInQuint, easeInSine, easeOutBack, easeOutBounce, easeOutCirc, easeOutCubic, easeOutElastic, easeOutExpo, easeOutQuad, easeOutQuart, easeOutQuint, easeOutSine, jswing, none }
        public enum WPSwipeCursorStyle { Pointer, LeftRightResize, UpDownResize, Move }
        /// <summary>
        /// SharePoint2013 is 2, so choosing it stores 2 in SwipeBorderStyle, and a stored 2
        /// reselects it in SyncChanges.
        /// </summary>
        public enum WPBorderStyle { Ipad, Simple, SharePoint2013, Shadow }
        /// <summary>
        /// HoverMode is 0 and ClickMode is 1. The arrow help texts refer to ClickMode by name, so
        /// renaming it would make those texts stale.
        /// </summary>
        public enum WPCaptionDisplayMode { HoverMode, ClickMode, NeverShow, AlwaysShow }

        /// <summary>
        /// Builds the pane during Init so the inputs exist before postback data is loaded into
        /// them; this is what lets ApplyChanges see what the user typed. The page renders children
        /// in the order they are added, so the sequence of Add calls is the visual layout, and
        /// every opening div fragment needs a matching closing fragment later.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // This outer container is closed by the very last Add in this method, and every block
            // in between nests inside it. Each fragment passes through string.Format with no
            // arguments, so any literal brace added to one must be doubled or Format will throw.
            Controls.Add(new LiteralControl(string.Format("<div class=\"msw_editorpart_container\">")));

            // License Key
            _tbLicenseKey = new TextBox();
            // Each input gets its own class name, giving styling a separate target for every
            // field.
            _tbLicenseKey.CssClass = "msw_tbLicenseKey";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            // The [?] link calls the client-side function fn_show_wptooltip with a title and help
            // text, so that function has to be present in the page's script for the link to work.
            // The help text is a single-quoted JavaScript string inside a double-quoted attribute:
            // a raw apostrophe would end the string early, which is why double quotes are written
            // as &quot;.
            Controls.Add(new LiteralControl(string.Format("  <div>License Key: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('License Key', 'Enter your license key here, or leave blank to use the 30 evaluation period.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_tbLicenseKey);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _tbWebUrl = new TextBox();
            // The URL is trimmed on apply. Blank is a valid value, and the help text describes
            // blank as meaning the root web's default library.
            _tbWebUrl.CssClass = "msw_tbWebUrl";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Web Server Relative Url: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Web Server Relative Url', 'The Server Relative Url of the web site that the image library is located.  Leave it blank to use the default image library located in the site collections root web site. Sample values: &quot;&quot;, &quot;/&quot;, &quot;/sites/Finance&quot;.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_tbWebUrl);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _tbListName = new TextBox();
            _tbListName.CssClass = "msw_tbListName";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            // The help text contains HTML (a line break and a list), so the tooltip function
            // presumably renders markup rather than plain text.
            Controls.Add(new LiteralControl(string.Format("  <div>List Name: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('List Name', 'Name of the list where the images are saved. If field is empty then the default list is used (created by the site collection feature).<br>List fields:<ul><li>Title: single line of text</li><li>swipe_memo: multiple lines of text</li><li>swipe_link: url to open when image clicked</li><li>swipe_link_target: _blank, _top</li></ul>');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_tbListName);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _tbViewName = new TextBox();
            // The class name here, msw_tbViewNameId, does not follow the pattern of the others.
            // Anything that targets this box by class must use that exact name.
            _tbViewName.CssClass = "msw_tbViewNameId";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>View Name: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('View Name', 'Use this to change which images are loaded from a library. Leave blank to use the default view or enter an alternate view name. Views can be used to filter and sort images.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_tbViewName);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _tbWidth = new TextBox();
            // Width and height are read back through GenUtil.SafeToNum instead of a direct parse,
            // so they are kept as numbers rather than as the raw text.
            _tbWidth.CssClass = "msw_tbWidth";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Width: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Swipe Container Width', 'Explicit width set on swipe container and images within.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_tbWidth);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _tbHeight = new TextBox();
            _tbHeight.CssClass = "msw_tbHeight";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Height: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Swipe Container Height', 'Explicit height set on swipe container and images within.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_tbHeight);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _tbExtraCssUrl = new TextBox();
            _tbExtraCssUrl.CssClass = "msw_tbExtraCssUrl";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Extra Css Url: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Extra Css Url', 'Specify a Url to a CSS file, which can be used to customize the look and feel of the gallery.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_tbExtraCssUrl);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _tbExtraCssInline = new TextBox();
            // MultiLine mode renders a textarea with six visible rows, so several CSS rules can be
            // entered. ApplyChanges trims only the ends, so line breaks inside the text are kept.
            _tbExtraCssInline.TextMode = TextBoxMode.MultiLine;
            _tbExtraCssInline.Rows = 6;
            _tbExtraCssInline.CssClass = "msw_tbExtraCssInline";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Extra Css Inline: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Extra Css Inline', 'Enter inline CSS here, which can be used to customize the look and feel of the gallery.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_tbExtraCssInline);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _cbHideDotPager = new CheckBox();
            // Checkboxes carry two classes: their own, plus msw_editor_cb, which all six
            // checkboxes in the pane share.
            _cbHideDotPager.CssClass = "msw_cbHideDotPager msw_editor_cb";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            // Checkbox rows put the label, the box and the help link inside one inner div, whereas
            // text rows stack the label and the input in separate divs. The closing tag for this
            // inner div is at the end of the help-link fragment, not in a separate Add.
            Controls.Add(new LiteralControl(string.Format("<div>Hide Dot Pager:")));
            Controls.Add(_cbHideDotPager);
            Controls.Add(new LiteralControl(string.Format("<a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Hide Dot Pager', 'Hide the paging dots that appear at the bottom of the image.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _cbHideSwipeTip = new CheckBox();
            _cbHideSwipeTip.CssClass = "msw_cbHideSwipeTip msw_editor_cb";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("<div>Hide Swipe Tip:")));
            Controls.Add(_cbHideSwipeTip);
            Controls.Add(new LiteralControl(string.Format("<a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Hide Swipe Tip', 'Hide the tip that displays on page load and fades after 3 seconds.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _cbShowArrows = new CheckBox();
            _cbShowArrows.CssClass = "msw_cbShowArrows msw_editor_cb";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("<div>Show Arrows:")));
            Controls.Add(_cbShowArrows);
            Controls.Add(new LiteralControl(string.Format("<a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Show Arrows', 'Display paging arrow buttons on either side of panel (disabled when caption display mode is &quot;ClickMode&quot;).');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _cbFadeArrows = new CheckBox();
            _cbFadeArrows.CssClass = "msw_cbFadeArrows msw_editor_cb";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("<div>Fade Arrows:")));
            Controls.Add(_cbFadeArrows);
            Controls.Add(new LiteralControl(string.Format("<a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Fade Arrows', 'Auto hide the first or last panel arrows (disabled when caption display mode is &quot;ClickMode&quot;).');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _ddlBorderStyle = new DropDownList();
            _ddlBorderStyle.CssClass = "msw_ddlBorderStyle";
            // Item text is the member name and the item value is its integer as a string, e.g.
            // Shadow gives text "Shadow" and value "3". The items are added in enum order, so the
            // list order matches the numbering.
            _ddlBorderStyle.Items.Add(new ListItem(WPBorderStyle.Ipad.ToString(), ((int)WPBorderStyle.Ipad).ToString()));
            _ddlBorderStyle.Items.Add(new ListItem(WPBorderStyle.Simple.ToString(), ((int)WPBorderStyle.Simple).ToString()));
            _ddlBorderStyle.Items.Add(new ListItem(WPBorderStyle.SharePoint2013.ToString(), ((int)WPBorderStyle.SharePoint2013).ToString()));
            _ddlBorderStyle.Items.Add(new ListItem(WPBorderStyle.Shadow.ToString(), ((int)WPBorderStyle.Shadow).ToString()));
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Border Style: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Border Style', 'Choose a border style for the swipe gallery container.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_ddlBorderStyle);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _ddlCaptionDisplayMode = new DropDownList();
            _ddlCaptionDisplayMode.CssClass = "msw_ddlCaptionDisplayMode";
            // The values are "0" for HoverMode through "3" for AlwaysShow, matching the order of
            // the enum declaration.
            _ddlCaptionDisplayMode.Items.Add(new ListItem(WPCaptionDisplayMode.HoverMode.ToString(), ((int)WPCaptionDisplayMode.HoverMode).ToString()));
            _ddlCaptionDisplayMode.Items.Add(new ListItem(WPCaptionDisplayMode.ClickMode.ToString(), ((int)WPCaptionDisplayMode.ClickMode).ToString()));
            _ddlCaptionDisplayMode.Items.Add(new ListItem(WPCaptionDisplayMode.NeverShow.ToString(), ((int)WPCaptionDisplayMode.NeverShow).ToString()));
            _ddlCaptionDisplayMode.Items.Add(new ListItem(WPCaptionDisplayMode.AlwaysShow.ToString(), ((int)WPCaptionDisplayMode.AlwaysShow).ToString()));
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Caption Display Mode: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Caption Display Mode', 'Show caption text using either Hover Mode (caption shows when hovering over image), Click Mode (caption shows when clicking the image), Never Show (caption never displays), Always Show (caption is always visible).');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_ddlCaptionDisplayMode);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _ddlSwipeDirection = new DropDownList();
            _ddlSwipeDirection.CssClass = "msw_ddlSwipeDirection";
            // There are only two items, Horizontal "0" and Vertical "1", so SwipeDirection is
            // expected to be stored as 0 or 1.
            _ddlSwipeDirection.Items.Add(new ListItem(WPSwipeDirection.Horizontal.ToString(), ((int)WPSwipeDirection.Horizontal).ToString()));
            _ddlSwipeDirection.Items.Add(new ListItem(WPSwipeDirection.Vertical.ToString(), ((int)WPSwipeDirection.Vertical).ToString()));
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Swipe Direction: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Swipe Direction', 'Choose between horizontal and vertical.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_ddlSwipeDirection);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _ddlSwipeCursorStyle = new DropDownList();
            _ddlSwipeCursorStyle.CssClass = "msw_ddlSwipeCursorStyle";
            // Pointer is "0" and Move is "3". The help text speaks of a CSS cursor, but the
            // mapping from these numbers to cursor names is not done here.
            _ddlSwipeCursorStyle.Items.Add(new ListItem(WPSwipeCursorStyle.Pointer.ToString(), ((int)WPSwipeCursorStyle.Pointer).ToString()));
            _ddlSwipeCursorStyle.Items.Add(new ListItem(WPSwipeCursorStyle.LeftRightResize.ToString(), ((int)WPSwipeCursorStyle.LeftRightResize).ToString()));
            _ddlSwipeCursorStyle.Items.Add(new ListItem(WPSwipeCursorStyle.UpDownResize.ToString(), ((int)WPSwipeCursorStyle.UpDownResize).ToString()));
            _ddlSwipeCursorStyle.Items.Add(new ListItem(WPSwipeCursorStyle.Move.ToString(), ((int)WPSwipeCursorStyle.Move).ToString()));
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Mouse Cursor Style: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Mouse Cursor Style', 'Choose the CSS mouse cursor/pointer.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_ddlSwipeCursorStyle);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _ddlSwipeType = new DropDownList();
            _ddlSwipeType.CssClass = "msw_ddlSwipeType";
            _ddlSwipeType.Items.Add(new ListItem(WPSwipeType.PanelSwipe.ToString(), ((int)WPSwipeType.PanelSwipe).ToString()));
            _ddlSwipeType.Items.Add(new ListItem(WPSwipeType.MouseSwipe.ToString(), ((int)WPSwipeType.MouseSwipe).ToString()));
            // The whole swipe type row is hidden with display: none. The drop-down is still
            // rendered and posted, so ApplyChanges stores whatever SyncChanges loaded into it, and
            // the saved value survives edits without being shown.
            Controls.Add(new LiteralControl(string.Format("<div style='display: none;'>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Swipe Type: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Swipe Type', 'Choose between Panel and Mouse.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_ddlSwipeType);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _ddlSwipeEasingEffect = new DropDownList();
            _ddlSwipeEasingEffect.CssClass = "msw_ddlSwipeEasingEffect";
            // There is one item per enum member, in declaration order, so item position equals
            // value: easeInBack is "0" and none is "31". A new member needs both an enum entry and
            // a line here, or SyncChanges has no item to select for it.
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInBack.ToString(), ((int)WPSwipeEasingEffect.easeInBack).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInBounce.ToString(), ((int)WPSwipeEasingEffect.easeInBounce).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInCirc.ToString(), ((int)WPSwipeEasingEffect.easeInCirc).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInCubic.ToString(), ((int)WPSwipeEasingEffect.easeInCubic).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInElastic.ToString(), ((int)WPSwipeEasingEffect.easeInElastic).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInExpo.ToString(), ((int)WPSwipeEasingEffect.easeInExpo).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInOutBack.ToString(), ((int)WPSwipeEasingEffect.easeInOutBack).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInOutBounce.ToString(), ((int)WPSwipeEasingEffect.easeInOutBounce).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInOutCirc.ToString(), ((int)WPSwipeEasingEffect.easeInOutCirc).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInOutCubic.ToString(), ((int)WPSwipeEasingEffect.easeInOutCubic).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInOutElastic.ToString(), ((int)WPSwipeEasingEffect.easeInOutElastic).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInOutExpo.ToString(), ((int)WPSwipeEasingEffect.easeInOutExpo).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInOutQuad.ToString(), ((int)WPSwipeEasingEffect.easeInOutQuad).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInOutQuart.ToString(), ((int)WPSwipeEasingEffect.easeInOutQuart).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInOutQuint.ToString(), ((int)WPSwipeEasingEffect.easeInOutQuint).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInOutSine.ToString(), ((int)WPSwipeEasingEffect.easeInOutSine).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInQuad.ToString(), ((int)WPSwipeEasingEffect.easeInQuad).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInQuart.ToString(), ((int)WPSwipeEasingEffect.easeInQuart).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInQuint.ToString(), ((int)WPSwipeEasingEffect.easeInQuint).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeInSine.ToString(), ((int)WPSwipeEasingEffect.easeInSine).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeOutBack.ToString(), ((int)WPSwipeEasingEffect.easeOutBack).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeOutBounce.ToString(), ((int)WPSwipeEasingEffect.easeOutBounce).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeOutCirc.ToString(), ((int)WPSwipeEasingEffect.easeOutCirc).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeOutCubic.ToString(), ((int)WPSwipeEasingEffect.easeOutCubic).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeOutElastic.ToString(), ((int)WPSwipeEasingEffect.easeOutElastic).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeOutExpo.ToString(), ((int)WPSwipeEasingEffect.easeOutExpo).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeOutQuad.ToString(), ((int)WPSwipeEasingEffect.easeOutQuad).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeOutQuart.ToString(), ((int)WPSwipeEasingEffect.easeOutQuart).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeOutQuint.ToString(), ((int)WPSwipeEasingEffect.easeOutQuint).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.easeOutSine.ToString(), ((int)WPSwipeEasingEffect.easeOutSine).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.jswing.ToString(), ((int)WPSwipeEasingEffect.jswing).ToString()));
            _ddlSwipeEasingEffect.Items.Add(new ListItem(WPSwipeEasingEffect.none.ToString(), ((int)WPSwipeEasingEffect.none).ToString()));
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Swipe Easing Effect: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Swipe Easing Effect', 'Choose different easing effects for the swipe animation, or none at all (default: easeOutBack).');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_ddlSwipeEasingEffect);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _tbSwipeSnapDistance = new TextBox();
            // Per its help text, snap distance is in pixels. It is parsed with SafeToNum like the
            // other numeric boxes.
            _tbSwipeSnapDistance.CssClass = "msw_tbSwipeSnapDistance";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Swipe Snap Distance: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Swipe Snap Distance', 'Pixel distance before panel swipe animation begins.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_tbSwipeSnapDistance);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _tbSwipeDuration = new TextBox();
            // No unit is given in the help text for the duration. The value is stored as a number
            // through SafeToNum.
            _tbSwipeDuration.CssClass = "msw_tbSwipeDuration";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Swipe Duration: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Swipe Duration', 'Time it takes for next panel to slide in.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_tbSwipeDuration);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _cbEnableSlideShow = new CheckBox();
            // The enable flag and the pause-on-hover flag are stored independently. The help text
            // ties pause-on-hover to an enabled slide show, but this pane does not enforce that.
            _cbEnableSlideShow.CssClass = "msw_cbEnableSlideShow msw_editor_cb";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("<div>Enable Slide Show:")));
            Controls.Add(_cbEnableSlideShow);
            Controls.Add(new LiteralControl(string.Format("<a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Enable Slide Show', 'Enable or disable slide show mode, automatic scrolling of images in gallery.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _cbPauseOnHover = new CheckBox();
            _cbPauseOnHover.CssClass = "msw_cbPauseOnHover msw_editor_cb";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("<div>Slide Show Pause On Hover:")));
            Controls.Add(_cbPauseOnHover);
            Controls.Add(new LiteralControl(string.Format("<a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Slide Show Pause On Hover', 'When slide show is enabled, option to pause slide show on hover.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _tbSlideShowAutoStart = new TextBox();
            _tbSlideShowAutoStart.CssClass = "msw_tbSlideShowAutoStart";
            // The auto start row is hidden the same way as swipe type: the box still posts, so its
            // stored value is carried through unchanged. Per its help text, an auto start of 2000
            // with a slide show time of 4000 delays the first advance to 6000 ms.
            Controls.Add(new LiteralControl(string.Format("<div style='display: none;'>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Slide Show Auto Start: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Slide Show Auto Start', 'When slide show is enabled, the time to delay before first slide advances, in milliseconds. This is in addition to the slide show time to delay on page load. (Ex. Auto Start Delay is 2s, slide show time is 4s, then on page load the slide show will not start for 6s.)');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_tbSlideShowAutoStart);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            _tbSlideShowTime = new TextBox();
            // Per the help text, the time is in milliseconds, e.g. 4000 pauses four seconds on
            // each slide.
            _tbSlideShowTime.CssClass = "msw_tbSlideShowTime";
            Controls.Add(new LiteralControl(string.Format("<div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>Slide Show Time: <a href=\"javascript:aeSwipGallery.globals.fn_show_wptooltip('Slide Show Time', 'Duration to pause on each slide, in milliseconds.');\">[?]</a></div>")));
            Controls.Add(new LiteralControl(string.Format("  <div>")));
            Controls.Add(_tbSlideShowTime);
            Controls.Add(new LiteralControl(string.Format("  </div>")));
            Controls.Add(new LiteralControl(string.Format("</div>")));

            // The explicit cast throws InvalidCastException if this editor part is attached to any
            // other web part type. The instance is needed here only for the license text in the
            // footer.
            AESwipeGallery.AESwipeGalleryWebPart.AESwipeGalleryWebPart wp = (AESwipeGallery.AESwipeGalleryWebPart.AESwipeGalleryWebPart)WebPartToEdit;
            Controls.Add(new LiteralControl(string.Format("<div class=\"msw_editorpart_footer\">")));
            // The year is taken from the server clock each time the pane is initialised, and it is
            // the only argument formatted into this fragment.
            Controls.Add(new LiteralControl(string.Format("  <div>&copy; {0} <a href='http://www.vendor.example/sharepoint' target='_blank' title='Vendor Sharepoint Homepage'>VENDOR COMPANY</a></div>", DateTime.Now.Year.ToString())));
            Controls.Add(new LiteralControl(string.Format("  <div>AESwipGallery Web Part v{0} <a href='http://www.vendor.example/apps/page.asp?Q=5853' target='_blank'>(Details..)</a></div>", "1.4")));
            // The license information row is added only when GenUtil.IsNull reports that the
            // property has a value. Its text is placed into the markup as given.
            if (!GenUtil.IsNull(wp.gs_licenseInfo))
            {
                Controls.Add(new LiteralControl(string.Format("  <div class=\"msw_editorpart_licinfo\">{0}</div>", wp.gs_licenseInfo)));
            }
            // The license alert follows the same rule as the info row but uses its own class, so
            // the two can be styled apart.
            if (!GenUtil.IsNull(wp.gs_licenseAlert))
            {
                Controls.Add(new LiteralControl(string.Format("  <div class=\"msw_editorpart_licalert\">{0}</div>", wp.gs_licenseAlert)));
            }
            // This closes the footer div opened above. The Add after it closes the outer container
            // opened at the top of OnInit.
            Controls.Add(new LiteralControl(string.Format("</div>")));

            Controls.Add(new LiteralControl(string.Format("</div>")));
        }

        /// <summary>
        /// The web part framework calls this when the user applies or confirms the pane. It copies
        /// every input into the matching web part property and returns true to report success. Text
        /// settings are trimmed, so an entry of only spaces is stored as an empty string, which the
        /// help texts describe as meaning the default.
        /// </summary>
        public override bool ApplyChanges()
        {
            // This makes sure the child control tree exists before the fields are read. The fields
            // themselves are assigned in OnInit, so they are only non-null once it has run.
            EnsureChildControls();
            AESwipeGallery.AESwipeGalleryWebPart.AESwipeGalleryWebPart wp = (AESwipeGallery.AESwipeGalleryWebPart.AESwipeGalleryWebPart)WebPartToEdit;

            // The license key is trimmed as well, so a blank or space-only entry is stored as an
            // empty string.
            wp.LicenseKey = _tbLicenseKey.Text.Trim();
            wp.WebServerRelUrl = _tbWebUrl.Text.Trim();
            wp.ListName = _tbListName.Text.Trim();
            wp.ViewName = _tbViewName.Text.Trim();
            // Numeric text goes through GenUtil.SafeToNum rather than a direct parse. The number
            // it returns is what SyncChanges later turns back into text with ToString.
            wp.SwipeWidth = GenUtil.SafeToNum(_tbWidth.Text);
            wp.SwipeHeight = GenUtil.SafeToNum(_tbHeight.Text);
            wp.ExtraCssUrl = _tbExtraCssUrl.Text.Trim();
            wp.ExtraCssInline = _tbExtraCssInline.Text.Trim();
            // SelectedValue is one of the integer strings added in OnInit, e.g. "2" for
            // SharePoint2013, and Convert.ToInt32 turns it back into that enum member's integer
            // for storage.
            wp.SwipeBorderStyle = Convert.ToInt32(_ddlBorderStyle.SelectedValue);
            wp.CaptionDisplayMode = Convert.ToInt32(_ddlCaptionDisplayMode.SelectedValue);
            wp.SwipeDirection = Convert.ToInt32(_ddlSwipeDirection.SelectedValue);
            wp.SwipeCursor = Convert.ToInt32(_ddlSwipeCursorStyle.SelectedValue);
            // The hidden swipe type list is read like the visible ones, so its value passes
            // through unchanged unless the list's selection changes.
            wp.SwipeType = Convert.ToInt32(_ddlSwipeType.SelectedValue);
            wp.SwipeEasingEffect = Convert.ToInt32(_ddlSwipeEasingEffect.SelectedValue);
            // Checkbox states are stored directly as booleans, with no conversion.
            wp.HideDotPager = _cbHideDotPager.Checked;
            wp.HideSwipeTip = _cbHideSwipeTip.Checked;
            wp.ShowArrows = _cbShowArrows.Checked;
            wp.FadeArrows = _cbFadeArrows.Checked;
            wp.SwipeSnapDistance = GenUtil.SafeToNum(_tbSwipeSnapDistance.Text);
            wp.SwipeDuration = GenUtil.SafeToNum(_tbSwipeDuration.Text);
            wp.EnableSlideShow = _cbEnableSlideShow.Checked;
            wp.SlideShowPauseOnHover = _cbPauseOnHover.Checked;
            // The hidden auto start box is still parsed here, so whatever SyncChanges wrote into
            // it is saved again on every apply.
            wp.SlideShowAutoStart = GenUtil.SafeToNum(_tbSlideShowAutoStart.Text);
            wp.SlideShowTime = GenUtil.SafeToNum(_tbSlideShowTime.Text);

            return true;
        }

        /// <summary>
        /// The framework calls this to load the web part's current property values into the inputs,
        /// the reverse of ApplyChanges. Each line here pairs with one there, so a new setting has
        /// to be added to OnInit, ApplyChanges and SyncChanges together.
        /// </summary>
        public override void SyncChanges()
        {
            EnsureChildControls();
            AESwipeGallery.AESwipeGalleryWebPart.AESwipeGalleryWebPart wp = (AESwipeGallery.AESwipeGalleryWebPart.AESwipeGalleryWebPart)WebPartToEdit;

            // String properties are placed into the text boxes as they are. The trimming happens
            // only on the way back, in ApplyChanges.
            _tbLicenseKey.Text = wp.LicenseKey;
            _tbWebUrl.Text = wp.WebServerRelUrl;
            _tbListName.Text = wp.ListName;
            _tbViewName.Text = wp.ViewName;
            // Numbers are shown with ToString, e.g. a width of 400 shows as "400", and
            // ApplyChanges parses that text back on the next apply.
            _tbWidth.Text = wp.SwipeWidth.ToString();
            _tbHeight.Text = wp.SwipeHeight.ToString();
            _tbExtraCssUrl.Text = wp.ExtraCssUrl;
            _tbExtraCssInline.Text = wp.ExtraCssInline;
            // Setting SelectedValue picks the item whose value equals the stored integer's text,
            // e.g. 3 selects Shadow. The stored number therefore has to be one of the values added
            // in OnInit.
            _ddlBorderStyle.SelectedValue = wp.SwipeBorderStyle.ToString();
            _ddlCaptionDisplayMode.SelectedValue = wp.CaptionDisplayMode.ToString();
            _ddlSwipeDirection.SelectedValue = wp.SwipeDirection.ToString();
            _ddlSwipeCursorStyle.SelectedValue = wp.SwipeCursor.ToString();
            _ddlSwipeType.SelectedValue = wp.SwipeType.ToString();
            // The easing effect selects by its number, e.g. 20 selects easeOutBack, and any stored
            // number above 31 has no matching item.
            _ddlSwipeEasingEffect.SelectedValue = wp.SwipeEasingEffect.ToString();
            // Checkbox states are copied straight from the boolean properties.
            _cbHideDotPager.Checked = wp.HideDotPager;
            _cbHideSwipeTip.Checked = wp.HideSwipeTip;
            _cbShowArrows.Checked = wp.ShowArrows;
            _cbFadeArrows.Checked = wp.FadeArrows;
            _tbSwipeSnapDistance.Text = wp.SwipeSnapDistance.ToString();
            _tbSwipeDuration.Text = wp.SwipeDuration.ToString();
            _cbEnableSlideShow.Checked = wp.EnableSlideShow;
            _cbPauseOnHover.Checked = wp.SlideShowPauseOnHover;
            // Auto start is loaded even though its row is hidden, so the value survives the round
            // trip through ApplyChanges.
            _tbSlideShowAutoStart.Text = wp.SlideShowAutoStart.ToString();
            _tbSlideShowTime.Text = wp.SlideShowTime.ToString();
        }
    }
}
