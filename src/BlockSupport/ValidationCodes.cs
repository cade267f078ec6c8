/*
 * Holds three independent definitions: a sort-order enum, a table of string validation codes, and
 * an off/on toggle enum. None of the three refers to the others. Callers pick codes by constant
 * name, and each enum's numeric values follow its declaration order.
 */
namespace BlockSupport;

internal enum SortOrder
{
    /// <summary>
    /// Being first, Unspecified is 0, so a default or uninitialised SortOrder reads as Unspecified.
    /// </summary>
    Unspecified,
    Ascending,
    Descending,
    Shuffled,
    Custom,
}

/// <summary>
/// Each code is a const upper-snake string, mostly the member name split at its capitals. All the
/// values are distinct, so matching by string identifies exactly one outcome.
/// </summary>
internal static class ValidationCodes
{
    /// <summary>
    /// The value drops the member's Code suffix, unlike every other entry.
    /// </summary>
    public const string NullResultCode = "NULL_RESULT";
    public const string MissingValidationContext = "MISSING_VALIDATION_CONTEXT";
    public const string InvalidContextValue = "INVALID_CONTEXT_VALUE";
    public const string ContextDuplicateIndex = "CONTEXT_DUPLICATE_INDEX";
    public const string MissingAnalysis = "MISSING_ANALYSIS";
    public const string UnplacedCountMismatch = "UNPLACED_COUNT_MISMATCH";
    public const string ValidationTruncated = "VALIDATION_TRUNCATED";
    public const string NullBlock = "NULL_BLOCK";
    public const string NullLayerList = "NULL_LAYER_LIST";
    public const string NullLayer = "NULL_LAYER";
    public const string NullPlacementList = "NULL_PLACEMENT_LIST";
    public const string NullPlacement = "NULL_PLACEMENT";
    public const string EmptyResult = "EMPTY_RESULT";
    public const string EmptyBlock = "EMPTY_BLOCK";
    public const string EmptyLayer = "EMPTY_LAYER";
    public const string MaterialSizeMismatch = "MATERIAL_SIZE_MISMATCH";
    public const string NonFiniteValue = "NON_FINITE_VALUE";
    public const string NonPositiveDimension = "NON_POSITIVE_DIMENSION";
    public const string UnknownOriginalIndex = "UNKNOWN_ORIGINAL_INDEX";
    public const string DuplicatePlacement = "DUPLICATE_PLACEMENT";
    public const string PartIdMismatch = "PART_ID_MISMATCH";
    public const string DimensionMismatch = "DIMENSION_MISMATCH";
    public const string RotationMismatch = "ROTATION_MISMATCH";
    public const string ThicknessMismatch = "THICKNESS_MISMATCH";
    public const string TraceabilityMismatch = "TRACEABILITY_MISMATCH";
    public const string ThicknessExceedsLayer = "THICKNESS_EXCEEDS_LAYER";
    public const string UnplacedParts = "UNPLACED_PARTS";
    /// <summary>
    /// The four bound codes tell the sides apart: minimum and maximum on X and on Y.
    /// </summary>
    public const string OutOfBoundsXMin = "OUT_OF_BOUNDS_X_MIN";
    public const string OutOfBoundsYMin = "OUT_OF_BOUNDS_Y_MIN";
    public const string OutOfBoundsXMax = "OUT_OF_BOUNDS_X_MAX";
    public const string OutOfBoundsYMax = "OUT_OF_BOUNDS_Y_MAX";
    public const string PartOverlap = "PART_OVERLAP";
    public const string InsufficientClearance = "INSUFFICIENT_CLEARANCE";
    public const string BlockThicknessMismatch = "BLOCK_THICKNESS_MISMATCH";
    public const string BlockThicknessExceedsMaterial = "BLOCK_THICKNESS_EXCEEDS_MATERIAL";
    public const string InvalidEndLoss = "INVALID_END_LOSS";
    public const string InvalidSealState = "INVALID_SEAL_STATE";
}

internal enum ToggleState
{
    /// <summary>
    /// Off is 0, making it the default ToggleState.
    /// </summary>
    Off,
    On,
}
