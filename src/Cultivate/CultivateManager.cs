/*
 * Holds the current chapter's cultivate item data: baths and shower equipment, decorations, props
 * and wash-bath items. Init builds these lists from the chapter config and from the global config
 * containers, and GetItemDatas and GetItem then look them up by type or soleID through a lazily
 * built dictionary. The manager also owns two parent objects for decoration and device models; it
 * finds them by name or creates them, and keeps them across scene loads. Init must run before any
 * lookup, and on a chapter switch it first drops the previous chapter's lists and decoration
 * models. Two methods pick a random wash-bath item that has not yet been obtained through an ad:
 * one as an ad reward and one as a plain getter.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Config;
using Chapter;
using PECommon;

//UI
using UICultivate;

namespace Cultivate
{
    /// <summary>
    /// -背包道具管理
    /// -拓展道具管理
    /// -墙面海报管理
    /// </summary>
    [System.Serializable]
    public class CultivateManager : SingletonBehaviour<CultivateManager>
    {
        /// <summary>
        /// A single shared item that GetItem returns for any Baths device, whatever type or key is
        /// asked for. Init recreates it for each chapter.
        /// </summary>
        private ItemData_Baths itemData_Baths;
        /// <summary>
        /// Baths equipment is kept outside the type dictionary and is reached only through
        /// GetItem_Equipment_Baths.
        /// </summary>
        public List<ItemDataBase> itemDataList_Equipment_Baths;// 装备的数据
        private List<ItemDataBase> itemDataList_Equipment_Shower; // 装备的数据
        private List<ItemDataBase> itemDataList_Decoration; // 装饰品数据
        private List<ItemDataBase> itemDataList_Props; // 道具数据
        private List<ItemDataBase> itemDataList_WashBathThings; // 洗浴用品 数据
        /// <summary>
        /// When this is null, GetItemDataDic rebuilds the map from the current list fields on its
        /// next access.
        /// </summary>
        [SerializeField] private Dictionary<CultivateType, List<ItemDataBase>> itemDataDic;
        /// <summary>
        /// Built lazily from the list references at first access, and again after Init drops it
        /// with the lists; Equipment maps only to the shower list.
        /// </summary>
        private Dictionary<CultivateType, List<ItemDataBase>> GetItemDataDic
        {
            get
            {
                itemDataDic ??= new Dictionary<CultivateType, List<ItemDataBase>>
                {
                    { CultivateType.WashBathThings, itemDataList_WashBathThings },
                    { CultivateType.Decoration, itemDataList_Decoration },
                    { CultivateType.Equipment, itemDataList_Equipment_Shower },
                    { CultivateType.Props, itemDataList_Props },
                };
                return itemDataDic;
            }
        }

        /// <summary>
        /// Returns false and logs the chapter model ID when the chapter lookup fails or the chapter
        /// has no decoration list. An empty but non-null list still returns true.
        /// </summary>
        private bool TryDecorationConfigDatas(out List<ChapterData.ObjectData> data)
        {
            data = null;
            if (SingletonTemplate<ConfigManager>.inst.GetChapterDateItem(
                SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.CurChapterModelID,
                out ChapterData.ChapterInfo chapterInfo))
            {
                data = chapterInfo.decorationDatas;
            }

            if (data == null)
            {
                Debug.LogErrorFormat("<{0}> TryDecorationConfigData 失败！",
                    SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.CurChapterModelID);
            }

            return data != null;
        }

        private Transform parentTransform_Decoration;
        private Transform parentTransform_Device;
        /// <summary>
        /// These names let GameObject.Find reuse a parent that survived an earlier load, so that a
        /// second parent is not created.
        /// </summary>
        private const string parentTransform_Decoration_Name = "Decoration-GameObject-Dic";
        private const string parentTransform_Device_Name = "Device-GameObject-Dic";
        public Transform GetDecorationGameObjectParent
        {
            get
            {
                // Unity's null check is also true for a destroyed object, so a destroyed parent is
                // found again or recreated.
                if (parentTransform_Decoration == null)
                {
                    //去查找上一个
                    if (GameObject.Find(parentTransform_Decoration_Name))
                    {
                        parentTransform_Decoration = GameObject.Find(parentTransform_Decoration_Name).transform;
                    }
                    else
                    {
                        parentTransform_Decoration = new GameObject(parentTransform_Decoration_Name).transform;
                    }

                    if (parentTransform_Decoration)
                    {
                        // DontDestroyOnLoad keeps the parent and its children across scene loads;
                        // the parent's position and scale are then reset.
                        DontDestroyOnLoad(parentTransform_Decoration);
                        parentTransform_Decoration.position = Vector3.zero;
                        parentTransform_Decoration.localScale = Vector3.one;
                        parentTransform_Decoration.rotation = new Quaternion();
                    }
                }

                return parentTransform_Decoration;
            }
        }

        /// <summary>
        /// This works the same way as the decoration parent, but Init never clears this parent's
        /// children.
        /// </summary>
        public Transform GetDeviceGameObjectParent
        {
            get
            {
                if (parentTransform_Device == null)
                {
                    //去查找上一个
                    if (GameObject.Find(parentTransform_Device_Name))
                    {
                        parentTransform_Device = GameObject.Find(parentTransform_Device_Name).transform;
                    }
                    else
                    {
                        parentTransform_Device = new GameObject(parentTransform_Device_Name).transform;
                    }

                    if (parentTransform_Device)
                    {
                        DontDestroyOnLoad(parentTransform_Device);
                        parentTransform_Device.position = Vector3.zero;
                        parentTransform_Device.localScale = Vector3.one;
                        parentTransform_Device.rotation = new Quaternion();
                    }
                }

                return parentTransform_Device;
            }
        }

        /// <summary>
        /// Returns the stored list itself, so callers that change it change the manager's data. A
        /// null list logs an error and returns a fresh empty list that is not stored. A type that
        /// is not one of the four keys throws KeyNotFoundException from the indexer.
        /// </summary>
        public List<ItemDataBase> GetItemDatas(CultivateType type)
        {
            if (GetItemDataDic[type] == null)
            {
                Debug.LogErrorFormat("{0}数据为空！", type.ToString());
                return new List<ItemDataBase>();
            }
            return GetItemDataDic[type];
        }

        public ItemDataBase GetItem_Equipment_Baths(string key)
        {
            // The list is created if it is missing, so Find runs on an empty list and returns
            // null.
            itemDataList_Equipment_Baths ??= new List<ItemDataBase>();
            return itemDataList_Equipment_Baths.Find(value => value.soleID == key);
        }

        /// <summary>
        /// A Baths device type returns the shared baths item straight away, without checking type
        /// or key. Otherwise this returns the first item in the type's list whose soleID equals
        /// key, or logs an error and returns null.
        /// </summary>
        public ItemDataBase GetItem(CultivateType type, string key, DeviceType deviceType = DeviceType.Shower)
        {
            if (deviceType == DeviceType.Baths)
            {
                return itemData_Baths;
            }

            var items = GetItemDataDic[type].Where(value => value.soleID == key);
            var item = items.Count() > 0 ? items.First() : null;
            if (item == null)
            {
                Debug.LogErrorFormat("<{0}> get ItemDataBase failed !<{1}> <{2}>", key, type.ToString(), deviceType.ToString());
                return null;
            }

            return item;
        }

        /// <summary>
        /// Appends this chapter's Baths device infos to the baths list, skipping any whose name is
        /// already present, so repeated calls add nothing new. Duplicates are matched by name, not
        /// by ID. If the chapter lookup fails, the list is left unchanged.
        /// </summary>
        public void LoadBathsEquipment()
        {
            itemDataList_Equipment_Baths ??= new List<ItemDataBase>();

            if (SingletonTemplate<ConfigManager>.inst.GetChapterDateItem(
                SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.CurChapterModelID,
                out ChapterData.ChapterInfo chapterInfo))
            {
                foreach (var item in chapterInfo.deviceInfos)
                {
                    if (item.deviceType != DeviceType.Baths)
                    {
                        continue;
                    }
                    if (!itemDataList_Equipment_Baths.Exists(value => value.name == item.name))
                    {
                        itemDataList_Equipment_Baths.Add(new ItemData_Equipment_Baths(item.id, item.name));
                    }
                }
            }
        }

        /// <summary>
        /// Works like LoadBathsEquipment, but for Shower devices, and also stores each device's
        /// index and default-unlock flag.
        /// </summary>
        public void LoadShowerEquipment()
        {
            itemDataList_Equipment_Shower ??= new List<ItemDataBase>();

            if (SingletonTemplate<ConfigManager>.inst.GetChapterDateItem(
                SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.CurChapterModelID,
                out ChapterData.ChapterInfo chapterInfo))
            {
                foreach (var item in chapterInfo.deviceInfos)
                {
                    if(item.deviceType != DeviceType.Shower)
                    {
                        continue;
                    }
                    if (!itemDataList_Equipment_Shower.Exists(value => value.name == item.name))
                    {
                        itemDataList_Equipment_Shower.Add(new ItemData_Equipment_Shower(item.id, item.name,item.index,item.isDefaultUnlock));
                    }
                }
            }
        }


        /// <summary>
        /// Builds the current chapter's data, at start and on every chapter switch: the previous
        /// chapter's lists, dictionary and decoration models are dropped first.
        /// </summary>
        public void Init()
        {
            // The dictionary holds references to the old lists, so it is dropped here to make the
            // next access pick up the new ones.
            itemDataDic = null;
            // The equipment lists are nulled so that the Load methods start from empty lists
            // instead of appending to the previous chapter's entries.
            itemDataList_Equipment_Baths = null;
            itemDataList_Equipment_Shower = null;
            // Only decoration models are removed here; device models under the other parent stay.
            foreach (Transform child in GetDecorationGameObjectParent)
            {
                Destroy(child.gameObject);
            }
            LoadBathsEquipment();
            LoadShowerEquipment();
            itemData_Baths = new ItemData_Baths("Baths");

            itemDataList_Decoration = new List<ItemDataBase>();
            // If the config lookup fails, the decoration list stays empty rather than null, so
            // GetItemDatas returns it without an error.
            if (TryDecorationConfigDatas(out List<ChapterData.ObjectData> configDatas))
            {
                foreach (var vari in configDatas)
                {
                    itemDataList_Decoration.Add(new ItemData_Decoration(vari.id));
                }
            }

            itemDataList_WashBathThings = new List<ItemDataBase>();
            // Wash-bath items and props come from the global containers rather than the chapter,
            // with one new item per entry ID on every Init.
            foreach (var vari in SingletonTemplate<ConfigDataManagerRoot_Au>.inst.CultivateWashBathThings_Container.Dict)
            {
                itemDataList_WashBathThings.Add(new ItemData_WashBathThings(vari.Value.id));
            }

            itemDataList_Props = new List<ItemDataBase>();
            foreach (var vari in SingletonTemplate<ConfigDataManagerRoot_Au>.inst.CultivateProps_Container.Dict)
            {
                itemDataList_Props.Add(new ItemData_Props(vari.Value.id));
            }
        }

        /// <summary>
        /// The amount granted by one ad reward; it is also shown as the content of the reward tip.
        /// </summary>
        public const int watchAdsGetWashBathThingNumber = 10;
        /// <summary>
        /// Candidates are wash-bath items that have not been obtained by ad and whose state is
        /// neither MaxNumber nor NotShow. With no candidates, only the NotGetWashBathThings tip
        /// opens and no ad plays. Otherwise the reward-video success handler grants one random
        /// candidate, and the other two handlers do nothing.
        /// </summary>
        public void WatchAdsGetWashBathThing()
        {//info：广告播放完毕 随机获得一个未获得洗浴用品
            var datas = itemDataList_WashBathThings.Where(
                    value => !(value as ItemData_WashBathThings).isAdsGet 
                        && value.GetState() != UIItemBase.UIState.MaxNumber && value.GetState() != UIItemBase.UIState.NotShow).ToList();


            // datas is taken once here, so the callback picks from the same pool as maxCount.
            var maxCount = datas == null ? 0 : datas.Count();
            if(maxCount > 0)
            {
                SingletonTemplate<AuAdsManager>.inst.PlayAdsRewardVideo(AuAdsManager.AdsType.WatchAdsGetWashBathThings.ToString(),AuAdsManager.AdsType.WatchAdsGetWashBathThings
                    , new Handler((object param) =>
                    {
                        // Picks among the pool taken when the ad was offered.
                        var randomNumber = maxCount < 1 ? -1 : Random.Range(0, maxCount);
                        if (randomNumber > -1)
                        {
                            var itemData = datas.ToList()[randomNumber] as ItemData_WashBathThings;
                            itemData.OnAdsGet(watchAdsGetWashBathThingNumber);

                            // The cultivate window is closed before the reward tip opens.
                            SingletonBehaviour<UIManager>.inst.OnClose(UIType.UICultivateManager);
                            SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UICommonTips, UILayer.Centre, new UICommonTips.Info()
                            {
                                type = UICommonTips.Type.WatchAdsGetWashBathThing,
                                title = SingletonTemplate<ConfigManager>.inst.GetLanguage("WatchAdsGetWashBathThingWindowTitle"),
                                icon = itemData.GetIcon,
                                content = watchAdsGetWashBathThingNumber.ToString(),
                                btnName = SingletonTemplate<ConfigManager>.inst.GetLanguage("31"),
                                callBack_Enter = () =>
                                {
                                    // The tip's enter button only closes the tip.
                                    SingletonBehaviour<UIManager>.inst.OnClose(UIType.UICommonTips);
                                }
                            });
                        }
                    }) , new Handler((object param) => {
                    }),new Handler((object param) => {
                    }));
                return;
            }
            // This line is reached only when there is no candidate.
            SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UITip, UILayer.Top, SingletonTemplate<ConfigManager>.inst.GetLanguage("NotGetWashBathThings"));
        }

        /// <summary>
        /// Uses a looser filter than the ad reward: only ad-obtained and NotShow items are
        /// excluded, so MaxNumber items can be picked. Returns null when nothing matches. With 4
        /// matches, the index falls in 0 to 3.
        /// </summary>
        public ItemData_WashBathThings RandomGetWashBathThingsItemData()
        {//info：随机获得对应洗浴用品 
            var notShow = GetItemDatas(CultivateType.WashBathThings).Where(value => !(value as ItemData_WashBathThings).isAdsGet 
                    && value.GetState() != UIItemBase.UIState.NotShow);
            if (notShow != null && notShow.Count() > 0)
            {
                var randomNumber = Random.Range(0, notShow.Count());
                return notShow.ToList()[randomNumber] as ItemData_WashBathThings;
            }
            return null;
        }
    }
}
