/*
 * Declares an internal exception type that carries no message or data.
 */
using System;

namespace ArmDll.Exceptions
{
    internal class StringLengthExceeding : Exception
    {
        public StringLengthExceeding()
        {
        }
    }
}
