/*
 * Keeps one table of interface texts for the whole process, each entry pairing a text key with a
 * Chinese and an English string. Dic fills the shared static dictionary on its first call and
 * returns that same dictionary every time. Tem and Lis both call Dic first, so callers need no
 * setup step. Tem joins its arguments with colons and returns the exact match or null; Lis returns
 * every entry whose key begins with the given colon-separated parts. Texts come back unchanged,
 * with their {0} placeholders, escaped line breaks and angle-bracket tags.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Each instance is one text entry: a lookup key plus one string per language. The shown code
/// creates instances inside Dic and stores them in the static table, where the same objects are
/// handed out by every later lookup.
/// </summary>
public class ConfigLanguage
{
    /// <summary> 
    /// 根据key获取缓存数据集合！
    /// </summary>
    public static List<ConfigLanguage> Lis(params object[] keys)
    {
        // Returns all entries whose key begins with the given parts as whole colon-separated
        // segments. Each part goes through ToString and gets a trailing colon, so Lis("chapter")
        // searches for "chapter:" and Lis("chapter", 1) for "chapter:1:". Dic runs first so the
        // table is built before the scan; without it, a first call would search an empty
        // dictionary and get an empty list.
        Dic();
        // The prefix starts empty. Called with no arguments it stays empty, and every key starts
        // with an empty string, so Lis() returns every entry in the table.
        string key = "";
        //提取属性
        foreach (var item in keys)
        {
            // Every part is followed by a colon, including the last one. A null part throws here
            // because ToString is called on it. A number and its text form give the same prefix:
            // Lis("chapter", 2) and Lis("chapter", "2") both build "chapter:2:".
            key += item.ToString() + ":";
        }
        // A new list is built on every call, so callers may add to it or remove from it without
        // touching the cache. When nothing matches, the result is this empty list, not null.
        var data = new List<ConfigLanguage>();
        // Every entry is checked on every call, so the cost grows with the size of the table.
        // Results come out in the dictionary's enumeration order.
        foreach (var item in msData)
        {
            // A colon is added to the stored key before the test, so a match must end on a segment
            // boundary. For Lis("1") the prefix is "1:": key "1" is tested as "1:" and matches,
            // while "10" is tested as "10:" and does not. Lis("tutor", 1) builds "tutor:1:", which
            // "tutor:1Name:" does not start with, so that call returns no tutor entries. This
            // one-argument StartsWith compares using the current culture's rules.
            if ((item.Key.ToString() + ":").StartsWith(key))
            {
                // The cached object itself goes into the list, not a copy. A change made through a
                // returned item is therefore seen by every later Tem or Lis call.
                data.Add(item.Value);
            }
        }
        return data;
    }
    /// <summary> 获取配置的字典，如果未缓存将加载进行缓存，返回！ key=id;</summary>
    public static Dictionary<string, ConfigLanguage> Dic()
    {
        // Builds the table on the first call and returns it; later calls skip straight to the
        // return. The result is the static dictionary itself, so anything a caller adds, removes
        // or replaces in it changes what Tem and Lis return afterwards. The block must run at most
        // once: a second run would throw, because Dictionary.Add rejects a key that is already
        // present.
        if (!msIsInit)
        {
            // The flag is set before any entry is added. If one of the Add calls below throws, the
            // flag stays set, and later calls skip this block and return only the entries added
            // before the exception.
            msIsInit = true;
            // One variable is reused for every entry. Each block assigns it a new object, fills it
            // and adds it, so the next assignment does not touch the entry already stored in the
            // dictionary.
            ConfigLanguage data;
            //此功能暂未开放
            data = new ConfigLanguage();
            // Every entry is built the same way: the key field is set first and then reused as the
            // dictionary key, so the stored key and the field agree when the entry is added. A new
            // entry needs a key used nowhere else in this method. Otherwise Add throws an
            // ArgumentException, which reaches whichever public method triggered the build, and
            // the table is left incomplete.
            data.key = "1";
            data.Chinese = "此功能暂未开放！";
            data.English = "This function is not available yet!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Numeric keys are stored as text, so Tem(2) and Tem("2") both reach this entry: the
            // integer goes through ToString before the lookup. Default dictionary keys compare
            // ordinally, so "2" and "02" are different keys.
            data.key = "2";
            data.Chinese = "价格";
            data.English = "Price";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "3";
            data.Chinese = "速度";
            data.English = "Speed";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "4";
            data.Chinese = "设备";
            data.English = "Equip";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "5";
            data.Chinese = "升级";
            data.English = "LEVEL UP";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // This entry holds the same two texts as the one just before it, under its own key.
            // Each key is looked up independently, so editing one entry leaves the other as it is.
            data.key = "6";
            data.Chinese = "升级";
            data.English = "LEVEL UP";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "7";
            data.Chinese = "经验不足！";
            data.English = "Inexperienced!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "8";
            data.Chinese = "管理";
            data.English = "MANAGE";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "9";
            data.Chinese = "师傅";
            data.English = "MASTER";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "10";
            data.Chinese = "弟子";
            data.English = "DISCIPLE";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "11";
            data.Chinese = "武馆";
            data.English = "CLUB";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Both language fields hold the same symbol here, so either field gives the same text.
            // Both fields are still filled, as in every other entry.
            data.key = "12";
            data.Chinese = "+";
            data.English = "+";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "13";
            data.Chinese = "队列";
            data.English = "Queue";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "14";
            data.Chinese = "招揽弟子";
            data.English = "Recruit disciples";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "15";
            data.Chinese = "饮料机";
            data.English = "Vending Machines";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "16";
            data.Chinese = "休息区";
            data.English = "Rest Area";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "17";
            data.Chinese = "雕像";
            data.English = "Statue";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "18";
            data.Chinese = "不要重复切换！";
            data.English = "Do not repeat switching!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // {0} marks where a value goes in. This class stores the marker and never fills it.
            // With string.Format, "Lv.{0} Unlock" and 5 give "Lv.5 Unlock"; the Chinese text has
            // its marker at the start instead, so the value's position differs per language.
            data.key = "19";
            data.Chinese = "{0}级解锁";
            data.English = "Lv.{0} Unlock";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "20";
            data.Chinese = "最大";
            data.English = "MAX";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // A word key sits among the numbered keys. Insertion order has no effect on Tem, which
            // looks keys up directly, and Lis matches by prefix rather than by position.
            data.key = "notGet";
            data.Chinese = "领取失败！";
            data.English = "Failed to claim";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "21";
            data.Chinese = "解锁失败！";
            data.English = "Failed to unlock";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "22";
            data.Chinese = "升级失败！";
            data.English = "Failed to upgrade";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "23";
            data.Chinese = "排队：当前人数{0}";
            data.English = "Queue:  {0}";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "24";
            data.Chinese = "招揽速度：+{0}%";
            // The English text has an escaped line break after the colon that the Chinese text
            // lacks. The same slot can therefore show one line in Chinese and two in English.
            data.English = "Recruit Disciples: \n+{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "25";
            data.Chinese = "饮料机额外收入：+{0}";
            data.English = "Revenue: \n+{0}";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "26";
            data.Chinese = "额外速度提升：+{0}%";
            data.English = "Extra Speed: \n+{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "27";
            data.Chinese = "饮料机收入提升：+{0}%";
            data.English = "Extra Vending Revenue: +{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "28";
            data.Chinese = "已经达到最大等级！";
            data.English = "Level Max!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "29";
            data.Chinese = "清理本地存档数据";
            data.English = "Clean up local archived data";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "30";
            // Both texts carry an escaped newline, so each is returned as two lines. The break is
            // part of the stored string, not something added at display time.
            data.Chinese = "确定清理本地存档数据？！\n此操作将会自动关闭游戏。";
            data.English = "Are you sure to clean up local archived data?!\nThis action will automatically close the game.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "31";
            data.Chinese = "确定";
            data.English = "Ok";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "32";
            data.Chinese = "取消";
            data.English = "Cancel";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "33";
            data.Chinese = "世界地图";
            data.English = "World Map";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Keys with a colon form groups that Lis can fetch together. Lis("chapter") builds
            // "chapter:" and returns the five chapter entries. Tem("chapter", 3) joins to
            // "chapter:3" and returns the entry whose English text is "Village".
            data.key = "chapter:1";
            data.Chinese = "唐人街";
            data.English = "Chinatown";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "chapter:2";
            data.Chinese = "商务区";
            data.English = "CBD";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "chapter:3";
            data.Chinese = "乡村";
            data.English = "Village";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "chapter:4";
            data.Chinese = "赛伯朋克城市";
            data.English = "Cyberpunk City";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "chapter:5";
            data.Chinese = "星际空间站";
            data.English = "Space Station";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "34";
            data.Chinese = "盈利能力:";
            data.English = "Profit:";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "35";
            data.Chinese = "完成建设:";
            data.English = "FULL UPGRADES:";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "36";
            data.Chinese = "通关奖励";
            data.English = "Reward：";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "37";
            data.Chinese = "成功解锁{0}";
            data.English = "Unlock succeeded{0}";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "38";
            data.Chinese = "{0} 升级";
            data.English = "{0} Upgrade";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Tutor keys share the prefix "tutor:", but the number and the field suffix form one
            // segment, as in "tutor:1Name". Tem("tutor", "1Name") rebuilds that key. Tem("tutor",
            // 1) gives "tutor:1", which is not stored, so it returns null. Lis("tutor") returns
            // all eighteen tutor entries: a name, a description and a param for each of six
            // tutors.
            data.key = "tutor:1Name";
            data.Chinese = "布鲁斯";
            data.English = "Bruce";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "tutor:2Name";
            data.Chinese = "爆炸头";
            data.English = "Afro";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "tutor:3Name";
            data.Chinese = "熊猫";
            data.English = "Panda";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "tutor:4Name";
            data.Chinese = "隆";
            data.English = "Ryu";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "tutor:5Name";
            data.Chinese = "李小龙";
            data.English = "Bruce";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "tutor:6Name";
            data.Chinese = "李小龙";
            data.English = "Bruce";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Actor keys follow the same "actor:<number><field>" shape, with ten of each field, so
            // Lis("actor") returns thirty entries. Lis("actor:1") treats the whole text as one
            // part and builds "actor:1:". No stored key has a colon right after the number, so
            // that call matches nothing.
            data.key = "actor:1Name";
            data.Chinese = "小镇青年";
            data.English = "City boy";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:2Name";
            data.Chinese = "乡村女孩";
            data.English = "Uptown girl";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:3Name";
            data.Chinese = "家庭主妇";
            data.English = "Housewife";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:4Name";
            data.Chinese = "商务精英";
            data.English = "Business man";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:5Name";
            data.Chinese = "时髦少女";
            data.English = "Trendy girl";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:6Name";
            data.Chinese = "宅男";
            data.English = "Geek";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:7Name";
            data.Chinese = "老先生";
            data.English = "Old man";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:8Name";
            data.Chinese = "老太太";
            data.English = "Old lady";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:9Name";
            data.Chinese = "机器人";
            data.English = "Robot";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // The number is not a separate segment, so a prefix cannot tell actor 1 apart from
            // actor 10. Each entry is reached by its full key, through Tem("actor", "10Name") or a
            // Lis call whose last part ends with the field name.
            data.key = "actor:10Name";
            data.Chinese = "生化人";
            data.English = "Manborg";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // The English text has an escaped line break that the Chinese text lacks. The
            // description entries are looked up the same way as the names, for example
            // Tem("tutor", "1Description").
            data.key = "tutor:1Description";
            data.Chinese = "离线持续授课";
            data.English = "Business will continue\nduring offline";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "tutor:2Description";
            data.Chinese = "饮料机额外收入提升";
            data.English = "Extra \nVending Machine Revenue";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "tutor:3Description";
            data.Chinese = "弟子练习速度提升";
            data.English = "Extra Speed Rate";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "tutor:4Description";
            data.Chinese = "额外价格提升";
            data.English = "Extra Price Rate";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "tutor:5Description";
            data.Chinese = "无";
            data.English = "no";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "tutor:6Description";
            data.Chinese = "无";
            data.English = "no";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:1Description";
            data.Chinese = "学员1的说明";
            data.English = "Student 1's instructions";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:2Description";
            data.Chinese = "学员2的说明";
            data.English = "Student 2's instructions";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:3Description";
            data.Chinese = "学员3的说明";
            data.English = "Student 3's instructions";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:4Description";
            data.Chinese = "学员4的说明";
            data.English = "Student 4's instructions";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:5Description";
            data.Chinese = "学员5的说明";
            data.English = "Student 5's instructions";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:6Description";
            data.Chinese = "学员6的说明";
            data.English = "Student 6's instructions";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:7Description";
            data.Chinese = "学员7的说明";
            data.English = "Student 7's instructions";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:8Description";
            data.Chinese = "学员8的说明";
            data.English = "Student 8's instructions";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:9Description";
            data.Chinese = "学员9的说明";
            data.English = "Student 9's instructions";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:10Description";
            data.Chinese = "学员10的说明";
            data.English = "Student 10's instructions";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // The <size=50> tags are part of the stored text and are returned unchanged by Tem and
            // Lis; whatever displays the string decides how they are read. Formatting the English
            // text with 30 through string.Format gives "30<size=50>min</size>".
            data.key = "tutor:1Param";
            data.Chinese = "{0}<size=50>分钟</size>";
            data.English = "{0}<size=50>min</size>";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // A percent sign outside the braces is plain text in composite formatting, so "{0}%"
            // with 25 gives "25%". Both languages hold the same text for this key and the ones
            // after it.
            data.key = "tutor:2Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "tutor:3Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "tutor:4Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "tutor:5Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "tutor:6Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Each actor param holds the same percent template as the tutor params. Each is still
            // a separate entry under its own key, so one can be changed without affecting the
            // others.
            data.key = "actor:1Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:2Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:3Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:4Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:5Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:6Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:7Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:8Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:9Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "actor:10Param";
            data.Chinese = "{0}%";
            data.English = "{0}%";
            msData.Add(data.key, data);
            
            data = new ConfigLanguage();
            data.key = "39";
            data.Chinese = "解锁";
            data.English = "Unlock";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "40";
            data.Chinese = "需要解锁：{0}";
            data.English = "Need to unlock:{0}";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "41";
            data.Chinese = "离线收益";
            data.English = "Offline Revenue";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // These keys have no colon, so Lis("turntableitem") builds "turntableitem:" and
            // matches none of them. Tem("turntableitem", 1) builds "turntableitem:1", which is
            // also absent. They are reached by passing the full key, as in Tem("turntableitem1").
            data.key = "turntableitem1";
            data.Chinese = "{0}<size=70>分钟</size>";
            // The size tag here uses 70, where the tutor param uses 50. Each entry carries its own
            // markup, so changing one leaves the other as it is.
            data.English = "{0}<size=70>min</size>";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "turntableitem2";
            data.Chinese = "+{0}";
            data.English = "+{0}";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "turntableitem3";
            data.Chinese = "{0}<size=70>分钟</size>";
            data.English = "{0}<size=70>min</size>";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "turntableitem4";
            data.Chinese = "+{0}";
            data.English = "+{0}";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "turntableitem5";
            data.Chinese = "{0}<size=70>分钟</size>";
            data.English = "{0}<size=70>min</size>";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "turntableitem6";
            data.Chinese = "+{0}";
            data.English = "+{0}";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "turntableitem7";
            data.Chinese = "{0}<size=70>分钟</size>";
            data.English = "{0}<size=70>min</size>";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "turntableitem8";
            data.Chinese = "领取";
            data.English = "Get";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "42";
            data.Chinese = "获得{0}颗钻石";
            data.English = "Get {0} diamonds!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "43";
            data.Chinese = "头奖";
            data.English = "JACKPOT";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "44";
            data.Chinese = "转动转盘，持续获得双倍收益，最高6小时。";
            data.English = "Spin the Lucky Wheel for double cash income,up to 6 hours.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "45";
            // The color tag is stored inside the text. In Chinese it wraps a longer phrase than in
            // English, so the highlighted span differs per language.
            data.Chinese = "转动{0}次转盘，获取<color=#FC00F2>一袋钻石</color>。";
            data.English = "Spin the Lucky Wheel {0} times for a bag of <color=#FC00F2>diamonds</color>.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "46";
            data.Chinese = "明天登录游戏领取奖励。";
            data.English = "Claim diamonds again tomorrow.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "47";
            data.Chinese = "领取";
            data.English = "Claim";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "48";
            data.Chinese = "收看视频转动转盘";
            data.English = "Watch a video to spin";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Two placeholders. string.Format("{0}h {1}m", 2, 5) gives "2h 5m", and the arguments
            // must come in index order. Passing fewer than two arguments makes string.Format throw
            // a FormatException.
            data.key = "49";
            data.Chinese = "{0}时 {1}分";
            data.English = "{0}h {1}m";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "50";
            data.Chinese = "点击太过频繁！";
            data.English = "Too many clicks!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // The same pair of texts appears under three keys in this run. Each key is
            // independent, so a lookup returns whichever entry its key names.
            data.key = "51";
            data.Chinese = "VIP赞助商";
            data.English = "VIP SPONSOR";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "52";
            data.Chinese = "速度×2";
            data.English = "Double Speed";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "53";
            data.Chinese = "经验×2";
            data.English = "Double Exp";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "54";
            data.Chinese = "VIP赞助商";
            data.English = "VIP SPONSOR";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "55";
            data.Chinese = "我们将向您提供";
            data.English = "We will reward you";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "56";
            data.Chinese = "免费获取加速训练";
            data.English = "Double speed for free";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "57";
            data.Chinese = "免费获取双倍经验";
            data.English = "Double exp for free";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "58";
            data.Chinese = "VIP赞助商";
            data.English = "VIP SPONSOR";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "59";
            data.Chinese = "加速训练";
            data.English = "Double Speed ";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "60";
            data.Chinese = "双倍经验";
            data.English = "Double Exp";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "61";
            data.Chinese = "网络不畅通";
            data.English = "Network failure";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "62";
            data.Chinese = "没有准备好视频";
            data.English = "Video is not ready";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "63";
            data.Chinese = "钻石";
            data.English = "Diamond";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "64";
            data.Chinese = "金币";
            data.English = "Cash";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "65";
            data.Chinese = "持续 {0} 秒";
            data.English = "in next {0} s";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "66";
            data.Chinese = "观看";
            data.English = "Watch now";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Word keys without a colon, looked up whole through Tem. The color tag wraps only the
            // highlighted words, and the placeholder comes after the closing tag, so the value is
            // shown without the highlight color.
            data.key = "AchievementTypeTurntableNumber";
            data.Chinese = "转动<color=#F9A804>幸运转盘</color>{0}次";
            data.English = "Spin <color=#F9A804> Lucky Wheel </color>{0} times.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "AchievementTypeWatchAdsNumber";
            data.Chinese = "观看<color=#F9A804>视频</color>{0}次";
            data.English = "Watch <color=#F9A804> Videos </color>{0} times.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "AchievementTypeUnlockTutor";
            data.Chinese = "解锁<color=#F9A804>师傅</color>{0}";
            data.English = "Unlock <color=#F9A804> master </color>{0}.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "AchievementTypeUnlockConsumer";
            data.Chinese = "解锁<color=#F9A804>弟子</color>{0}";
            data.English = "Unlock <color=#F9A804> disciple </color>{0}.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Three placeholders. string.Format with "A", 3 and 10 turns the English text into
            // "Upgrade Master <color=#F9A804>A</color> to level (3/10).". Fewer than three
            // arguments makes string.Format throw a FormatException.
            data.key = "AchievementTypeUpgradeTutor";
            data.Chinese = "升级师傅<color=#F9A804>{0}</color>至（{1}/{2}）级";
            data.English = "Upgrade Master <color=#F9A804>{0}</color> to level ({1}/{2}).";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "AchievementTypeUpgradeConsumer";
            data.Chinese = "升级弟子<color=#F9A804>{0}</color>至（{1}/{2}）级";
            data.English = "Upgrade Disciple <color=#F9A804>{0}</color> to level ({1}/{2}).";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "AchievementTypeMiniGamesWinTimes";
            data.Chinese = "击败<color=#F9A804>脚帮忍者</color>共（{0}/{1}）次";
            data.English = "Defeat the <color=#F9A804>Foot Clan</color>  ({0}/{1}).";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Lis("TaskTypeItem1") builds "TaskTypeItem1:". Stored keys are tested with a colon
            // added, so "TaskTypeItem1" matches and "TaskTypeItem101" does not. Without that added
            // colon, a prefix could run into a longer number.
            data.key = "TaskTypeItem101";
            data.Chinese = "将<color=#F9A804>价格</color>升级到（{0}/{1}）级";
            data.English = "Upgrade <color=#F9A804> Price </color> to level ({0}/{1}).";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "TaskTypeItem102";
            data.Chinese = "将<color=#F9A804>速度</color>升级到（{0}/{1}）级";
            data.English = "Upgrade <color=#F9A804> Speed </color> to level ({0}/{1}).";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "TaskTypeItem103";
            data.Chinese = "将<color=#F9A804>设备</color>升级到（{0}/{1}）级";
            data.English = "Upgrade <color=#F9A804> Equip </color>to level ({0}/{1}).";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "TaskTypeChapterLevel";
            data.Chinese = "将<color=#F9A804>武馆</color>等级提升到（{0}/{1}）级";
            data.English = "Upgrade <color=#F9A804> Level </color>to level ({0}/{1}).";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // These keys end in a bare number with no colon. Each one is reached by its full key
            // through Tem, for example Tem("TaskTypeItem3").
            data.key = "TaskTypeItem1";
            data.Chinese = "<color=#F9A804>队列</color>升级到（{0}/{1}）级";
            data.English = "Upgrade the<color=#F9A804> Queue </color>  ({0}/{1}) times.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "TaskTypeItem2";
            data.Chinese = "将<color=#F9A804>招揽弟子</color>升级到（{0}/{1}）级";
            data.English = "Upgrade the<color=#F9A804>Recruit disciples</color> ({0}/{1}) times.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "TaskTypeItem3";
            data.Chinese = "将<color=#F9A804>饮料机</color>升级到（{0}/{1}）级";
            data.English = "Upgrade the <color=#F9A804> Vending machine </color> ({0}/{1} times.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "TaskTypeItem4";
            data.Chinese = "将<color=#F9A804>休息区</color>升级到（{0}/{1}）级";
            data.English = "Upgrade the <color=#F9A804> Rest area </color> ({0}/{1}) times.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "TaskTypeItem5";
            data.Chinese = "升级<color=#F9A804>雕像</color>到（{0}/{1}）级";
            data.English = "Upgrade the <color=#F9A804> Statue </color> ({0}/{1}) times.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "UIAchievementTitle";
            data.Chinese = "成就";
            data.English = "ACHIEVEMENT";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "UIAchievementItemBtnName";
            data.Chinese = "完成";
            data.English = "COMPLETE";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "SettingUITitle";
            data.Chinese = "设置";
            data.English = "SETTING";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Short word keys. Dictionary keys compare case by case, so "On" and "on" would be
            // different entries.
            data.key = "On";
            data.Chinese = "开";
            data.English = "ON";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "Off";
            data.Chinese = "关";
            data.English = "OFF";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Keys in this group are lower case. A lookup has to use the exact spelling, because
            // "sound" and "Sound" are different keys.
            data.key = "haptic";
            data.Chinese = "震动";
            data.English = "HAPTIC";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "sound";
            data.Chinese = "音效";
            data.English = "SOUND";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "music";
            data.Chinese = "背景音乐";
            data.English = "MUSIC";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "AddCoinName";
            data.Chinese = "添加金币与经验";
            data.English = "Add gold and experience";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "AddTokenName";
            data.Chinese = "添加钻石";
            data.English = "Add the diamond";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "UnlockNextChapterName";
            data.Chinese = "解锁下一个场景";
            data.English = "Unlock the next scene";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "UpgradeLevelName";
            data.Chinese = "升级当前场景等级";
            data.English = "Upgrade the current scene level";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "SwitchLanguage";
            data.Chinese = "切换语言版本";
            data.English = "Switch language version";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // The placeholder is filled with whatever value the caller passes. This class does not
            // convert between languages, so the inserted value appears exactly as given.
            data.key = "SwitchLanguageMessage";
            data.Chinese = "确定切换为{0}语言！";
            data.English = "Make sure to switch to {0} language!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "OpenLogError";
            data.Chinese = "打开日志显示界面";
            data.English = "OpenLogError";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Guide keys are one segment with the number attached, so Lis("GuideIndex") builds
            // "GuideIndex:" and returns none of them. Each guide line is fetched by its full key,
            // such as Tem("GuideIndex3").
            data.key = "GuideIndex1";
            data.Chinese = "嗨，谢谢你愿意接手这家武馆。\n我是布鲁斯，很高兴见到你。";
            data.English = "Hey, thank you for buying Kung Fu Club. \nI'm Brunce, nice to meet you.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "GuideIndex2";
            data.Chinese = "别担心，让我来帮助你一起经营它。";
            data.English = "Let's run it together.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "GuideIndex3";
            data.Chinese = "首先，我们需要购置更多的器材。";
            data.English = "First, we need to get more equipments.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "GuideIndex4";
            data.Chinese = "点击屏幕，加快训练的速度。";
            data.English = "Tap the screen to speed up";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "GuideIndex5";
            data.Chinese = "获得足够经验值，可以提升武馆等级。";
            data.English = "Get more EXPs to level up.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "GuideIndex6";
            data.Chinese = "点击获取自动加速效果。";
            data.English = "Tap the button to speed up. ";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "GuideIndex7";
            data.Chinese = "升级更多内容，全面提升武馆效益。";
            data.English = "Select more contents to improve the club.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // This entry holds, in one string joined by an escaped newline, the texts of
            // GuideIndex1 and GuideIndex2. The texts are copied rather than linked, so editing
            // either of those entries does not change this one.
            data.key = "GuideIndex10";
            data.Chinese = "嗨，谢谢你愿意接手这家武馆。\n我是布鲁斯，很高兴见到你。\n别担心，让我来帮助你一起经营它。";
            data.English = "Hey, thank you for buying Kung Fu Club. \nI'm Brunce, nice to meet you.\nLet's run it together.";
            msData.Add(data.key, data);

            
            data = new ConfigLanguage();
            // The entries with keys 11 to 14 repeat the texts of keys 3 to 6. Each pair is stored
            // separately, so a change to one copy must be made to both if they are to stay alike.
            data.key = "GuideIndex11";
            data.Chinese = "首先，我们需要购置更多的器材。";
            data.English = "First, we need to get more equipments.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "GuideIndex12";
            data.Chinese = "点击屏幕，加快训练的速度。";
            data.English = "Tap the screen to speed up";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "GuideIndex13";
            data.Chinese = "获得足够经验值，可以提升武馆等级。";
            data.English = "Get more EXPs to level up.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "GuideIndex14";
            data.Chinese = "点击获取自动加速效果。";
            data.English = "Tap the button to speed up. ";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "GuideIndex15";
            data.Chinese = "辅助升级内容可提升更多武馆收益。\u00A0\n同时解锁更多学员和导师。";
            data.English = "All\u00A0boosters\u00A0can\u00A0increase\u00A0\nthe\u00A0revenue\u00A0after\u00A0upgrading.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "GuideIndex16";
            data.Chinese = "转动转盘可以获取双倍时长及钻石奖励。";
            data.English = "Spin\u00A0the\u00A0Lucky\u00A0Wheel\u00A0for\u00A0double\u00A0time\u00A0\nbonus\u00A0and\u00A0diamonds\u00A0rewards.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "GuideIndex17";
            data.Chinese = "看来有麻烦找上我们了，\n准备好击败那些来捣乱的人吧。";
            data.English = "It looks like the trouble is coming to us, \nnow get ready to fight!";
            msData.Add(data.key, data);
            
            data = new ConfigLanguage();
            // Insertion order does not matter for lookups, so this entry can come after
            // GuideIndex17 and still be found by Tem("GuideIndex8").
            data.key = "GuideIndex8";
            data.Chinese = "成功开启任务，引导你更好的经营武馆。";
            data.English = "The mission will guide you to make the club better.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // This is the only key with the "config:" prefix, so Lis("config") returns just this
            // entry, and Tem("config", "Free") rebuilds its key.
            data.key = "config:Free";
            data.Chinese = "免费";
            data.English = "Free";
            msData.Add(data.key, data);

            //城市未开放
            data = new ConfigLanguage();
            // A plain word key with no colon, found only by its exact full name. The two texts say
            // different things, so which one the player sees depends on which field is read.
            data.key = "NotOpenedChapter";
            data.Chinese = "正在规划新场景！";
            data.English = "Not available yet!";
            msData.Add(data.key, data);
            
            data = new ConfigLanguage();
            data.key = "chapterOutputParamValue";
            data.Chinese = "{0}/<size=50>秒</size>";
            // Formatting the English text with 120 gives "120/<size=50>s</size>". The size tag
            // shrinks only the unit, and the value stays in front of the slash.
            data.English = "{0}/<size=50>s</size>";
            msData.Add(data.key, data);
            
            data = new ConfigLanguage();
            data.key = "BtnName_extend";
            data.Chinese = "扩建";
            data.English = "Extend";
            msData.Add(data.key, data);
            
            data = new ConfigLanguage();
            data.key = "NetworkNotReachable";
            data.Chinese = "网络连接失败";
            data.English = "Internet connection lost, please check it out and try again...";
            msData.Add(data.key, data);
            
            data = new ConfigLanguage();
            // Four entries for one dialog share the "UIExitPopWindow" prefix. It is part of a
            // single segment, not a colon group, so Lis("UIExitPopWindow") matches none of them.
            data.key = "UIExitPopWindowTitle";
            data.Chinese = "提示";
            data.English = "Tips";
            msData.Add(data.key, data);
            
            data = new ConfigLanguage();
            data.key = "UIExitPopWindowContent";
            data.Chinese = "确认退出游戏？";
            data.English = "Exit the game?";
            msData.Add(data.key, data);
            
            data = new ConfigLanguage();
            data.key = "UIExitPopWindowExit";
            data.Chinese = "是";
            data.English = "ok";
            msData.Add(data.key, data);
            
            data = new ConfigLanguage();
            data.key = "UIExitPopWindowCancel";
            data.Chinese = "否";
            data.English = "cancel";
            msData.Add(data.key, data);
            
            
            data = new ConfigLanguage();
            // The placeholder takes the text to insert as given. Passing a text from another entry
            // means looking that entry up first and choosing its language field.
            data.key = "ChapterUnlockCondition";
            data.Chinese = "完成{0}的建设后解锁";
            data.English = "Complete {0} upgrading to unlock.";
            msData.Add(data.key, data);


            data = new ConfigLanguage();
            data.key = "loading";
            data.Chinese = "加载中...";
            data.English = "Loading...";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "GOTO";
            data.Chinese = "前往";
            data.English = "Go to";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // The last numeric key in the table. A new numeric key must not repeat any number
            // already used above, or Add throws while the table is being built.
            data.key = "67";
            data.Chinese = "您的位置";
            data.English = "Now here";
            msData.Add(data.key, data);

            // 小游戏对话
            // 攻击对话
            data = new ConfigLanguage();
            // These keys use dots, not colons, so Lis treats each one as a single segment:
            // Lis("Eonji1") builds "Eonji1:" and matches none of them. They are reached by their
            // full text, as in Tem("Eonji1.1.1"). Tem("Eonji1", "1", "1") would build "Eonji1:1:1"
            // and return null.
            data.key = "Eonji1.1.1";
            data.Chinese = "看拳！";
            data.English = "Yo-ho!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji1.1.2";
            data.Chinese = "哎哟!";
            data.English = "Oops!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji1.1.3";
            data.Chinese = "喔哒！";
            data.English = "Hooray!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji1.2.1";
            data.Chinese = "我劈！";
            data.English = "Huh!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji1.2.2";
            data.Chinese = "好疼！";
            data.English = "Ouch!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji1.2.3";
            data.Chinese = "铁头功!";
            data.English = "Wahoo!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji1.3.1";
            data.Chinese = "木人桩!";
            data.English = "Gee!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji1.3.2";
            data.Chinese = "看脚！";
            data.English = "Gosh!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji1.3.3";
            data.Chinese = "嚯哈!";
            data.English = "Wow!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji1.4.1";
            data.Chinese = "铁沙掌!";
            data.English = "Hey!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji1.4.2";
            data.Chinese = "好烫！";
            data.English = "Ugh!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji1.4.3";
            data.Chinese = "哦啦!";
            data.English = "Whoa!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            // The second set of twelve, numbered the same way from 2.1.1 to 2.4.3.
            // Tem("Eonji2.4.3") reaches the last entry of this run.
            data.key = "Eonji2.1.1";
            data.Chinese = "看我!";
            data.English = "Ahem!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji2.1.2";
            data.Chinese = "哎呀！";
            data.English = "Eww…";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji2.1.3";
            data.Chinese = "小意思！";
            data.English = "Hurrah!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji2.2.1";
            data.Chinese = "看镖！";
            data.English = "Shoo!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji2.2.2";
            data.Chinese = "疼疼疼！";
            data.English = "Shoot!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji2.2.3";
            data.Chinese = "咻！";
            data.English = "Yeah!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji2.3.1";
            data.Chinese = "嚯！";
            data.English = "Yahoo!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji2.3.2";
            data.Chinese = "失误！";
            data.English = "Uh-oh!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji2.3.3";
            data.Chinese = "喔哒！";
            data.English = "Aha!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji2.4.1";
            data.Chinese = "看棍！";
            data.English = "Psst!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji2.4.2";
            data.Chinese = "嗯？";
            data.English = "Jesus!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji2.4.3";
            data.Chinese = "瞧好！";
            data.English = "Bravo!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            // The third set of twelve, from 3.1.1 to 3.4.3. Several English texts repeat ones in
            // earlier sets, but each is a separate entry under its own key.
            data.key = "Eonji3.1.1";
            data.Chinese = "嘿呀！";
            data.English = "Whoa!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji3.1.2";
            data.Chinese = "唔……";
            data.English = "Eww…";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji3.1.3";
            data.Chinese = "吼哟！";
            data.English = "Ahem!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji3.2.1";
            data.Chinese = "撑住！";
            data.English = "Yahoo!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji3.2.2";
            data.Chinese = "不行！";
            data.English = "Eww…";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji3.2.3";
            data.Chinese = "小意思！";
            data.English = "Hurrah!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji3.3.1";
            data.Chinese = "哦哟！";
            data.English = "Yeah!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji3.3.2";
            data.Chinese = "不小心！";
            data.English = "Ouch!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji3.3.3";
            data.Chinese = "看剑！";
            data.English = "Gee!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji3.4.1";
            data.Chinese = "嘿哈！";
            data.English = "Wahoo!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji3.4.2";
            data.Chinese = "危险！";
            data.English = "Ugh!";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "Eonji3.4.3";
            data.Chinese = "看我！";
            data.English = "Wow!";
            msData.Add(data.key, data);
            //反应查询
            data = new ConfigLanguage();
            // The key "Ok" differs in case from text elsewhere, and "No" is its own key. Lookups
            // need the exact spelling, because keys are compared case by case.
            data.key = "Ok";
            data.Chinese = "是";
            data.English = "OK";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "No";
            data.Chinese = "否";
            data.English = "NO";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "exitContent";
            data.Chinese = "临阵脱逃？";
            data.English = "Be a coward?";
            msData.Add(data.key, data);



            data = new ConfigLanguage();
            // Two result texts under plain word keys. Tem("gameWin") and Tem("gameOver") each
            // return one entry.
            data.key = "gameOver";
            data.Chinese = "失败";
            data.English = "Fail";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameWin";
            data.Chinese = "胜利";
            data.English = "Victory";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "miniGamesSurplus";
            data.Chinese = "剩余：";
            data.English = "Left:";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "clickStartGame";
            data.Chinese = "点击屏幕开始！";
            data.English = "Touch the screen to start!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Lis("gameStartDialogue_miniGames") returns all sixteen opening lines.
            // Lis("gameStartDialogue_miniGames", 1) builds "gameStartDialogue_miniGames:1:", which
            // matches entry 1 but not entries 10 to 16, because "gameStartDialogue_miniGames:10:"
            // does not start with it. Tem("gameStartDialogue_miniGames", 1) returns the same entry
            // directly.
            data.key = "gameStartDialogue_miniGames:1";
            data.Chinese = "是脚帮的忍者们！\n让我来对付他们。";
            data.English = "Those are the ninjas of the Foot Clan! \nLet me beat them.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:2";
            data.Chinese = "让他们见识一下！\n我们训练的成果。";
            data.English = "Let them see our results.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:3";
            data.Chinese = "是时候大展身手了！";
            data.English = "Show time!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:4";
            data.Chinese = "有人试图使用武力让人屈服。\n做出抗争吧。";
            data.English = "I hate using violence \nbut not this time.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:5";
            data.Chinese = "忍者们再度卷土重来？";
            data.English = "Ninjas are here again?";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:6";
            data.Chinese = "看来我们应该开始一段新旅程。";
            data.English = "We should start a new journey.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:7";
            data.Chinese = "不出所料，他们又出现了！";
            data.English = "Not surprising, they have appeared again!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:8";
            data.Chinese = "看看谁是这条街最强的崽！";
            data.English = "Who is the strongest person on this street!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:9";
            data.Chinese = "来得正好……\n我正想试试我的新招式。";
            data.English = "I want to teach you a lesson.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:10";
            data.Chinese = "不要破坏公物。";
            data.English = "I worry about destroying public property.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:11";
            data.Chinese = "据说他们开始把爪牙。\n伸向了更遥远的地方。";
            data.English = "I heard that the ninja started to move to more remote areas.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:12";
            data.Chinese = "风景真好，这让我精神百倍。";
            data.English = "The scenery is so good that it makes me feel energetic.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:13";
            data.Chinese = "你们好，我想告诉你们一个秘密……";
            data.English = "Hello i want to tell you a secret ...";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:14";
            data.Chinese = "好戏开始了！";
            data.English = "Grand opening!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:15";
            data.Chinese = "大战将至！";
            data.English = "The war is coming!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStartDialogue_miniGames:16";
            data.Chinese = "让我们彻底击溃他们。";
            data.English = "Defeat them completely.";
            msData.Add(data.key, data);

            // 通关对话

            data = new ConfigLanguage();
            // Sixteen closing lines, numbered 1 to 16 like the opening ones, so the same number
            // fetches one entry from each group. Lis("gameStopDialogue_miniGames") returns all
            // sixteen.
            data.key = "gameStopDialogue_miniGames:1";
            data.Chinese = "我想他们不会就此善罢甘休的。";
            data.English = "I don't think they will give up.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:2";
            data.Chinese = "或许……\n更大的危机正在接近。";
            data.English = "well done!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:3";
            data.Chinese = "干得漂亮！\n还没到懈怠的时候。";
            data.English = "Nice fight!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:4";
            data.Chinese = "他们应该意识到袭击我们是个错误。";
            data.English = "It is wrong to attack us.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:5";
            data.Chinese = "不管多少次，胜利的永远是我们。";
            data.English = "No matter how many times, victory is always us.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:6";
            data.Chinese = "或许我们可以……\n去一个新地方开设新武馆？";
            data.English = "Maybe we can go to a new place and open a new martial arts hall?";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:7";
            data.Chinese = "加紧训练，保护好所有人。";
            data.English = "Strengthen training to protect everyone.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:8";
            data.Chinese = "那必须是我。";
            data.English = "That must be me.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:9";
            data.Chinese = "或许我还能再改良一下我的招式。";
            data.English = "Maybe I can improve my martial arts level again.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:10";
            data.Chinese = "看来我的担心是多余的。";
            data.English = "It seems my worry is superfluous.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:11";
            data.Chinese = "或许下次我们可以主动出击。";
            data.English = "Maybe next time we can take the initiative.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:12";
            data.Chinese = "我变强了，但是我并没有变秃。";
            data.English = "I became stronger but not bald.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:13";
            data.Chinese = "其实我喜欢唱，跳，RAP。\n还有……";
            data.English = "Actually, I like singing, jumping and rap. and……";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:14";
            data.Chinese = "盛大落幕！";
            data.English = "Season finale!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:15";
            data.Chinese = "暴风雨前的宁静！";
            data.English = "Quietness before the storm!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "gameStopDialogue_miniGames:16";
            data.Chinese = "这一切远没有结束！";
            data.English = "It's far from over!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "notUnlock";
            data.Chinese = "未解锁";
            data.English = "Locked";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // An escaped newline separates the label from the inserted value in both languages, so
            // the value always starts on its own line.
            data.key = "miniGamesUnlockChapter";
            data.Chinese = "需要解锁\n{0}";
            data.English = "Unlock by\n{0}";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "miniGamesUnlockLevel";
            data.Chinese = "下一章节\n需要等级{0}";
            data.English = "Unlock by level {0}";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "miniGamesAllLevelsHaveBeenCompleted";
            data.Chinese = "未完待续";
            data.English = "To Be\nContinued";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "miniGamesOverBtnExit";
            data.Chinese = "回去练练";
            data.English = "I see...";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "miniGamesOver";
            data.Chinese = "你被脚帮的忍者打败！\n武馆亦因此蒙羞。";
            data.English = "You are defeated by the ninjas in the footclan! \nKungfu Club was also as hamed of this.";
            msData.Add(data.key, data);

            // 离线收益对话框

            data = new ConfigLanguage();
            data.key = "OfflineTopDescribe";
            data.Chinese = "在你离开期间，获得了...";
            data.English = "During your stay, gained...";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "OfflineTitleEarning";
            data.Chinese = "收入";
            data.English = "earning";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // The Chinese text uses the multiplication sign and the English text the letter x.
            // Formatting the English text with 2 gives "Get x2".
            data.key = "OfflineGetBtnContent";
            data.Chinese = "获取×{0}";
            data.English = "Get x{0}";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "OfflineTimeTitle";
            data.Chinese = "持续授课：";
            data.English = "The martial arts academy is open:";
            msData.Add(data.key, data);


            data = new ConfigLanguage();
            data.key = "OfflineCurTimeDesctibe";
            // The color tag here uses a color name instead of a hex value. The inserted value sits
            // inside the tag, so it is the part shown in that color.
            data.Chinese = "在您离开时，武馆持续授课 <color=red>{0}</color>。";
            data.English = "Your martial arts school has opened <color=red>{0}</color>.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "showOfflineData_Descripts";
            data.Chinese = "升级导师{0}，在您离线时间，武馆\n授课时间将会延长。";
            data.English = "Hire tutor {0}, during your offline time, the business hours will be extended.";
            msData.Add(data.key, data);
            data = new ConfigLanguage();
            data.key = "showOfflineData_BtnDescripts";
            data.Chinese = "此升级操作永久有效。";
            data.English = "This upgrade operation is permanent.";
            msData.Add(data.key, data);
            // 抽卡
            data = new ConfigLanguage();
            // Two button texts that differ only in the count written into them. The counts are
            // fixed text, not placeholders.
            data.key = "UIDrawACard_BtnName_Draw1";
            data.Chinese = "抽奖×1";
            data.English = "Draw x 1";
            msData.Add(data.key, data);
            
            data = new ConfigLanguage();
            data.key = "UIDrawACard_BtnName_Draw10";
            data.Chinese = "抽奖×10";
            data.English = "Draw x 10";
            msData.Add(data.key, data);
            
            data = new ConfigLanguage();
            data.key = "UIGetCardShow_NewGet";
            data.Chinese = "获得";
            data.English = "ACQUIRE";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "AdsTipsTitle";
            data.Chinese = "免费客人";
            data.English = "Free guests";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // One placeholder for a count. Formatting the English text with 3 gives "Watch a video
            // and 3 guests arrive at once!".
            data.key = "AdsTipsContent";
            data.Chinese = "观看一段视频，立即迎来{0}位客人！";
            data.English = "Watch a video and {0} guests arrive at once!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "UINewGameBottomBtnName_Left";
            data.Chinese = "经营";
            data.English = "Manage";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "UINewGameBottomBtnName_Right1";
            data.Chinese = "免费客人";
            data.English = "Free guests";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "UINewGameBottomBtnName_Right2";
            data.Chinese = "招揽客人";
            data.English = "Invite";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "SetAbTestType";
            data.Chinese = "AB测试类型";
            data.English = "AB test type";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "WatchAdsGetWashBathThingWindowTitle";
            data.Chinese = "免费洗浴用品";
            data.English = "Free bath supplies";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "NotGetWashBathThings";
            data.Chinese = "暂时没有可以领取的洗浴用品！";
            data.English = "No bath supplies can be given right now!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // These lower-case keys are separate from the numeric key "39", which holds the same
            // texts. The key's spelling and case decide which entry a lookup returns.
            data.key = "unlock";
            data.Chinese = "解锁";
            data.English = "Unlock";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "upgrade";
            data.Chinese = "升级";
            data.English = "Upgrade";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "use";
            data.Chinese = "使用";
            data.English = "Use";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "get";
            data.Chinese = "获取";
            data.English = "Get";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "NotEnoughToken";
            data.Chinese = "钻石不足！";
            data.English = "Not enough diamonds!";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Lis("equipment") returns the four entries in this group. Tem("equipment",
            // "ShowerName") rebuilds the first key. Each describe text has a placeholder in front,
            // so a name can be inserted ahead of the sentence.
            data.key = "equipment:ShowerName";
            data.Chinese = "淋浴";
            data.English = "Shower";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "equipment:ShowerDescribe";
            data.Chinese = "{0}：客人在这里洗澡，升级后换新款。";
            data.English = "{0}: guests wash here; upgrades bring a new model.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "equipment:BathsName";
            data.Chinese = "浴池";
            data.English = "Bath";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "equipment:BathsDescribe";
            data.Chinese = "{0}：升级后澡堂换新装修。";
            data.English = "{0}: each upgrade refits the bath house.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // Lis("washbaththings") returns six entries: three names, one shared description and
            // two video-offer texts. The shared description carries {0}, so one text can serve
            // every item by inserting that item's name.
            data.key = "washbaththings:1Name";
            data.Chinese = "洗发水";
            data.English = "Shampoo";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "washbaththings:2Name";
            data.Chinese = "沐浴露";
            data.English = "Body wash";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "washbaththings:3Name";
            data.Chinese = "浴盐";
            data.English = "Bath salts";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "washbaththings:Describe";
            data.Chinese = "{0}：客人使用后获得更多经验。";
            data.English = "{0}: guests who use it give more experience.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "washbaththings:adsName";
            data.Chinese = "免费洗浴用品";
            data.English = "Free bath supplies";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "washbaththings:adsDescribe";
            data.Chinese = "观看视频，随机获得{0}个洗浴用品。";
            data.English = "Watch a video for {0} of a random bath supply.";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // The dot in "1.1Name" is plain text, not a separator. Lis("decoration", "1.1Name")
            // builds "decoration:1.1Name:" and matches only this entry, while Lis("decoration", 1)
            // builds "decoration:1:" and matches none. Lis("decoration") returns all seven
            // decoration entries.
            data.key = "decoration:1.1Name";
            data.Chinese = "盆栽";
            data.English = "Potted plant";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "decoration:1.2Name";
            data.Chinese = "灯笼";
            data.English = "Paper lantern";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "decoration:2.1Name";
            data.Chinese = "鱼缸";
            data.English = "Fish tank";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "decoration:2.2Name";
            data.Chinese = "屏风";
            data.English = "Folding screen";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "decoration:3.1Name";
            data.Chinese = "竹篱";
            data.English = "Bamboo fence";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            data.key = "decoration:3.2Name";
            data.Chinese = "石灯";
            data.English = "Stone lantern";
            msData.Add(data.key, data);

            data = new ConfigLanguage();
            // One description serves all six decorations by inserting the name. It shares the
            // "decoration:" prefix, so Lis("decoration") returns it along with the names.
            data.key = "decoration:Describe";
            data.Chinese = "{0}：让澡堂更舒适。";
            data.English = "{0}: makes the bath house more inviting.";
            msData.Add(data.key, data);
        }
        // The same dictionary object is returned whether the table was just built or built
        // earlier. Every holder of it sees all later changes.
        return msData;
    }

    /// <summary> 
    /// 根据key获取缓存数据！
    /// </summary>
    public static ConfigLanguage Tem(params object[] keys)
    {
        // Looks up a single entry: joins the parts with colons and returns the cached entry, or
        // null when the key is absent. Unlike Lis, it adds no trailing colon, so Tem("chapter", 1)
        // looks up "chapter:1" exactly. Dic runs first so the lookup never hits an unbuilt table.
        Dic();
        //提取属性
        var sb = new System.Text.StringBuilder(keys[0].ToString());
        // The first part has already been read without a length check, so calling Tem with no
        // arguments throws IndexOutOfRangeException before this test. A null first part throws on
        // its ToString call.
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                // Each later part is preceded by one colon. Tem("tutor", "1Name") becomes
                // "tutor:1Name", and Tem("Eonji1.1.1") stays as given because it has just one
                // part.
                sb.Append(":").Append(keys[i].ToString());
            }
        }
        // An exact, case-sensitive match on the joined text. A partial key such as "chapter" finds
        // nothing here, because prefix matching is done only by Lis.
        if (msData.TryGetValue(sb.ToString(), out var data))
        {
            // The cached object itself is returned, so changes made to it are seen by every later
            // lookup.
            return data;
        }
        // A missing key gives null rather than an exception, so callers must check the result
        // before reading its fields.
        return null;
    }
    //缓存表
    protected static Dictionary<string, ConfigLanguage> msData = new Dictionary<string, ConfigLanguage>();
    /// <summary>
    /// Marks whether Dic has filled msData, the static table just above that maps each key text to
    /// its entry. In the shown code it is set once and never cleared.
    /// </summary>
    protected static bool msIsInit = false;

    /// <summary>
    /// The lookup key. It matches the dictionary key at the time the entry is added; changing this
    /// field later does not move the entry.
    /// </summary>
    public string key;
    /// <summary>
    /// Text returned when the caller reads the Chinese field. It may contain placeholders, escaped
    /// newlines and tags.
    /// </summary>
    public string Chinese;
    /// <summary>
    /// English text for the same key, with its own placeholders, line breaks and tags, which can
    /// differ from the Chinese text.
    /// </summary>
    public string English;
}
