/*
 * Runs one or more nesting solvers on a list of parts, chosen by a mode string, and wraps each run
 * in a LogicResult. ExecuteWithResult parses the mode, builds one NestingInput from the parts and
 * the current NestingContext settings, and calls RunHibridA, B or C. Each of these hands its
 * solver delegate to ExecuteLogicSafe, which times the solver and validates the blocks it
 * produces. It then computes a machining analysis only for results that pass, so failed results
 * keep a null Analysis. Execute also writes the returned list to the detail CSV and the summary
 * CSV.
 */
using App.Text;
using BlockSupport;
using NESTINGTOOL.Models;
using NESTINGTOOL.Analytics;
using NESTINGTOOL.Solvers;
using NESTINGTOOL.IO;

namespace NESTINGTOOL.Core
{
    /// <summary>
    /// Proqramın üç əsas nesting məntiqini (hibrid, qalınlıq zolağı, optimizator) idarə edən icra mərkəzi.
    /// </summary>
    internal static class LogicExecutor
    {
        /// <summary>
        /// Seçilmiş modun növünə görə uyğun məntiqi işə salır və nəticəni CSV faylına yazır.
        /// Bu metod əsasən interaktiv və istehsal (production) yürütməsi üçündür. Daxili
        /// olaraq tənzimləmə məqsədi ilə context yaradılır və pipeline-ın bütün optimallaşma 
        /// mərhələlərindən keçərək analiz nəticəsi əldə edilərək CSV-ə (və ümumi xülasəyə) yazılır.
        /// </summary>
        /// <param name="parts">Girdi mənbəyindən yüklənmiş hissələrin siyahısı.</param>
        /// <param name="outputPath">Əməliyyat hesabatının yazılacağı tam fayl adı.</param>
        /// <param name="mode">İstifadə ediləcək hesablama rejimi (məs. "A", "B" və ya "FULL").</param>
        internal static void Execute(List<PartItem> parts, string outputPath,
            string mode, CancellationToken ct = default, int inputSkippedCount = 0)
        {
            // Results come back in run order, and no result is chosen here; the whole list is
            // passed on.
            List<LogicResult> results =
                ExecuteWithResult(parts, mode, ct, inputSkippedCount: inputSkippedCount);
            // Both writers get the same list and path, and the detail CSV is written first, so if
            // it throws the summary is not written.
            CsvWriter.SaveMultipleResultsToCsv(results, outputPath);
            IO.SummaryCsvWriter.Save(results, outputPath);
        }

        /// <summary>
        /// Seçilmiş rejimə uyğun məntiqləri icra edir və bütün LogicResult-ları qaytarır.
        /// </summary>
        internal static List<LogicResult> ExecuteWithResult(List<PartItem> parts, string mode,
            CancellationToken ct = default, Action<int, int, double>? progress = null,
            int inputSkippedCount = 0)
        {
            // Null, blank or unrecognised mode strings all map to Auto, which runs A and B.
            LogicMode execMode = ParseMode(mode);
            AppLogger.LogInternal($"[LOGIC] LogicExecutor.ExecuteWithResult: ParsedMode={execMode}, InputMode={mode}");

            // One NestingInput is shared by every solver in this call, so all results are
            // validated and analysed against the same context.
            NestingInput context = NestingInput.Create(parts, NestingContext.Current);

            // Solvers run one after another in list order, and only C receives the cancellation
            // token and progress callback. Example: "B" parses to Selected and maps to "B", so
            // only the thickness solver runs, while "SINGLE" also parses to Selected but maps to
            // "C".
            return execMode switch
            {
                LogicMode.Auto =>
                    new List<LogicResult>
                    {
                        RunHibridA(parts, context, inputSkippedCount),
                        RunHibridB(parts, context, inputSkippedCount)
                    },
                LogicMode.Full =>
                    new List<LogicResult>
                    {
                        RunHibridA(parts, context, inputSkippedCount),
                        RunHibridB(parts, context, inputSkippedCount),
                        RunHibridC(parts, context, inputSkippedCount, ct, progress)
                    },
                LogicMode.Optimized =>
                    new List<LogicResult> { RunHibridC(parts, context, inputSkippedCount, ct, progress) },
                LogicMode.Selected =>
                    new List<LogicResult>
                    {
                        (MapLogicNameToCode(mode) switch
                        {
                            "A" => RunHibridA(parts, context, inputSkippedCount),
                            "B" => RunHibridB(parts, context, inputSkippedCount),
                            _   => RunHibridC(parts, context, inputSkippedCount, ct, progress),
                        })
                    },
                _ =>
                    new List<LogicResult>
                    {
                        RunHibridA(parts, context, inputSkippedCount),
                        RunHibridB(parts, context, inputSkippedCount),
                        RunHibridC(parts, context, inputSkippedCount, ct, progress)
                    },
            };
        }

