/*
 * Extension methods that turn any object into a JSON string and a JSON string back into T, each
 * creating a new JavaScriptSerializer per call.
 */
using System.Web;
using System.Web.Script.Serialization;

namespace ALTEVEL.classes
{
    public static class JsonExtensionMethod
    {
        public static string ToJson(this object o)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(o);
        }

        public static T FromJson<T>(this string s)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Deserialize<T>(s);
        }
    }
}
