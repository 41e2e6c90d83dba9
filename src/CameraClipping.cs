/*
 * Fits the attached camera into a sub-rectangle of a fixed reference screen: pixel left, top,
 * width and height are turned into a normalized viewport, and aspect and orthographic size are
 * scaled to match. Setting RepositionNow in the inspector reapplies this once.
 */
using UnityEngine;

public class CameraClipping : MonoBehaviour {
	
    Camera m_Camera;
    
	[SerializeField] float DefaultCameraSize =1.5f;
	
	[SerializeField] float ScreenWidth=800, ScreenHeight=480;
	
	[SerializeField] float Width=800, Height=480;
	[SerializeField] float Left=0, Top=0;
	
	[SerializeField] bool RepositionNow=false;

	// Use this for initialization
	void Start () {
		SettingCamera();
 	}
	void SettingCamera()
	{
            m_Camera = GetComponent<Camera>();
            Rect rect = camera.rect;
            // Pixel sizes become viewport fractions, e.g. Width 400 over ScreenWidth 800 gives
            // 0.5.
            rect.width = Width / ScreenWidth;
            rect.height = Height / ScreenHeight;
            rect.x = Left / ScreenWidth;
            rect.y = Top / ScreenHeight;
		
            camera.rect = rect;
            // Reference aspect times the rect's own ratio; e.g. 800/480 with a 0.5 by 1 rect gives
            // about 0.83.
            m_Camera.aspect = ScreenWidth / ScreenHeight * (rect.width / rect.height);
            // A half-height viewport halves the orthographic size, so world units per pixel stay
            // the same.
            camera.orthographicSize = DefaultCameraSize * camera.rect.height;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(RepositionNow)
		{
			// Cleared first so the reposition runs once per toggle.
			RepositionNow = false;
			SettingCamera();
		}
	}
}
