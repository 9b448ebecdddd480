namespace Shimmy.Api.Config
{
    /// <summary>
    /// Interface for Property Serializer
    /// </summary>
    public interface IPropertySerializer
    {
        /// <summary>
        /// Serializes the specified value.
        /// </summary>
        /// <param name="value">The value to serialize.</param>
        /// <returns>The serialized string.</returns>
        string Serialize(object value);

        /// <summary>
        /// Deserializes the specified value.
        /// </summary>
        /// <param name="value">The value to deserialize.</param>
        /// <returns>The deserialized object.</returns>
        object Deserialize(string value);
    }
}
