/// <summary>
/// Version marker for the MaterialUI library; AnimType lists the easing curves it uses for
/// animations. Linear keeps a constant speed, the EaseOut variants decelerate, the EaseIn variants
/// accelerate from an instant start, and the EaseInOut variants do both. Within each family, Cubed,
/// Quint and Sept change progressively more sharply.
/// </summary>
public static class MaterialUIVersion
{
    public const string currentVersion = "0.2.61";
}

namespace MaterialUI
{
    /// <summary> Easing type used for animating items. </summary>
    public enum AnimType
    {
        /// <summary> Constant speed. </summary>
        Linear,
        /// <summary> Starts slowing down before it reaches the target, and then quickly rubber-bands into place. </summary>
        Overshoot,
        /// <summary> Starts slowing down before it reaches the target, and then slightly bounces into place. </summary>
        Bounce,
        /// <summary> Slows down towards the end. </summary>
        EaseOutCubed,
        /// <summary> Slows down towards the end. (Faster than Cubed) </summary>
        EaseOutQuint,
        /// <summary> Slows down towards the end. (Faster than Quint) </summary>
        EaseOutSept,
        /// <summary> Speeds up towards the end. Instant start. </summary>
        EaseInCubed,
        /// <summary> Speeds up towards the end. Instant start. (Slower than Cubed) </summary>
        EaseInQuint,
        /// <summary> Speeds up towards the end. Instant start. (Slower than Quint) </summary>
        EaseInSept,
        /// <summary> Slows down towards the end and speeds up towards at spend. Instant start and end. </summary>
        EaseInOutCubed,
        /// <summary> Slows down towards the end and speeds up towards at spend. Instant start and end. (Faster than Cubed) </summary>
        EaseInOutQuint,
        /// <summary> Slows down towards the end and speeds up towards at spend. Instant start and end. (Faster than Quint) </summary>
        EaseInOutSept,
        /// <summary> Slows down towards the end. </summary>
        SoftEaseOutCubed,
        /// <summary> Slows down towards the end. (Faster than Cubed) </summary>
        SoftEaseOutQuint,
        /// <summary> Slows down towards the end. (Faster than Quint) </summary>
        SoftEaseOutSept,
    }
}
