using UnityEngine;
using System.IO;
using FRAG;

public class BundleUtils
{
    public enum LogType
    {
        Normal=0,
        Warning,
        Error
    };

    public static void Log(string output)
    {
        Log(output, LogType.Normal);
    }

    public static void Log(string output, LogType type)
    {
#if UNITY_EDITOR
        switch (type)
        {
            case LogType.Normal:
                Debug.Log(output);
                break;

            case LogType.Warning:
                Debug.LogWarning(output);
                break;

            case LogType.Error:
                Debug.LogError(output);
                break;
        }
#else
        if (type == LogType.Warning)
            FileLogger.WriteLine("[" + FileLogger.GetDate() + "]: Warning: " + output);
        else if (type == LogType.Error)
            FileLogger.WriteLine("[" + FileLogger.GetDate() + "]: Error: " + output);
        else
            FileLogger.WriteLine("[" + FileLogger.GetDate() + "]: " + output);
#endif
    }

    public static void DeleteFileIfExists(string filePath)
    {
        if (File.Exists(filePath))
        {
            Log("Delete the file: " + filePath);
            File.Delete(filePath);
        }
    }

    public static void CopyFile(string srcPath, string destPath)
    {
        Log("Copying " + srcPath + " to " + destPath);
#if UNITY_EDITOR
        UnityEditor.FileUtil.CopyFileOrDirectory(srcPath, destPath);
#else
        File.Copy(srcPath, destPath);
#endif
    }
}
