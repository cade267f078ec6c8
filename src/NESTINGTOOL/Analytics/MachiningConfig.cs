/*
 * Holds the machining settings read from or written to JSON under camelCase property names. The
 * initial values apply when a field is absent. MachiningAnalyzer further replaces a non-positive
 * FeedRate or CuttingDepth with these defaults.
 */
using NESTINGTOOL.Core;
using System.Text.Json.Serialization;

namespace NESTINGTOOL.Analytics
{
    public class MachiningConfig
    {
        [JsonPropertyName("machineType")]
        public MachineType MachineType { get; set; }

        [JsonPropertyName("feedRate")]
        public double FeedRate { get; set; } = 400;

        [JsonPropertyName("cuttingDepth")]
        public double CuttingDepth { get; set; } = 999;

        [JsonPropertyName("spindleSpeed")]
        public double SpindleSpeed { get; set; } = 3000;

        [JsonPropertyName("toolDiameter")]
        public double ToolDiameter { get; set; } = 6;

        [JsonPropertyName("safetyFactor")]
        public double SafetyFactor { get; set; } = 1.1;

        [JsonPropertyName("setupTimePerLayer")]
        public double SetupTimePerLayer { get; set; } = 10;

        [JsonPropertyName("costPerMinute")]
        public double CostPerMinute { get; set; } = 109.4;
    }
}
