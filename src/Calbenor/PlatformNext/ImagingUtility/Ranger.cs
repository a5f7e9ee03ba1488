/*
 * Declares enums for feed-stop reasons and IQA result codes. FeedingStoppedReasons takes implicit
 * values 0 to 8 in declared order. IQAResults gives IQAResult_TestResult the value 1, and each
 * IQAResults_ enum numbers its members from 2 upward, so none of them reuses 1.
 */
namespace Calbenor.PlatformNext.ImagingUtility
{
    /// <summary>
    /// Values are implicit, so inserting or reordering members shifts the number of every member
    /// after the change.
    /// </summary>
    enum FeedingStoppedReasons
    {
        FeedRequestFinished,
        MainHopperEmpty,
        MergeHopperEmpty,
        ManualDropEmpty,
        FeedStopRequested,
        ClearTrackRequested,
        BlackBandItemDetected,
        EndOfLogicalMicrofilmRoll,
        ExceptionDetected
    }

    enum IQAResults
    {
        IQAResult_TestResult = 1
    }

    enum IQAResults_AboveMaxCompressedSize
    {
        AboveMaxCompressedSize_CompressedImageSize = 2,

        AboveMaxCompressedSize_ImageResolution = 3
    }

    /// <summary>
    /// This enum and IQAResults_AboveMaxCompressedSize give their matching members the same values,
    /// 2 and 3.
    /// </summary>
    enum IQAResults_BelowMinCompressedSize
    {
        BelowMinCompressedSize_CompressedImageSize = 2,

        BelowMinCompressedSize_ImageResolution = 3
    }

    enum IQAResults_ExcessiveSkew
    {
        ExcessiveSkew_Angle = 2
    }

    enum IQAResults_FramingError
    {
        FramingError_TopEdge = 2,

        FramingError_LeftEdge = 3,

        FramingError_BottomEdge = 4,

        FramingError_RightEdge = 5
    }

    enum IQAResults_FrontRearDimensionMismatch
    {
        FrontRearDimensionMismatch_WidthDifference = 2,

        FrontRearDimensionMismatch_HeightDifference = 3
    }

    enum IQAResults_HorizontalStreaks
    {
        HorizontalStreaks_StreakCount = 2,

        HorizontalStreaks_ThickestStreak = 3,

        HorizontalStreaks_ThickestStreakLocation = 4
    }

    enum IQAResults_ImageTooDark
    {
        ImageTooDark_BitonalBlackPixelPercent = 2
    }

    enum IQAResults_ImageTooLight
    {
        ImageTooLight_BitonalBlackPixelPercent = 2
    }

    enum IQAResults_OversizeImage
    {
        OversizeImage_ImageWidth = 2,

        OversizeImage_ImageHeight = 3,
    }
}
