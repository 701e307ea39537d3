/*
 * Runs a timed status effect on an actor. SetImpactBase copies its arguments, takes the
 * ActorAction from the given object and then calls the virtual OnEffcet, which spawns the visual
 * and plays the sound. OnUpdate counts the remaining time down each tick and calls FadeOut when it
 * runs out. ImpactModify resets the remaining time and keeps the spawned object's
 * DeleteSelfAfterTime timer in step. Subclasses override OnEffcet to place the effect differently,
 * and the string "Null" counts as no effect or sound.
 */
using UnityEngine;
using Game;

/// <summary>
/// 所有super status的基类
/// </summary>
public class ImpactBase
{
    //附加个体ID
    protected int m_Id;
    public int Id
    {
        get { return m_Id; }
        set { m_Id = value; }
    }
    /// <summary>
    /// Set by SetImpactBase from the object passed in; every OnEffcet version relies on it to spawn
    /// effects.
    /// </summary>
    protected ActorAction m_Action;
    
	//真正的持续时间
    public float m_durationtime;
	//最初设定的时间
	
    public float m_totaltime;

    //添加时属性变化值，属性文字属性
    public string m_attri_text;

    //标记特效
    protected string m_Effect;

    //特效object
    protected GameObject m_ImpactObj;

    /// <summary>
    /// Multiplier applied to the height of the actor's "name" child to get the effect's vertical
    /// offset.
    /// </summary>
    protected float m_fix_y;

    //声音
    protected string m_Sound;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="obj">角色对象</param>
    /// <param name="id">对应数据库id</param>
    /// <param name="lefttime">持续时间</param>
    /// <param name="totaltime">设定时间总长</param>
    /// <param name="effect">附加特效</param>
    /// <param name="attrtext">附加属性文字显示</param>
    /// <param name="fix_y">位置修正</param>
    public void SetImpactBase(GameObject obj, int id, float lefttime, float totaltime, string effect, string attrtext,float fix_y,string sound)
    {
        m_Id = id;

        m_durationtime = lefttime;
        
        m_totaltime = totaltime;

        m_Action = obj.GetComponent<ActorAction>();

        m_Effect = effect;

        m_attri_text = attrtext;
        m_fix_y = fix_y;
		m_Sound = sound;
        // Runs last, because the overrides read m_Action, m_Effect, m_fix_y, m_Sound and
        // m_durationtime, which are assigned above.
        OnEffcet();
    }
    /// <summary>
    /// 修改附加时间
    /// </summary>
    /// <param name="time"></param>
    public void ImpactModify(float time)
    {
        m_durationtime = time;
        if (m_ImpactObj != null)
        {
            // Keeps the object's self-delete timer equal to the new remaining time, so the visual
            // lasts as long as the impact.
            DeleteSelfAfterTime dafterT = m_ImpactObj.GetComponent<DeleteSelfAfterTime>();
            if (dafterT != null)
            {
                dafterT.m_Time = m_durationtime;
            }
        }
    }
    public virtual void OnEffcet()
    {
        if (m_Effect == null || m_Effect == "Null")
        {
            return;
        }

        // Offset example: a "name" child at y 2.0 with m_fix_y 0.5 places the effect 1.0 above the
        // actor's origin.
        double height = m_Action.gameObject.transform.Find("name").localPosition.y;
        Vector3 offset = Vector3.zero;

        height *= m_fix_y;
        offset.y = (float)height;

        m_ImpactObj = m_Action.SpawnEffect(m_Effect, offset, true, false);
        if (m_ImpactObj != null)
        {
            DeleteSelfAfterTime dafterT = m_ImpactObj.GetComponent<DeleteSelfAfterTime>();
            if (dafterT != null)
            {
                dafterT.m_Time = m_durationtime;
            }
        }
		if (!string.IsNullOrEmpty(m_Sound) && m_Sound != "Null")
		{
				DarkTonic.MasterAudio.MasterAudio.PlaySound(m_Sound);
		}
    }


    /// <summary>
    /// 过多久后特效消失
    /// </summary>
    /// <param name="times"></param>
    /// <returns></returns>
    public bool OnUpdate(float times)
    {
        // With 0.5 left and a tick of 0.2, 0.3 remains and false is returned; with 0.1 left, the
        // effect is destroyed and true tells the caller the impact is over.
        if (m_durationtime <= times)
        {
            FadeOut();
            return true;
        }
        //当计时时间大于持续时间时候就让IMPACTBASE结束，结束前
        m_durationtime -= times;
        return false;
    }

    /// <summary>
    /// 淡出
    /// </summary>
    public void FadeOut()
    {
        if (m_ImpactObj != null)
            GameObject.Destroy(m_ImpactObj.gameObject);
    }
}

    /// <summary>
    /// 添加特效如果无持续时间即多少秒后自动结束并不影响ACTOR状态
    /// </summary>
	public class ImpactHitPiontNoTime : ImpactBase
	{
		/// <summary>
		/// Spawns at the actor's hit position and leaves the spawned object's DeleteSelfAfterTime
		/// timer at its own setting.
		/// </summary>
		public override void OnEffcet()
		{
			if (m_Effect == null || m_Effect == "Null")
			{
				return;
			}
			m_ImpactObj = m_Action.SpawnEffect (m_Effect, m_Action.m_HitPosition.transform.localPosition, true, false);
			if (!string.IsNullOrEmpty(m_Sound) && m_Sound != "Null")
			{
					DarkTonic.MasterAudio.MasterAudio.PlaySound(m_Sound);
			}
		}
	}

	public class ImpactMatchHeight : ImpactBase
	{
		public override void OnEffcet()
		{
			// Both the offset and the particle size follow the "name" child's height: at 2.0 with
			// m_fix_y 0.5, the offset is 1.0 and the start size is 1.0.
			float height = m_Action.gameObject.transform.Find("name").localPosition.y;
			Vector3 offset = Vector3.zero;
			
			offset.y = height * m_fix_y;
			// Moves the effect slightly along z, away from the actor's own depth.
			offset.z = -0.1f;
			m_ImpactObj = m_Action.SpawnEffect (m_Effect, offset, true, false);
			if (m_ImpactObj != null)
			{
				ParticleSystem ps = m_ImpactObj.GetComponent<ParticleSystem>();
				if (ps != null)
				{
					ps.startSize = height * 0.5f;
				}
				DeleteSelfAfterTime dafterT = m_ImpactObj.GetComponent<DeleteSelfAfterTime>();
				if (dafterT != null)
				{
					dafterT.m_Time = m_durationtime;
				}
			}
			if (!string.IsNullOrEmpty(m_Sound) && m_Sound != "Null")
			{
					DarkTonic.MasterAudio.MasterAudio.PlaySound(m_Sound, 1, null, 0.5f);
			}
		}
	}

    /// <summary>
    /// 变形
    /// </summary>
    public class ImpactShapeshifting : ImpactBase
    {
        public override void OnEffcet()
        {
            // The base call spawns the usual effect first; the actor's form then changes to the
            // string parameter stored in the impact data for this Id.
            base.OnEffcet();
            ImpactData ida = Game.Game.skillmgr.GetImpact(m_Id);
            m_Action.ChangeTo(ida.m_StringParam1);

            // Moves the shared "TedDestroy" particle to the actor, 0.5 up and 0.5 lower in z.
            GameObject ae = Game.Game.staticactormgr.GetParticleByName("TedDestroy");
            Vector3 pos = this.m_Action.transform.position;
            pos.z -= 0.5f;
            pos.y += 0.5f;
            ae.transform.position = pos;
        }
    }
