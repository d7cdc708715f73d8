// Stand-in for the publisher's in-game log viewer switch (not the real SDK): keeps the flag, shows nothing.
public class ActiveReporterCompent
{
    static ActiveReporterCompent _inst;
    public static ActiveReporterCompent inst => _inst ??= new ActiveReporterCompent();

    public bool IsActive { get; private set; }

    public void Active(bool active) => IsActive = active;
}
