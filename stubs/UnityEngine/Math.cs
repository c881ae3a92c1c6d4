// Stand-in of the Unity engine: vectors, rotations, maths, random numbers, time and keys.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z = 0){
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public void Normalize(){
			float m = magnitude;
			this = m > 1e-5f ? this / m : new Vector3(0, 0, 0);
		}
		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator -(Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 operator *(Vector3 a, float d){
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
		public static Vector3 operator /(Vector3 a, float d){
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t){
			t = Math.Clamp(t, 0f, 1f);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
		public static implicit operator Vector2(Vector3 v){
			return new Vector2(v.x, v.y);
		}
		public static implicit operator Vector3(Vector2 v){
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(Vector3 euler){
			// Keeps the wrapped angles as given; Unity stores a rotation and may report other
			// Euler angles for it.
			return new Quaternion { eulerAngles = new Vector3(wrap(euler.x), wrap(euler.y), wrap(euler.z)) };
		}
		static float wrap(float angle){
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}
	}

	public static class Mathf {
		public const float Rad2Deg = (float)(180 / Math.PI);
		public static float Atan2(float y, float x){
			return (float)Math.Atan2(y, x);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max){
			return random.Next(min, max);
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed and read-only, where Unity's fixedDeltaTime can be set; Time.time here only counts
		/// engine steps.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float time { get { return EngineHost.steps * fixedDeltaTime; } }
	}

	public enum KeyCode { None, Z, S, Q, D, R }
}
