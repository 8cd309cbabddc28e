/*
 * Runs a blowout. It plays its sound on start, marks every player without blowsave as lost with
 * killer id 9999, and ends the match as a win for the local player if that player survived. Its
 * other public methods play effects or remove the object.
 */
using UnityEngine;

public class arena_blowout_scripts : MonoBehaviour
{
    public AudioClip blow_out_sound;
    public AudioClip[] clips_thunder;
    public GameObject OcjrctParticle;
    // Start is called before the first frame update
    void Start()
    {
        arena_go.argo.asource.PlayOneShot(blow_out_sound);
    }

    void kills_warriors()
    {
        for (int p_id = 0; p_id < arena_go.argo.Players.Length; p_id++)
        {
            // Players whose actor has blowsave set are spared.
            if (arena_go.argo.Players[p_id].actor.blowsave == false)
            {
                arena_go.argo.Players[p_id].lose = true;
                // 9999 is the code that arena_game_over_scripts.i_dead reads to show the blowout
                // death text and icon.
                arena_go.argo.Players[p_id].id_killerme = 9999;// убило блоутом
                arena_go.argo.Players[p_id].actor.me_killer_id = 9999;// убило блоутом
                arena_go.argo.Players[p_id].actor.blow_death();
            }
        }
    }

    public void enable_particle()
    {
        OcjrctParticle.SetActive(true);
    }

    public void play_thunder()
    {
        arena_go.argo.asource.PlayOneShot(clips_thunder[Random.Range(0, clips_thunder.Length)]);
    }

    public void blow_endsays()
    {
        arena_go.argo.asource.PlayOneShot(arena_go.argo.blow_three, 0.3f);
    }

    public void end_game()
    {
        // If the local player lost, GameOver is not called from here.
        if (arena_go.argo.Players[arena_go.argo.my_player_id].lose == false)
        {
            arena_go.argo.GameOver(true);
        }
    }

    public void destroy_blow()
    {
        Destroy(gameObject);
    }
}
