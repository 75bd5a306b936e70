// Stand-in for the ERP's enum helper: reads an attribute (e.g. [Display]) of an enum value.
using System.Reflection;

namespace MyApp.Common.Enums;

public static class EnumExtensions
{
    public static T GetAttribute<T>(this Enum value) where T : Attribute =>
        value.GetType().GetField(value.ToString())!.GetCustomAttribute<T>()!;
}
