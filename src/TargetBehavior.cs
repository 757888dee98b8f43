/// <summary>
/// Three target behaviors; Static is 0 and therefore the default value.
/// </summary>
public enum TargetBehavior
{
    Static,
    Moving,
    Flying
}
