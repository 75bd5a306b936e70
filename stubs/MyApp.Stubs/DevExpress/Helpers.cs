// Stand-in for helpers of DevExpress.Blazor.Internal and DevExpress.Data.Linq.Helpers (namespaces the plug-in
// imports): the value formatting and the reading of a row's field that the stand-in grid uses.
using System.Globalization;

namespace DevExpress.Blazor.Internal
{
    public static class DisplayFormatter
    {
        // The format is a .NET format string (N2...).
        public static string Format(object? value, string? format)
        {
            if (string.IsNullOrEmpty(format)) return Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
            return value is IFormattable formattable
                ? formattable.ToString(format, CultureInfo.CurrentCulture)
                : Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
        }
    }
}

namespace DevExpress.Data.Linq.Helpers
{
    public static class DataItemValueReader
    {
        // The value of a public property of the row; null when the row has no such property.
        public static object? GetValue(object dataItem, string fieldName) =>
            dataItem.GetType().GetProperty(fieldName)?.GetValue(dataItem);
    }
}
