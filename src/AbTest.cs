/// <summary>
/// A/B test group of this install. The group is read from the save once and kept in memory, so
/// it survives a wipe of the save and is written back by SaveData_AbTestType().
/// </summary>
public static class AbTest
{
    private const string dataKey = "AbTestType";
    private const ABTestType defaultType = ABTestType.A;
    private static ABTestType? curType;

    public static bool IsOn
    {
        get { return true; }
    }

    public static ABTestType GetTestType
    {
        get
        {
            if (curType == null)
            {
                string value;
                ABTestType type;
                if (SingletonTemplate<DataManager>.inst.GetData(dataKey, out value) && System.Enum.TryParse(value, out type))
                {
                    curType = type;
                }
                else
                {
                    SaveData_AbTestType(defaultType);
                }
            }
            return curType.Value;
        }
    }

    /// <summary>
    /// Saves the given group, or without one the current group.
    /// </summary>
    public static void SaveData_AbTestType(ABTestType? type = null)
    {
        curType = type ?? GetTestType;
        SingletonTemplate<DataManager>.inst.SaveData(dataKey, curType.Value.ToString());
    }
}
