/*
 * Runs a two-item vehicle picker. The index exnumber is 1 for the free item and 2 for the 5000
 * item. Each frame Update shows the panel for the current index, writes "choice", and raycasts a
 * mouse press against colliders named "left", "right", "select", "okbutton" and "buy". Buying the
 * second item checks and deducts the "Cash" preference and sets "redtruckstatus" to 1. On Android,
 * Start asks a Java plugin to create an exit dialog, and Escape loads the previous scene.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour {
    Ray ray;
    RaycastHit hit;
    /// <summary>
    /// Kept between 1 and 2: "left" raises it only below 2 and "right" lowers it only above 1.
    /// </summary>
    int exnumber;
    public TextMesh price, cash;
    public GameObject red;
    public GameObject yellow;
    public GameObject buy;
    /// <summary>
    /// Static so the shift script in the next scene can read it. It is set true by "left" and false
    /// by "right".
    /// </summary>
    public static bool selection = false;
    public GameObject cashdialog;
    public GameObject Okbutton;
    public GameObject yelowbusbar;
    public GameObject whitebusbar;
    AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;
    public GameObject t;
    public Material mat1;
    public Material mat2;

    /// <summary>
    /// The Return handler writes index 44, so this array needs at least 45 entries.
    /// </summary>
    public Material[] materials;
    bool isChanged;
    void Start()
    {
        selection = false;
        exnumber = 1;
        if (Application.platform == RuntimePlatform.Android)
        {
            
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");

            exitClassObject.Call("CreateExitDialog");
            
        }
        Debug.Log(PlayerPrefs.GetInt("Cash"));
        // A missing "Cash" key reads as 0 and shows "0$".
        cash.text = PlayerPrefs.GetInt("Cash") + "$";
    }
    // Update is called once per frame
    void Update()
    {
       
            if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
            {
                Application.LoadLevel(Application.loadedLevel - 1);
            }
            if (Input.GetKeyDown(KeyCode.Return))
            {
                // isChanged starts false, and only the first branch flips it, so Return assigns
                // mat2 until something else sets isChanged.
                if (isChanged)
                {
                    materials[44] = mat1;
                    isChanged = !isChanged;
                }
                else
                {
                    materials[44] = mat2;
                }
            }
            // Written every frame, whichever item is shown.
            PlayerPrefs.SetInt("choice", 1);
            Debug.Log("update");
            // Item 1 is free, so its buy button is hidden and its price reads 0.
            if (exnumber == 1)
            {
                buy.SetActive(false);
                yellow.SetActive(true);
                yelowbusbar.SetActive(true);
                whitebusbar.SetActive(false);
                red.SetActive(false);
                price.text = "0$";
            }
            else if (exnumber == 2)
            {
                yellow.SetActive(false);
                yelowbusbar.SetActive(false);
                red.SetActive(true);
                whitebusbar.SetActive(true);
                price.text = "5000$";
               
                // The buy button shows only while the red truck is locked; once "redtruckstatus"
                // is 1 it is hidden.
                if (PlayerPrefs.GetInt("redtruckstatus") == 0)
                {
                    buy.SetActive(true);
                }
                else
                {
                    buy.SetActive(false);
                }

            }

            // Camera.main must exist with the MainCamera tag, or this lookup has no camera to use.
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Debug.Log(hit.collider.name);
                    if (hit.collider.name == "left")
                    {
                        selection = true;
                        Debug.Log("left click" + selection);
                        if (exnumber < 2)
                            exnumber++;
                    }
                    if (hit.collider.name == "right")
                    {
                        cashdialog.SetActive(false);
                        selection = false;
                        if (exnumber > 1)
                        {
                            Debug.Log("right click" + selection);
                            exnumber--;
                        }
                    }
                    if (hit.collider.name == "select")
                    {
                        // Moves on to the next scene in build order.
                        Application.LoadLevel(Application.loadedLevel + 1);
                    }
                    if (hit.collider.name == "okbutton")
                    {
                        Debug.Log("clickitok");
                        cashdialog.SetActive(false);
                    }

                    if (hit.collider.name == "buy")
                    {
                        // This condition reduces to exnumber being 2.
                        if (exnumber > 1 && exnumber == 2)
                        {
                            if (PlayerPrefs.GetInt("redtruckstatus") == 0)
                            {
                                // With 7200 cash, buying leaves 2200 and hides the buy button on
                                // the next frame. With less than 5000 the cash dialog opens
                                // instead, and "okbutton" or "right" closes it.
                                if (PlayerPrefs.GetInt("Cash") >= 5000)
                                {
                                    PlayerPrefs.SetInt("redtruckstatus", 1);
                                    PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 5000);
                                    cash.text = PlayerPrefs.GetInt("Cash") + "$";
                                }
                                else
                                {
                                    cashdialog.SetActive(true);
                                }
                            }
                        }
                    }
                }
            }

        
        
    }
}
