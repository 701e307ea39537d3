/*
 * Keeps a title label in step with invade scene info. On enable it subscribes, asks for a refresh
 * and shows a placeholder. Each reply then writes the scene name, the state name and progress as a
 * count plus a percentage.
 */
using UnityEngine;

using Beltefen;
using Game;

namespace Game
{
public class SceneInvadeTitle : MonoBehaviour
{

    public UILabel m_Title;

    void Start()
    {

    }

    void OnEnable()
    {
        Game.scenes.OnInvadeInfoReached += scenes_OnInvadeInfoReached;
        Game.scenes.RefreshNow();

        m_Title.text = "数据获取中";
    }

    void OnDisable()
    {
        Game.scenes.OnInvadeInfoReached -= scenes_OnInvadeInfoReached;
    }

	void Update () {
	
	}

    void scenes_OnInvadeInfoReached(Beltefen.InvadeSceneInfoReply reply)
    {
        if (reply.sceneid == -1)
        {
            return;
        }

        string sceneName = Game.scenemgr.GetScene(reply.sceneid).m_SceneName;
        string stateName = Game.scenes.GetStateName(reply.state);
        string num;
        string percent;

        if (reply.state == Beltefen.SceneState.INVADE)
        {
            num = reply.kill_pro.kill_count.ToString() + "/" + reply.kill_pro.total_count.ToString();
            // With 30 kills of 120, 30f / 120f * 100 = 25 and the 00 format shows "(25%)". Values
            // below 10 get a leading zero, such as "(05%)".
            percent = string.Format("({0:00}%)", ((float)reply.kill_pro.kill_count / (float)reply.kill_pro.total_count) * 100f);
        }
        else if (reply.state == Beltefen.SceneState.DECISIVE)
        {
            num = reply.boss_pro.left_bosshp.ToString() + "/" + reply.boss_pro.total_bosshp.ToString();
            // In DECISIVE the percentage is of boss HP remaining, not HP removed: 300 left of 1000
            // shows "(30%)".
            percent = string.Format("({0:00}%)", ((float)reply.boss_pro.left_bosshp / (float)reply.boss_pro.total_bosshp) * 100f);
        }
        else
        {
            num = "错误";
            percent = "错误";
        }

        m_Title.text = "[" + sceneName + "] " + stateName + "：" + num + " " + percent;
    }
}
}
