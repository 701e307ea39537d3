// Tests of the jobs of issue 12: battle, town and map, onhook, altars, statistics, Babel, farms, boss, invasion.
using System;
using System.IO;
using Beltefen;
using Game;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class Jobs_i12
	{
		static string NewAccount() { return "b" + Guid.NewGuid().ToString("N").Substring(0, 8); }

		static BattleGround Ground() { return GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>(); }

		static T Open<T>(UI_NAME name) where T : Component { return Global.GetUiManager().OpenPanel(name).GetComponent<T>(); }

		static void Dump() { File.WriteAllText("/tmp/h-i12/log.txt", GameStart.Tail(400)); }

		/// <summary>Job 6: a map battle from SceneInfo's fight button: the field fills, heroes and monsters act through their skills, the rating and the rewards arrive.</summary>
		[Fact]
		public void MapBattleFromSceneInfo()
		{
			Start.Player player = GameStart.ToMain(NewAccount(), "pw");
			PlayerManager p = Game.Game.player;
			SceneInfo info = Open<SceneInfo>(UI_NAME.SCENE_INFO);
			info.SetScene(0);
			Assert.True(info.m_Fight.gameObject.activeSelf);
			long coin = p.Coin;
			info.OnHookFightClicked();
			Assert.False(Global.GetUiManager().IsPanelOpen(UI_NAME.SCENE_INFO));
			BattleGround ground = Ground();
			bool fought = GameStart.Run(player, () => ground.m_BattleIndex2ActorsDict.Count >= 2, 10);
			Dump();
			Assert.True(fought, GameStart.Tail());
			Assert.Equal("battle", Global.GetMainUi().GetTab());
			Assert.Equal(BattleType.MAP_FIGHT, ground.m_BattleMode);
			GainNotify gain = ground.m_battleUI.m_GainNotify;
			Assert.True(GameStart.Run(player, () => gain.m_Rating.text == "A" && p.Coin > coin, 20), GameStart.Tail());
		}
	}
}
