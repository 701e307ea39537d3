/*
 * Runs a charge. Start spawns the rush effect once and plays a yell and a sound. SetDamage starts
 * a run to the front of the first damaged target, or the first target, and subscribes to the
 * mover's OnReachTarget. On arrival the handler unsubscribes, sets m_Reach and shortens the
 * effect's self-delete timer. From then on each Update call runs HitPointReach and returns true.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

namespace Game
{
	public class SkillBarRageRush : ISkillBase
	{
		/// <summary>
		/// Created in Start and set to delete itself 0.1 seconds after the actor reaches the
		/// target.
		/// </summary>
		private GameObject m_BarRageEffect;
		private UnityEngine.Vector3 m_MyPosion;
		private UnityEngine.Vector3 m_TargetPosion;
		private bool m_isback;
		/// <summary>
		/// Set only by OnActorReachTarget and polled by Update to trigger the hit.
		/// </summary>
		private bool m_Reach;
		private float m_StartTime;
		/// <summary>
		/// Keeps the yell and effect spawn in Start to the first Start call on this instance.
		/// </summary>
		private bool m_isEffect;
		/// <summary>
		/// Passed to SkillRunTo as the run speed toward the target.
		/// </summary>
		private float m_Speed = 3.5f;
	
		public SkillBarRageRush()
		{
		}
		
		public override void Start()
		{
			base.Start();
			if(this.m_isEffect==false){
				this.m_Sound.playYell(0.8f);
				Vector3 v3;
				v3 = new Vector3();
				v3.x = -1.2f;
				v3.y = 0.25f;
				this.m_BarRageEffect = this.m_Action.SpawnEffect("barbarian_kuangbaocongfeng", Vector3.zero, this.m_Move.m_eDirection == ActorMove.Direction.Right, true);
				DeleteSelfAfterTime tmpTime = this.m_BarRageEffect.GetComponent<DeleteSelfAfterTime>();
				this.m_isEffect = true;
			}
			MasterAudio.PlaySound("Bar_Skill", 1f, null, 0f, "Bar_KuangBaoChongFeng", false);
		}
		
		public override void SetDamage(DamageInfo damage)
		{
			// base.SetDamage runs first, so the target lookup below sees the list after this
			// damage is added.
			base.SetDamage(damage);
			this.m_MyPosion = this.m_Move.gameObject.transform.localPosition;
			GameObject target;
			if(this.m_DamageList.Count == 0)
				target = this.m_Target[0];
			else
			{
				DamageInfo targetDamageInfo = this.m_DamageList[0];
				target = targetDamageInfo.m_Target;
			}
			// The run ends in front of the target rather than on its position.
			this.m_TargetPosion = this.m_Move.GetFrontPosition(target.gameObject.transform.localPosition);
			this.m_Move.SkillRunTo(this.m_TargetPosion, this.m_Speed);
			this.m_Reach = false;
			this.m_Move.OnReachTarget += OnActorReachTarget;
			this.m_StartTime = UnityEngine.Time.time;;
		}
		
		
		private void OnActorReachTarget(ActorMove thisComponent)
		{
		   // The handler removes itself first, so later arrivals of this mover don't reach this
		   // skill.
		   this.m_Move.OnReachTarget -= OnActorReachTarget;
		   this.m_Reach = true;
		   DeleteSelfAfterTime tmpTime = this.m_BarRageEffect.GetComponent<DeleteSelfAfterTime>();
		   tmpTime.m_Time = 0.1f;
		}
		
		public override bool Update()
		{
			if(this.m_Reach == true)
			{
				// HitPointReach is guarded by m_Showed, so repeated Update calls after arrival
				// apply damage only once.
				this.HitPointReach(false);
				return true;
			}
			
			return false;
		
		}
		
		public override void HitPointReach(bool isBreak)
		{
			if (this.m_Showed) {
				return;
			}
			if (this.m_DamageList.Count == 0){
				foreach(GameObject _var in this.m_Target){
					DamageInfo damage = new DamageInfo(_var, this.m_SkillId, 0,this.m_Sn, 0);
					// This calls base.SetDamage rather than the override, so filling zero-damage
					// entries doesn't start another run or subscription.
					base.SetDamage(damage);
				}
			}
			foreach (DamageInfo _var in this.m_DamageList) {

				if(_var.m_Target!=null){
					ActorAction action = _var.m_Target.GetComponent<ActorAction>();
					action.OnHitPoint(_var.m_Damage, _var.m_Flag, this.m_SkillId, this.m_Sn, this.m_Sound.weaponType);
				}
			}
			this.m_DamageList.Clear();
			this.m_Showed = true;
		}
		
		public override void NextBattle()
		{
			this.m_isback = true;
		}
	}
}
