/*
 * A stand-in for the Unity engine, the host that is not rebuilt: only the members the mod calls.
 * In a game the game's own UnityEngine.dll takes the place of this assembly. The console is
 * standard error, the newest camera is the main one, and the screen has a fixed size.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);

        public static void LogWarning(object message) => Console.Error.WriteLine(message);
    }

    public static class Screen
    {
        public static int width => 1920;

        public static int height => 1080;
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Camera : Behaviour
    {
        public Camera() => main = this;

        public static Camera main { get; private set; }

        /// <summary>
        /// 渲染后如引擎一样调用本相机物体上各组件的 OnPostRender
        /// </summary>
        public void Render() => gameObject.SendMessage("OnPostRender");
    }

    public class GameObject
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name) { }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// 调用各组件上名为 methodName 的方法（公有或私有）
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components)
            {
                component.GetType()
                    .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, null);
            }
        }
    }
}
