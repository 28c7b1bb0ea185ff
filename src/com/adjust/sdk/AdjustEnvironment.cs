/*
 * Defines the SDK's environment setting with explicit values: Sandbox is 0 and Production is 1.
 */
namespace com.adjust.sdk
{
    public enum AdjustEnvironment
    {
        Sandbox = 0,
        Production = 1
    }
}
