using System;
using System.Linq;
using App.Text;

namespace BlockSupport
{
    /// <summary>
    /// Minimal parts immutable data transfer object, decoupling the UI and the calculation core.
    /// </summary>
    internal sealed class PartRecord
    {
        /// <summary>
        /// Fields are readonly and set once in the constructor, so a record never changes after
        /// creation.
        /// </summary>
        private readonly int index;
        private readonly string partId;
        private readonly double width;
        private readonly double height;
        private readonly double thickness;
        private readonly string orderNo;
        private readonly string lotNo;

        /// <summary>
        /// Indexing the part's original position in the input list
        /// </summary>
        public int Index() => index;

        /// <summary>
        /// Part identifier
        /// </summary>
        public string PartId() => partId;

        /// <summary>
        /// Part width
        /// </summary>
        public double Width() => width;

        /// <summary>
        /// Part height
        /// </summary>
        public double Height() => height;

        /// <summary>
        /// Part thickness
        /// </summary>
        public double Thickness() => thickness;

        /// <summary>
        /// Order number
        /// </summary>
        public string OrderNo() => orderNo;

        /// <summary>
        /// Lot number
        /// </summary>
        public string LotNo() => lotNo;

        /// <summary>
        /// Construct an immutable parts object.
        /// </summary>
        public PartRecord(int index, string partId, double width, double height, double thickness, string orderNo, string lotNo)
        {
            this.index = index;
            // Null text fields are replaced with a fixed fallback string, so readers never see
            // null for PartId, OrderNo or LotNo.
            this.partId = partId ?? StringTable.CachedString123();
            // Dimensions are stored as given, with no range or sign check.
            this.width = width;
            this.height = height;
            this.thickness = thickness;
            this.orderNo = orderNo ?? StringTable.CachedString123();
            this.lotNo = lotNo ?? StringTable.CachedString123();
        }

        /// <summary>
        /// Construct from the original PartItem.
        /// </summary>
        public static PartRecord FromPartItem(NESTINGTOOL.Models.PartItem item) =>
            new PartRecord(item.OriginalIndex, item.PartID, item.Width, item.Height, item.Thickness, item.OrderNo, item.LotNo);
    }
}
