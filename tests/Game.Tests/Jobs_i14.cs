// Tests of the jobs of issue 14: smithing, pharmacy, gathering, questing, monster pets, souls and glyphs, talents.
using System;
using System.Linq;
using Beltefen;
using Game;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class Jobs_i14
	{
		/// <summary>ToMain with a new account (GameStart.Begin gives it a fresh tutorial state machine, as a new process would have it).</summary>
		static void Start(string hero)
		{
			GameStart.ToMain("i14" + Guid.NewGuid().ToString("N").Substring(0, 8), "pw", hero);
		}

		static void Wait(Func<bool> done, string what)
		{
			Assert.True(GameStart.Run(null, done, 20), what + "\n" + GameStart.Tail());
		}

		static T Open<T>(UI_NAME name, bool exclusive = true) where T : Component
		{
			return Global.GetUiManager().OpenPanel(name, exclusive).GetComponent<T>();
		}

		static T[] Rows<T>(Component panel) where T : Component
		{
			return panel.GetComponentsInChildren<T>();
		}

		static void AssertNotified(string text)
		{
			MainUi ui = Global.GetMainUi();
			Assert.True(ui.m_NotifyTextUp.entries.Any(e => e.text.Contains(text)), "no notice \"" + text + "\" in: " + string.Join(" | ", ui.m_NotifyTextUp.entries.Select(e => e.text)) + " (muted " + ui.m_MuteNotify + ")");
		}

		static DialogBox OnScreenDialog()
		{
			foreach (DialogBox box in Global.GetUiRoot().GetComponentsInChildren<DialogBox>())
				if (box.gameObject.activeInHierarchy) return box;
			return null;
		}

		static int EquipsOfConfig(int cfg)
		{
			return Game.Game.bag.GetAllEquipmentInBag().Count(e => e.config_index == cfg);
		}

		/// <summary>Job 14: the forge opens from its building; a recipe with its materials is made at once, one without them waits in the queue, a pet starts it, and removing it asks first.</summary>
		[Fact]
		public void SmithingMakesQueuesAndCancels()
		{
			Start("Smith");
			OnhookDataManager onhook = Game.Game.onhook;
			Game.Game.player.GameMasterCommand("additem 101 4");
			Game.Game.player.GameMasterCommand("additem 103 2");
			Wait(() => Game.Game.bag.GetItemCountByID(103) == 2, "the materials arrive");
			SmithingView view = Open<SmithingView>(UI_NAME.SMITHING_VIEW);
			view.Show();
			Assert.Equal("0/5", view.m_SmithingListCount.text);
			Assert.Equal("Lv.1", view.m_BuildLevelUp.m_BuildLevel.text);
			Assert.Equal("未知", view.m_RemainTime.text);

			view.OpenItemSelect();
			SmithingRecipeSelectList picker = Global.GetUiManager().OpenPanel(UI_NAME.SMITHINGRECIPE_SELECTOR, false).GetComponent<SmithingRecipeSelectList>();
			SmithingRecipeInSelectList[] recipes = Rows<SmithingRecipeInSelectList>(picker);
			Assert.Equal(new[] { 1, 2 }, recipes.Select(r => r.m_RecipeId).OrderBy(id => id).ToArray());
			SmithingRecipeInSelectList sword = recipes.First(r => r.m_RecipeId == 1);
			Assert.Equal("4/3", sword.m_Material[0].m_Count.text);

			// Enough iron: the sword is made now.
			int before = EquipsOfConfig(1001);
			sword.OnSmithingRecipeClicked();
			Wait(() => EquipsOfConfig(1001) == before + 1, "the sword is made");
			Assert.Equal(1, Game.Game.bag.GetItemCountByID(101));

			// Too little iron now: the recipe waits in the queue and its row says what it lacks.
			sword.OnSmithingRecipeClicked();
			Wait(() => onhook.m_SmithingContainer[0].m_SmithingRecipelist.Count == 1, "the sword is queued");
			Assert.Equal("1/5", view.m_SmithingListCount.text);
			SmithingItemInSmithing row = Rows<SmithingItemInSmithing>(view).Single();
			Assert.Equal("[ff0000]1/3[-]", row.m_Material[0].m_Count.text);

			// A pet joins the forge: the queued sword is being smithed.
			view.OnAddPet();
			MonsterSelectList pets = Global.GetUiManager().OpenPanel(UI_NAME.MONSTERPET_SELECTOR, false).GetComponent<MonsterSelectList>();
			MonsterPetInSelectList pet = Rows<MonsterPetInSelectList>(pets).Single();
			pet.OnClicked();
			pets.OnOkClicked();
			Wait(() => onhook.m_SmithingContainer[0].m_CurSmithing.m_OnHookID == 1, "the sword is being smithed");
			Assert.Equal(new[] { pet.m_petid }, onhook.m_SmithingContainer[0].m_SmithingPetlist);
			Assert.Equal(State.SMITHING, onhook.GetPetInOnhookList(pet.m_petid));
			Assert.Equal(HeadInOnhook.OnHookHeadType.ONHOOKHEAD_HEAD, Rows<HeadInOnhook>(view).First().m_type);
			Assert.Contains("/10)", view.m_RemainTime.text);

			// Removing the recipe being smithed asks first; yes cancels it and the job stops.
			row = Rows<SmithingItemInSmithing>(view).Single();
			row.OnSmithingRecipeClicked();
			DialogBox ask = OnScreenDialog();
			Assert.Equal("移除该配方,会取消当前锻造,确定继续么？", ask.mMessage.text);
			ask.OnLeftClicked();
			Wait(() => onhook.m_SmithingContainer[0].m_SmithingRecipelist.Count == 0 && onhook.m_SmithingContainer[0].m_CurSmithing.m_OnHookID == -1, "the queue is empty and the forge idle");
			Assert.Equal("0/5", view.m_SmithingListCount.text);
			Assert.Equal("未知", view.m_RemainTime.text);
		}
	}
}
