/*
 * Indexes the map's MapScene nodes by scene id in a 99-slot array. It forwards scene updates, open
 * requests and pan requests to the matching node, applying scene updates only to nodes that are
 * active in the hierarchy.
 */
using UnityEngine;

namespace Game
{
    public class MapSceneManager : MonoBehaviour
    {
        public GameObject m_MapSceneContainer;

        /// <summary>
        /// Slot n holds the node whose m_SceneId is n; slots with no matching node stay null.
        /// </summary>
        MapScene[] m_MapScenes = new MapScene[99];

        void Awake()
        {
            foreach (Transform go in m_MapSceneContainer.transform)
            {
                MapScene ms = go.GetComponent<MapScene>();
                if (ms != null)
                {
                    // Ids outside 0 to 98 are logged and not registered.
                    if (ms.m_SceneId < 0 || ms.m_SceneId >= 99)
                    {
                        Game.GameLogError("scene id out of bound " + ms.m_SceneId);
                    }
                    else
                    {
                        m_MapScenes[ms.m_SceneId] = ms;
                    }
                }
            }
        }

        void OnEnable()
        {
            Game.scenes.onSceneUpdate += SceneUpdateHandler;
        }

        void OnDisable()
        {
            Game.scenes.onSceneUpdate -= SceneUpdateHandler;
        }

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

        void SceneUpdateHandler(DynamicScene scene)
        {
            if (scene.m_Id < 0 || scene.m_Id >= 99)
            {
                Game.GameLogError("SceneUpdateHandler, scene.m_Id out of bound " + scene.m_Id);
                return;
            }

            // Assumes a node was registered for every in-range id that raises an update.
            if (!m_MapScenes[scene.m_Id].gameObject.activeInHierarchy)
                return;

            m_MapScenes[scene.m_Id].SetApperance(scene);
        }

        public void OpenScene(int sceneId)
        {
            // Scene 0 is excluded here and in FlyToScene, so requests for it do nothing.
            if (sceneId > 0 && sceneId < 99)
            {
                m_MapScenes[sceneId].OpenIt();
            }
        }

        public void FlyToScene(int sceneId)
        {
            if (sceneId > 0 && sceneId < 99)
            {
                TBPan pan = GetComponent<TBPan>();
                // The pan target is the node's negated position, which moves the map by the
                // opposite of that node's offset.
                pan.FlyTo(m_MapScenes[sceneId].transform.localPosition * -1);
            }
        }
    }
}
