/// <summary>
/// Four AI states with implicit values 0 to 3, so Idle is the default.
/// </summary>
public enum AIState
{
    Idle,
    Patrol,
    Attacking,
    TurnPosition
}
