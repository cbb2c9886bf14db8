/*
 * Plays short UI sounds loaded by name from the sound resource folder at the origin; a clip that
 * fails to load is skipped without error.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class AudioUtil
    {
        public static void playClickBtnSound()
        {
            play("click");
        }

        public static void biaoqianClickBtnSound()
        {
            play("biaoqian");
        }

        private static void play(string name)
        {
            AudioClip clip = Resources.Load<AudioClip>("sound/" + name);
            if (clip != null)
                AudioSource.PlayClipAtPoint(clip, Vector3.zero);
        }
    }
}
