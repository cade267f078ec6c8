/*
 * Three outcomes, with NotRequired as the zero and default member.
 */
namespace NESTINGTOOL.IO;

internal enum AmbiguousCsvDecision
{
    NotRequired,
    Confirmed,
    Cancelled,
}
