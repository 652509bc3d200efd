/*
 * At start, shows sprite 10 of UsingSprites when StaticValue.English is set, otherwise sprite 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageLocalizing : MonoBehaviour {
	Image image;
	public Sprite[] UsingSprites = new Sprite[20];
	
	// Use this for initialization
	void Start () {
		image = GetComponent<Image>();
		image.sprite = UsingSprites[StaticValue.English ? 10:0];
	}
}
