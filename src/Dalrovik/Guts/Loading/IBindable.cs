/*
 * Objects that install bindings, with a flags status whose only bit is InstallBindings.
 */
using System;

namespace Dalrovik.Guts.Loading
{
	[Flags]
	public enum BindableFlags
	{
		None = 0,
		InstallBindings = 1 << 0,
	};

	public interface IBindable
	{
		BindableFlags BindableStatus
		{
			get;
			set;
		}
		
		void InstallBindings();
	}
}
