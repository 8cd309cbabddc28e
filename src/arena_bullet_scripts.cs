/*
 * Moves a shot toward a fixed target point and removes it after half a second or when it hits a
 * Block-tagged collider.
 */
using UnityEngine;

public class arena_bullet_scripts : MonoBehaviour
{
    public Vector3 Target;
    public float speedbullet;
    public int damage;
    public int idplayerattacker;
    Transform parent;
    public void Activatebullet(int spdbull,Transform paret_actor, int damag, Vector3 posto, int idplayerthis)
    {
        speedbullet = spdbull;
        idplayerattacker = idplayerthis;
        Target = posto;
        damage = damag;
        parent = paret_actor;
        // The 0.5 s lifetime caps travel at half the speed value in distance, even if the target
        // has not been reached.
        Destroy(gameObject,0.5f);
    }

    private void Update()
    {
        // Unscaled delta time keeps the bullet at the same pace whatever Time.timeScale is.
        transform.position = Vector3.MoveTowards(transform.position, Target, speedbullet * Time.unscaledDeltaTime);

    }

    public void OnTriggerEnter2D(Collider2D Coll)
    {
        if (Coll.tag == "Block")
        {
            Destroy(gameObject);
            arena_go.argo.play_whine();
        }
    }
}
