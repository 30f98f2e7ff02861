// Stand-in for the engine's (Unity's) physics, a plain one: rigidbodies move by their velocities
// (no gravity, no contacts), colliders are boxes that raycasts hit and that send trigger enters.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public enum RigidbodyConstraints { None }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float maxAngularVelocity = 7, drag;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;

		public Vector3 position { get { return transform.position; } }
		public Quaternion rotation { get { return transform.rotation; } }

		public void AddTorque( Vector3 torque, ForceMode mode = ForceMode.Force )
		{
			angularVelocity += mode == ForceMode.Impulse ? torque : torque * Time.fixedDeltaTime;
		}

		public void AddForceAtPosition( Vector3 force, Vector3 position )
		{
			velocity += force * Time.fixedDeltaTime;
			// The torque goes straight into angular velocity, with no mass or inertia. Unity
			// divides by the mass and by the inertia tensor.
			AddTorque( Vector3.Cross( position - this.position, force ) );
		}

		// The push falls off linearly to nothing at the radius.
		public void AddExplosionForce( float explosionForce, Vector3 explosionPosition, float explosionRadius )
		{
			Vector3 v3Away = position - explosionPosition;
			float fDistance = v3Away.magnitude;
			if( fDistance > explosionRadius ) return;
			Vector3 v3Direction = fDistance > 1e-4f ? v3Away / fDistance : Vector3.up;
			velocity += v3Direction * explosionForce * ( 1 - fDistance / explosionRadius ) * Time.fixedDeltaTime;
		}

		internal void Step( float seconds )
		{
			if( freezeRotation ) angularVelocity = Vector3.zero;
			if( angularVelocity.magnitude > maxAngularVelocity ) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
			// Drag is not applied here, whereas Unity slows the body by it on each step.
			transform.position += velocity * seconds;
			float fSpin = angularVelocity.magnitude;
			if( fSpin > 0 ) transform.rotation = Quaternion.AngleAxis( fSpin * seconds * Mathf.Rad2Deg, angularVelocity ) * transform.rotation;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		public Bounds bounds
		{
			get
			{
				Vector3 v3Scale = transform.lossyScale;
				return new Bounds( transform.position, new Vector3( Math.Abs( v3Scale.x * size.x ), Math.Abs( v3Scale.y * size.y ), Math.Abs( v3Scale.z * size.z ) ) / 2 );
			}
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class LayerMask
	{
		/// <summary>
		/// Layers are numbered by their place in this array. In Unity, layers 1 and 2 are built-in,
		/// and a project's own layers start at 8.
		/// </summary>
		static readonly string[] sLayers = { "Default", "Motorcycle", "Ragdoll" };

		public static int NameToLayer( string layerName ) { return Array.IndexOf( sLayers, layerName ); }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// With no contacts in this stand-in, there is nothing for these to switch off.
		public static void IgnoreCollision( Collider collider1, Collider collider2 ) { }
		public static void IgnoreLayerCollision( int layer1, int layer2, bool ignore ) { }

		// The nearest box the ray enters within the distance; a box around the origin is not hit.
		public static bool Raycast( Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance )
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			Vector3 v3Direction = direction.normalized;
			foreach( Collider collider in Engine.Components<Collider>() )
			{
				Bounds box = collider.bounds;
				float fEnter = float.MinValue, fExit = float.MaxValue;
				for( int i = 0; i < 3; i++ )
				{
					float fOrigin = Axis( origin, i ), fStep = Axis( v3Direction, i );
					float fMin = Axis( box.min, i ), fMax = Axis( box.max, i );
					if( Math.Abs( fStep ) < 1e-6f )
					{
						if( fOrigin < fMin || fOrigin > fMax ) fEnter = float.MaxValue;
						continue;
					}
					float fNear = ( fMin - fOrigin ) / fStep, fFar = ( fMax - fOrigin ) / fStep;
					fEnter = Math.Max( fEnter, Math.Min( fNear, fFar ) );
					fExit = Math.Min( fExit, Math.Max( fNear, fFar ) );
				}
				if( fEnter > 0 && fEnter <= fExit && fEnter <= hitInfo.distance )
				{
					hitInfo.collider = collider;
					hitInfo.distance = fEnter;
				}
			}
			return hitInfo.collider != null;
		}

		static float Axis( Vector3 v, int i ) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

		static bool Overlap( Bounds a, Bounds b )
		{
			for( int i = 0; i < 3; i++ )
			{
				if( Axis( a.max, i ) < Axis( b.min, i ) || Axis( b.max, i ) < Axis( a.min, i ) ) return false;
			}
			return true;
		}

		// A trigger box that starts to overlap another box sends OnTriggerEnter to both objects.
		internal static void TriggerEnters( List<Collider> colliders )
		{
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for( int i = 0; i < colliders.Count; i++ )
			{
				for( int j = i + 1; j < colliders.Count; j++ )
				{
					Collider a = colliders[i], b = colliders[j];
					// Any overlapping pair that includes a trigger counts here. Unity sends
					// trigger messages only when at least one of the two has a rigidbody.
					if( ( !a.isTrigger && !b.isTrigger ) || !Overlap( a.bounds, b.bounds ) ) continue;
					now.Add( ( a, b ) );
					if( touching.Contains( ( a, b ) ) || touching.Contains( ( b, a ) ) ) continue;
					Engine.SendMessage( a.gameObject, "OnTriggerEnter", b );
					Engine.SendMessage( b.gameObject, "OnTriggerEnter", a );
				}
			}
			touching = now;
		}
	}
}
