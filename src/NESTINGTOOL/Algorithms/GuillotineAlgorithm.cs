/*
 * Packs rectangular parts onto a layer with guillotine cuts, keeping a list of free rectangles.
 * InitializeLayer seeds one free rectangle covering the material inside its offset margin.
 * TryPlacePart picks the best free rectangle and orientation, and remembers the chosen index.
 * PlacePart then records the part, replaces that rectangle with up to two leftover strips and adds
 * the matching cut lines. Because the free list and remembered index are shared, each PlacePart
 * should follow the TryPlacePart that chose it. TryToFillGaps repeats try-and-place passes over
 * parts that are still unplaced.
 */
using NESTINGTOOL.Core;
using NESTINGTOOL.Models;

namespace NESTINGTOOL.Algorithms;

/// <summary>
/// 🚀 STRICT GUILLOTINE CUT ALGORITHM (Free Rectangle Approach)
/// </summary>
public class GuillotineAlgorithm : IPackingAlgorithm {
	/// <summary>
	/// Tolerance for every fit, overlap and leftover comparison, so tiny floating-point excess does
	/// not reject a fit.
	/// </summary>
	private const double EPSILON = 0.001;

	// 📍 Leftover free rectangles narrower than this are discarded
	private double maxPartMinDimension = 10; // initialized, overwritten by SetDynamicGapThreshold

	/// <summary>
	/// An empty region in material coordinates that a part may be placed into at its top-left
	/// corner.
	/// </summary>
	private struct FreeRect {
		public double X, Y, Width, Height;
	}

	private List<FreeRect> _freeRects = new();

	// Track which free rect array index was tagged as best-fit, avoiding O(n) rescan
	private int _lastBestFitIndex = -1;

	/// <summary>
	/// 📐 Set gap threshold dynamically from the minimum part dimension in the batch.
	/// Must be called before any TryPlacePart calls.
	/// </summary>
	public void SetDynamicGapThreshold(IReadOnlyList<PartItem> parts) {
		if (parts == null || parts.Count == 0) {
			maxPartMinDimension = 10;
			return;
		}
		double minPartDim = parts.Min(p => Math.Min(p.Width, p.Height));
		// Half the smallest part side, clamped to 3..20: a smallest side of 30 gives 15, 50 gives
		// 20, and 4 gives 3.
		maxPartMinDimension = Math.Max(3, Math.Min(20, minPartDim * 0.5));
	}

	/// <summary>
	/// 🏁 Initialize FreeRectangles
	/// </summary>
	public void InitializeLayer(LayoutLayer layer) {
		layer.FreeRectangles.Clear();
		layer.CutLines.Clear();

		double offset = AppConstants.MATERIAL_OFFSET;
		double usableWidth = AppConstants.MATERIAL_WIDTH - 2 * offset;
		double usableHeight = AppConstants.MATERIAL_HEIGHT - 2 * offset;

		_freeRects = new List<FreeRect>() {
			new FreeRect() { X = offset, Y = offset, Width = usableWidth, Height = usableHeight }
		};
		_lastBestFitIndex = -1;
	}

