/*
 * Selects which statistics to query. All is 0xFF and sets every bit of the byte, including bits
 * that no member names.
 */
using System;
using BestHTTP.Core;

namespace BestHTTP.Statistics
{
    [Flags]
    public enum StatisticsQueryFlags : byte
    {
        Connections = 0x1,
        Cache       = 0x2,
        Cookies     = 0x4,
        All         = 0xFF
    }
}
