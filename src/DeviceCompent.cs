/*
 * Switches which level of a device model is visible: Show activates the child whose name equals
 * modelName and deactivates the others, while the child named Effect is left to PlayEffect alone.
 * GetModel returns a named child or null.
 */
using UnityEngine;

/// <summary>
/// 设备模型里的组件：子物体是设备各级的模型（按名字只显示一个），和使用时才显示的特效 "Effect"。
/// </summary>
public class DeviceCompent : MonoBehaviour
{
    private const string effectName = "Effect";

    public void Show(string modelName)
    {
        foreach (Transform item in transform)
        {
            bool isShow = item.name == modelName;
            // Skipping Effect keeps Show from switching the effect off, and comparing activeSelf
            // first avoids needless SetActive calls; if no child matches, every model child is
            // hidden.
            if (item.name != effectName && item.gameObject.activeSelf != isShow)
            {
                item.gameObject.SetActive(isShow);
            }
        }
    }

    public GameObject GetModel(string modelName)
    {
        // Transform.Find looks up a direct child by name, or a deeper one by a slash-separated
        // path.
        Transform model = transform.Find(modelName);
        return model ? model.gameObject : null;
    }

    public void PlayEffect(bool isPlay)
    {
        Transform effect = transform.Find(effectName);
        if (effect && effect.gameObject.activeSelf != isPlay)
        {
            effect.gameObject.SetActive(isPlay);
        }
    }
}
