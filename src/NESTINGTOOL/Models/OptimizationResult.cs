/*
 * Stores one candidate layout with its part order and a score, and can copy itself in full.
 * DeepClone copies the score and clones every block and part through their own clone methods, so
 * changing the copy leaves the original's lists untouched.
 */
using System.Collections.Generic;

namespace NESTINGTOOL.Models
{
    public class OptimizationResult
    {
        public List<LayoutBlock> Blocks { get; set; } = new List<LayoutBlock>();
        public List<PartItem> PartOrder { get; set; } = new List<PartItem>();
        public double EnergyScore { get; set; }

        public OptimizationResult DeepClone()
        {
            var clone = new OptimizationResult { EnergyScore = EnergyScore };
            // A null list is skipped, and the clone keeps the empty list from its initializer
            // instead of null.
            if (Blocks != null)
            {
                foreach (LayoutBlock block in Blocks)
                    clone.Blocks.Add(block.DeepClone());
            }
            if (PartOrder != null)
            {
                foreach (PartItem part in PartOrder)
                    clone.PartOrder.Add(part.Clone());
            }
            return clone;
        }
    }
}
