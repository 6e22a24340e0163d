// Stand-in for the Unity engine (not Unity): the host's side, which Unity's player and editor
// would play: run frames, feed input, build scenes and read what was shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public static void Frame(float length = Engine.step) => Engine.Frame(length);

        public static void Frames(int count, float length = Engine.step)
        {
            for (int i = 0; i < count; i++) Engine.Frame(length);
        }

        // Starts an empty scene of that name now, with no input, no pending calls and no ads.
        public static void Reset(string scene)
        {
            foreach (var o in Engine.objects) o.destroyed = true;
            Engine.objects.Clear();
            Engine.doomed.Clear();
            Engine.invokes.Clear();
            Engine.scene = scene;
            Engine.loading = false;
            Time.timeSinceLevelLoad = 0;
            Time.timeScale = 1;
            Input.keys.Clear();
            Input.touches.Clear();
            Input.mouse = Input.mouseDown = false;
            Vungle.Reset();
        }

        public static string Scene => Engine.scene;
        public static List<GameObject> Objects => Engine.objects;

        public static void SetKey(KeyCode key, bool held)
        {
            if (held) Input.keys.Add(key); else Input.keys.Remove(key);
        }

        public static void SetMouse(bool held, Vector3 position)
        {
            Input.mouseDown = held && !Input.mouse;
            Input.mouse = held;
            Input.mousePosition = position;
        }

        public static void SetGyro(Quaternion attitude) => Input.gyro.attitude = attitude;

        public static int GLMode => GL.drawnMode;
        public static List<Vector3> GLVertices => GL.drawn;
        public static Material GLMaterial => GL.drawnMaterial;
        public static string GuiLabel => GUI.label;
        public static Rect GuiLabelRect => GUI.labelRect;
        public static float Alpha(Graphic graphic) => graphic.fadedAlpha;
        public static float Float(Material material, string name) => material.floats[Shader.PropertyToID(name)];

        // Fills the component's unset public object fields with fresh objects, as a scene would.
        public static T Fill<T>(T component) where T : Component
        {
            foreach (var f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                var type = f.FieldType;
                if (f.GetValue(component) != null || !typeof(Object).IsAssignableFrom(type)) continue;
                if (type == typeof(GameObject)) f.SetValue(component, new GameObject(f.Name));
                else if (typeof(Component).IsAssignableFrom(type)) f.SetValue(component, new GameObject(f.Name).AddComponent(type));
                else if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null)
                    f.SetValue(component, (Object)Activator.CreateInstance(type, true));
            }
            return component;
        }
    }
}
