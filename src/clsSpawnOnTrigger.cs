using UnityEngine;

/// <summary>
/// On a trigger entry, spawns toSpawn at the entering object's position, then destroys itself.
/// </summary>
public class clsSpawnOnTrigger : MonoBehaviour {
    public Transform toSpawn;

    public void OnTriggerEnter(Collider other) {
        Instantiate(toSpawn, other.transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
}
