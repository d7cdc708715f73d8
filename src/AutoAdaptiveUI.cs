/*
 * Applies offset_IphoneX once in Start, when isOn is set: as the orthographic size of a Camera on
 * this object, or as the vertical anchored position of its RectTransform, chosen by
 * curAdaptiveType.
 */
using UnityEngine;

/// <summary>
/// 非UI自适应
/// </summary>
public class AutoAdaptiveUI : MonoBehaviour
{
    public bool isOn;
    public enum AdaptiveType
    {
        Canvas,
        Camera,
        RectTransform,
    }
    public AdaptiveType curAdaptiveType;
    public float offset_IphoneX;
    public float offset_Iphone5;
     
    private void Start()
    {
        if (isOn)
        {
            SetAdaptiveValue(offset_IphoneX);
        }
    }

    private void SetAdaptiveValue(float offset)
    {
        switch (curAdaptiveType)
        {
            case AdaptiveType.Camera:
                GetComponent<Camera>().orthographicSize = offset;
                break;

            case AdaptiveType.RectTransform:
                GetComponent<RectTransform>().anchoredPosition = new Vector2(0, offset);
                break;

            // Canvas falls through here and changes nothing.
            default:
                break;
        }
    }
}
