/*
 * Drives the Decoration top button. Active shows or hides it by the selected type. Flush restyles
 * its label, background, icon and value text from an item's current UI state, loading sprites by
 * name. It also binds that item's click callback. OnClick runs the bound item callback first and
 * the caller's callback after it, so a Flush is needed before the item callback can fire.
 */
using UnityEngine;

namespace UICultivate
{
    public class UITopButton_Decoration: UITopButtonBase
    {
        public UITopButton_Decoration(Transform transform) :base(CultivateType.Decoration,transform)
        {
        }

        public override bool Active(CultivateType type)
        {
            // Visibility and the return value come from the same type comparison.
            ActionGameObject(this.type == type);
            return this.type == type;
        }

        public override void Flush(UIItemBase itemBase)
        {
            if (itemBase == null)
            {
                ActionGameObject(false);
                Debug.LogErrorFormat("刷新顶部按钮样式失败，因为传入的UICultivateManagerItemBase对象为空！");
                return;
            }
            var curUIState = itemBase.GetCurState;
            // Unlocked items hide the button entirely and leave the cached text and callback as
            // they were.
            if (curUIState == UIItemBase.UIState.Unlocked)
            {
                ActionGameObject(false);
                return;
            }
            ActionGameObject(true);
            // Each widget is touched only when TrySetValue reports a real change, so repeated
            // flushes with the same strings do no sprite loads.
            if (TrySetValue(ref name, itemBase.GetTopButtonName(curUIState)))
            {
                if (btnName)
                {
                    btnName.text = name;
                }
            }
            if (TrySetValue(ref bg, itemBase.GetTopButtonBg(curUIState)))
            {
                if (btnBg)
                {
                    btnBg.sprite = SingletonTemplate<LoadAssetManager>.inst.LoadUISprite(bg);
                }
            }
            if (TrySetValue(ref icon, itemBase.GetTopButtonIcon(curUIState)))
            {
                if (btnIcon)
                {
                    btnIcon.sprite = SingletonTemplate<LoadAssetManager>.inst.LoadUISprite(icon);
                }
            }
            if (TrySetValue(ref value, itemBase.GetTopButtonValue(curUIState)))
            {
                if (btnValue)
                {
                    btnValue.text = value;
                }
            }

            if (btnOnClick == null) btnOnClick = new OnClick_CallBack();
            // The callback is rebound only when the item's soleID differs, so flushing the same
            // item again keeps the earlier binding.
            if (btnOnClick.soleID != itemBase.info.soleID)
            {
                btnOnClick.soleID = itemBase.info.soleID;
                btnOnClick.callBack = itemBase.TopBtnOnClick_CallBack;
            }
        }

        public override void OnClick(System.Action<CultivateType> callBack)
        {
            btnOnClick?.callBack?.Invoke();
            callBack?.Invoke(type);
        }

        /// <summary>
        /// Returns true only for a non-empty target that differs from the cached value. For
        /// example, with "A" cached, "B" becomes the cached value and returns true. Passing "A", ""
        /// or null returns false and leaves "A" in place.
        /// </summary>
        internal static bool TrySetValue(ref string rootValue,string targetValue)
        {
            if (rootValue != targetValue && !string.IsNullOrEmpty(targetValue))
            {
                rootValue = targetValue;
                return true;
            }
            return false;
        }

    }
}
