/// <summary>
/// Marks each dot as either an ordinary dot or the level's start dot.
/// </summary>
public enum DotType {
    COMMON_DOT,
    START_DOT
}
