/*
 * Keeps the active status impacts on an actor, at most one per impact id, and ticks them every
 * frame. New impacts are created by reflection from the client logic type name in their impact
 * data. A repeated id only refreshes the existing entry's remaining time.
 */
using UnityEngine;
using System;
using System.Runtime.Remoting;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
    public class ActorImpact : MonoBehaviour
    {
        public List<ImpactBase> m_ImpactList = new List<ImpactBase>();
        private ulong m_ActorGuid;

        void Start()
        {

        }

        void Awake()
        {
        }

        void OnDestroy()
        {
        }

        // Update is called once per frame
        void Update()
        {
            List<ImpactBase> del = new List<ImpactBase>();
            for (int i = 0; i < m_ImpactList.Count; ++i)
            {
                // An impact that returns true from OnUpdate has finished. It is collected and
                // removed after the loop, so the list is not changed while iterating, and it gets
                // no FadeOut.
                bool removeFlag = m_ImpactList[i].OnUpdate(Time.deltaTime);
                if (removeFlag)
                {
                    del.Add(m_ImpactList[i]);
                }
            }

            foreach (ImpactBase impact in del)
            {
                m_ImpactList.Remove(impact);
            }
            del.Clear();

        }

        /// <summary>
        /// Fades out and drops every impact.
        /// </summary>
        public void Reset()
        {
            foreach (ImpactBase impactBase in m_ImpactList)
            {
                impactBase.FadeOut();
            }
            m_ImpactList.Clear();
        }

        public void AddImpact(GameObject obj, int id, float lefttime, float totaltime, ulong guid)
        {
            ImpactBase impactTarget = GetImpact(id);
            if (impactTarget == null)
            {
                ImpactData impactData = Game.skillmgr.GetImpact(id);
                if (impactData == null)
                {
                    return;
                }
                // Creates the type named by m_ClientLogic; a null assembly name makes Activator
                // search the executing assembly.
                ObjectHandle hd = Activator.CreateInstance(null, impactData.m_ClientLogic);
                ImpactBase impactLogic = (ImpactBase)hd.Unwrap();

                if (impactLogic == null)
                {
                    Game.GameLogError("can not find impact logic for " + impactData.m_ClientLogic);
                    return;
                }

                impactLogic.SetImpactBase(obj, id, lefttime, totaltime, impactData.m_Effect, impactData.m_AttrText, impactData.m_fix_y, impactData.m_AddOnSound);
                m_ActorGuid = guid;
                // An impact with no time left is set up but not tracked, so it never receives
                // OnUpdate.
                if (lefttime > 0)
                {
                    m_ImpactList.Add(impactLogic);
                }
            }
            else
            {
                // When the same id is already present, only its remaining time is changed.
                impactTarget.ImpactModify(lefttime);
            }

        }

        public void DelImpact(int id)
        {
            ImpactBase impactTarget = GetImpact(id);
            if (impactTarget != null)
            {
                impactTarget.FadeOut();
                m_ImpactList.Remove(impactTarget);
            }
        }

        /// <summary>
        /// Linear search that returns the first impact with this id, or null.
        /// </summary>
        private ImpactBase GetImpact(int id)
        {
            foreach (ImpactBase impactBase in m_ImpactList)
            {
                if (impactBase.Id == id)
                {
                    return impactBase;
                }
            }
            return null;
        }
    }

}
