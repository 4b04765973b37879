/*
 * The trainer's panel and the mod's start: a Unity component that the game's mod loader adds to a
 * GameObject. Start creates the Dear ImGui context and attaches an ImGuiCameraRenderer to the main
 * camera, which then calls RenderImGui after each render of that camera.
 */
using System;
using System.Numerics;
using ImGuiNET;
using UnityEngine;

namespace HolderOfPlaceMod
{
    /// <summary>
    /// 修改器主组件 - 创建 ImGui 上下文并绘制修改器窗口
    /// </summary>
    public class HolderOfPlaceTrainer : MonoBehaviour
    {
        /// <summary>
        /// 由 Unity 调用：初始化 ImGui，并把渲染器挂载到主相机上
        /// </summary>
        private void Start()
        {
            ImGui.CreateContext();
            var io = ImGui.GetIO();
            io.Fonts.GetTexDataAsRGBA32(out IntPtr pixels, out int width, out int height);
            io.DisplaySize = new Vector2(Screen.width, Screen.height);
            Camera.main.gameObject.AddComponent<ImGuiCameraRenderer>().SetPanel(this);
        }

        /// <summary>
        /// 生成一帧 ImGui 界面，绘制数据由引擎的渲染器绘制
        /// </summary>
        public void RenderImGui()
        {
            ImGui.NewFrame();
            ImGui.Begin("Trainer");
            ImGui.Text("Log: " + FileLogger.GetLogPath());
            ImGui.End();
            ImGui.Render();
        }
    }
}
