/*
 * Adds each frame's elapsed time to a private total and destroys the attached object once it
 * reaches the limit, which defaults to 7 seconds.
 */
using UnityEngine;

// destroys its game object after destroyAfter seconds.
[System.Serializable]
[AddComponentMenu("CarPhys/Scripts/Destroy Timer Script")]
public class DestroyTimerScript : MonoBehaviour {
    public float destroyAfter;
    private float timer;
    
    public DestroyTimerScript() {
        destroyAfter = 7;
    }
    
    public virtual void Update() {
        timer = timer + Time.deltaTime;
        
        // The >= test still fires when a frame overshoots the limit.
        if (timer >= destroyAfter)
            Destroy(gameObject);
    }
}
