// Stand-in for SharePoint, the host program, which can't be had here: only what the web part calls.
namespace Microsoft.SharePoint.Utilities
{
    public static class SPUtility
    {
        /// <summary>Joins two URL parts with exactly one '/' between them.</summary>
        public static string ConcatUrls(string firstPart, string secondPart)
        {
            return firstPart.TrimEnd('/') + "/" + secondPart.TrimStart('/');
        }
    }
}
