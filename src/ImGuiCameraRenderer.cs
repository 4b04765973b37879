/*
 * A Unity component for a camera that calls the panel's RenderImGui after each render of that
 * camera. SetPanel must be called to attach the panel. Until then nothing is drawn, and the first
 * few frames log an error.
 */
using UnityEngine;

namespace HolderOfPlaceMod
{
    /// <summary>
    /// ImGui Camera 渲染器组件
    /// 挂载到 Camera 上，在相机渲染后调用 HolderOfPlaceTrainer 的渲染逻辑
    /// </summary>
    public class ImGuiCameraRenderer : MonoBehaviour
    {
        private HolderOfPlaceTrainer _panel;
        /// <summary>
        /// Counts OnPostRender calls, both to log the first call and to limit how often the
        /// missing-panel error is logged.
        /// </summary>
        private int _renderCount = 0;
        
        public void SetPanel(HolderOfPlaceTrainer panel)
        {
            _panel = panel;
            FileLogger.Log("[CameraRenderer] Panel设置完成");
        }
        
        /// <summary>
        /// OnPostRender 在 Camera 渲染完成后被 Unity 调用
        /// 用于在正确的 ImGui 状态下渲染
        /// </summary>
        private void OnPostRender()
        {
            // 第一次调用时记录
            if (_renderCount == 0)
            {
                FileLogger.Log("[CameraRenderer] 首次OnPostRender被调用");
            }
            _renderCount++;
            
            if (_panel != null)
            {
                _panel.RenderImGui();
            }
            else
            {
                // The count is raised before this check, so the error is logged on calls 1 to 4
                // only, at most four times.
                if (_renderCount < 5)
                {
                    FileLogger.LogError("[CameraRenderer] Panel为null！");
                }
            }
        }
    }
}
