/*
 * One clickable scene node on the world map. Awake reads the static scene data for a one-based
 * name label and a level range. SetApperance colours the labels and sprite from the dynamic scene
 * state and the player's boss progress. OpenIt starts a fade-out that ends by applying the same
 * appearance. Pressing plays a TweenColor whose start is reset to the current colour each time the
 * appearance changes.
 */
using UnityEngine;

namespace Game
{
    public class MapScene : MonoBehaviour
    {

        public int m_SceneId;

        
        private TweenColor m_ColorTweener;
        private UISprite    m_Sprite;
        private UILabel     m_scennName;
        private UILabel     m_sceneLevel;
        /// <summary>
        /// True while the open fade is running in Update.
        /// </summary>
        private bool m_Opening = false;
        private bool m_Clickable = true;

        private bool m_EnterReset = true;
        private bool m_LeaveReset = true;

        void Awake()
        {
            // Requires child objects named "Sprite", "Label" and "Lv"; the "Sprite" child carries
            // both the TweenColor and the UISprite.
            m_ColorTweener = transform.FindChild("Sprite").GetComponent<TweenColor>();
            m_Sprite = transform.FindChild("Sprite").GetComponent<UISprite>();
            m_Sprite.gameObject.SetActive(true);

            m_scennName =  transform.FindChild("Label").GetComponent<UILabel>();
            m_sceneLevel = transform.FindChild("Lv").GetComponent<UILabel>();
            Scene scene  = Game.scenemgr.GetScene(m_SceneId);
            if (scene != null)
            {
                // Scene id 4 is labelled "5-" followed by the scene name.
                m_scennName.text = (m_SceneId + 1).ToString() + "-" + scene.m_SceneName;

                // A single level shows as "Lv10" and a range as "Lv10-15".
                if (scene.m_LevelMin == scene.m_LevelMax)
                {
                    m_sceneLevel.text = "Lv" + scene.m_LevelMin.ToString();
                }
                else
                {
                    m_sceneLevel.text = "Lv" + scene.m_LevelMin.ToString() + "-" + scene.m_LevelMax.ToString();
                }
            }
        }

        void Start()
        {
        }

        void Update()
        {
            if (m_Opening)
            {
                Color c = m_Sprite.color;
                // Alpha drops by 0.5 per second, so a fully opaque sprite takes two seconds to
                // vanish.
                c.a -= 0.5f * Time.deltaTime;

                if (c.a <= 0.0f)
                {
                    m_Opening = false;
                    m_Sprite.spriteName = m_SceneId.ToString();
                    DynamicScene ds = Game.scenes.GetScene(m_SceneId);
                    Color state = Game.scenes.GetSceneColorByState(ds.m_State);
                    // Once HasDefeatedBossLevel is at or above this scene id, the sprite is made
                    // fully transparent instead of taking the state colour.
                    if (Game.player.HasDefeatedBossLevel >= m_SceneId)
                    {

                        m_Sprite.color = new Color32(0, 0, 0, 0);
                    }
                    else
                    {
                        m_Sprite.color = state;
                    }
                    m_Clickable = true;
                    m_ColorTweener.SetStartToCurrentValue();
                }
                else
                {
                    m_Sprite.color = c;
                }
            }
            else
            {
                // When the team's fight scene is not this one, the appearance is refreshed once
                // from the dynamic scene, and m_LeaveReset is cleared so the refresh does not
                // repeat every frame.
                if (Game.team.GetTeamFightScen() != m_SceneId)
                {
                    if (m_LeaveReset)
                    {
                        DynamicScene ds = Game.scenes.GetScene(m_SceneId);

                        SetApperance(ds);

                        m_LeaveReset = false;
                    }
                }
            }


        }

        void OnEnable()
        {
            DynamicScene ds = Game.scenes.GetScene(m_SceneId);
            if (ds != null)
            {
                SetApperance(ds);
            }
        }

        void OnClick()
        {

            // A click always opens the scene info panel, whatever m_Clickable holds.
            SceneInfo info = Global.GetUiManager().OpenPanel(UI_NAME.SCENE_INFO, false).GetComponent<SceneInfo>();
            info.SetScene(m_SceneId);
        }

        void OnPress(bool pressed)
        {
            // Press feedback only plays while the node is clickable.
            if (!m_Clickable)
                return;
            if (pressed)
            {
                m_ColorTweener.PlayForward();
            }
            else
            {
                m_ColorTweener.PlayReverse();
            }
        }

        public void SetApperance(DynamicScene scene)
        {
            // NATURE scenes get orange and yellow labels and all other states get green labels;
            // the sprite name is the scene id in both cases.
            if (scene.m_State == Beltefen.SceneState.NATURE)
            {
                m_Sprite.spriteName = m_SceneId.ToString();
                m_scennName.color = new Color32(255, 120, 000, 255);
                m_sceneLevel.color = new Color32(255, 255, 0, 255);
            }
            else
            {
                m_Sprite.spriteName = m_SceneId.ToString();

                m_scennName.color = new Color32(0, 255, 0, 255);
                m_sceneLevel.color = new Color32(0, 255, 0, 255);

            }
            Color state = Game.scenes.GetSceneColorByState(scene.m_State);
            if (Game.player.HasDefeatedBossLevel >= m_SceneId)
            {

                m_Sprite.color = new Color32(0, 0, 0, 0);
            }
            else
            {
                m_Sprite.color = state;
            }
            m_Clickable = true;
            // Moving the tween's start to the new colour makes PlayReverse after a press return to
            // this appearance rather than to an older colour.
            m_ColorTweener.SetStartToCurrentValue();
        }

        //////////////////////////////////////////////////////////////////////////
        /// 动画效果
        public void OpenIt()
        {
            // Scene 0 never runs the open fade.
            if (m_SceneId != 0)
            {
                m_Opening = true;
            }
        }

        public void SetFlag(Vector2 vect)
        {
        }

        public void OnScaleMapEnd(bool zoomIn)
        {
            
        }

    }
}
