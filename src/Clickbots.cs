using UnityEngine;

public class Clickbots : MonoBehaviour {
    private float time = 0;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        // Subtracting instead of zeroing keeps the leftover time, so one tick per second holds
        // even with uneven frames.
        if (time > 1) {
            time--;
            Click.FastfoodClick(cpm());
        }
	}

    /// <summary>
    /// Reads the counts straight from PlayerPrefs. Cook type i makes 10^i meals per second.
    /// </summary>
    public static int cpm() {
        int ret = 0;
        for (int i = 0; i < 8; i++) {
            ret += (int)(PlayerPrefs.GetFloat("CookCount" + i) * Mathf.Pow(10, i));
        }
        return ret;
    }
}
