/*
 * Three message severities; Info is first, so it is the default.
 */
namespace NESTINGTOOL.Core;

public enum LogLevel
{
    Info,
    Warning,
    Error,
}
