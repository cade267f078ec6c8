using NESTINGTOOL.Analytics;
using NESTINGTOOL.Models;

namespace NESTINGTOOL.Solvers.GeneticAlgorithm;

/// <summary>
/// Genetic search over part orders (Hibrid C, first phase). A chromosome is an order of indices into
/// the parts list, decoded into blocks by GenerateBlocksForOrder; its fitness is the layout's
/// fitness score less UNPLACED_PENALTY for each part left out. All parameters are GAConstants.
/// </summary>
public class GeneticSolver : SolverBase
{
    private readonly Random _random;

    /// <summary>
    /// A seed makes a run repeatable.
    /// </summary>
    public GeneticSolver(int? seed = null) =>
        _random = seed.HasValue ? new Random(seed.Value) : new Random();

    /// <summary>
    /// Raised after each generation with (generation, max generations, best fitness).
    /// </summary>
    public event Action<int, int, double>? GenerationCompleted;

    protected override string GetBlockIDPrefix() => "BLOCK-GA";

    public override List<LayoutBlock> Execute(List<PartItem> parts) => Solve(parts).Blocks;

    public class GAResult
    {
        public List<LayoutBlock> Blocks { get; set; } = new List<LayoutBlock>();
        public int[] BestOrder { get; set; } = Array.Empty<int>();
        public double Fitness { get; set; }
        public int FinalGeneration { get; set; }
        public int CataclysmCount { get; set; }
    }

    private sealed class Individual
    {
        public int[] Order;
        public double Fitness;
        public List<LayoutBlock> Blocks;
        public int Unplaced;
    }

    /// <summary>
    /// Runs the search; the token is checked every generation and a cancelled run throws
    /// OperationCanceledException.
    /// </summary>
    public GAResult Solve(List<PartItem> parts, CancellationToken ct = default)
    {
        if (parts == null || parts.Count == 0)
            return new GAResult();

        int n = parts.Count;
        int populationSize = Math.Max(2, GAConstants.POPULATION_SIZE);
        int maxGenerations = GAConstants.MAX_GENERATIONS;

        // The first order is thickest and largest first, so every layer starter fixes the layer's
        // thickness for the thinner parts after it; the rest are random.
        var population = new List<Individual>(populationSize)
        {
            Evaluate(Enumerable.Range(0, n).OrderByDescending(i => parts[i].Thickness)
                .ThenByDescending(i => parts[i].Area).ToArray(), parts)
        };
        while (population.Count < populationSize)
            population.Add(Evaluate(RandomOrder(n), parts));

        Individual best = population.MaxBy(x => x.Fitness)!;
        double mutationRate = GAConstants.MUTATION_RATE;
        int stagnation = 0;
        int cataclysmCount = 0;
        int generation = 0;

        while (generation < maxGenerations)
        {
            ct.ThrowIfCancellationRequested();
            generation++;
            string action;

            population.Sort((a, b) => b.Fitness.CompareTo(a.Fitness));
            var next = population.Take(Math.Min(GAConstants.ELITE_COUNT, populationSize - 1)).ToList();
            while (next.Count < populationSize)
            {
                int[] child = _random.NextDouble() < GAConstants.CROSSOVER_RATE
                    ? OrderCrossover(Tournament(population).Order, Tournament(population).Order)
                    : (int[])Tournament(population).Order.Clone();
                if (_random.NextDouble() < mutationRate)
                    Mutate(child);
                next.Add(Evaluate(child, parts));
            }
            population = next;

            if (generation % GAConstants.LOCAL_SEARCH_INTERVAL == 0)
                LocalSearch(population, parts);

            Individual generationBest = population.MaxBy(x => x.Fitness)!;
            if (generationBest.Fitness > best.Fitness + GAConstants.MIN_FITNESS_IMPROVEMENT)
            {
                stagnation = 0;
                mutationRate = Math.Max(GAConstants.MUTATION_RATE_MIN, mutationRate - GAConstants.MUTATION_RATE_DECREASE);
                action = "IMPROVED";
            }
            else
            {
                stagnation++;
                mutationRate = Math.Min(GAConstants.MUTATION_RATE_MAX, mutationRate + GAConstants.MUTATION_RATE_INCREASE);
                action = "STAGNANT";
            }
            if (generationBest.Fitness > best.Fitness)
                best = generationBest;

            if (stagnation > 0 && stagnation % GAConstants.CATACLYSM_THRESHOLD == 0)
            {
                Cataclysm(population, parts);
                cataclysmCount++;
                action = "CATACLYSM";
            }

            FourAxisMetrics metrics = CalculateFourAxisMetrics(best.Blocks);
            OptimizationRecorder.RecordGAGeneration(generation, best.Fitness, metrics.BlockCount, metrics.TotalRemnantZ,
                metrics.GlobalVolumeYield, metrics.TotalMaxX, mutationRate, stagnation, cataclysmCount, best.Unplaced, action);
            GenerationCompleted?.Invoke(generation, maxGenerations, best.Fitness);

            if (stagnation >= GAConstants.EARLY_STOP_STAGNATION)
                break;
        }

        return new GAResult
        {
            Blocks = best.Blocks,
            BestOrder = best.Order,
            Fitness = best.Fitness,
            FinalGeneration = generation,
            CataclysmCount = cataclysmCount
        };
    }

