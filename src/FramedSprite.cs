/*
 * Steps a UISprite through numbered sprite names at frameRate, starting from a random offset. A
 * looping clip cycles forever, while a non-looping clip stops on defaultSprite.
 */
using UnityEngine;

public class FramedSprite : MonoBehaviour {

    public string prefix;
    public int frameCount;
    public float frameRate;
    public bool bLoop = true;
    public bool isPlaying;

    private UISprite m_sprite;
    private float m_lastFrameTime;
    private int curFrame;
    private int randFrameStart;
    public string defaultSprite;

	// Use this for initialization
    void Start()
    {
        m_sprite = GetComponent<UISprite>();
        m_lastFrameTime = Timer.GetSysTimeSinceStartUp();
        // The 0 to 7 frame offset keeps instances that share a prefix out of step with each other.
        randFrameStart = Random.Range(0, 8);
    }

    public void ResetToBeginningPos()
    {
        isPlaying = true;
        curFrame = 0;
    }
	
	// Update is called once per frame
    void Update()
    {
        // A non-looping clip ends once the next frame would reach frameCount. It then shows
        // defaultSprite on every Update until ResetToBeginningPos sets curFrame back to 0.
        if (!bLoop &&(curFrame + 1 >= frameCount))
        {
            isPlaying = false;
            m_sprite.spriteName = defaultSprite;
            return;
        }
        if (Timer.GetSysTimeSinceStartUp() - m_lastFrameTime > 1 / frameRate)
        {
            m_lastFrameTime = Timer.GetSysTimeSinceStartUp();
            ++curFrame;
            // Sprite names are 1-based. With frameCount 4, randFrameStart 6 and curFrame 1, index
            // is 7 % 4 = 3, so the sprite becomes prefix + "4".
            int index = (curFrame + randFrameStart) % frameCount;
            m_sprite.spriteName = prefix + (index + 1);
        }
    }
    
}
