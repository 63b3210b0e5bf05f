// Stand-in server: the "iap" service (see Server.cs). It records each purchase report and answers
// that the receipt is not verified (the purchase is unpaid), unless a test told it the receipt is
// paid (Pays).
using System.Collections.Generic;
using System.Text;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.IAP;

namespace BeastServer
{
    [Serves("iap", typeof(IAPService))]
    public class IAPHandler
    {
        /// <summary>The purchase reports, in the order they came.</summary>
        public readonly List<PurchaseRequest> Purchases = new List<PurchaseRequest>();

        private readonly HashSet<string> paid = new HashSet<string>();

        /// <summary>
        /// A test's call: the store has been paid for the purchase of this receipt.
        /// </summary>
        public void Pays(string receipt)
        {
            lock (paid) paid.Add(receipt);
        }

        public void Purchase(PurchaseRequest request)
        {
            lock (paid)
            {
                Purchases.Add(request);
                if (!paid.Contains(Encoding.UTF8.GetString(request.Receipt)))
                {
                    ServiceError err = Server.Error(ServiceErrorCode.ServiceSpecificError, "receipt not verified");
                    err.ServiceSpecificErrorCode = (int)IAPErrorCode.PurchaseFailedValidation;
                    throw err;
                }
            }
        }
    }
}
