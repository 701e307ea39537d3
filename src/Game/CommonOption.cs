/*
 * Binds the general settings toggles to flags in Game.configFile. Each toggle is shown inverted,
 * so a ticked toggle means the setting is off. OnEnable loads the toggles and the handlers write
 * them back. The music and sound handlers also apply the mute state through MasterAudio right
 * away. OnDisable saves the config file.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

namespace Game
{
    public class CommonOption : MonoBehaviour
    {
        public UIToggle m_Musice;

        public UIToggle m_SoundEffect;

        public UIToggle m_DontShowName;

        public UIToggle m_DontShowDamage;

        public UIToggle m_DontShowRedDot;

        void Start()
        {
        }

        void Update()
        {
        }

        void OnEnable()
        {
            // Each toggle gets the negation of its flag, so for example m_MusicOpen true shows an
            // unticked music toggle.
            m_Musice.value = !Game.configFile.m_MusicOpen;
            m_SoundEffect.value = !Game.configFile.m_SoundOpen;
            m_DontShowName.value = !Game.configFile.m_ShowName;
            m_DontShowDamage.value = !Game.configFile.m_ShowDamage;
            m_DontShowRedDot.value = !Game.configFile.m_ShowEquipmentRedDot;
        }

        void OnDisable()
        {
            Game.configFile.SaveConfig();
        }

        public void OnMusicToggle()
        {
            Game.configFile.m_MusicOpen = !m_Musice.value;
            // A ticked music toggle means off, so the playlist is muted.
            if (m_Musice.value)
            {
                MasterAudio.MutePlaylist();
            }
            else
            {
                MasterAudio.UnmutePlaylist();
            }
        }

        public void OnOkClicked()
        {
            // Reapplies music and sound from the current toggles; Option.OnOkClicked calls this on
            // confirm.
            OnMusicToggle();
            OnSoundEffectToggle();
        }

        public void OnSoundEffectToggle()
        {
            Game.configFile.m_SoundOpen = !m_SoundEffect.value;
            // The mixer mute follows the stored flag, so turning sound off mutes the mixer.
            MasterAudio.MixerMuted = !Game.configFile.m_SoundOpen;
        }

        public void OnShowNameToggle()
        {
            Game.configFile.m_ShowName = !m_DontShowName.value;
        }

        public void OnShowDamageToggle()
        {
            Game.configFile.m_ShowDamage = !m_DontShowDamage.value;
        }

        public void OnShowRedDotToggle()
        {
            Game.configFile.m_ShowEquipmentRedDot = !m_DontShowRedDot.value;
        }
    }
}
