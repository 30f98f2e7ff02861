namespace AnimationOrTween
{
    /// <summary>
    /// The condition that triggers a tween to disable.
    /// </summary>
    public enum DisableCondition
    {
        /// <summary>
        /// The game object gets disabled when the tween finishes playing in reverse.
        /// </summary>
        DisableAfterReverse = -1,

        /// <summary>
        /// The game object never gets disabled. Remains active.
        /// </summary>
        DoNotDisable = 0,

        /// <summary>
        /// The game object gets disabled when the tween finishes playing in forward.
        /// </summary>
        DisableAfterForward = 1,
    }
}
