/*
 * Plays the opening story before loading: three Spine animation clips with timed sounds and
 * lyrics, then a battleground track, a dialogue, and finally the data loader. Start loads and
 * instantiates the story scene synchronously from the login bundle and finds the clips and
 * battleground in it; Update does nothing until that is done. After that, Update runs a step
 * machine on m_Step. Some steps do setup and move on, and the steps between them wait for a clip's
 * End event, the track end, the dialogue end, a timer or the skip button. SetSomeThing must be
 * called before StartShow, since later steps use the loader, login cover and door it stores.
 */
using UnityEngine;
using System.Collections;
using Beltefen;

namespace Game
{
	public class Story : MonoBehaviour 
	{

        [System.Serializable]
        public class StorySound
        {
            public string	soundName;
            public float	soundTime;
            [HideInInspector]
            public bool		played;
        }

        [System.Serializable]
        public class StoryLyric
        {
            public string	lyricString;
            public float	startTime;
            public float	endTime;
            [HideInInspector]
            public bool		played;
        }

		public StorySound[] 	m_Sounds;
		public StoryLyric[]		m_Lyric;

	    public UILabel    		m_LyricLabel;

		/// <summary>
		/// Non-zero means the story timer is running. It is set in step 1 and cleared in step 9,
		/// and it gates sounds and lyrics.
		/// </summary>
		float					m_StartTime = 0f;
		/// <summary>
		/// Index of the lyric on screen, or -1 when none is shown.
		/// </summary>
		int						m_CurrentPlayLyric = -1;
        public TweenAlpha       m_BackAlpha;

		public GameObject		m_SkipButton;

        SkeletonAnimation m_CG1;
        SkeletonAnimation m_CG11;
        SkeletonAnimation m_CG2;
        SkeletonAnimation m_CG3;

        GameObject m_BattleGround;

        CreatePlayerUI m_CreatePlayer;
        DataLoader m_Loader;
        GameObject m_LoginCover;
        GameObject m_LoadingDoor;
        DialogueUI m_Dialogue;

        int m_CurrentScene = 0;
        int m_Step = 0;

        float m_Time;

        GameObject      m_StoryScene;
        TrackView       m_TrackView;

        public bool     m_is_story_scene_ready = false;

        IEnumerator Start()
        {
            Game.monsters.GetMonsterModelPrefab("diablo_boss", true);

            string bundlename;
            GameObject story_asset = Global.GetLoadAssetsSync().LoadAsset<GameObject>("StoryScene", "login", out bundlename);
            m_StoryScene = (GameObject)GameObject.Instantiate(story_asset);
            m_is_story_scene_ready = true;

            m_CG1 = m_StoryScene.transform.Find("loing_01").GetComponent<SkeletonAnimation>();
            m_CG11 = m_StoryScene.transform.Find("bird").GetComponent<SkeletonAnimation>();
            m_CG2 = m_StoryScene.transform.Find("loing_02").GetComponent<SkeletonAnimation>();
            m_CG3 = m_StoryScene.transform.Find("loing_03").GetComponent<SkeletonAnimation>();
            m_BattleGround = m_StoryScene.transform.Find("BattleGround_Dont_Apply").gameObject;

            Global.GetLoadAssetsSync().UnLoadAssetBundle(bundlename);

            // Start does all its work before the first yield, so the scene is ready on the frame
            // Start runs.
            yield break;
        }

        void OnDestroy()
        {
            // The story scene is instantiated as a separate root object, so it is destroyed along
            // with this component.
            GameObject.Destroy(m_StoryScene);
        }

        public void SetSomeThing(DataLoader loader, GameObject loginCover, GameObject door)
        {
            m_Loader = loader;
            m_LoginCover = loginCover;
            m_LoadingDoor = door;
        }

        void PlaySound()
		{
			// Each sound plays once, on the first frame after its offset from the story start has
			// passed; e.g. soundTime 4.5 with a start at 10 fires on the first frame past 14.5.
			if(m_StartTime != 0) 
			{
				for(int i=0;i<m_Sounds.Length;i++) 
				{
					if(m_Sounds[i].played)
						continue;
					if(Time.time - m_StartTime > m_Sounds[i].soundTime)
					{
						DarkTonic.MasterAudio.MasterAudio.PlaySound("CG_Sound", 1.0f, null, 0.0f, m_Sounds[i].soundName);
						m_Sounds[i].played = true;
					}
				}
			}
		}

