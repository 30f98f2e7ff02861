// Stand-in for the engine's (Unity's) math types: vectors, rotations, Mathf and Random, with only
// the members the game's scripts and the rest of the stand-in call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3( 0, 0, 0 ); } }
		public static Vector3 one { get { return new Vector3( 1, 1, 1 ); } }
		public static Vector3 up { get { return new Vector3( 0, 1, 0 ); } }
		public static Vector3 forward { get { return new Vector3( 0, 0, 1 ); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt( sqrMagnitude ); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator -( Vector3 a ) { return new Vector3( -a.x, -a.y, -a.z ); }
		public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
		public static Vector3 operator *( float d, Vector3 a ) { return a * d; }
		public static Vector3 operator /( Vector3 a, float d ) { return new Vector3( a.x / d, a.y / d, a.z / d ); }

		public static Vector3 Scale( Vector3 a, Vector3 b ) { return new Vector3( a.x * b.x, a.y * b.y, a.z * b.z ); }
		public static Vector3 Cross( Vector3 a, Vector3 b ) { return new Vector3( a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x ); }
		public static Vector3 Lerp( Vector3 a, Vector3 b, float t ) { return a + ( b - a ) * Mathf.Clamp( t, 0, 1 ); }

		public static Vector3 MoveTowards( Vector3 current, Vector3 target, float maxDistanceDelta )
		{
			Vector3 v3Step = target - current;
			float fDistance = v3Step.magnitude;
			return fDistance <= maxDistanceDelta ? target : current + v3Step / fDistance * maxDistanceDelta;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion( 0, 0, 0, 1 ); } }

		public static Quaternion AngleAxis( float angle, Vector3 axis )
		{
			float fHalf = angle * Mathf.Deg2Rad / 2;
			Vector3 v3Axis = axis.normalized * (float)Math.Sin( fHalf );
			return new Quaternion( v3Axis.x, v3Axis.y, v3Axis.z, (float)Math.Cos( fHalf ) );
		}

		// The engine turns about z first, then x, then y.
		public static Quaternion Euler( float x, float y, float z )
		{
			return AngleAxis( y, Vector3.up ) * AngleAxis( x, new Vector3( 1, 0, 0 ) ) * AngleAxis( z, Vector3.forward );
		}

		public static Quaternion Euler( Vector3 euler ) { return Euler( euler.x, euler.y, euler.z ); }

		public static Quaternion Inverse( Quaternion q ) { return new Quaternion( -q.x, -q.y, -q.z, q.w ); }

		public Vector3 eulerAngles
		{
			get
			{
				float fSinX = Mathf.Clamp( -2 * ( y * z - w * x ), -1, 1 );
				float fX = (float)Math.Asin( fSinX );
				float fY = (float)Math.Atan2( 2 * ( x * z + w * y ), 1 - 2 * ( x * x + y * y ) );
				float fZ = (float)Math.Atan2( 2 * ( x * y + w * z ), 1 - 2 * ( x * x + z * z ) );
				return new Vector3( Degrees( fX ), Degrees( fY ), Degrees( fZ ) );
			}
		}

		static float Degrees( float radians )
		{
			float fDegrees = radians * Mathf.Rad2Deg % 360;
			return fDegrees < 0 ? fDegrees + 360 : fDegrees;
		}

		public static Quaternion operator *( Quaternion a, Quaternion b )
		{
			Quaternion q = new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
			// The product is scaled back to unit length here. Unity's operator returns the raw
			// product without normalizing it.
			float fLength = (float)Math.Sqrt( q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w );
			return new Quaternion( q.x / fLength, q.y / fLength, q.z / fLength, q.w / fLength );
		}

		public static Vector3 operator *( Quaternion q, Vector3 v )
		{
			Vector3 v3Axis = new Vector3( q.x, q.y, q.z );
			Vector3 v3T = Vector3.Cross( v3Axis, v ) * 2;
			return v + v3T * q.w + Vector3.Cross( v3Axis, v3T );
		}
	}

	public struct Bounds
	{
		public Vector3 center, extents;

		/// <summary>
		/// The second argument is stored as the half-size. Unity's constructor takes the full size
		/// and halves it.
		/// </summary>
		public Bounds( Vector3 center, Vector3 extents ) { this.center = center; this.extents = extents; }

		internal Vector3 min { get { return center - extents; } }
		internal Vector3 max { get { return center + extents; } }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)( Math.PI / 180 ), Rad2Deg = (float)( 180 / Math.PI );

		public static float Abs( float f ) { return Math.Abs( f ); }
		public static float Clamp( float value, float min, float max ) { return value < min ? min : value > max ? max : value; }
		public static float Lerp( float a, float b, float t ) { return a + ( b - a ) * Clamp( t, 0, 1 ); }

		public static float LerpAngle( float a, float b, float t )
		{
			float fDelta = ( ( b - a ) % 360 + 360 ) % 360;
			return Lerp( a, a + ( fDelta > 180 ? fDelta - 360 : fDelta ), t );
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The upper bound is excluded, as in the engine's int overload.
		public static int Range( int min, int max ) { return random.Next( min, max ); }
	}
}
