// Stand-in for the Unity engine (not Unity's code): transforms, UI rectangles and vectors.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 angles;

        public Transform parent { get; private set; }
        /// <summary>
        /// Unlike Unity, where a child's world position follows its parent's, this position is a
        /// plain value that SetParent and a parent's moves leave as it is.
        /// </summary>
        public Vector3 position { get; set; }

        /// <summary>Angles in degrees, each from 0 up to 360.</summary>
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        /// <summary>Turns by the given degrees about each axis; exact for a turn about one axis,
        /// which is all the scripts make.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            eulerAngles = new Vector3(angles.x + xAngle, angles.y + yAngle, angles.z + zAngle);

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        private static float Wrap(float degrees)
        {
            degrees %= 360f;
            return degrees < 0 ? degrees + 360f : degrees;
        }
    }

    public class RectTransform : Transform
    {
        private Vector2 anchored;

        public Vector2 sizeDelta { get; set; }

        /// <summary>
        /// Unlike Unity, setting anchoredPosition here only stores and logs the value; position
        /// does not move with it.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get => anchored;
            set
            {
                anchored = value;
                Debug.Log(name + " moved to " + value);
            }
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>The screen point less the rectangle's position; the camera is not used.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2(screenPoint.x - rect.position.x, screenPoint.y - rect.position.y);
            return true;
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override string ToString() => "(" + x + ", " + y + ")";
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y) : this(x, y, 0) { }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized
        {
            get
            {
                float length = magnitude;
                return length > 1e-5f ? new Vector3(x / length, y / length, z / length) : zero;
            }
        }

        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }
}
