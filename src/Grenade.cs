/*
 * Explodes a grenade on its first collision with anything not named box. It spawns the effect
 * object, damages every Gangsters-tagged object within 5 units and pushes it away, damages
 * Medical-tagged objects in the same radius, then destroys itself. The isDestroyed flag stops
 * later collisions, before destruction takes effect, from exploding again.
 */
using UnityEngine;

public class Grenade : MonoBehaviour
{
    public GameObject GrenadeEffectObj;
    bool isDestroyed = false;

    void OnCollisionEnter(Collision collision)
    {   if (collision.gameObject.name == "box") {
            return;
        }
        if (!isDestroyed)
        {  
            isDestroyed = true;
            Instantiate(GrenadeEffectObj, transform.position,Quaternion.identity);
            GameObject[] gangsters = GameObject.FindGameObjectsWithTag("Gangsters");
            GameObject[] medicals = GameObject.FindGameObjectsWithTag("Medical");
            for (int i = 0; i < gangsters.Length; i++)
            {
                GameObject gangster = gangsters[i];

                float distance = Vector3.Distance(gangster.transform.position, transform.position);
                if (distance <=5)
                {
                    Vector3 normal = Vector3.Normalize(gangster.transform.position - transform.position);
                    // Sets the upward part to the larger horizontal component, so the push also
                    // lifts; the vector is not normalized again.
                    if (Mathf.Abs(normal.z) > Mathf.Abs(normal.x))
                    {
                        normal.y = Mathf.Abs(normal.z);
                    }
                    else 
                    {
                        normal.y = Mathf.Abs(normal.x);
                    }
                    gangster.SendMessage("ApplyDamage", false);
                    Rigidbody rigidbodyBase = gangster.rigidbody;
                    if (rigidbodyBase == null) rigidbodyBase = gangster.AddComponent<Rigidbody>();
                    rigidbodyBase.mass = 10;
                    // Force falls with distance: at 2 units it is normal × 5000 × 8 × 0.1 = 4000 ×
                    // normal, and at 5 units it is 2500 × normal.
                    gangster.rigidbody.AddForce(normal * 5000 * (10 - distance ) * 0.1f);
                }
            }
            for (int i = 0; i < medicals.Length; i++)
            {
                GameObject medical = medicals[i];
                float distance = Vector3.Distance(medical.transform.position, transform.position);
                if (distance <= 5)
                {
                    medical.SendMessage("ApplyDamage");
                }
            }
            DestroyObject(this.gameObject);
        }
    }
}
