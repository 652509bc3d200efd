using UnityEngine;
using UnityEngine.UI;

public class MuteButtonChange : MonoBehaviour {
	
	/// <summary>
	/// SoundState holds the value the next Change call will apply, so it starts opposite the
	/// current setting and flips after each press.
	/// </summary>
	public bool SoundState;
	public Sprite Off;
	public Sprite OnSprite;

	// Use this for initialization
	void Start () {
		SoundState = !StaticValue.SoundOn;
			//現在の音情報
		GetComponent<Image>().sprite = (StaticValue.SoundOn ? OnSprite : Off);
	}
	
	public void Change()
	{
		StaticValue.SoundOn = SoundState;//Mute変更
		
		GetComponent<Image>().sprite = (SoundState ? OnSprite : Off);
		SoundState = !SoundState;//次回Change呼ばれたとき用
	}
}
