using UnityEngine;

public class MainMenu : MonoBehaviour {
    public bool state;
    public Animator menu;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Reads the animator's current value, so it stays correct when other scripts close the menu.
    /// </summary>
    public void toggle() {
        state = !menu.GetBool("state");
        menu.SetBool("state", state);
    }
}
