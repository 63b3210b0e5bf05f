/*
 * The constructor and Dispose are both empty, so wrapping code in a using block with this changes
 * nothing.
 */
using System;

public class CoroutineCallstackPopper : IDisposable
{
	public CoroutineCallstackPopper()
	{

	}

	public void Dispose()
	{

	}
}
