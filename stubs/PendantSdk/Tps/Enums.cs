// Stand-in for the pendant SDK's control enumerations, written from the project's callers.
namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// Text placement on a <see cref="Button"/>: BottomCenter puts an image above the text;
    /// Left is the same as MiddleLeft.
    /// </summary>
    public enum ContentAlignmentABB { BottomCenter, MiddleLeft, MiddleCenter, Left }

    /// <summary>Horizontal placement of a <see cref="GroupBox"/> title.</summary>
    public enum HorAlign { Left }

    /// <summary>Vertical placement of a <see cref="GroupBox"/> title.</summary>
    public enum VerAlign { Top, Middle }

    /// <summary>Frame line style of a <see cref="GroupBox"/>.</summary>
    public enum LineStyle { Sunken3D, Grey, Etched, Simple }

    /// <summary>Sort order of a <see cref="ListView"/>.</summary>
    public enum SortOrder { None, Ascending, Descending }
}
