/*
 * Declares the config service name and its numeric error codes, which all fall in the 4000 range.
 */
namespace Dalrovik.Beast.Config
{
    public enum ErrorCode
    {
        AppConfigBadVersion = 4000,
        AppConfigMissingConfig = 4001,
        AppConfigDeploymentAlreadyExists = 4002,
        AppConfigWriteConflict = 4003,
        AppConfigDeploymentNewer = 4004
    }
    
    public static class configConstants
    {
        public const string ConfigServiceName = "config";
    }
}
