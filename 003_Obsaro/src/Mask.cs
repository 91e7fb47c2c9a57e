/*
 * Input mask kinds, with None explicitly 0 and the others following consecutively through 6.
 */
using System;
using NumTextBox;

namespace Obsaro
{
    public enum Mask {
        None=0,
        DateOnly,
        PhoneWithArea,
        IpAddress,
        SSN,
        Decimal,
        Digit,
    }
}
