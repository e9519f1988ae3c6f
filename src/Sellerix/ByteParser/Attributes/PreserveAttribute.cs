/*
 * Memberless marker attribute; BaseArrayDataType and GenericArrayDataType carry it.
 */
using System;

namespace Sellerix.ByteParser.Attributes
{
    internal class PreserveAttribute : Attribute { }
}
