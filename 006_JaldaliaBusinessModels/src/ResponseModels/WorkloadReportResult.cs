/*
 * Tabular report result as it arrives in JSON: column names, rows of raw JsonElement values, and
 * column details with their .NET types. Each row reads a cell by index and turns it into text
 * using the type resolved for that column. Filter and sort order exist only in memory.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.ResponseModels
{
    public class WorkloadReportResult
    {
        public WorkloadReportResult(string[] columns, WorkloadReportRow[] rows, WorkloadReportColumn[] columnDetails)
        {
            Columns = columns;
            Rows = rows;
            ColumnDetails = columnDetails;
        }

        /// <summary>
        /// The constructor does not set RowCount, so it stays 0 unless assigned.
        /// </summary>
        public int RowCount { get; set; }

        [JsonPropertyName("Columns")]
        public string[] Columns { get; set; }

        [JsonPropertyName("Rows")]
        public WorkloadReportRow[] Rows { get; set; }

        [JsonPropertyName("ColumnDetails")]
        public WorkloadReportColumn[] ColumnDetails { get; set; }

        public class WorkloadReportRow
        {
            [JsonPropertyName("Values")]
            public JsonElement?[] Values { get; set; }

            /// <summary>
            /// A null cell returns null. A cell that is not a date string throws from GetDateTime.
            /// </summary>
            public DateTime? GetDateTimeValue(Type type, int index)
            {
                JsonElement? value = Values[index];
                return value?.GetDateTime();
            }

            /// <summary>
            /// A null cell gives null; DateTime, int, long, bool and string each use the matching
            /// JsonElement reader. A date prints as "2024-01-31". Other types fall back to the
            /// element's own text. A kind mismatch, such as an int column holding a string, throws
            /// InvalidOperationException. An index past the row's end throws
            /// IndexOutOfRangeException.
            /// </summary>
            public string? GetStringValue(Type type, int index)
            {
                JsonElement? value = Values[index];
                if (value is null) return null;
                if (type == typeof(DateTime))
                    return value.Value.GetDateTime().ToString("yyyy-MM-dd");
                if (type == typeof(int))
                    return value.Value.GetInt32().ToString();
                if (type == typeof(long))
                    return value.Value.GetInt64().ToString();
                if (type == typeof(bool))
                    return value.Value.GetBoolean().ToString();
                if (type == typeof(string))
                    return value.Value.GetString();
                return value.ToString();
            }
        }

        public class WorkloadReportColumn
        {
            /// <summary>
            /// Type comes from the text before the first comma, so "System.Int32, mscorlib"
            /// resolves "System.Int32" to typeof(int). A name Type.GetType cannot find gives null.
            /// </summary>
            public WorkloadReportColumn(string name, string dataType)
            {
                Name = name;
                DataType = dataType;
                Type = Type.GetType(dataType?.Split(',')[0]!);
            }

            [JsonPropertyName("Name")]
            public string Name { get; }

            [JsonPropertyName("DataType")]
            public string DataType { get; }

            [JsonIgnore]
            public Type? Type { get; }

            /// <summary>
            /// Filter and IsAscSort are kept out of JSON and hold only in-memory state.
            /// </summary>
            [JsonIgnore]
            public string Filter { get; set; } = string.Empty;

            [JsonIgnore]
            public bool IsAscSort { get; set; }
        }
    }
}
