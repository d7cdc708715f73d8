/*
 * Defines a ScriptableObject holding a language setting, English by default, and a reader that
 * names the asset "SettingAsset" for its base.
 */
using UnityEngine;
namespace TORVILOR
{
    public class SettingAsset : ScriptableObject
    {
        public SystemLanguage Language = SystemLanguage.English;
    }

    public class SettingReader : IScriptableObjectReader<SettingReader, SettingAsset>
    {
        protected override string ScriptableObjectAssetNameInResources()
        {
            return "SettingAsset";
        }
    }
}
