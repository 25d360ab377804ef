/*
 * Plays a sound and sets the shared "DropedAmmoCrates" flag whenever an object tagged AmmoCrates
 * hits this object; DeliveringAmmoScript then fails the mission.
 */
using UnityEngine;

public class DropedAmmoCratesCounter : MonoBehaviour {

    public AudioClip CrateDrop;

    void Start()
    {

    }

    void Update()
    {
        
    }

    void OnCollisionEnter(Collision collision)
    {                                    
        if (collision.gameObject.tag == "AmmoCrates")
        {
            audio.PlayOneShot(CrateDrop,1F);
            // Set rather than incremented, so any number of drops reads as 1.
            PlayerPrefs.SetInt("DropedAmmoCrates", 1);
            Debug.Log(PlayerPrefs.GetInt("DropedAmmoCrates"));    
        }
    }
}
