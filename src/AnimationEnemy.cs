namespace MMP1;

/// <summary>
/// Rows of the customer sheets, in the order of the enemies' animationTypeFramesCount.
/// </summary>
public enum AnimationEnemy
{
    RunLeft,
    RunRight,
    RunDown,
    RunUp
}
