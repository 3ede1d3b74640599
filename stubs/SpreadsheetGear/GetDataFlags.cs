// Stand-in for SpreadsheetGear.Data.GetDataFlags (the flag the screens pass).
using System;

namespace SpreadsheetGear.Data
{
    [Flags]
    public enum GetDataFlags
    {
        None = 0,
        FormattedText = 1
    }
}
