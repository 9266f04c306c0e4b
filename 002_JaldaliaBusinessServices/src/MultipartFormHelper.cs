/*
 * Flattens a sequence into multipart fields named field[index].Property; with field stampingData
 * and two items, parts stampingData[0].X through stampingData[1].X are added, and null property
 * values are sent as empty strings.
 */
using System.Collections.Generic;
using System.Net.Http;

namespace Jaldalia.Business.Services;

internal static class MultipartFormHelper
{
    internal static void CreateGenericFormContent<T>(this MultipartFormDataContent formContent, IEnumerable<T> data, string formFieldName)
    {
        if (data == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(formFieldName))
        {
            return;
        }

        var formDataArrayPosition = 0;

        // Properties are read from T, not from each item's runtime type, so extra runtime
        // properties are never sent.
        var properties = typeof(T).GetProperties();
        
        foreach (var item in data)
        {
            foreach (var prop in properties)
            {
                var value = prop.GetValue(item)?.ToString() ?? string.Empty;
                
                var key = $"{formFieldName}[{formDataArrayPosition}].{prop.Name}";

                formContent.Add(new StringContent(value), "\"" + key + "\"");
            }
            
            formDataArrayPosition++;
        }
    }
}
