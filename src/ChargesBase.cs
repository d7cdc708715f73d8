/*
 * Holds the saved data of one charges object: level, coefficients and a stored pose. From these it
 * derives the model name from the current chapter's device data, a lazily created root Transform,
 * an animation name and config looked up through ConfigCharges, and a timer key. The name, soleID
 * and configID values used here combine into the keys under which the object is found.
 */
using System;
using UnityEngine;

[Serializable]
public class ChargesBase: CommonObjectBase {

    /// <summary>
    /// Resolves which model belongs to a device by looking up the current chapter model's config
    /// data.
    /// </summary>
    private class ModelData {
        public string key = "";
        public string modelName;
        public GameObject model;

        public void ResetData(string dataKey, int level) {
            // The lookup runs whenever key differs from the level's text. On a failed lookup it
            // logs, and model and modelName keep their earlier values, which start as null.
            if (key != level.ToString()) {
                var curChapterModelID = ChapterManager.inst.GetCurChapterControl.CurChapterModelID;
                if (SingletonTemplate<ConfigManager>
                    .inst.GetChapterDateItem(curChapterModelID, out var chapterDate)) {

                    if (chapterDate.TryDeviceItemInfo(dataKey, out var deviceDate)) {
                        model = deviceDate.assetDate.rootObj;
                        modelName = model.name;
                    } else {
                        Debug.LogErrorFormat("soleID:<{0}> current chapter id<{1}>Reset data failed ! Because not found device <{0}> data!", dataKey, curChapterModelID);
                    }
                } else {
                    Debug.LogErrorFormat("soleID:<{0}> Reset data failed ! Because current chapter id <{1}> error !", dataKey, curChapterModelID);
                }
            }
        }
    }



    /// <summary>
    /// 等级
    /// </summary>
    public int level;
    /// <summary>
    /// 当前建筑模型名字
    /// </summary>
    private ModelData curModelName;


    // 收益系数
    public string outputCoefficient;

    // 等待系数
    public float speedCoefficient;


    /// <summary>
    /// Saved pose; GetTransform applies position and rotation when it creates the root.
    /// </summary>
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 localScale;
   

    private Transform rootTransform;

    public int chargesType;
    public bool inUse;

    public int GetLevel {
        get {
            return level;
        }
    }
    public string GetCurModelName {
        get {

            // The object's name is used as the device key, so the result follows whatever device
            // data the current chapter holds for that name.
            if (curModelName == null) {
                curModelName = new ModelData();
            }

            curModelName.ResetData(name, GetLevel);
            
            return curModelName.modelName;
        }
    }


    public Transform GetTransform {
        get {

            // Created lazily under the charges parent with the saved position and rotation. Scale
            // is set to 1 and not to localScale, and the object goes on layer 8.
            if (!rootTransform) {
                rootTransform = new GameObject(GetLocalDataKey).transform;
                rootTransform.SetParent(SingletonTemplate<ChargesManager>.inst.GetGameObjectParent);
                rootTransform.transform.position = position;
                rootTransform.transform.rotation = rotation;
                rootTransform.transform.localScale = Vector3.one;
                rootTransform.gameObject.layer = GameManager.layer_Model; 
            }

            return rootTransform;
        }
    }

    /// <summary>
    /// Reading position or rotation creates the root Transform if it does not exist yet.
    /// </summary>
    public Vector3 GetPosition {
        get {
            return GetTransform.position;
        }
    }


    /// <summary>
    /// 旋转角度
    /// </summary>
    public Quaternion GetRotate {
        get {
            return GetTransform.rotation;
        }
    }

    /// <summary>
    /// Plain concatenation of name and soleID, with no separator; it also names the root
    /// GameObject.
    /// </summary>
    public string GetLocalDataKey {
        get {
            return name + soleID;
        }
    }

    private string curAnimName;
    public string GetCurAnimName {
        get {
            if (string.IsNullOrEmpty(curAnimName)) {
                // Underscores in the name become colons to form the config key, e.g. "shop_1"
                // gives "shop:1". A missing config returns null without caching, so the lookup is
                // retried on the next read.
                string key = name.Replace("_", ":");
                var config = ConfigCharges.Tem(key);
                if (config == null) {
                    Debug.LogFormat("<{0}> not get animation name ! ", key);
                    return null;
                }
                curAnimName = config.animationName;
            }
            return curAnimName;
        }
    }

    /// <summary>
    /// 获取收益系数
    /// </summary>
    /// <returns></returns>
    public string GetOutput {

        get {
            return outputCoefficient;
        }

    }

    private ConfigCharges config; 
    /// <summary>
    /// The config is looked up once per instance and cached; later changes to configID do not
    /// refresh it.
    /// </summary>
    public ConfigCharges GetConfig {
        get {
            // With no configID this returns null, and GetTimerKey then logs and leaves the config
            // part of its key empty.
            if (string.IsNullOrEmpty(configID)) {
                return null;
            }
            if (config == null) {
                config = ConfigCharges.Tem(configID);
            }
            return config;
        }
    }

    /// <summary>
    /// 用于不适用倍率的 key
    /// </summary>
    public virtual string GetTimerKey {
        get {
            if (GetConfig == null) {
                Debug.LogErrorFormat("id:<{0}>, get timer key error!", soleID);
            }
            
            // For example, a config soleID of "a:1" and an object soleID of "5" give
            // "Charges:a:1:5". Subclasses may override this key.
            return "Charges:" + GetConfig?.soleID + ":" + soleID;
        }
        
    }

}
