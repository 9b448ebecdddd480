using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Shimmy.Api.Config;

namespace Shimmy.Lib.Utils
{
    /// <summary>
    /// Provides helper methods for when reflecting over object metadata.
    /// </summary>
    static class ReflectionUtils
    {
        /// <summary>
        /// Copies all the properties of the specified <see cref="object"/> to an <see cref="IDictionary{TKey, TValue}"/>.
        /// </summary>
        /// <param name="source">The object to copy to the dictionary.</param>
        /// <returns>An <see cref="IDictionary{TKey, TValue}"/> containing the properties of the <see cref="object"/>.</returns>
        public static IDictionary<string, string> ObjectToDictionary(object source)
        {
            // Only public instance properties are considered, and only those that pass
            // IsValidProperty are written.
            Type type = source.GetType();

            PropertyInfo[] propertyInfos = type.GetProperties();

            var properties = new Dictionary<string, string>(propertyInfos.Length);

            object value;
            object[] attributes;
            IPropertySerializer serializer;
            foreach (PropertyInfo property in propertyInfos)
            {
                if (IsValidProperty(property))
                {
                    value = property.GetValue(source, null);

                    attributes = property.GetCustomAttributes(typeof(PropertySerializerAttribute), true);
                    // A serializer is applied only when exactly one PropertySerializer attribute
                    // is found; otherwise the raw value is converted to a string.
                    if (attributes.Length == 1)
                    {
                        // If the configured type does not implement IPropertySerializer the cast
                        // yields null and the raw value is kept.
                        serializer = Activator.CreateInstance((attributes[0] as PropertySerializerAttribute).Serializer) as IPropertySerializer;
                        if (serializer != null)
                        {
                            value = serializer.Serialize(value);
                        }
                    }

                    // Convert.ToString turns a null value into an empty string, so missing values
                    // are stored as empty rather than dropped.
                    properties.Add(property.Name, Convert.ToString(value));
                }
            }

            return properties;
        }

        /// <summary>
        /// Copies the properties of an <see cref="IDictionary{TKey, TValue}"/> to the specified <see cref="object"/>
        /// in correspondence to the object's properties.
        /// </summary>
        /// <param name="source">The object whose properties should be populated.</param>
        /// <param name="dictionary">The dictionary containing the property values to be copied to the object.</param>
        public static void DictionaryToObject(object source, IDictionary<string, string> dictionary)
        {
            Type type = source.GetType();
            PropertyInfo[] propertyInfos = type.GetProperties();

            foreach (PropertyInfo property in propertyInfos)
            {
                // Properties absent from the dictionary keep their current values, so stored
                // settings may lack newer properties.
                if (dictionary.ContainsKey(property.Name) && IsValidProperty(property))
                {
                    string tempValue = dictionary[property.Name];

                    object value = tempValue;

                    // Convertible types go through Convert.ChangeType, and enums through
                    // Enum.Parse, unless they carry a serializer attribute, which saving used.
                    if (typeof(IConvertible).IsAssignableFrom(property.PropertyType)
                        && property.GetCustomAttributes(typeof(PropertySerializerAttribute), true).Length == 0)
                    {
                        // A string that does not parse for the target type throws here and aborts
                        // the rest of the copy.
                        value = property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, tempValue) : Convert.ChangeType(value, property.PropertyType);
                    }
                    else
                    {
                        object[] attributes = property.GetCustomAttributes(typeof(PropertySerializerAttribute), true);

                        if (attributes.Length == 1)
                        {
                            var serializer = Activator.CreateInstance((attributes[0] as PropertySerializerAttribute).Serializer) as IPropertySerializer;
                            if (serializer != null)
                            {
                                value = serializer.Deserialize(tempValue);
                            }
                        }
                    }

                    property.SetValue(source, value, null);
                }
            }
        }

        static bool IsValidProperty(PropertyInfo propertyInfo)
        {
            object[] attributes = propertyInfo.GetCustomAttributes(typeof(BrowsableAttribute), true);
            // Properties without a Browsable attribute count as visible; Browsable(false) excludes
            // a property from both directions.
            bool isVisible = attributes.Length == 0 || (attributes[0] as BrowsableAttribute).Browsable;

            // A property must be writable and either convertible or carry a serializer, so
            // anything persisted can also be restored.
            return isVisible
                && propertyInfo.CanWrite
                && (typeof(IConvertible).IsAssignableFrom(propertyInfo.PropertyType)
                    || propertyInfo.GetCustomAttributes(typeof(PropertySerializerAttribute), true).Length > 0);
        }
    }
}