	/// <summary>
	/// 🎯 Best Fit heuristic
	/// </summary>
	public bool TryPlacePart(PartItem part, LayoutLayer layer, out Placement? result, int orderIndex = 1) {
		result = null;
		// Before InitializeLayer the list is empty, so nothing can be placed.
		if (_freeRects.Count == 0) return false;

		double neededW = part.Width;
		double neededH = part.Height;

		int bestFitIndex = -1;
		bool bestRotated = false;
		double bestScore = double.MaxValue;

		for (int i = 0; i < _freeRects.Count; i++) {
			var rect = _freeRects[i];

			if (neededW <= rect.Width + EPSILON && neededH <= rect.Height + EPSILON) {
				if (CanPlaceSafely(rect.X, rect.Y, neededW, neededH, layer)) {
					double leftoverX = rect.Width - neededW;
					double leftoverY = rect.Height - neededH;
					// Short-side fit: the smaller leftover side is the score, and the lowest wins.
					// Rect 100x60 with part 40x50 scores min(60,10)=10; rotated 50x40 scores
					// min(50,20)=20, so the unrotated fit is kept. Ties keep the earlier rectangle
					// and orientation.
					double score = Math.Min(leftoverX, leftoverY);

					if (score < bestScore) {
						bestScore = score;
						bestFitIndex = i;
						bestRotated = false;
					}
				}
			}

			// Square parts skip the rotated test, since it would give the same score.
			if (Math.Abs(neededW - neededH) > EPSILON &&
				neededH <= rect.Width + EPSILON && neededW <= rect.Height + EPSILON) {

				if (CanPlaceSafely(rect.X, rect.Y, neededH, neededW, layer)) {
					double leftoverX = rect.Width - neededH;
					double leftoverY = rect.Height - neededW;
					double score = Math.Min(leftoverX, leftoverY);

					if (score < bestScore) {
						bestScore = score;
						bestFitIndex = i;
						bestRotated = true;
					}
				}
			}
		}

		if (bestFitIndex < 0)
			return false;

		var chosenRect = _freeRects[bestFitIndex];
		double finalW = bestRotated ? neededH : neededW;
		double finalH = bestRotated ? neededW : neededH;

		result = new Placement {
			PartID = part.PartID,
			OriginalIndex = part.OriginalIndex,
			X = chosenRect.X,
			Y = chosenRect.Y,
			Width = finalW,
			Height = finalH,
			IsRotated = bestRotated,
			ActualThickness = part.Thickness,
			OrderNo = part.OrderNo,
			LotNo = part.LotNo,
			Algorithm = PackingAlgorithmType.Guillotine.GetDescription()
		};

		// Lets PlacePart reuse this rectangle without searching the list again; PlacePart clears
		// it after use.
		_lastBestFitIndex = bestFitIndex;
		return true;
	}

	/// <summary>
	/// 🔪 Trim the free rect
	/// </summary>
	public void PlacePart(LayoutLayer layer, Placement placement) {
		layer.Placements.Add(placement);
		layer.UsedArea += placement.Width * placement.Height;

		int freeRectIndex = _lastBestFitIndex;
		_lastBestFitIndex = -1;

		// Falls back to a search when the remembered index is unset, out of range, or does not
		// contain this placement.
		if (freeRectIndex < 0 || freeRectIndex >= _freeRects.Count ||
			!PlacementFitsInRect(_freeRects[freeRectIndex], placement)) {
			freeRectIndex = FindFreeRectIndex(placement);
		}

		// With no containing rectangle the placement is still recorded, but the free list and cut
		// lines stay unchanged.
		if (freeRectIndex < 0) return;

		var parentRect = _freeRects[freeRectIndex];
		_freeRects.RemoveAt(freeRectIndex);

		double consumedW = placement.Width;
		double consumedH = placement.Height;

		// Clearance is charged only where it still fits inside the parent, so a part flush with
		// the parent's edge consumes no extra.
		if (placement.X + placement.Width + AppConstants.PART_CLEARANCE <= parentRect.X + parentRect.Width + EPSILON) {
			consumedW += AppConstants.PART_CLEARANCE;
		}
		if (placement.Y + placement.Height + AppConstants.PART_CLEARANCE <= parentRect.Y + parentRect.Height + EPSILON) {
			consumedH += AppConstants.PART_CLEARANCE;
		}

		double consumedActualW = Math.Min(consumedW, parentRect.Width);
		double consumedActualH = Math.Min(consumedH, parentRect.Height);

		double leftoverW = parentRect.Width - consumedActualW;
		double leftoverH = parentRect.Height - consumedActualH;

		// The split follows the smaller leftover. Example: parent 100x100, consumed 30x80 gives
		// leftoverW 70 and leftoverH 20. This takes the else branch: a bottom strip of 30x20 and a
		// full-height right strip of 70x100.
		if (leftoverW < leftoverH) {
			if (leftoverW > EPSILON) {
				layer.CutLines.Add(new CutLine(parentRect.X + consumedActualW, parentRect.Y, parentRect.X + consumedActualW, parentRect.Y + consumedActualH));
			}
			if (leftoverH > EPSILON) {
				layer.CutLines.Add(new CutLine(parentRect.X, parentRect.Y + consumedActualH, parentRect.X + parentRect.Width, parentRect.Y + consumedActualH));
			}
			// Cut lines are recorded for any leftover above EPSILON, but strips below the
			// threshold are not kept as free space.
			if (leftoverW >= maxPartMinDimension) {
				_freeRects.Add(new FreeRect { X = parentRect.X + consumedActualW, Y = parentRect.Y, Width = leftoverW, Height = consumedActualH });
			}
			if (leftoverH >= maxPartMinDimension) {
				_freeRects.Add(new FreeRect { X = parentRect.X, Y = parentRect.Y + consumedActualH, Width = parentRect.Width, Height = leftoverH });
			}
		} else {
			if (leftoverH > EPSILON) {
				layer.CutLines.Add(new CutLine(parentRect.X, parentRect.Y + consumedActualH, parentRect.X + consumedActualW, parentRect.Y + consumedActualH));
			}
			if (leftoverW > EPSILON) {
				layer.CutLines.Add(new CutLine(parentRect.X + consumedActualW, parentRect.Y, parentRect.X + consumedActualW, parentRect.Y + parentRect.Height));
			}
			if (leftoverH >= maxPartMinDimension) {
				_freeRects.Add(new FreeRect { X = parentRect.X, Y = parentRect.Y + consumedActualH, Width = consumedActualW, Height = leftoverH });
			}
			if (leftoverW >= maxPartMinDimension) {
				_freeRects.Add(new FreeRect { X = parentRect.X + consumedActualW, Y = parentRect.Y, Width = leftoverW, Height = parentRect.Height });
			}
		}
	}

