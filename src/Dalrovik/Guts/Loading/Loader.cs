/*
 * Places a game object in the scene and runs a three-phase start on its behaviours:
 * InstallBindings on IBindable ones, then Setup and Begin on ILoadable ones. A status flag per
 * phase on each object means these helpers run each phase at most once per object, however often
 * it is started.
 */
namespace Dalrovik.Guts.Loading
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public static class Loader
	{
		public static GameObject InstantiatePrefab( UnityEngine.Object prefab, Transform parent, int? layer, bool startPrefab )
		{
			if ( prefab == null )
			{
				return null;
			}

			UnityEngine.Object instance = UnityEngine.Object.Instantiate( prefab );
			GameObject instanceGO = null;
						
			if ( instance is GameObject )
			{
				instanceGO = instance as GameObject;
			}
			else if ( instance is Transform )
			{
				// A Transform result is mapped to its game object; any other instantiated type
				// leaves instanceGO null and the method returns null.
				instanceGO = ( instance as Transform ).gameObject;
			}

			return InitializePrefab( instanceGO, parent, layer, startPrefab );
		}

		public static GameObject InitializePrefab( GameObject prefab, Transform parent, int? layer, bool startPrefab )
		{
			if ( prefab == null )
			{
				return null;
			}

			if ( parent != null )
			{
				prefab.transform.SetParent( parent, false );
			}
			
			if ( layer != null )
			{
				prefab.SetLayerRecursivelyIfDefault( layer.Value );
			}

			if ( startPrefab )
			{
				StartPrefab( prefab );
			}

			return prefab;
		}

		private static bool InstallBindings( IBindable value )
		{
			if ( value == null || ( value.BindableStatus & BindableFlags.InstallBindings ) == BindableFlags.InstallBindings )
			{
				return false;
			}

			value.InstallBindings();
			// The flag is set only after the call returns, so if InstallBindings throws, a later
			// start tries it again.
			value.BindableStatus |= BindableFlags.InstallBindings;

			return true;
		}

		private static bool Setup( ILoadable value )
		{
			if ( value == null || ( value.LoadableStatus & LoadableFlags.Setup ) == LoadableFlags.Setup )
			{
				return false;
			}

			value.Setup();
			value.LoadableStatus |= LoadableFlags.Setup;
			
			return true;
		}

		private static bool Begin( ILoadable value )
		{
			if ( value == null || ( value.LoadableStatus & LoadableFlags.Begin ) == LoadableFlags.Begin )
			{
				return false;
			}

			value.Begin();
			value.LoadableStatus |= LoadableFlags.Begin;
			
			return true;
		}

		private static List<MonoBehaviour> s_reusableMonoBehaviourList = new List<MonoBehaviour>( 100 );

		private static void VisitBehaviours<T>( GameObject go, Func<T, bool> action ) where T : class
		{
			List<MonoBehaviour> monoList;
			bool monoListWasReused;

			// The shared list is borrowed only while empty; a nested call made from inside an
			// action finds it filled and allocates its own.
			if ( s_reusableMonoBehaviourList.Count == 0 )
			{
				monoList = s_reusableMonoBehaviourList;
				monoListWasReused = true;
			}
			else
			{
				monoList = new List<MonoBehaviour>( 32 );
				monoListWasReused = false;
			}

			bool keepGoing;

			do
			{
				// Passes repeat while any action reported work, so behaviours added during a pass
				// are handled on the next; the status flags make already handled ones return
				// false, ending the loop.
				keepGoing = false;
				
				go.GetComponents<MonoBehaviour>( monoList );
				int numMonos = monoList.Count;
				
				for ( int i = 0; i < numMonos; ++i  )
				{
					MonoBehaviour value = monoList[i];

					if ( value != null && value.enabled )
					{
						// Behaviours not implementing T arrive as null, which each action rejects
						// with false.
						if ( action( value as T ) )
						{
							keepGoing = true;
						}
					}
				}
			} while ( keepGoing );

			if ( monoListWasReused )
			{
				monoList.Clear();
			}
		}
		
		public static void StartPrefab( GameObject prefab )
		{
			// Each phase walks the hierarchy completely before the next starts, so every visited
			// object has its bindings installed before any Setup runs, and all Setup finishes
			// before any Begin.
			Action<GameObject> installBindings = ( GameObject go ) => { VisitBehaviours<IBindable>( go, InstallBindings ); };
			prefab.VisitBreadthFirst( installBindings );

			Action<GameObject> setup = ( GameObject go ) => { VisitBehaviours<ILoadable>( go, Setup ); };
			prefab.VisitBreadthFirst( setup );

			Action<GameObject> begin = ( GameObject go ) => { VisitBehaviours<ILoadable>( go, Begin ); };
			prefab.VisitBreadthFirst( begin );
		}
		
		public static void StartComponent( MonoBehaviour value )
		{
			if ( value != null && value.enabled )
			{
				InstallBindings( value as IBindable );
				Setup( value as ILoadable );
				Begin( value as ILoadable );
			}
		}

		public static void StartObject( object value )
		{
			if ( value != null )
			{
				InstallBindings( value as IBindable );
				Setup( value as ILoadable );
				Begin( value as ILoadable );
			}
		}
	}
}
