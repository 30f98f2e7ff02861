// Stand-in for the engine's (Unity's) player loop: the host (the example) builds the scene and calls
// Engine.Frame for each frame. One frame: Start for new scripts, FixedUpdate and the physics step,
// trigger enters, Update, coroutines, LateUpdate, end-of-frame waits, then destroyed objects leave.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		/// <summary>
		/// This is fixed at 0.02 seconds, Unity's default value, whereas Unity lets it be set.
		/// </summary>
		public const float fixedDeltaTime = 0.02f;
	}

	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float fWait;
			public bool bEndOfFrame;
			public int iFrame;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static float fFixedTime;
		static int iFrame;

		// Takes a hierarchy built by the host out of the scene, to be copied by Instantiate.
		public static void ToPrefab( GameObject prefab )
		{
			foreach( Transform t in prefab.GetComponentsInChildren<Transform>( true ) ) scene.Remove( t.gameObject );
		}

		public static void Frame( float seconds )
		{
			iFrame++;
			for( List<Behaviour> fresh = Unstarted(); fresh.Count > 0; fresh = Unstarted() )
			{
				foreach( Behaviour behaviour in fresh )
				{
					if( !Live( behaviour ) ) continue;
					behaviour.bStarted = true;
					Send( behaviour, "Start", null );
				}
			}

			fFixedTime += seconds * Time.timeScale;
			while( fFixedTime >= Time.fixedDeltaTime )
			{
				fFixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				SendAll( "FixedUpdate" );
				foreach( Rigidbody rigidbody in Components<Rigidbody>() ) rigidbody.Step( Time.fixedDeltaTime );
			}

			Time.deltaTime = seconds * Time.timeScale;
			// Trigger enters are checked once a frame, after all the fixed steps. Unity sends them
			// from each physics step.
			Physics.TriggerEnters( Components<Collider>() );
			SendAll( "Update" );
			RunRoutines( false );
			SendAll( "LateUpdate" );
			RunRoutines( true );

			foreach( GameObject go in scene.ToArray() )
			{
				if( !go.bDestroyed ) continue;
				scene.Remove( go );
				Transform tParent = go.transform.parent;
				if( tParent != null && !tParent.gameObject.bDestroyed ) tParent.children.Remove( go.transform );
			}
			Input.EndFrame();
		}

		static bool Live( Component component )
		{
			Behaviour behaviour = component as Behaviour;
			return component.gameObject.activeInHierarchy && ( behaviour == null || behaviour.enabled );
		}

		static List<Behaviour> Unstarted()
		{
			return Components<Behaviour>().FindAll( b => !b.bStarted );
		}

		internal static List<T> Components<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach( GameObject go in scene.ToArray() )
			{
				if( !go.activeInHierarchy ) continue;
				foreach( Component c in go.components.ToArray() )
				{
					if( c is T && Live( c ) ) found.Add( (T)c );
				}
			}
			return found;
		}

		static void SendAll( string message )
		{
			foreach( Behaviour behaviour in Components<Behaviour>() )
			{
				if( behaviour.bStarted && Live( behaviour ) ) Send( behaviour, message, null );
			}
		}

		// Calls the message on every live script of the object, as the engine does for trigger enters.
		internal static void SendMessage( GameObject go, string message, object argument )
		{
			foreach( Component c in go.components.ToArray() )
			{
				if( c is Behaviour && Live( c ) ) Send( (Behaviour)c, message, argument );
			}
		}

		static void Send( Behaviour behaviour, string message, object argument )
		{
			Type type = behaviour.GetType();
			string sKey = type.FullName + "." + message;
			MethodInfo method;
			if( !methods.TryGetValue( sKey, out method ) )
			{
				method = type.GetMethod( message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
				methods[sKey] = method;
			}
			if( method == null ) return;
			Call( () => method.Invoke( behaviour, method.GetParameters().Length == 0 ? null : new object[] { argument } ) );
		}

		// An exception is printed and the frame goes on, as in the engine.
		public static void Call( Action action )
		{
			try
			{
				action();
			}
			catch( Exception e )
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Console.WriteLine( "exception: " + inner.GetType().Name + ": " + inner.Message + " " + inner.StackTrace?.TrimStart().Split( '\n' )[0] );
			}
		}

		internal static void StartCoroutine( MonoBehaviour owner, IEnumerator routine )
		{
			Routine r = new Routine { owner = owner, routine = routine };
			routines.Add( r );
			Advance( r );
		}

		static void Advance( Routine r )
		{
			r.iFrame = iFrame;
			bool bAlive = false;
			Call( () => bAlive = r.routine.MoveNext() );
			if( !bAlive )
			{
				routines.Remove( r );
				return;
			}
			WaitForSeconds wait = r.routine.Current as WaitForSeconds;
			r.fWait = wait == null ? 0 : wait.seconds;
			r.bEndOfFrame = r.routine.Current is WaitForEndOfFrame;
		}

		// A coroutine stops once its object is no longer active; waits count scaled time.
		static void RunRoutines( bool endOfFrame )
		{
			foreach( Routine r in routines.ToArray() )
			{
				if( !r.owner.gameObject.activeInHierarchy )
				{
					routines.Remove( r );
					continue;
				}
				if( r.bEndOfFrame != endOfFrame || ( !endOfFrame && r.iFrame == iFrame ) ) continue;
				r.fWait -= endOfFrame ? 0 : Time.deltaTime;
				if( r.fWait > 1e-4f ) continue;
				Advance( r );
			}
		}

		// Copies a hierarchy with its components; references inside the copy point at the copy.
		internal static GameObject Copy( GameObject original, Transform parent, Dictionary<object, object> copies )
		{
			GameObject go = (GameObject)original.Clone();
			go.components = new List<Component>();
			copies[original] = go;
			foreach( Component c in original.components )
			{
				// The memberwise copy keeps every field, including private and non-serialized
				// ones. Unity's Instantiate copies only serialized fields.
				Component copy = (Component)c.Clone();
				copy.gameObject = go;
				if( copy is Behaviour ) ( (Behaviour)copy ).bStarted = false;
				go.components.Add( copy );
				copies[c] = copy;
			}
			go.transform = (Transform)copies[original.transform];
			go.transform.children = new List<Transform>();
			go.transform.SetParentOnly( parent );
			scene.Add( go );
			foreach( Transform child in original.transform.children ) Copy( child.gameObject, go.transform, copies );

			if( parent != null ) return go;
			foreach( object copy in copies.Values )
			{
				if( !( copy is Behaviour ) ) continue;
				for( Type type = copy.GetType(); type != typeof( Behaviour ); type = type.BaseType )
				{
					foreach( FieldInfo field in type.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
					{
						field.SetValue( copy, Remap( field.GetValue( copy ), copies ) );
					}
				}
			}
			return go;
		}

		/// <summary>
		/// Only single references and arrays of engine objects are remapped. A list of them still
		/// points at the original, while Unity also remaps references in serialized lists.
		/// </summary>
		static object Remap( object value, Dictionary<object, object> copies )
		{
			Object[] array = value as Object[];
			if( array != null )
			{
				Object[] mapped = (Object[])array.Clone();
				for( int i = 0; i < mapped.Length; i++ ) mapped[i] = (Object)Remap( mapped[i], copies );
				return mapped;
			}
			object copy;
			return value != null && !( value is string ) && copies.TryGetValue( value, out copy ) ? copy : value;
		}
	}
}
