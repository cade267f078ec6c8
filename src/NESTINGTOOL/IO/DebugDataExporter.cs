using NESTINGTOOL.Models;

namespace NESTINGTOOL.IO;

/// <summary>
/// The best-effort files: the traceability CSV and one PDF report per successful result with
/// blocks. Each is tried on its own; the failures are thrown together as one AggregateException.
/// </summary>
internal static class DebugDataExporter
{
    internal static void Export(List<LogicResult> results, string path, System.Text.Encoding? encoding)
    {
        var failures = new List<Exception>();
        try
        {
            TraceabilityWriter.Save(results, path, encoding);
        }
        catch (Exception ex)
        {
            failures.Add(ex);
        }

        foreach (LogicResult result in (results ?? []).Where(r => r != null && r.Success && r.Blocks?.Count > 0))
        {
            try
            {
                PdfExporter.SaveToPdf(result, path);
            }
            catch (Exception ex)
            {
                failures.Add(ex);
            }
        }

        if (failures.Count > 0)
            throw new AggregateException(failures);
    }
}
