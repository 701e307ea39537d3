using UnityEngine;

namespace Game
{
    public class AnimationEnd : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// This is the end-of-animation target for the boss arrival. It is left empty, so the event
        /// is simply absorbed.
        /// </summary>
        public void OnBossCommingEnd()
        {
        }
    }
}
