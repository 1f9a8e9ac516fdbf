/*
 * Pans the camera by mouse drag and eases it back into a rectangular display area. Each frame
 * Update first pulls the camera toward the nearest bound by a fraction of its overshoot, then
 * applies dragging only while the static enabled flag is true. Menu scripts clear that flag when a
 * panel opens and set it again when it closes.
 */
using UnityEngine;
public class Cameramovement : MonoBehaviour {
	[SerializeField]
	public float cameraSpeed;
	private Vector3 start;
	//Cameramovement.hold = true, if we hold something
	public static bool hold = false;
	
	public GameObject camera;
	
	[Header("Diplay Area")]
	public float minX;
	public float minY;
	public float maxX;
	public float maxY;
	
	public float speed;
	private float dirX;
	private float dirY;

	public static bool enabled = true;

    void Start() {
        
    }

    void Update() {
		
        //map limits
        dirX = 0f;
        dirY = 0f;

        if (camera.transform.position.x > maxX) {
            // The step is overshoot times speed: with x = 12, maxX = 10 and speed = 0.1, dirX is
            // 0.2 and the camera moves to 11.8, so the gap closes gradually over several frames.
            dirX = (camera.transform.position.x - maxX) * speed;
        }
        if (camera.transform.position.x < minX) {
            dirX = (camera.transform.position.x - minX) * speed;
        }
        if (camera.transform.position.y > maxY) {
            dirY = (camera.transform.position.y - maxY) * speed;
        }
        if (camera.transform.position.y < minY) {
            dirY = (camera.transform.position.y - minY) * speed;
        }

        //move back towards the display area
        camera.transform.position -= new Vector3(dirX, dirY, 0);

        if (enabled) {
            //enables to move the camera
            if (Input.GetMouseButtonDown(0)) {
                hold = true;
                start = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
            if (Input.GetMouseButtonUp(0)) {
                hold = false;
            }

            if (hold) {
                // Keeps the world point grabbed at press under the cursor by shifting the camera
                // by how far the cursor's world point has moved.
                Vector3 diff = start - Camera.main.ScreenToWorldPoint(Input.mousePosition) + camera.transform.position;

                diff.z = -10;

                camera.transform.position = diff;
            }
        }
	}
}
