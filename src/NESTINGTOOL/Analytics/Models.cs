/*
 * Plain data holders for a machining analysis. AnalysisResult carries run-wide totals for one
 * named logic and keeps one LayerMachiningDetail per layer in LayerDetails. Apart from one alias,
 * the classes compute nothing.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using NESTINGTOOL.Analytics;

namespace NESTINGTOOL.Analytics
{
    public class AnalysisResult
    {
        public string LogicName { get; set; }
        public int TotalBlocks { get; set; }
        public int TotalLayers { get; set; }
        public int TotalParts { get; set; }
        public double OverallPerimeter { get; set; }
        public int TotalCuttingPasses { get; set; }
        public double TotalPureProcessingTime { get; set; }
        public double TotalSetupTime { get; set; }
        public double TotalMachiningTime { get; set; }
        public double TotalCost { get; set; }
        public double AverageYield { get; set; }

        public double AverageVolumeYield { get; set; }
        public double GlobalVolumeYield { get; set; }
        public double WholeMaterialVolumeYield { get; set; }
        /// <summary>
        /// Read-only alias with no storage of its own. It always returns the current
        /// GlobalVolumeYield, so setting that property changes both.
        /// </summary>
        public double ProcessingRegionVolumeYield => GlobalVolumeYield;

        public double TotalPartVolume { get; set; }
        public double TotalMaterialVolume { get; set; }
        public double ReusableRemnantVolume { get; set; }
        public double MaterialWaste { get; set; }
        public double CostPerPart { get; set; }
        public double TimePerPart { get; set; }

        public double TotalRemnantZ { get; set; }
        public double TotalMaxX { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new result can take details without a null check, though
        /// the setter still accepts null.
        /// </summary>
        public List<LayerMachiningDetail> LayerDetails { get; set; } = new List<LayerMachiningDetail>();
    }

    /// <summary>
    /// Nothing here links these per-layer figures to the AnalysisResult totals, so whoever fills
    /// both must keep the sums consistent.
    /// </summary>
    public class LayerMachiningDetail
    {
        public string BlockID { get; set; }

        public string LayerID { get; set; }

        public double LayerThickness { get; set; }

        public int PartCount { get; set; }

        public double TotalPerimeter { get; set; }

        public double TotalPartVolume { get; set; }

        public int CuttingPasses { get; set; }

        public double PureProcessingTime { get; set; }

        public double SetupTime { get; set; }

        public double LayerTotalTime { get; set; }

        public double LayerCost { get; set; }

        public double YieldRate { get; set; }
    }
}
