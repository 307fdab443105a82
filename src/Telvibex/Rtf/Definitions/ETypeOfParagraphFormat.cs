/*
 * Flag values that can be combined: BulletedList | NumberedList gives 3.
 */
using System;

namespace Telvibex.Rtf.Definitions
{
    [Flags]
    public enum ETypeOfParagraphFormat
    {
        None = 0,
        BulletedList = 1,
        NumberedList = 2
    }
}
