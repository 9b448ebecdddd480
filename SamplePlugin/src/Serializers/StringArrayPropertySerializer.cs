/*
 * Converts a string array to one tab-joined string and back, so {"a","b"} becomes a, tab, b. A
 * non-array value serializes to an empty string, and null or empty text deserializes to null.
 */
using Shimmy.Api.Config;

namespace SamplePlugin.Serializers
{
    public class StringArrayPropertySerializer : IPropertySerializer
    {
        #region IPropertySerializer Members

        public string Serialize(object value)
        {
            var list = value as string[];

            if (list != null)
            {
                return string.Join("\t", list);
            }
            return string.Empty;
        }

        public object Deserialize(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            return value.Split('\t');
        }

        #endregion
    }
}
