using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

namespace ALTEVEL.Utilities
{
    /// <summary>
    /// General helpers
    /// </summary>
    public static class GenUtil
    {
        /// <summary>
        /// True for null, empty or blank text
        /// </summary>
        public static bool IsNull(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Trimmed text, "" for null
        /// </summary>
        public static string SafeTrim(string value)
        {
            return value == null ? "" : value.Trim();
        }

        /// <summary>
        /// The value, or the fallback where the value is null or blank
        /// </summary>
        public static string NVL(string value, string fallback)
        {
            return IsNull(value) ? fallback : value;
        }

        /// <summary>
        /// Exact ordinal comparison, safe for null
        /// </summary>
        public static bool IsEqual(string value1, string value2)
        {
            return string.Equals(value1, value2, StringComparison.Ordinal);
        }

        /// <summary>
        /// The whole number in the text, 0 where it is empty or not a number
        /// </summary>
        public static int SafeToNum(string value)
        {
            int num;
            return int.TryParse(SafeTrim(value), out num) ? num : 0;
        }

        /// <summary>
        /// Script and style links
        /// </summary>
        public static class PathHelper
        {
            /// <summary>
            /// Script tag for the url, relative to the site collection unless isAbsolute
            /// </summary>
            public static string AddJsScript(string url, bool isAbsolute)
            {
                return string.Format("<script type=\"text/javascript\" src=\"{0}\"></script>", ResolveUrl(url, isAbsolute));
            }

            /// <summary>
            /// Stylesheet link for the url, relative to the site collection unless isAbsolute
            /// </summary>
            public static string AddCssLink(string url, bool isAbsolute)
            {
                return string.Format("<link rel=\"stylesheet\" type=\"text/css\" href=\"{0}\" />", ResolveUrl(url, isAbsolute));
            }

            private static string ResolveUrl(string url, bool isAbsolute)
            {
                return isAbsolute ? url : SPUtility.ConcatUrls(SPContext.Current.Site.ServerRelativeUrl, url);
            }
        }
    }
}
