using UnityEngine;
#if !UNITY_WEBPLAYER
#endif

public static class PortableQualitySettings {
    static string CurrentLevel { set { } }

    public static void SetQualityLevelForDevice()
    {
    }

    public static void PrintQualitySettings()
    {
    }
}