    private Individual Evaluate(int[] order, List<PartItem> parts)
    {
        var (blocks, unplaced) = GenerateBlocksForOrder(order, parts, Algo);
        return new Individual
        {
            Order = order,
            Blocks = blocks,
            Unplaced = unplaced,
            Fitness = CalculateFitnessScore(blocks) - unplaced * SARefineSolver.UNPLACED_PENALTY
        };
    }

    private int[] RandomOrder(int n)
    {
        int[] order = Enumerable.Range(0, n).ToArray();
        _random.Shuffle(order);
        return order;
    }

    private Individual Tournament(List<Individual> population)
    {
        Individual winner = population[_random.Next(population.Count)];
        for (int i = 1; i < GAConstants.TOURNAMENT_SIZE; i++)
        {
            Individual rival = population[_random.Next(population.Count)];
            if (rival.Fitness > winner.Fitness) winner = rival;
        }
        return winner;
    }

    /// <summary>
    /// Order crossover: a slice of the first parent stays in place, and the other positions take the
    /// remaining indices in the second parent's order.
    /// </summary>
    private int[] OrderCrossover(int[] first, int[] second)
    {
        int n = first.Length;
        int a = _random.Next(n), b = _random.Next(n);
        int lo = Math.Min(a, b), hi = Math.Max(a, b);
        var child = new int[n];
        var taken = new HashSet<int>();
        for (int i = lo; i <= hi; i++)
        {
            child[i] = first[i];
            taken.Add(first[i]);
        }
        int pos = (hi + 1) % n;
        for (int k = 0; k < n; k++)
        {
            int gene = second[(hi + 1 + k) % n];
            if (!taken.Add(gene)) continue;
            child[pos] = gene;
            pos = (pos + 1) % n;
        }
        return child;
    }

    /// <summary>
    /// Swap two indices, move one to another position, or reverse a slice, by the three
    /// probabilities.
    /// </summary>
    private void Mutate(int[] order)
    {
        int i = _random.Next(order.Length), j = _random.Next(order.Length);
        if (i == j) return;
        double op = _random.NextDouble();
        if (op < GAConstants.MUTATION_SWAP_PROB)
        {
            (order[i], order[j]) = (order[j], order[i]);
        }
        else if (op < GAConstants.MUTATION_SWAP_PROB + GAConstants.MUTATION_INSERT_PROB)
        {
            var list = order.ToList();
            int value = list[i];
            list.RemoveAt(i);
            list.Insert(j, value);
            list.CopyTo(order);
        }
        else
        {
            Array.Reverse(order, Math.Min(i, j), Math.Abs(i - j) + 1);
        }
    }

    /// <summary>
    /// The best LOCAL_SEARCH_ELITE_RATE of the population each try swaps within LOCAL_SEARCH_WINDOW
    /// positions, keeping a swap that scores higher, up to LOCAL_SEARCH_MAX_EVALS evaluations each.
    /// </summary>
    private void LocalSearch(List<Individual> population, List<PartItem> parts)
    {
        population.Sort((a, b) => b.Fitness.CompareTo(a.Fitness));
        int count = Math.Max(1, (int)Math.Ceiling(population.Count * GAConstants.LOCAL_SEARCH_ELITE_RATE));
        for (int k = 0; k < count; k++)
        {
            Individual current = population[k];
            int n = current.Order.Length;
            for (int eval = 0; eval < GAConstants.LOCAL_SEARCH_MAX_EVALS && n > 1; eval++)
            {
                int i = _random.Next(n);
                int j = Math.Clamp(i + _random.Next(-GAConstants.LOCAL_SEARCH_WINDOW, GAConstants.LOCAL_SEARCH_WINDOW + 1), 0, n - 1);
                if (i == j) continue;
                int[] order = (int[])current.Order.Clone();
                (order[i], order[j]) = (order[j], order[i]);
                Individual candidate = Evaluate(order, parts);
                if (candidate.Fitness > current.Fitness) current = candidate;
            }
            population[k] = current;
        }
    }

    /// <summary>
    /// Keeps the best CATACLYSM_SURVIVAL_RATE of the population and refills the rest with random
    /// orders.
    /// </summary>
    private void Cataclysm(List<Individual> population, List<PartItem> parts)
    {
        population.Sort((a, b) => b.Fitness.CompareTo(a.Fitness));
        int survivors = Math.Max(1, (int)(population.Count * GAConstants.CATACLYSM_SURVIVAL_RATE));
        for (int i = survivors; i < population.Count; i++)
            population[i] = Evaluate(RandomOrder(population[i].Order.Length), parts);
    }
}
