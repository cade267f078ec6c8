/*
 * Names the five export outputs; default(ExportKind) is DetailCsv.
 */
using System.Security.Cryptography;
using NESTINGTOOL.Core;

namespace NESTINGTOOL.IO;

internal enum ExportKind
{
    DetailCsv,
    SummaryCsv,
    TraceabilityCsv,
    Dxf,
    Pdf,
}
