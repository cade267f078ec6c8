/*
 * Holds the genetic algorithm's tuning values in one place. The first six members are properties
 * that read NestingContext.Current on every access, so they follow whichever context is current at
 * that moment; the rest are compile-time constants.
 */
using NESTINGTOOL.Core;

namespace NESTINGTOOL.Solvers.GeneticAlgorithm
{
    public static class GAConstants
    {
        /// <summary>
        /// Not cached: a change to the current context's settings shows up on the next read.
        /// </summary>
        public static int POPULATION_SIZE => NestingContext.Current.PopulationSize;

        public static int MAX_GENERATIONS => NestingContext.Current.MaxGenerations;

        public static int ELITE_COUNT => NestingContext.Current.EliteCount;

        public static double CROSSOVER_RATE => NestingContext.Current.CrossoverRate;

        public static double MUTATION_RATE => NestingContext.Current.MutationRate;

        public static int EARLY_STOP_STAGNATION => NestingContext.Current.EarlyStopStagnation;


        public const int TOURNAMENT_SIZE = 5;

        /// <summary>
        /// The swap, insert and reverse probabilities add up to 1.0.
        /// </summary>
        public const double MUTATION_SWAP_PROB = 0.2;

        public const double MUTATION_INSERT_PROB = 0.2;

        public const double MUTATION_REVERSE_PROB = 0.6;

        public const int CATACLYSM_THRESHOLD = 100;

        public const double CATACLYSM_SURVIVAL_RATE = 0.2;

        public const double MIN_FITNESS_IMPROVEMENT = 1.0;

        /// <summary>
        /// The four COEFF values decrease in magnitude from 1E+13 through 1E+11 and 1E+09 down to
        /// 100.
        /// </summary>
        public const double COEFF_BLOCK_COUNT = 1E+13;

        public const double COEFF_REMNANT_Z = 1E+11;

        public const double COEFF_YIELD = 1E+09;

        public const double COEFF_MAX_X = 100.0;

        public const double MUTATION_RATE_MIN = 0.1;

        public const double MUTATION_RATE_MAX = 0.9;

        public const double MUTATION_RATE_INCREASE = 0.3;

        public const double MUTATION_RATE_DECREASE = 0.1;

        public const int LOCAL_SEARCH_INTERVAL = 50;

        public const int LOCAL_SEARCH_MAX_EVALS = 50;

        public const int LOCAL_SEARCH_WINDOW = 5;

        public const double LOCAL_SEARCH_ELITE_RATE = 0.1;

        public const int REFINE_MAX_ITERATIONS = 5;
    }
}
