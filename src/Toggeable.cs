using UnityEngine;

public class Toggeable : Interactuable
{
    // Item used in level 2 minigame. It can be toggled with a button

    bool toggled;
    SoundGenerator sound;

    // Called once at the beginning 
    void Start()
    {
        toggled = false;
        sound = GetComponent<SoundGenerator>();
        // Looping keeps the sound playing until the next toggle stops it. Autoplay is off, so it
        // starts silent, matching toggled = false.
        sound.loop = true;
        sound.autoplay = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Each call flips the state, so two calls in a row leave the sound as it was.
    /// </summary>
    public void toggle()
    {
        // Called anytime the passed presses the key that toggles this object
        if (!toggled)
        {
            sound.Play();
            toggled = true;
        }
        else
        {
            sound.Stop();
            toggled = false;
        }
    }
}
