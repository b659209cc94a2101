/*
 * Spawns one-shot sound objects from the "sound/" resources folder, and each one destroys itself
 * once its audio stops.
 */
using UnityEngine;

public class SoundEffect : MonoBehaviour
{
	public AudioSource sound ;

    void Start()
    {
        
    }
    void Update()
    {
        // Checked every frame, so the object is destroyed on the first frame its AudioSource is
        // not playing.
        if (!sound.isPlaying)
        {
            Destroy(this.gameObject);
        }

    }
    public static void PlayEffect(string ps_sound, float volume = 1, float pitch = 1, ulong delay = 0)
    {
        // Nothing is spawned while sound is off in GameData.
        if (GameData.isSoundOn)
        {
            GameObject sound = (GameObject)Instantiate(Resources.Load("sound/" + ps_sound));
            sound.GetComponent<AudioSource>().volume = volume;
            sound.GetComponent<AudioSource>().pitch = pitch;
            
        }
        
    }
}
