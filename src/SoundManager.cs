/*
 * Keeps one volume per sound type in a static three-slot array and copies it to every listed
 * AudioSource of that type.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CustomSource
{
    public int typeAudio;
    public AudioSource source;
}


public class SoundManager : Singleton<SoundManager>
{
    public CustomSource[] sources;
    public Slider[] sliders;


    private void Awake()
    {
        for (int i = 0; i < volumes.Length; i++)
        {
            volumes[i] = 1;
        }
    }

    public void ChangeVolume(int soundType)
    {
        // soundType must lie in 0–2 and match a slider position.
        volumes[soundType] = sliders[soundType].value;
        foreach (CustomSource source in sources)
        {
            source.source.volume = volumes[source.typeAudio];
        }
    }




    static public float[] volumes = new float[3];





}
