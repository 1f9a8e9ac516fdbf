using UnityEngine;
using UnityEngine.UI;
public class Fridge : MonoBehaviour {
    public GameObject count1;
    public GameObject count2;

    private Text txt;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
    void Update() {
        txt = count1.GetComponent<Text>();
        // Refreshed every frame so the fridge shows stock as it changes.
        txt.text = Click.numToString(Click.comp1);
        txt = count2.GetComponent<Text>();
        txt.text = Click.numToString(Click.comp2);
	}
}
