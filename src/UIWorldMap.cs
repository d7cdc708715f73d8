/*
 * World-map panel that shows one list entry per chapter from ChapterManager. The entries are
 * instantiated from a single item prefab under the view's content transform the first time
 * GetItems is read. FlushUI builds fresh data for each entry from the chapter dictionary, in
 * enumeration order. Open refreshes the list and subscribes FlushUI to the refresh event; Close
 * unsubscribes it.
 */
using System.Collections.Generic;
using UnityEngine;
using UP.UP_Game;

public class UIWorldMap : UIBase
{
    private const string itemPrefabName = "_ItemUIWorldMapItem";
    private UIWorldMap_View view = null;
    private List<UIWorldMapItem> items;
    /// <summary>
    /// 获取类数据Dic
    /// </summary>
    public List<UIWorldMapItem> GetItems
    {
        get
        {
            if (items == null)
            {
                items = new List<UIWorldMapItem>();
                int count = ChapterManager.inst.GetChapterControlDic.Count;
                GameObject itemGo = LoadAssetManager.inst.LoadPrefab(itemPrefabName, LoadAssetManager.PrefabConfigDataType.UI);
                for (int i = 0; i < count; i++)
                {
                    UIWorldMapItem item = new UIWorldMapItem(GameObject.Instantiate(itemGo, view._Tsfm_Content).transform);
                    items.Add(item);
                }
                // One more item is instantiated beyond the chapter count and shown with null; it
                // is not added to items, so GetItem never returns it.
                UIWorldMapItem item2 = new UIWorldMapItem(GameObject.Instantiate(itemGo, view._Tsfm_Content).transform);
                item2.Show(null);
            }
            return items;
        }
    }

    public override void Init(Transform transform, UIType uiType)
    {
        // The view is built before base.Init; the back button and title wiring below rely on it.
        view = new UIWorldMap_View(transform);
        base.Init(transform, uiType);
        view._Btn_Back.onClick.AddListener(() =>
        {
            Close();
        });

        view._Text_Title.text = ConfigManager.inst.GetLanguage("33");
    }
    public override void Open(object param)
    {
        base.Open(param);

        FlushUI();
        EventManager.inst.AddListener("FLUSH_UI_WORD_MAP", FlushUI);
    }
    public UIWorldMapItem GetItem(int index)
    {
        // Indices are 1-based: GetItem(1) returns the first list entry.
        index--;
        return GetItems[index];
    }

    //刷新UI
    public void FlushUI(object _null = null)
    {
        var enumerator = ChapterManager.inst.GetChapterControlDic.GetEnumerator();
        int i = 0;
        while (enumerator.MoveNext())
        {
            UIWorldMapItemInfo info = new UIWorldMapItemInfo(enumerator.Current.Value);
            i++;
            // i is incremented before use, so the first chapter fills item 1, which matches
            // GetItem's 1-based index.
            GetItem(i).Show(info);
        }
    }
    public override void Close()
    {
        //解绑事件
        EventManager.inst.RemoveListener("FLUSH_UI_WORD_MAP", FlushUI);
        base.Close();
    }
}
