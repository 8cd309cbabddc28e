/*
 * Plays a random clip from MusicArray and picks another whenever playback stops. Awake spawns
 * PrefabStydy unless the SDBComplete PlayerPrefs key exists.
 */
using UnityEngine;

public class GP_MusicProcess_Scripts : MonoBehaviour
{
    public AudioClip[] MusicArray;
    private AudioSource ThisAS;
    public GameObject PrefabStydy;
    void Awake()
    {
        ThisAS = gameObject.GetComponent<AudioSource>();

        if (PlayerPrefs.HasKey("SDBComplete"))
        {
        }
        else
        Instantiate(PrefabStydy, transform.position, Quaternion.identity);
    }

    // Use this for initialization
    void Start()
    {
        ThisAS.clip = MusicArray[Random.Range(0, MusicArray.Length)];
        ThisAS.Play();
    }
	
    // Update is called once per frame
    void Update()
    {
        // Calling Start again draws a new random clip, which may repeat the last one.
        if (!ThisAS.isPlaying)
        {
            Start();
        }
    }
}
