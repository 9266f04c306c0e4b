using System.Text.Json;

namespace Jaldalia.Business.Utilities.Helpers;

/// <summary>
/// Any exception, including null input or malformed JSON, yields false and a default result. The
/// JSON literal null yields true with a default result.
/// </summary>
public static class JsonSerializerUtility
{
    /// <summary>
    /// Desirializes JSON.
    /// </summary>
    /// <typeparam name="TValue">Type to deserialize to.</typeparam>
    /// <param name="jsonString">JSON String.</param>
    /// <param name="result">Result in the desired type.</param>
    /// <returns>Bool if the deserialization is successfull.</returns>
    public static bool TryDeserialize<TValue>(string jsonString, out TValue result)
    {
        try
        {
            result = JsonSerializer.Deserialize<TValue>(jsonString)!;
            return true;
        }
        catch (Exception)
        {
            result = default!;
            return false;
        }
    }

    /// <summary>
    /// Desirializes JSON.
    /// </summary>
    /// <typeparam name="TValue">Type to deserialize to.</typeparam>
    /// <param name="jsonString">JSON String.</param>
    /// <param name="options">JsonSerializerOptions.</param>
    /// <param name="result">Result in the desired type.</param>
    /// <returns>Bool if the deserialization is successfull.</returns>
    public static bool TryDeserialize<TValue>(string jsonString, JsonSerializerOptions options, out TValue result)
    {
        try
        {
            result = JsonSerializer.Deserialize<TValue>(jsonString, options)!;
            return true;
        }
        catch (Exception)
        {
            result = default!;
            return false;
        }
    }
}
