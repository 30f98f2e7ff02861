namespace BestHTTP.Authentication
{
    /// <summary>
    /// The supported authentication types.
    /// </summary>
    public enum AuthenticationTypes
    {
        /// <summary>
        /// Unknown is 0, so an unset authentication type reads as Unknown.
        /// </summary>
        Unknown = 0,

        Basic = 1,

        Digest = 2
    }
}
