/*
 * Caches the first 11 materials of t's renderer, then colours material 4 blue or red from
 * excavatorselectionscript.selection, read once in Start.
 */
using UnityEngine;

public class shift : MonoBehaviour {
 
	public GameObject t;
	public Material[] materials;
	// Use this for initialization
	void Start () {
		 materials = new Material[11];
		 // t's renderer must have at least 11 materials.
		 for(int i=0;i< materials.Length ;i++){
			materials[i] = t.transform.renderer.materials[i];
		}
		 
		if(excavatorselectionscript.selection == false){
		t.transform.renderer.materials[4].color = Color.blue;
		}else if(excavatorselectionscript.selection == true){
			t.transform.renderer.materials[4].color = Color.red;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
