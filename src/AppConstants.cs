/// <summary>
/// Holds three public static string settings, all writable at runtime.
/// </summary>
public class AppConstants
{
    public AppConstants()
    {
    }
    public static string AppFolderName = "asiakashallinta";
    public static string Platform = "x86";
    public static string AutoUpdateName = "AutoUpdate";
}