        /// <summary>Hibrid A (Bolt & Place) məntiqini icra edir.</summary>
        private static LogicResult RunHibridA(List<PartItem> parts, NestingInput context, int inputSkippedCount)
            => ExecuteLogicSafe("A", "Hibrid A (Bolt & Place)", context, inputSkippedCount,
                () => new HybridSolver().Execute(parts));

        /// <summary>Hibrid B (Thickness Strip) məntiqini icra edir.</summary>
        private static LogicResult RunHibridB(List<PartItem> parts, NestingInput context, int inputSkippedCount)
            => ExecuteLogicSafe("B", "Hibrid B (Thickness Strip)", context, inputSkippedCount,
                () => new ThicknessSolver().Execute(parts));

        /// <summary>Hibrid C (Fast-Slide Optimizasiya) məntiqini icra edir.</summary>
        private static LogicResult RunHibridC(List<PartItem> parts, NestingInput context, int inputSkippedCount,
            CancellationToken ct = default, Action<int, int, double>? progress = null)
            => ExecuteLogicSafe("C", "Hibrid C (Fast Slide)", context, inputSkippedCount,
                () =>
                {
                    // The optimizer is disposed when the lambda returns or throws, and the finally
                    // block below runs before that disposal.
                    using var optimizer = new NestingOptimizer();
                    // The caller's callback is subscribed only for this Optimize call and is
                    // removed in finally, so a cancelled or failed run does not leave it attached.
                    if (progress != null)
                        optimizer.ProgressChanged += progress;
                    try
                    {
                        return optimizer.Optimize(parts, ct);
                    }
                    finally
                    {
                        if (progress != null)
                            optimizer.ProgressChanged -= progress;
                    }
                });

        /// <summary>
        /// Hər hibrid məntiqi ümumi səhvlərdən (try-catch) qoruyan mərkəzləşdirilmiş yardımçı metod.
        /// İcraçını işə salıb nəticəni strukturlu "LogicResult" formatında qaytarır, validation
        /// xətalarını və xəbərdarlıqlarını qeyd edir.
        /// </summary>
        private static LogicResult ExecuteLogicSafe(string logicCode, string logicName,
            NestingInput context, int inputSkippedCount,
            Func<List<LayoutBlock>> executor)
        {
            // The result is filled before the solver runs, so even a crash returns it with code,
            // name, skipped count and material size; when context is null the size comes from
            // NestingContext.Current.
            var result = new LogicResult
            {
                LogicCode = logicCode,
                LogicName = logicName,
                InputSkippedCount = inputSkippedCount,
                MaterialWidth = context?.MaterialWidth() ?? NestingContext.Current.MaterialWidth,
                MaterialHeight = context?.MaterialHeight() ?? NestingContext.Current.MaterialHeight,
                ValidationContext = context
            };
            System.Diagnostics.Stopwatch sw;
            AppLogger.LogInternal($"[LOGIC] {logicCode} ({logicName}) icra edilir...");
            // The stopwatch wraps only the solver call, so ExecutionTimeMs excludes validation and
            // analysis.
            sw = System.Diagnostics.Stopwatch.StartNew();

            try
            {
                // A null return from the solver is treated as an empty layout, which then fails
                // the success check.
                result.Blocks = executor() ?? new List<LayoutBlock>();
                sw.Stop();
                result.ExecutionTimeMs = sw.ElapsedMilliseconds;

                // Fiziki validation — blokların üst-üstə düşməyib-düşmədiyini yoxla
                BlockCollection coverageValidation = LayoutValidator.Validate(result, context);
                result.Validation = coverageValidation;
                // A run succeeds only with at least one block and no active (error) entries, so
                // warnings alone do not fail it. Example: 12 blocks with 0 errors and 3 warnings
                // succeeds.
                result.Success = result.Blocks.Count > 0 && !coverageValidation.HasActive();
                // Only warnings whose Id equals StringTable.GetString809() add their Copies() to
                // UnplacedCount.
                result.UnplacedCount = coverageValidation.InactiveItems()
                    .Where(static i => i.Id == StringTable.GetString809())
                    .Sum(static i => i.Copies());

                // An empty layout only logs a warning and leaves ErrorMessage unset, unlike the
                // validation-failure branch.
                if (result.Blocks.Count == 0)
                {
                    AppLogger.LogWarning($"[LOGIC] {logicName}: bloklar yaradıla bilmədi. Lövhə kifayət qədər böyük olmaya bilərsən, "
                        + "cedvel ölçüləri materialın ölçüləri ilə uyğun gəlmirsə.");
                }
                else if (!result.Success)
                {
                    result.ErrorMessage =
                        $"Nəticə validation-dan keçmədi ({coverageValidation.ActiveCount()} xəta)";
                    AppLogger.LogError($"[LOGIC] {logicName}: nəticə qəbul edilmədi "
                        + $"({coverageValidation.ActiveCount()} xəta, {coverageValidation.InactiveCount()} xəbərdarlıq).");
                    foreach (BlockEntry failure in coverageValidation.Items())
                        if (failure.IsActive)
                            AppLogger.LogError(failure.Describe());
                        else
                            AppLogger.LogWarning(failure.Describe());
                }
                else
                {
                    // Xəbərdarlıqlar nəticəni etibarsız etmir, lakin operatorun özü görsün.
                    foreach (BlockEntry warning in coverageValidation.InactiveItems())
                        AppLogger.LogWarning(warning.Describe());
                }

                // Analysis is computed only here. BestResultSelector skips results with a null
                // Analysis, so failed runs never compete.
                if (result.Success)
                {
                    // Settings are read from the current async flow's context and stored on the
                    // result together with the analysis computed from them.
                    MachiningConfig machCfg = NestingContext.Current.MachineSettings;
                    result.UsedMachineConfig = machCfg;
                    var analyzer = new MachiningAnalyzer();
                    result.Analysis = analyzer.AnalyzeWithSource(result.Blocks, machCfg, context);
                    AppLogger.LogInfo($"[LOGIC] {logicName} tamamlandı: bloklar={result.Blocks.Count}, "
                        + $"Y_faydalı={result.Analysis.WholeMaterialVolumeYield:P1}, "
                        + $"Y_əməliyyat={result.Analysis.ProcessingRegionVolumeYield:P1}, "
                        + (result.IsPartialResult
                            ? $"qismən: {result.InputSkippedCount} keçilmədi + {result.UnplacedCount} yerləşdiriləmədi, "
                            : "tam, ")
                        + $"time={sw.ElapsedMilliseconds}ms");
                }
            }
            catch (Exception ex)
            {
                // Ləğvlər xəta kimi loqlanmır, çağırana ötürülür.
                if (ex is OperationCanceledException) throw;
                // Only the InnerException is inspected; a cancellation found there is rethrown
                // unwrapped, so callers see OperationCanceledException either way.
                if (ex is AggregateException aggEx && aggEx.InnerException is OperationCanceledException)
                    throw aggEx.InnerException;
                // Stop has no effect if the failure came after the solver finished, so
                // ExecutionTimeMs then still holds the solver time.
                sw.Stop();
                // This overwrites a Success flag already set to true when the analysis step is
                // what threw.
                result.Success = false;
                result.ErrorMessage = ex.Message;
                result.ExecutionTimeMs = sw.ElapsedMilliseconds;
                AppLogger.LogError($"[XƏTA] {logicCode} RunHibrid crash: {ex.Message}");
            }

            return result;
        }

