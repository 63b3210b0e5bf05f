/*
 * Wraps a ServiceResponse in a GCHandle-backed object so that a pending response can be identified
 * by an IntPtr and completed later. Both generic forms follow the same path. The handle is
 * constructed and its GCHandleAsIntPtr is passed out. The pointer is then turned back into the
 * handle with ServiceResponseHandleFromIntPtr. Finally Fulfill records the error (and value),
 * marks the response valid, frees the handle and calls Set.
 */
using System;
using System.Runtime.InteropServices;
using Dalrovik.Platform.Extensions;

namespace Dalrovik.Platform.Core
{
	public class ServiceResponseHandle<CODE_T> : ServiceResponseGCHandle
	{
		private ServiceResponse<CODE_T> m_serviceResponse;

		public ServiceResponseHandle() : base()
		{
			m_serviceResponse = new ServiceResponse<CODE_T>();
		}

		public ServiceResponse<CODE_T> ServiceResponse { get { return m_serviceResponse; } }

		//helper method to invert this back to a ServiceResponseHandle instance from an IntPtr
		public static ServiceResponseHandle<CODE_T> ServiceResponseHandleFromIntPtr(IntPtr handle)
		{
			GCHandle gcHandle;
			// GetGCHandle comes from Dalrovik.Platform.Extensions; when it reports failure, this
			// method returns null.
			if(handle.GetGCHandle(out gcHandle))
			{
				return (ServiceResponseHandle<CODE_T>)gcHandle.Target;
			}

			return null;
		}

		public void Fulfill(PlatformError<CODE_T> error)
		{
			m_serviceResponse.Error = error;
			m_serviceResponse.Valid = true;
			// The fields are written first and the handle is freed before Set, so when Set runs
			// the IntPtr no longer maps to this object.
			FreeGCHandle();
			m_serviceResponse.Set();
		}
	}

	public class ServiceResponseHandle<CODE_T, VALUE_T> : ServiceResponseGCHandle
	{
		private ServiceResponse<CODE_T, VALUE_T> m_serviceResponse;

		public ServiceResponseHandle() : base()
		{
			m_serviceResponse = new ServiceResponse<CODE_T, VALUE_T>();
		}

		public ServiceResponse<CODE_T, VALUE_T> ServiceResponse { get { return m_serviceResponse; } }

		//helper method to invert this back to a ServiceResponseHandle instance from an IntPtr
		public static ServiceResponseHandle<CODE_T, VALUE_T> ServiceResponseHandleFromIntPtr(IntPtr handle)
		{
			GCHandle gcHandle;
			if(handle.GetGCHandle(out gcHandle))
			{
				return (ServiceResponseHandle<CODE_T, VALUE_T>)gcHandle.Target;
			}

			return null;
		}

		public void Fulfill(PlatformError<CODE_T> error, VALUE_T val)
		{
			m_serviceResponse.Error = error;
			m_serviceResponse.Value = val;
			m_serviceResponse.Valid = true;
			FreeGCHandle();
			m_serviceResponse.Set();
		}
	}
}
