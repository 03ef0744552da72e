/*
 * Drives a slider knob for music, sound-effect or calibration settings. Start puts the knob at the
 * x saved for its type and sets slidervalue to the knob's distance from the left end divided by
 * the track length. While a press that began on the knob is held, Update follows the pointer,
 * clamped between the two end textures. On release it saves the position (and, for audio, the
 * fraction) and calls AudioManager.
 */
using System.Xml.Serialization;
using UnityEngine;



public class HorozontalSlider : MonoBehaviour {

    //declarations
    public enum SliderType
	{
		music,
		sfx,
		CaliBeration
	}
	
	//enumerator
	public SliderType sliderType;

    private bool toucActive = false;

    public GUITexture rightTexture;
    public GUITexture leftTexture;

    private Vector3 pos;

    /// <summary>
    /// Holds whichever slider ran Awake last, so with several sliders in a scene only one is
    /// reachable through it.
    /// </summary>
    public static HorozontalSlider instance = null;
    public float slidervalue = 0.0f;

    private float slideLenth;
    private float currentSlideLenth;

    public float xcmpTransformPos;
	

    #region Mono Methods

    void Awake()
	{
        instance = this;
	}
	
	void Start()
	{
		//initialized on game start
		switch(sliderType)
		{
		case SliderType.music:
			{
                Vector3 currentSliderVec3 = this.transform.position;
                // An unset key reads as 0, which places the knob at x 0 the first time.
                this.xcmpTransformPos = PlayerPrefs.GetFloat("music");
                if (this.xcmpTransformPos != currentSliderVec3.x) {
                    currentSliderVec3.x = this.xcmpTransformPos;
                }
                this.transform.position = currentSliderVec3;
                break;
			}
		case SliderType.sfx:
			{
                Vector3 currentSliderVec3 = this.transform.position;
                this.xcmpTransformPos = PlayerPrefs.GetFloat("sfxvalue");
                if (this.xcmpTransformPos != currentSliderVec3.x) {
                    currentSliderVec3.x = this.xcmpTransformPos;
                }
                this.transform.position = currentSliderVec3;
                break;
			}
        case SliderType.CaliBeration:
			{
                Vector3 currentSliderVec3 = this.transform.position;
                this.xcmpTransformPos = PlayerPrefs.GetFloat("CaliberationValue");
                if (this.xcmpTransformPos != currentSliderVec3.x) {
                    Debug.Log("CaliBeration");
                    currentSliderVec3.x = this.xcmpTransformPos;
                }
                this.transform.position = currentSliderVec3;

                break;
			}
		}
		
		//at the beginning noremally we can set the slider at same relative position as in scene
        this.pos = this.transform.position;
		
		//setup the limit of the slider
		//the slider is limited to the left hit element and the right one, specified during inspector
        slideLenth = (rightTexture.transform.position - leftTexture.transform.position).magnitude;

        currentSlideLenth = (this.transform.position - leftTexture.transform.position).magnitude;


        // Example: ends at x 0.2 and 0.8 give a length of 0.6, and a knob at 0.5 lies 0.3 from the
        // left, so slidervalue is 0.5. The measure uses full 3D distance, so any difference in y
        // or z also enters it.
        slidervalue = currentSlideLenth / slideLenth;
	}
	
	void Update()
	{

        if (Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(Input.mousePosition, Camera.main))
		{
			toucActive = true;
		}

        // Runs on any release, even one that did not begin on this knob, so every slider saves its
        // value each time.
        if (Input.GetMouseButtonUp(0))
        {
            toucActive = false;
            
            switch (sliderType)
            {
                case SliderType.music:
                    {

                        PlayerPrefs.SetFloat("music", this.xcmpTransformPos);
                        PlayerPrefs.SetFloat("MUSICVALUE", this.slidervalue);
                        AudioManager.instance.SetSond();
                        break;
                    }
                case SliderType.sfx:
                    {
                        PlayerPrefs.SetFloat("sfxvalue", this.xcmpTransformPos);
                        PlayerPrefs.SetFloat("SFXVALUE", this.slidervalue);
                        AudioManager.instance.SetSond();
                        break;
                    }
                case SliderType.CaliBeration:
                    {
                        PlayerPrefs.SetFloat("CaliberationValue", xcmpTransformPos);
                        break;
                    }
            }
           
        }

        if (toucActive && Input.GetMouseButton(0))
		{
			if (pos.x >= leftTexture.transform.position.x)
			{
				if(pos.x <= rightTexture.transform.position.x)
				{
                    // Mouse x divided by screen width gives 0 at the left edge and 1 at the right;
                    // for example, 480 on a 960-pixel screen becomes 0.5.
                    pos.x = Input.mousePosition.x / Screen.width;
					if (pos.x >= rightTexture.transform.position.x)
					{
						pos.x = rightTexture.transform.position.x;
					}
					if (pos.x <= leftTexture.transform.position.x)
					{
						pos.x = leftTexture.transform.position.x;
					}
					
					//put the update on
					this.transform.position = pos;
                    xcmpTransformPos = this.transform.position.x;
                    // Moves the exit animation's end point along with the knob. This requires the
                    // object to carry a MenuItemExitAnim.
                    this.transform.GetComponent<MenuItemExitAnim>()._EndPos = pos;
                    currentSlideLenth = (this.transform.position - leftTexture.transform.position).magnitude;

                    slidervalue = currentSlideLenth / slideLenth;
				}
			}
		}
	}
    #endregion

}
