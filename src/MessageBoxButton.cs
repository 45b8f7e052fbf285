/*
 * Dialog buttons as combinable bit flags, and the single answer a dialog returns.
 */
using System;

namespace LangTransRT
{
    [Flags]
    public enum MessageBoxButton
    {
        OK = 1,
        Yes = 2,
        No = 4,
        Cancel = 8
    }

    public enum MessageBoxResult
    {
        None,
        OK,
        Yes,
        No,
        Cancel
    }
}
