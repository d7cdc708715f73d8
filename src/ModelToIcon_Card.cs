/*
 * Renders a prefab model into a RawImage. It instantiates a camera rig prefab, parents the model
 * under it and gives the camera a RenderTexture sized to the icon. The constructor runs the steps
 * in order: it sets width and height first so the lazily made texture uses them, moves each rig
 * 1000 units further along -Z using a static counter shared by all instances, scales the model and
 * its Base child, and sets the animator blend from the model id. The rig, camera, model and
 * animator are each created or found once, on first access through their getters. Kill destroys
 * the rig with its model and releases the texture.
 */
using DG.Tweening;
using RenveVanUtils;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 将模型转化成ICON
/// </summary>
public class ModelToIcon_Card
{
    /// <summary>
    /// 生成特效的位置跟随数量进行增加
    /// </summary>
    const int positionInterval = 1000;
    /// <summary>
    /// 摄像头的名称
    /// </summary>
    const string cameraPrefabName = "IconCameraCard";
    /// <summary>
    /// 模型大小默认设置
    /// </summary>
    const float modelScale = 300;
    /// <summary>
    /// 当前模型大小
    /// </summary>
    float curModelScale;

    /// <summary>
    /// 当前预制体的名称
    /// </summary>
    string iconPrefabName;

    /// <summary>
    /// 默认父级
    /// </summary>
    public static Transform parent;

    /// <summary>
    /// 记录当前创建的数
    /// </summary>
    public static int curIndex = 0;
    /// <summary>
    /// 摄像机
    /// </summary>
    GameObject cameraObj;

    /// <summary>
    /// 摄像机
    /// </summary>
    Camera camera;

    /// <summary>
    /// 创建物体预制件
    /// </summary>
    GameObject iconModel;

    /// <summary>
    /// 动画
    /// </summary>
    Animator animator;

    /// <summary>
    /// 获得字记录长宽
    /// </summary>
    float iconWidth = 324f;
    /// <summary>
    /// 获得高记录
    /// </summary>
    float iconHeight = 384f;


    /// <summary>
    /// 默认列表
    /// </summary>
    public static Transform GetParent
    {
        get
        {
            // Unity treats a destroyed object as false, so the shared parent is recreated if it
            // was destroyed.
            if (!parent)
            {
                parent = new GameObject("Model To ICON").transform;
            }
            return parent;
        }
    }

    /// <summary>
    /// 获取当前记录
    /// </summary>
    public static int GetCurIndex
    {
        get
        {
            // Pre-increments, so the first rig gets 1 and sits at z = -1000. Every read advances
            // the counter and nothing resets it, so it is read once per rig.
            curIndex++;
            return curIndex;
        }
    }

    /// <summary>
    /// 获取摄像机
    /// </summary>
    GameObject GetCameraObj
    {
        get
        {
            // Created once per instance under the shared parent. A missing prefab logs and returns
            // null, which skips the constructor's model setup.
            if (!cameraObj)
            {
                var prefab = LoadAssetManager.inst.LoadPrefab(cameraPrefabName, LoadAssetManager.PrefabConfigDataType.UI);
                if (!prefab)
                {
                    Debug.LogError($"没有<IconCameraCard>此记录");
                    return default;
                }
                cameraObj = GameObject.Instantiate(prefab, GetParent);
            }
            return cameraObj;
        }
    }

    Camera GetCamera
    {
        get
        {
            if (!camera)
            {
                var cameraTemp = GetCameraObj.transform.Find("Camera");
                if (!cameraTemp)
                {
                    Debug.LogError($"<camera> 没有找到此物体！");
                    return null;
                }
                camera= cameraTemp.GetComponent<Camera>();
                // The size is multiplied by 300 once, on first access; SetModelScale applies the
                // same 300 factor to the models.
                camera.orthographicSize = camera.orthographicSize * modelScale;
                // The texture is sized from the width and height current on first access, set in
                // the constructor, and is released in Kill.
                camera.targetTexture = new RenderTexture((int)iconWidth, (int)iconHeight, 16);
            }
            return camera;
        }
    }


    /// <summary>
    /// 获得创建模型避免频繁创建后多次调用GC
    /// </summary>
    GameObject GetIconModel
    {
        get
        {
            if (!iconModel)
            {
                var prefab = LoadAssetManager.inst.LoadPrefab(iconPrefabName, LoadAssetManager.PrefabConfigDataType.Game);
                if (!prefab)
                {
                    Debug.LogError($"没有<IconCameraCard>此记录");
                    return default;
                }
                // Instantiated without a parent; the constructor then moves it under the camera
                // rig at the local origin.
                iconModel = GameObject.Instantiate(prefab);
            }
            return iconModel;
        }
    }

