/*
 * Looks up the exit popup's window, title, content text, and the Exit and Cancel buttons with
 * their labels, once, by fixed paths under the root transform; UIExitPopWindow reads these fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIExitPopWindow_View  
{
    public Transform _Tsfm_Window;

    public Text _Text_Title;

    public Text _Text_Content;

    public Button _Btn_Exit;

    public Text _Text_Exit;

    public Button _Btn_Cancel;
    
    public Text _Text_Cancel;

    /// <summary>
    /// Every path starts at _Tsfm_Window and each label sits directly under its button; a missing
    /// path makes GetComponent throw.
    /// </summary>
    public UIExitPopWindow_View(Transform transform) 
    {
        this._Tsfm_Window = transform.Find("_Tsfm_Window");;
        
        this._Text_Title = transform.Find("_Tsfm_Window/_Text_Title").GetComponent<Text>();
        
        this._Text_Content = transform.Find("_Tsfm_Window/_Text_Content").GetComponent<Text>();
        
        this._Btn_Exit = transform.Find("_Tsfm_Window/_Btn_Exit").GetComponent<Button>();
        
        this._Text_Exit = transform.Find("_Tsfm_Window/_Btn_Exit/_Text_Exit").GetComponent<Text>();
        
        this._Btn_Cancel = transform.Find("_Tsfm_Window/_Btn_Cancel").GetComponent<Button>();
        
        this._Text_Cancel = transform.Find("_Tsfm_Window/_Btn_Cancel/_Text_Cancel").GetComponent<Text>();
    }
}
