// Stands in for the Unity engine: Vector3, Quaternion and Rect, with the operators the scripts use.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;


		public Vector3(float X, float Y, float Z)
		{
			x = X;
			y = Y;
			z = Z;
		}


		public static Vector3 one
		{
			get { return new Vector3(1, 1, 1); }
		}


		public static Vector3 operator +(Vector3 A, Vector3 B)
		{
			return new Vector3(A.x + B.x, A.y + B.y, A.z + B.z);
		}


		public static Vector3 operator -(Vector3 A, Vector3 B)
		{
			return new Vector3(A.x - B.x, A.y - B.y, A.z - B.z);
		}


		public static Vector3 operator *(Vector3 A, float F)
		{
			return new Vector3(A.x * F, A.y * F, A.z * F);
		}


		public static Vector3 operator /(Vector3 A, float F)
		{
			return new Vector3(A.x / F, A.y / F, A.z / F);
		}


		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}


	public struct Quaternion		// The scripts ask for no rotation but the identity
	{
		/// <summary>
		/// Unlike Unity, whose identity is (0, 0, 0, 1), this stub's Quaternion holds no
		/// components.
		/// </summary>
		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}


	public struct Rect
	{
		public float x, y, width, height;


		public Rect(float X, float Y, float Width, float Height)
		{
			x = X;
			y = Y;
			width = Width;
			height = Height;
		}


		public override string ToString()
		{
			return string.Format("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
		}
	}
}
