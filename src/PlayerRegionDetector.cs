/*
 * Finds the nearest object tagged "Enemy" each frame and shows its distance in a UI text, red
 * under 75 units and green otherwise. Within 5 units it shows "Enemy Reached" and disables the
 * player's RadarSystem. Touching an enemy trigger while objectives remain sets player health to
 * zero, marks the game lost and asks GameManager to check the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerRegionDetector : MonoBehaviour {
    public Text distanceText;
    private PlayerControl playerControlScript;
    private GameObject[] enemies;
    /// <summary>
    /// Once set, this stops the distance readout from overwriting "Enemy Reached"; nothing here
    /// resets it.
    /// </summary>
    private bool isEnemyReached;

    // Use this for initialization
    void Start() {
        distanceText.enabled = true;
        playerControlScript = GameObject.Find("Player").GetComponent<PlayerControl>();
        enemies = GameObject.FindGameObjectsWithTag("Enemy");
    }

    // Update is called once per frame
    void Update() {
        if (playerControlScript != null) {
            if (enemies != null) {
                checkDistance();
            } else {
                distanceText.text = string.Empty;
            }
        }
    }

    // Calculate distance between player and enemy
    void checkDistance() {
        // Fetched again on each call so destroyed or new enemies count; with none, dist stays
        // Infinity and the text turns green.
        enemies = GameObject.FindGameObjectsWithTag("Enemy");
        float dist = Mathf.Infinity;
        foreach (GameObject enemy in enemies) {
            float distDiff = Vector3.Distance(enemy.transform.position, transform.position);
            if (distDiff < dist) {
                dist = distDiff;
            }
        }
        if (dist < 75.0f) {
            distanceText.color = Color.red;
        } else {
            distanceText.color = Color.green;
        }
        if (dist <= 5.0f) {
            isEnemyReached = true;
            playerControlScript.gameObject.GetComponent<RadarSystem>().enabled = false;
            distanceText.text = "Enemy Reached";
        } else {
            if (isEnemyReached == false && GameManager.Instance.Objectives > 0) {
                distanceText.text = "Distance: " + dist.ToString("0");
            }
        }
    }

    // Collision check
    void OnTriggerEnter(Collider col) {
        // The "Loose" check stops the loss from being triggered twice.
        if (col.gameObject.tag == "Enemy" && GameManager.Instance.Objectives > 0 && GameManager.Instance.GameStatus != "Loose") {
            distanceText.text = "Enemy Reached";
            Debug.Log("Target Hit");
            HudController.sliderPlayerHealth.value = 0;
            GameManager.Instance.GameStatus = "Loose";
            GameManager.Instance.LevelCheck();
        }
    }
}
