/*
 * Moves an object rightward at a speed chosen per instance, and sends it back to x = -35 once it
 * passes x = 35, so it loops across the view.
 */
using UnityEngine;

public class CloudMovement : MonoBehaviour {

    private static readonly int FromX = -35;
    private static readonly int ToX = 35;

    private float speedX;

	// Use this for initialization
    public void Start()
    {
        // The speed falls between 1.4 and 1.6 units per second, so clouds that start together
        // drift apart over time.
        speedX = 1f + Random.Range(0.4f, 0.6f);
    }
	
	// Update is called once per frame
    public void Update()
    {
        Vector3 pos = this.transform.localPosition;
        pos.x += Time.deltaTime * speedX;
        if (pos.x > ToX)
            pos.x = FromX;
        transform.localPosition = pos;
    }
}
