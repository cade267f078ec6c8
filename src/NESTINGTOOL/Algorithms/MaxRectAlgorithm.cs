/*
 * Packs rectangular parts onto one material layer by tracking maximal free rectangles: the free
 * rectangles may overlap, and each one records an empty region that a part may use.
 * InitializeLayer seeds a layer with the usable area inside the material offset. TryPlacePart then
 * scores candidate positions under several heuristics and returns the best Placement without
 * adding it to the layer. PlacePart commits that placement and splits the free rectangles around
 * the part and its clearance. TryToFillGaps, SqueezeLayout and SqueezeAndFillGaps work on an
 * already filled layer: they drop leftover parts into gaps, slide parts toward the origin and
 * rebuild the free list. The gap threshold and the last layer touched persist between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Text;
using NESTINGTOOL.Core;
using NESTINGTOOL.Models;

namespace NESTINGTOOL.Algorithms
{
    /// <summary>
    /// MaxRects algoritması - en verimli bin packing yaklaşımı
    /// </summary>
    public class MaxRectAlgorithm : IPackingAlgorithm
    {
        /// <summary>
        /// Dinamik sınır geçiş eşiği: En küçük parça boyutunun bu kesri kullanılır
        /// 10mm altındaki boşlukları kırlık olarak değerlendiririz
        /// </summary>
        private double MinUsableMarginThreshold = 10;

        /// <summary>
        /// Floating-point karşılaştırma toleransı (mm)
        /// </summary>
        private const double FloatComparisonTolerance = 0.001;

        /// <summary>
        /// Minimum free rectangle boyutu (mm)
        /// Bu değerden küçük boşluklar artık kullanılmaz
        /// </summary>
        private const double MinFreeRectSize = 16.0;

        /// <summary>
        /// Minimum free rectangle boyutu (dar dimension için, mm)
        /// </summary>
        private const double MinFreeRectMinSize = 4.0;

        /// <summary>
        /// Maximum free rectangle aspect ratio
        /// Bu oran aşılırsa boşluk artık kullanılmaz
        /// </summary>
        private const double MaxFreeRectAspectRatio = 100.0;

        /// <summary>
        /// Free rect temizliği bu kadar yerleşimde bir yapılır
        /// </summary>
        private const int PruneInterval = 50;

        /// <summary>
        /// Bitişik free rect birleştirme turu sınırı
        /// </summary>
        private const int MaxMergeIterations = 100;

        /// <summary>
        /// Katmanda tutulan en fazla free rect sayısı
        /// </summary>
        private const int MaxFreeRectangles = 300;

        /// <summary>
        /// Büyük parça alan eşiği ve dar boşluk cezası
        /// </summary>
        private const double LargeWeight = 50000.0;

        /// <summary>
        /// Kenar yakınlığı ve oryantasyon uyumu ağırlığı
        /// </summary>
        private const double MediumWeight = 2000.0;

        /// <summary>
        /// Last layer handed to InitializeLayer, TryPlacePart or PlacePart; GetMaxFreeRectArea
        /// reads it, so it reports on whichever of those layers was touched most recently.
        /// </summary>
        private LayoutLayer? _currentLayer;

        /// <summary>
        /// Iteration guard - sonsuz döngü önleme
        /// </summary>
        private const int MaxIterations = 3;

        /// <summary>
        /// Slide precision - piksel hassasiyeti
        /// </summary>
        private const double SlidePrecision = 0.1;

        /// <summary>
        /// Kaydırma sırasında ikili arama hassasiyeti (mm)
        /// </summary>
        private const double BinarySearchPrecision = 1.0;

        /// <summary>
        /// Parça listesindeki en küçük kenara göre dinamik boşluk eşiğini günceller
        /// </summary>
        public void SetDynamicGapThreshold(IReadOnlyList<PartItem> parts)
        {
            // With no parts to measure, the threshold falls back to the same 10 mm it starts with.
            if (parts == null || parts.Count == 0)
            {
                MinUsableMarginThreshold = 10;
                return;
            }
            
            // En küçük parçanın kısa kenarından biraz daha küçük bir eşik kullanarak,
            // artık sığmayacak boşlukların önüne geçiyoruz.
            double minDim = parts.Min(p => Math.Min(p.Width, p.Height));
            // Half the smallest part edge, clamped to the range 3 to 20; e.g. a 4 mm edge gives 2,
            // raised to 3; a 30 mm edge gives 15; a 100 mm edge gives 50, capped at 20.
            // CalculateScore uses this value to penalise leftovers thinner than it.
            MinUsableMarginThreshold = Math.Max(3, Math.Min(20, minDim * 0.5));
        }

        /// <summary>
        /// O katmanı başlat (fresh state)
        /// </summary>
        public void InitializeLayer(LayoutLayer layer)
        {
            // Any previous free rectangles are discarded, so calling this on a layer that already
            // holds placements would let new parts overlap them.
            layer.FreeRectangles.Clear();
            // One rectangle covering the sheet minus MATERIAL_OFFSET on every side; all later free
            // rectangles are cut from it.
            layer.FreeRectangles.Add(new FreeRectangle
            {
                X = AppConstants.MATERIAL_OFFSET,
                Y = AppConstants.MATERIAL_OFFSET,
                Width = AppConstants.MATERIAL_WIDTH - 2 * AppConstants.MATERIAL_OFFSET,
                Height = AppConstants.MATERIAL_HEIGHT - 2 * AppConstants.MATERIAL_OFFSET,
                IsValid = true
            });
            _currentLayer = layer;
        }
        
        /// <summary>
        /// Katmandaki en büyük valid free rect'in alanını döndürür.
        /// </summary>
        public double GetMaxFreeRectArea()
        {
            // Returns 0 before any layer has been set, or when the layer has no list.
            if (_currentLayer == null || _currentLayer.FreeRectangles == null) return 0;
            double maxArea = 0;
            foreach (var fr in _currentLayer.FreeRectangles)
            {
                if (fr.IsValid)
                {
                    double area = fr.Width * fr.Height;
                    if (area > maxArea) maxArea = area;
                }
            }
            return maxArea;
        }

        /// <summary>
        /// Katmana parça yerleştirmeyi dene
        /// </summary>
        public bool TryPlacePart(PartItem part, LayoutLayer layer, out Placement result, int orderIndex = 1)
        {
            // Recorded so GetMaxFreeRectArea reflects the layer being tried.
            _currentLayer = layer;
            result = null;

            // An empty free list means the layer has no room left, so no heuristic is tried.
            if (layer.FreeRectangles.Count == 0)
                return false;
            
            // Her 50 yerleşimde bir free rect listesini temizle
            if (layer.Placements.Count > 0 && layer.Placements.Count % PruneInterval == 0)
            {
                // Cleans the layer's own list in place when the placement count is a non-zero
                // multiple of 50 (50, 100, ...). Containment removal, merging and the 300 cap then
                // run even though this method otherwise only searches.
                PruneFreeRectangles(layer);
            }

            // En iyi sonucu bul
            double bestScore = -999999;
            // Sentinel score far below any normal result; `found` rather than the score decides
            // whether a result exists.
            CandidateFit bestInternal = new CandidateFit { Score = -999999 };
            bool found = false;

            // Order-weighted size value: it sets the early-exit bar in both this method and
            // TryPlaceWithHeuristic, and it feeds the scoring.
            double areaDensity = GetAreaDensity(orderIndex, part);
            PlacementHeuristic[] heuristics = GetHeuristicsForPart(orderIndex, part);
            
            foreach (var heuristic in heuristics)
            {
                // Each heuristic returns its own best candidate. Those winners are compared using
                // the weighted score, not the raw one.
                if (TryPlaceWithHeuristic(part, layer, heuristic, out CandidateFit internalPlacement, areaDensity))
                {
                    // Mükemmel fit bulunduysa diğer heuristiklere bakılmaz
                    if (internalPlacement.IsPerfectFit)
                    {
                        bestInternal = internalPlacement;
                        found = true;
                        break;
                    }

                    double weightedScore = GetWeightedScore(internalPlacement, heuristic, orderIndex, areaDensity);
                    // The first successful heuristic is always accepted. Later ones replace it
                    // only with a strictly higher weighted score, so ties keep the earlier
                    // heuristic.
                    if (!found || weightedScore > bestScore)
                    {
                        bestScore = weightedScore;
                        bestInternal = internalPlacement;
                        found = true;

                        // Yeterince yüksek skor: diğer heuristikleri atla
                        if (internalPlacement.Score > areaDensity * 0.9)
                        {
                            // Stops once the raw score (not the weighted one) of a newly adopted
                            // candidate exceeds 90% of areaDensity. The threshold is checked only
                            // when the candidate improved on the best.
                            break;
                        }
                    }
                }
            }

            if (found)
            {
                // Width and Height are the oriented dimensions (swapped when IsRotated), and X/Y
                // is the free rectangle's corner. PlacementNo is left unset here.
                result = new Placement
                {
                    PartID = part.PartID,
                    OriginalIndex = part.OriginalIndex,
                    X = bestInternal.X,
                    Y = bestInternal.Y,
                    Width = bestInternal.Width,
                    Height = bestInternal.Height,
                    IsRotated = bestInternal.IsRotated,
                    ActualThickness = part.Thickness,
                    Algorithm = StringTable.GetString964(),
                    OrderNo = part.OrderNo,
                    LotNo = part.LotNo
                };
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parçayı katmana yerleştir
        /// </summary>
        public void PlacePart(LayoutLayer layer, Placement placement)
        {
            _currentLayer = layer;
            // UsedArea counts only the part's own area; the clearance strip added below is not
            // included.
            layer.Placements.Add(placement);
            layer.UsedArea += placement.Width * placement.Height;

            // Parça ile malzeme sınırı arasında yer varsa kaplanan alan clearance kadar uzatılır
            double occupyW = placement.Width;
            double occupyH = placement.Height;

            // Clearance is added on the right only when the extended edge still lies inside the
            // usable width. A part flush with the right margin therefore occupies exactly its own
            // width.
            if (placement.X + placement.Width + AppConstants.PART_CLEARANCE <= 
                AppConstants.MATERIAL_WIDTH - AppConstants.MATERIAL_OFFSET + FloatComparisonTolerance)
            {
                occupyW += AppConstants.PART_CLEARANCE;
            }
            // Same rule on the bottom edge against the usable height.
            if (placement.Y + placement.Height + AppConstants.PART_CLEARANCE <= 
                AppConstants.MATERIAL_HEIGHT - AppConstants.MATERIAL_OFFSET + FloatComparisonTolerance)
            {
                occupyH += AppConstants.PART_CLEARANCE;
            }

            // Temporary rectangle used only for splitting; the stored placement keeps its true
            // size.
            var occupiedRect = new Placement
            {
                X = placement.X,
                Y = placement.Y,
                Width = occupyW,
                Height = occupyH
            };

            // Free rectangles'ları güncelle
            SplitFreeRectangles(layer, occupiedRect);
        }

        /// <summary>
        /// Boş kalan alanlara henüz yerleşmemiş parçaları yerleştirmeyi dener.
        /// Her turda bir parça yerleştirilir; yerleşim olmayana kadar tekrarlanır.
        /// </summary>
        public void TryToFillGaps(List<PartItem> parts, LayoutLayer layer)
        {
            // Hard cap of 200 rounds. Each round places at most one part and then starts over on
            // the rebuilt free list.
            int iteration = 0;
            bool placedAny;
            do
            {
                placedAny = false;
                iteration++;
                if (iteration > 200) break;

                // Indexes the layer's current list. PlacePart swaps in a new list, which is why
                // the loop breaks right after a placement.
                for (int r = 0; r < layer.FreeRectangles.Count; r++)
                {
                    var freeRect = layer.FreeRectangles[r];
                    if (!freeRect.IsValid) continue;

                    double freeArea = freeRect.Width * freeRect.Height;
                    // Rectangles under 10 square units are not worth scanning parts for.
                    if (freeArea < 10) continue; // Çok küçük alanları atla

                    // Boşluğu en iyi dolduran parçayı bul
                    int bestIndex = -1;
                    // Starts at 0.5, so a part must fill more than half of the free rectangle to
                    // be chosen.
                    double bestScore = 0.5;
                    Placement? bestFitPlacement = null;

                    for (int i = 0; i < parts.Count; i++)
                    {
                        var part = parts[i];
                        // Skips parts already placed and parts thicker than this layer.
                        if (part.IsPlaced) continue;
                        if (part.Thickness > layer.Thickness) continue;
                        // A cheap area test before the orientation and overlap checks. A part
                        // larger than the rectangle's area cannot fit in either orientation.
                        if (part.Area > freeArea + FloatComparisonTolerance) continue;

                        // The candidate is tested only at the rectangle's top-left corner, using
                        // the first orientation that fits.
                        if (TryPlacePartInFreeRect(part, freeRect, layer, out Placement? p))
                        {
                            // Bu parça bu boşluğu ne kadar iyi kullanıyor?
                            double utilization = part.Area / freeArea;
                            // Above 99% utilisation the part nearly fills the gap, so the
                            // remaining parts are not examined.
                            if (utilization > 0.99) // Neredeyse tam doldurur
                            {
                                bestScore = utilization;
                                bestIndex = i;
                                bestFitPlacement = p;
                                break; // Tam doldurduğu için döngüden çık
                            }
                            if (utilization > bestScore)
                            {
                                bestScore = utilization;
                                bestIndex = i;
                                bestFitPlacement = p;
                            }
                        }
                    }

                    if (bestIndex >= 0 && bestFitPlacement != null)
                    {
                        // TryPlacePartInFreeRect does not fill these fields, so they are set here
                        // before committing.
                        bestFitPlacement.ActualThickness = parts[bestIndex].Thickness;
                        bestFitPlacement.Algorithm = StringTable.GetString965();
                        bestFitPlacement.OriginalIndex = parts[bestIndex].OriginalIndex;
                        // Numbered one past the current count, i.e. the order in which parts were
                        // placed on this layer.
                        bestFitPlacement.PlacementNo = layer.Placements.Count + 1;

                        // Commits the placement and re-splits free space. The index `r` is stale
                        // afterwards, hence the break.
                        PlacePart(layer, bestFitPlacement);
                        parts[bestIndex].IsPlaced = true;
                        placedAny = true;
                        break;
                    }
                }
            } while (placedAny);
        }
        
        /// <summary>
        /// Bir parçayı belirli bir free rect'e yerleştirmeyi dener
        /// </summary>
        private bool TryPlacePartInFreeRect(PartItem part, FreeRectangle freeRect, LayoutLayer layer, out Placement? placement)
        {
            placement = null;
            
            // The unrotated orientation wins whenever it fits. Rotation is tried only if unrotated
            // does not fit, so the tighter of the two is not compared.
            double width, height;
            bool isRotated;
            
            // Normal yerleşim
            if (freeRect.Width >= part.Width - FloatComparisonTolerance && 
                freeRect.Height >= part.Height - FloatComparisonTolerance)
            {
                width = part.Width;
                height = part.Height;
                isRotated = false;
            }
            // Rotation yerleşim
            else if (freeRect.Width >= part.Height - FloatComparisonTolerance && 
                     freeRect.Height >= part.Width - FloatComparisonTolerance)
            {
                width = part.Height;
                height = part.Width;
                isRotated = true;
            }
            else
            {
                return false;
            }
            
            // Fitting inside the free rectangle is not enough. The position is rechecked against
            // material bounds and every placed part with clearance, because free rectangles can
            // overlap each other.
            if (!IsValidPosition(freeRect.X, freeRect.Y, width, height, layer))
                return false;

            placement = new Placement
            {
                PartID = part.PartID,
                X = freeRect.X,
                Y = freeRect.Y,
                Width = width,
                Height = height,
                IsRotated = isRotated,
                OrderNo = part.OrderNo,
                LotNo = part.LotNo
            };
            
            return true;
        }
        
        /// <summary>
        /// Verilen heuristik ile parçanın normal ve döndürülmüş hallerini aday free rect'lerde dener
        /// </summary>
        private bool TryPlaceWithHeuristic(
            PartItem part, 
            LayoutLayer layer, 
            PlacementHeuristic heuristic,
            out CandidateFit bestPlacement,
            double areaDensity)
        {
            bestPlacement = new CandidateFit { Score = -999999 };
            bool found = false;

            // Kare parçalar için sadece 1 kez dene
            int maxOrientation = Math.Abs(part.Width - part.Height) < FloatComparisonTolerance ? 0 : 1;
            // maxOrientation is 0 for square parts, so they are tried once; other parts are tried
            // unrotated (0) and then rotated (1).
            for (int orient = 0; orient <= maxOrientation; orient++)
            {
                bool rotate = (orient == 1);
                double w = rotate ? part.Height : part.Width;
                double h = rotate ? part.Width : part.Height;

                // Candidates come sorted best-first by the heuristic's rectangle score, so an
                // early exit keeps the most promising rectangles.
                foreach (int rectIndex in GetCandidateFreeRectangles(layer, heuristic, areaDensity))
                {
                    // Returns true only when bestPlacement was replaced, so the checks below look
                    // at a new best.
                    if (TryPlaceInFreeRect(layer, rectIndex, w, h, heuristic, areaDensity, ref bestPlacement, ref found, rotate))
                    {
                        if (bestPlacement.IsPerfectFit)
                        {
                            // A perfect fit has score double.MaxValue and ends the search over
                            // both orientations.
                            return true;
                        }
                        if (bestPlacement.Score > areaDensity * 0.9)
                        {
                            // A good-enough score ends only this orientation's rectangle scan; the
                            // rotated orientation is still tried.
                            break;
                        }
                    }
                }
            }

            // bestPlacement persists across orientations, so the rotated pass must beat the
            // unrotated result to replace it.
            return found;
        }

        /// <summary>
        /// Verilen free rect'te yerleşimi değerlendirir, daha iyiyse en iyi sonucu günceller
        /// </summary>
        private bool TryPlaceInFreeRect(
            LayoutLayer layer,
            int rectIndex,
            double width,
            double height,
            PlacementHeuristic heuristic,
            double areaDensity,
            ref CandidateFit bestPlacement,
            ref bool found,
            bool isRotated)
        {
            // rectIndex comes from GetCandidateFreeRectangles on the same list, which has not
            // changed in between.
            var freeRect = layer.FreeRectangles[rectIndex];
            // Rejects invalid rectangles, rectangles too small for the oriented part (within 0.001
            // tolerance), and positions that violate bounds or clearance.
            if (freeRect.IsValid && CanFitRect(freeRect.Width, freeRect.Height, width, height) &&
                IsValidPosition(freeRect.X, freeRect.Y, width, height, layer))
            {
                var candidate = new CandidateFit
                {
                    X = freeRect.X,
                    Y = freeRect.Y,
                    Width = width,
                    Height = height,
                    IsRotated = isRotated,
                    Heuristic = heuristic,
                    IsPerfectFit = false
                };

                // Tam eşleşme: en yüksek skor
                if (Math.Abs(freeRect.Width - width) < FloatComparisonTolerance &&
                    Math.Abs(freeRect.Height - height) < FloatComparisonTolerance)
                {
                    // Exact match on both dimensions gets the highest possible score. It replaces
                    // any earlier best unconditionally.
                    candidate.Score = double.MaxValue;
                    candidate.IsPerfectFit = true;
                    bestPlacement = candidate;
                    found = true;
                    return true;
                }

                // Non-perfect candidates replace the best only with a strictly higher score; the
                // first valid one is always taken.
                candidate.Score = CalculateScore(candidate, freeRect, heuristic, areaDensity);
                if (!found || candidate.Score > bestPlacement.Score)
                {
                    bestPlacement = candidate;
                    found = true;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Parça alanına ve sırasına göre yoğunluk değeri hesaplar.
        /// İlk parçalar daha yüksek değer alır.
        /// </summary>
        private double GetAreaDensity(int orderIndex, PartItem part)
        {
            // Example: a 200×100 part with orderIndex 1 gives area 20000, scaledArea 200, 200/100
            // = 2, plus bonus (6−1)×200 = 1000, so 1002. With orderIndex 7 the bonus is (11−7)×50
            // = 200; from 11 onward it is a flat 10.
            double scaledArea = part.Width * part.Height / 100.0;
            double orderBonus = 0.0;
            // The bonus falls from 1000 to 200 over the first five positions, from 250 to 50 over
            // the next five, then stays at 10. Size alone adds little by comparison.
            if (orderIndex <= 5)
            {
                orderBonus = (6 - orderIndex) * 200.0;
            }
            else if (orderIndex <= 10)
            {
                orderBonus = (11 - orderIndex) * 50.0;
            }
            else
            {
                orderBonus = 10.0;
            }
            return scaledArea / 100.0 + orderBonus;
        }

        /// <summary>
        /// Verilen parça için heuristik listesi oluşturur
        /// Parçanın sırasına, aspect ratio değerine ve alanına göre seçilir
        /// </summary>
        private PlacementHeuristic[] GetHeuristicsForPart(int orderIndex, PartItem part)
        {
            // Parçanın aspect ratio değerini hesapla
            double aspectRatio = part.Width > 0 && part.Height > 0 
                ? Math.Max(part.Width, part.Height) / Math.Min(part.Width, part.Height) 
                : 1.0;
            // Area compared against LargeWeight (50000). For example, a 300×200 part (60000) with
            // aspect 1.5 takes the large-part list once past the first three positions.
            double area = part.Width * part.Height;

            // Layout'ın başlangıcında → geniş arama yap
            if (orderIndex <= 3)
            {
                // The first three parts of a layout take the broad list regardless of shape or
                // size. These checks run in order, so this one wins.
                return new[] { 
                    PlacementHeuristic.BottomLeft, 
                    PlacementHeuristic.ShortSideFit,
                    PlacementHeuristic.LongSideFit,
                    PlacementHeuristic.AreaFit,
                    PlacementHeuristic.TopLeft
                };
            }

            // Dar ve uzun parçalar (aspect ratio >= 5)
            if (aspectRatio >= 5.0)
            {
                // Aspect ratio 5 or more, e.g. a 500×80 part (6.25), from the fourth part onward.
                return new[] {
                    PlacementHeuristic.AspectFit,
                    PlacementHeuristic.MaxLongSide,
                    PlacementHeuristic.EdgeContact,
                    PlacementHeuristic.BottomLeft,
                    PlacementHeuristic.MinShortSide,
                    PlacementHeuristic.TopLeft
                };
            }

            // Büyük parçalar
            if (area > LargeWeight)
            {
                return new[] { 
                    PlacementHeuristic.LargeFirst,
                    PlacementHeuristic.BottomLeft,
                    PlacementHeuristic.AreaFit,
                    PlacementHeuristic.MinShortSide,
                    PlacementHeuristic.TopLeft
                };
            }

            // Fallback list for ordinary parts from the fourth part onward.
            return new[] {
                PlacementHeuristic.BottomLeft,
                PlacementHeuristic.MinShortSide,
                PlacementHeuristic.MaxLongSide,
                PlacementHeuristic.AreaFit,
                PlacementHeuristic.TopLeft
            };
        }

        /// <summary>
        /// Bir parçanın yerleştirileceği pozisyon adaylarını filtreler
        /// Tüm free rectangle'ları arasından bu parçaya uygun olanları seçer
        /// </summary>
        private List<int> GetCandidateFreeRectangles(LayoutLayer layer, PlacementHeuristic heuristic, double areaDensity)
        {
            // Geçerli free rectangle'ları sırala (heuristik önceliğe göre)
            var scored = new List<(int index, double score)>(layer.FreeRectangles.Count);
            // Only valid rectangles that pass the size and aspect checks in IsUsableFreeRect are
            // candidates.
            for (int i = 0; i < layer.FreeRectangles.Count; i++)
            {
                var freeRect = layer.FreeRectangles[i];
                if (freeRect.IsValid && IsUsableFreeRect(freeRect))
                {
                    double score = GetFreeRectScore(freeRect, heuristic, areaDensity);
                    scored.Add((i, score));
                }
            }

            // Skora göre sırala ve ilk 300 tanesini al
            scored.Sort((a, b) => b.score.CompareTo(a.score));
            
            // At most 300 candidates, highest heuristic score first; any beyond that are never
            // tried.
            int maxCandidates = Math.Min(scored.Count, 300);
            var candidates = new List<int>(maxCandidates);
            for (int i = 0; i < maxCandidates; i++)
            {
                candidates.Add(scored[i].index);
            }

            return candidates;
        }

        /// <summary>
        /// Heuristik-specific score hesapla (sıralama için)
        /// Seçilen heuristiğe göre freeRect'leri sırala
        /// </summary>
        private double GetFreeRectScore(FreeRectangle freeRect, PlacementHeuristic heuristic, double areaDensity)
        {
            // aspectRatio falls back to 1 for degenerate rectangles, so the divisions below never
            // divide by zero.
            double area = freeRect.Width * freeRect.Height;
            // Aspect ratio (kenar oranı) hesapla - uzun dar alanlar için önemli
            double aspectRatio = freeRect.Width > 0.001 && freeRect.Height > 0.001 
                ? Math.Max(freeRect.Width, freeRect.Height) / Math.Min(freeRect.Width, freeRect.Height) 
                : 1.0;

            double maxDimension = AppConstants.MATERIAL_WIDTH + AppConstants.MATERIAL_HEIGHT;
            // 1000 at the origin, falling linearly to 0 when X+Y equals material width plus
            // height. A rectangle at halfway, X+Y = (W+H)/2, scores 500.
            double edgeProximityScore = maxDimension > 0.001 ? 1000.0 - ((freeRect.X + freeRect.Y) * 1000.0 / maxDimension) : 1000.0;
            
            double totalMaterialArea = AppConstants.MATERIAL_TOTAL_AREA;
            // Fraction of the total sheet area this rectangle covers, between 0 and 1.
            double areaDensityScore = totalMaterialArea > 0.001 ? area / totalMaterialArea : 0.0;

            // Each heuristic mixes the same three signals (corner proximity, share of sheet area,
            // squareness or elongation) with different weights. Only the ordering of candidate
            // rectangles differs.
            switch (heuristic)
            {
                case PlacementHeuristic.ShortSideFit:
                case PlacementHeuristic.LongSideFit:
                    // Corner proximity dominates, and its weight grows with areaDensity, so early
                    // and large parts lean harder toward the origin.
                    return edgeProximityScore * (2.0 + areaDensity / 500.0) + areaDensityScore * 500.0 + 10.0 / aspectRatio * 10.0;

                case PlacementHeuristic.AspectFit:
                    // Uzun dar boşluklar öne alınır
                    return aspectRatio * 100.0 + areaDensityScore * 300.0 + edgeProximityScore * 0.5;

                case PlacementHeuristic.LargeFirst:
                    // Large rectangles rank first, more strongly as areaDensity rises.
                    return areaDensityScore * (800.0 + areaDensity) + edgeProximityScore * 0.8 + 10.0 / aspectRatio * 5.0;

                case PlacementHeuristic.EdgeContact:
                    // Malzeme kenarlarına değen boşluklara bonus
                    double edgeContactBonus = 0.0;
                    // Each edge within 5 units of the usable margin adds a bonus: left and top 200
                    // each, right and bottom 150 each. A rectangle touching all four gets 700.
                    if (freeRect.X <= AppConstants.MATERIAL_OFFSET + 5.0) edgeContactBonus += 200.0;
                    if (freeRect.Y <= AppConstants.MATERIAL_OFFSET + 5.0) edgeContactBonus += 200.0;
                    if (freeRect.X + freeRect.Width >= AppConstants.MATERIAL_WIDTH - AppConstants.MATERIAL_OFFSET - 5.0) edgeContactBonus += 150.0;
                    if (freeRect.Y + freeRect.Height >= AppConstants.MATERIAL_HEIGHT - AppConstants.MATERIAL_OFFSET - 5.0) edgeContactBonus += 150.0;
                    return edgeContactBonus + areaDensityScore * 400.0 + edgeProximityScore * 0.3;

                case PlacementHeuristic.BottomLeft:
                    // Proximity to the origin dominates; area adds up to 200.
                    return edgeProximityScore + areaDensityScore * 200.0;

                default:
                    // AreaFit, TopLeft, MinShortSide and MaxLongSide all land here.
                    return areaDensityScore * 600.0 + edgeProximityScore * 0.4;
            }
        }

        /// <summary>
        /// Aday yerleşim için toplam skoru hesaplar: heuristik skoru, kenar yakınlığı,
        /// kalan boşluk, pozisyon, dar boşluk cezası ve oryantasyon uyumu
        /// </summary>
        private double CalculateScore(CandidateFit candidate, FreeRectangle freeRect, PlacementHeuristic heuristic, double areaDensity)
        {
            // Heuristic-specific part of the score; GetHeuristicScore returns 0 for heuristics it
            // does not list.
            double heuristicScore = GetHeuristicScore(candidate, freeRect, heuristic);

            double maxDimension = AppConstants.MATERIAL_WIDTH + AppConstants.MATERIAL_HEIGHT;
            // Uses MediumWeight (2000) as the slope, so the value runs from 1000 at the origin to
            // −1000 at the far corner. It is then scaled by areaDensity/100 in the total.
            double edgeProximity = maxDimension > 0.001 ? 1000.0 - (candidate.X + candidate.Y) * MediumWeight / maxDimension : 1000.0;

            double totalMaterialArea = AppConstants.MATERIAL_TOTAL_AREA;
            // Product of both leftovers, so a candidate flush on either axis has zero waste here
            // however much remains on the other.
            double wasteArea = (freeRect.Width - candidate.Width) * (freeRect.Height - candidate.Height);
            double wastePenalty = totalMaterialArea > 0.001 ? -(wasteArea / totalMaterialArea) * 100.0 : 0.0;

            double materialHeight = AppConstants.MATERIAL_HEIGHT;
            double materialWidth = AppConstants.MATERIAL_WIDTH;
            // Up to 50 for Y and 20 for X as the candidate moves away from the origin; lower rows
            // are favoured more than left columns.
            double positionPenalty = (materialHeight > 0.001 ? candidate.Y / materialHeight * 50.0 : 0.0)
                                   + (materialWidth > 0.001 ? candidate.X / materialWidth * 20.0 : 0.0);

            // Kullanılamayacak kadar dar boşluk bırakan yerleşimlere ceza
            double marginPenalty = 0.0;
            double leftoverX = freeRect.Width - candidate.Width;
            double leftoverY = freeRect.Height - candidate.Height;
            // Each axis whose leftover is positive but thinner than MinUsableMarginThreshold costs
            // 50000. Example with threshold 10: leftoverX 6 and leftoverY 0 give a 50000 penalty;
            // leftoverX 12 gives none.
            if (leftoverX > 0.001 && leftoverX < MinUsableMarginThreshold) marginPenalty += LargeWeight;
            if (leftoverY > 0.001 && leftoverY < MinUsableMarginThreshold) marginPenalty += LargeWeight;

            // Parça ile boşluk aynı yönde uzanıyorsa bonus
            double orientationBonus = 0.0;
            // Squares count as wide. A square part in a wide rectangle also earns the 2000 bonus.
            bool rectIsWide = freeRect.Width >= freeRect.Height;
            bool partIsWide = candidate.Width >= candidate.Height;
            if (rectIsWide == partIsWide) orientationBonus = MediumWeight;

            // areaDensity is both a multiplier on edge proximity and a flat addition, so early
            // parts get larger and more position-sensitive scores.
            return heuristicScore + edgeProximity * (areaDensity / 100.0) + wastePenalty + areaDensity
                   - positionPenalty - marginPenalty + orientationBonus;
        }

        /// <summary>
        /// Heuristiğe özgü ham skor
        /// </summary>
        private double GetHeuristicScore(CandidateFit candidate, FreeRectangle freeRect, PlacementHeuristic heuristic)
        {
            double leftoverX = freeRect.Width - candidate.Width;
            double leftoverY = freeRect.Height - candidate.Height;
            // shortSide and longSide are the smaller and larger of the two leftovers; both are
            // non-negative because the candidate passed CanFitRect.
            double shortSide = Math.Min(leftoverX, leftoverY);
            double longSide = Math.Max(leftoverX, leftoverY);

            switch (heuristic)
            {
                // Each axis the part fills exactly adds 1000. The rest prefers small Y ten times
                // more than small X.
                case PlacementHeuristic.BottomLeft:
                    double contactBonus = 0.0;
                    if (Math.Abs(leftoverX) < FloatComparisonTolerance) contactBonus += 1000.0;
                    if (Math.Abs(leftoverY) < FloatComparisonTolerance) contactBonus += 1000.0;
                    return contactBonus - (candidate.Y * 10.0 + candidate.X);
                // Minimises the smaller leftover first; the larger leftover breaks ties.
                case PlacementHeuristic.MinShortSide:
                    return -shortSide * 1000.0 - longSide;
                case PlacementHeuristic.MaxLongSide:
                    return -longSide * 1000.0 - shortSide;
                // Negated leftover product, matching the waste term in CalculateScore.
                case PlacementHeuristic.AreaFit:
                    return -(leftoverX * leftoverY);
                case PlacementHeuristic.TopLeft:
                    return -(candidate.Y * 10000.0 + candidate.X);
                // ShortSideFit, LongSideFit, AspectFit, EdgeContact and LargeFirst have no term
                // here. For them only candidate ordering and the shared terms in CalculateScore
                // matter.
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Heuristiklerin sonuçlarını karşılaştırmak için ağırlıklı skor
        /// </summary>
        private double GetWeightedScore(CandidateFit candidate, PlacementHeuristic heuristic, int orderIndex, double areaDensity)
        {
            double score = candidate.Score;
            // 1.5 is the weight for AreaFit, TopLeft, MaxLongSide and MinShortSide, which the
            // switch does not list.
            double heuristicWeight = 1.5;
            switch (heuristic)
            {
                case PlacementHeuristic.BottomLeft:
                    heuristicWeight = 4.0;
                    break;
                case PlacementHeuristic.ShortSideFit:
                case PlacementHeuristic.LongSideFit:
                    heuristicWeight = 3.0;
                    break;
                case PlacementHeuristic.AspectFit:
                case PlacementHeuristic.EdgeContact:
                case PlacementHeuristic.LargeFirst:
                    heuristicWeight = 2.5;
                    break;
            }

            // Doubles scores for the first three parts and multiplies by 1.5 for parts 4 to 6.
            // Since every candidate for one part shares the factor, it scales values but does not
            // change their order.
            double orderFactor = 1.0;
            if (orderIndex <= 3)
            {
                orderFactor = 2.0;
            }
            else if (orderIndex <= 6)
            {
                orderFactor = 1.5;
            }

            // Example: raw score 1000 under BottomLeft for orderIndex 2 gives 1000×4×2 = 8000. A
            // negative raw score becomes more negative under the same weights.
            return score * heuristicWeight * orderFactor;
        }

        /// <summary>
        /// Placement sonrası free rect'leri güncelle
        /// </summary>
        private void SplitFreeRectangles(LayoutLayer layer, Placement placement)
        {
            // At least 500 slots. SplitFreeRect uses this as the point at which it stops splitting
            // further rectangles.
            int capacity = Math.Max(layer.FreeRectangles.Count + 100, 500);
            var newRectangles = new List<FreeRectangle>(capacity);
            
            for (int i = 0; i < layer.FreeRectangles.Count; i++)
            {
                var freeRect = layer.FreeRectangles[i];
                if (!freeRect.IsValid) continue;
                
                // Touching edges do not count as intersecting (tolerance 0.001), so neighbouring
                // rectangles survive unchanged.
                bool intersects = IntersectsRect(
                    freeRect.X, freeRect.Y, freeRect.Width, freeRect.Height,
                    placement.X, placement.Y, placement.Width, placement.Height);

                if (intersects)
                {
                    // The intersecting rectangle itself is not kept; only its up-to-four
                    // remainders are.
                    SplitFreeRect(freeRect, placement, newRectangles, capacity);
                }
                else
                {
                    // Parça ile çakışmayan free rect'i olduğu gibi koru
                    newRectangles.Add(freeRect);
                }
            }

            // Rectangles kept unchanged and new split pieces are cleaned together, so a new piece
            // inside an old rectangle is dropped.
            CleanupFreeRectangles(newRectangles);
            // Replaces the list object, so anyone holding the old list or an index into it sees
            // stale data.
            layer.FreeRectangles = newRectangles;
        }

        /// <summary>
        /// Çakışan free rect'i parçanın sol, sağ, alt ve üst tarafında kalan parçalara böler
        /// </summary>
        private void SplitFreeRect(FreeRectangle freeRect, Placement placement, List<FreeRectangle> target, int maxCount)
        {
            // Checked only on entry, so a single call can still add up to four pieces after the
            // limit is reached.
            if (target.Count >= maxCount) return;

            double rectLeft = freeRect.X;
            double rectTop = freeRect.Y;
            double rectRight = freeRect.X + freeRect.Width;
            double rectBottom = freeRect.Y + freeRect.Height;

            // Left and top edges are pushed out by clearance here. Right and bottom already
            // include clearance in the widened rectangle from PlacePart, so the gap appears on all
            // four sides.
            double placeLeft = placement.X - AppConstants.PART_CLEARANCE;
            double placeTop = placement.Y - AppConstants.PART_CLEARANCE;
            // Remainders span the full height (left/right) or full width (top/bottom) of the
            // original rectangle and may overlap. That overlap is what keeps each one maximal.
            double placeRight = placement.X + placement.Width;
            double placeBottom = placement.Y + placement.Height;

            // Sol parça
            if (placeLeft > rectLeft + FloatComparisonTolerance)
            {
                // Example: free rect X 0..100 with the part at X 40 and clearance 2 leaves a left
                // piece 0..38.
                AddNewFreeRect(target, rectLeft, rectTop, placeLeft - rectLeft, rectBottom - rectTop);
            }

            // Sağ parça
            if (placeRight < rectRight - FloatComparisonTolerance)
            {
                AddNewFreeRect(target, placeRight, rectTop, rectRight - placeRight, rectBottom - rectTop);
            }

            // Alt parça
            if (placeTop > rectTop + FloatComparisonTolerance)
            {
                AddNewFreeRect(target, rectLeft, rectTop, rectRight - rectLeft, placeTop - rectTop);
            }

            // Üst parça
            if (placeBottom < rectBottom - FloatComparisonTolerance)
            {
                AddNewFreeRect(target, rectLeft, placeBottom, rectRight - rectLeft, rectBottom - placeBottom);
            }
        }

        /// <summary>
        /// Boyut ve oran sınırlarını sağlayan free rect'i listeye ekler
        /// </summary>
        private void AddNewFreeRect(List<FreeRectangle> target, double x, double y, double width, double height)
        {
            // Keeps pieces that are at least 4 on each side, at least 16 in area and no more than
            // 100:1 elongated; everything else is discarded.
            if (width >= MinFreeRectMinSize && height >= MinFreeRectMinSize &&
                width * height >= MinFreeRectSize &&
                Math.Max(width, height) / Math.Min(width, height) <= MaxFreeRectAspectRatio)
            {
                target.Add(new FreeRectangle
                {
                    X = x,
                    Y = y,
                    Width = width,
                    Height = height,
                    IsValid = true
                });
            }
        }

        /// <summary>
        /// İçerilen free rect'leri geçersiz yapar, bitişikleri birleştirir,
        /// kullanılamayanları siler ve listeyi en fazla 300 elemanla sınırlar
        /// </summary>
        private void CleanupFreeRectangles(List<FreeRectangle> rects)
        {
            // Quadratic containment pass. For two identical rectangles the first is invalidated by
            // the second. The second then sees the first as invalid and survives, so one copy
            // remains.
            for (int i = 0; i < rects.Count; i++)
            {
                if (!rects[i].IsValid) continue;
                for (int j = 0; j < rects.Count; j++)
                {
                    if (i != j && rects[j].IsValid && IsContainedIn(rects[i], rects[j]))
                    {
                        rects[i].IsValid = false;
                        break;
                    }
                }
            }

            // Merging runs after containment removal, so merged rectangles are not rechecked for
            // containment in this call.
            MergeAdjacentRectangles(rects);
            // Drops rectangles invalidated above or by merging, plus any that fail the usability
            // limits.
            rects.RemoveAll(IsInvalidOrUnusable);

            if (rects.Count > MaxFreeRectangles)
            {
                // Büyük alanlar önce
                rects.Sort((a, b) => (b.Width * b.Height).CompareTo(a.Width * a.Height));
                // Keeps only the 300 largest by area; smaller gaps beyond that are lost.
                rects.RemoveRange(MaxFreeRectangles, rects.Count - MaxFreeRectangles);
            }
        }

        /// <summary>
        /// Aynı hizada bitişik free rect'leri tek rect'te birleştirir
        /// </summary>
        private void MergeAdjacentRectangles(List<FreeRectangle> rects)
        {
            bool merged;
            int iteration = 0;
            do
            {
                merged = false;
                iteration++;
                // At most 100 passes; each pass repeats only if something merged.
                if (iteration > MaxMergeIterations) break;

                for (int i = 0; i < rects.Count; i++)
                {
                    if (!rects[i].IsValid) continue;
                    for (int j = i + 1; j < rects.Count; j++)
                    {
                        if (rects[j].IsValid && CanMerge(rects[i], rects[j]))
                        {
                            // rects[i] grows in place and can absorb further neighbours later in
                            // the same inner loop. Example: (0,0,10,5) and (10,0,20,5) become
                            // (0,0,30,5).
                            MergeInto(rects[i], rects[j]);
                            rects[j].IsValid = false;
                            merged = true;
                        }
                    }
                }
            } while (merged);
        }

        /// <summary>
        /// Runs the same cleanup on the layer's list in place instead of building a new list.
        /// </summary>
        private void PruneFreeRectangles(LayoutLayer layer)
        {
            CleanupFreeRectangles(layer.FreeRectangles);
        }

        private bool CanFitRect(double freeWidth, double freeHeight, double width, double height)
        {
            // Allows the part to exceed the free size by up to 0.001 on each axis.
            return freeWidth >= width - FloatComparisonTolerance && freeHeight >= height - FloatComparisonTolerance;
        }

        /// <summary>
        /// Pozisyon malzeme sınırları içinde mi ve mevcut parçalarla clearance dahil çakışmıyor mu?
        /// </summary>
        private bool IsValidPosition(double x, double y, double width, double height, LayoutLayer layer)
        {
            // The part must stay inside the usable area between the offsets on both axes, within
            // tolerance.
            if (x < AppConstants.MATERIAL_OFFSET - FloatComparisonTolerance ||
                x + width > AppConstants.MATERIAL_WIDTH - AppConstants.MATERIAL_OFFSET + FloatComparisonTolerance)
            {
                return false;
            }
            if (y < AppConstants.MATERIAL_OFFSET - FloatComparisonTolerance ||
                y + height > AppConstants.MATERIAL_HEIGHT - AppConstants.MATERIAL_OFFSET + FloatComparisonTolerance)
            {
                return false;
            }

            foreach (var placed in layer.Placements)
            {
                // Conflicts unless the part is separated from the placed part by at least
                // PART_CLEARANCE on some side. Touching at exactly the clearance distance is
                // allowed.
                if (!(x + width + AppConstants.PART_CLEARANCE <= placed.X + FloatComparisonTolerance) &&
                    !(x >= placed.X + placed.Width + AppConstants.PART_CLEARANCE - FloatComparisonTolerance) &&
                    !(y + height + AppConstants.PART_CLEARANCE <= placed.Y + FloatComparisonTolerance) &&
                    !(y >= placed.Y + placed.Height + AppConstants.PART_CLEARANCE - FloatComparisonTolerance))
                {
                    return false;
                }
            }
            return true;
        }

        private bool IntersectsRect(double x1, double y1, double w1, double h1, double x2, double y2, double w2, double h2)
        {
            // True only for overlap deeper than the 0.001 tolerance; shared edges return false.
            return !(x1 >= x2 + w2 - FloatComparisonTolerance) &&
                   !(x2 >= x1 + w1 - FloatComparisonTolerance) &&
                   !(y1 >= y2 + h2 - FloatComparisonTolerance) &&
                   !(y2 >= y1 + h1 - FloatComparisonTolerance);
        }

        /// <summary>
        /// inner, outer'ın tamamen içinde mi?
        /// </summary>
        private bool IsContainedIn(FreeRectangle inner, FreeRectangle outer)
        {
            // Inclusive with tolerance, so equal rectangles count as containing each other.
            return inner.X >= outer.X - FloatComparisonTolerance &&
                   inner.Y >= outer.Y - FloatComparisonTolerance &&
                   inner.X + inner.Width <= outer.X + outer.Width + FloatComparisonTolerance &&
                   inner.Y + inner.Height <= outer.Y + outer.Height + FloatComparisonTolerance;
        }

        /// <summary>
        /// Free rect yerleşim için yeterince büyük ve makul oranda mı?
        /// </summary>
        private bool IsUsableFreeRect(FreeRectangle freeRect)
        {
            // The 3.999 and 15.999 limits are AddNewFreeRect's 4 and 16 less 0.001 tolerance.
            if (freeRect.Width < 3.999 || freeRect.Height < 3.999)
            {
                return false;
            }
            if (freeRect.Width * freeRect.Height < 15.999)
            {
                return false;
            }
            double aspectRatio = freeRect.Width > 0.001 && freeRect.Height > 0.001
                ? Math.Max(freeRect.Width, freeRect.Height) / Math.Min(freeRect.Width, freeRect.Height)
                : 1.0;
            // Rectangles more than 100:1 elongated are never offered as candidates.
            if (aspectRatio > MaxFreeRectAspectRatio)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// İki free rect aynı yükseklikte yan yana veya aynı genişlikte üst üste bitişik mi?
        /// </summary>
        private bool CanMerge(FreeRectangle a, FreeRectangle b)
        {
            // Horizontal case: same top and height, and one rectangle's right edge meets the
            // other's left edge.
            if (Math.Abs(a.Y - b.Y) < FloatComparisonTolerance && Math.Abs(a.Height - b.Height) < FloatComparisonTolerance)
            {
                if (Math.Abs(a.X + a.Width - b.X) < FloatComparisonTolerance ||
                    Math.Abs(b.X + b.Width - a.X) < FloatComparisonTolerance)
                {
                    return true;
                }
            }
            // Vertical case: same left and width, and one rectangle's bottom meets the other's
            // top.
            if (Math.Abs(a.X - b.X) < FloatComparisonTolerance && Math.Abs(a.Width - b.Width) < FloatComparisonTolerance)
            {
                if (Math.Abs(a.Y + a.Height - b.Y) < FloatComparisonTolerance ||
                    Math.Abs(b.Y + b.Height - a.Y) < FloatComparisonTolerance)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// source rect'i target'a katar (target iki rect'i kapsayacak şekilde büyür)
        /// </summary>
        private void MergeInto(FreeRectangle target, FreeRectangle source)
        {
            // Bounding box of both; since CanMerge requires aligned, touching edges, the box adds
            // no area beyond the two.
            double left = Math.Min(target.X, source.X);
            double top = Math.Min(target.Y, source.Y);
            double right = Math.Max(target.X + target.Width, source.X + source.Width);
            double bottom = Math.Max(target.Y + target.Height, source.Y + source.Height);
            target.X = left;
            target.Y = top;
            target.Width = right - left;
            target.Height = bottom - top;
        }

        /// <summary>
        /// Yerleşmiş parçaları sola ve aşağı kaydırarak layout'u sıkıştırır.
        /// Hareket olduysa free rect'ler yeniden oluşturulur.
        /// </summary>
        public bool SqueezeLayout(LayoutLayer layer)
        {
            // With fewer than two placements nothing is squeezed and false is returned.
            if (layer == null || layer.Placements == null || layer.Placements.Count < 2)
            {
                return false;
            }

            bool anyMoved = false;
            // Up to MaxIterations (3) rounds of left-then-down slides. A round with no movement
            // stops early.
            for (int iter = 0; iter < MaxIterations; iter++)
            {
                bool moved = false;
                if (SlideLeft(layer))
                {
                    moved = true;
                }
                if (SlideDown(layer))
                {
                    moved = true;
                }
                if (!moved)
                {
                    break;
                }
                anyMoved = true;
            }

            // Sliding moves parts but not free space, so the split-based free list is rebuilt from
            // scratch.
            if (anyMoved)
            {
                RebuildFreeRectangles(layer);
            }
            return anyMoved;
        }

        /// <summary>
        /// Layout'u sıkıştırır, boşlukları doldurur ve tekrar sıkıştırır
        /// </summary>
        public bool SqueezeAndFillGaps(List<PartItem> parts, LayoutLayer layer)
        {
            if (layer == null || layer.Placements == null)
            {
                return false;
            }

            bool changed = false;
            // A count taken before filling lets the method detect parts added by TryToFillGaps.
            int placementCountBefore = layer.Placements.Count;

            if (SqueezeLayout(layer))
            {
                changed = true;
            }

            if (parts != null && parts.Count > 0)
            {
                // Fills gaps left after the first squeeze, then squeezes again so the new parts
                // are packed too.
                TryToFillGaps(parts, layer);
                if (layer.Placements.Count > placementCountBefore)
                {
                    changed = true;
                }
            }

            if (SqueezeLayout(layer))
            {
                changed = true;
            }
            return changed;
        }

        private bool SlideLeft(LayoutLayer layer)
        {
            bool moved = false;
            // Sorted by X so the leftmost parts move first and free room for those behind them.
            // ToList snapshots the order because X changes inside the loop.
            foreach (var placement in layer.Placements.OrderBy(p => p.X).ToList())
            {
                double oldX = placement.X;
                double newX = FindLeftmostX(placement, layer);
                // Moves only for a gain of at least SlidePrecision (0.1), so sub-precision shifts
                // do not count as movement.
                if (oldX - newX >= SlidePrecision)
                {
                    placement.X = newX;
                    moved = true;
                }
            }
            return moved;
        }

        private bool SlideDown(LayoutLayer layer)
        {
            bool moved = false;
            foreach (var placement in layer.Placements.OrderBy(p => p.Y).ToList())
            {
                double oldY = placement.Y;
                double newY = FindLowestY(placement, layer);
                if (oldY - newY >= SlidePrecision)
                {
                    placement.Y = newY;
                    moved = true;
                }
            }
            return moved;
        }

        /// <summary>
        /// İkili arama ile parçanın gidebileceği en sol X değerini bulur
        /// </summary>
        private double FindLeftmostX(Placement placement, LayoutLayer layer)
        {
            // Searches between the left margin and the current X, where the part already stands.
            double low = AppConstants.MATERIAL_OFFSET;
            double high = placement.X;
            // Parts already within 0.1 of the margin stay put.
            if (high <= low + SlidePrecision)
            {
                return placement.X;
            }

            // Narrows to within BinarySearchPrecision (1.0). Example from X 100 with margin 10:
            // mid 55 fits so high=55; mid 32.5 fails so low=32.5; and so on until the gap is at
            // most 1.
            while (high - low > BinarySearchPrecision)
            {
                double mid = (low + high) / 2.0;
                if (CanPlaceAt(placement, mid, placement.Y, layer))
                {
                    high = mid;
                }
                else
                {
                    low = mid;
                }
            }

            // high has passed CanPlaceAt or is still the starting X, so the result is never right
            // of the current position.
            if (CanPlaceAt(placement, high, placement.Y, layer))
            {
                return high;
            }
            return placement.X;
        }

        /// <summary>
        /// İkili arama ile parçanın gidebileceği en düşük Y değerini bulur
        /// </summary>
        private double FindLowestY(Placement placement, LayoutLayer layer)
        {
            // Same search as FindLeftmostX, along Y with X held fixed.
            double low = AppConstants.MATERIAL_OFFSET;
            double high = placement.Y;
            if (high <= low + SlidePrecision)
            {
                return placement.Y;
            }

            while (high - low > BinarySearchPrecision)
            {
                double mid = (low + high) / 2.0;
                if (CanPlaceAt(placement, placement.X, mid, layer))
                {
                    high = mid;
                }
                else
                {
                    low = mid;
                }
            }

            if (CanPlaceAt(placement, placement.X, high, layer))
            {
                return high;
            }
            return placement.Y;
        }

        /// <summary>
        /// Parça verilen konumda sınırlar içinde ve diğer parçalarla çakışmadan durabilir mi?
        /// </summary>
        private bool CanPlaceAt(Placement placement, double x, double y, LayoutLayer layer)
        {
            // Bounds are checked without tolerance, unlike IsValidPosition.
            if (x < AppConstants.MATERIAL_OFFSET)
            {
                return false;
            }
            if (y < AppConstants.MATERIAL_OFFSET)
            {
                return false;
            }
            if (x + placement.Width > AppConstants.MATERIAL_WIDTH - AppConstants.MATERIAL_OFFSET)
            {
                return false;
            }
            if (y + placement.Height > AppConstants.MATERIAL_HEIGHT - AppConstants.MATERIAL_OFFSET)
            {
                return false;
            }

            foreach (var other in layer.Placements)
            {
                // The part is compared with every other placement by reference, so its own current
                // position never blocks it.
                if (!ReferenceEquals(other, placement) &&
                    OverlapsWithClearance(x, y, placement.Width, placement.Height,
                                          other.X, other.Y, other.Width, other.Height,
                                          AppConstants.PART_CLEARANCE))
                {
                    return false;
                }
            }
            return true;
        }

        private bool OverlapsWithClearance(double x1, double y1, double w1, double h1,
                                           double x2, double y2, double w2, double h2, double clearance)
        {
            // Strict inequalities: a gap of exactly `clearance` between the two rectangles is not
            // an overlap.
            bool overlapX = x1 + w1 + clearance > x2 && x1 < x2 + w2 + clearance;
            bool overlapY = y1 + h1 + clearance > y2 && y1 < y2 + h2 + clearance;
            return overlapX && overlapY;
        }

        /// <summary>
        /// Mevcut yerleşimlere göre free rect listesini baştan oluşturur
        /// </summary>
        private void RebuildFreeRectangles(LayoutLayer layer)
        {
            // The old list is cleared and refilled in place, so the layer keeps the same list
            // object here.
            layer.FreeRectangles.Clear();

            double usableWidth = AppConstants.MATERIAL_WIDTH - 2 * AppConstants.MATERIAL_OFFSET;
            double usableHeight = AppConstants.MATERIAL_HEIGHT - 2 * AppConstants.MATERIAL_OFFSET;
            var rects = new List<FreeRectangle>
            {
                new FreeRectangle
                {
                    // Starts from the full usable area, the same seed InitializeLayer uses.
                    X = AppConstants.MATERIAL_OFFSET,
                    Y = AppConstants.MATERIAL_OFFSET,
                    Width = usableWidth,
                    Height = usableHeight
                }
            };

            // Each placement is subtracted, with clearance on all four sides, from every rectangle
            // it comes within clearance of.
            foreach (var placement in layer.Placements)
            {
                var next = new List<FreeRectangle>();
                foreach (var rect in rects)
                {
                    if (OverlapsWithClearance(rect.X, rect.Y, rect.Width, rect.Height,
                                              placement.X, placement.Y, placement.Width, placement.Height,
                                              AppConstants.PART_CLEARANCE))
                    {
                        foreach (var piece in SubtractPlacement(rect, placement))
                        {
                            // Pieces thinner than 5 on either axis are dropped, a looser limit
                            // than the 4/16/aspect rules of AddNewFreeRect.
                            if (piece.Width >= 5 && piece.Height >= 5)
                            {
                                next.Add(piece);
                            }
                        }
                        continue;
                    }
                    next.Add(rect);
                }

                rects = next;
                // Pruning at more than 100 rectangles keeps the list from growing by up to four
                // pieces per overlap across many placements.
                if (rects.Count > 100)
                {
                    rects = RemoveContainedRectangles(rects);
                }
            }

            // The final filter and containment pass run whatever the list size.
            rects = rects.Where(r => r.Width >= 5 && r.Height >= 5).ToList();
            rects = RemoveContainedRectangles(rects);
            layer.FreeRectangles.AddRange(rects);
        }

        /// <summary>
        /// Free rect'ten parçanın clearance dahil alanını çıkarır ve kalan parçaları döndürür
        /// </summary>
        private List<FreeRectangle> SubtractPlacement(FreeRectangle rect, Placement placement)
        {
            var pieces = new List<FreeRectangle>();

            // The placement is grown by clearance on all four sides before subtracting.
            double placeLeft = placement.X - AppConstants.PART_CLEARANCE;
            double placeRight = placement.X + placement.Width + AppConstants.PART_CLEARANCE;
            double placeTop = placement.Y - AppConstants.PART_CLEARANCE;
            double placeBottom = placement.Y + placement.Height + AppConstants.PART_CLEARANCE;

            double rectLeft = rect.X;
            double rectRight = rect.X + rect.Width;
            double rectTop = rect.Y;
            double rectBottom = rect.Y + rect.Height;

            // Up to four overlapping remainders, each spanning the full height or width of the
            // rectangle, as in SplitFreeRect.
            if (placeLeft > rectLeft)
            {
                pieces.Add(new FreeRectangle { X = rectLeft, Y = rectTop, Width = placeLeft - rectLeft, Height = rect.Height });
            }
            if (placeRight < rectRight)
            {
                pieces.Add(new FreeRectangle { X = placeRight, Y = rectTop, Width = rectRight - placeRight, Height = rect.Height });
            }
            if (placeTop > rectTop)
            {
                pieces.Add(new FreeRectangle { X = rectLeft, Y = rectTop, Width = rect.Width, Height = placeTop - rectTop });
            }
            if (placeBottom < rectBottom)
            {
                pieces.Add(new FreeRectangle { X = rectLeft, Y = placeBottom, Width = rect.Width, Height = rectBottom - placeBottom });
            }

            return pieces;
        }

        /// <summary>
        /// Başka bir free rect'in içinde kalanları listeden çıkarır (büyük alanlar önce)
        /// </summary>
        private List<FreeRectangle> RemoveContainedRectangles(List<FreeRectangle> rects)
        {
            // Largest first, so any container is kept before the rectangles inside it are checked.
            var sorted = rects.OrderByDescending(r => r.Width * r.Height).ToList();
            var result = new List<FreeRectangle>(rects.Count);
            foreach (var rect in sorted)
            {
                bool contained = false;
                foreach (var kept in result)
                {
                    // Equal rectangles cover each other, so only the first copy is kept.
                    if (IsCoveredBy(rect, kept))
                    {
                        contained = true;
                        break;
                    }
                }
                if (!contained)
                {
                    result.Add(rect);
                }
            }
            return result;
        }

        /// <summary>
        /// Same inclusive, tolerance-based test as IsContainedIn.
        /// </summary>
        private bool IsCoveredBy(FreeRectangle inner, FreeRectangle outer)
        {
            return inner.X >= outer.X - FloatComparisonTolerance &&
                   inner.Y >= outer.Y - FloatComparisonTolerance &&
                   inner.X + inner.Width <= outer.X + outer.Width + FloatComparisonTolerance &&
                   inner.Y + inner.Height <= outer.Y + outer.Height + FloatComparisonTolerance;
        }

        /// <summary>
        /// Predicate for RemoveAll in CleanupFreeRectangles.
        /// </summary>
        private bool IsInvalidOrUnusable(FreeRectangle freeRect)
        {
            return !freeRect.IsValid || !IsUsableFreeRect(freeRect);
        }

        /// <summary>
        /// Heuristic tags that choose candidate ordering in GetFreeRectScore, scoring in
        /// GetHeuristicScore and weights in GetWeightedScore.
        /// </summary>
        private enum PlacementHeuristic
        {
            BottomLeft = 0,
            ShortSideFit = 1,
            LongSideFit = 2,
            AreaFit = 3,
            TopLeft = 4,
            AspectFit = 5,
            MaxLongSide = 6,
            EdgeContact = 7,
            LargeFirst = 8,
            MinShortSide = 9
        }

        /// <summary>
        /// Value type, so assigning a CandidateFit copies it; TryPlaceInFreeRect updates the
        /// caller's best through a ref parameter.
        /// </summary>
        private struct CandidateFit
        {
            public double X;
            public double Y;
            public double Width;
            public double Height;
            public bool IsRotated;
            public double Score;
            public PlacementHeuristic Heuristic;
            public bool IsPerfectFit;
        }
    }
}
