/*
 * Moves toward Target at speedbullet per unscaled second, so it keeps moving when timeScale is
 * zero, and destroys itself after 0.5 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletScripts : MonoBehaviour

{
    public Vector3 Target;
    public float speedbullet;

    void Start()
    {
        Destroy(gameObject, 0.5f);
    }

    void Update()
    {

        transform.position = Vector3.MoveTowards(transform.position, Target, speedbullet * Time.unscaledDeltaTime);


    }
}
