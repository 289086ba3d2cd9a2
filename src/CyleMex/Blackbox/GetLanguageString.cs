/*
 * Declares a callback that takes an unsigned id, a raw buffer pointer and a length, and returns an
 * int.
 */
using System;

namespace CyleMex.Blackbox
{
    public delegate int GetLanguageString(UInt32 id, IntPtr buffer, int length);
}
