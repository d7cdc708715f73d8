/*
 * Holds the task table as a static dictionary of 223 entries, filled once on first use by Dic and
 * read through Lis (every entry whose key starts with the given segments) or Tem (one entry by
 * exact key). Both readers call Dic first, so callers need no setup order. Chapter 1 has 61 tasks
 * and chapters 2 and 3 have 81 each. Every entry is a ChapterLevel task with an empty targetValue,
 * the same languageKey, and a Coin reward of 50 times its value. Entries are shared objects, so a
 * caller that changes a field changes it for every later reader.
 */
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
        /// <summary>
        /// Three ':'-separated segments: "chapter", the chapter number and the task index, e.g.
        /// "chapter:2:17". Tem rebuilds this string and Lis matches its prefix, so it must be
        /// exactly the dictionary key the entry is added under.
        /// </summary>
        public string key;
        /// <summary>
        /// Every task in this table carries the same type string, "ChapterLevel".
        /// </summary>
        public string type;
        /// <summary>
        /// Set to the empty string, not left null, in every entry of this table.
        /// </summary>
        public string targetValue;
        /// <summary>
        /// An int, unlike rewardValue, which is kept as a string and has to be parsed before any
        /// arithmetic. In this table rewardValue is always 50 times value, e.g. value 17 pairs with
        /// "850".
        /// </summary>
        public int value;
        public string rewardType;
        public string rewardValue;
        public string languageKey;

        /// <summary>
        /// Shared by every caller for the life of the process. Dic fills it and returns this same
        /// instance, so anything that adds to or removes from the returned dictionary changes what
        /// Lis and Tem see.
        /// </summary>
        protected static Dictionary<string, ConfigTask> msData = new Dictionary<string, ConfigTask>();
        /// <summary>
        /// Raised as soon as Dic starts filling msData and never lowered here, so the table is
        /// built at most once.
        /// </summary>
        protected static bool msIsInit = false;

        /// <summary>
        /// Returns every task whose key, with a ':' appended, begins with the given segments joined
        /// and ended by ':'. Lis("chapter", 2) builds "chapter:2:" and matches all 81 chapter 2
        /// keys, and Lis("chapter:1") builds "chapter:1:" and matches the 61 chapter 1 keys. With
        /// no arguments the prefix is empty and all 223 entries come back. The list is new on each
        /// call but holds the shared entry objects, in the dictionary's enumeration order.
        /// </summary>
        public static List<ConfigTask> Lis(params object[] keys)
        {
            Dic();
            string keyStr = "";
            foreach (var item in keys)
            {
                // The trailing ':' after each segment keeps a segment from matching a longer one:
                // "chapter:1:1:" is not a prefix of "chapter:1:10:", so Lis("chapter", 1, 1)
                // returns task 1 of chapter 1 alone, not tasks 10 to 19 as well. A null argument
                // throws here, since ToString is called on it.
                keyStr += item.ToString() + ":";
            }
            var result = new List<ConfigTask>();
            foreach (var item in msData)
            {
                // Appending ':' to the stored key lets a full key match itself: Lis("chapter", 3,
                // 81) builds "chapter:3:81:", which equals "chapter:3:81" plus ':', so that call
                // returns a one-item list.
                if ((item.Key + ":").StartsWith(keyStr))
                {
                    result.Add(item.Value);
                }
            }
            return result;
        }

        /// <summary>
        /// Looks up one task by exact key, joining the arguments with ':'. Tem("chapter", 2, 17),
        /// Tem("chapter:2", 17) and Tem("chapter:2:17") all build "chapter:2:17". It returns null
        /// when no entry has that key, e.g. Tem("chapter", 1, 62), since chapter 1 stops at index
        /// 61.
        /// </summary>
        public static ConfigTask Tem(params object[] keys)
        {
            Dic();
            // keys[0] is read without a length check, so calling Tem with no arguments throws
            // IndexOutOfRangeException rather than returning null, and a null element throws on
            // ToString.
            var key = new StringBuilder(keys[0].ToString());
            for (int i = 1; i < keys.Length; i++)
            {
                key.Append(":").Append(keys[i].ToString());
            }
            // TryGetValue leaves result null on a miss, so an unknown key reaches the caller as
            // null, not as an exception, and callers must check for null.
            msData.TryGetValue(key.ToString(), out var result);
            return result;
        }

        /// <summary>
        /// Fills msData on the first call, whether that call comes from Lis, from Tem or from
        /// outside, then returns the same dictionary on every call.
        /// </summary>
        public static Dictionary<string, ConfigTask> Dic()
        {
            if (!msIsInit)
            {
                // Raising the flag before any Add means the block below runs at most once per
                // process, even if Dic is called again while it is running.
                msIsInit = true;
                // One variable is reused for all entries. Each block assigns a new ConfigTask
                // before setting its fields, so no two keys share an object.
                ConfigTask item;

                // Chapter 1 starts at index 1 with value 2 rather than 1. Each chapter in this
                // table opens the same way, with value 2 and reward "100".
                item = new ConfigTask();
                item.key = "chapter:1:1";
                // This type string is the same in all 223 entries below.
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 2;
                // "Coin" is the name of CommonEnum.MoneyType.Coin, and no entry in this table pays
                // Token.
                item.rewardType = "Coin";
                item.rewardValue = "100";
                // All 223 entries share this languageKey, so the key alone does not tell one task
                // from another.
                item.languageKey = "TaskTypeChapterLevel";
                // Dictionary.Add throws ArgumentException on a key already present, so each key
                // string in this method has to be unique. A second block with the same key would
                // stop the fill at that block.
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:2";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 3;
                item.rewardType = "Coin";
                item.rewardValue = "150";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 3 asks for value 4 and pays "200", because the reward string is value times
                // 50 written out: 4 × 50 = 200. Lis("chapter", 1, 3) returns only this entry,
                // since "chapter:1:3:" is not a prefix of "chapter:1:30:".
                item = new ConfigTask();
                item.key = "chapter:1:3";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 4;
                item.rewardType = "Coin";
                item.rewardValue = "200";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 4 reaches value 5 with reward 5 × 50 = "250", still one above its index as
                // in the first three tasks.
                item = new ConfigTask();
                item.key = "chapter:1:4";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 5;
                item.rewardType = "Coin";
                item.rewardValue = "250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Task 5 repeats task 4's value 5 and reward "250". Chapter 1 has such repeats at
                // indices 5, 9, 14, 18, 22, 27, 31, 35, 40, 44, 48, 53, 57 and 61; its value rises
                // by one at every other step.
                item.key = "chapter:1:5";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 5;
                item.rewardType = "Coin";
                item.rewardValue = "250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // From here value rises by one per index again: task 6 is value 6, reward 6 × 50 =
                // "300".
                item = new ConfigTask();
                item.key = "chapter:1:6";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 6;
                item.rewardType = "Coin";
                item.rewardValue = "300";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 7 asks for value 7 and pays "350". After the single repeat at index 5,
                // value equals index here.
                item = new ConfigTask();
                item.key = "chapter:1:7";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 7;
                item.rewardType = "Coin";
                item.rewardValue = "350";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:8";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 8;
                item.rewardType = "Coin";
                item.rewardValue = "400";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Second repeat in chapter 1: tasks 8 and 9 both have value 8 and reward "400".
                // The last key segment is all that keeps them apart in msData.
                item.key = "chapter:1:9";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 8;
                item.rewardType = "Coin";
                item.rewardValue = "400";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // "chapter:1:10" compares as a string before "chapter:1:2", so sorting these keys,
                // or a Lis result by key text, would not give index order. Index order comes from
                // the number in the last segment.
                item.key = "chapter:1:10";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 9;
                item.rewardType = "Coin";
                item.rewardValue = "450";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:11";
                item.type = "ChapterLevel";
                item.targetValue = "";
                // Task 11 reaches value 10 with reward 10 × 50 = "500". Two repeats, at 5 and 9,
                // have passed, so value = 11 + 1 − 2 = 10.
                item.value = 10;
                item.rewardType = "Coin";
                item.rewardValue = "500";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 12 asks for value 11 and pays "550", one step past task 11.
                item = new ConfigTask();
                item.key = "chapter:1:12";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 11;
                item.rewardType = "Coin";
                item.rewardValue = "550";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:13";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 12;
                item.rewardType = "Coin";
                item.rewardValue = "600";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Third repeat: tasks 13 and 14 share value 12 and reward "600". With repeats at
                // 5, 9 and 14, the value here is 14 + 1 − 3 = 12.
                item.key = "chapter:1:14";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 12;
                item.rewardType = "Coin";
                item.rewardValue = "600";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:15";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 13;
                item.rewardType = "Coin";
                item.rewardValue = "650";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 16 asks for value 14 and pays "700". The three repeats so far put it two
                // below its index.
                item = new ConfigTask();
                item.key = "chapter:1:16";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 14;
                item.rewardType = "Coin";
                item.rewardValue = "700";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:17";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 15;
                item.rewardType = "Coin";
                item.rewardValue = "750";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 17 and 18 share value 15 and reward "750". This is the fourth repeat, so
                // value = 18 + 1 − 4 = 15.
                item.key = "chapter:1:18";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 15;
                item.rewardType = "Coin";
                item.rewardValue = "750";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:19";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 16;
                item.rewardType = "Coin";
                item.rewardValue = "800";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 20 asks for value 17, 20 + 1 − 4 = 17, and pays 17 × 50 = "850".
                item = new ConfigTask();
                item.key = "chapter:1:20";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 17;
                item.rewardType = "Coin";
                item.rewardValue = "850";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:21";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 18;
                item.rewardType = "Coin";
                item.rewardValue = "900";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 21 and 22 share value 18 and reward "900", the fifth repeat of chapter 1.
                item.key = "chapter:1:22";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 18;
                item.rewardType = "Coin";
                item.rewardValue = "900";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:23";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 19;
                item.rewardType = "Coin";
                item.rewardValue = "950";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 24 gives chapter 1's first four-digit reward, value 20 × 50 = "1000". The
                // largest rewardValue anywhere in this table is "3600", well inside a 32-bit
                // integer if the strings are parsed as int.
                item = new ConfigTask();
                item.key = "chapter:1:24";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 20;
                item.rewardType = "Coin";
                item.rewardValue = "1000";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:25";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 21;
                item.rewardType = "Coin";
                item.rewardValue = "1050";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 26 asks for value 22 and pays "1100", and task 27 below repeats both.
                item = new ConfigTask();
                item.key = "chapter:1:26";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 22;
                item.rewardType = "Coin";
                item.rewardValue = "1100";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 26 and 27 share value 22 and "1100", the sixth repeat; 27 + 1 − 6 = 22.
                item.key = "chapter:1:27";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 22;
                item.rewardType = "Coin";
                item.rewardValue = "1100";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:28";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 23;
                item.rewardType = "Coin";
                item.rewardValue = "1150";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 29 asks for value 24 and pays "1200".
                item = new ConfigTask();
                item.key = "chapter:1:29";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 24;
                item.rewardType = "Coin";
                item.rewardValue = "1200";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:30";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 25;
                item.rewardType = "Coin";
                item.rewardValue = "1250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 30 and 31 share value 25 and "1250". The gaps between repeats in chapter 1
                // run 4, 5, 4, 4, 5, 4, 4, 5, 4, 4, 5, 4, 4 indices, so no single step size
                // produces them.
                item.key = "chapter:1:31";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 25;
                item.rewardType = "Coin";
                item.rewardValue = "1250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:32";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 26;
                item.rewardType = "Coin";
                item.rewardValue = "1300";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 33 asks for value 27 and pays "1350".
                item = new ConfigTask();
                item.key = "chapter:1:33";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 27;
                item.rewardType = "Coin";
                item.rewardValue = "1350";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:34";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 28;
                item.rewardType = "Coin";
                item.rewardValue = "1400";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 34 and 35 share value 28 and "1400", the eighth repeat: 35 + 1 − 8 = 28.
                item.key = "chapter:1:35";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 28;
                item.rewardType = "Coin";
                item.rewardValue = "1400";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:36";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 29;
                item.rewardType = "Coin";
                item.rewardValue = "1450";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 37 asks for value 30 and pays "1500", two steps past the repeat at 35.
                item = new ConfigTask();
                item.key = "chapter:1:37";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 30;
                item.rewardType = "Coin";
                item.rewardValue = "1500";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:38";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 31;
                item.rewardType = "Coin";
                item.rewardValue = "1550";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:39";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 32;
                item.rewardType = "Coin";
                item.rewardValue = "1600";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 39 and 40 share value 32 and "1600". Nine repeats have passed by index 40,
                // so 40 + 1 − 9 = 32.
                item.key = "chapter:1:40";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 32;
                item.rewardType = "Coin";
                item.rewardValue = "1600";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:41";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 33;
                item.rewardType = "Coin";
                item.rewardValue = "1650";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 42 asks for value 34 and pays "1700".
                item = new ConfigTask();
                item.key = "chapter:1:42";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 34;
                item.rewardType = "Coin";
                item.rewardValue = "1700";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:43";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 35;
                item.rewardType = "Coin";
                item.rewardValue = "1750";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 43 and 44 share value 35 and "1750", the tenth repeat of chapter 1.
                item.key = "chapter:1:44";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 35;
                item.rewardType = "Coin";
                item.rewardValue = "1750";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:45";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 36;
                item.rewardType = "Coin";
                item.rewardValue = "1800";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 46 asks for value 37 and pays "1850".
                item = new ConfigTask();
                item.key = "chapter:1:46";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 37;
                item.rewardType = "Coin";
                item.rewardValue = "1850";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:47";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 38;
                item.rewardType = "Coin";
                item.rewardValue = "1900";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 47 and 48 share value 38 and "1900": 48 + 1 − 11 = 38.
                item.key = "chapter:1:48";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 38;
                item.rewardType = "Coin";
                item.rewardValue = "1900";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:49";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 39;
                item.rewardType = "Coin";
                item.rewardValue = "1950";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 50 asks for value 40 and pays "2000".
                item = new ConfigTask();
                item.key = "chapter:1:50";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 40;
                item.rewardType = "Coin";
                item.rewardValue = "2000";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:51";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 41;
                item.rewardType = "Coin";
                item.rewardValue = "2050";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:52";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 42;
                item.rewardType = "Coin";
                item.rewardValue = "2100";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 52 and 53 share value 42 and "2100", the twelfth repeat of chapter 1.
                item.key = "chapter:1:53";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 42;
                item.rewardType = "Coin";
                item.rewardValue = "2100";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:54";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 43;
                item.rewardType = "Coin";
                item.rewardValue = "2150";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 55 asks for value 44 and pays "2200".
                item = new ConfigTask();
                item.key = "chapter:1:55";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 44;
                item.rewardType = "Coin";
                item.rewardValue = "2200";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:56";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 45;
                item.rewardType = "Coin";
                item.rewardValue = "2250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 56 and 57 share value 45 and "2250": 57 + 1 − 13 = 45.
                item.key = "chapter:1:57";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 45;
                item.rewardType = "Coin";
                item.rewardValue = "2250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:58";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 46;
                item.rewardType = "Coin";
                item.rewardValue = "2300";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 59 asks for value 47 and pays "2350". Thirteen repeats lie behind it, so 59
                // + 1 − 13 = 47.
                item = new ConfigTask();
                item.key = "chapter:1:59";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 47;
                item.rewardType = "Coin";
                item.rewardValue = "2350";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:1:60";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 48;
                item.rewardType = "Coin";
                item.rewardValue = "2400";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // This is the last chapter 1 task. Index 61 repeats value 48 and "2400" from task
                // 60, so the chapter's highest target is 48, and Tem("chapter", 1, 62) finds
                // nothing.
                item.key = "chapter:1:61";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 48;
                item.rewardType = "Coin";
                item.rewardValue = "2400";
                item.languageKey = "TaskTypeChapterLevel";
                // After this Add, chapter 1 holds 61 entries, and Lis("chapter", 1) returns
                // exactly these.
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Chapter 2 restarts at index 1 with the same value 2 and "100" as chapter 1. Only
                // the chapter segment of the key tells the two apart, so Tem has to be given the
                // chapter as well as the index.
                item.key = "chapter:2:1";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 2;
                item.rewardType = "Coin";
                item.rewardValue = "100";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:2";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 3;
                item.rewardType = "Coin";
                item.rewardValue = "150";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 3 of chapter 2 asks for value 4 and pays "200", the same as task 3 of
                // chapter 1.
                item = new ConfigTask();
                item.key = "chapter:2:3";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 4;
                item.rewardType = "Coin";
                item.rewardValue = "200";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:4";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 5;
                item.rewardType = "Coin";
                item.rewardValue = "250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Chapter 2 already differs from chapter 1 here: task 5 is value 6, not a repeat
                // of 5, because chapter 2's first repeat comes later, at index 9.
                item = new ConfigTask();
                item.key = "chapter:2:5";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 6;
                item.rewardType = "Coin";
                item.rewardValue = "300";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:6";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 7;
                item.rewardType = "Coin";
                item.rewardValue = "350";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 7 asks for value 8 and pays "400", still one above its index.
                item = new ConfigTask();
                item.key = "chapter:2:7";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 8;
                item.rewardType = "Coin";
                item.rewardValue = "400";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:8";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 9;
                item.rewardType = "Coin";
                item.rewardValue = "450";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 8 and 9 share value 9 and "450". In chapters 2 and 3 a repeat falls at
                // every index 8k + 1 (9, 17, 25 … 81), so value = index + 1 − floor((index − 1) /
                // 8); for index 9 that is 10 − 1 = 9.
                item.key = "chapter:2:9";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 9;
                item.rewardType = "Coin";
                item.rewardValue = "450";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // After the repeat the value equals the index for the next seven steps: task 10 is
                // value 10, and task 16 is value 16.
                item.key = "chapter:2:10";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 10;
                item.rewardType = "Coin";
                item.rewardValue = "500";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:11";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 11;
                item.rewardType = "Coin";
                item.rewardValue = "550";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 12 asks for value 12 and pays "600".
                item = new ConfigTask();
                item.key = "chapter:2:12";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 12;
                item.rewardType = "Coin";
                item.rewardValue = "600";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:13";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 13;
                item.rewardType = "Coin";
                item.rewardValue = "650";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 14 asks for value 14 and pays "700": 14 + 1 − floor(13 / 8) = 14.
                item = new ConfigTask();
                item.key = "chapter:2:14";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 14;
                item.rewardType = "Coin";
                item.rewardValue = "700";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:15";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 15;
                item.rewardType = "Coin";
                item.rewardValue = "750";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:16";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 16;
                item.rewardType = "Coin";
                item.rewardValue = "800";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 16 and 17 share value 16 and "800": 17 + 1 − floor(16 / 8) = 16.
                item.key = "chapter:2:17";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 16;
                item.rewardType = "Coin";
                item.rewardValue = "800";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:18";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 17;
                item.rewardType = "Coin";
                item.rewardValue = "850";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 19 asks for value 18 and pays "900", one below its index after two repeats.
                item = new ConfigTask();
                item.key = "chapter:2:19";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 18;
                item.rewardType = "Coin";
                item.rewardValue = "900";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:20";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 19;
                item.rewardType = "Coin";
                item.rewardValue = "950";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 21 asks for value 20 and pays "1000", chapter 2's first four-digit reward.
                item = new ConfigTask();
                item.key = "chapter:2:21";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 20;
                item.rewardType = "Coin";
                item.rewardValue = "1000";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:22";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 21;
                item.rewardType = "Coin";
                item.rewardValue = "1050";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 23 asks for value 22 and pays "1100".
                item = new ConfigTask();
                item.key = "chapter:2:23";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 22;
                item.rewardType = "Coin";
                item.rewardValue = "1100";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:24";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 23;
                item.rewardType = "Coin";
                item.rewardValue = "1150";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 24 and 25 share value 23 and "1150": 25 + 1 − floor(24 / 8) = 23.
                item.key = "chapter:2:25";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 23;
                item.rewardType = "Coin";
                item.rewardValue = "1150";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:26";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 24;
                item.rewardType = "Coin";
                item.rewardValue = "1200";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 27 asks for value 25 and pays "1250".
                item = new ConfigTask();
                item.key = "chapter:2:27";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 25;
                item.rewardType = "Coin";
                item.rewardValue = "1250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:28";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 26;
                item.rewardType = "Coin";
                item.rewardValue = "1300";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 29 asks for value 27 and pays "1350", two below its index.
                item = new ConfigTask();
                item.key = "chapter:2:29";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 27;
                item.rewardType = "Coin";
                item.rewardValue = "1350";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:30";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 28;
                item.rewardType = "Coin";
                item.rewardValue = "1400";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 31 asks for value 29 and pays "1450".
                item = new ConfigTask();
                item.key = "chapter:2:31";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 29;
                item.rewardType = "Coin";
                item.rewardValue = "1450";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:32";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 30;
                item.rewardType = "Coin";
                item.rewardValue = "1500";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 32 and 33 share value 30 and "1500": 33 + 1 − floor(32 / 8) = 30.
                item.key = "chapter:2:33";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 30;
                item.rewardType = "Coin";
                item.rewardValue = "1500";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:34";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 31;
                item.rewardType = "Coin";
                item.rewardValue = "1550";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 35 asks for value 32 and pays "1600".
                item = new ConfigTask();
                item.key = "chapter:2:35";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 32;
                item.rewardType = "Coin";
                item.rewardValue = "1600";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:36";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 33;
                item.rewardType = "Coin";
                item.rewardValue = "1650";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 37 asks for value 34 and pays "1700".
                item = new ConfigTask();
                item.key = "chapter:2:37";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 34;
                item.rewardType = "Coin";
                item.rewardValue = "1700";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:38";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 35;
                item.rewardType = "Coin";
                item.rewardValue = "1750";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 39 asks for value 36 and pays "1800": 39 + 1 − floor(38 / 8) = 36.
                item = new ConfigTask();
                item.key = "chapter:2:39";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 36;
                item.rewardType = "Coin";
                item.rewardValue = "1800";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:40";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 37;
                item.rewardType = "Coin";
                item.rewardValue = "1850";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 40 and 41 share value 37 and "1850": 41 + 1 − floor(40 / 8) = 37.
                item.key = "chapter:2:41";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 37;
                item.rewardType = "Coin";
                item.rewardValue = "1850";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:42";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 38;
                item.rewardType = "Coin";
                item.rewardValue = "1900";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:43";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 39;
                item.rewardType = "Coin";
                item.rewardValue = "1950";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 44 asks for value 40 and pays "2000".
                item = new ConfigTask();
                item.key = "chapter:2:44";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 40;
                item.rewardType = "Coin";
                item.rewardValue = "2000";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:45";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 41;
                item.rewardType = "Coin";
                item.rewardValue = "2050";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 46 asks for value 42 and pays "2100".
                item = new ConfigTask();
                item.key = "chapter:2:46";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 42;
                item.rewardType = "Coin";
                item.rewardValue = "2100";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:47";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 43;
                item.rewardType = "Coin";
                item.rewardValue = "2150";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:48";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 44;
                item.rewardType = "Coin";
                item.rewardValue = "2200";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 48 and 49 share value 44 and "2200", the sixth repeat of chapter 2.
                item.key = "chapter:2:49";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 44;
                item.rewardType = "Coin";
                item.rewardValue = "2200";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:50";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 45;
                item.rewardType = "Coin";
                item.rewardValue = "2250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:51";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 46;
                item.rewardType = "Coin";
                item.rewardValue = "2300";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 52 asks for value 47 and pays "2350".
                item = new ConfigTask();
                item.key = "chapter:2:52";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 47;
                item.rewardType = "Coin";
                item.rewardValue = "2350";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:53";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 48;
                item.rewardType = "Coin";
                item.rewardValue = "2400";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 54 asks for value 49, the first target in chapter 2 above chapter 1's
                // highest of 48; it pays "2450".
                item = new ConfigTask();
                item.key = "chapter:2:54";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 49;
                item.rewardType = "Coin";
                item.rewardValue = "2450";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:55";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 50;
                item.rewardType = "Coin";
                item.rewardValue = "2500";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 56 asks for value 51 and pays "2550", and task 57 below repeats both.
                item = new ConfigTask();
                item.key = "chapter:2:56";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 51;
                item.rewardType = "Coin";
                item.rewardValue = "2550";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 56 and 57 share value 51 and "2550": 57 + 1 − floor(56 / 8) = 51.
                item.key = "chapter:2:57";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 51;
                item.rewardType = "Coin";
                item.rewardValue = "2550";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:58";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 52;
                item.rewardType = "Coin";
                item.rewardValue = "2600";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:59";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 53;
                item.rewardType = "Coin";
                item.rewardValue = "2650";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 60 asks for value 54 and pays "2700".
                item = new ConfigTask();
                item.key = "chapter:2:60";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 54;
                item.rewardType = "Coin";
                item.rewardValue = "2700";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:61";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 55;
                item.rewardType = "Coin";
                item.rewardValue = "2750";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:62";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 56;
                item.rewardType = "Coin";
                item.rewardValue = "2800";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 63 asks for value 57 and pays "2850".
                item = new ConfigTask();
                item.key = "chapter:2:63";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 57;
                item.rewardType = "Coin";
                item.rewardValue = "2850";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:64";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 58;
                item.rewardType = "Coin";
                item.rewardValue = "2900";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 64 and 65 share value 58 and "2900": 65 + 1 − floor(64 / 8) = 58.
                item.key = "chapter:2:65";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 58;
                item.rewardType = "Coin";
                item.rewardValue = "2900";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:66";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 59;
                item.rewardType = "Coin";
                item.rewardValue = "2950";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 67 asks for value 60 and pays "3000".
                item = new ConfigTask();
                item.key = "chapter:2:67";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 60;
                item.rewardType = "Coin";
                item.rewardValue = "3000";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:68";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 61;
                item.rewardType = "Coin";
                item.rewardValue = "3050";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:69";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 62;
                item.rewardType = "Coin";
                item.rewardValue = "3100";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 70 asks for value 63 and pays "3150".
                item = new ConfigTask();
                item.key = "chapter:2:70";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 63;
                item.rewardType = "Coin";
                item.rewardValue = "3150";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:71";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 64;
                item.rewardType = "Coin";
                item.rewardValue = "3200";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:72";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 65;
                item.rewardType = "Coin";
                item.rewardValue = "3250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 72 and 73 share value 65 and "3250", the ninth repeat of chapter 2.
                item.key = "chapter:2:73";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 65;
                item.rewardType = "Coin";
                item.rewardValue = "3250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:74";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 66;
                item.rewardType = "Coin";
                item.rewardValue = "3300";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:75";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 67;
                item.rewardType = "Coin";
                item.rewardValue = "3350";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 76 asks for value 68 and pays "3400".
                item = new ConfigTask();
                item.key = "chapter:2:76";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 68;
                item.rewardType = "Coin";
                item.rewardValue = "3400";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:77";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 69;
                item.rewardType = "Coin";
                item.rewardValue = "3450";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:78";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 70;
                item.rewardType = "Coin";
                item.rewardValue = "3500";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 79 asks for value 71 and pays "3550".
                item = new ConfigTask();
                item.key = "chapter:2:79";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 71;
                item.rewardType = "Coin";
                item.rewardValue = "3550";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:2:80";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 72;
                item.rewardType = "Coin";
                item.rewardValue = "3600";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // This is the last chapter 2 task: index 81 repeats value 72 and "3600" from task
                // 80, and 81 + 1 − floor(80 / 8) = 72. Chapter 2's values add up to 3032, so its
                // rewardValue numbers sum to 3032 × 50 = 151600.
                item.key = "chapter:2:81";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 72;
                item.rewardType = "Coin";
                item.rewardValue = "3600";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Chapter 3's 81 entries match chapter 2's index by index: same values, same
                // rewards, same repeats at 9, 17 … 81. Only the middle key segment differs, so
                // Lis("chapter", 3) and Lis("chapter", 2) return lists of equal length with equal
                // targets.
                item.key = "chapter:3:1";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 2;
                item.rewardType = "Coin";
                item.rewardValue = "100";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:2";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 3;
                item.rewardType = "Coin";
                item.rewardValue = "150";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 3 of chapter 3 asks for value 4 and pays "200".
                item = new ConfigTask();
                item.key = "chapter:3:3";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 4;
                item.rewardType = "Coin";
                item.rewardValue = "200";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:4";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 5;
                item.rewardType = "Coin";
                item.rewardValue = "250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:5";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 6;
                item.rewardType = "Coin";
                item.rewardValue = "300";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 6 asks for value 7 and pays "350", as task 6 of chapter 2 does.
                item = new ConfigTask();
                item.key = "chapter:3:6";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 7;
                item.rewardType = "Coin";
                item.rewardValue = "350";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:7";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 8;
                item.rewardType = "Coin";
                item.rewardValue = "400";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:8";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 9;
                item.rewardType = "Coin";
                item.rewardValue = "450";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 8 and 9 share value 9 and "450", chapter 3's first repeat.
                item.key = "chapter:3:9";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 9;
                item.rewardType = "Coin";
                item.rewardValue = "450";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:10";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 10;
                item.rewardType = "Coin";
                item.rewardValue = "500";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 11 asks for value 11 and pays "550".
                item = new ConfigTask();
                item.key = "chapter:3:11";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 11;
                item.rewardType = "Coin";
                item.rewardValue = "550";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:12";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 12;
                item.rewardType = "Coin";
                item.rewardValue = "600";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:13";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 13;
                item.rewardType = "Coin";
                item.rewardValue = "650";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 14 asks for value 14 and pays "700".
                item = new ConfigTask();
                item.key = "chapter:3:14";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 14;
                item.rewardType = "Coin";
                item.rewardValue = "700";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:15";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 15;
                item.rewardType = "Coin";
                item.rewardValue = "750";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:16";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 16;
                item.rewardType = "Coin";
                item.rewardValue = "800";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 16 and 17 share value 16 and "800".
                item.key = "chapter:3:17";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 16;
                item.rewardType = "Coin";
                item.rewardValue = "800";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:18";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 17;
                item.rewardType = "Coin";
                item.rewardValue = "850";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 19 asks for value 18 and pays "900".
                item = new ConfigTask();
                item.key = "chapter:3:19";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 18;
                item.rewardType = "Coin";
                item.rewardValue = "900";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:20";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 19;
                item.rewardType = "Coin";
                item.rewardValue = "950";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:21";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 20;
                item.rewardType = "Coin";
                item.rewardValue = "1000";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 22 asks for value 21 and pays "1050".
                item = new ConfigTask();
                item.key = "chapter:3:22";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 21;
                item.rewardType = "Coin";
                item.rewardValue = "1050";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:23";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 22;
                item.rewardType = "Coin";
                item.rewardValue = "1100";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:24";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 23;
                item.rewardType = "Coin";
                item.rewardValue = "1150";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 24 and 25 share value 23 and "1150".
                item.key = "chapter:3:25";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 23;
                item.rewardType = "Coin";
                item.rewardValue = "1150";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:26";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 24;
                item.rewardType = "Coin";
                item.rewardValue = "1200";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:27";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 25;
                item.rewardType = "Coin";
                item.rewardValue = "1250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 28 asks for value 26 and pays "1300".
                item = new ConfigTask();
                item.key = "chapter:3:28";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 26;
                item.rewardType = "Coin";
                item.rewardValue = "1300";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:29";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 27;
                item.rewardType = "Coin";
                item.rewardValue = "1350";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 30 asks for value 28 and pays "1400".
                item = new ConfigTask();
                item.key = "chapter:3:30";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 28;
                item.rewardType = "Coin";
                item.rewardValue = "1400";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:31";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 29;
                item.rewardType = "Coin";
                item.rewardValue = "1450";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:32";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 30;
                item.rewardType = "Coin";
                item.rewardValue = "1500";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 32 and 33 share value 30 and "1500".
                item.key = "chapter:3:33";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 30;
                item.rewardType = "Coin";
                item.rewardValue = "1500";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:34";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 31;
                item.rewardType = "Coin";
                item.rewardValue = "1550";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:35";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 32;
                item.rewardType = "Coin";
                item.rewardValue = "1600";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 36 asks for value 33 and pays "1650".
                item = new ConfigTask();
                item.key = "chapter:3:36";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 33;
                item.rewardType = "Coin";
                item.rewardValue = "1650";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:37";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 34;
                item.rewardType = "Coin";
                item.rewardValue = "1700";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 38 asks for value 35 and pays "1750".
                item = new ConfigTask();
                item.key = "chapter:3:38";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 35;
                item.rewardType = "Coin";
                item.rewardValue = "1750";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:39";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 36;
                item.rewardType = "Coin";
                item.rewardValue = "1800";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:40";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 37;
                item.rewardType = "Coin";
                item.rewardValue = "1850";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 40 and 41 share value 37 and "1850".
                item.key = "chapter:3:41";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 37;
                item.rewardType = "Coin";
                item.rewardValue = "1850";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:42";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 38;
                item.rewardType = "Coin";
                item.rewardValue = "1900";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:43";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 39;
                item.rewardType = "Coin";
                item.rewardValue = "1950";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 44 asks for value 40 and pays "2000".
                item = new ConfigTask();
                item.key = "chapter:3:44";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 40;
                item.rewardType = "Coin";
                item.rewardValue = "2000";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:45";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 41;
                item.rewardType = "Coin";
                item.rewardValue = "2050";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 46 asks for value 42 and pays "2100".
                item = new ConfigTask();
                item.key = "chapter:3:46";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 42;
                item.rewardType = "Coin";
                item.rewardValue = "2100";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:47";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 43;
                item.rewardType = "Coin";
                item.rewardValue = "2150";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:48";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 44;
                item.rewardType = "Coin";
                item.rewardValue = "2200";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 48 and 49 share value 44 and "2200".
                item.key = "chapter:3:49";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 44;
                item.rewardType = "Coin";
                item.rewardValue = "2200";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:50";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 45;
                item.rewardType = "Coin";
                item.rewardValue = "2250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:51";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 46;
                item.rewardType = "Coin";
                item.rewardValue = "2300";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:52";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 47;
                item.rewardType = "Coin";
                item.rewardValue = "2350";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 53 asks for value 48 and pays "2400", the same target as chapter 1's last
                // task.
                item = new ConfigTask();
                item.key = "chapter:3:53";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 48;
                item.rewardType = "Coin";
                item.rewardValue = "2400";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:54";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 49;
                item.rewardType = "Coin";
                item.rewardValue = "2450";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 55 asks for value 50 and pays "2500".
                item = new ConfigTask();
                item.key = "chapter:3:55";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 50;
                item.rewardType = "Coin";
                item.rewardValue = "2500";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:56";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 51;
                item.rewardType = "Coin";
                item.rewardValue = "2550";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 56 and 57 share value 51 and "2550".
                item.key = "chapter:3:57";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 51;
                item.rewardType = "Coin";
                item.rewardValue = "2550";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:58";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 52;
                item.rewardType = "Coin";
                item.rewardValue = "2600";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:59";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 53;
                item.rewardType = "Coin";
                item.rewardValue = "2650";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 60 asks for value 54 and pays "2700".
                item = new ConfigTask();
                item.key = "chapter:3:60";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 54;
                item.rewardType = "Coin";
                item.rewardValue = "2700";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:61";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 55;
                item.rewardType = "Coin";
                item.rewardValue = "2750";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:62";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 56;
                item.rewardType = "Coin";
                item.rewardValue = "2800";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 63 asks for value 57 and pays "2850".
                item = new ConfigTask();
                item.key = "chapter:3:63";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 57;
                item.rewardType = "Coin";
                item.rewardValue = "2850";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:64";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 58;
                item.rewardType = "Coin";
                item.rewardValue = "2900";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 64 and 65 share value 58 and "2900".
                item.key = "chapter:3:65";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 58;
                item.rewardType = "Coin";
                item.rewardValue = "2900";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:66";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 59;
                item.rewardType = "Coin";
                item.rewardValue = "2950";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:67";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 60;
                item.rewardType = "Coin";
                item.rewardValue = "3000";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 68 asks for value 61 and pays "3050".
                item = new ConfigTask();
                item.key = "chapter:3:68";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 61;
                item.rewardType = "Coin";
                item.rewardValue = "3050";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:69";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 62;
                item.rewardType = "Coin";
                item.rewardValue = "3100";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:70";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 63;
                item.rewardType = "Coin";
                item.rewardValue = "3150";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 71 asks for value 64 and pays "3200".
                item = new ConfigTask();
                item.key = "chapter:3:71";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 64;
                item.rewardType = "Coin";
                item.rewardValue = "3200";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:72";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 65;
                item.rewardType = "Coin";
                item.rewardValue = "3250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // Tasks 72 and 73 share value 65 and "3250".
                item.key = "chapter:3:73";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 65;
                item.rewardType = "Coin";
                item.rewardValue = "3250";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:74";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 66;
                item.rewardType = "Coin";
                item.rewardValue = "3300";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:75";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 67;
                item.rewardType = "Coin";
                item.rewardValue = "3350";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 76 asks for value 68 and pays "3400".
                item = new ConfigTask();
                item.key = "chapter:3:76";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 68;
                item.rewardType = "Coin";
                item.rewardValue = "3400";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:77";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 69;
                item.rewardType = "Coin";
                item.rewardValue = "3450";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:78";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 70;
                item.rewardType = "Coin";
                item.rewardValue = "3500";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                // Task 79 asks for value 71 and pays "3550".
                item = new ConfigTask();
                item.key = "chapter:3:79";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 71;
                item.rewardType = "Coin";
                item.rewardValue = "3550";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                item.key = "chapter:3:80";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 72;
                item.rewardType = "Coin";
                item.rewardValue = "3600";
                item.languageKey = "TaskTypeChapterLevel";
                msData.Add(item.key, item);

                item = new ConfigTask();
                // This is the last chapter 3 task: it repeats value 72 and "3600" from task 80,
                // and like chapter 2 its rewardValue numbers sum to 151600.
                item.key = "chapter:3:81";
                item.type = "ChapterLevel";
                item.targetValue = "";
                item.value = 72;
                item.rewardType = "Coin";
                item.rewardValue = "3600";
                item.languageKey = "TaskTypeChapterLevel";
                // The final Add brings msData to 223 entries: 61 in chapter 1 and 81 each in
                // chapters 2 and 3.
                msData.Add(item.key, item);
            }
            // Returns the shared dictionary itself. Lis and Tem call Dic only so that the table is
            // filled, then read msData directly.
            return msData;
        }
    }
}
