using UnityEngine;

public class SideMenu : MonoBehaviour {
    public Animator Menu;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Turns camera dragging back on, since opening a panel turned it off.
    /// </summary>
    public void close() {
        Cameramovement.enabled = true;
        this.Menu.SetBool("state", false);
    }
}
