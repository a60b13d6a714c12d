/*
 * Drifts the object up and forward at 3 units per second and destroys it once above y 10, only in
 * scene Map201.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SailSleep : MonoBehaviour
{
    void Start() {
        if (SceneManager.GetActiveScene().name != "Map201") {
            gameObject.transform.GetComponent<SailSleep>().enabled = false;
        }
    }
    void FixedUpdate() {
        transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.up * 100 + Vector3.forward * 100, Time.fixedDeltaTime*3);
        if (transform.position.y > 10) {
            Destroy(gameObject);
        }
    }
}
