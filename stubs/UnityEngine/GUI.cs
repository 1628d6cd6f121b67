// Stand-in for the Unity engine: immediate-mode GUI (GUI.Label, GUIStyle) and the plain value types
// (Rect, Color, Vector3, Mathf). Nothing is drawn: a label is logged when its text at a place changes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        private static readonly Dictionary<string, string> Shown = new Dictionary<string, string>();

        public static GUISkin skin { get; } = new GUISkin();

        /// <summary>
        /// Unlike Unity, which draws the label on each OnGUI call, this stub draws nothing. It logs
        /// the text only when it differs from what was last logged at the same x,y, and it ignores
        /// width, height and style.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style)
        {
            string place = position.x + "," + position.y;
            string last;
            if (Shown.TryGetValue(place, out last) && last == text)
            {
                return;
            }
            Shown[place] = text;
            Debug.Log("[GUI " + place + "] " + text);
        }

        internal static void Clear()
        {
            Shown.Clear();
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            normal.textColor = other.normal.textColor;
            fontSize = other.fontSize;
        }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red
        {
            get { return new Color(1f, 0f, 0f, 1f); }
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }
}
