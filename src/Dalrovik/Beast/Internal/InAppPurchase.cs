/*
 * Sends in-app purchase receipts to InAppPurchaseService on behalf of the owning game. Initialize
 * must have run before Purchase is called, and ThrowIfBadState enforces this along with rejecting
 * calls after disposal. Purchase hands a factory for DoPurchase to a RetryWorker. DoPurchase
 * builds a version 3 PurchaseRequest from the owner's game ref and auth and waits on the service
 * call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Dalrovik.Beast;
using Dalrovik.Beast.Inbox;
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
	public class InAppPurchase : BeastContainer, IDisposable, IInAppPurchase
	{
		public InAppPurchase(Beast beast, IGameInternal owner)
		{
			this.owner = owner;
			this.Beast = beast;
		}

		//: IInAppPurchase
		public IGameInternal Owner { get { return owner; } }

		public IReturnRoutine<Dalrovik.Beast.IInAppPurchase> Initialize()
		{
			// The flag is set when the returned routine runs, not at this point.
			if(initialized)
			{
				throw new InvalidOperationException(string.Format("cannot call Initialize more than once"));
			}
			return new MethodRoutine<Dalrovik.Beast.IInAppPurchase>(DoInitialize());
		}
		private IEnumerator DoInitialize()
		{
			initialized = true;
            yield return new Return<Dalrovik.Beast.IInAppPurchase>(this);
		}

		private void ThrowIfBadState(string methodName)
		{
			if(!initialized)
			{
				throw new InvalidOperationException(string.Format("cannot call {0} while uninitialized", methodName));
			}
			// Calls made after disposal throw as well, even when the object was initialized.
			if(_disposed)
			{
				throw new InvalidOperationException(string.Format("cannot call {0} when disposed", methodName));
			}
		}

		public IRoutine Purchase(Dalrovik.Beast.IAP.PurchaseType type, string productId, string receipt, Dictionary<string, string> metadata, Dalrovik.Beast.IAP.ValidationStatus validationStatus)
		{
			ThrowIfBadState("Purchase");

			RetryWorker worker = new RetryWorker(this, "InAppPurchase/Purchase");
			// RetryWorker receives a delegate, so every call it makes creates a new DoPurchase
			// enumerator.
			return worker.Start(delegate() {
                return DoPurchase(type, productId, receipt, metadata, validationStatus);
			}, 1);
		}

		private IEnumerator DoPurchase(Dalrovik.Beast.IAP.PurchaseType type, string productId, string receipt, Dictionary<string, string> metadata, Dalrovik.Beast.IAP.ValidationStatus validationStatus)
		{
			InAppPurchaseService svc = Beast.GetImmediateService<InAppPurchaseService>();

			Dalrovik.Beast.IAP.PurchaseRequest request = new Dalrovik.Beast.IAP.PurchaseRequest();
			request.Version = 3;
			request.GameRef = Owner.Ref;
			request.Type = type;
			request.Metadata = metadata;

			// The receipt string is sent as its UTF-8 bytes; a null receipt makes GetBytes throw
			// ArgumentNullException.
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(receipt);
			request.Receipt = bytes;

			request.ProductId = productId;
			request.Auth = owner.Auth;
			request.AuthToken = owner.AuthToken;
			request.PlatformValidation = validationStatus;

			IRoutine _req = svc.Purchase(request);
			// The routine ends when the service's Purchase routine ends.
			yield return _req;
		}

		private IGameInternal owner;

		private bool initialized = false;
	}
}
