/*
 * Checks a nesting result against the input specification it came from and turns every problem
 * found into a BlockEntry in one BlockCollection. Validate handles a missing result or
 * specification first, then checks the specification's own measurements and the result's material
 * size. It then walks blocks, layers and placements in order, checking each placement and then
 * overlaps among the usable placements of each layer, and checks each block's stacked thickness.
 * It finishes by reporting specification parts that were never placed. A per-call MessageCollector
 * caps the number of entries, and a dictionary of first-seen part indexes links duplicate
 * detection during the walk to the missing-part check at the end.
 */
using App.Text;
using NESTINGTOOL.Models;

namespace BlockSupport;

/// <summary>
/// Holds only constants. Each Validate call builds its own collector and index dictionary, so calls
/// share no mutable state.
/// </summary>
internal static class LayoutValidator
{
    /// <summary>
    /// Cap on entries kept by MessageCollector. Entries past it are dropped and Build appends one
    /// notice, so a result can hold MaxMessages + 1 entries.
    /// </summary>
    internal const int MaxMessages = 1000;
    /// <summary>
    /// Limits how many duplicate indices or missing part IDs one message lists. The missing-part
    /// message also adds a count of the IDs it left out.
    /// </summary>
    private const int MaxDisplayedValues = 10;

    /// <summary>
    /// Returns a single entry when either argument is null. Otherwise it runs every check and
    /// reports null blocks, layers and placements as entries instead of stopping at them.
    /// </summary>
    internal static BlockCollection Validate(LogicResult? logicResult, NestingInput? specification)
    {
        MessageCollector errorBuilder = new();

        // Without a result there is no logic code either, so this entry passes null for it.
        if (logicResult == null)
        {
            errorBuilder.Add(new BlockEntry(
                StringTable.GetString668(),
                ToggleState.On,
                StringTable.GetString683(),
                null,
                null,
                null,
                null,
                null,
                1));
            return errorBuilder.Build();
        }

        // May be null. It is passed into every later entry so each one can be traced to the result
        // it came from.
        string? logicCode = logicResult.LogicCode;

        // The logic code is already known here, so this entry carries it, unlike the null-result
        // case above.
        if (specification == null)
        {
            errorBuilder.Add(new BlockEntry(
                StringTable.GetString670(),
                ToggleState.On,
                StringTable.GetString684(),
                logicCode,
                null,
                null,
                null,
                null,
                1));
            return errorBuilder.Build();
        }

        // The returned flag gates the material-bound and overlap checks further down.
        // ValidateMaterialSize runs whatever the flag is.
        bool hasValidSpecification = ValidateSpecification(specification, logicCode, errorBuilder);
        ValidateMaterialSize(logicResult, specification, logicCode, errorBuilder);

        // Maps each placement's OriginalIndex to the block/layer label where it was first seen,
        // across all blocks. ValidatePlacement fills it, and ValidateMissingSourceIndexes reads it
        // at the end.
        Dictionary<int, string> sourceIndexLocations = [];
        // Counts non-null placements in all blocks. It includes placements that fail validation.
        int placementCount = 0;

        // A null Blocks list gets no entry of its own. It leaves placementCount at zero, so the
        // no-placements entry below reports it.
        if (logicResult.Blocks != null)
        {
            for (int blockOffset = 0; blockOffset < logicResult.Blocks.Count; blockOffset++)
            {
                LayoutBlock? block = logicResult.Blocks[blockOffset];
                if (block == null)
                {
                    // Null blocks are identified by 1-based position, because there is no BlockID
                    // to use.
                    errorBuilder.Add(new BlockEntry(
                        StringTable.GetString685(),
                        ToggleState.On,
                        $"{blockOffset + 1}{StringTable.GetString686()}",
                        logicCode,
                        null,
                        null,
                        null,
                        null,
                        1));
                    continue;
                }

                // Label used in every entry for this block: the BlockID when present, otherwise a
                // fixed prefix plus the 1-based position, so an unnamed third block gets the
                // prefix followed by 3.
                string blockLocation = string.IsNullOrEmpty(block.BlockID)
                    ? $"{StringTable.GetString687()}{blockOffset + 1}"
                    : block.BlockID!;

                // A null layer list skips the whole block, including ValidateBlockThickness.
                if (block.Layers == null)
                {
                    errorBuilder.Add(new BlockEntry(
                        StringTable.GetString688(),
                        ToggleState.On,
                        StringTable.GetString689(),
                        logicCode,
                        blockLocation,
                        null,
                        null,
                        null,
                        1));
                    continue;
                }

                // Unlike the null case, an empty list does not skip the block. The layer loop does
                // nothing, and ValidateBlockThickness still runs.
                if (block.Layers.Count == 0)
                {
                    errorBuilder.Add(new BlockEntry(
                        StringTable.GetString690(),
                        ToggleState.On,
                        StringTable.GetString691(),
                        logicCode,
                        blockLocation,
                        null,
                        null,
                        null,
                        1));
                }

                for (int layerOffset = 0; layerOffset < block.Layers.Count; layerOffset++)
                {
                    LayoutLayer? layer = block.Layers[layerOffset];
                    // Layers are reported 1-based, matching the block position used above.
                    int layerIndex = layerOffset + 1;

                    if (layer == null)
                    {
                        errorBuilder.Add(new BlockEntry(
                            StringTable.GetString692(),
                            ToggleState.On,
                            StringTable.GetString693(),
                            logicCode,
                            blockLocation,
                            layerIndex,
                            null,
                            null,
                            1));
                        continue;
                    }

                    // Runs before the Placements null check, so a layer's thickness is still
                    // checked when its placement list is missing. The flag decides whether
                    // placement thickness is compared with the layer thickness.
                    bool isThicknessValid = ValidateLayer(
                        layer,
                        logicCode,
                        blockLocation,
                        layerIndex,
                        errorBuilder);

                    // Skipping here also skips the overlap check for this layer.
                    if (layer.Placements == null)
                    {
                        errorBuilder.Add(new BlockEntry(
                            StringTable.GetString694(),
                            ToggleState.On,
                            StringTable.GetString695(),
                            logicCode,
                            blockLocation,
                            layerIndex,
                            null,
                            null,
                            1));
                        continue;
                    }

                    // No continue here. The overlap check returns at once when it has fewer than
                    // two placements.
                    if (layer.Placements.Count == 0)
                    {
                        errorBuilder.Add(new BlockEntry(
                            StringTable.GetString696(),
                            ToggleState.On,
                            StringTable.GetString697(),
                            logicCode,
                            blockLocation,
                            layerIndex,
                            null,
                            null,
                            1));
                    }

                    // Collects only placements whose X, Y, Width and Height are finite and whose
                    // Width and Height are positive, so the overlap arithmetic never sees NaN or
                    // negative sizes.
                    List<Placement> validPlacements = new(layer.Placements.Count);

                    foreach (Placement? placement in layer.Placements)
                    {
                        if (placement == null)
                        {
                            errorBuilder.Add(new BlockEntry(
                                StringTable.GetString698(),
                                ToggleState.On,
                                StringTable.GetString699(),
                                logicCode,
                                blockLocation,
                                layerIndex,
                                null,
                                null,
                                1));
                            continue;
                        }

                        // Counted before validation, so a layer of invalid placements still stops
                        // the no-placements entry.
                        placementCount++;
                        // Besides returning the geometry flag, this records the placement's index
                        // in sourceIndexLocations as a side effect.
                        if (ValidatePlacement(placement, layer, isThicknessValid, specification,
                            logicCode, blockLocation, layerIndex, sourceIndexLocations,
                            hasValidSpecification, errorBuilder))
                        {
                            validPlacements.Add(placement);
                        }
                    }

                    // Overlap spacing uses PartClearance and Tolerance, which are only known to be
                    // valid when the specification passed.
                    if (hasValidSpecification)
                    {
                        ValidatePlacementOverlaps(
                            validPlacements,
                            specification,
                            logicCode,
                            blockLocation,
                            layerIndex,
                            errorBuilder);
                    }
                }

                // Runs once per block after all its layers, even when some layers were null or had
                // no placements.
                ValidateBlockThickness(
                    block,
                    blockLocation,
                    specification,
                    logicCode,
                    errorBuilder);
            }
        }

        // Also fires when Blocks is null or when every block was skipped for missing layers.
        if (placementCount == 0)
        {
            errorBuilder.Add(new BlockEntry(
                StringTable.GetString700(),
                ToggleState.On,
                StringTable.GetString701(),
                logicCode,
                null,
                null,
                null,
                null,
                1));
        }

        // Must run after the walk, so the dictionary holds every index that was placed.
        ValidateMissingSourceIndexes(
            specification,
            sourceIndexLocations,
            logicCode,
            errorBuilder);

        return errorBuilder.Build();
    }

