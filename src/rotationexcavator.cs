using UnityEngine;

/// <summary>
/// Spins the object it is attached to, as a turntable display.
/// </summary>
public class rotationexcavator : MonoBehaviour {
    public Texture trexdifuse1;
    public Texture t2;
    // Use this for initialization
    void Start () {
	
	}

    void Changemat()
    {
       
    }
	// Update is called once per frame
	void Update () {
        // 18 degrees per second around Y, frame-rate independent: a full turn takes 20 seconds.
        transform.Rotate(0f, 18f * Time.deltaTime, 0f);
    }
}
