using System;

namespace BestHTTP.Extensions
{
    /// <summary>
    /// Public interface to a HeartbeatManager subscribers.
    /// </summary>
    public interface IHeartbeat
    {
        /// <summary>
        /// A simple call each frame.
        /// </summary>
        void OnHeartbeatUpdate(TimeSpan dif);
    }
}
