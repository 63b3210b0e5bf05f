/*
 * Declares purchase validation results, store purchase types, an IAP error code, compression types
 * and the IAP service name.
 */
namespace Dalrovik.Beast.IAP
{
    public enum ValidationStatus {
        Success = 0,
        Failure = 1
    }
    
    public enum PurchaseType
    {
        Apple = 0,
        Google = 1,
        Amazon = 2,
        Samsung = 3,
        Real = 4
    }
    
    public enum IAPErrorCode
    {
        PurchaseFailedValidation = 0
    }
    
    /// <summary>
    /// None is 0, so an unset CompressionType means no compression.
    /// </summary>
    public enum CompressionType {
        None = 0,
        LZ4 = 1
    }

    public static class iapConstants {
        public const string IAPServiceName = "iap";
    }
}
