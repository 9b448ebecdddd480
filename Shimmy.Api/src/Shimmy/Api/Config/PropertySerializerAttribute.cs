/*
 * Attaches a Type to a single property, for code that reads this attribute to serialize that
 * property.
 */
namespace Shimmy.Api.Config
{
    using System;

    /// <summary>
    /// One per property; a property that overrides or hides an attributed one gets it too, through
    /// inheritance lookup.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class PropertySerializerAttribute : Attribute
    {
        public Type Serializer { get; set; }

        public PropertySerializerAttribute(Type serializer)
        {
            this.Serializer = serializer;
        }
    }
}
