/*
 * Writes timestamped lines to a log file in the current working directory, which is deleted and
 * given a fresh header the first time the class is used in a process. Error and warning calls
 * write to the file and also to the Unity console with a "[Trainer]" prefix.
 */
using System;
using System.IO;
using UnityEngine;

namespace HolderOfPlaceMod
{
    /// <summary>
    /// 文件日志工具 - 将调试信息保存到游戏根目录
    /// </summary>
    public static class FileLogger
    {
        private static readonly string logPath;
        /// <summary>
        /// A shared lock so that appends from different threads are written one at a time and lines
        /// do not interleave.
        /// </summary>
        private static readonly object lockObj = new object();

        static FileLogger()
        {
            // 统一使用当前工作目录（游戏根目录）存储日志，方便查找
            logPath = Path.Combine(Environment.CurrentDirectory, "trainer_log.txt");
            
            // 初始化日志文件
            try
            {
                // Deleting first makes each session start with an empty file; File.AppendAllText
                // in Log creates the file again.
                if (File.Exists(logPath))
                {
                    File.Delete(logPath);
                }
                
                // logPath is already set at this point, so the header lines go to the new file. If
                // the delete throws, the header is skipped, but later Log calls still append to
                // the old file.
                Log("========== 游戏修改器日志 ==========");
                Log($"时间: {DateTime.Now:yyyy/MM/dd HH:mm:ss}");
                Log($"日志文件: {logPath}");
                Log("");
            }
            catch (Exception ex)
            {
                Debug.LogError($"[FileLogger] 初始化失败: {ex.Message}");
            }
        }

        /// <summary>
        /// 写入日志
        /// </summary>
        public static void Log(string message)
        {
            // Any I/O exception is swallowed, so Log never throws to its caller; a failed message
            // is simply lost.
            try
            {
                lock (lockObj)
                {
                    var logMessage = $"[{DateTime.Now:HH:mm:ss}] {message}\r\n";
                    File.AppendAllText(logPath, logMessage);
                }
            }
            catch
            {
                // 静默失败，不影响主功能
            }
        }

        /// <summary>
        /// 记录错误
        /// </summary>
        public static void LogError(string message)
        {
            Log($"[ERROR] {message}");
            Debug.LogError($"[Trainer] {message}");
        }

        /// <summary>
        /// 记录警告
        /// </summary>
        public static void LogWarning(string message)
        {
            Log($"[WARN] {message}");
            Debug.LogWarning($"[Trainer] {message}");
        }

        /// <summary>
        /// 获取日志文件路径
        /// </summary>
        public static string GetLogPath()
        {
            return logPath;
        }
    }
}
