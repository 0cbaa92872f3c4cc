using UnityEngine;

/// <summary>
/// Blinks the target's material between two colours, swapping every 0.3 seconds after a 0.5 second
/// start.
/// </summary>
public class ChangeColor : MonoBehaviour {

    public GameObject target;
    
    Color red1 = new Vector4(1,0,0,1);
    Color lightGreen = new Vector4(0.5f , 1f ,0.5f,1);
    /// <summary>
    /// Given as 0..255 bytes, which Color32 turns into the 0..1 components of a Color.
    /// </summary>
    Color green = new Color32(47, 197 , 12,255);
    Color orangeRed = new Color32(249, 41, 6,255);
   
    // Use this for initialization
	void Start () {
            
            Invoke("show", 0.5f);  
       
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void show()
    {
        target.transform.renderer.material.color = lightGreen;
        // show and show2 reschedule each other, so the blink runs until this object is disabled or
        // destroyed.
        Invoke("show2", 0.3f);
    }

    void show2()
    {
        target.transform.renderer.material.color = green;
        Invoke("show", 0.3f);
    }
}
