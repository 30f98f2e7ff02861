/*
 * Byte flags: Connections, Cache and Cookies are single bits that combine by OR, and All sets
 * every bit.
 */
using System;

namespace BestHTTP.Statistics
{
    [Flags]
    public enum StatisticsQueryFlags : byte
    {
        Connections = 1,
        Cache = 2,
        Cookies = 4,

        All = 0xFF
    }
}
