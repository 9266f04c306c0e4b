// Part of a stand-in for Telerik UI for Blazor: the data-source request a combo box reads with.
namespace Telerik.DataSource
{
    /// <summary>What a component asks its OnRead handler for: filters and the page.</summary>
    public class DataSourceRequest
    {
        public List<FilterDescriptor> Filters { get; set; } = new();
        public int Page { get; set; } = 1;
        public int PageSize { get; set; }
    }

    /// <summary>One filter; Value is the text typed by the user.</summary>
    public class FilterDescriptor
    {
        public object? Value { get; set; }
    }
}

namespace Telerik.DataSource.Extensions
{
    public static class DataSourceStringExtensions
    {
        /// <summary>True when the string is neither null nor empty.</summary>
        public static bool HasValue(this string? value) => !string.IsNullOrEmpty(value);
    }
}
