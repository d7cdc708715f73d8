/*
 * Adds a click listener to the Button on the same GameObject that plays the button sound effect
 * only while Voice.GetVoice() returns true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonSoundEffect : MonoBehaviour {
	public enum ButtonType
	{
		Nomal,//通常按钮声音
	}
	public ButtonType type;
	// Use this for initialization
	void Start () 
	{
		this.gameObject.GetComponent<Button> ().onClick.AddListener(delegate {
			if(!Voice.GetVoice()){return;}
			if(type==ButtonType.Nomal)
			{
				Common.PlaySoundEffect("SFX:button");
			}
		});
	}
}