		void PlayLyric() 
		{
			if(m_StartTime != 0) 
			{
				// Only one lyric shows at a time. While one is up, its end time fades it out and
				// frees the slot; otherwise any due lyrics are started.
				if(m_CurrentPlayLyric != -1) 
				{
					if(Time.time - m_StartTime > m_Lyric[m_CurrentPlayLyric].endTime)
					{
						TweenAlpha tweenAlpha = m_LyricLabel.GetComponent<TweenAlpha>();
						tweenAlpha.PlayReverse();
						m_CurrentPlayLyric = -1;
					}
				}
				else 
				{
					// The scan does not stop at the first match, so if several lyrics are due on
					// one frame, all are marked played and the label keeps the last one's text.
					for(int i=0;i<m_Lyric.Length;i++) 
					{
						if(m_Lyric[i].played)
							continue;
						if(Time.time - m_StartTime > m_Lyric[i].startTime) 
						{
							m_LyricLabel.text = m_Lyric[i].lyricString;
							TweenAlpha tweenAlpha = m_LyricLabel.GetComponent<TweenAlpha>();
							tweenAlpha.ResetToBeginning();
							tweenAlpha.PlayForward();
							
							m_Lyric[i].played = true;
							m_CurrentPlayLyric = i;
						}
					}
				}
			}
		}

        void OnDisable()
        {
        }

        void Update()
        {
            if (m_is_story_scene_ready == false)
            {
                return;
            }

            // Sounds and lyrics are polled each frame once the story has started; they stay silent
            // after step 9 because the timer is cleared there.
            if (m_Step > 0)
            {
                PlaySound();
                PlayLyric();
            }

            switch (m_Step)
            {
                case 0:
                    //show login scene
                    break;

                case 1:
                    DarkTonic.MasterAudio.MasterAudio.TriggerPlaylistClip("CG");
                    m_StartTime = Time.time;
                    m_BackAlpha.ResetToBeginning();
                    m_LoginCover.SetActive(false);
                    
                    m_CG1.gameObject.SetActive(true);
                    m_CG11.gameObject.SetActive(true);
                    // Each clip's End event moves the wait step after it forward; e.g. step 2
                    // becomes 3 when the first clip ends.
                    m_CG1.state.End += state_End;
                    m_Step++;
                    break;

                case 2:
                    //Wait For Story 1 play end
                    break;

                case 3:
                    m_CG1.gameObject.SetActive(false);
                    m_CG11.gameObject.SetActive(false);
                    // Unsubscribing before the next clip keeps a late End from the first clip from
                    // advancing the machine twice.
                    m_CG1.state.End -= state_End;
                    m_CG2.gameObject.SetActive(true);
                    m_CG2.state.End += state_End;
                    m_Step++;
                    break;

                case 4:
                    //Wait For Story 2 play end
                    break;

                case 5:
                    m_CG2.gameObject.SetActive(false);
                    m_CG2.state.End -= state_End;
                    m_CG3.gameObject.SetActive(true);
                    m_CG3.state.End += state_End;
                    m_Step++;
                    break;

                case 6:
                    //Wait For Story 3 play end
                    break;

                case 7:
                    m_CG3.gameObject.SetActive(false);
                    m_CG3.state.End -= state_End;
                    m_Step++;
                    break;

                case 8:
                    m_Step++;
                    break;

                case 9:
                    // Skipping also lands on step 9, so it hides every clip whatever was playing.
                    ClearCGAnimation();
                    m_StartTime = 0f;
                    DarkTonic.MasterAudio.MasterAudio.StopMixer();
                    DarkTonic.MasterAudio.MasterAudio.TriggerPlaylistClip("DiYuZhiMen");

                    m_LyricLabel.gameObject.SetActive(false);
                    m_BattleGround.SetActive(true);

                    m_TrackView = m_BattleGround.GetComponent<TrackView>();
                    m_TrackView.PlayTrack("nbFight");

                    m_TrackView.onTrackViewEnd += track_onTrackViewEnd; 
                    m_Step++;
                    break;

                case 10:
                    //wait for track view play end
                    break;

                case 11:
                    DarkTonic.MasterAudio.MasterAudio.TriggerPlaylistClip("DengLu");
                    m_BackAlpha.PlayForward();
                    
                    m_TrackView.StopTrack();

                    m_Time = Time.time;
                    m_Step++;
                    break;

                case 12:
                    // Gives the fade started in step 11 one second before the battleground is
                    // hidden.
                    if(Time.time - m_Time > 1.0f)
                        m_Step++;
                    break;

                case 13:
                    m_BattleGround.SetActive(false);

                    // Opens the dialogue panel and subscribes, so the dialogue's end moves step 14
                    // forward.
                    m_Dialogue = Global.GetUiManager().OpenNotify(UI_NAME.DIALOGUE, false).GetComponent<DialogueUI>();
                    m_Dialogue.ShowUI(2);
                    m_Dialogue.OnPlayEnd += OnChat1PlayEnd;

                    m_Step++;
                    break;

                case 14:
                    //wait for Chat1 end
                    break;

                case 15:
                    m_SkipButton.SetActive(false);

                    m_BackAlpha.gameObject.SetActive(false);
                    m_LoginCover.SetActive(false);

                    // The loader and door come from SetSomeThing; after this step the machine sits
                    // in the default case.
                    m_Loader.gameObject.SetActive(true);
                    m_LoadingDoor.SetActive(true);
                    m_Loader.StartLoad();

                    m_Step++;
                    break;

                default:
                    break;
            }
        }

