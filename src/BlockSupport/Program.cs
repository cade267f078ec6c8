/*
 * Runs one batch job from the command line. It parses option flags and up to three positional
 * arguments (input path, output path, license key), then validates the license. Next it loads the
 * settings file that sits beside the executable and passes the input file through ExecuteLogic to
 * the solver and the CSV writers. AppLogger, LicenseInfo.SetCurrent and NestingContext.SetContext
 * hold process-wide state, and the last two must be set before ExecuteLogic runs. Exit code 2
 * means the license was rejected and 1 means any other failure; a successful run leaves the exit
 * code unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using App.Text;
using NESTINGTOOL.Analytics;
using NESTINGTOOL.Core;
using NESTINGTOOL.Core.Validation;
using NESTINGTOOL.IO;
using NESTINGTOOL.Licensing;
using NESTINGTOOL.Models;
using Spectre.Console;

namespace BlockSupport;

internal class Program
{
    /// <summary>
    /// Thrown by WarnOrThrowSkippedParts and WarnOrThrowInvalidResults when a check is in strict
    /// mode. Main catches it, logs only its message without a stack trace, and sets exit code 1.
    /// </summary>
    internal sealed class RunAbortedException : Exception
    {
        public RunAbortedException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Each failure path sets Environment.ExitCode and returns, or lands in one of the catch blocks
    /// at the end. The process is never ended with Environment.Exit, so the finally blocks inside
    /// still run.
    /// </summary>
    private static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        // Code-page encodings are not built into .NET Core, so they are registered here, before
        // any input is read or output encoding is resolved.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        OptimizationRecorder.Initialize();
        // These defaults are used when fewer than three positional arguments are given.
        string inputPath = StringTable.CachedString1();
        string outputPath = StringTable.CachedString2();
        string licenseKey = StringTable.CachedString3();
        // All three flags start false, so skipped parts and invalid results abort the run, and
        // ambiguous CSV input is refused, unless an option relaxes them.
        bool warnOnInvalidResults = false;
        bool warnOnSkippedParts = false;
        bool confirmAmbiguousCsv = false;
        List<string> positionalArgs = new List<string>();
        foreach (string arg in args)
        {
            // An argument is an option when it starts with the option prefix. It is matched
            // case-insensitively because it is lowered first. Each branch only assigns, so the
            // last option for a flag wins: enabling skipped-part warnings and then disabling them
            // leaves the flag false.
            if (arg != null && arg.StartsWith(StringTable.CachedString4(), StringComparison.Ordinal))
            {
                string option = arg.ToLowerInvariant();
                if (option == StringTable.CachedString5())
                {
                    warnOnInvalidResults = true;
                }
                else if (option == StringTable.CachedString7())
                {
                    warnOnSkippedParts = true;
                }
                else if (option == StringTable.CachedString8())
                {
                    confirmAmbiguousCsv = true;
                }
                else if (option == StringTable.CachedString9())
                {
                    warnOnInvalidResults = false;
                }
                else if (option == StringTable.CachedString6())
                {
                    warnOnSkippedParts = false;
                }
                else if (option == StringTable.CachedString10())
                {
                    // This option clears both warn flags at once, which puts both checks back into
                    // strict mode.
                    warnOnInvalidResults = false;
                    warnOnSkippedParts = false;
                }
                else if (option == StringTable.CachedString11() || option == StringTable.CachedString12())
                {
                    // Help returns before the license check and before any file access, so the
                    // exit code stays 0.
                    PrintHelp();
                    return;
                }
                else
                {
                    // An unknown option is only logged and the run goes on with the remaining
                    // arguments.
                    AppLogger.LogWarning(StringTable.CachedString13() + arg);
                }
            }
            else
            {
                positionalArgs.Add(arg);
            }
        }
        // Positional arguments are taken in order and any beyond the third are ignored. For
        // example, two arguments set the input and output paths and keep the default license key.
        if (positionalArgs.Count >= 1)
        {
            inputPath = positionalArgs[0];
        }
        if (positionalArgs.Count >= 2)
        {
            outputPath = positionalArgs[1];
        }
        if (positionalArgs.Count >= 3)
        {
            licenseKey = positionalArgs[2];
        }
        // The banner is drawn only on an interactive console, so redirected output holds just log
        // lines.
        if (!Console.IsOutputRedirected)
        {
            AnsiConsole.Write(new Rule(StringTable.CachedString14() + Markup.Escape(AppInfo.DisplayName) + StringTable.CachedString15()).LeftJustified());
            AnsiConsole.WriteLine();
        }
        // The license is checked before settings or input are touched. A rejected license is the
        // only case that exits with code 2.
        LicenseInfo licenseInfo = LicenseValidator.Validate(licenseKey);
        if (!licenseInfo.IsValid)
        {
            AppLogger.LogError(StringTable.CachedString16() + licenseInfo.Message);
            Environment.ExitCode = 2;
            return;
        }
        // Publishes the validated license process-wide so that code run later can read it.
        LicenseInfo.SetCurrent(licenseInfo);
        AppLogger.LogInfo(StringTable.CachedString17() + licenseInfo.CustomerName + StringTable.CachedString18() + licenseInfo.Plan);
        if (licenseInfo.IsTrial)
        {
            AppLogger.LogWarning(StringTable.CachedString19() + licenseInfo.TrialDaysLeft + StringTable.CachedString20() + StringTable.CachedString21());
        }
        if (licenseInfo.IsExpiringSoon)
        {
            // ExpiresAt is nullable. When it has no value the ?. yields null, and string
            // concatenation treats that as empty.
            AppLogger.LogWarning(StringTable.CachedString22() + licenseInfo.ExpiresAt?.ToString(StringTable.CachedString23()) + StringTable.CachedString24());
        }
        // The settings file is looked up in the application's base directory, not the current
        // directory. A missing file and a file that fails to load are both fatal with exit code 1.
        string settingsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.CachedString25());
        if (File.Exists(settingsPath))
        {
            try
            {
                // The loaded context has to be set here, before ExecuteLogic, so that the solver
                // runs with these settings.
                NestingContext.SetContext(NestingContext.LoadFromJson(settingsPath));
                AppLogger.LogInfo(StringTable.CachedString26() + settingsPath);
            }
            catch (Exception ex)
            {
                AppLogger.LogError(StringTable.CachedString27() + ex.Message);
                Environment.ExitCode = 1;
                return;
            }
        }
        else
        {
            AppLogger.LogError(StringTable.CachedString28() + settingsPath);
            AppLogger.LogError(StringTable.CachedString29());
            Environment.ExitCode = 1;
            return;
        }
        try
        {
            // Relative paths resolve against the current directory. An invalid path makes
            // GetFullPath throw, and that exception is handled by the catch blocks below.
            string fullInputPath = Path.GetFullPath(inputPath);
            AppLogger.LogInfo(StringTable.CachedString30() + fullInputPath);
            AppLogger.LogInfo(StringTable.CachedString31() + licenseKey);
            if (!File.Exists(fullInputPath))
            {
                AppLogger.LogError(StringTable.CachedString32() + fullInputPath);
                Environment.ExitCode = 1;
                return;
            }
            FileInfo fileInfo = new FileInfo(fullInputPath);
            // An empty input file is rejected here, before InputReader sees it.
            if (fileInfo.Length == 0L)
            {
                AppLogger.LogError(StringTable.CachedString33());
                Environment.ExitCode = 1;
                return;
            }
            AppLogger.LogInfo(StringTable.CachedString34() + fileInfo.Length.ToString(StringTable.CachedString35()) + StringTable.CachedString36());
            List<LogicResult> results = null;
            // On an interactive console the run happens inside a spinner, and each Info log
            // message is shown as the spinner's status text.
            if (!Console.IsOutputRedirected)
            {
                // The handler is declared outside the lambda so that the finally block removes
                // exactly the delegate instance that was added.
                Action<string, LogLevel> statusLogHandler = null;
                AnsiConsole.Status().Spinner(Spinner.Known.Dots)
                    .SpinnerStyle(Style.Parse(StringTable.CachedString37()))
                    .Start(StringTable.CachedString38() + licenseKey + StringTable.CachedString39(), delegate(StatusContext context)
                    {
                        statusLogHandler = delegate(string m, LogLevel lv)
                        {
                            if (lv == LogLevel.Info)
                            {
                                // Messages longer than 60 characters are cut to 57 characters plus
                                // a suffix, so a 75-character message shows its first 57. Escaping
                                // stops brackets in log text from being parsed as Spectre markup.
                                string status = ((m.Length <= 60) ? m : (m.Substring(0, 57) + StringTable.GetString864()));
                                context.Status(StringTable.GetString865() + Markup.Escape(status) + StringTable.CachedString15());
                            }
                        };
                        AppLogger.OnLog += statusLogHandler;
                        try
                        {
                            results = ExecuteLogic(fullInputPath, outputPath, licenseKey, warnOnInvalidResults, warnOnSkippedParts, confirmAmbiguousCsv);
                        }
                        finally
                        {
                            // Unsubscribing in finally means the handler never fires against a
                            // status context that has closed, even when ExecuteLogic throws.
                            AppLogger.OnLog -= statusLogHandler;
                        }
                    });
            }
            else
            {
                results = ExecuteLogic(fullInputPath, outputPath, licenseKey, warnOnInvalidResults, warnOnSkippedParts, confirmAmbiguousCsv);
            }
            // The summary is printed only when ExecuteLogic returns normally, because any
            // exception skips to the catch blocks.
            AppLogger.PrintSummary();
            // The table needs an interactive console and a non-null result list. Otherwise a
            // single info line is logged.
            if (!Console.IsOutputRedirected && results != null)
            {
                DisplayResultsTable(results, outputPath);
            }
            else
            {
                AppLogger.LogInfo(StringTable.CachedString40());
            }
        }
        catch (RunAbortedException ex)
        {
            // Raised by the strict-mode checks. The message already explains the abort, so nothing
            // more is logged.
            AppLogger.LogError(ex.Message);
            Environment.ExitCode = 1;
        }
        catch (ExportValidationException ex)
        {
            // An export validation failure gets its message plus a second, fixed hint line.
            AppLogger.LogError(ex.Message);
            AppLogger.LogError(StringTable.CachedString41());
            Environment.ExitCode = 1;
        }
        catch (OperationCanceledException)
        {
            // A cancellation is logged as a warning, not an error, but the exit code is still 1.
            AppLogger.LogWarning(StringTable.CachedString42());
            Environment.ExitCode = 1;
        }
        catch (InvalidDataException ex)
        {
            // Covers the refusal thrown by ResolveAmbiguousCsv when the input is ambiguous and
            // confirmation was not given. A fixed hint line follows the message.
            AppLogger.LogError(StringTable.CachedString43() + ex.Message);
            AppLogger.LogError(StringTable.CachedString44());
            Environment.ExitCode = 1;
        }
        catch (UnauthorizedAccessException ex)
        {
            // UnauthorizedAccessException does not derive from IOException, so it needs its own
            // handler before the IOException one.
            AppLogger.LogError(StringTable.CachedString45() + ex.Message);
            Environment.ExitCode = 1;
        }
        catch (IOException ex)
        {
            // Catches IOExceptions that escape the run, such as a failure in the main results CSV
            // write.
            AppLogger.LogError(StringTable.CachedString46() + ex.Message);
            Environment.ExitCode = 1;
        }
        catch (Exception ex)
        {
            // The fallback is the only handler that also logs the stack trace.
            AppLogger.LogError(StringTable.CachedString47() + ex.Message);
            AppLogger.LogError(StringTable.CachedString48() + ex.StackTrace);
            Environment.ExitCode = 1;
        }
    }

    /// <summary>
    /// Steps run in a fixed order: read, ambiguity gate, part list, skipped-part check, solve,
    /// invalid-result check, then writes. Both checks come before CsvWriter, so a run that aborts
    /// on either one writes no results CSV.
    /// </summary>
    internal static List<LogicResult> ExecuteLogic(string inputPath, string outputPath, string licenseCode, bool warnOnInvalidResults, bool warnOnSkippedParts, bool confirmAmbiguousCsv = false)
    {
        InputReadResult readResult = InputReader.Read(inputPath);
        AmbiguousCsvDecision decision = ResolveAmbiguousCsv(readResult, confirmAmbiguousCsv);
        // The part list depends on the ambiguity decision, so ResolveAmbiguousCsv must run first.
        List<PartItem> parts = readResult.GetPartsForSolver(decision);
        List<SkippedPart> skippedParts = readResult.SkippedParts;
        Encoding outputEncoding = readResult.OutputEncoding;
        // In strict mode this throws before the solver runs.
        WarnOrThrowSkippedParts(skippedParts, warnOnSkippedParts);
        // Quantities are summed, not rows counted. Two skipped rows with quantities 3 and 2 give
        // 5, and a null list gives 0.
        int bypassedParts = ((skippedParts != null) ? skippedParts.Sum((SkippedPart p) => p.Quantity) : 0);
        // A default token is passed, so the executor gets no cancellation request from this
        // method.
        List<LogicResult> results = LogicExecutor.ExecuteWithResult(parts, licenseCode, default(CancellationToken), null, bypassedParts);
        WarnOrThrowInvalidResults(results, warnOnInvalidResults);
        // A failure here propagates to Main. The summary and debug writes that follow only log
        // warnings when they fail.
        CsvWriter.SaveMultipleResultsToCsv(results, outputPath, outputEncoding);
        try
        {
            SummaryCsvWriter.Save(results, outputPath, outputEncoding);
        }
        catch (IOException ex)
        {
            AppLogger.LogWarning(StringTable.CachedString49() + ex.Message);
        }
        catch (UnauthorizedAccessException ex)
        {
            AppLogger.LogWarning(StringTable.CachedString49() + ex.Message);
        }
        try
        {
            // Only AggregateException is caught, and each inner exception is logged separately.
            // Any other exception type reaches Main.
            DebugDataExporter.Export(results, outputPath, outputEncoding);
        }
        catch (AggregateException ex)
        {
            foreach (Exception innerException in ex.InnerExceptions)
            {
                AppLogger.LogWarning(StringTable.CachedString50() + innerException.Message);
            }
        }
        return results;
    }

    /// <summary>
    /// Returns NotRequired when the gate finds nothing ambiguous. It throws InvalidDataException
    /// with the reader's explanation when confirmation is needed but was not given. Otherwise it
    /// logs the confirmed rows and returns Confirmed.
    /// </summary>
    internal static AmbiguousCsvDecision ResolveAmbiguousCsv(InputReadResult readResult, bool confirmAmbiguousCsv)
    {
        if (!AmbiguousCsvGate.RequiresConfirmation(readResult))
        {
            return AmbiguousCsvDecision.NotRequired;
        }
        if (!confirmAmbiguousCsv)
        {
            throw new InvalidDataException(readResult.BuildAmbiguousCsvMessage());
        }
        AppLogger.LogWarning(AmbiguousCsvGate.BuildConfirmedLogMessage(readResult.AmbiguousRows) + StringTable.CachedString51());
        return AmbiguousCsvDecision.Confirmed;
    }

    internal static void WarnOrThrowSkippedParts(List<SkippedPart> skippedParts, bool warnOnSkippedParts)
    {
        // A null list, an empty list, or entries that all have quantity 0 each give 0, and the
        // method returns without logging.
        int skippedQuantity = ((skippedParts != null) ? skippedParts.Sum((SkippedPart p) => p.Quantity) : 0);
        if (skippedQuantity == 0)
        {
            return;
        }
        // Builds one line per distinct reason with that reason's total quantity. For example,
        // reason A with quantities 2 and 1 and reason B with 4 give two lines, totalling 3 and 4.
        List<string> reasonLines = skippedParts.GroupBy((SkippedPart p) => p.Reason).Select((IGrouping<string, SkippedPart> g) => g.Key + StringTable.CachedString179() + g.Sum((SkippedPart p) => p.Quantity) + StringTable.GetString863())
            .ToList();
        string message = StringTable.CachedString52() + skippedQuantity + StringTable.CachedString53() + string.Join(StringTable.CachedString54(), reasonLines) + StringTable.CachedString55() + StringTable.CachedString56();
        // With the warn flag the message is only logged. Without it the message, plus a fixed
        // suffix, becomes a RunAbortedException.
        if (warnOnSkippedParts)
        {
            AppLogger.LogWarning(message);
            return;
        }
        throw new RunAbortedException(message + StringTable.CachedString57());
    }

    internal static void WarnOrThrowInvalidResults(List<LogicResult> results, bool warnOnInvalidResults)
    {
        // A null result list skips the check entirely.
        if (results == null)
        {
            return;
        }
        // Only successful results that have Validation are scanned, and only entries whose Id
        // equals the fixed identifier are counted. The count is the maximum Copies value across
        // them, not the sum: entries with 2 and 5 give 5. DefaultIfEmpty(0) keeps Max from
        // throwing when nothing matches.
        int unplacedCount = results.Where((LogicResult r) => r != null && r.Success && r.Validation != null).SelectMany((LogicResult r) => r.Validation.Items())
            .Where((BlockEntry e) => e.Id == StringTable.GetString809())
            .Select((BlockEntry e) => e.Copies())
            .DefaultIfEmpty(0)
            .Max();
        if (unplacedCount == 0)
        {
            return;
        }
        if (warnOnInvalidResults)
        {
            AppLogger.LogWarning(StringTable.CachedString58() + unplacedCount + StringTable.CachedString59());
            return;
        }
        throw new RunAbortedException(StringTable.CachedString58() + unplacedCount + StringTable.CachedString60() + StringTable.CachedString61());
    }

    /// <summary>
    /// Writes through plain Console rather than AnsiConsole, so the help text has no markup and
    /// reads the same when redirected.
    /// </summary>
    private static void PrintHelp()
    {
        Console.WriteLine(AppInfo.DisplayName + StringTable.CachedString62());
        Console.WriteLine();
        Console.WriteLine(StringTable.CachedString63());
        Console.WriteLine(StringTable.CachedString64());
        Console.WriteLine();
        Console.WriteLine(StringTable.CachedString65());
        Console.WriteLine(StringTable.CachedString66());
        Console.WriteLine(StringTable.CachedString67());
        Console.WriteLine(StringTable.CachedString68());
        Console.WriteLine();
        Console.WriteLine(StringTable.CachedString69());
        Console.WriteLine(StringTable.CachedString70());
        Console.WriteLine(StringTable.CachedString71());
        Console.WriteLine(StringTable.CachedString72());
        Console.WriteLine(StringTable.CachedString73());
        Console.WriteLine(StringTable.CachedString74());
        Console.WriteLine(StringTable.CachedString75());
        Console.WriteLine(StringTable.CachedString76());
        Console.WriteLine(StringTable.CachedString77());
        Console.WriteLine(StringTable.CachedString78());
        Console.WriteLine();
        Console.WriteLine(StringTable.CachedString79());
        Console.WriteLine(StringTable.CachedString80());
        Console.WriteLine(StringTable.CachedString81());
        Console.WriteLine(StringTable.CachedString82());
        Console.WriteLine(StringTable.CachedString83());
        Console.WriteLine(StringTable.CachedString84());
        Console.WriteLine();
        Console.WriteLine(StringTable.CachedString85());
        Console.WriteLine(StringTable.CachedString86());
        Console.WriteLine(StringTable.CachedString87());
    }

    /// <summary>
    /// Renders one row per result, including null entries, and highlights the row at the index
    /// chosen by BestResultSelector.
    /// </summary>
    private static void DisplayResultsTable(List<LogicResult> results, string outputPath)
    {
        // A Unicode marker is used only when the console profile reports Unicode support, with a
        // plain fallback otherwise.
        string bestMarker = (AnsiConsole.Profile.Capabilities.Unicode ? StringTable.CachedString89() : StringTable.CachedString88());
        int bestIndex = BestResultSelector.FindBestIndex(results);
        Table table = new Table().Border(TableBorder.Rounded).BorderColor(Color.Grey).AddColumn(new TableColumn(StringTable.CachedString90()).Centered())
            .AddColumn(StringTable.CachedString91())
            .AddColumn(new TableColumn(StringTable.CachedString92()).RightAligned())
            .AddColumn(new TableColumn(StringTable.CachedString93()).RightAligned())
            .AddColumn(new TableColumn(StringTable.CachedString94()).RightAligned())
            .AddColumn(new TableColumn(StringTable.CachedString95()).RightAligned())
            .AddColumn(new TableColumn(StringTable.CachedString96()).RightAligned());
        for (int i = 0; i < results.Count; i++)
        {
            LogicResult logicResult = results[i];
            bool isBest = i == bestIndex;
            // A null result still gets a row of placeholders, so row positions keep lining up with
            // bestIndex.
            if (logicResult == null)
            {
                table.AddRow(StringTable.CachedString97(), StringTable.CachedString98(), StringTable.CachedString97(), StringTable.CachedString97(), StringTable.CachedString97(), StringTable.CachedString97(), StringTable.CachedString97());
                continue;
            }
            bool hasAnalysis = logicResult.Success && logicResult.Analysis != null;
            // Code and name are escaped because they can hold markup characters. A missing value
            // falls back to a fixed placeholder.
            string codeCell = (isBest ? (StringTable.CachedString100() + Markup.Escape(logicResult.LogicCode ?? StringTable.CachedString99()) + Markup.Escape(bestMarker) + StringTable.CachedString15()) : Markup.Escape(logicResult.LogicCode ?? StringTable.CachedString99()));
            string nameCell = (isBest ? (StringTable.CachedString101() + Markup.Escape(logicResult.LogicName ?? StringTable.CachedString99()) + StringTable.CachedString15()) : Markup.Escape(logicResult.LogicName ?? StringTable.CachedString99()));
            string yieldCell;
            // Without analysis, a successful result and a failed one show different placeholders.
            // Only the best row's yield is wrapped in the highlight strings.
            if (!hasAnalysis)
            {
                yieldCell = (logicResult.Success ? StringTable.CachedString103() : StringTable.CachedString102());
            }
            else if (!isBest)
            {
                yieldCell = logicResult.Analysis.WholeMaterialVolumeYield.ToString(StringTable.CachedString104());
            }
            else
            {
                yieldCell = StringTable.CachedString100() + logicResult.Analysis.WholeMaterialVolumeYield.ToString(StringTable.CachedString104()) + StringTable.CachedString15();
            }
            string regionYieldCell = (hasAnalysis ? logicResult.Analysis.ProcessingRegionVolumeYield.ToString(StringTable.CachedString104()) : StringTable.CachedString97());
            // A null Blocks list counts as 0 blocks.
            string blockCountCell = (hasAnalysis ? (logicResult.Blocks?.Count ?? 0).ToString() : StringTable.CachedString97());
            string exclusionCell;
            if (hasAnalysis)
            {
                // A partial result shows its excluded, input-skipped and unplaced counts. A
                // complete result shows a fixed text.
                if (!logicResult.IsPartialResult)
                {
                    exclusionCell = StringTable.CachedString105();
                }
                else
                {
                    exclusionCell = StringTable.CachedString106() + logicResult.TotalExcludedCount + StringTable.CachedString107() + logicResult.InputSkippedCount + StringTable.CachedString108() + logicResult.UnplacedCount + StringTable.CachedString39();
                }
            }
            else
            {
                exclusionCell = StringTable.CachedString97();
            }
            // The execution time uses the same numeric format string as the input file size.
            string timeCell = logicResult.ExecutionTimeMs.ToString(StringTable.CachedString35()) + StringTable.CachedString109();
            table.AddRow(codeCell, nameCell, yieldCell, regionYieldCell, blockCountCell, exclusionCell, timeCell);
        }
        AnsiConsole.WriteLine();
        AnsiConsole.Write(new Rule(StringTable.CachedString110()).LeftJustified());
        AnsiConsole.Write(table);
        // The legend trims the marker so that its padding does not shift the legend text.
        AnsiConsole.MarkupLine(StringTable.CachedString111() + Markup.Escape(bestMarker.Trim()) + StringTable.CachedString112());
        AnsiConsole.MarkupLine(StringTable.CachedString113() + Markup.Escape(outputPath) + StringTable.CachedString15());
        AnsiConsole.WriteLine();
    }
}
