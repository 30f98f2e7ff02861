// Stand-in for the engine (Unity): scene objects, components, transforms and coroutine waits, with
// only the members the game's scripts and the example's scene call. Not a rebuild of the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool bDestroyed;

		internal Object Clone() { return (Object)MemberwiseClone(); }

		// An object that has been destroyed tests false, as in the engine.
		public static implicit operator bool( Object o ) { return (object)o != null && !o.bDestroyed; }

		/// <summary>
		/// The original is cast to a game object, so passing a component throws here. Unity also
		/// accepts a component and returns the matching component of the copy.
		/// </summary>
		public static Object Instantiate( Object original, Vector3 position, Quaternion rotation )
		{
			GameObject goCopy = Engine.Copy( (GameObject)original, null, new Dictionary<object, object>() );
			goCopy.name += "(Clone)";
			goCopy.transform.position = position;
			goCopy.transform.rotation = rotation;
			return goCopy;
		}

		public static void Destroy( Object obj )
		{
			GameObject go = obj as GameObject;
			// A component passed here is left on its object, while Unity removes it.
			if( go == null ) return;
			// Marking happens at once, so these objects test false straight away. Unity delays
			// destruction until after the current Update loop.
			foreach( Transform t in go.GetComponentsInChildren<Transform>( true ) ) t.gameObject.bDestroyed = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		public bool activeSelf { get; internal set; } = true;
		internal List<Component> components = new List<Component>();

		public GameObject( string name )
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add( this );
		}

		public bool activeInHierarchy { get { return activeSelf && !bDestroyed && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); } }

		public void SetActive( bool value ) { activeSelf = value; }

		public static GameObject Find( string name )
		{
			string[] sPath = name.Split( '/' );
			return Engine.scene.Find( go => go.activeInHierarchy && go.HasPath( sPath, sPath.Length - 1 ) );
		}

		bool HasPath( string[] sPath, int i )
		{
			return name == sPath[i] && ( i == 0 || ( transform.parent != null && transform.parent.gameObject.HasPath( sPath, i - 1 ) ) );
		}

		public static GameObject FindGameObjectWithTag( string tag )
		{
			// A tag that is not defined finds nothing in this stub, unlike Unity, which throws.
			return Engine.scene.Find( go => go.activeInHierarchy && go.tag == tag );
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add( component );
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.Find( c => c is T ) as T;
		}

		public Component GetComponent( string type )
		{
			return components.Find( c => c.GetType().Name == type );
		}

		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>( false ); }

		internal T[] GetComponentsInChildren<T>( bool includeInactive ) where T : class
		{
			List<T> found = new List<T>();
			if( !includeInactive && !activeInHierarchy ) return found.ToArray();
			foreach( Component c in components ) if( c is T ) found.Add( c as T );
			foreach( Transform child in transform.children ) found.AddRange( child.gameObject.GetComponentsInChildren<T>( includeInactive ) );
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
		internal bool bStarted;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine( IEnumerator routine ) { Engine.StartCoroutine( this, routine ); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform tParent;

		// Setting the parent keeps the world position and rotation, as in the engine.
		public Transform parent
		{
			get { return tParent; }
			set
			{
				Vector3 v3Position = position;
				Quaternion qRotation = rotation;
				if( tParent != null ) tParent.children.Remove( this );
				SetParentOnly( value );
				position = v3Position;
				rotation = qRotation;
			}
		}

		internal void SetParentOnly( Transform value )
		{
			tParent = value;
			if( tParent != null ) tParent.children.Add( this );
		}

		internal Vector3 lossyScale { get { return tParent == null ? localScale : Vector3.Scale( tParent.lossyScale, localScale ); } }

		public Vector3 position
		{
			get { return tParent == null ? localPosition : tParent.position + tParent.rotation * Vector3.Scale( tParent.lossyScale, localPosition ); }
			set
			{
				if( tParent == null ) { localPosition = value; return; }
				Vector3 v3Local = Quaternion.Inverse( tParent.rotation ) * ( value - tParent.position );
				Vector3 v3Scale = tParent.lossyScale;
				localPosition = new Vector3( v3Local.x / v3Scale.x, v3Local.y / v3Scale.y, v3Local.z / v3Scale.z );
			}
		}

		public Quaternion rotation
		{
			get { return tParent == null ? localRotation : tParent.rotation * localRotation; }
			set { localRotation = tParent == null ? value : Quaternion.Inverse( tParent.rotation ) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler( value ); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler( value ); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild( int index ) { return children[index]; }
		public Transform FindChild( string name ) { return children.Find( t => t.gameObject.name == name ); }

		// Turns the forward axis toward the target, keeping the world's up.
		public void LookAt( Transform target )
		{
			Vector3 v3Direction = target.position - position;
			float fYaw = (float)Math.Atan2( v3Direction.x, v3Direction.z );
			float fPitch = -(float)Math.Asin( Mathf.Clamp( v3Direction.normalized.y, -1, 1 ) );
			rotation = Quaternion.Euler( fPitch * Mathf.Rad2Deg, fYaw * Mathf.Rad2Deg, 0 );
		}
	}

	[AttributeUsage( AttributeTargets.Class )]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu( string menuName ) { }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds( float seconds ) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame
	{
	}
}
