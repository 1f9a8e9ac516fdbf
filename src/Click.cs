/*
 * Holds the game's economy in static fields, money plus two ingredient stocks comp1 and comp2, and
 * saves them to PlayerPrefs. On a left click Update raycasts at the cursor's world point and acts
 * on the collider's name: Fastfood sells, while Shop and Cook open their panels and stop camera
 * dragging. Each frame it also refreshes the money label, pulses the press animation and shows
 * fridgeEM only while stock is too low for one sale. Other scripts call FastfoodClick, save and
 * numToString directly.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 * Manager for All Click Functions
 * */
public class Click : MonoBehaviour {
	public static int money = 100;
    public static int comp1 = 0, comp2 = 0;

    public GameObject moneyStatus;
    private Text txt;

    public GameObject fridgeEM;
    
    public Animator PressAnimator;
    /// <summary>
    /// Set on each sale; Update passes it to the animator and then clears it, so "click" stays true
    /// for one frame only.
    /// </summary>
    public static bool PressAnimatorState;

    public Animator SideMenu, MainMenu;

    public GameObject FridgeMenu;
    public GameObject ShopMenu;
    public GameObject CookMenu;

    private string downOnObject;
	// Use this for initialization
    void Start() {
        load();
	}
	
	// Update is called once per frame
    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(mousePos, Vector2.zero);
            if (hit.collider != null) {
                downOnObject = hit.collider.name;
                if (hit.collider.name == "Fastfood") {
                    FastfoodClick(1);
                }

                if (hit.collider.name == "Shop") {
                    SideMenuOpen(true);
                    ShopMenu.SetActive(true);
                    Cameramovement.enabled = false;
                }
                if (hit.collider.name == "Cook") {
                    SideMenuOpen(true);
                    CookMenu.SetActive(true);
                    Cameramovement.enabled = false;
                }
            }
        }

        PressAnimator.SetBool("click", PressAnimatorState);
        PressAnimatorState = false;

        txt = moneyStatus.GetComponent<Text>();
        txt.text = numToString(money);

        
        // One sale needs 2 of comp1 and 1 of comp2, so fridgeEM is hidden when that much is in
        // stock and shown otherwise.
        if (comp1 >= 2 && comp2 >= 1 && fridgeEM.activeSelf) {
            fridgeEM.SetActive(false);
        }
        if (comp1 < 2 || comp2 < 1) {
            if (!fridgeEM.activeSelf) {
                fridgeEM.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Caps the requested count by both stocks: with comp1 = 7, comp2 = 5 and ClickCount = 10,
    /// comp1 allows 3 and comp2 keeps it at 3, so money rises by 18, comp1 drops to 1 and comp2 to
    /// 2. A result of zero or less changes nothing and skips saving.
    /// </summary>
    public static void FastfoodClick(int ClickCount) {
        int inStock = comp1 / 2;
        if (inStock < ClickCount) {
            ClickCount = inStock;
        }
        inStock = comp2;
        if (inStock < ClickCount) {
            ClickCount = inStock;
        }
        if (ClickCount > 0) {
            PressAnimatorState = true;
            Click.money += 6 * ClickCount;
            comp1 -= 2 * ClickCount;
            comp2 -= 1 * ClickCount;
            save();
        }
    }

    /// <summary>
    /// Values are written as floats and load casts them back to int, so all three keys must stay
    /// float on both sides.
    /// </summary>
    public static void save() {
        PlayerPrefs.SetFloat("money", money);
        PlayerPrefs.SetFloat("comp1", comp1);
        PlayerPrefs.SetFloat("comp2", comp2);
    }

    /// <summary>
    /// Only the money key decides whether a save exists; without it every value falls back to the
    /// start state. Cook's counts are reloaded as well.
    /// </summary>
    public static void load() {
        if (PlayerPrefs.HasKey("money")) {
            money = (int)PlayerPrefs.GetFloat("money");
            comp1 = (int)PlayerPrefs.GetFloat("comp1");
            comp2 = (int)PlayerPrefs.GetFloat("comp2");
        } else {
            money = 100;
            comp1 = 0;
            comp2 = 0;
        }
        Cook.load();
    }

    /// <summary>
    /// Values under 1000 print as they are; 1234 gives 1.2K, 56789 gives 56K, 2500000 gives 2.5M
    /// and 45000000 gives 45M. At 1000000000 or more no branch matches and the empty string is
    /// returned.
    /// </summary>
    public static string numToString(int num) {
        string s = string.Empty;

        if (num < 1000) {
            s = num.ToString();
        } else if (num < 10000) {
            // Integer division runs first: 1234 / 100 is 12, and dividing by 10F then gives 1.2.
            float value = num / 100 / 10F;
            s = value.ToString() + "K";
        } else if (num < 1000000) {
            int value = num / 1000;
            s = value.ToString() + "K";
        } else if (num < 10000000) {
            int value = num / 100000;
            s = (value / 10F).ToString() + "M";
        } else if (num < 1000000000) {
            int value = num / 1000000;
            s = value.ToString() + "M";
        }
        return s;
    }

    public void openFridgeMenu() {
        SideMenuOpen(true);
        FridgeMenu.SetActive(true);
        Cameramovement.enabled = false;
    }

    /// <summary>
    /// Deleting every key, including the CookCount keys, makes load fall back to the start values.
    /// </summary>
    public void restartAll() {
        PlayerPrefs.DeleteAll();
        load();
    }

    public void addMoney() {
        money += 100000;
    }

    /// <summary>
    /// Hides all three panels so only the one the caller activates afterward stays visible, and
    /// slides the main menu shut.
    /// </summary>
    private void SideMenuOpen(bool state) {
        FridgeMenu.SetActive(false);
        ShopMenu.SetActive(false);
        CookMenu.SetActive(false);
        this.SideMenu.SetBool("state", state);
        this.MainMenu.SetBool("state", false);
    }
}
