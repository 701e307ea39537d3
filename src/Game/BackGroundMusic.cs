/*
 * Starts background music by triggering a named clip on the audio library's playlist. One method
 * takes the clip name from the scene's BGM field; each of the others plays a fixed clip for its
 * battle mode.
 */
using UnityEngine;


namespace Game
{
    public class BackGroundMusic : MonoBehaviour 
    {
        void Start()
        {

        }

        void Update()
        {

        }

        public void PlayBgmForScene(Scene scene)
        {
            // The scene's BGM value is passed straight through as the clip name.
            DarkTonic.MasterAudio.MasterAudio.TriggerPlaylistClip(scene.m_BGM);
        }

        public void PlayBgmForArena()
        {
            DarkTonic.MasterAudio.MasterAudio.TriggerPlaylistClip("JingJiChang");
        }
        public void PlayBgmForChallengeBoss()
        {
            DarkTonic.MasterAudio.MasterAudio.TriggerPlaylistClip("BossTiaoZhan");
        }

        public void PlayBgmForRainBow()
        {
            DarkTonic.MasterAudio.MasterAudio.TriggerPlaylistClip("CaiHongGuan");
        }
        public void PlayBgmForCowFarm()
        {
            DarkTonic.MasterAudio.MasterAudio.TriggerPlaylistClip("NaiNiuGuan");
        }
        public void PlayBgmForHellGate()
        {
            DarkTonic.MasterAudio.MasterAudio.TriggerPlaylistClip("DiYuZhiMeng");
        }
    }
}
