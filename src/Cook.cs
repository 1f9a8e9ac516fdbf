/*
 * Sells eight tiers of cooks whose counts are stored under PlayerPrefs keys CookCount0 to
 * CookCount7 and mirrored in the static counts array. Start builds the price table and label
 * arrays from the inspector fields, then loads the counts. Update refreshes each tier's count and
 * price labels and the per-second total. buy spends Click.money and writes the new count, and cpm
 * weights tier i by 10 to the power i, the same sum Clickbots reads from PlayerPrefs each second.
 */
using UnityEngine;
using UnityEngine.UI;
public class Cook : MonoBehaviour {
    public Animator CookMenuAnimator;

    public static int[] counts;
    public static int[] startPrices;
    public GameObject[] countObjects;
    public GameObject[] priceObjects;

    public GameObject count1;
    public GameObject count2;
    public GameObject count3;
    public GameObject count4;
    public GameObject count5;
    public GameObject count6;
    public GameObject count7;
    public GameObject count8;

    public GameObject price1;
    public GameObject price2;
    public GameObject price3;
    public GameObject price4;
    public GameObject price5;
    public GameObject price6;
    public GameObject price7;
    public GameObject price8;

    public GameObject cpmDisplay;
    private Text txt;
	// Use this for initialization
	void Start () {
        counts = new int[8];
        startPrices = new int[8];
        // From tier 1 on, each start price is five times the one before.
        startPrices[0] = 200;
        startPrices[1] = 10000;
        startPrices[2] = 50000;
        startPrices[3] = 250000;
        startPrices[4] = 1250000;
        startPrices[5] = 6250000;
        startPrices[6] = 31250000;
        startPrices[7] = 156250000;

        // Gathers the eight inspector fields into arrays indexed like counts, so Update can loop
        // over the tiers.
        countObjects = new GameObject[8];
        countObjects[0] = count1;
        countObjects[1] = count2;
        countObjects[2] = count3;
        countObjects[3] = count4;
        countObjects[4] = count5;
        countObjects[5] = count6;
        countObjects[6] = count7;
        countObjects[7] = count8;

        priceObjects = new GameObject[8];
        priceObjects[0] = price1;
        priceObjects[1] = price2;
        priceObjects[2] = price3;
        priceObjects[3] = price4;
        priceObjects[4] = price5;
        priceObjects[5] = price6;
        priceObjects[6] = price7;
        priceObjects[7] = price8;

        load();
	}
	
	// Update is called once per frame
	void Update () {
        for (int i = 0; i < counts.Length; i++) {
            txt = countObjects[i].GetComponent<Text>();
            txt.text = Click.numToString(counts[i]);

            txt = priceObjects[i].GetComponent<Text>();
            txt.text = Click.numToString(price(startPrices[i], counts[i]));
        }
        txt = cpmDisplay.GetComponent<Text>();
        txt.text = Click.numToString(cpm()) + "/s";
	}
    public void close() {
        CookMenuAnimator.SetBool("visible", false);
        Cameramovement.enabled = true;
    }

    public static void load() {
        for (int i = 0; i < counts.Length; i++) {
            // A missing key reads as 0, so a fresh game starts with no cooks.
            counts[i] = (int)PlayerPrefs.GetFloat("CookCount" + i);
        }
    }

    /// <summary>
    /// Raises the stored count rather than counts itself, then reloads so counts matches
    /// PlayerPrefs; index must be 0 to 7. With start 200 and 3 owned the price is 345, and nothing
    /// happens if money is below it.
    /// </summary>
    public void buy(int index) {
        int prc = price(startPrices[index], counts[index]);
        if (Click.money >= prc) {
            PlayerPrefs.SetFloat("CookCount" + index, PlayerPrefs.GetFloat("CookCount" + index) + 1);
            load();
            Click.money -= prc;
            Click.save();
        }
    }

    /// <summary>
    /// Two cooks of tier 0 and one of tier 2 give 2 + 100 = 102.
    /// </summary>
    public static int cpm() {
        return counts[0] + counts[1] * 10 + counts[2] * 100 + counts[3] * 1000 + counts[4] * 10000 + counts[5] * 100000 + counts[6] * 1000000 + counts[7] * 10000000;
    }

    /// <summary>
    /// Grows 20% per cook owned. Start 200 with 3 owned gives 200 * 1.728 = 345. A price past the
    /// int range stays at int.MaxValue, where a plain cast could give a negative number.
    /// </summary>
    public static int price(int start, int count) {
        return (int)System.Math.Min(Mathf.Pow(1.2f, count) * start, (double)int.MaxValue);
    }
}