        private static LogicMode ParseMode(string? mode)
        {
            if (string.IsNullOrWhiteSpace(mode))
                return LogicMode.Auto;

            // Input is trimmed and upper-cased, so " auto_best " matches AUTO_BEST.
            return mode.Trim().ToUpperInvariant() switch
            {
                "AUTO" or "AUTO_BEST" or "AB" => LogicMode.Auto,
                "FULL" or "ALL" or "A+B+C" => LogicMode.Full,
                "PRECISIONONLY" or "HIBRIDC" => LogicMode.Optimized,
                "A" or "B" or "HIBRIDA" or "HIBRIDB" or "FORCED" or "SELECTED" or "SINGLE" or "ONLY" => LogicMode.Selected,
                _ => LogicMode.Auto
            };
        }

        /// <summary>
        /// Rejim adını daxili məntiq koduna ("A"/"B"/"C") çevirir.
        /// Boş və ya tanınmayan ad "C" verir.
        /// </summary>
        internal static string MapLogicNameToCode(string? internalName)
        {
            // A whitespace-only name passes this check, trims to empty, matches neither test below
            // and also gives "C".
            if (string.IsNullOrEmpty(internalName))
                return "C";

            string upper = internalName.Trim().ToUpperInvariant();
            
            // Contains lets longer names such as "HIBRIDA_FAST" map to A, while single letters
            // must match exactly. A is tested first, so a name containing both HIBRIDA and HIBRIDB
            // gives A.
            if (upper.Contains("HIBRIDA") || upper == "A")
                return "A";
                
            if (upper.Contains("HIBRIDB") || upper == "B")
                return "B";
                
            return "C";
        }

        /// <summary>
        /// True if the mode runs the high-precision Hibrid C logic — a full run, an
        /// optimized-only run, or a selected run that maps to C.
        /// Unknown modes → false.
        /// </summary>
        internal static bool IsHighPrecisionMode(string? mode)
        {
            // Uses the same parsing as ExecuteWithResult, so it returns true for exactly the modes
            // where that method runs RunHibridC.
            LogicMode execMode = ParseMode(mode);
            return execMode switch
            {
                LogicMode.Full => true,                       // A & B & C → C included
                LogicMode.Optimized => true,                  // C only
                LogicMode.Selected => MapLogicNameToCode(mode) == "C", // selected, may be A/B/C
                _ => false
            };
        }

        /// <summary>
        /// Auto runs A and B, Full runs A, B and C, Optimized runs only C, and Selected runs one
        /// solver picked by MapLogicNameToCode.
        /// </summary>
        private enum LogicMode
        {
            Auto = 0,
            Full = 1,
            Optimized = 2,
            Selected = 3
        }
    }
}
