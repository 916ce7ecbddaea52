// Stand-in for the program's hidden string table. The program hides its own strings from a reader, and
// they stay hidden here: nothing is decoded and no text is put in their place. Every lookup throws, so a
// short-link request stops at its first lookup.
using System;

namespace StringTable
{
    internal static class Lookup
    {
        internal static string GetString(int index)
        {
            throw new NotSupportedException("The string table is hidden; string " + index + " cannot be read here.");
        }
    }
}
