using System.Collections.Generic;
using System.Text;

namespace Config
{
    /// <summary>
    /// Task chain of each chapter, keyed "&lt;chapterID&gt;:&lt;index&gt;" from 1 up to the chapter's
    /// taskMaskIndex. type is a CommonEnum.TaskType name, targetValue the chapter attribute key it
    /// reads, value the level to reach; rewardType is a CommonEnum.MoneyType name.
    /// </summary>
    public class ConfigTask
    {
        public string key;
        public string type;
        public string targetValue;
        public int value;
        public string rewardType;
        public string rewardValue;
        public string languageKey;

        protected static Dictionary<string, ConfigTask> msData = new Dictionary<string, ConfigTask>();
        protected static bool msIsInit = false;

        public static List<ConfigTask> Lis(params object[] keys)
        {
            Dic();
            string keyStr = "";
            foreach (var item in keys)
            {
                keyStr += item.ToString() + ":";
            }
            var result = new List<ConfigTask>();
            foreach (var item in msData)
            {
                if ((item.Key + ":").StartsWith(keyStr))
                {
                    result.Add(item.Value);
                }
            }
            return result;
        }

        public static ConfigTask Tem(params object[] keys)
        {
            Dic();
            var key = new StringBuilder(keys[0].ToString());
            for (int i = 1; i < keys.Length; i++)
            {
                key.Append(":").Append(keys[i].ToString());
            }
            msData.TryGetValue(key.ToString(), out var result);
            return result;
        }

        public static Dictionary<string, ConfigTask> Dic()
        {
            if (!msIsInit)
            {
                msIsInit = true;
            }
            return msData;
        }
    }
}