    /// <summary>
    /// Returns true only when width, height and thickness are finite and positive, offset,
    /// clearance and cutter loss are finite and non-negative, and the area left after the offset is
    /// positive. Duplicate indices are reported but do not change the result.
    /// </summary>
    private static bool ValidateSpecification(
        NestingInput specification,
        string? logicCode,
        MessageCollector errorBuilder)
    {
        bool hasValidInputs = true;

        // Uses &= instead of && so every measurement is checked and reported, not only the first
        // failure.
        hasValidInputs &= ValidateMeasurement(
            specification.MaterialWidth(),
            StringTable.GetString702(),
            logicCode,
            errorBuilder);
        hasValidInputs &= ValidateMeasurement(
            specification.MaterialHeight(),
            StringTable.GetString703(),
            logicCode,
            errorBuilder);
        hasValidInputs &= ValidateMeasurement(
            specification.MaterialThickness(),
            StringTable.GetString704(),
            logicCode,
            errorBuilder);

        // These three may be zero, so they use the non-negative check instead of the positive one.
        hasValidInputs &= ValidateNonNegativeMeasurement(
            specification.MaterialOffset(),
            StringTable.GetString705(),
            logicCode,
            errorBuilder);
        hasValidInputs &= ValidateNonNegativeMeasurement(
            specification.PartClearance(),
            StringTable.GetString706(),
            logicCode,
            errorBuilder);
        hasValidInputs &= ValidateNonNegativeMeasurement(
            specification.CutterLoss(),
            StringTable.GetString707(),
            logicCode,
            errorBuilder);

        // The area is computed only from measurements already known to be finite and in range.
        if (hasValidInputs)
        {
            // The offset is taken from both sides. Width 100 with offset 10 leaves 80. Offset 50
            // leaves 0, which is rejected below.
            double availableWidth = specification.MaterialWidth() -
                (2 * specification.MaterialOffset());
            double availableHeight = specification.MaterialHeight() -
                (2 * specification.MaterialOffset());

            if (availableWidth <= 0 || availableHeight <= 0)
            {
                errorBuilder.Add(new BlockEntry(
                    StringTable.GetString708(),
                    ToggleState.On,
                    $"{StringTable.GetString709()}{FormatNumber(specification.MaterialOffset())}{StringTable.GetString710()}" +
                    $"{StringTable.CachedString307()}{FormatNumber(availableWidth)}{StringTable.CachedString308()}{FormatNumber(availableHeight)}{StringTable.GetString711()}",
                    logicCode,
                    null,
                    null,
                    null,
                    null,
                    1));
                hasValidInputs = false;
            }
        }

        // Only the first MaxDisplayedValues indices are listed, but the message gives the full
        // count.
        if (specification.DuplicateIndices().Count > 0)
        {
            string sourceIndexDisplay = string.Join(
                StringTable.CachedString54(),
                specification.DuplicateIndices().Take(MaxDisplayedValues));
            errorBuilder.Add(new BlockEntry(
                StringTable.GetString712(),
                ToggleState.On,
                $"{StringTable.GetString713()}{StringTable.CachedString307()}{specification.DuplicateIndices().Count}" +
                $"{StringTable.GetString714()}{sourceIndexDisplay}{StringTable.CachedString55()}",
                logicCode,
                null,
                null,
                null,
                null,
                1));
        }

        return hasValidInputs;
    }

