/*
 * One test per job, through the mod's own classes and the engine stand-in. They share the one
 * log file, so each reads only the lines it wrote.
 */
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ImGuiNET;
using UnityEngine;
using Xunit;

namespace HolderOfPlaceMod.Tests
{
    /// <summary>
    /// ImGui.NET 的原生库只有 x64 版本，其他架构跳过
    /// </summary>
    public sealed class X64FactAttribute : FactAttribute
    {
        public X64FactAttribute()
        {
            // Marks the test as skipped on any process architecture other than x64, so xUnit never
            // runs it there and the native library is never loaded.
            if (RuntimeInformation.ProcessArchitecture != Architecture.X64)
            {
                Skip = "ImGui.NET 原生库只支持 x64";
            }
        }
    }

    public class TrainerTests
    {
        /// <summary>
        /// Every test reads the whole shared log file, so each one either looks only at the last
        /// lines or skips the lines counted before it started.
        /// </summary>
        private static string[] LogLines() => File.ReadAllLines(FileLogger.GetLogPath());

        [Fact]
        public void LoggerWritesHeaderOnceAndPrefixedLines()
        {
            FileLogger.Log("plain");
            FileLogger.LogError("bad");
            FileLogger.LogWarning("odd");
            var lines = LogLines();
            Assert.Single(lines, l => l.EndsWith("========== 游戏修改器日志 =========="));
            // Indexing from the end assumes the three entries just written are still the last
            // three lines, and a plain entry carries only a [hh:mm:ss] time stamp.
            Assert.Matches(@"^\[\d\d:\d\d:\d\d\] plain$", lines[^3]);
            Assert.EndsWith("] [ERROR] bad", lines[^2]);
            Assert.EndsWith("] [WARN] odd", lines[^1]);
        }

        [Fact]
        public void RendererWithoutPanelLogsErrorOnFirstFourRenders()
        {
            // Counts the existing lines so that only lines written by this test are checked.
            int start = LogLines().Length;
            var camera = new GameObject("Camera").AddComponent<Camera>();
            // SetPanel is never called, so the renderer has no panel.
            camera.gameObject.AddComponent<ImGuiCameraRenderer>();
            // Six renders but four expected errors: the error is expected only on the first four
            // calls.
            for (int i = 0; i < 6; i++)
            {
                camera.Render();
            }
            var lines = LogLines().Skip(start).ToList();
            Assert.Single(lines, l => l.EndsWith("[CameraRenderer] 首次OnPostRender被调用"));
            Assert.Equal(4, lines.Count(l => l.EndsWith("[ERROR] [CameraRenderer] Panel为null！")));
        }

        [X64Fact]
        public void TrainerDrawsItsWindowThroughCameraRenderer()
        {
            int start = LogLines().Length;
            var camera = new GameObject("Main Camera").AddComponent<Camera>();
            var mod = new GameObject("Trainer");
            mod.AddComponent<HolderOfPlaceTrainer>();
            mod.SendMessage("Start");
            camera.Render();
            camera.Render();
            Assert.True(ImGui.GetDrawData().TotalVtxCount > 0);
            var lines = LogLines().Skip(start).ToList();
            Assert.Contains(lines, l => l.EndsWith("[CameraRenderer] Panel设置完成"));
            Assert.Contains(lines, l => l.EndsWith("[CameraRenderer] 首次OnPostRender被调用"));
        }
    }
}
