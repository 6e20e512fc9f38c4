/*
 * Toggles mute on one AudioSource from a button and swaps the button's Image sprite to match. The
 * local flag tracks the state, starts unmuted and isn't persisted.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundHelper : MonoBehaviour {

    public Sprite SoundON;
    public Sprite SoundOFF;

    public AudioSource Sound;

    private Image soundImage;

    bool mute = false;

	// Use this for initialization
	void Start () {
        soundImage = gameObject.GetComponent<Image>();
	}
	
	public void SoundChange()
    {        
        if (!mute)
        {
            Sound.mute = true;
            soundImage.sprite = SoundOFF;
            mute = true;
        }
        else if (mute)
        {
            Sound.mute = false;
            soundImage.sprite = SoundON;
            mute = false;
        }       
    }

	// Update is called once per frame
	void Update () {

	}
}
