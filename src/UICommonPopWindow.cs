/*
 * Shows a confirm dialog in one of two modes, chosen on each open. In message mode the callback
 * receives true for Ok and false otherwise. In input mode, selected when the message is exactly
 * "input", the callback receives the typed text for Ok and null otherwise. Every button reports to
 * the callback taken from the open's UICommonPopWindowInfo, then closes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UICommonPopWindow : UIBase
{
    private UICommonPopWindow_View view;
    private Handler callBack;
    private bool isInput;
    private string targetValue;

    public override void Init(Transform transform, UIType uiType)
    {
        view = new UICommonPopWindow_View(transform);
        base.Init(transform, uiType);

        // Back and Cancel behave the same, so closing from the back button counts as a cancel.
        view._Btn_Back.onClick.AddListener(() =>
        {
            if (callBack != null)
            {
                if (isInput)
                {
                    callBack(null);
                }
                else
                {
                    callBack(false);
                }
            }

            Close();
        });

        view._Btn_Cancel.onClick.AddListener(() =>
        {
            if (callBack != null)
            {
                if (isInput)
                {
                    callBack(null);
                }
                else
                {
                    callBack(false);
                }
            }

            Close();
        });

        view._Btn_Ok.onClick.AddListener(() =>
        {
            if (callBack != null)
            {
                if (isInput)
                {
                    // targetValue holds the last text the input field reported through
                    // InputOnValueChanged.
                    callBack(targetValue);
                }
                else
                {
                    callBack(true);
                }
            }

            Close();
        });
    }

    public override void Open(object param)
    {
        try
        {
            // A param of another type leaves info null, so the next line throws. The catch logs
            // and rethrows, and base.Open is never reached.
            UICommonPopWindowInfo info = param as UICommonPopWindowInfo;

            view._Text_Title.text = info.title;

            // In input mode the message text is left untouched. The input block is toggled only
            // when its state differs.
            isInput = info.message == "input";
            if (!isInput)
            {
                view._Text_message.text = info.message;
            }

            if (view._GO_Input.gameObject.activeSelf != isInput)
            {
                view._GO_Input.gameObject.SetActive(isInput);
            }

            view._Text_Ok.text = info.textBtnName_Ok;
            view._Text_Cance.text = info.textBtnName_Cancel;

            // The listener of the last open is removed first, so one stays however often it opens.
            view._InputField_Content.onValueChanged.RemoveListener(InputOnValueChanged);
            view._InputField_Content.onValueChanged.AddListener(InputOnValueChanged);

            callBack = info.callBack;
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            throw;
        }

        base.Open(param);
    }

    private void InputOnValueChanged(string number)
    {
        targetValue = number;
    }

    public override void Close()
    {
        base.Close();
    }
}
