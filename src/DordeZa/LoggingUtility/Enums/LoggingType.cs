/*
 * Names log entry kinds, each tagged with a Description label.
 */
using System.ComponentModel;

namespace DordeZa.LoggingUtility.Enums;

/// <summary>
/// Empty comes first, so it is value zero and the default.
/// </summary>
public enum LoggingType
{
    /// <summary>
    /// EMPTY - DO NOT USE
    /// </summary>
    [Description("EMPTY")]
    Empty,

    [Description("DEBUG")]
    Debug,

    [Description("ERROR")]
    Error,

    [Description("SOFT ERROR")]
    SoftError,

    [Description("HARD ERROR")]
    HardError
}
