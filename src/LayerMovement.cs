/*
 * Scrolls an object horizontally at speed multiplied by the shared UIPassOthers.SceneMoveSpeed,
 * and wraps it from EndX back toward StartX.
 */
using UnityEngine;

public class LayerMovement : MonoBehaviour {

    public float speed = 0f;
    public float StartX = 510;
    public float EndX = -510;

    // Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        float x = transform.localPosition.x + speed * UIPassOthers.SceneMoveSpeed * Time.deltaTime;
        if (x < EndX)
        {
            // The overshoot is carried over. With EndX -510, StartX 510 and x reaching -515, x
            // becomes 505. Only leftward motion wraps.
            float overshoot = EndX - x;
            x = StartX - overshoot;
        }
        transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
	}
}
