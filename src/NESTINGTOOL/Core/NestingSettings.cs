using NESTINGTOOL.Analytics;

namespace NESTINGTOOL.Core;

/// <summary>
/// Run settings kept in NestingContext and stored as JSON under the property names. Lengths are in
/// mm; the defaults describe an ordinary 1000 x 2000 x 50 mm block of material.
/// </summary>
public class NestingSettings
{
    public double MaterialWidth { get; set; } = 1000;
    public double MaterialHeight { get; set; } = 2000;
    public double MaterialThickness { get; set; } = 50;
    public double CutterLoss { get; set; } = 2;
    public double PartClearance { get; set; } = 3;
    public double MaterialOffset { get; set; } = 5;
    public bool UseGuillotine { get; set; }

    // Genetic search (Hibrid C, first phase)
    public int PopulationSize { get; set; } = 30;
    public int MaxGenerations { get; set; } = 100;
    public int EliteCount { get; set; } = 2;
    public double CrossoverRate { get; set; } = 0.8;
    public double MutationRate { get; set; } = 0.3;
    public int EarlyStopStagnation { get; set; } = 30;

    // Simulated annealing (Hibrid C, second phase): it cools from InitialTemp, SARefineSolver's
    // own default, until the temperature falls to 1 or Phase2TimeoutMs has passed.
    public double InitialTemp { get; set; } = 100000;
    public double CoolingRate { get; set; } = 0.95;
    public int Phase2TimeoutMs { get; set; } = 5000;

    public MachiningConfig MachineSettings { get; set; } = new MachiningConfig();
}
