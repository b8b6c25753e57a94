#region Using Directives

using GARRALIA.SharedClasses.Enums;

#endregion

namespace LorreLix
{
    /// <summary>
    ///     Allow delegate to Display Log Information to Screen
    /// </summary>
    public delegate void
        DelegateDisplayLog(string text, LogLevel logLevel, bool bold = false, bool displayTime = true);
}
