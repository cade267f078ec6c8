/*
 * Carries the outcome of one layout run: the placed blocks, analysis, the machining settings used,
 * timing and success or error state. The counts of skipped and unplaced parts combine into derived
 * totals, and the effective material size prefers the validation context's dimensions over the
 * stored ones.
 */
using System.Collections.Generic;

namespace NESTINGTOOL.Models
{
    internal class LogicResult
    {
        public string LogicCode { get; set; }
        public string LogicName { get; set; }
        public List<LayoutBlock> Blocks { get; set; }
        public NESTINGTOOL.Analytics.AnalysisResult Analysis { get; set; }
        public NESTINGTOOL.Analytics.MachiningConfig UsedMachineConfig { get; set; }
        public double ExecutionTimeMs { get; set; }
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public double MaterialWidth { get; set; }
        public double MaterialHeight { get; set; }
        public BlockSupport.NestingInput ValidationContext { get; set; }
        public BlockSupport.BlockCollection Validation { get; set; }
        public int InputSkippedCount { get; set; }
        public int UnplacedCount { get; set; }

        public int TotalExcludedCount => InputSkippedCount + UnplacedCount;

        /// <summary>
        /// Any skipped input or unplaced part marks the result as partial.
        /// </summary>
        public bool IsPartialResult => TotalExcludedCount > 0;

        public double EffectiveMaterialWidth
        {
            get
            {
                // The negated comparison also treats NaN as unusable. Example: a context width of
                // 0 returns MaterialWidth; a width of 2440 returns 2440.
                if (ValidationContext == null || !(ValidationContext.MaterialWidth() > 0d))
                    return MaterialWidth;
                return ValidationContext.MaterialWidth();
            }
        }

        public double EffectiveMaterialHeight
        {
            get
            {
                // Same fallback as the width: a null context or a height that isn't positive uses
                // MaterialHeight.
                if (ValidationContext == null || !(ValidationContext.MaterialHeight() > 0d))
                    return MaterialHeight;
                return ValidationContext.MaterialHeight();
            }
        }

        public LogicResult()
        {
            // Starts with an empty block list so callers can add without a null check, and as
            // unsuccessful until the run sets Success.
            Blocks = new List<LayoutBlock>();
            Success = false;
        }
    }
}
