using NESTINGTOOL.Models;
using NESTINGTOOL.Solvers.GeneticAlgorithm;

namespace NESTINGTOOL.Solvers;

/// <summary>
/// Hibrid C: the genetic search, then simulated-annealing refinement of its best order for up to
/// REFINE_MAX_ITERATIONS rounds while a round still improves.
/// </summary>
public sealed class NestingOptimizer : IDisposable
{
    private readonly int? _seed;
    private GeneticSolver? _genetic;

    /// <summary>
    /// Raised once per generation of the genetic search with (generation, max generations, best
    /// fitness).
    /// </summary>
    public event Action<int, int, double>? ProgressChanged;

    public NestingOptimizer(int? seed = null)
    {
        _seed = seed;
        _genetic = new GeneticSolver(seed);
        _genetic.GenerationCompleted += OnGenerationCompleted;
    }

    public List<LayoutBlock> Optimize(List<PartItem> parts, CancellationToken ct = default)
    {
        ObjectDisposedException.ThrowIf(_genetic == null, this);
        if (parts == null || parts.Count == 0)
            return new List<LayoutBlock>();

        GeneticSolver.GAResult result = _genetic.Solve(parts, ct);
        var refiner = new SARefineSolver(_seed);
        for (int round = 0; round < GAConstants.REFINE_MAX_ITERATIONS; round++)
        {
            ct.ThrowIfCancellationRequested();
            // Refine hands back the result it was given when it found nothing better.
            GeneticSolver.GAResult refined = refiner.Refine(parts, result, ct);
            if (ReferenceEquals(refined, result))
                break;
            result = refined;
        }
        ct.ThrowIfCancellationRequested();
        return result.Blocks;
    }

    private void OnGenerationCompleted(int generation, int maxGenerations, double bestFitness) =>
        ProgressChanged?.Invoke(generation, maxGenerations, bestFitness);

    /// <summary>
    /// Lets go of the genetic solver and every progress handler.
    /// </summary>
    public void Dispose()
    {
        if (_genetic != null)
            _genetic.GenerationCompleted -= OnGenerationCompleted;
        _genetic = null;
        ProgressChanged = null;
    }
}
