/*
 * Shows a class's actor model as a posed preview under this object, with equipment visuals for ten
 * slots, and can play Spine animations on it. ShowIt must run first, because it sets
 * m_CurrentModel and m_CurrentAnimator. AnimateIt and HandleAnimationEnd rely on that animator,
 * and HideIt destroys the model.
 */
using System;
using UnityEngine;
using Beltefen;

namespace Game
{
	public class ShowActor : MonoBehaviour
	{
		public GameObject m_Background;
		[HideInInspector]
		public GameObject m_CurrentModel;
		private SkeletonAnimation m_CurrentAnimator;
		
		private bool m_BackShowed;
		private bool m_ModelShowed;
		
		// Use this for initialization
		void Start()
		{
			
		}
		
		// Update is called once per frame
		void Update()
		{
		
		}
		
		public void OnDisable()
		{
		}
		
		public void HideIt()
		{
			if (m_CurrentModel != null)
			{
				GameObject.Destroy(m_CurrentModel);
				m_CurrentModel = null;
			}
		}
		
		public void AnimateIt(string animation, bool loop = true)
		{
			if (m_CurrentAnimator != null)
			{
				// Adds the end handler again on every call, so repeated calls add it more than
				// once.
				m_CurrentAnimator.state.End += HandleAnimationEnd;
				if (loop)
				{
					// Both branches use Spine track 2.
					m_CurrentAnimator.state.SetAnimation(2, animation, true, string.Empty);
				}
				else
				{
					m_CurrentAnimator.state.SetAnimation(2, animation, false, string.Empty);
					// A one-shot animation is followed by a looping "idle" on the same track.
					m_CurrentAnimator.state.AddAnimation(2, "idle", true, 0.0f);
				}
			}
		}
		
		void HandleAnimationEnd(Spine.AnimationState state, int trackIndex)
		{
			// When an animation ends, the slots under the skill1 to skill3 bones go back to their
			// setup pose.
			m_CurrentAnimator.skeleton.SetBoneChildSlotsToSetupPose("skill1");
			m_CurrentAnimator.skeleton.SetBoneChildSlotsToSetupPose("skill2");
			m_CurrentAnimator.skeleton.SetBoneChildSlotsToSetupPose("skill3");
		}
		
		public void ShowIt(Class profession, int[] equipments, float y, float scale, bool showBackground = false)
		{
			if (m_CurrentModel != null)
			{
				// The old model is destroyed before the reference is replaced, so only the newest
				// preview stays alive.
				GameObject.Destroy(m_CurrentModel);
			}
			if (m_Background != null)
			{
				m_Background.gameObject.SetActive(showBackground);
			}
			
			GameObject model = Game.staticactormgr.GetActorModelByProfession(profession);
			m_CurrentModel = model;
			if (m_CurrentModel == null)
			{
				// The log includes the class, and the method stops before touching components.
				Game.GameLogError("Can not find actor modle for " + profession);
				return;
			}
			
			m_CurrentModel.transform.parent = gameObject.transform;
			Vector3 p = new Vector3(0.0f, y, 0.0f);
			m_CurrentModel.transform.localPosition = p;
			// Reuses the vector for a uniform scale, e.g. scale 1.5 gives (1.5, 1.5, 1.5).
			p.x = scale;
			p.y = scale;
			p.z = scale;
			m_CurrentModel.transform.localScale = p;
			m_CurrentModel.gameObject.SetActive(true);
			ActorAppearance appearance= m_CurrentModel.GetComponent<ActorAppearance>();
			m_CurrentAnimator = m_CurrentModel.GetComponent<ActorAction>().m_ObjectHierarcyRoot.GetComponent<SkeletonAnimation>();
			ActorAction action = m_CurrentModel.GetComponent<ActorAction>();
			ActorMove move = m_CurrentModel.GetComponent<ActorMove>();
			ActorName actorname = m_CurrentModel.GetComponent<ActorName>();
			// Hides the name and health bar and sets the z offset to -5.0, because this is a
			// display model and not a fighting actor.
			actorname.ShowName(false);
			action.ShowHealthBar(false);
			move.SetZoffset(-5.0f);
			ActorEquipmentEffect effect = m_CurrentModel.GetComponent<ActorEquipmentEffect>();
			
			// Ten equipment slots, each cast to EquipmentSlot by its index.
			for (int i = 0; i < 10; ++i)
			{
				try 
				{
					string icon_id = string.Empty;
					// An array shorter than ten throws for the missing slots. Each slot is caught
					// and logged on its own, so the other slots still get set.
					EquipmentData data = Game.equipmentmgr.GetEquipmentData(equipments[i]);
					if (data != null)
					{
						// An unknown equipment id leaves icon_id empty and sets that slot with an
						// empty icon.
						icon_id = data.icon_index;
					}
					appearance.SetEquipemt((EquipmentSlot)i, icon_id, profession);
					effect.ShowEffectByIconId(icon_id, profession, (EquipmentSlot)i);
				}
				catch (Exception e)
				{
					Game.GameLogException(e);
				}
			}
		}
	}

}
