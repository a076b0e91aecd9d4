/*
 * Flag values that combine by OR: Required 1, Unique 2 and Multiple 4, so MultipleUnique 6 is
 * Unique|Multiple. AtMostOnce is 0, the empty set, and LastOccurenceWins shares 4 with Multiple.
 */
using System;

namespace GalviDex.Base
{
    [Flags]
    public enum ArgumentType
    {
        AtMostOnce = 0,
        LastOccurenceWins = 4,
        Multiple = 4,
        MultipleUnique = 6,
        Obsolete = 8,
        Required = 1,
        Unique = 2
    }
}
