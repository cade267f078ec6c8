/*
 * Records optimisation progress to three text files in the application base directory and echoes
 * some of it to the console. Initialize overwrites each file with header text, so calling it first
 * starts every run fresh; otherwise the Record methods append to whatever the files already hold.
 * RecordHybridStep writes to primaryLogPath, RecordGAGeneration to hybridLogPath and RecordSAStep
 * to saLogPath. File errors in the Record methods are swallowed so logging cannot stop a run,
 * while Initialize reports its failure on the console instead.
 */
using App.Text;

namespace NESTINGTOOL.Analytics
{
    public static class OptimizationRecorder
    {
        /// <summary>
        /// On a failure the error message and hybridLogPath are printed. Nothing is thrown, so a
        /// file written before the failing one keeps its new header.
        /// </summary>
        public static void Initialize()
        {
            try
            {
                System.IO.File.WriteAllText(primaryLogPath, StringTable.GetString825(), System.Text.Encoding.UTF8);
                System.IO.File.WriteAllText(hybridLogPath, StringTable.GetString826(), System.Text.Encoding.UTF8);
                System.IO.File.WriteAllText(saLogPath, StringTable.GetString827(), System.Text.Encoding.UTF8);
            }
            catch (System.Exception ex) { System.Console.WriteLine(StringTable.GetString828() + ex.Message); System.Console.WriteLine(StringTable.GetString829() + hybridLogPath); }
        }

        /// <summary>
        /// Appends one line of fields joined by a shared separator: timestamp, layer, stage, count,
        /// efficiency, volume yield, a selected flag and the note. Any exception is ignored.
        /// </summary>
        public static void RecordHybridStep(string layerID, int stage, int count, double efficiency, double volYield, bool isSelected, string note = "")
        {
            try
            {
                string line = System.DateTime.Now.ToString(StringTable.GetString830()) + StringTable.CachedString325() + layerID
                    + StringTable.CachedString325() + stage
                    + StringTable.CachedString325() + count
                    + StringTable.CachedString325() + efficiency.ToString(StringTable.CachedString363())
                    + StringTable.CachedString325() + volYield.ToString(StringTable.CachedString363())
                    + StringTable.CachedString325() + (isSelected ? StringTable.GetString832() : StringTable.GetString831())
                    + StringTable.CachedString325() + note
                    + StringTable.CachedString185();
                System.IO.File.AppendAllText(primaryLogPath, line);
            }
            catch { }
        }

        /// <summary>
        /// Writes to the console only, with no file output, and only when the selected stage
        /// differs from the best-efficiency stage. The colour is reset right after the line.
        /// </summary>
        public static void LogHybridRollback(string layerID, int maxStage, int selectedStage, double maxEff, double selectedEff)
        {
            if (maxStage != selectedStage)
            {
                System.Console.ForegroundColor = System.ConsoleColor.Yellow;
                System.Console.WriteLine(StringTable.GetString833() + layerID + StringTable.GetString834() + maxStage + StringTable.GetString835() + maxEff.ToString(StringTable.CachedString104()) + StringTable.GetString836() + selectedStage + StringTable.GetString835() + selectedEff.ToString(StringTable.CachedString104()) + StringTable.CachedString280());
                System.Console.ResetColor();
            }
        }