    /// <summary>
    /// Compares the material size reported in the result with the specification's size. It adds
    /// entries but returns nothing, so it gates no later check.
    /// </summary>
    private static void ValidateMaterialSize(
        LogicResult logicResult,
        NestingInput specification,
        string? logicCode,
        MessageCollector errorBuilder)
    {
        CompareMaterialSize(logicResult.MaterialWidth, specification.MaterialWidth(), StringTable.GetString702());
        CompareMaterialSize(logicResult.MaterialHeight, specification.MaterialHeight(), StringTable.GetString703());

        void CompareMaterialSize(double actual, double expected, string name)
        {
            // A non-finite reported size is reported on its own, and the comparison is skipped.
            if (!double.IsFinite(actual))
            {
                errorBuilder.Add(new BlockEntry(
                    StringTable.GetString715(),
                    ToggleState.On,
                    $"{StringTable.GetString814()}{name}{StringTable.GetString815()}{actual}{StringTable.CachedString55()}",
                    logicCode,
                    null,
                    null,
                    null,
                    null,
                    1));
                return;
            }

            // A reported size of exactly zero skips the comparison, so it never produces a
            // mismatch entry.
            if (actual == 0)
            {
                return;
            }

            // For example, with tolerance 0.1 and expected 1000, a reported 1000.05 passes and a
            // reported 1000.2 is flagged.
            if (Math.Abs(actual - expected) > specification.Tolerance())
            {
                errorBuilder.Add(new BlockEntry(
                    StringTable.GetString816(),
                    ToggleState.On,
                    $"{StringTable.GetString814()}{name}{StringTable.CachedString218()}{FormatNumber(actual)}" +
                    $"{StringTable.GetString817()}{FormatNumber(expected)}{StringTable.GetString818()}",
                    logicCode,
                    null,
                    null,
                    null,
                    null,
                    1));
            }
        }
    }