    public ModelToIcon_Card(string modelID,RawImage icon, Vector2 size,float modelScale = 1f)
    {
        // Width and height must be set before the first GetCamera read, because the texture is
        // created from them at that moment.
        iconWidth = size.x;
        iconHeight = size.y;
        iconPrefabName = modelID;
        if (GetCameraObj)
        {
            //设置位置
            GetCameraObj.transform.position = Vector3.back * GetCurIndex* positionInterval;
            GetCameraObj.name = modelID + "ModelToIcon";

            GetIconModel.transform.SetParent(GetCameraObj.transform);
            GetIconModel.transform.localPosition = Vector3.zero;
            GetIconModel.transform.localRotation = new Quaternion();
            curModelScale = modelScale;
            // Both the child named by modelID and the Base child are scaled by modelScale × 300.
            // For example, 1.5 gives 450 times their prefab scale, and a missing child is skipped.
            SetModelScale(modelID,modelScale);
            SetModelScale("Base", modelScale);
            PlayAnimation(modelID);
        }
        if (GetCamera)
        {
            icon.texture = GetCamera.targetTexture;
            // The anchored position is saved before the anchors move to the centre and restored
            // afterwards, so the numeric position is kept under the new anchors.
            var anchoredPositionCache = icon.rectTransform.anchoredPosition;
            icon.rectTransform.sizeDelta = size;
            icon.rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            icon.rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            icon.rectTransform.anchoredPosition = anchoredPositionCache;
        }
    }
    /// <summary>
    /// 设置规模大小
    /// </summary>
    /// <param name="modelName"></param>
    /// <param name="modelScale"></param>
    void SetModelScale(string modelName,float modelScale)
    {
        if(GetIconModel?.transform.Find(modelName))
        {
            var modelTemp = GetIconModel.transform.Find(modelName);
            // The factor multiplies the current scale, so each call compounds on the last.
            modelTemp.localScale = modelTemp.localScale* modelScale* ModelToIcon_Card.modelScale;
        }
    }

    public void SetBaseModel(Transform baseModel)
    {
        // Hides the default Base_01, places the given base at the local origin with unit scale,
        // and scales its Effect child by the same curModelScale × 300 used for the model.
        var targetModel = GetIconModel.transform.Find("Base");
        targetModel.Find("Base_01")?.gameObject.SetActive(false);
        baseModel.SetParent(targetModel);
        baseModel.localPosition = Vector3.zero;
        baseModel.localScale = Vector3.one;
        if (baseModel.Find("Effect"))
        {
            var effect = baseModel.Find("Effect");
            effect.localScale = effect.transform.localScale* curModelScale* modelScale;
        } 
    }

    private void PlayAnimation(string modelID)
    {
        //根据当前动画库求得到当前状态
        int indexOf = modelID.IndexOf("_");
        // The text after the first '_' is parsed as the blend value; for example, "Model_3" gives
        // 3. Without '_', IndexOf returns -1 and the whole id is parsed. A non-numeric suffix sets
        // nothing.
        if(int.TryParse(modelID.Remove(0, indexOf + 1), out int curState))
        {
            if (GetAnimation)
            {
                GetAnimation.SetFloat("Blend",curState);
            }

        }
    }

    /// <summary>
    /// 查找第一个合适组件 查找最上层的动画控制器
    /// </summary>
    public Animator GetAnimation
    {
        get
        {
            // Takes the first Animator found in the model hierarchy and caches it. While none
            // exists, every read searches again.
            if (!animator&&GetIconModel.GetComponentInChildren<Animator>()!=null)
            {
                animator = GetIconModel.GetComponentInChildren<Animator>();
            }
            return animator;
        }
    }

    public void RotateModel(bool isRotate)
    {
        // Adds AutoRotate only once. Passing false does not remove or stop a rotation that is
        // already running.
        if (isRotate&&!GetIconModel.GetComponent<AutoRotate>())
        {
           var rotateAdd= GetIconModel.AddComponent<AutoRotate>();
            rotateAdd.StartRotate(7.5f,new Vector3(0,1,0));
        }
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public void Kill()
    {
        // Destroys the camera rig with the model parented under it, then the camera's render
        // texture; a model whose camera load failed is left in the scene.
        if (GetCameraObj)
        {
            GameObject.Destroy(GetCameraObj);
        }
        // Reads the field rather than the getter, so no camera is looked up just to be released.
        if (camera)
        {
            GameObject.Destroy(camera.targetTexture);
        }
    }

    /// <summary>
    /// 播放模型的粒子特效
    /// </summary>
    public void PlayEffect()
    {
        if (GetIconModel)
        {
            var ps = GetIconModel.transform.GetComponentInChildren<ParticleSystem>();
            // Takes the first ParticleSystem under the model and starts it only when it is not
            // already playing.
            if (ps && !ps.isPlaying)
            {
                ps.Play();
            }
        }
    }
}
