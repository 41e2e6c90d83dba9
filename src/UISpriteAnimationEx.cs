/*
 * Plays a frame animation on the attached NGUI UISprite by swapping its sprite name, reading up to
 * fifteen numbered name, delay and size fields. One coroutine, StartAnimationEx, steps through the
 * frames forward and, when pingpong is on, back again. It then waits in a 0.2-second polling loop
 * while playback is stopped, the loop limit is reached, or looping is off. PlayAnimation,
 * StopAnimation and the autoplay and loopcount setters only change the flags and counters that the
 * running coroutine reads at each step. OnEnable starts the coroutine when autoplay is set, and
 * bIsPlaying keeps PlayAnimation from starting a second one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UISprite))]
[AddComponentMenu("NGUI/UI/Sprite Animation Ex for Calraro")]
[ExecuteInEditMode]
public class UISpriteAnimationEx : MonoBehaviour
{
	[SerializeField][HideInInspector]private bool mLoop = true;
	[SerializeField][HideInInspector]private bool mPingpong = true;
	[SerializeField][HideInInspector]private bool mSizeFit = true;
	[SerializeField][HideInInspector]private bool mAutoPlay = true;
	/// <summary>
	/// Number of frames played, read by 1-based index 1..mAniCount from the numbered fields below;
	/// a count above 15 gives the extra frames an empty name, a 1-second delay and a size factor of
	/// 0.
	/// </summary>
	[SerializeField][HideInInspector]private int mAniCount = 5;
	/// <summary>
	/// Sprite name shown for each frame, looked up in the UISprite's atlas by GetSpriteName.
	/// </summary>
	[SerializeField][HideInInspector]private string mSpriteName1 = string.Empty;
	[SerializeField][HideInInspector]private string mSpriteName2 = string.Empty;
	[SerializeField][HideInInspector]private string mSpriteName3 = string.Empty;
	[SerializeField][HideInInspector]private string mSpriteName4 = string.Empty;
	[SerializeField][HideInInspector]private string mSpriteName5 = string.Empty;
	[SerializeField][HideInInspector]private string mSpriteName6 = string.Empty;
	[SerializeField][HideInInspector]private string mSpriteName7 = string.Empty;
	[SerializeField][HideInInspector]private string mSpriteName8 = string.Empty;
	[SerializeField][HideInInspector]private string mSpriteName9 = string.Empty;
	[SerializeField][HideInInspector]private string mSpriteName10 = string.Empty;
	[SerializeField][HideInInspector]private string mSpriteName11 = string.Empty;
	[SerializeField][HideInInspector]private string mSpriteName12 = string.Empty;
	[SerializeField][HideInInspector]private string mSpriteName13 = string.Empty;
	[SerializeField][HideInInspector]private string mSpriteName14 = string.Empty;
	[SerializeField][HideInInspector]private string mSpriteName15 = string.Empty;

	/// <summary>
	/// Seconds each frame stays on screen; the coroutine replaces zero or negative values with 1
	/// second.
	/// </summary>
	[SerializeField][HideInInspector]private float mSpriteDelay1 = .1f;
	[SerializeField][HideInInspector]private float mSpriteDelay2 = .1f;
	[SerializeField][HideInInspector]private float mSpriteDelay3 = .1f;
	[SerializeField][HideInInspector]private float mSpriteDelay4 = .1f;
	[SerializeField][HideInInspector]private float mSpriteDelay5 = .1f;
	[SerializeField][HideInInspector]private float mSpriteDelay6 = .1f;
	[SerializeField][HideInInspector]private float mSpriteDelay7 = .1f;
	[SerializeField][HideInInspector]private float mSpriteDelay8 = .1f;
	[SerializeField][HideInInspector]private float mSpriteDelay9 = .1f;
	[SerializeField][HideInInspector]private float mSpriteDelay10 = .1f;
	[SerializeField][HideInInspector]private float mSpriteDelay11 = .1f;
	[SerializeField][HideInInspector]private float mSpriteDelay12 = .1f;
	[SerializeField][HideInInspector]private float mSpriteDelay13 = .1f;
	[SerializeField][HideInInspector]private float mSpriteDelay14 = .1f;
	[SerializeField][HideInInspector]private float mSpriteDelay15 = .1f;

	/// <summary>
	/// Scale factors applied to the pixel-perfect size of each frame, used only while sizefit is
	/// false.
	/// </summary>
	[SerializeField][HideInInspector]private float mSpriteSize1 = 1;
	[SerializeField][HideInInspector]private float mSpriteSize2 = 1;
	[SerializeField][HideInInspector]private float mSpriteSize3 = 1;
	[SerializeField][HideInInspector]private float mSpriteSize4 = 1;
	[SerializeField][HideInInspector]private float mSpriteSize5 = 1;
	[SerializeField][HideInInspector]private float mSpriteSize6 = 1;
	[SerializeField][HideInInspector]private float mSpriteSize7 = 1;
	[SerializeField][HideInInspector]private float mSpriteSize8 = 1;
	[SerializeField][HideInInspector]private float mSpriteSize9 = 1;
	[SerializeField][HideInInspector]private float mSpriteSize10 = 1;
	[SerializeField][HideInInspector]private float mSpriteSize11 = 1;
	[SerializeField][HideInInspector]private float mSpriteSize12 = 1;
	[SerializeField][HideInInspector]private float mSpriteSize13 = 1;
	[SerializeField][HideInInspector]private float mSpriteSize14 = 1;
	[SerializeField][HideInInspector]private float mSpriteSize15 = 1;

	/// <summary>
	/// Number of passes before playback stops; zero or less means no limit, since every check also
	/// requires mLoopCount &gt; 0.
	/// </summary>
	[HideInInspector][SerializeField]private int mLoopCount;
	/// <summary>
	/// When set, the sprite name is switched to "None" while the coroutine waits between or after
	/// passes.
	/// </summary>
	[HideInInspector][SerializeField]private bool mAutoHide;	

	[HideInInspector][SerializeField]private UIAtlas mAtlas;
	[HideInInspector][SerializeField]private string mSpriteName;			
			
	public List<string> mSpriteNames = new List<string>();
	public int nCurrentFrame = 1;
	/// <summary>
	/// Called with no arguments once each time the loop limit is reached, guarded by mComplete.
	/// </summary>
	OnCompleteAnimation m_hCompleteAnimation = null;

	private UISprite mSprite;		
	private bool mActive = true;	
	/// <summary>
	/// True means the next pass runs forward; a forward pass with pingpong on clears it so the
	/// following pass runs backward.
	/// </summary>
	private bool mPingpongMode = true;
	/// <summary>
	/// Set when the coroutine starts and cleared only in OnEnable, so PlayAnimation can tell that a
	/// coroutine is already running.
	/// </summary>
	private bool bIsPlaying = false;
	private int mCurrentLoopCount = 0;
	/// <summary>
	/// Reset at the start of every pass, so the complete handler fires at most once per finish, not
	/// on every 0.2-second poll.
	/// </summary>
	private bool mComplete = false;
	/// <summary>
	/// Runtime play flag, separate from the serialized mAutoPlay; the coroutine stops stepping
	/// frames as soon as this is false.
	/// </summary>
	private bool bAutoPlay = true;

	public bool loop
	{
		get { return mLoop;	}
		set { mLoop = value;}
	}	

	public int loopcount
	{
		get	{ return mLoopCount;}
		// Forces looping on, because the polling loop only starts another pass when loop is true,
		// so a count would have no effect without it.
		set	{
			mLoopCount = value; 
			mLoop = true;
			mCurrentLoopCount = 0;
		}
	}

	public bool pingpong
	{
		get	{ return mPingpong;}
		set	{mPingpong = value;}
	}

	public bool sizefit
	{
		get {return mSizeFit;}
		set 
		{
			mSizeFit = value;
		}
	}

	public bool autoplay
	{
		get	{return mAutoPlay;}
		// Starts or stops playback at once, as well as storing the flag that OnEnable reads later.
		set	{
			mAutoPlay = value;
			
			if ( mAutoPlay )
			{
				mCurrentLoopCount = 0;
				PlayAnimation();
			}
			else
			{
				StopAnimation();
			}
		}
	}

	public bool autohide
	{
		get {return mAutoHide;}
		set {mAutoHide = value;}
	}

	public int anicount
	{
		get {return mAniCount;}
		set {mAniCount = value;}
	}
	public float SpriteDelay1
	{
		get{ return mSpriteDelay1;}
		set{ mSpriteDelay1 = value;}
	}
	public float SpriteDelay2
	{
		get{ return mSpriteDelay2;}
		set{ mSpriteDelay2 = value;}
	}
	public float SpriteDelay3
	{
		get{ return mSpriteDelay3;}
		set{ mSpriteDelay3 = value;}
	}
	public float SpriteDelay4
	{
		get{ return mSpriteDelay4;}
		set{ mSpriteDelay4 = value;}
	}
	public float SpriteDelay5	
	{
		get{ return mSpriteDelay5;}
		set{ mSpriteDelay5 = value;}
	}	
	public float SpriteDelay6
	{
		get{ return mSpriteDelay6;}
		set{ mSpriteDelay6 = value;}
	}
	public float SpriteDelay7
	{
		get{ return mSpriteDelay7;}
		set{ mSpriteDelay7 = value;}
	}
	public float SpriteDelay8
	{
		get{ return mSpriteDelay8;}
		set{ mSpriteDelay8 = value;}
	}
	public float SpriteDelay9
	{
		get{ return mSpriteDelay9;}
		set{ mSpriteDelay9 = value;}
	}		
	public float SpriteDelay10
	{
		get{ return mSpriteDelay10;}
		set{ mSpriteDelay10 = value;}
	}
	public float SpriteDelay11
	{
		get{ return mSpriteDelay11;}
		set{ mSpriteDelay11 = value;}
	}	
	public float SpriteDelay12
	{
		get{ return mSpriteDelay12;}
		set{ mSpriteDelay12 = value;}
	}
	public float SpriteDelay13
	{
		get{ return mSpriteDelay13;}
		set{ mSpriteDelay13 = value;}
	}
	public float SpriteDelay14
	{
		get{ return mSpriteDelay14;}
		set{ mSpriteDelay14 = value;}
	}
	public float SpriteDelay15
	{
		get{ return mSpriteDelay15;}
		set{ mSpriteDelay15 = value;}
	}

	public float SpriteSize1
	{
		get{ return mSpriteSize1;}
		set{ mSpriteSize1 = value;}
	}
	public float SpriteSize2
	{
		get{ return mSpriteSize2;}
		set{ mSpriteSize2 = value;}
	}
	public float SpriteSize3
	{
		get{ return mSpriteSize3;}
		set{ mSpriteSize3 = value;}
	}
	public float SpriteSize4
	{
		get{ return mSpriteSize4;}
		set{ mSpriteSize4 = value;}
	}
	public float SpriteSize5	
	{
		get{ return mSpriteSize5;}
		set{ mSpriteSize5 = value;}
	}	
	public float SpriteSize6
	{
		get{ return mSpriteSize6;}
		set{ mSpriteSize6 = value;}
	}
	public float SpriteSize7
	{
		get{ return mSpriteSize7;}
		set{ mSpriteSize7 = value;}
	}
	public float SpriteSize8
	{
		get{ return mSpriteSize8;}
		set{ mSpriteSize8 = value;}
	}
	public float SpriteSize9
	{
		get{ return mSpriteSize9;}
		set{ mSpriteSize9 = value;}
	}		
	public float SpriteSize10
	{
		get{ return mSpriteSize10;}
		set{ mSpriteSize10 = value;}
	}
	public float SpriteSize11
	{
		get{ return mSpriteSize11;}
		set{ mSpriteSize11 = value;}
	}	
	public float SpriteSize12
	{
		get{ return mSpriteSize12;}
		set{ mSpriteSize12 = value;}
	}
	public float SpriteSize13
	{
		get{ return mSpriteSize13;}
		set{ mSpriteSize13 = value;}
	}
	public float SpriteSize14
	{
		get{ return mSpriteSize14;}
		set{ mSpriteSize14 = value;}
	}
	public float SpriteSize15
	{
		get{ return mSpriteSize15;}
		set{ mSpriteSize15 = value;}
	}

	public UIAtlas Atlas
	{
		get { return mAtlas; }
		// Fetches the UISprite on each call, so the atlas can be set before OnEnable has cached
		// mSprite.
		set
		{
			mAtlas = value;
			mSprite = GetComponent<UISprite>();
			mSprite.atlas = value;
		}
	}	

	public bool isPlaying
	{
		// False once stopped or once a positive loop limit is reached; for example, with loopcount
		// 3 this turns false after the third counted pass.
		get { return bAutoPlay && !( mLoopCount > 0 && mCurrentLoopCount >= mLoopCount ); }
	}	

	void Start(){}
	
	/// <summary>
	/// Each enable resets the pass counter and copies the serialized autoplay flag into the runtime
	/// flag before deciding whether to start the coroutine.
	/// </summary>
	void OnEnable()
	{		
		if (mSprite == null ) mSprite = GetComponent<UISprite>();

		mCurrentLoopCount = 0;
		bAutoPlay = autoplay;
		// Lets a later PlayAnimation start a fresh coroutine after re-enabling.
		bIsPlaying = false;
		if( !autoplay ) {
			mSprite.spriteName = "None";		//	garbage sprite..
		}
		if ( autoplay )
		{	
			StartCoroutine( StartAnimationEx() );
		}
	}

	/// <summary>
	/// Restarts from frame 1 with a cleared pass count; if the coroutine is already polling, it
	/// starts another pass on its next check when loop is true.
	/// </summary>
	public void PlayAnimation()
	{
		mCurrentLoopCount = 0;
		nCurrentFrame = 1;
		bAutoPlay = true;
		if( !bIsPlaying ) {
			StartCoroutine( StartAnimationEx() );
		}
	}

	/// <summary>
	/// Only clears the play flag; the coroutine leaves its frame loop at the next step and then
	/// polls, with the current frame still shown.
	/// </summary>
	public void StopAnimation()
	{
		nCurrentFrame = 1;
		bAutoPlay = false;
	}

	public void SetCompleteHandler( OnCompleteAnimation hHandle )
	{
		m_hCompleteAnimation = hHandle;
	}

	/// <summary>
	/// Runs for as long as the component keeps it, alternating a frame pass with a wait loop that
	/// either breaks to start the next pass or keeps polling.
	/// </summary>
	IEnumerator StartAnimationEx() 
	{
		bIsPlaying = true;
		while( true ){
		mComplete = false;
		// With no frames, this waits a second before the empty pass, so the loop does not spin
		// without yielding.
		if ( mAniCount <= 0 ) 	
			yield return new WaitForSeconds( 1 );
			
		// Without pingpong every pass is forward; with it, forward and backward passes alternate
		// via mPingpongMode.
		if ( mPingpongMode || !pingpong )
		{
			nCurrentFrame = 1;
			while ( nCurrentFrame < mAniCount + 1 )
			{
				int i = nCurrentFrame;
				if( !bAutoPlay ) break;
				float fTime = GetDelay( i );
				string strSprite = GetSpriteName( i );

				if ( mSprite == null )
				{
					StopCoroutine("StartAnimationEx");
				}
				mSprite.spriteName = strSprite;
				// When sizefit is false, each frame first resets to its atlas pixel size and is
				// then scaled, e.g. 64x33 with factor 1.5 becomes 96x49 after the int cast
				// truncates 49.5.
				if(!sizefit)
				{
					mSprite.MakePixelPerfect();
					mSprite.height = (int)(mSprite.height * GetSize( i ));
					mSprite.width = (int)(mSprite.width * GetSize( i ));										
				}

				if ( fTime <= 0 )
				 	fTime = 1.0f;
				yield return new WaitForSeconds( fTime );
				nCurrentFrame ++;
			}

			// A forward pass in pingpong mode is not counted; the pair of forward and backward
			// passes counts as one loop.
			if ( pingpong )
			{
				mPingpongMode = false;
			}
			else
			{
				mCurrentLoopCount ++;
			}
		}
		else
		{
			// Plays frames mAniCount-1 down to 2, skipping both ends so they are not shown twice;
			// with 5 frames the order is 1,2,3,4,5,4,3,2, then 1 again. This local hides the
			// public nCurrentFrame, which keeps its last forward value during this pass.
			int nCurrentFrame = mAniCount - 1;
			while ( nCurrentFrame > 1 )
			{
				int i = nCurrentFrame;
				if( !bAutoPlay ) break;

				float fTime = GetDelay( i );
				string strSprite = GetSpriteName( i );
				mSprite.spriteName = strSprite;
				if(!sizefit)
				{
					mSprite.MakePixelPerfect();
					mSprite.height = (int)(mSprite.height * GetSize( i ));
					mSprite.width = (int)(mSprite.width * GetSize( i ));										
				}

				if ( fTime <= 0 )
				 	fTime = 1.0f;
				yield return new WaitForSeconds( fTime );
				nCurrentFrame --;
			}
			mPingpongMode = true;
			mCurrentLoopCount ++;			
		}
		// Loops every 0.2 seconds until loop is true and playback is neither stopped nor past its
		// limit, then breaks back to the next pass.
		while( true ){
		if ( ( mCurrentLoopCount >= mLoopCount && mLoopCount > 0 ) ||   !bAutoPlay )
		{
			if ( mCurrentLoopCount >= mLoopCount && mLoopCount > 0  )
			{
				if( !mComplete )
				{
					mComplete = true;
					if(m_hCompleteAnimation!=null) m_hCompleteAnimation();
				}
			}
			if ( autohide )
			{
				mSprite.spriteName = "None";
			}		
			yield return new WaitForSeconds( 0.2f );
		}
		else
		{
			// With loop false and playback still active, the wait goes on until loop is set or
			// playback is stopped.
			if( loop ) break;
			if ( autohide )
			{
				mSprite.spriteName = "None";
			}
			yield return new WaitForSeconds( 0.2f );
		}
		} // loop check while
		} // while
	}	

	/// <summary>
	/// Maps a 1-based frame index to its numbered field; any index outside 1..15 gives an empty
	/// name.
	/// </summary>
	string GetSpriteName( int nIndex )
	{
		switch( nIndex )
		{
		case 1:	return mSpriteName1;
		case 2:	return mSpriteName2;
		case 3:	return mSpriteName3;
		case 4:	return mSpriteName4;
		case 5:	return mSpriteName5;
		case 6:	return mSpriteName6;
		case 7:	return mSpriteName7;
		case 8:	return mSpriteName8;
		case 9:	return mSpriteName9;
		case 10: return mSpriteName10;
		case 11: return mSpriteName11;
		case 12: return mSpriteName12;
		case 13: return mSpriteName13;
		case 14: return mSpriteName14;
		case 15: return mSpriteName15;
		}
		return string.Empty;
	}
	/// <summary>
	/// Returns 0 outside 1..15, which the coroutine turns into a 1-second delay.
	/// </summary>
	float GetDelay( int nIndex )
	{
		switch( nIndex )
		{
		case 1:	return mSpriteDelay1;
		case 2:	return mSpriteDelay2;
		case 3:	return mSpriteDelay3;
		case 4:	return mSpriteDelay4;
		case 5:	return mSpriteDelay5;
		case 6:	return mSpriteDelay6;
		case 7:	return mSpriteDelay7;
		case 8:	return mSpriteDelay8;
		case 9:	return mSpriteDelay9;
		case 10: return mSpriteDelay10;
		case 11: return mSpriteDelay11;
		case 12: return mSpriteDelay12;
		case 13: return mSpriteDelay13;
		case 14: return mSpriteDelay14;
		case 15: return mSpriteDelay15;
		}
		return 0;
	}

	/// <summary>
	/// Returns 0 outside 1..15, which shrinks such a frame to zero size when sizefit is false.
	/// </summary>
	float GetSize( int nIndex )
	{
		switch( nIndex )
		{
		case 1:	return mSpriteSize1;
		case 2:	return mSpriteSize2;
		case 3:	return mSpriteSize3;
		case 4:	return mSpriteSize4;
		case 5:	return mSpriteSize5;
		case 6:	return mSpriteSize6;
		case 7:	return mSpriteSize7;
		case 8:	return mSpriteSize8;
		case 9:	return mSpriteSize9;
		case 10: return mSpriteSize10;
		case 11: return mSpriteSize11;
		case 12: return mSpriteSize12;
		case 13: return mSpriteSize13;
		case 14: return mSpriteSize14;
		case 15: return mSpriteSize15;
		}
		return 0;
	}

	void Update(){}	
}