    /// <summary>
    /// Requires a finite, strictly positive value. The value is interpolated raw in the non-finite
    /// message, because FormatNumber is only used for finite numbers here.
    /// </summary>
    private static bool ValidateMeasurement(
        double value,
        string name,
        string? logicCode,
        MessageCollector errorBuilder)
    {
        // Tested first because NaN <= 0 is false, so without this check NaN would pass the sign
        // test below.
        if (!double.IsFinite(value))
        {
            errorBuilder.Add(new BlockEntry(
                StringTable.GetString715(),
                ToggleState.On,
                $"{name}{StringTable.GetString716()}{value}{StringTable.CachedString55()}",
                logicCode,
                null,
                null,
                null,
                null,
                1));
            return false;
        }

        if (value <= 0)
        {
            errorBuilder.Add(new BlockEntry(
                StringTable.GetString717(),
                ToggleState.On,
                name + StringTable.GetString718() + FormatNumber(value) + StringTable.CachedString55(),
                logicCode,
                null,
                null,
                null,
                null,
                1));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same as ValidateMeasurement, except that zero passes and only negative values are rejected.
    /// </summary>
    private static bool ValidateNonNegativeMeasurement(
        double value,
        string name,
        string? logicCode,
        MessageCollector errorBuilder)
    {
        if (!double.IsFinite(value))
        {
            errorBuilder.Add(new BlockEntry(
                StringTable.GetString715(),
                ToggleState.On,
                $"{name}{StringTable.GetString716()}{value}{StringTable.CachedString55()}",
                logicCode,
                null,
                null,
                null,
                null,
                1));
            return false;
        }

        if (value < 0)
        {
            errorBuilder.Add(new BlockEntry(
                StringTable.GetString708(),
                ToggleState.On,
                name + StringTable.GetString719() + FormatNumber(value) + StringTable.CachedString55(),
                logicCode,
                null,
                null,
                null,
                null,
                1));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Requires a finite, positive layer thickness. The result is used both for the per-placement
    /// thickness comparison and, indirectly, by ValidateBlockThickness, which skips blocks with a
    /// bad layer.
    /// </summary>
    private static bool ValidateLayer(
        LayoutLayer layer,
        string? logicCode,
        string blockLocation,
        int layerIndex,
        MessageCollector errorBuilder)
    {
        if (!double.IsFinite(layer.Thickness))
        {
            errorBuilder.Add(new BlockEntry(
                StringTable.GetString715(),
                ToggleState.On,
                $"{StringTable.GetString720()}{layer.Thickness}{StringTable.CachedString55()}",
                logicCode,
                blockLocation,
                layerIndex,
                null,
                null,
                1));
            return false;
        }

        if (layer.Thickness <= 0)
        {
            errorBuilder.Add(new BlockEntry(
                StringTable.GetString717(),
                ToggleState.On,
                StringTable.GetString721() + FormatNumber(layer.Thickness) + StringTable.GetString711(),
                logicCode,
                blockLocation,
                layerIndex,
                null,
                null,
                1));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns whether the placement's geometry (X, Y, Width, Height) is usable. Thickness is
    /// tracked in its own flag, so a bad thickness does not keep a placement out of the overlap
    /// check.
    /// </summary>
    private static bool ValidatePlacement(
        Placement placement,
        LayoutLayer layer,
        bool isLayerThicknessValid,
        NestingInput specification,
        string? logicCode,
        string blockLocation,
        int layerIndex,
        Dictionary<int, string> sourceIndexLocations,
        bool hasValidSpecification,
        MessageCollector errorBuilder)
    {
        int originalIndex = placement.OriginalIndex;
        bool hasValidMeasurements = true;

        // All four values are checked even after one fails, so each non-finite value gets its own
        // entry.
        hasValidMeasurements &= ValidatePlacementNumber(
            placement.X,
            StringTable.GetString722(),
            logicCode,
            blockLocation,
            layerIndex,
            placement,
            errorBuilder);
        hasValidMeasurements &= ValidatePlacementNumber(
            placement.Y,
            StringTable.GetString723(),
            logicCode,
            blockLocation,
            layerIndex,
            placement,
            errorBuilder);
        hasValidMeasurements &= ValidatePlacementNumber(
            placement.Width,
            StringTable.GetString724(),
            logicCode,
            blockLocation,
            layerIndex,
            placement,
            errorBuilder);
        hasValidMeasurements &= ValidatePlacementNumber(
            placement.Height,
            StringTable.GetString725(),
            logicCode,
            blockLocation,
            layerIndex,
            placement,
            errorBuilder);
        // Kept apart from hasValidMeasurements so thickness and geometry failures only disable
        // their own later checks.
        bool hasValidThickness = ValidatePlacementNumber(
            placement.ActualThickness,
            StringTable.GetString726(),
            logicCode,
            blockLocation,
            layerIndex,
            placement,
            errorBuilder);

        // Sizes are checked only when all four values are finite. X and Y may be negative here,
        // and the material-bound checks catch that.
        if (hasValidMeasurements)
        {
            // Width and height are checked independently, so both can be reported for the same
            // placement.
            if (placement.Width <= 0)
            {
                errorBuilder.Add(CreateTargetedIssue(
                    StringTable.GetString717(),
                    ToggleState.On,
                    StringTable.GetString727() + FormatNumber(placement.Width) + StringTable.GetString711(),
                    logicCode,
                    blockLocation,
                    layerIndex,
                    placement));
                hasValidMeasurements = false;
            }

            if (placement.Height <= 0)
            {
                errorBuilder.Add(CreateTargetedIssue(
                    StringTable.GetString717(),
                    ToggleState.On,
                    StringTable.GetString728() + FormatNumber(placement.Height) + StringTable.GetString711(),
                    logicCode,
                    blockLocation,
                    layerIndex,
                    placement));
                hasValidMeasurements = false;
            }
        }

        // The non-finite case was already reported by ValidatePlacementNumber, so the sign check
        // waits on that flag.
        if (hasValidThickness && placement.ActualThickness <= 0)
        {
            errorBuilder.Add(CreateTargetedIssue(
                StringTable.GetString717(),
                ToggleState.On,
                StringTable.GetString729() + FormatNumber(placement.ActualThickness) + StringTable.GetString711(),
                logicCode,
                blockLocation,
                layerIndex,
                placement));
            hasValidThickness = false;
        }

        // Block label joined to the layer index. It is stored for the first occurrence and shown
        // in duplicate messages.
        string sourceLocation = $"{blockLocation}{StringTable.GetString730()}{layerIndex}";
        // The dictionary is never overwritten. A third occurrence of an index is also reported
        // against the first location, not the second.
        if (sourceIndexLocations.TryGetValue(originalIndex, out string? firstLocation))
        {
            errorBuilder.Add(CreateTargetedIssue(
                StringTable.GetString731(),
                ToggleState.On,
                $"{StringTable.GetString732()}{originalIndex}{StringTable.GetString733()}{StringTable.GetString734()}" +
                $"{firstLocation}{StringTable.GetString735()}{sourceLocation}{StringTable.CachedString55()}",
                logicCode,
                blockLocation,
                layerIndex,
                placement));
        }
        else
        {
            sourceIndexLocations[originalIndex] = sourceLocation;
        }

        // An index missing from the specification gets one entry and no attribute comparison. It
        // is still recorded above, so it also counts as placed for the missing-part check.
        if (!specification.TryGetPart(originalIndex, out PartRecord? specPart))
        {
            errorBuilder.Add(CreateTargetedIssue(
                StringTable.GetString736(),
                ToggleState.On,
                $"{StringTable.GetString737()}{originalIndex}{StringTable.CachedString55()}",
                logicCode,
                blockLocation,
                layerIndex,
                placement));
        }
        else
        {
            // The flags let ValidateSpecificationMatch skip size or thickness comparisons whose
            // inputs were already reported as broken.
            ValidateSpecificationMatch(
                placement,
                specPart!,
                hasValidThickness,
                hasValidMeasurements,
                logicCode,
                blockLocation,
                layerIndex,
                specification,
                errorBuilder);
        }

        // Only thicker-than-layer is flagged. For example, with layer 18 and tolerance 0.1, a part
        // of 18.05 passes, 18.2 is flagged, and any thinner part passes.
        if (hasValidThickness && isLayerThicknessValid &&
            placement.ActualThickness > layer.Thickness + specification.Tolerance())
        {
            errorBuilder.Add(CreateTargetedIssue(
                StringTable.GetString738(),
                ToggleState.On,
                $"{StringTable.GetString739()}{FormatNumber(placement.ActualThickness)}{StringTable.GetString740()}" +
                $"{FormatNumber(layer.Thickness)}{StringTable.GetString741()}",
                logicCode,
                blockLocation,
                layerIndex,
                placement));
        }

        // Bounds need the specification's offset and sizes, so they are skipped when
        // ValidateSpecification failed.
        if (hasValidMeasurements && hasValidSpecification)
        {
            double tolerance = specification.Tolerance();
            // Usable rectangle runs from offset to size minus offset on each axis. A 2440 by 1220
            // sheet with offset 10 allows X from 10 to 2430 and Y from 10 to 1210.
            double left = specification.MaterialOffset();
            double top = specification.MaterialOffset();
            double right = specification.MaterialWidth() - specification.MaterialOffset();
            double bottom = specification.MaterialHeight() - specification.MaterialOffset();

            // Tolerance widens each bound outward. With left 10 and tolerance 0.1, X 9.95 passes
            // and X 9.8 is flagged.
            if (placement.X < left - tolerance)
            {
                errorBuilder.Add(CreateTargetedIssue(
                    StringTable.GetString742(),
                    ToggleState.On,
                    $"{StringTable.GetString743()}{FormatNumber(placement.X)}{StringTable.GetString744()}{FormatNumber(left)}{StringTable.GetString711()}",
                    logicCode,
                    blockLocation,
                    layerIndex,
                    placement));
            }

            if (placement.Y < top - tolerance)
            {
                errorBuilder.Add(CreateTargetedIssue(
                    StringTable.GetString745(),
                    ToggleState.On,
                    $"{StringTable.GetString746()}{FormatNumber(placement.Y)}{StringTable.GetString744()}{FormatNumber(top)}{StringTable.GetString711()}",
                    logicCode,
                    blockLocation,
                    layerIndex,
                    placement));
            }

            if (placement.X + placement.Width > right + tolerance)
            {
                errorBuilder.Add(CreateTargetedIssue(
                    StringTable.GetString747(),
                    ToggleState.On,
                    $"{StringTable.GetString748()}{FormatNumber(placement.X + placement.Width)}{StringTable.GetString749()}{FormatNumber(right)}{StringTable.GetString711()}",
                    logicCode,
                    blockLocation,
                    layerIndex,
                    placement));
            }

            if (placement.Y + placement.Height > bottom + tolerance)
            {
                errorBuilder.Add(CreateTargetedIssue(
                    StringTable.GetString750(),
                    ToggleState.On,
                    $"{StringTable.GetString751()}{FormatNumber(placement.Y + placement.Height)}{StringTable.GetString749()}{FormatNumber(bottom)}{StringTable.GetString711()}",
                    logicCode,
                    blockLocation,
                    layerIndex,
                    placement));
            }
        }

        // Bound and specification mismatches do not change the return value, so such placements
        // still take part in the overlap check.
        return hasValidMeasurements;
    }

    /// <summary>
    /// Compares a placed part with its specification record: part ID, size allowing for rotation,
    /// thickness, order number and lot number. Each mismatch is reported separately.
    /// </summary>
    private static void ValidateSpecificationMatch(
        Placement placement,
        PartRecord specPart,
        bool hasValidThickness,
        bool hasValidMeasurements,
        string? logicCode,
        string blockLocation,
        int layerIndex,
        NestingInput specification,
        MessageCollector errorBuilder)
    {
        double tolerance = specification.Tolerance();

        // A null PartID is replaced by a StringTable fallback before the ordinal comparison, while
        // the message shows the raw value.
        if (!string.Equals(placement.PartID ?? StringTable.CachedString123(), specPart.PartId(), StringComparison.Ordinal))
        {
            errorBuilder.Add(CreateTargetedIssue(
                StringTable.GetString752(),
                ToggleState.On,
                $"{StringTable.GetString753()}{placement.PartID}{StringTable.GetString754()}{specPart.PartId()}{StringTable.GetString755()}",
                logicCode,
                blockLocation,
                layerIndex,
                placement));
        }

        if (hasValidMeasurements)
        {
            // Rotation swaps the expected sides. A 600 by 300 specification part that is rotated
            // is expected to be 300 wide and 600 high.
            double expectedWidth = placement.IsRotated ? specPart.Height() : specPart.Width();
            double expectedHeight = placement.IsRotated ? specPart.Width() : specPart.Height();

            if (!(Math.Abs(placement.Width - expectedWidth) <= tolerance &&
                  Math.Abs(placement.Height - expectedHeight) <= tolerance))
            {
                // When the size fits only with the other orientation, the IsRotated flag is
                // reported instead of a size mismatch. For example, a 600 by 300 part placed 300
                // by 600 with IsRotated false gets this entry.
                if (Math.Abs(placement.Width - expectedHeight) <= tolerance &&
                    Math.Abs(placement.Height - expectedWidth) <= tolerance)
                {
                    errorBuilder.Add(CreateTargetedIssue(
                        StringTable.GetString756(),
                        ToggleState.On,
                        $"{StringTable.GetString757()}{placement.IsRotated}{StringTable.GetString758()}{StringTable.GetString759()}" +
                        $"{FormatNumber(placement.Width)}{StringTable.CachedString308()}{FormatNumber(placement.Height)}{StringTable.GetString760()}" +
                        $"{FormatNumber(specPart.Width())}{StringTable.CachedString308()}{FormatNumber(specPart.Height())}{StringTable.CachedString55()}",
                        logicCode,
                        blockLocation,
                        layerIndex,
                        placement));
                }
                else
                {
                    // Neither orientation fits. A suffix is added to the expected size when the
                    // placement is rotated.
                    errorBuilder.Add(CreateTargetedIssue(
                        StringTable.GetString761(),
                        ToggleState.On,
                        $"{StringTable.GetString762()}{StringTable.GetString759()}{FormatNumber(placement.Width)}{StringTable.CachedString308()}" +
                        $"{FormatNumber(placement.Height)}{StringTable.GetString763()}{FormatNumber(expectedWidth)}{StringTable.CachedString308()}" +
                        $"{FormatNumber(expectedHeight)}{(placement.IsRotated ? StringTable.GetString764() : StringTable.CachedString123())}{StringTable.CachedString55()}",
                        logicCode,
                        blockLocation,
                        layerIndex,
                        placement));
                }
            }
        }

        // Unlike the layer check, this one flags thickness deviations in both directions beyond
        // tolerance.
        if (hasValidThickness && Math.Abs(placement.ActualThickness - specPart.Thickness()) > tolerance)
        {
            errorBuilder.Add(CreateTargetedIssue(
                StringTable.GetString765(),
                ToggleState.On,
                $"{StringTable.GetString766()}{FormatNumber(placement.ActualThickness)}{StringTable.GetString767()}" +
                $"{FormatNumber(specPart.Thickness())}{StringTable.GetString711()}",
                logicCode,
                blockLocation,
                layerIndex,
                placement));
        }

        // Order number and lot number mismatches use the same first argument and differ only in
        // the message text. A null value is replaced by the fallback, as for PartID.
        if (!string.Equals(placement.OrderNo ?? StringTable.CachedString123(), specPart.OrderNo(), StringComparison.Ordinal))
        {
            errorBuilder.Add(CreateTargetedIssue(
                StringTable.GetString768(),
                ToggleState.On,
                $"{StringTable.GetString769()}{placement.OrderNo}{StringTable.GetString754()}{specPart.OrderNo()}{StringTable.GetString755()}",
                logicCode,
                blockLocation,
                layerIndex,
                placement));
        }

        if (!string.Equals(placement.LotNo ?? StringTable.CachedString123(), specPart.LotNo(), StringComparison.Ordinal))
        {
            errorBuilder.Add(CreateTargetedIssue(
                StringTable.GetString768(),
                ToggleState.On,
                $"{StringTable.GetString770()}{placement.LotNo}{StringTable.GetString754()}{specPart.LotNo()}{StringTable.GetString755()}",
                logicCode,
                blockLocation,
                layerIndex,
                placement));
        }
    }

    /// <summary>
    /// Checks each pair of placements in one layer for overlap or for a gap smaller than
    /// PartClearance. It uses a sweep over placements sorted by X, so pairs far apart on X are
    /// never compared.
    /// </summary>
    private static void ValidatePlacementOverlaps(
        List<Placement> placements,
        NestingInput specification,
        string? logicCode,
        string blockLocation,
        int layerIndex,
        MessageCollector errorBuilder)
    {
        if (placements.Count < 2)
        {
            return;
        }

        double tolerance = specification.Tolerance();
        double minimumSpacing = specification.PartClearance();
        // Sorting by left edge makes the inner loop's break valid: every later candidate starts at
        // or right of the current one.
        List<Placement> orderedPlacements = placements.OrderBy(placement => placement.X).ToList();

        for (int leftOffset = 0; leftOffset < orderedPlacements.Count - 1; leftOffset++)
        {
            Placement left = orderedPlacements[leftOffset];
            double leftRight = left.X + left.Width;

            for (int rightOffset = leftOffset + 1; rightOffset < orderedPlacements.Count; rightOffset++)
            {
                Placement right = orderedPlacements[rightOffset];
                // Later candidates start even further right, so none of them can be too close. For
                // example, with left X 0 and Width 100, clearance 5 and tolerance 0.1, a right X
                // of 104.9 gives 105 <= 105.0, and the loop stops.
                if (leftRight + minimumSpacing <= right.X + tolerance)
                {
                    break;
                }

                // Pairs clear of each other vertically by the clearance, within tolerance, are
                // skipped. Sorting by X says nothing about Y, so the loop continues rather than
                // breaking.
                bool verticalSeparated =
                    left.Y + left.Height + minimumSpacing <= right.Y + tolerance ||
                    right.Y + right.Height + minimumSpacing <= left.Y + tolerance;
                if (verticalSeparated)
                {
                    continue;
                }

                // Interiors must overlap by more than tolerance on both axes. Pairs that only
                // touch or come close fall through to the clearance entry below.
                bool directOverlap =
                    left.X < right.X + right.Width - tolerance &&
                    right.X < leftRight - tolerance &&
                    left.Y < right.Y + right.Height - tolerance &&
                    right.Y < left.Y + left.Height - tolerance;
                // The pair and geometry text are built before branching because both entry kinds
                // use them.
                string pair =
                    $"{StringTable.CachedString197()}{left.OriginalIndex}{StringTable.CachedString307()}{left.PartID}" +
                    $"{StringTable.GetString771()}{right.OriginalIndex}{StringTable.CachedString307()}{right.PartID}{StringTable.CachedString280()}";
                string geometry =
                    $"{StringTable.GetString679()}{FormatNumber(left.X)}{StringTable.CachedString325()}{FormatNumber(left.Y)}" +
                    $"{StringTable.CachedString218()}{FormatNumber(left.Width)}{StringTable.CachedString308()}{FormatNumber(left.Height)}" +
                    $"{StringTable.GetString772()}{StringTable.GetString679()}{FormatNumber(right.X)}{StringTable.CachedString325()}{FormatNumber(right.Y)}" +
                    $"{StringTable.CachedString218()}{FormatNumber(right.Width)}{StringTable.CachedString308()}{FormatNumber(right.Height)}{StringTable.CachedString122()}";

                if (directOverlap)
                {
                    // Overlap entries are targeted at the left placement's index and part ID only.
                    // The right placement appears only in the message.
                    errorBuilder.Add(new BlockEntry(
                        StringTable.GetString773(),
                        ToggleState.On,
                        StringTable.GetString774() + pair +
                        StringTable.CachedString218() + geometry,
                        logicCode,
                        blockLocation,
                        layerIndex,
                        left.OriginalIndex,
                        left.PartID,
                        1));
                    continue;
                }

                // Signed gap on each axis. One of the two differences is the real distance and the
                // other is negative. For left X 0 to 100 and right X 103 to 203, this gives max(3,
                // -203) = 3.
                double horizontalGap = Math.Max(
                    right.X - leftRight,
                    left.X - (right.X + right.Width));
                double verticalGap = Math.Max(
                    right.Y - (left.Y + left.Height),
                    left.Y - (right.Y + right.Height));
                // The larger of the two axis gaps is reported against the clearance. Continuing
                // the example with clearance 5, the message shows 3 against 5.
                double compressionMm = Math.Max(horizontalGap, verticalGap);

                errorBuilder.Add(new BlockEntry(
                    StringTable.GetString775(),
                    ToggleState.On,
                    $"{StringTable.GetString776()}{FormatNumber(compressionMm)}{StringTable.GetString777()}{FormatNumber(minimumSpacing)}" +
                    $"{StringTable.GetString778()}{pair}{StringTable.CachedString218()}{geometry}",
                    logicCode,
                    blockLocation,
                    layerIndex,
                    left.OriginalIndex,
                    left.PartID,
                    1));
            }
        }
    }

    /// <summary>
    /// Checks a block's AccumulatedThickness. It must be finite and positive and must fit within
    /// the material thickness. It must also match the sum of its layer thicknesses plus cutter loss
    /// between layers, with one gap replaced by Scale when the block is sealed.
    /// </summary>
    private static void ValidateBlockThickness(
        LayoutBlock block,
        string blockLocation,
        NestingInput specification,
        string? logicCode,
        MessageCollector errorBuilder)
    {
        double accumulatedThickness = block.AccumulatedThickness;
        // Reported before the layer filter, so a non-finite value is reported even for a block
        // with no layers.
        if (!double.IsFinite(accumulatedThickness))
        {
            errorBuilder.Add(new BlockEntry(
                StringTable.GetString715(),
                ToggleState.On,
                $"{StringTable.GetString779()}{accumulatedThickness}{StringTable.CachedString55()}",
                logicCode,
                blockLocation,
                null,
                null,
                null,
                1));
            return;
        }

        // Null layers are dropped here, so the formulas below count only real layers.
        List<LayoutLayer> layers = block.Layers?
            .Where(layer => layer != null)
            .ToList() ?? [];

        // A block with no usable layers gets no further thickness checks, including the
        // positive-value check.
        if (layers.Count == 0)
        {
            return;
        }

        if (accumulatedThickness <= 0)
        {
            errorBuilder.Add(new BlockEntry(
                StringTable.GetString717(),
                ToggleState.On,
                StringTable.GetString780() +
                FormatNumber(accumulatedThickness) + StringTable.GetString711(),
                logicCode,
                blockLocation,
                null,
                null,
                null,
                1));
            return;
        }

        // A non-finite material thickness was already reported by ValidateSpecification, so the
        // limit check is skipped.
        if (double.IsFinite(specification.MaterialThickness()) &&
            accumulatedThickness >
            specification.MaterialThickness() + specification.Tolerance())
        {
            errorBuilder.Add(new BlockEntry(
                StringTable.GetString781(),
                ToggleState.On,
                $"{StringTable.GetString782()}{FormatNumber(accumulatedThickness)}{StringTable.GetString783()}" +
                $"{FormatNumber(specification.MaterialThickness())}{StringTable.GetString741()}",
                logicCode,
                blockLocation,
                null,
                null,
                null,
                1));
        }

        // Invalid layer thicknesses were already reported by ValidateLayer. The sum would be
        // meaningless, so the formula checks stop without a new entry.
        if (layers.Any(layer => !double.IsFinite(layer.Thickness) || layer.Thickness <= 0))
        {
            return;
        }

        // Both values feed the formulas below, so non-finite values end the check silently.
        if (!double.IsFinite(specification.CutterLoss()) || !double.IsFinite(specification.Scale()))
        {
            return;
        }

        int layerCount = layers.Count;
        double contentThickness = layers.Sum(layer => layer.Thickness);
        double lastLayerThickness = layers[layerCount - 1].Thickness;
        double tolerance = specification.Tolerance();

        // A single layer has no gaps. A sealed flag is reported as an error, and the accumulated
        // value must equal the layer's own thickness.
        if (layerCount == 1)
        {
            if (block.IsSealed)
            {
                errorBuilder.Add(new BlockEntry(
                    StringTable.GetString784(),
                    ToggleState.On,
                    StringTable.GetString785(),
                    logicCode,
                    blockLocation,
                    null,
                    null,
                    null,
                    1));
            }

            if (Math.Abs(accumulatedThickness - contentThickness) > tolerance)
            {
                errorBuilder.Add(new BlockEntry(
                    StringTable.GetString786(),
                    ToggleState.On,
                    $"{StringTable.GetString787()}{FormatNumber(accumulatedThickness)}{StringTable.GetString788()}" +
                    $"{FormatNumber(contentThickness)}{StringTable.GetString711()}",
                    logicCode,
                    blockLocation,
                    null,
                    null,
                    null,
                    1));
            }

            return;
        }

        // For n layers, a normal block adds cutter loss for n - 1 gaps, and a sealed block adds it
        // for n - 2 gaps plus Scale. With layers 18, 18 and 18, cutter loss 3 and Scale 5, this
        // gives 60 for a normal block and 62 for a sealed one.
        double compressedNormalThickness =
            contentThickness + (specification.CutterLoss() * (layerCount - 1));
        double compressedSealedThickness =
            contentThickness + (specification.CutterLoss() * (layerCount - 2)) + specification.Scale();
        // The formula matching IsSealed is expected. The other one is kept so a mismatch can be
        // blamed on the flag.
        double expectedAccumulated = block.IsSealed
            ? compressedSealedThickness
            : compressedNormalThickness;
        double alternativeAccumulated = block.IsSealed
            ? compressedNormalThickness
            : compressedSealedThickness;

        if (Math.Abs(accumulatedThickness - expectedAccumulated) > tolerance)
        {
            // When the value matches the other formula, the sealed flag is reported as
            // inconsistent instead of giving a generic mismatch. For example, an unsealed block of
            // three 18 layers with accumulated 62 matches the sealed formula.
            if (Math.Abs(accumulatedThickness - alternativeAccumulated) <= tolerance)
            {
                string message;
                if (!block.IsSealed)
                {
                    message = $"{StringTable.GetString789()}{FormatNumber(accumulatedThickness)}{StringTable.GetString790()}" +
                        $"{FormatNumber(specification.Scale())}{StringTable.GetString791()}" + StringTable.GetString792();
                }
                else
                {
                    message = $"{StringTable.GetString793()}{FormatNumber(accumulatedThickness)}{StringTable.GetString790()}" +
                        $"{FormatNumber(specification.Scale())}{StringTable.GetString794()}";
                }

                errorBuilder.Add(new BlockEntry(
                    StringTable.GetString784(),
                    ToggleState.On,
                    message,
                    logicCode,
                    blockLocation,
                    null,
                    null,
                    null,
                    1));
                return;
            }

            // Number of cutter-loss gaps used in expectedAccumulated: n - 1 for a normal block and
            // n - 2 for a sealed one.
            int normalGapCount = layerCount - 1 - (block.IsSealed ? 1 : 0);
            errorBuilder.Add(new BlockEntry(
                StringTable.GetString786(),
                ToggleState.On,
                $"{StringTable.GetString787()}{FormatNumber(accumulatedThickness)}{StringTable.GetString788()}{FormatNumber(expectedAccumulated)}" +
                $"{StringTable.GetString795()}{StringTable.GetString796()}{FormatNumber(contentThickness)}{StringTable.GetString797()}" +
                $"{FormatNumber(specification.CutterLoss())}{StringTable.GetString798()}{normalGapCount}" +
                $"{(block.IsSealed ? StringTable.GetString799() + FormatNumber(specification.Scale()) + StringTable.GetString800() : StringTable.CachedString123())}" +
                $"{StringTable.CachedString55()}",
                logicCode,
                blockLocation,
                null,
                null,
                null,
                1));
            return;
        }

        if (block.IsSealed && double.IsFinite(specification.MaterialThickness()))
        {
            // The last-layer terms cancel, so this equals accumulated - Scale + CutterLoss, which
            // is the same block computed as unsealed. In the example, 62 - 5 + 3 = 60.
            double singlePlacementSealedThickness =
                accumulatedThickness - specification.Scale() - lastLayerThickness + specification.CutterLoss() + lastLayerThickness;

            // If the unsealed form would still fit the material, the sealed block is reported.
            // With material 60 and tolerance 0.1, the example's 60 triggers this entry.
            if (singlePlacementSealedThickness <=
                specification.MaterialThickness() + tolerance)
            {
                errorBuilder.Add(new BlockEntry(
                    StringTable.GetString801(),
                    ToggleState.On,
                    $"{StringTable.GetString802()}{FormatNumber(specification.Scale())}{StringTable.GetString803()}{StringTable.GetString804()}" +
                    $"{StringTable.GetString805()}{FormatNumber(singlePlacementSealedThickness)}{StringTable.GetString806()}" +
                    $"{FormatNumber(specification.MaterialThickness())}{StringTable.GetString711()}",
                    logicCode,
                    blockLocation,
                    null,
                    null,
                    null,
                    1));
            }
        }
    }

    /// <summary>
    /// Reports, in one summary entry, the specification parts whose Index was never seen on any
    /// placement.
    /// </summary>
    private static void ValidateMissingSourceIndexes(
        NestingInput specification,
        Dictionary<int, string> sourceIndexLocations,
        string? logicCode,
        MessageCollector errorBuilder)
    {
        List<PartRecord> missingParts = specification.Parts()
            .Where(part => !sourceIndexLocations.ContainsKey(part.Index()))
            .ToList();

        if (missingParts.Count == 0)
        {
            return;
        }

        // The list shows distinct part IDs sorted ordinally, while the count uses parts. Several
        // missing indices with the same ID appear once in the list but are all counted.
        List<string> missingPartIds = missingParts
            .Select(part => part.PartId())
            .Distinct(StringComparer.Ordinal)
            .OrderBy(partId => partId, StringComparer.Ordinal)
            .ToList();

        string missingIndexDisplay = string.Join(
            StringTable.CachedString54(),
            missingPartIds.Take(MaxDisplayedValues));

        // For example, 13 distinct missing IDs show the first 10 followed by a note for the
        // remaining 3.
        if (missingPartIds.Count > MaxDisplayedValues)
        {
            missingIndexDisplay += $"{StringTable.GetString807()}{missingPartIds.Count - MaxDisplayedValues}{StringTable.GetString808()}";
        }

        // Unlike other entries, this one uses ToggleState.Off and passes the number of missing
        // parts as its final argument instead of 1.
        errorBuilder.Add(new BlockEntry(
            StringTable.GetString809(),
            ToggleState.Off,
            $"{StringTable.GetString810()}{missingParts.Count}{StringTable.GetString811()}{missingIndexDisplay}{StringTable.CachedString55()}" +
            StringTable.GetString812(),
            logicCode,
            null,
            null,
            null,
            null,
            missingParts.Count));
    }

    /// <summary>
    /// Checks finiteness only. Callers apply their own sign rules, because X and Y may legitimately
    /// be zero or negative here.
    /// </summary>
    private static bool ValidatePlacementNumber(
        double value,
        string name,
        string? logicCode,
        string blockLocation,
        int layerIndex,
        Placement placement,
        MessageCollector errorBuilder)
    {
        if (double.IsFinite(value))
        {
            return true;
        }

        errorBuilder.Add(CreateTargetedIssue(
            StringTable.GetString715(),
            ToggleState.On,
            $"{name}{StringTable.GetString716()}{value}{StringTable.CachedString55()}",
            logicCode,
            blockLocation,
            layerIndex,
            placement));
        return false;
    }

    /// <summary>
    /// Builds an entry tied to one placement by copying its OriginalIndex and PartID, with a final
    /// argument of 1 like most single-issue entries.
    /// </summary>
    private static BlockEntry CreateTargetedIssue(
        string code,
        ToggleState level,
        string message,
        string? logicCode,
        string blockLocation,
        int layerIndex,
        Placement placement)
    {
        return new BlockEntry(
            code,
            level,
            message,
            logicCode,
            blockLocation,
            layerIndex,
            placement.OriginalIndex,
            placement.PartID,
            1);
    }

    private static string FormatNumber(double value)
    {
        // Invariant culture keeps the decimal separator in messages the same on every machine. The
        // format string comes from StringTable.
        return value.ToString(StringTable.GetString813(), System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Collects entries up to MaxMessages and remembers whether any were dropped. Build turns that
    /// memory into a trailing notice.
    /// </summary>
    private sealed class MessageCollector
    {
        private readonly List<BlockEntry> entries = new();
        private bool truncated;

        public void Add(BlockEntry? entry)
        {
            // Null entries are ignored and do not count toward the cap.
            if (entry == null)
            {
                return;
            }

            // Once full, later entries are dropped, and only the truncated flag records that any
            // were lost.
            if (entries.Count >= MaxMessages)
            {
                truncated = true;
                return;
            }

            entries.Add(entry);
        }

        public BlockCollection Build()
        {
            // The notice is appended after the cap is reached, so it is always last and pushes the
            // count to MaxMessages + 1.
            if (truncated)
            {
                entries.Add(new BlockEntry(
                    StringTable.GetString958(),
                    ToggleState.Off,
                    $"{StringTable.GetString959()}{MaxMessages}{StringTable.GetString960()}",
                    null,
                    null,
                    null,
                    null,
                    null,
                    1));
            }

            return new BlockCollection(entries);
        }
    }
}
