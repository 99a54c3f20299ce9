/*
 * Records finishing order when racers enter a trigger. Each of five racers, matched by name or
 * tag, is counted once, and the current LapTimer.totTime is saved under the PlayerPrefs key
 * "Player" plus its finishing position. Start resets keys Player1 to Player5 to 0 so results from
 * earlier runs are cleared.
 */
using UnityEngine;

[System.Serializable]
public class OnFinishSaveTime : MonoBehaviour {
    /// <summary>
    /// Finishing position, incremented before saving, so the first finisher writes "Player1".
    /// </summary>
    private int counter;
    /// <summary>
    /// Each flag stays true until its racer is recorded, so repeat entries are ignored.
    /// </summary>
    private bool playOnce1;
    private bool playOnce2;
    private bool playOnce3;
    private bool playOnce4;
    private bool playOnce5;
    
    public OnFinishSaveTime() {
        playOnce1 = true;
        playOnce2 = true;
        playOnce3 = true;
        playOnce4 = true;
        playOnce5 = true;
    }
    
    public virtual void Start() {
        for (int a = 1; a <= 5; a++)
            PlayerPrefs.SetInt("Player" + a, 0);
    }
    
    public virtual void Update() {
    }
    
    public virtual void OnTriggerEnter(Collider obj) {
        if (obj.gameObject.name == "MyBike" || obj.gameObject.tag == "Player") {
            if (playOnce1) {
                if (GameObject.Find("MyBike")) {
                    playOnce1 = false;
                    counter++;
                    Debug.Log(obj.gameObject.name);
                    PlayerPrefs.SetInt("Player" + counter, LapTimer.totTime);
                }
                
                // Returns even when MyBike is not found, skipping the bike-tag checks.
                return;
            }
        }
        
        if (obj.gameObject.tag == "bike-1" && playOnce2) {
            // If no object with this name exists, the flag stays true and a later entry can still
            // count.
            if (GameObject.Find("Smith")) {
                playOnce2 = false;
                counter++;
                Debug.Log(obj.gameObject.tag);
                PlayerPrefs.SetInt("Player" + counter, LapTimer.totTime);
            }
        }
        else if (obj.gameObject.tag == "bike-2" && playOnce3) {
            if (GameObject.Find("Peter")) {
                playOnce3 = false;
                counter++;
                Debug.Log(obj.gameObject.tag);
                PlayerPrefs.SetInt("Player" + counter, LapTimer.totTime);
            }
        }
        else if (obj.gameObject.tag == "bike-3" && playOnce4) {
            if (GameObject.Find("John")) {
                playOnce4 = false;
                counter++;
                Debug.Log(obj.gameObject.tag);
                PlayerPrefs.SetInt("Player" + counter, LapTimer.totTime);
            }
        }
        else if (obj.gameObject.tag == "bike-4" && playOnce5) {
            if (GameObject.Find("TomGrooser")) {
                playOnce5 = false;
                counter++;
                Debug.Log(obj.gameObject.tag);
                PlayerPrefs.SetInt("Player" + counter, LapTimer.totTime);
            }
        }
    }
}
