namespace GooglePlayGames
{
/**
 * KEEP IN SYNC
 * MUST UPDATE ON EVERY RELEASE!
 */
public class PluginVersion
{
    public const string VersionKeyCPP = "00911";  // MUST CHANGE ON EVERY RELEASE
    public const string VersionKeyU5 = "00915";  // MUST CHANGE ON EVERY RELEASE
    public const int VersionInt = 2325;  // MUST CHANGE ON EVERY RELEASE

    public const string VersionString = "0.9.15";   // MUST CHANGE ON EVERY RELEASE
    /// <summary>
    /// VersionKey is an alias of VersionKeyU5, so it changes with it; VersionKeyCPP is kept
    /// separately.
    /// </summary>
    public const string VersionKey = VersionKeyU5;   // MUST CHANGE ON EVERY RELEASE
    public const int MinGmsCoreVersionCode = 0;  // MUST CHANGE ON EVERY RELEASE
}
}
