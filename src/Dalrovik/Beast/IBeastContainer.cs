/*
 * Disposable holder of a Beast instance that reports whether it has been disposed.
 */
using System;

namespace Dalrovik.Beast
{
	public interface IBeastContainer : IDisposable
	{
		Beast Beast { get; }
		bool Disposed { get; }
	}
}
