/*
 * Defensive formations as single-bit flags, so one value can combine several.
 */
using System;

namespace ZaldeNo.SimpleFootball.Engine
{
    /// <summary>
    /// Combining flags with OR adds their bits, e.g. Nickel | Dime is 0x18.
    /// </summary>
    [Flags]
    public enum DefensivePlayFormation : int
    {
        GoalLine = 0x1,
        FourSix = 0x2,
        FourThree = 0x4,
        Nickel = 0x8,
        Dime = 0x10,
        SpecialTeams = 0x20
    }
}
