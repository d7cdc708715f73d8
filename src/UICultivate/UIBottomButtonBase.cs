/*
 * Wraps a Unity toggle as a bottom tab for one CultivateType. The constructor sets the tab icon
 * from that type. It reports the type through onFlush each time the toggle turns on. IsOn keeps
 * the toggle in step with whichever type is selected elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UICultivate
{
    public class UIBottomButtonBase
    {
        private CultivateType type;
        private Toggle btn;
        public UIBottomButtonBase(CultivateType type, Toggle btn,System.Action<CultivateType> onFlush)
        {
            this.type = type;
            this.btn = btn;

            var img = btn.transform.Find("BtnIcon").GetComponent<Image>();
            if (img)
            {
                var sp = GetIcon(type);
                // The sprite is reassigned only when it differs from the current one.
                if (img.sprite != sp)
                {
                    img.sprite = sp;
                }
            }
            // Only the switch to on is reported, so moving between tabs calls onFlush once, for
            // the newly selected one.
            btn.onValueChanged.AddListener((bool isOn) => 
            {
                if (isOn)
                {
                    onFlush?.Invoke(type);
                }
            });
        }

        public void IsOn(CultivateType type)
        {
            // Setting isOn raises onValueChanged when the value changes, so selecting this
            // button's own type here can trigger onFlush.
            btn.isOn = this.type == type;
        }

        private Sprite GetIcon(CultivateType type)
        {
            string iconName = null;
            switch (type)
            {
                case CultivateType.Equipment:
                    iconName = "icon_shebei";
                    break;
                case CultivateType.Decoration:
                    iconName = "icon_zhuangshi";
                    break;
                case CultivateType.Props:
                    iconName = "icon_daoju";
                    break;
                case CultivateType.WashBathThings:
                    iconName = "icon_xiyuyp";
                    break;
            }
            return SingletonTemplate<LoadAssetManager>.inst.LoadUISprite(iconName);
        }
    }
}
