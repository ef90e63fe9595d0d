/// <summary>
/// The ways a status can be shown: value, maximum, both, or ratio.
/// </summary>
public enum ShowStatusType {
    VALUE,
    MAX,
    VALUE_AND_MAX,
    RATIO
}
