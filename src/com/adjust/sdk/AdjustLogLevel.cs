/*
 * Defines log levels for the SDK from Verbose (1) to Suppress (7), numbered upward in that order.
 */
namespace com.adjust.sdk
{
    public enum AdjustLogLevel
    {
        Verbose = 1,
        Debug = 2,
        Info = 3,
        Warn = 4,
        Error = 5,
        Assert = 6,
        Suppress = 7
    }
}
