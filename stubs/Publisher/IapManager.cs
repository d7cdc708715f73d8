// Stand-in for the publisher's in-app purchase manager (not the real SDK): inert, nothing is ever paid.
public static class IapManager
{
    public static void Init() { }
}
