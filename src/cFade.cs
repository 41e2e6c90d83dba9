/*
 * Fades a tiled sprite in from transparent to opaque, switches the stage on Layer1 and Layer3
 * while fully covered, then fades back out and deactivates its own object. Alpha moves by
 * deltaTime per second, so each half takes about one second.
 */
using UnityEngine;

public class cFade : MonoBehaviour {

	public float fadeSpeed = 1f;
	float fadeDir = -1f;
	public Texture fadeInTexture;
	
	
	float  wait_time;
	
	private UITiledSprite tile;
	
	void OnGUI()
	{
	}	

	void Update()
	{
		wait_time += Time.deltaTime;
		tile.alpha +=( fadeDir * Time.deltaTime);
		

		// Passing 1 marks the midpoint: both layers change stage while hidden, and the fade
		// direction reverses.
		if (tile.alpha > 1.0f)
		{
			Layer1 layer1 = GameObject.Find("Layer1Root").GetComponent<Layer1>();
			layer1.ChangeStage(0);
			
			Layer3 layer3 = GameObject.Find("Layer3Root").GetComponent<Layer3>();
			layer3.ChangeStage();

			tile.alpha = 1.0f;
			fadeOut();			
		}
		else if (tile.alpha < 0.0f)
		{
			fadeIn();
			tile.alpha = 0.0f;

			transform.gameObject.SetActive(false);
		}	
	}

	void fadeIn()
	{
		fadeDir = 1.0f;
	}
	

	void fadeOut()
	{
		fadeDir = -1.0f;	
	}
	
	void Start()
	{
		tile=  GetComponent<UITiledSprite>();
		tile.alpha = 0;
		
		fadeIn();
	}

}
