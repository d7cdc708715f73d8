using System.Collections.Generic;

namespace Card
{
    /// <summary>
    /// One card: the copies drawn in all (saved) give its level (0 while locked) and the count
    /// gathered toward the next level. A locked card needs unlockNeedValue to reach level 1; level n
    /// needs levelUpNeedBaseValue + (n - 1) * levelUpNeedIncrement more to reach n + 1.
    /// </summary>
    public class CardData
    {
        public string soleID;
        public string name;
        public int CurrentLevel;
        /// <summary> Count gathered toward the next level. </summary>
        public int Number;

        /// <summary> What the last AddNumber did: the count added and the state before it. </summary>
        public int getNumber;
        public int oldNumber;
        public int oldLevel;
        /// <summary> True when the last AddNumber unlocked the card. </summary>
        public bool isNewGet;

        /// <summary> GetLevelUPNeedValue for levels 0 to CurrentLevel + 1. </summary>
        public List<int> needValueList = new List<int>();

        public string attribute_Tutor;
        public string attribute_Consumer_1;
        public string attribute_Consumer_2;

        private string DataKey_Number { get { return DataName.CardNumber + soleID; } }

        public ConfigCard GetConfigData { get { return ConfigCard.Tem(soleID); } }

        public bool isUnlock { get { return CurrentLevel > 0; } }

        public CardData(string soleID)
        {
            this.soleID = soleID;
            string target = GetConfigData.targetGameobject;
            name = ConfigManager.inst.GetLanguage(target + "Name");
            string describe = ConfigManager.inst.GetLanguage(target + "Description");
            if (GetConfigData.cardType == CardType.Tutor.ToString())
            {
                attribute_Tutor = describe;
            }
            else
            {
                attribute_Consumer_1 = describe;
            }
            ResetData();
        }

        /// <summary> Reloads the drawn copies from the save and works out level and count. </summary>
        public void ResetData()
        {
            SetNumber(Load(DataKey_Number));
        }

        public int GetLevelUPNeedValue(int level)
        {
            ConfigCard config = GetConfigData;
            return level <= 0 ? config.unlockNeedValue : config.levelUpNeedBaseValue + (level - 1) * config.levelUpNeedIncrement;
        }

        /// <summary>
        /// Adds drawn copies and carries the overflow into new levels; e.g. with 1 of 2 gathered
        /// while locked and 5 needed at level 1, adding 3 gives level 1 with 2 gathered. The
        /// drawn copies are saved.
        /// </summary>
        public void AddNumber(int number)
        {
            int allNumber = Load(DataKey_Number);
            SetNumber(allNumber);
            oldLevel = CurrentLevel;
            oldNumber = Number;
            getNumber = number;

            SetNumber(allNumber + number);
            isNewGet = oldLevel == 0 && CurrentLevel > 0;
            DataManager.inst.SaveData(DataKey_Number, (allNumber + number).ToString());
        }

        private void SetNumber(int allNumber)
        {
            CurrentLevel = 0;
            Number = allNumber;
            while (Number >= GetLevelUPNeedValue(CurrentLevel))
            {
                Number -= GetLevelUPNeedValue(CurrentLevel);
                CurrentLevel++;
            }
            FlushNeedValueList();
        }

        private void FlushNeedValueList()
        {
            for (int i = needValueList.Count; i <= CurrentLevel + 1; i++)
            {
                needValueList.Add(GetLevelUPNeedValue(i));
            }
        }

        private static int Load(string key)
        {
            return DataManager.inst.GetData(key, out string value) && int.TryParse(value, out int result) ? result : 0;
        }
    }
}
