/*
 * Allocates a GCHandle to itself on construction, which keeps the object alive and gives native
 * code an IntPtr to hand back, until a subclass calls FreeGCHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace Dalrovik.Platform.Core
{
	public abstract class ServiceResponseGCHandle
	{
		private GCHandle m_gcHandle;

		public ServiceResponseGCHandle()
		{
			m_gcHandle = GCHandle.Alloc(this);
		}

		public GCHandle GCHandle{get{return m_gcHandle;}}
		public IntPtr GCHandleAsIntPtr{get{return (IntPtr)m_gcHandle;}}

		protected void FreeGCHandle()
		{
			// The IsAllocated check makes repeated frees harmless.
			if(m_gcHandle.IsAllocated)
			{
				m_gcHandle.Free();
			}
		}

	}
}
