// Stand-in for the publisher's analytics, ad tracker and remote config (not the real SDK): accepts events and sends nothing.
public class RenveVanHelper
{
    public enum ADS_FAILED { None, NetworkNotReachable, NotReady, Cooldown, UserCancel }

    static RenveVanHelper _inst;
    public static RenveVanHelper inst => _inst ??= new RenveVanHelper();

    public void Init(string appId, string appKey) { }
    public void Track(string eventName, params object[] param) { }
    public void TrackADS(string placement, int action, int adsType, ADS_FAILED reason) { }
    public void MT_OnApplicationPause(bool pause) { }
}

public class MagicTavernHelper
{
    static MagicTavernHelper _inst;
    public static MagicTavernHelper inst => _inst ??= new MagicTavernHelper();

    public void MT_OnApplicationPause(bool pause) { }
}

public static class GarverenAdTracker
{
    public static void Init() { }
}

public static class RemoteConfig
{
    public static bool IsInited() => false;
    public static string GetRemoteConfigFacebookExperimentGroup() => "";
}
