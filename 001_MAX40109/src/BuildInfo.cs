/// <summary>
/// Build identification values held as const strings, so other assemblies that reference them copy
/// the values in when they are compiled.
/// </summary>
public static class BuildInfo
{
    public const string VersionMajorNumber = "1";
    public const string VersionMinorNumber = "0";
    public const string VersionBuildNumber = "92";
    /// <summary>
    /// Version is the major, minor and build numbers joined with dots, so changing any of them
    /// means changing this too.
    /// </summary>
    public const string Version = "1.0.92";
    public const string BuildTimestamp = "202311271243";
    public const string BuildMachine = "MS_IST_W10_Build_1";
    public const string BuildType = "REVIEW";
    public const string BuildSCMRevision = "c2a80f3";
}
