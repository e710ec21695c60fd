/// <summary>
/// The ball's states, of which Ready is the only one.
/// </summary>
public enum BallState
{
    Ready,
}