        /// <summary>
        /// Only the file append is inside the try; the padded console summary after it runs even
        /// when the append failed, and is not guarded.
        /// </summary>
        public static void RecordGAGeneration(int gen, double bestFit, int blocks, double remZ, double volYield, double maxX, double mutRate, int stagnation, int cataclysm, int overflowIdx, string action)
        {
            try
            {
                string line = System.DateTime.Now.ToString(StringTable.GetString837()) + StringTable.CachedString325() + gen
                    + StringTable.CachedString325() + bestFit.ToString(StringTable.CachedString118())
                    + StringTable.CachedString325() + blocks
                    + StringTable.CachedString325() + remZ.ToString(StringTable.GetString375())
                    + StringTable.CachedString325() + volYield.ToString(StringTable.CachedString363())
                    + StringTable.CachedString325() + maxX.ToString(StringTable.GetString375())
                    + StringTable.CachedString325() + mutRate.ToString(StringTable.GetString838())
                    + StringTable.CachedString325() + stagnation
                    + StringTable.CachedString325() + cataclysm
                    + StringTable.CachedString325() + overflowIdx
                    + StringTable.CachedString325() + action
                    + StringTable.CachedString185();
                System.IO.File.AppendAllText(hybridLogPath, line);
            }
            catch { }
            // The first matching marker in action wins; the chosen code is a StringTable text
            // inserted before the action, not a ConsoleColor change.
            string colorCode = action.Contains(StringTable.GetString839()) ? StringTable.GetString842() : action.Contains(StringTable.GetString840()) ? StringTable.GetString841() : StringTable.CachedString371();
            System.Console.WriteLine(StringTable.GetString843() + gen.ToString().PadRight(3)
                + StringTable.GetString844() + bestFit.ToString(StringTable.GetString380()).PadLeft(20)
                + StringTable.GetString845() + blocks
                + StringTable.GetString846() + remZ.ToString(StringTable.GetString375()).PadLeft(5)
                + StringTable.GetString847() + volYield.ToString(StringTable.CachedString104()).PadLeft(6)
                + StringTable.GetString848() + maxX.ToString(StringTable.GetString380()).PadLeft(5)
                + StringTable.GetString849() + mutRate.ToString(StringTable.CachedString118())
                + StringTable.GetString850() + overflowIdx.ToString().PadRight(2)
                + StringTable.GetString851() + colorCode + StringTable.CachedString218() + action);
        }

        /// <summary>
        /// The console line is written inside the same try and after the append, so it appears only
        /// if the file write succeeded. Console errors are swallowed too.
        /// </summary>
        public static void RecordSAStep(int iteration, double temp, double currentEnergy, double bestEnergy, double delta, string result)
        {
            try
            {
                string entry = System.DateTime.Now.ToString(StringTable.GetString830()) + StringTable.CachedString325() + iteration
                    + StringTable.CachedString325() + temp.ToString(StringTable.CachedString363())
                    + StringTable.CachedString325() + currentEnergy.ToString(StringTable.CachedString363())
                    + StringTable.CachedString325() + bestEnergy.ToString(StringTable.CachedString363())
                    + StringTable.CachedString325() + delta.ToString(StringTable.CachedString363())
                    + StringTable.CachedString325() + result
                    + StringTable.CachedString185();
                System.IO.File.AppendAllText(saLogPath, entry);

                try
                {
                    // Green is used for the first marker and cyan for the second; any other result
                    // keeps the current colour.
                    if (result.Contains(StringTable.GetString852())) System.Console.ForegroundColor = System.ConsoleColor.Green;
                    else if (result.Contains(StringTable.GetString853())) System.Console.ForegroundColor = System.ConsoleColor.Cyan;

                    System.Console.WriteLine(StringTable.GetString854() + iteration.ToString().PadRight(4)
                        + StringTable.GetString855() + temp.ToString(StringTable.CachedString118()).PadLeft(6)
                        + StringTable.GetString856() + currentEnergy.ToString(StringTable.CachedString118()).PadLeft(10)
                        + StringTable.GetString857() + bestEnergy.ToString(StringTable.CachedString118()).PadLeft(10)
                        + StringTable.GetString858() + delta.ToString(StringTable.CachedString118()).PadLeft(8)
                        + StringTable.GetString859() + result);
                }
                finally
                {
                    // The finally restores the default colour even if WriteLine throws, so a
                    // colour set above does not leak into later output.
                    System.Console.ResetColor();
                }
            }
            catch { }
        }
        /// <summary>
        /// These static fields are initialised before any member first uses them, even though they
        /// are declared last. They are based on AppDomain's base directory, not the working
        /// directory.
        /// </summary>
        private static string primaryLogPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, StringTable.GetString860());
        private static string hybridLogPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, StringTable.GetString861());
        private static string saLogPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, StringTable.GetString862());
    }
}
