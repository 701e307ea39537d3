/*
 * Holds the per-battle state of one actor on the battleground: its scene object, move speed, HP,
 * death and revive timing, home tile and links to its actor or monster data. Instances sort by the
 * scene object's local Y position, and SetServerSpeed turns a server speed value into the local
 * move speed.
 */
namespace Game
{
    using System;
    using UnityEngine;

    public class ActorInBattleGround : IComparable<ActorInBattleGround>
    {
        public GameObject m_Actor;
        public float m_ActorMoveSpeed = 0.75f;
        public float m_ActorReviveDelayTime;
        public ActorAction m_Action;
        public ActorBubble m_Bubble;
        public int m_BattleIndex;
        public int m_BattleSn;
        public bool m_Die;
        public float m_DieDelayTime;
        public int m_Hp;
        public int m_HpRevive;
        public ActorImpact m_Impact;
        public bool m_IsHome;
        public bool m_IsMonster;
        public ActorData m_ActorData;
        public MonsterData m_MonsterData;
        public ulong m_Guid;
        public int m_HomePositionX;
        public int m_HomePositionY;
        public GameObject m_ServerPlaceIndicator;
        public int m_MaxHp;
        public Vector2 m_LastDistance;
        public int m_StatusBarIndex;

        /// <summary>
        /// Orders by local Y, lowest first; a null argument sorts before this one, and equal Y
        /// values give 0.
        /// </summary>
        public int CompareTo(ActorInBattleGround compareTo)
        {
            if (compareTo == null)
            {
                return 1;
            }
            if (this.m_Actor.transform.localPosition.y == compareTo.m_Actor.transform.localPosition.y)
            {
                return 0;
            }
            if (this.m_Actor.transform.localPosition.y > compareTo.m_Actor.transform.localPosition.y)
            {
                return 1;
            }
            return -1;
        }

        public void SetServerSpeed(float speed)
        {
            // Scales linearly so that a server speed of 0.2 gives the default 0.75; for example,
            // 0.4 gives (0.4 / 0.2) * 0.75 = 1.5.
            this.m_ActorMoveSpeed = (speed / 0.2f) * 0.75f;
        }
    }
}
