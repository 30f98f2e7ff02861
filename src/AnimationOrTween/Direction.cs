namespace AnimationOrTween
{
    /// <summary>
    /// Direction in which an animation or tween plays.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// The values are signs: Reverse is the negation of Forward, and Toggle is zero.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }
}
