/*
 * Runs the shop panel, where two sliders pick amounts of comp1 and comp2 and a label shows their
 * combined cost. Update recomputes both amounts every frame, and submit charges from those same
 * values, so the price paid matches the price shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour {
    public Slider slider1;
    public Slider slider2;
    public GameObject count1;
    public GameObject count2;
    public GameObject cost;
    private int value1;
    private int value2;
    private Text txt;
    public Animator ShopMenuAnimator;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The fifth power gives finer steps at low values: 0.5 gives 312 and 1 gives 10000.
        value1 = (int)(Mathf.Pow(slider1.value, 5) * 10000);
        txt = count1.GetComponent<Text>();
        txt.text = Click.numToString(value1);

        value2 = (int)(Mathf.Pow(slider2.value, 5) * 10000);
        txt = count2.GetComponent<Text>();
        txt.text = Click.numToString(value2);

        txt = cost.GetComponent<Text>();
        // comp1 costs 1 each and comp2 costs 3 each.
        txt.text = Click.numToString(value1 + value2 * 3);
	}

    public void submit() {
        if (Click.money >= value1 + value2 * 3) {
            Click.money -= value1 + value2 * 3;
            Click.comp1 += value1;
            Click.comp2 += value2;
            Click.save();
        }
    }

    public void close() {
        ShopMenuAnimator.SetBool("visible", false);
        Cameramovement.enabled = true;
    }
}
