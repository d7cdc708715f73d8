/*
 * Finds the message text at Pop/bg/_Text_Message under the given root.
 */
using UnityEngine;
using UnityEngine.UI;

public class UINetworkNotReachable_View
{
    public Text _Text_Message;

    public UINetworkNotReachable_View(Transform transform)
    {
        _Text_Message = transform.Find("Pop/bg/_Text_Message").GetComponent<Text>();
    }
}
