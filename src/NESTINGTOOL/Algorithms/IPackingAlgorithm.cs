/*
 * Declares the operations a part-packing strategy exposes for setting up a layer, placing parts
 * and filling leftover gaps.
 */
using NESTINGTOOL.Models;

namespace NESTINGTOOL.Algorithms
{
    public interface IPackingAlgorithm
    {
        void SetDynamicGapThreshold(IReadOnlyList<PartItem> parts);
        void InitializeLayer(LayoutLayer layer);
        /// <summary>
        /// orderIndex is 1 when the caller omits it.
        /// </summary>
        bool TryPlacePart(PartItem part, LayoutLayer layer, out Placement result, int orderIndex = 1);
        void PlacePart(LayoutLayer layer, Placement placement);
        double GetMaxFreeRectArea();
        void TryToFillGaps(List<PartItem> parts, LayoutLayer layer);
    }
}
