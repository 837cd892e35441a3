/*
 * Enumerations of option values for a debug pass, an edge detection method, an HDR mode and a
 * quality preset.
 */
namespace Smaa
{
    public enum DebugPass
    {
        Off     = 0,
        Edges   = 1,
        Weights = 2
    }

    public enum EdgeDetectionMethod
    {
        /// <summary>
        /// Edge detection values start at 1, so 0 names no method.
        /// </summary>
        Luma  = 1,
        Color = 2,
        Depth = 3
    }

    public enum HDRMode
    {
        Auto = 0,
        On   = 1,
        Off  = 2
    }

    public enum QualityPreset
    {
        Low     = 0,
        Medium  = 1,
        High    = 2,
        Ultra   = 3,
        Custom  = 4
    }
}