        void state_End(Spine.AnimationState state, int trackIndex)
        {
            // The guard keeps clip End events from moving the step past 9 once the clips have
            // finished or been skipped.
            if(m_Step < 9)
                m_Step++;
        }

        /// <summary>
        /// Also fires if the track ends after a skip to step 11; it only advances while step 10
        /// is waiting for the track.
        /// </summary>
        void track_onTrackViewEnd()
        {
            if (m_Step == 10)
                m_Step++;
        }

        public void StartShow()
        {
            gameObject.SetActive(true);
            this.m_Step = 1;
        }

        /// <summary>
        /// Advances one step whatever the current step is, so it must only be called during a
        /// waiting step, or a setup step is skipped.
        /// </summary>
        public void SceneShowEnd()
        {
            m_Step++;
        }

        void ClearCGEvent()
        {
            if (m_CG1.state != null)
            {
                m_CG1.state.End -= state_End;
            }
            if (m_CG11.state != null)
            {
                m_CG11.state.End -= state_End;
            }
            if (m_CG2.state != null)
            {
                m_CG2.state.End -= state_End;
            }
            if (m_CG3.state != null)
            {
                m_CG3.state.End -= state_End;
            }
        }

        void ClearCGAnimation()
        {
            // Each clip's track 0 is cleared only when its Spine state exists; then all four
            // objects are hidden.
            if (m_CG1.state != null)
            {
                m_CG1.state.ClearTrack(0);
            }
            if (m_CG11.state != null)
            {
                m_CG11.state.ClearTrack(0);
            }
            if (m_CG2.state != null)
            {
                m_CG2.state.ClearTrack(0);
            }
            if (m_CG3.state != null)
            {
                m_CG3.state.ClearTrack(0);
            }

            m_CG1.gameObject.SetActive(false);
            m_CG11.gameObject.SetActive(false);
            m_CG2.gameObject.SetActive(false);
            m_CG3.gameObject.SetActive(false);
        }

        /// <summary>
        /// A second press after the clips are skipped also skips the fight track.
        /// </summary>
        public void OnSkipClicked()
        {
            if (m_Step < 9)
            {
                m_Step = 9;//跳过动画
            }
            else
            {
                m_Step = 11;//播放切换背景的动画
                m_SkipButton.SetActive(false);
            }
        }

        /// <summary>
        /// The skip button comes back only while something before step 11 is left to skip.
        /// </summary>
        public void OnBackClicked()
        {
            if(m_Step < 11)
                m_SkipButton.SetActive(true);
        }

        /// <summary>
        /// Subscribed in step 13; moves step 14 forward when the dialogue finishes.
        /// </summary>
        private void OnChat1PlayEnd()
        {
            m_Step++;
        }
    }
}