	/// <summary>
	/// Returns 0 when no free rectangles remain.
	/// </summary>
	public double GetMaxFreeRectArea() {
		double maxArea = 0;
		foreach (var r in _freeRects) {
			double area = r.Width * r.Height;
			if (area > maxArea) maxArea = area;
		}
		return maxArea;
	}

	public void TryToFillGaps(List<PartItem> parts, LayoutLayer layer) {
		bool rebuilt = true;
		int safety = 0;
		// Repeats while the previous pass placed something, capped at 50 passes.
		while (rebuilt && safety++ < 50) {
			rebuilt = false;
			foreach (var p in parts) {
				// Skips parts already placed and parts thicker than this layer.
				if (p.IsPlaced || p.Thickness > layer.Thickness) continue;

				if (TryPlacePart(p, layer, out var gapP, 99)) {
					gapP!.OriginalIndex = p.OriginalIndex;
					gapP.ActualThickness = p.Thickness;
					gapP.OrderNo = p.OrderNo;
					gapP.LotNo = p.LotNo;
					// PlacementNo is the one-based position of this placement in the layer.
					gapP.PlacementNo = layer.Placements.Count + 1;
					PlacePart(layer, gapP);
					p.IsPlaced = true;
					rebuilt = true;
				}
			}
		}
	}

	private bool CanPlaceSafely(double x, double y, double w, double h, LayoutLayer layer) {
		double cc = AppConstants.PART_CLEARANCE;
		foreach (var pl in layer.Placements) {
			// Each existing placement is treated as grown by the clearance on its right and
			// bottom, and so is the candidate. Any overlap on both axes rejects the position.
			if (!(x + w + cc <= pl.X + EPSILON ||
				  x >= pl.X + pl.Width + cc - EPSILON ||
				  y + h + cc <= pl.Y + EPSILON ||
				  y >= pl.Y + pl.Height + cc - EPSILON)) {
				return false;
			}
		}
		return true;
	}

	private bool PlacementFitsInRect(FreeRect rect, Placement placement) {
		// Containment test with EPSILON slack on all four sides.
		return placement.X >= rect.X - EPSILON && placement.Y >= rect.Y - EPSILON &&
			   (placement.X + placement.Width) <= (rect.X + rect.Width) + EPSILON &&
			   (placement.Y + placement.Height) <= (rect.Y + rect.Height) + EPSILON;
	}

	private int FindFreeRectIndex(Placement placement) {
		// Returns the first containing rectangle, or -1 if none contains it.
		for (int i = 0; i < _freeRects.Count; i++) {
			if (PlacementFitsInRect(_freeRects[i], placement)) return i;
		}
		return -1;
	}
}
