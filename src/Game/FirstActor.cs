using UnityEngine;

namespace Game
{
    /// <summary>
    /// Empty behaviour with no fields or logic.
    /// </summary>
    public class FirstActor : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
