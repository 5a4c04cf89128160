namespace MMP1;

/// <summary>
/// Rows of the raccoon sheet, in the order of Player's animationTypeFramesCount: four idle rows,
/// then four run rows.
/// </summary>
public enum AnimationType
{
    IdleUp,
    IdleDown,
    IdleLeft,
    IdleRight,
    RunUp,
    RunDown,
    RunLeft,
    RunRight
}
