namespace AnimationOrTween
{
    /// <summary>
    /// The condition based on which a tween is played when it gets enabled.
    /// </summary>
    public enum EnableCondition
    {
        /// <summary>
        /// Do nothing. Play animation based on its state when being disabled.
        /// </summary>
        DoNothing = 0,

        /// <summary>
        /// Restore the original state of the object if it had been animated. Then play the animation forward.
        /// This effectivley means that if you disable the object immediately after enabling it, the tween will never appear (it will jump straight to last frame).
        /// </summary>
        EnableThenPlay = 1,
    }
}
