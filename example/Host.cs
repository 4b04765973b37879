#:project ../src/HolderOfPlaceMod.csproj
/*
 * Plays the game's part: a main camera, the trainer added and started as the engine would, three
 * rendered frames with the draw data's vertex count, then the log file.
 */
using System;
using System.IO;
using HolderOfPlaceMod;
using ImGuiNET;
using UnityEngine;

var camera = new GameObject("Main Camera").AddComponent<Camera>();
var mod = new GameObject("Trainer");
mod.AddComponent<HolderOfPlaceTrainer>();
mod.SendMessage("Start");
for (int frame = 1; frame <= 3; frame++)
{
    camera.Render();
    Console.WriteLine($"帧 {frame}: 顶点数 {ImGui.GetDrawData().TotalVtxCount}");
}
Console.Write(File.ReadAllText(FileLogger.GetLogPath()));
