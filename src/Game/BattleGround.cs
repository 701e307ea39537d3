/*
 * Shows a battle that the server runs, keeping actors, drops, the altar, the camera and the battle
 * UI in step with server messages. OpenBattleGround hooks actor, bag and player events and asks
 * the server to open. ShowBattleGround then resets the field and picks a BattleLogic subclass by
 * battle type, which adds actors through AddHomeActor and AddAwayActor. Later messages such as
 * SkillOnActor, OnDamage, OnHpChange and OnDead find their actor by battle index in one
 * dictionary. Update steers the camera, removes dead monsters after a delay, runs hero revives and
 * sends a heartbeat. Drop events are buffered by battle index until that actor dies.
 */
using System;
using System.Collections.Generic;
using Beltefen;
using UnityEngine;
using dorvaVik.Tools;
using DarkTonic.MasterAudio;
using dorvaVik.Network;
namespace Game{
	public class BattleGround : MonoBehaviour{ 
		/// <summary>
		/// Source of pooled actor objects: AddActor takes from it and DeleteActorFromBattleground
		/// hands them back, so every actor leaving the field must go through that method.
		/// </summary>
		public ActorPool m_ActorPool;
		public GameObject m_DropBoxPrefab;
		public GameObject m_DropChestPrefab;
		public GameObject m_CoinPrefab;
		public GameObject m_DiamondPrefab;
		public GameObject m_CagePrefab;
		public GameObject m_LegendSkillPrefab;
		/// <summary>
		/// onBattleResult is raised from OnBattleResult with the mode and victor of the result
		/// message; both branches there pass the same arguments.
		/// </summary>
		public delegate void BattleResultNotify(BattleType type, BattleVictor victor);
		public event BattleResultNotify onBattleResult;
		/// <summary>
		/// onBattleStart gets altar id -1 and boss values -1, except from OnBattleAltarData, which
		/// passes the altar id, and from OnThisBattleStart, which passes the boss index and config
		/// when a boss is tracked.
		/// </summary>
		public delegate void BattleStartNotify(BattleType type, int altarId, int bossIndex, int bossConfigIndex);
		public event BattleStartNotify onBattleStart;
		public delegate void BattleActorDieNotify(ulong guid, bool isMonster, bool isBoss, int configId);
		public event BattleActorDieNotify onActorDie;
		public delegate void BattleAltarClickedNotify(int altarId);
		public event BattleAltarClickedNotify onAltarClicked;
		public delegate void BattleHomeActorAdded(GameObject goo);
		public event BattleHomeActorAdded onHomeActorAdded;


		[HideInInspector] public BattleVictor m_Victor;
		[HideInInspector] public BattleGroundState m_BattleState;
		[HideInInspector] public BattleType m_BattleMode;

		/// <summary>
		/// Heroes of the local side, filled by AddHomeActor and pruned by ShowBattleGroundActors.
		/// Several methods read element 0 as the lead hero.
		/// </summary>
		[HideInInspector] public List<ActorInBattleGround> m_HomeActors = new List<ActorInBattleGround>();
		/// <summary>
		/// Enemies. ClearEnemy and ResetBattle empty the list, and Update removes a monster once
		/// its death delay has passed.
		/// </summary>
		private List<ActorInBattleGround> m_AwayActors = new List<ActorInBattleGround>();
		/// <summary>
		/// Every actor placed through AddActor, from either side. Per-battle broadcasts such as
		/// OnNextBattle and the debug indicators walk this list.
		/// </summary>
		private List<ActorInBattleGround> m_AllActors = new List<ActorInBattleGround>();

		/// <summary>
		/// Maps the server's battle index to its actor. Server messages find actors here, so an
		/// actor that is missing from this map makes those messages return early or log an error.
		/// </summary>
		[HideInInspector] public Dictionary<int, ActorInBattleGround> m_BattleIndex2ActorsDict = new Dictionary<int, ActorInBattleGround>();

		/// <summary>
		/// Objects spawned during a battle that ClearBullets, ClearEffects and ClearObjects destroy
		/// on ResetBattle and ClearEnemy.
		/// </summary>
		private List<GameObject> m_Bullets = new List<GameObject>(); 
		private List<GameObject> m_Effects = new List<GameObject>(); 
		private List<GameObject> m_ResetBattleDeleteList = new List<GameObject>(); 
		private TestSceneSlide m_SceneSlider;
		private Camera m_MainCamera;
		[HideInInspector] public bool m_TimerShow;
		/// <summary>
		/// Speed handed to the slider by Update. UpdateCameraMoveSpeed raises it to the fastest
		/// actor's speed but never sets it below 0.8.
		/// </summary>
		private float m_CameraMoveSpeed = 0.8f;
		/// <summary>
		/// -1 until SetSceneInfo loads a configured scene. OnEnterNewScene fires only after some
		/// earlier scene id was stored here.
		/// </summary>
		[HideInInspector] public int m_CurrentSceneId = -1;
		private BattleLogic m_BattleLogic;
		private float m_NowCameraPos;
		private bool m_DebugPlace;
		private BackGroundMusic m_BgmPlayer;
		[HideInInspector] public bool m_Opened;

		/// <summary>
		/// Guids of dropped equipment, shown and cleared at the next actor death.
		/// </summary>
		private List<ulong> m_DropBoxs = new List<ulong>();
		/// <summary>
		/// Item config indexes of dropped boxes. -2 stands for a chest added with FDDROPADD, which
		/// gets a fixed icon instead of an item lookup.
		/// </summary>
		private List<int> m_DropChests = new List<int>();

		/// <summary>
		/// Counts down in Update. At zero a heartbeat with the next serial is sent and the timer
		/// refills to 5 seconds.
		/// </summary>
		private float m_HeartBeatTimer = 5.0f;
		private int m_HeartBeatSerial = 0;

		private int m_SceneAttackFightValue;
		private int m_SceneDefenceFightValue;
		private int m_SceneBossAttackFightValue;
		private int m_SceneBossDefenceFightValue;

		/// <summary>
		/// Time.time at which Update hides the boss-coming banner. A negative value means nothing
		/// is pending.
		/// </summary>
		private float m_ShowCowMadDelayTime = -1.0f;
		[HideInInspector] public BattleUi m_battleUI;
		/// <summary>
		/// Battle index of the current boss, or -1. AddAwayActor sets it, and it is cleared when
		/// that actor is deleted or a new battle is shown.
		/// </summary>
		[HideInInspector] public int m_BossIndex = -1;

		/// <summary>
		/// Camera mode read and switched by GetCameraPosition: 0 follows the front-most hero, 1
		/// frames heroes and enemies together.
		/// </summary>
		private int m_CameraState = 0;
		private GameObject m_Altar;
		public GameObject m_AltarPrefab;
		[HideInInspector] public int m_AltarId;
		/// <summary>
		/// Extents cached by the last GetCameraPosition call. AddAltar places the altar from
		/// m_HomeMax, so its spot depends on when the camera was last computed.
		/// </summary>
		private float m_HomeMin;
		private float m_HomeMax;
		private float m_AwayMin;
		private float m_AwayMax;
		/// <summary>
		/// Set by TakeCameraControl. While true, Update stops steering the camera and
		/// OnBattleStateReply skips the continue panel.
		/// </summary>
		private bool m_inCutScene;
		
		private GameObject m_PositionNo;
		private GameObject m_PositionNo2;
		
		private MainSceneManager m_Manager;

		void Awake()
		{
			// Components are cached once here. SetSceneInfo checks m_SceneSlider for null and does
			// nothing without it.
			m_SceneSlider = GetComponent<TestSceneSlide>();
			m_MainCamera = Camera.main;
			m_BgmPlayer = GetComponent<BackGroundMusic>();
			m_BattleLogic = new BattleLogic();
		}

		public void SetReference(BattleUi b)
		{
			m_battleUI = b;
		}

		void Start()
		{
			if (m_BattleLogic == null)
			{
				m_BattleLogic = new BattleLogic();
			}
		}

		public void OnBattleStateReply(BattleStateReply reply)
		{
			if (!m_Opened)
			{
				return;
			}

			// The mode, state and victor are stored before the camera check, so they stay current
			// even when the method returns early below.
			m_BattleMode = reply.battle_type;
			m_BattleState = reply.state;
			m_Victor = reply.victor;

			if (m_MainCamera == null)
			{
				Game.GameLogError("error, m_MainCamera == null");
				return;
			}

			// Boss challenges show a continue prompt instead of the result flow, unless a cutscene
			// is holding the camera.
			if (m_BattleMode == BattleType.BOSS_CHALLENGE)
			{
				if (m_inCutScene == false)
				{
                    GameObject up = Global.GetUiManager().OpenPanel(UI_NAME.INFO_PANEL);
                    Info infoPanel = up.GetComponent<Info>();
                    infoPanel.ShowContinueInfo();
				}
			}
			else
			{
                // For other modes the result panel is queued only on the return-to-normal state.
                // The last argument is true when the home side won, and the mask is then played
                // in.
                if (m_BattleState == BattleGroundState.BATTLE_RETURN2NORMAL)
                {
                    //show battle result
					Game.player.m_SceneTriggerManager.PushNotifyMessage(UI_NAME.BATTEL_RESULT, m_CurrentSceneId, (ulong)m_BattleMode, null, m_Victor == BattleVictor.BATTLE_HOME);

                    Appear();
                }
			}
		}

		void OnApplicationFocus(bool focusStatus)
		{
		}

		/// <summary>
		/// Snaps the camera straight to the rightmost hero, working in battleground-local space so
		/// the parent's transform cancels out. Example: heroes at local x 1.2 and 2.0 put the
		/// camera at local x 2.0, keeping its y and z.
		/// </summary>
		private void InitCameraPosition()
		{
			float homeMin = 1000000000f;
			float homeMax = -1f;
			if (m_HomeActors.Count > 0)
			{
				foreach (ActorInBattleGround actor in m_HomeActors)
				{
					float x = actor.m_Actor.transform.localPosition.x;
					if (homeMin > x)
					{
						homeMin = x;
					}
					if (homeMax < x)
					{
						homeMax = x;
					}
				}

				Vector3 wpos = m_MainCamera.gameObject.transform.position;
				Vector3 pos = gameObject.transform.InverseTransformPoint(wpos);
				pos.x = homeMax;
				m_MainCamera.gameObject.transform.position = gameObject.transform.TransformPoint(pos);
			}
		}

		/// <summary>
		/// Returns the local x the camera should slide to, or -1 when there are no heroes, and may
		/// switch m_CameraState as a side effect. Enemies still in their death delay are ignored.
		/// Dead heroes are ignored unless all heroes are dead, so there is always a home extent to
		/// aim at.
		/// </summary>
		private float GetCameraPosition()
		{
			float extra = 0f;

			// away basic
			float awayMin = 1000000000f;
			float awayMax = -1f;
			if (m_AwayActors.Count > 0)
			{
				foreach (ActorInBattleGround actor in m_AwayActors)
				{

					// OnDead gives a dying actor a positive delay, so it stops pulling the camera
					// at once, before Update removes it 3 seconds later.
					if (actor.m_DieDelayTime > 0)
					{
						continue;
					}

					float x = actor.m_Actor.transform.localPosition.x;
					if (awayMin > x)
					{
						awayMin = x;
					}
					if (awayMax < x)
					{
						awayMax = x;
					}
				}
			}

			float homeMin = 1000000000f;
			float homeMax = -1f;
			if (m_HomeActors.Count > 0)
			{
				// When every hero is dead, nobody is skipped in the next loop and the extent
				// covers the corpses.
				bool allDied = true;
				foreach (ActorInBattleGround actor in m_HomeActors)
				{
					if (!actor.m_Die)
					{
						allDied = false;
					}

				}
				foreach (ActorInBattleGround actor in m_HomeActors)
				{
					if (actor.m_Die && !allDied)
					{
						continue;
					}

					float x = actor.m_Actor.transform.localPosition.x;
					if (homeMin > x)
					{
						homeMin = x;
					}
					if (homeMax < x)
					{
						homeMax = x;
					}
				}
			}
			else
			{
				return -1.0f;
			}

			// Cached for AddAltar. Away values stay at their sentinels, 1e9 and -1, when no living
			// enemy exists.
			m_HomeMin = homeMin;
			m_HomeMax = homeMax;
			m_AwayMax = awayMax;
			m_AwayMin = awayMin;

			Vector3 wpos = m_MainCamera.gameObject.transform.position;
			Vector3 pos = gameObject.transform.InverseTransformPoint(wpos);

			// While the map push is running, the follow target sits 2 units further along local x
			// than the front hero.
			if (m_BattleState == BattleGroundState.MAP_PUSH_RUNNING)
			{
                extra = 2f;
			}
			else
			{
				extra = 0f;
			}

			// Example in state 0: camera at local x 2 and nearest enemy at 5 gives 2+4 > 5, so the
			// mode flips to 1 for the next frame while this frame still returns homeMax+extra.
			// With no enemies, awayMin stays 1e9 and the mode stays 0.
			if (m_CameraState == 0)
			{
				if (pos.x + 4f > awayMin)
				{
					m_CameraState = 1;
				}
				return homeMax + extra;
			}
			else if (m_CameraState == 1)
			{
				// In state 1 the mode drops back to 0 once the nearest enemy is more than 4 units
				// ahead. Otherwise the target is midway between the rear hero and the farthest
				// enemy, capped at 3 past the rear hero. Example: homeMin 1 and awayMax 9 give 5,
				// which is capped to 4.
				if (pos.x + 4f < awayMin)
				{
					m_CameraState = 0;
					return homeMax + extra;
				}
				float center = (homeMin + awayMax) / 2f;
				if (center > homeMin + 3f)
				{
					center = homeMin + 3f;
				}
				return center;
			}

			// Reached only when m_CameraState holds a value other than 0 or 1.
			return -1.0f;
			
		}

		/// <summary>
		/// Update calls the slider every frame unless a cutscene has taken control, so a target set
		/// here outside TakeCameraControl(true) is soon replaced.
		/// </summary>
		public void MoveCameraTo(float pos, float speed = 1.6f)
		{
			m_SceneSlider.MoveTo(pos, speed, true);
		}

		public void TakeCameraControl(bool taked)
		{
			m_inCutScene = taked;
		}
		
		void Update()
		{

			if (!m_Opened)
			{
				return;
			}

			// The value -1 from GetCameraPosition means no target, and the camera is left where it
			// is.
			if (!m_inCutScene)
			{
				float p = GetCameraPosition();
				
				if (p != -1.0f)
				{
					m_NowCameraPos = p;
					m_SceneSlider.MoveTo(m_NowCameraPos, m_CameraMoveSpeed, false);
				}

			}

			// Runs once per schedule, because the time is set back to negative after the banner is
			// hidden.
			if (m_ShowCowMadDelayTime > 0f && m_ShowCowMadDelayTime < Time.time)
			{
				m_battleUI.OnShowBossComming(false);
                m_ShowCowMadDelayTime = -1f;
			}

			// Deletions are collected first and removed afterwards, because a List cannot change
			// while foreach walks it. Only monsters are deleted here; other dead enemies stay on
			// the field.
			List<ActorInBattleGround> requestDeleteActors = new List<ActorInBattleGround>();
			foreach (ActorInBattleGround aib in m_AwayActors)
			{
				if (aib.m_IsMonster && aib.m_DieDelayTime > 0f && aib.m_DieDelayTime < Time.time)
				{
					DeleteActorFromBattleground(aib);
					requestDeleteActors.Add(aib);
				}
			}

			foreach (ActorInBattleGround aib in requestDeleteActors)
			{
				m_AwayActors.Remove(aib);
			}
			requestDeleteActors.Clear();

            // Revive times come from OnActorRevive. Setting -1 before HandleActorRevive makes each
            // revive run once. Non-home actors get a time of 0 there, which this test never
            // passes.
            foreach (ActorInBattleGround aib in m_HomeActors)
            {
                if (!aib.m_IsMonster && aib.m_ActorReviveDelayTime > 0.0f && aib.m_ActorReviveDelayTime < Time.time)
                {
                    aib.m_ActorReviveDelayTime = -1.0f;
                    HandleActorRevive(aib);
                }
            }
			
			// The notify label follows the state every frame: text during a map-push reset, empty
			// otherwise.
			if (m_BattleState == BattleGroundState.MAP_PUSH_RESET)
			{
				m_battleUI.m_Notify.text = "生命回复中...";
			}
			else
			{
				m_battleUI.m_Notify.text = string.Empty;
			}

			// With 0.016-second frames the 5 seconds drain in about 313 frames. Serials go 1, 2, 3
			// and are not reset on close or reopen.
			m_HeartBeatTimer -= Time.deltaTime;
			if (m_HeartBeatTimer <= 0)
			{
				m_HeartBeatSerial += 1;
				BattlegroundHeartBeat heart = new BattlegroundHeartBeat();
				heart.serial_id = m_HeartBeatSerial;
				Game.network.Send(heart);
				m_HeartBeatTimer = 5.0f;
			}

		}

		/// <summary>
		/// The open request waits for the scene resources to preload through the callback, while
		/// the skill request goes out immediately.
		/// </summary>
		void DoOpen()
		{
            Game.scenemgr.PreLoadSceneRelatedResources(Game.player.m_cur_battletype, Game.player.m_cur_battleid, delegate ()
			{
                ResourcesFinishedGoBattle();
			});

			Game.player.SendSkillRequest();
		}

        public void ResourcesFinishedGoBattle()
        {
            BattleRequest request = new BattleRequest();
            request.guid = 0;
            request.open = 1;
            Game.network.Send(request);
        }

		/// <summary>
		/// The server is told to close first, then all actors, spawned objects, status bars and the
		/// altar are torn down locally.
		/// </summary>
		void DoClose()
		{
			BattleRequest request = new BattleRequest();
			request.guid = 0;
			request.open = 0;
			Game.network.Send(request);

			ResetBattle();

			m_SceneSlider.Stop();
            m_battleUI.m_Notify.gameObject.SetActive(false);
		}

		/// <summary>
		/// Handlers are added only when the server is up, and they must match the removals in
		/// CloseBattleGround; each call adds them again. Cover runs in either case, so the mask
		/// turns opaque even when nothing opens.
		/// </summary>
		public void OpenBattleGround()
		{
			if (Game.serverOk)
			{
				DoOpen();
				m_Opened = true;

				Game.actors.OnActorDataChange += OnActorInfoUpdate;
				Game.actors.OnActorItemAction += OnUseItemReply;

				Game.bag.onBagEquipmentUpdate += OnEquipmentDrop;
				Game.bag.onBagItemUpdate += bag_onBagItemUpdate;

				Game.bag.OnEquipEquiped += OnEquipEquiped;

				Game.player.OnPlayerCoinUpdate += player_OnPlayerCoinUpdate;
				Game.player.OnPlayerTokenUpdate += player_OnPlayerTokenUpdate;
				Game.player.OnPlayerUpdate += player_OnPlayerUpdate;

				// Drops buffered in an earlier session are discarded, so old battle indexes cannot
				// attach to actors of a new battle.
				m_BufferedCoinDropList.Clear();
				m_BufferedTokenDropList.Clear();
				m_BufferedExpDropList.Clear();
			}

			Cover();

		}

		/// <summary>
		/// Box items, other than dummy adds, are queued for ShowDropChest at the next death.
		/// </summary>
		void bag_onBagItemUpdate(Item item, ItemAddType type)
		{
			if (item.data.type == "box" && type != ItemAddType.DUMMYADD)
			{
				if (type == ItemAddType.FDDROPADD)
				{
					m_DropChests.Add(-2);//fairy chest
				}
				else
				{
					m_DropChests.Add(item.config_index);
				}
			}
			
		}

		/// <summary>
		/// Several coin drops may arrive for one battle index. They pile up in a list and OnDead
		/// shows each as its own coin.
		/// </summary>
		void player_OnPlayerCoinUpdate(CoinAddType type, int diff, int param)
		{
			if (type == CoinAddType.DropAdd)
			{
				BufferedDrop bd = new BufferedDrop();
				bd.diff = diff;
				bd.battle_index = param;

				if (m_BufferedCoinDropList.ContainsKey(param))
				{
					List<BufferedDrop> list = m_BufferedCoinDropList[param];
					list.Add(bd);
				}
				else
				{
					List<BufferedDrop> list = new List<BufferedDrop>();
					list.Add(bd);

					m_BufferedCoinDropList.Add(param, list);
				}
			}
		}

		/// <summary>
		/// Only one token drop is kept per battle index. A second one before the actor dies is
		/// logged and dropped.
		/// </summary>
		void player_OnPlayerTokenUpdate(TokenAddType type, int diff, int param)
		{
			if (type == TokenAddType.TokenDropAdd)
			{
				if (m_BufferedTokenDropList.ContainsKey(param))
				{
					Game.GameLogError("param " + param + " already exist in list");
					return;
				}

				BufferedDrop bd = new BufferedDrop();
				bd.diff = diff;
				bd.battle_index = param;

				m_BufferedTokenDropList.Add(param, bd);
			}
		}

		/// <summary>
		/// Experience follows the same one-per-index rule. OnDead attaches the value to the coins
		/// or diamond it spawns.
		/// </summary>
		void player_OnPlayerUpdate(PlayerManager.UpdateType type, int diff, int param)
		{
			if (type == PlayerManager.UpdateType.EXP)
			{
				if (m_BufferedExpDropList.ContainsKey(param))
				{
					Game.GameLogError("param " + param + " already exist in list");
					return;
				}

				BufferedDrop bd = new BufferedDrop();
				bd.diff = diff;
				bd.battle_index = param;

				m_BufferedExpDropList.Add(param, bd);
			}
		}

		/// <summary>
		/// When the server is not up, nothing is unhooked and m_Opened stays true.
		/// </summary>
		public void CloseBattleGround()
		{
			if (Game.serverOk)
			{
				DoClose();
				m_Opened = false;

				Game.actors.OnActorDataChange -= OnActorInfoUpdate;
				Game.actors.OnActorItemAction -= OnUseItemReply;

				Game.bag.onBagEquipmentUpdate -= OnEquipmentDrop;
				Game.bag.onBagItemUpdate -= bag_onBagItemUpdate;

				Game.bag.OnEquipEquiped -= OnEquipEquiped;

				Game.player.OnPlayerCoinUpdate -= player_OnPlayerCoinUpdate;
				Game.player.OnPlayerTokenUpdate -= player_OnPlayerTokenUpdate;
				Game.player.OnPlayerUpdate -= player_OnPlayerUpdate;

				m_BufferedCoinDropList.Clear();
				m_BufferedTokenDropList.Clear();
				m_BufferedExpDropList.Clear();
			}

		}

		/// <summary>
		/// Makes the mask fully opaque at once, without touching its tween.
		/// </summary>
		void Cover()
		{
			Color c = new Color(0, 0, 0, 1f);
			m_battleUI.m_Mask.color = c;
		}

		/// <summary>
		/// Forces the mask opaque, then restarts its alpha tween from the start and plays it
		/// forward.
		/// </summary>
		public void Appear()
		{
			Color c = new Color(0, 0, 0, 1f);
			m_battleUI.m_Mask.color = c;

			TweenAlpha ta = m_battleUI.m_Mask.GetComponent<TweenAlpha>();
			ta.ResetToBeginning();
			ta.PlayForward();
		}

		/// <summary>
		/// Starts from an almost clear mask, alpha 0.01, and plays the same tween in reverse.
		/// </summary>
		public void Disappear()
		{
			Color c = new Color(0, 0, 0, 0.01f);
			m_battleUI.m_Mask.color = c;

			TweenAlpha ta = m_battleUI.m_Mask.GetComponent<TweenAlpha>();
			ta.ResetToBeginning();
			ta.PlayReverse();
		}

		/// <summary>
		/// DeleteActorFromBattleground also removes each actor from the index map and m_AllActors,
		/// so both are empty afterwards. Once Destroy has run, Unity's overloaded equality treats
		/// m_Altar as null, which ClearAltar, OnBattleGroundTaped and AltarNearEnough rely on.
		/// </summary>
		void ResetBattle()
		{
			foreach (ActorInBattleGround aib in m_HomeActors)
			{
				DeleteActorFromBattleground(aib);
			}
			foreach (ActorInBattleGround aib in m_AwayActors)
			{
				DeleteActorFromBattleground(aib);
			}
            m_HomeActors.Clear();
            m_AwayActors.Clear();

			m_BattleIndex2ActorsDict.Clear();

			ClearBullets();
			ClearEffects();
            ClearObjects();

			for (int i = 0; i < m_battleUI.m_ActorStatusBar.Length; i++)
			{
				m_battleUI.m_ActorStatusBar[i].Close();
			}

			Destroy(m_Altar);
		}
		
		/// <summary>
		/// Converts server grid cells into battleground-local positions. Rows step 0.3 apart and
		/// columns step 0.4 apart, whatever the local variable names say.
		/// </summary>
		private Vector2 IntPosition2WorldPosition(int x, int y)
		{
			Vector2 pos = new Vector2();

            float scaleX = 0.3f;
            float scaleY = 0.4f;
            float deltaX = 2.4f;
            float deltaY = 1.0f;

			// Example: row 0 gives -1.0+0.15 = -0.85, and row 2 gives -0.25, each with ±0.01
			// random jitter so actors on one row do not share an exact y.
			pos.y = y * scaleX - deltaY + scaleX / 2f + UnityEngine.Random.Range(-0.01f, 0.01f);

            float delta = 0;
            
			// Example: column 0 gives 0.4-2.4+0.2 = -1.8, and column 5 gives 0.2. delta is zero,
			// so only the column decides x.
			pos.x = 0.4f + x * scaleY - deltaX + scaleY / 2f + delta;

			return pos;
		}

		/// <summary>
		/// Shared placement for both sides. Side lists, facing and status bars are left to
		/// AddHomeActor and AddAwayActor, which must stop when this returns null because the pool
		/// had nothing.
		/// </summary>
		public ActorInBattleGround AddActor(ulong Guid, int BattleGroundIndex, int x, int y, int HomeX, int HomeY, bool isMonster, int Hp, int MaxHp)
		{
			ActorInBattleGround aib = m_ActorPool.GetActorInBattleGround(isMonster, Guid);
			if (aib == null)
			{
				return null;
			}

		// The monster type supplies a scale factor and an optional spawn effect, with "-1" meaning
		// none. The effect goes into the dead-destroy list so it is removed when the monster dies.
		float fscale = 1f;
		if (isMonster && aib.m_MonsterData != null)
		{
			MonsterType type = Game.MonsterTypemgr.GetMonsterType(aib.m_MonsterData.cfgindex);
            if (type != null)
			{
				fscale = type.m_scale;
				if (type.m_Born_Effect != "-1")
                {
					GameObject ge = aib.m_Action.SpawnEffectFollowCarrier(type.m_Born_Effect, aib.m_Action.m_HitPosition, true);
					if (ge != null)
					{
						aib.m_Action.m_DeadDestroyParticle.Add(ge);
					}
                }
			}
		}


            var actor = aib.m_Actor;


			Vector2 pos = IntPosition2WorldPosition(x, y);
			actor.transform.parent = gameObject.transform;
			actor.transform.localPosition = pos;
			// The scale the pooled object currently carries is halved, then multiplied by the type
			// scale. Example: scale 1 and type scale 1.5 give 0.75.
			actor.transform.localScale = actor.transform.localScale / 2f * fscale;
			actor.SetActive(true);

			Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "[Add] index: " + BattleGroundIndex + " guid: " + Guid + " x: " + x + " y: " + y);

			// Only m_AllActors is filled here. The home and away lists are filled by the callers.
			m_AllActors.Add(aib);
			
			aib.m_BattleIndex = BattleGroundIndex;
			aib.m_StatusBarIndex = -1;
			aib.m_Guid = Guid;
			aib.m_HomePositionX = HomeX;
			aib.m_HomePositionY = HomeY;

			// A reused battle index replaces the earlier mapping with a warning. The earlier actor
			// stays in m_AllActors and its side list.
			if (m_BattleIndex2ActorsDict.ContainsKey(BattleGroundIndex))
			{
				m_BattleIndex2ActorsDict.Remove(BattleGroundIndex);
                Game.GameLogWarning("add actor already exist " + BattleGroundIndex);
			}
			// Clears death state that a pooled object may still carry from its last use.
			aib.m_DieDelayTime = -1.0f;
			aib.m_Die = false;

			Game.GameLog(Game.DEBUG_LOG_MODULE.SKILL_CLEAR, "add actor " + BattleGroundIndex);
			aib.m_Action.m_BattleIndex = BattleGroundIndex;
			aib.m_Action.m_BattleGround = this;
			aib.m_Action.SetHudText();
			m_BattleIndex2ActorsDict.Add(BattleGroundIndex, aib);

			// AddHomeActor sets the health maximum again afterwards, using Hp.
			aib.m_Hp = Hp;
			aib.m_MaxHp = MaxHp;
			aib.m_Action.SetHealthMax(MaxHp);
			aib.m_Action.SetHealthNow(Hp);
			aib.m_Bubble.SetIsMonster(isMonster);

			return aib;
		}

		public int GetActorCount(bool isHome)
		{
			if (isHome)
			{
				return m_HomeActors.Count;
			}
			else
			{
				return m_AwayActors.Count;
			}
		}
		
		/// <summary>
		/// Returns null for an index past the end of the chosen side.
		/// </summary>
		public ActorInBattleGround GetActorInBattleGround(bool isHome, int index)
		{
			if (isHome)
			{
				if (index < m_HomeActors.Count)
				{
					return m_HomeActors[index];
				}
			}
			else
			{
				if (index < m_AwayActors.Count)
				{
					return m_AwayActors[index];
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first enemy monster whose config index matches, or null if none does.
		/// </summary>
		public ActorInBattleGround GetMonsterInBattleGroundById(int configIndex)
		{
			for (int i = 0; i < m_AwayActors.Count; ++i)
			{
				if (m_AwayActors[i].m_IsMonster && m_AwayActors[i].m_MonsterData != null && m_AwayActors[i].m_MonsterData.cfgindex == configIndex)
				{
					return m_AwayActors[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Fills the first free status bar for an actor that is not on the field, using its final
		/// HP for both current and maximum. Nothing happens for an unknown guid or when every bar
		/// is taken.
		/// </summary>
		public void SetHomeBakActorStatusBar(ulong Guid)
		{
			ActorData actor = Game.actors.FindActor(Guid);
			if (actor == null)
			{
				return;
			}
            float cd = actor.GetCdTime(31);
			for (int i = 0; i < m_battleUI.m_ActorStatusBar.Length; i++)
			{
                if (m_battleUI.m_ActorStatusBar[i].IsFree())
				{
                    m_battleUI.m_ActorStatusBar[i].SetUp(actor.head, Color.black, 0, -1, true, Guid, actor.GetProperty(PropertyType.HPFinal), actor.GetProperty(PropertyType.HPFinal), actor.level, cd);
					break;
				}
			}
		}

		/// <summary>
		/// Actors that arrive with 0 or less HP start in their dead pose instead of standing.
		/// </summary>
		public void CheckDeadFace(ActorInBattleGround actor)
		{
			if (actor.m_Hp <= 0)
			{
				Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "add " + actor.m_BattleIndex + " with dead face");
				actor.m_Action.StartWithDeadFace();
			}
		}

		/// <summary>
		/// After one actor's speed changes, the camera speed is worked out again from every mapped
		/// actor.
		/// </summary>
		public void ActorSpeed(int BattleGroundIndex, float speed)
		{
			if (!m_Opened)
			{
				return;
			}

			ActorInBattleGround aib = m_BattleIndex2ActorsDict[BattleGroundIndex];
			aib.SetServerSpeed(speed);
            UpdateCameraMoveSpeed();
		}

		/// <summary>
		/// Example: actor speeds 0.5 and 1.2 give 1.2; if every speed is 0.3 the camera keeps 0.8.
		/// </summary>
		public void UpdateCameraMoveSpeed()
		{
			float max = 0f;
            foreach (KeyValuePair<int, ActorInBattleGround> kp in m_BattleIndex2ActorsDict)
			{
				if (kp.Value.m_ActorMoveSpeed > max)
				{
					max = kp.Value.m_ActorMoveSpeed;
				}
			}

			//clamp speed
			if (max <= 0.8f)
			{
				m_CameraMoveSpeed = 0.8f;
			}
			else
			{
				m_CameraMoveSpeed = max;
            }
		}

		/// <summary>
		/// Coordinates are grid cells converted by IntPosition2WorldPosition. NORMAL runs at the
		/// actor's own speed, FLASH uses the flash move, and other move types do nothing.
		/// </summary>
		public void MoveActorTo(int BattleGroundIndex, int TargetGroundIndex, int fromx, int fromy, int x, int y, MoveType type_)
		{
			if (!m_Opened)
			{
				return;
			}

			if (!m_BattleIndex2ActorsDict.ContainsKey(BattleGroundIndex))
			{
				Game.GameLogError("Battle no index Actor " + BattleGroundIndex);
				return;
			}
			ActorAction a = m_BattleIndex2ActorsDict[BattleGroundIndex].m_Action;
			ActorMove move = a.gameObject.GetComponent<ActorMove>();

			Vector2 pos = IntPosition2WorldPosition(x, y);
			Vector2 posFrom = IntPosition2WorldPosition(fromx, fromy);

			if (type_ == MoveType.NORMAL)
			{
				move.RunTo(pos, m_BattleIndex2ActorsDict[BattleGroundIndex].m_ActorMoveSpeed);
			}
			else if (type_ == MoveType.FLASH)
			{
				move.FlashRunTo(pos);
			}
		}

		public void SkillOnActor(int Source, List<int> Dest, int SkillId, int Sn, int slotId)
		{
			if (!m_Opened)
			{
				return;
			}
			Game.GameLog(Game.DEBUG_LOG_MODULE.DAMAGE_N_DIE, "[Skill] source: " + Source + " skill: " + SkillId + " sn: " + Sn);
			for (int j = 0; j < Dest.Count; j++)
			{
				Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "[Skill] dest: " + Dest[j]);
			}

			if (!m_BattleIndex2ActorsDict.ContainsKey(Source))
			{
				Game.GameLogError("no source" + Source + " for skill " + SkillId);
				return;
			}

			ActorAction a = m_BattleIndex2ActorsDict[Source].m_Action;

			List<GameObject> dests = new List<GameObject>();
			// Targets missing from the map are left out of the object list, while the raw Dest
			// list is passed on unchanged, so the two lists can differ in length.
			foreach (int d in Dest)
			{
				if (m_BattleIndex2ActorsDict.ContainsKey(d))
				{
					dests.Add(m_BattleIndex2ActorsDict[d].m_Actor);
				}
			}
			a.SkillAction(dests, SkillId, Sn, m_BattleIndex2ActorsDict[Source].m_IsHome, Dest);

			Skill skill = Game.skillmgr.GetSkill(SkillId);
			// Skills of class 6 get a floating name label: over the caster when there are no
			// targets, otherwise over each target still on the field.
			if (skill != null && skill.m_SkillClass == 6)
			{
				if (Dest.Count == 0)
				{
					Vector3 pos = m_BattleIndex2ActorsDict[Source].m_Actor.transform.localPosition;
					ShowLegendSkill(skill.m_Name, m_BattleIndex2ActorsDict[Source].m_Actor);
				}
				else
				{
					foreach (int dest in Dest)
					{
						if (!m_BattleIndex2ActorsDict.ContainsKey(dest))
						{
							continue;
						}
						Vector3 pos = m_BattleIndex2ActorsDict[dest].m_Actor.transform.localPosition;
						ShowLegendSkill(skill.m_Name, m_BattleIndex2ActorsDict[dest].m_Actor);
					}
				}
			}

			// Only AddHomeActor gives an actor a status bar. AddActor sets -1, so enemy casts skip
			// this.
			if (m_BattleIndex2ActorsDict[Source].m_StatusBarIndex != -1)
			{
				m_battleUI.m_ActorStatusBar[m_BattleIndex2ActorsDict[Source].m_StatusBarIndex].CastSkill(SkillId, slotId);
			}
        }

		/// <summary>
		/// OptType 1 adds an impact, and any other value removes it. The status bar is only touched
		/// when its index lies inside the bar array.
		/// </summary>
		public void ImpactOnActor(int Source, int Dest, int ImpactId, int OptType, float durationtime, float totaltime)
		{
			if (!m_Opened)
			{
				return;
			}
			ActorInBattleGround aib;
			if (m_BattleIndex2ActorsDict.TryGetValue(Dest, out aib) && aib != null)
            {
                if (OptType == 1)
                {
                    aib.m_Impact.AddImpact(aib.m_Actor, ImpactId, durationtime, totaltime, aib.m_Guid);
					if (aib.m_StatusBarIndex < m_battleUI.m_ActorStatusBar.Length && aib.m_StatusBarIndex >= 0)
					{
						m_battleUI.m_ActorStatusBar[aib.m_StatusBarIndex].AddImpact(ImpactId, durationtime, totaltime);
					}
                }
                else
                {
                    aib.m_Impact.DelImpact(ImpactId);
					if (aib.m_StatusBarIndex < m_battleUI.m_ActorStatusBar.Length && aib.m_StatusBarIndex >= 0)
					{
						m_battleUI.m_ActorStatusBar[aib.m_StatusBarIndex].DelImpact(ImpactId);
					}

					// Every removal also tells the UI to disable the altar with the same id.
					m_battleUI.OnAltarDisable(ImpactId);
                }
            }
		}

		public void PauseBattle()
		{

		}

		/// <summary>
		/// Releases heroes whose default facing target is the dying actor, so they stop turning
		/// toward it.
		/// </summary>
		private void ClearDefaultMoveTargetOnMe(GameObject go)
		{
			foreach (ActorInBattleGround aib in m_HomeActors)
			{
				ActorMove am = aib.m_Action.GetComponent<ActorMove>();
				am.ClearDefaultFaceTarget(go);
			}
		}

		public void OnDead(int Index,ActorDeadType type)
		{
			if (!m_Opened)
			{
				return;
			}

			Game.GameLog(Game.DEBUG_LOG_MODULE.DAMAGE_N_DIE, "[" + Index + "][Dead]");

			if (!m_BattleIndex2ActorsDict.ContainsKey(Index))
			{
				Game.GameLogWarning("no actor for battle index " + Index);
				return;
			}

			ActorAction action = m_BattleIndex2ActorsDict[Index].m_Action;
			ActorMove move = m_BattleIndex2ActorsDict[Index].m_Actor.GetComponent<ActorMove>();

			// The name comes from monster data for monsters and from actor data for heroes.
			string name = m_BattleIndex2ActorsDict[Index].m_IsMonster ? m_BattleIndex2ActorsDict[Index].m_MonsterData.name : m_BattleIndex2ActorsDict[Index].m_ActorData.name;
            string notify;
            if (type == ActorDeadType.Dead_Common)
            {
                action.SetDead();
                notify = name + "死了";
            }
            else if (type == ActorDeadType.Dead_Catch)
            {
                action.SetDead();
                action.NoShowDeath();
                ShowCage(m_BattleIndex2ActorsDict[Index].m_Actor);
                notify = name + "被抓住了";
                m_BattleIndex2ActorsDict[Index].m_Bubble.TryPopBubble("catched");
            }
            else if (type == ActorDeadType.Dead_Cow_Boss)
            {
                action.SetDead();
                notify = name + "死了";
				// The cow boss death starts a 3-second timer after which Update hides the
				// boss-coming banner.
				m_ShowCowMadDelayTime = Time.time + 3f;
            }
            else if (type == ActorDeadType.Dead_Rain_Bow)
            {
                action.SetDead();
                Color color = Color.white;
                if (m_BattleIndex2ActorsDict[Index].m_MonsterData != null)
                {
                    int cfgindex = m_BattleIndex2ActorsDict[Index].m_MonsterData.cfgindex;
                    if (cfgindex == 4 || cfgindex == 7 || cfgindex == 10)
                    {
                        color = Color.red;
                    }
                    else if (cfgindex == 5 || cfgindex == 8 || cfgindex == 11)
                    {
                        color = Color.blue;
                    }
                    else
                    {
                        color = Color.yellow;
                    }
                }
				// The colour comes from the monster's config index; a non-monster keeps white.
				action.DestroyParticle(color);
                notify = name + "死了";
            }
            else
            {
                notify = name + "发生了奇怪的事情";
            }

			m_battleUI.m_BattleLog.Add(notify);

			move.StopMove();//prevent zombing move
			ClearDefaultMoveTargetOnMe(move.gameObject);

			// GetCameraPosition ignores the actor from now on. Update deletes enemy monsters once
			// these 3 seconds pass.
			m_BattleIndex2ActorsDict[Index].m_DieDelayTime = Time.time + 3.0f;

			// Pending equipment and chests appear where the next actor dies, hero or monster, and
			// the queues are then emptied.
			if (m_DropBoxs.Count > 0)
			{
				ShowDropEquipment(m_BattleIndex2ActorsDict[Index].m_Actor.transform.localPosition);
			}

			if (m_DropChests.Count > 0)
			{
				ShowDropChest(m_BattleIndex2ActorsDict[Index].m_Actor.transform.localPosition);
			}

		    // Buffered drops are spent only on monster deaths. Experience is read first so it can
		    // ride on each coin and on the diamond. Example: two coin drops for index 7 with 30
		    // exp give coins at x and x+0.2, delays 0 and 0.6 seconds, each carrying 30 exp.
		    if (m_BattleIndex2ActorsDict[Index].m_IsMonster)
			{
				int expDrop = 0;
				if (m_BufferedExpDropList.ContainsKey(Index))
				{
					BufferedDrop bd = m_BufferedExpDropList[Index];
					expDrop = bd.diff;
					m_BufferedExpDropList.Remove(Index);
				}

				if (m_BufferedCoinDropList.ContainsKey(Index))
				{
					int count = 0;
					foreach (BufferedDrop bd in m_BufferedCoinDropList[Index])
					{
					    Vector3 pos = m_BattleIndex2ActorsDict[Index].m_Actor.transform.localPosition;
					    float delay = 0f;
                        pos.x += count * 0.2f;
                        delay = count * 0.6f;
				    	ShowCoin(pos, bd.diff, expDrop, delay);
						count++;
					}

					m_BufferedCoinDropList[Index].Clear();
					m_BufferedCoinDropList.Remove(Index);
				}

				if (m_BufferedTokenDropList.ContainsKey(Index))
				{
					BufferedDrop bd = m_BufferedTokenDropList[Index];

					ShowDiamond(m_BattleIndex2ActorsDict[Index].m_Actor.transform.localPosition, bd.diff, expDrop);

					m_BufferedTokenDropList.Remove(Index);
				}
			}

			// The actor is flagged dead only after its drops are shown and before listeners hear
			// of it.
			m_BattleIndex2ActorsDict[Index].m_Die = true;

			if (onActorDie != null)
			{
				if (m_BattleIndex2ActorsDict[Index].m_IsMonster)
				{
					// The boss flag comes from the monster's class. Heroes are reported with false
					// and config -1.
					onActorDie(m_BattleIndex2ActorsDict[Index].m_Guid, m_BattleIndex2ActorsDict[Index].m_IsMonster, m_BattleIndex2ActorsDict[Index].m_MonsterData.classify == MonsterClass.E_MT_BOSS, m_BattleIndex2ActorsDict[Index].m_MonsterData.cfgindex);
				}
				else
				{
					onActorDie(m_BattleIndex2ActorsDict[Index].m_Guid, m_BattleIndex2ActorsDict[Index].m_IsMonster, false, -1);
				}
			}
		}

		private void HandleFirstDown()
		{
		}

        /// <summary>
        /// Called from Update when a hero's revive time passes. The green gain text compares
        /// against the old HP before m_Hp is replaced, so reviving from 0 to 120 shows "+120".
        /// </summary>
        void HandleActorRevive(ActorInBattleGround aib)
        {
            ActorAction action = aib.m_Action;

            action.ActorRevive();
            m_battleUI.m_ActorStatusBar[aib.m_StatusBarIndex].SetHp(aib.m_HpRevive, aib.m_MaxHp, false);

			if (aib.m_HpRevive > aib.m_Hp)
			{
				int diff = aib.m_HpRevive - aib.m_Hp;
				aib.m_Action.ShowHUDText("+" + diff.ToString(), Color.green);
			}

            aib.m_Hp = aib.m_HpRevive;
            aib.m_Die = false;
            action.SetHealthMax(aib.m_MaxHp);
            action.SetHealthNow(aib.m_HpRevive);
        }

		public void OnBattleResult(Connection conn, Beltefen.BattleResult result_)
		{
			if (!m_Opened)
			{
				return;
			}

			m_Victor = result_.victor;

			// The result is passed to the logic only when its mode matches the result's battle
			// type, so a logic left over from another mode does not get it.
			if (m_BattleLogic != null && m_BattleLogic.m_modetype == result_.battle_type)
			{
				m_BattleLogic.OnBattleResult(conn, result_);
			}

			BattleType mode = result_.battle_type;
			if (onBattleResult != null)
			{
				if (m_BossIndex != -1)
				{
					ActorInBattleGround aib = m_BattleIndex2ActorsDict[m_BossIndex];
					if (aib != null)
					{
						MonsterData md = aib.m_MonsterData;

						onBattleResult(mode, m_Victor);
					}
				}
				else
				{
					onBattleResult(mode , m_Victor);
				}

			}

		}

		/// <summary>
		/// The two error results post a notice only when the main camera carries a
		/// MainSceneManager.
		/// </summary>
		public void OnUseAltarReply(UseAltarReply rp)
		{
			if (!m_Opened)
			{
				return;
			}

			switch (rp.result)
			{
				case Result.E_ALTAR_BATTLEMODE_ERROR:
                    MainSceneManager mangeer = Camera.main.GetComponent<MainSceneManager>();
                    if (mangeer)
					{
						string str = GetBattleModeStr(m_BattleMode) + "战斗模式无法使用祭坛";
						Global.GetMainUi().SendNotifyMessage(str);
					}
					break;

				case Result.E_ALTAR_NO_UESED:
                    MainSceneManager manageer = Camera.main.GetComponent<MainSceneManager>();
                    if (manageer)
					{
						string str = "祭坛不存在";
						Global.GetMainUi().SendNotifyMessage(str);
					}
					break;

			    // Only replies of type 1 with an index inside the slot array clear that slot and
			    // show its altar.
			    case Result.S_OK:
					if (rp.type == 1)
					{
						//local use
						if (rp.index >= 0 && rp.index < m_battleUI.m_AltarSlots.Length)
						{
							int id = m_battleUI.m_AltarSlots[rp.index].m_altarid;
							m_battleUI.OnAltarShow(id);
							m_battleUI.m_AltarSlots[rp.index].SetAltar(-1);
						}
					}
			        break;
				
			}
			
		}

		public void OnBattleAltarData(BattleAltarData rp)
		{

			if (!m_Opened)
			{
				return;
			}

			// The old altar is always removed. A negative id leaves the field without an altar but
			// is still stored in m_AltarId.
			ClearAltar();
			if (rp.altar_id >= 0)
			{
                AddAltar(rp.altar_id);
			}
            m_AltarId = rp.altar_id;

            // Slots are filled up to the shorter of the server list and the slot array. Slots past
            // the server list keep their old values.
            for (int i = 0; i < rp.altars.Count && i < m_battleUI.m_AltarSlots.Length; i++)
			{
				m_battleUI.m_AltarSlots[i].SetAltar(rp.altars[i]);
			}

            if (onBattleStart != null)
            {
				onBattleStart(m_BattleMode, rp.altar_id, -1, -1);
            }
		}

		public void OnBattleTimes(BattleTimes times)
		{
			// The explored count is stored even while the battleground is closed.
			Game.player.m_Scene_Explored = times.scene_explored;

			if (!m_Opened)
			{
				return;
			}

			if (m_BattleLogic != null)
			{
				m_BattleLogic.OnBattleTimes(times);
			}
		}

		/// <summary>
		/// Both source and target must be mapped, or the damage is dropped silently. The source,
		/// then the target, get the visual, then OnHpChange applies the server's HP.
		/// </summary>
		public void OnDamage(int source, int dest, int skill_id, int damage, int sn, int flag, int hp)
		{
			if (!m_Opened)
			{
				return;
			}

			if (!m_BattleIndex2ActorsDict.ContainsKey(dest))
			{
				return;
			}

			if (!m_BattleIndex2ActorsDict.ContainsKey(source))
			{
				return;
			}

			Game.GameLog(Game.DEBUG_LOG_MODULE.DAMAGE_N_DIE, "[" + dest + "][Damage] source: " + source + " dest: " + dest + " skill: " + skill_id + " sn: " + sn + " damage: " + damage + " flag: " + flag);

			
			ActorAction sourceAction = m_BattleIndex2ActorsDict[source].m_Action;
			ActorAction destAction = m_BattleIndex2ActorsDict[dest].m_Action;

			sourceAction.OnDamage(destAction.gameObject, skill_id, damage, sn, flag, dest);
			destAction.OnBeDamaged(sourceAction.gameObject, skill_id, damage, sn, flag, source);

			OnHpChange(dest, hp);

            // Names are tagged with one colour for monsters and another for heroes, for the battle
            // log.
            string sourceName = m_BattleIndex2ActorsDict[source].m_IsMonster ? "[ffa800]" + m_BattleIndex2ActorsDict[source].m_MonsterData.name + "[-]" : "[00c8ff]" + m_BattleIndex2ActorsDict[source].m_ActorData.name + "[-]";
            string destName = m_BattleIndex2ActorsDict[dest].m_IsMonster ? "[ffa800]" + m_BattleIndex2ActorsDict[dest].m_MonsterData.name + "[-]" : "[00c8ff]" + m_BattleIndex2ActorsDict[dest].m_ActorData.name + "[-]";

            Skill skill = Game.skillmgr.GetSkill(skill_id);
			if (skill != null)
			{
                string notifyMessage = sourceName + "使用" + skill.m_Name + "对" + destName + "造成[ff0000]" + damage + "[-]点伤害 " + Game.skillmgr.GetDamageDescription(flag);
                m_battleUI.m_BattleLog.Add(notifyMessage);
			}
            else if (skill_id != -1)
            {
                // Skill id -1 means damage with no skill and is not logged. Other unknown ids are
                // reported as errors.
                Game.GameLogError("damage no skill :" + skill_id);
            }
        }

		/// <summary>
		/// Only enemies are removed, along with all spawned bullets, effects and objects; heroes
		/// stay.
		/// </summary>
		public void ClearEnemy()
		{
			if (!m_Opened)
			{
				return;
			}

			foreach (ActorInBattleGround aib in m_AwayActors)
			{
				DeleteActorFromBattleground(aib);
			}

			m_AwayActors.Clear();

			ClearBullets();
			ClearEffects();
            ClearObjects();
		}

		/// <summary>
		/// Removes the actor from the map and m_AllActors but not from m_HomeActors or
		/// m_AwayActors, so callers must clear those themselves.
		/// </summary>
		private void DeleteActorFromBattleground(ActorInBattleGround actor)
		{
			Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "DeleteActorFromBattleground: " + actor.m_BattleIndex + ", " + actor.m_Guid);
			if (actor.m_StatusBarIndex != -1)
			{
				m_battleUI.m_ActorStatusBar[actor.m_StatusBarIndex].Close();
			}
			if (m_BossIndex == actor.m_BattleIndex)
			{
				m_BossIndex = -1;
			}
			// Removing a handler that was never added has no effect on a C# event, so this is
			// harmless for actors other than the boss.
			actor.m_Action.onDamageShowed -= OnBossHpChanged;

			m_ActorPool.ReclaimActorInBattleGround(actor);

			m_BattleIndex2ActorsDict.Remove(actor.m_BattleIndex);

			m_AllActors.Remove(actor);
		}

		public void OnNextBattle(NextBattle next)
		{

			if (!m_Opened)
			{
				return;
			}

			// A change of battle mode plays the mask in and removes enemies, while heroes stay for
			// the next fight.
			if (next.modetype != m_BattleMode)
			{
				Appear();
				ClearEnemy();
			}

			foreach (ActorInBattleGround aib in m_AllActors)
			{
				aib.m_Action.OnNextBattle();
			}


			if (m_BattleLogic != null)
			{
				m_BattleLogic.OnNextBattle(next);
			}
		}

		/// <summary>
		/// Only acts while SwitchPlaceDebug has enabled placement debugging.
		/// </summary>
		public void OnDebugServerPlace(int index, int x, int y)
		{
			if (!m_Opened)
			{
				return;
			}

			if (!m_DebugPlace)
			{
				return;
			}
			GameObject indicator = m_BattleIndex2ActorsDict[index].m_ServerPlaceIndicator;
			PlaceIndicator pi = indicator.GetComponent<PlaceIndicator>();

			Vector2 pos = IntPosition2WorldPosition(x, y);
			string t = index.ToString() + "@" + x + "," + y;
			pi.Set(pos, t);

		}

		/// <summary>
		/// Shows or hides the server-place indicator and the move indicator on every placed actor.
		/// </summary>
		public void SwitchPlaceDebug(bool enable)
		{
			m_DebugPlace = enable;
			foreach (ActorInBattleGround aib in m_AllActors)
			{
				aib.m_ServerPlaceIndicator.SetActive(enable);
				ActorMove am = aib.m_Actor.GetComponent<ActorMove>();
				am.SwitchPlaceIndicator(enable);
			}
		}

		public void OnActorRevive(int index, int hpNow)
		{
			if (!m_Opened)
			{
				return;
			}
			if (m_BattleIndex2ActorsDict.ContainsKey(index))
			{
				// Heroes revive 1 second later through Update. Other actors get 0, which Update
				// never acts on, though their revive HP is still stored.
				if (m_BattleIndex2ActorsDict[index].m_IsHome && !m_BattleIndex2ActorsDict[index].m_IsMonster)
				{
					m_BattleIndex2ActorsDict[index].m_ActorReviveDelayTime = Time.time + 1.0f;
				}
				else
				{
					m_BattleIndex2ActorsDict[index].m_ActorReviveDelayTime = 0.0f;
				}

				m_BattleIndex2ActorsDict[index].m_HpRevive = hpNow;

			}
		}

		/// <summary>
		/// Added to the boss's action in AddAwayActor. The -1 passed as the maximum leaves the boss
		/// bar's maximum to the UI.
		/// </summary>
		void OnBossHpChanged(int hpNow, int battleIndex)
		{
			m_battleUI.SetBossHp(hpNow, -1, false);
		}

		/// <summary>
		/// Heroes with a status bar get their bar and health display updated, and enemies get their
		/// health number set. Any rise shows a green gain, then m_Hp is replaced.
		/// </summary>
		public void OnHpChange(int index, int hpNow)
		{
			if (!m_Opened)
			{
				return;
			}
			if (m_BattleIndex2ActorsDict.ContainsKey(index))
			{
				ActorInBattleGround aib = m_BattleIndex2ActorsDict[index];
                if (aib.m_IsHome && aib.m_StatusBarIndex != -1)
                {
                    Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "Set health " + hpNow);
                    m_battleUI.m_ActorStatusBar[aib.m_StatusBarIndex].SetHp(hpNow, aib.m_MaxHp, false);
					aib.m_Action.SetHealthNow(hpNow);
					aib.m_Action.SetHealthMax(aib.m_MaxHp);
					
                }

				// Example: old HP 40 and new HP 55 show "+15". Drops show nothing here.
				if (hpNow > aib.m_Hp)
				{
					int diff = hpNow - aib.m_Hp;
					aib.m_Action.ShowHUDText("+" + diff.ToString(), Color.green);
				}

				if (!aib.m_IsHome)
				{
					Game.GameLog(Game.DEBUG_LOG_MODULE.HEALTH_BAR, "battle set health  " + hpNow);
					aib.m_Action.SetHealthNumber(hpNow);
				}
				aib.m_Hp = hpNow;
			}
			else
			{
				Game.GameLogWarning("OnBattlePropertyChange not find " + index);
			}
		}

		public void SetSceneInfo(BattleType type, int sceneId = 0)
		{
			if (m_SceneSlider == null)
			{
				Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "battle ground not running?");
				return;
			}
			// Arena, babel, cow and rainbow modes use fixed ground sprites and music instead of
			// scene config, and their ids are set without loading a scene.
			if (type == BattleType.PEOPLE_VS_PEOPLE || type == BattleType.HOURS_PEOPLE_VS_PEOPLE)
			{
				m_SceneSlider.SetGroundSprite("arena");
				m_SceneSlider.SetLeftRightParticle(false);
				m_SceneSlider.SetSlide(false);
				m_SceneSlider.SetLeftRightSprite(string.Empty);
				m_NowCameraPos = 0f;
				m_BgmPlayer.PlayBgmForArena();
				m_CurrentSceneId = 999; //arena id
			}
			else if (type == BattleType.PLAYER_SOLO_PLAYER)
			{
				m_SceneSlider.SetGroundSprite("arena");
				m_SceneSlider.SetLeftRightParticle(false);
				m_SceneSlider.SetSlide(false);
				m_SceneSlider.SetLeftRightSprite(string.Empty);
				m_NowCameraPos = 0f;
				m_BgmPlayer.PlayBgmForArena();
				m_CurrentSceneId = 999; //arena id
			}
			else if (type == BattleType.BABEL_FIGHT)
			{
				m_SceneSlider.SetGroundSprite("jail");
				m_SceneSlider.SetLeftRightParticle(true);
				m_SceneSlider.SetSlide(false);
				m_SceneSlider.SetLeftRightSprite("babel");
				m_NowCameraPos = 0f;
				m_BgmPlayer.PlayBgmForHellGate();
				m_CurrentSceneId = 998; //hell gate id
			}
			else if (type == BattleType.COW_FARM)
			{
				m_SceneSlider.SetGroundSprite("tristram");
				m_SceneSlider.SetLeftRightParticle(false);
				m_SceneSlider.SetSlide(true);
				m_SceneSlider.SetLeftRightSprite(string.Empty);
				m_NowCameraPos = 0f;
				m_BgmPlayer.PlayBgmForCowFarm();
				m_CurrentSceneId = 997; //cow id
			}
			else if (type == BattleType.RAIN_BOW_FARM)
			{
				m_SceneSlider.SetGroundSprite("rainbow");
				m_SceneSlider.SetLeftRightParticle(false);
				m_SceneSlider.SetSlide(true);
				m_SceneSlider.SetLeftRightSprite(string.Empty);
				m_NowCameraPos = 0f;
				m_BgmPlayer.PlayBgmForRainBow();
				m_CurrentSceneId = 998; //rain id
			}
			else
			{

				// Other modes load the configured scene. An unknown id logs an error and returns
				// before the id, music or weather change.
				Scene scene = Game.scenemgr.GetScene(sceneId);
				if (scene != null)
				{
					m_SceneSlider.SetGroundSprite(scene.m_Sprite);
					m_SceneSlider.SetLeftRightParticle(false);
					m_SceneSlider.SetSlide(true);
					m_SceneSlider.SetLeftRightSprite(string.Empty);
					m_NowCameraPos = 0f;
				}
				else
				{
					Game.GameLogError("can not find scene: " + sceneId);
					return;
				}

				// OnEnterNewScene runs only when moving from one known scene to a different one,
				// not on the first load.
				if (m_CurrentSceneId != -1 && m_CurrentSceneId != sceneId)
				{
				    OnEnterNewScene(sceneId);
				}
			    m_BgmPlayer.PlayBgmForScene(scene);
				m_CurrentSceneId = sceneId;

				m_SceneAttackFightValue = scene.m_AttackFV;
				m_SceneBossAttackFightValue = scene.m_ChallengeAttackFV;

				// Any "Weather" child of the camera is destroyed, and unless the scene says
				// "none", a new particle is put 2 units along the camera's local z and given that
				// name so the next scene finds it.
				Transform tr = Camera.main.transform.Find("Weather");
                if (tr != null)
                {
                    Destroy(tr.gameObject);
                }

                if (scene.m_Weather != "none")
                {
					GameObject go = Game.staticactormgr.GetParticleByName(scene.m_Weather);
					if (go != null)
                    {
						go.transform.parent = Camera.main.transform;
                        go.name = "Weather";
                        Vector3 pos = new Vector3(0f, 0f, 2f);
                        go.transform.localPosition = pos;
                    }
                }
			}
		}

		/// <summary>
		/// Empties the monster refresh bar on the battle UI.
		/// </summary>
		private void OnEnterNewScene(int newSceneId)
		{
			m_battleUI.m_MonsterRefresh.value = 0.0f;
		}

        /// <summary>
        /// for tmp use, checkin other function before use this
        /// </summary>
        /// <param name="EffectName">Effect name.</param>
        /// <param name="Position">Position.</param>
        /// <param name="DirectionRight">If set to <c>true</c> direction right.</param>
		public GameObject GroundSpawnEffect(string EffectName, Vector3 Position, bool DirectionRight, bool inFrontOf = true)
        {
            // The returned object is not added to m_Effects, so callers must pass it to AddEffect
            // if reset should destroy it. Facing left is a 180° turn about y.
            GameObject go = Game.staticactormgr.GetParticleByName(EffectName);
            go.transform.parent = gameObject.transform;
            if (inFrontOf)
            {
                Position.z -= 0.2f;
            }
            if (!DirectionRight)
            {
                go.transform.Rotate(new Vector3(0f, 180f, 0f));
            }
            go.transform.localPosition = Position;
            return go;
        }

        /// <summary>
        /// Objects registered through AddBullet and AddDeleteObj are destroyed by ClearBullets and
        /// ClearObjects on ResetBattle and ClearEnemy.
        /// </summary>
        public void AddBullet(GameObject bullet)
        {
			m_Bullets.Add(bullet);
        }

		public void AddDeleteObj(GameObject Obj)
        {
			m_ResetBattleDeleteList.Add(Obj);
        }

        public void ClearBullets()
        {
			foreach (var bullet in m_Bullets)
            {
                GameObject.Destroy(bullet);
            }
			m_Bullets.Clear();
        }

        public void ClearObjects()
        {
			foreach (var bullet in m_ResetBattleDeleteList)
            {
                GameObject.Destroy(bullet);
            }
			m_ResetBattleDeleteList.Clear();
        }

        public void AddEffect(GameObject effect)
        {
			m_Effects.Add(effect);
        }

        public void ClearEffects()
        {
			foreach (var effect in m_Effects)
            {
                GameObject.Destroy(effect);
            }
			m_Effects.Clear();
        }

		/// <summary>
		/// Unlike ResetBattle, this also nulls the reference after destroying the altar.
		/// </summary>
		public void ClearAltar()
		{
			if (m_Altar != null)
			{
				Destroy(m_Altar);
				m_Altar = null;
			}
		}

		/// <summary>
		/// Drop buffers keyed by battle index, filled by the player update handlers and emptied
		/// when the matching monster dies or the battleground opens or closes.
		/// </summary>
		private Dictionary<int, List<BufferedDrop>> m_BufferedCoinDropList = new Dictionary<int, List<BufferedDrop>>();
		private Dictionary<int, BufferedDrop> m_BufferedTokenDropList = new Dictionary<int, BufferedDrop>();
		private Dictionary<int, BufferedDrop> m_BufferedExpDropList = new Dictionary<int, BufferedDrop>();

		/// <summary>
		/// diff is the amount gained; battle_index copies the buffer key.
		/// </summary>
		public struct BufferedDrop
		{
			public int diff;
			public int battle_index;
		}

		/// <summary>
		/// Handles only potions used by heroes on the field. Every hero with that guid gets the
		/// particle, sound and notice.
		/// </summary>
		private void OnUseItemReply(ulong guid, int cfgindex)
		{
			foreach (ActorInBattleGround aib in m_HomeActors)
			{
				if (aib.m_Guid == guid)
				{
					ItemData data = Game.itemmgr.GetItemData(cfgindex);
					if (data == null)
					{
						return;
					}
					if (data.type == "potion")
					{
						aib.m_Action.UsePotionParticle();
                        // Item class 1 also starts a 60-second timer on the status bar and sets
                        // the actor's cooldown 31 to the same length.
                        if (data.itemClass == 1)
                        {
                            m_battleUI.m_ActorStatusBar[aib.m_StatusBarIndex].SetHpMedic(60.0f);
                            aib.m_ActorData.SetCD(31, 60f);
                        }
						MasterAudio.PlaySound("ZC_yaoshuishiyong");
                        string notifyMessage = aib.m_ActorData.name + "使用了药水：" + data.name;
                        Global.GetMainUi().SendNotifyMessage(notifyMessage);
					}
				}
			}
		}

		/// <summary>
		/// A level change refreshes the hero's bar with the new level and full final HP, logs it
		/// and plays the level-up particle. The sound needs a MainSceneManager on the main camera.
		/// </summary>
		private void OnActorInfoUpdate(ulong guid, ActorManager.ACTOR_DATA_CHANGE_TYPE type, int value, int oldValue)
		{
			if (type == ActorManager.ACTOR_DATA_CHANGE_TYPE.LEVEL)
			{
				foreach (ActorInBattleGround aib in m_HomeActors)
				{
					if (aib.m_Guid == guid)
					{
                        ActorData actor = Game.actors.FindActor(guid);
						m_battleUI.m_ActorStatusBar[aib.m_StatusBarIndex].SetLevel(actor.level);
						m_battleUI.m_ActorStatusBar[aib.m_StatusBarIndex].SetHp(actor.GetProperty(PropertyType.HPFinal), actor.GetProperty(PropertyType.HPFinal), true);

						string notifyMessage = actor.name + "升到了" + actor.level + "级";
						m_battleUI.m_BattleLog.Add(notifyMessage);

						aib.m_Action.LevelUpParticle();
                        MainSceneManager sceneMgr = Camera.main.GetComponent<MainSceneManager>();
                        if (sceneMgr)
                        {
                            MasterAudio.PlaySound("UI_LevelUp");
                        }
					}
				}
			}

			// The experience log shows the gain as the new value minus the old one. Example: 350
			// after 300 reads 50.
			if (type == ActorManager.ACTOR_DATA_CHANGE_TYPE.EXP)
			{
				ActorData actor = Game.actors.FindActor(guid);
				if (actor == null)
				{
					Game.GameLogError("no actor guid :" + guid);
					return;
				}

				string notifyMessage = actor.name + "获得" + (value - oldValue) + "经验";
				m_battleUI.m_BattleLog.Add(notifyMessage);
			}
		}

		/// <summary>
		/// Only bag updates caused by drops are queued. The lead hero pops a bubble straight away,
		/// while the item itself appears at the next death.
		/// </summary>
		private void OnEquipmentDrop(Equipment e, BagManager.BAG_CHANGE_TYPE type, ItemAddType addType, ItemOpType optType, int p)
		{
			if (type == BagManager.BAG_CHANGE_TYPE.UPDATE && addType == ItemAddType.DROPADD)
			{
				m_DropBoxs.Add(e.guid);
				ActorInBattleGround aib = m_HomeActors[0];
				if (aib != null)
				{
					aib.m_Bubble.TryPopBubble("equip_drop");
				}
			}
			
		}

		/// <summary>
		/// Finds the hero by actor data guid and refreshes its look for both equipping and
		/// unequipping, but pops the bubble only when equipping.
		/// </summary>
		private void OnEquipEquiped(bool isEquip, int equipConfigId, ulong actorGuid)
		{

			ActorInBattleGround a = null;
			foreach (ActorInBattleGround aib in m_HomeActors)
			{
				if (aib.m_ActorData.guid == actorGuid)
				{
					a = aib;
					break;
				}
			}

			if (a == null)
			{
				return;
			}

			ActorAppearance aa = a.m_Action.GetComponent<ActorAppearance>();
			aa.SetEquipmentShow(actorGuid);

			if (isEquip)
			{
				a.m_Bubble.TryPopBubble("equiped");
			}
		}

		/// <summary>
		/// Each chest starts 5 left and 5 above the death point. The first lands exactly there, and
		/// later ones shift up to ±0.3 in x with a 0.2 to 0.5 second delay.
		/// </summary>
		private void ShowDropChest(Vector3 pos)
		{
			int count = 0;
			foreach (int ci in m_DropChests)
			{
				GameObject op = GameObject.Instantiate(m_DropChestPrefab) as GameObject;
				DropBox box = op.GetComponent<DropBox>();
				Vector3 start = new Vector3(pos.x - 5, pos.y + 5, pos.z);
				Vector3 end = pos;
                float delay = 0f;
                if (count > 0)
                {
                    float d = UnityEngine.Random.Range(-0.3f, 0.3f);
                    float de = UnityEngine.Random.Range(0.2f, 0.5f);
                    end.x += d;
                    delay = de;
                }
			    // The -2 marker uses a fixed chest icon. Other entries look up the item's icon by
			    // config index.
			    if (ci == -2)
				{
					box.SetDestination(start, "chest4", delay);
				}
				else
				{
					ItemData data = Game.itemmgr.GetItemData(ci);
					box.SetDestination(start, data.icon, delay);
				}
				op.transform.parent = gameObject.transform;
				op.transform.localPosition = end;
				op.transform.localScale /= 2f;

				count++;
			}

			m_DropChests.Clear();
		}

		/// <summary>
		/// Every queued guid gets a log line. Guids the bag no longer knows are logged as unknown
		/// and spawn nothing, and they do not count toward the offset rule.
		/// </summary>
		private void ShowDropEquipment(Vector3 pos)
		{
            int count = 0;
			foreach (ulong id in m_DropBoxs)
			{
				Equipment equip = Game.bag.GetEquipmentAllByGuid(id);
				string name = string.Empty;
				if (equip != null)
				{
					name = "获得物品：" + Game.equipmentmgr.GetColorBBCodeForQuality(equip.m_EquipmentData.quality) + equip.m_EquipmentData.name + "[-]";
				}
				else
				{
					name = "获得未知物品";
				}
				
				m_battleUI.m_BattleLog.Add(name);

				if (equip == null)
				{
					continue;
				}

				GameObject op = GameObject.Instantiate(m_DropBoxPrefab) as GameObject;
                DropEquipment box = op.GetComponent<DropEquipment>();

                Vector3 start = new Vector3(pos.x - 5, pos.y + 5, pos.z);

                Vector3 end = pos;
				float delay = 0f;
                if (count > 0)
                {
                	float d = UnityEngine.Random.Range(-0.3f, 0.3f);
                	float de = UnityEngine.Random.Range(0.2f, 0.5f);
                	end.x += d;
                    delay = de;
                }

				box.SetDestination(start, equip.m_EquipmentData.id, delay);
				op.transform.parent = gameObject.transform;
				op.transform.localPosition = end;
				op.transform.localScale /= 2f;


				count++;
			}

			m_DropBoxs.Clear();
		}

		/// <summary>
		/// The label is parented to the target at its origin, so it moves with that actor.
		/// </summary>
		private void ShowLegendSkill(string name, GameObject target)
		{
			GameObject go = GameObject.Instantiate(m_LegendSkillPrefab)as GameObject;
			Vector3 pos = Vector3.zero;
			go.transform.parent = target.transform;
			go.transform.localPosition = pos;

			LegendSkillName lsn = go.GetComponent<LegendSkillName>();
			lsn.SetName(name);
		}

		/// <summary>
		/// Coins are placed where the monster died. The true flag and the delay come from OnDead's
		/// ordering, and experience is attached only when not zero.
		/// </summary>
		private void ShowCoin(Vector3 pos, int count, int expCount, float delay)
		{
			GameObject go = GameObject.Instantiate(m_CoinPrefab) as GameObject;
			Vector3 target = pos;
			go.transform.parent = gameObject.transform;
			go.transform.localPosition = target;
			DropCoin box = go.GetComponent<DropCoin>();
			box.SetCount(count, true);
            box.SetDelay(delay);
			if (expCount != 0)
			{
				box.SetExpCount(expCount);
			}
		}

		/// <summary>
		/// Same as ShowCoin but with the diamond prefab, the false count flag and no delay.
		/// </summary>
		private void ShowDiamond(Vector3 pos, int count, int expCount)
		{
			GameObject go = GameObject.Instantiate(m_DiamondPrefab) as GameObject;
			Vector3 target = pos;
			go.transform.parent = gameObject.transform;
			go.transform.localPosition = target;
			DropCoin box = go.GetComponent<DropCoin>();
			box.SetCount(count, false);
			if (expCount != 0)
			{
				box.SetExpCount(expCount);
			}
		}

		/// <summary>
		/// The cage is given a destination 5 units above the caught actor, but it is placed 0.65
		/// above the actor at local z -8.
		/// </summary>
		private void ShowCage(GameObject catched)
		{
			GameObject go = GameObject.Instantiate(m_CagePrefab) as GameObject;
			Cage box = go.GetComponent<Cage>();
			Vector3 destination = catched.transform.localPosition;
			destination.y += 5f;
			box.SetDestination(destination);

			destination = catched.transform.localPosition;
			destination.z = -8;
			destination.y += 0.65f;
			go.transform.parent = gameObject.transform;
			go.transform.localPosition = destination;

			box.SetCatched(catched);
		}

		/// <summary>
		/// Guids of the heroes on the field, in list order.
		/// </summary>
		public List<ulong> GetInBattleActors()
		{
			List<ulong> result = new List<ulong>();
			foreach (ActorInBattleGround aib in m_HomeActors)
			{
				result.Add(aib.m_Guid);
			}
			return result;
		}

		/// <summary>
		/// Stores the server's pause value as given.
		/// </summary>
		public void GroundData(BattleGrounddata reply)
		{
			m_pause = reply.pause;
		}

		[HideInInspector] public int m_pause;

		/// <summary>
		/// Adds an enemy or monster facing left. Monsters found in the monster manager get name
		/// tags and health bars, while the boss instead drives the boss HP bar and head on the
		/// battle UI.
		/// </summary>
		public virtual ActorInBattleGround AddAwayActor(ulong Guid, int BattleGroundIndex, int battleTimes, int x, int y, int HomeX, int HomeY, int skillSlot, bool isMonster, int Hp, int MaxHp, float speed)
		{

			if (!m_Opened)
			{
				return null;
			}

			ActorInBattleGround aib = null;
            Color monsterNameColor = Color.white;

			aib = AddActor(Guid, BattleGroundIndex, x, y, HomeX, HomeY, isMonster, Hp, MaxHp);
			if (aib == null)
			{
				return null;
			}
			ActorName actorName = aib.m_Action.GetComponent<ActorName>();
			actorName.ShowName(false);
			if (isMonster)
			{
				MonsterData md = Game.monsters.FindActor(Guid);
				if (md != null)
				{
					actorName.ShowName(true);
					aib.m_Action.ShowHealthBar(true);
					bool bshowback = false;
                    if (md.classify == MonsterClass.E_MT_ELITE)
					{
						monsterNameColor = Color.yellow;

						// Elites get a suffix added to the MonsterData name itself, so the name
						// tag and the battle log both use it.
						md.name += "·精英";
                        bshowback = true;
						if (md.EffectName != "-1")
						{
							aib.m_Action.AddElementEffect(md.EffectName);
						}
					}
					else if (md.classify == MonsterClass.E_MT_BOSS)
					{
						// The boss hides its own tag and bar, claims m_BossIndex and sends its
						// shown damage to OnBossHpChanged. A boss index that is already set is
						// logged and then overwritten.
						actorName.ShowName(false);
						aib.m_Action.ShowHealthBar(false);
						monsterNameColor = new Color(1f, 0.5f, 0f);
						if (m_BossIndex != -1)
						{
							Game.GameLogError("boss index is not -1: " + m_BossIndex);
						}
						m_BossIndex = BattleGroundIndex;
						Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "set boss index to: " + m_BossIndex);
						aib.m_Action.onDamageShowed += OnBossHpChanged;
                        m_battleUI.SetBossHp(md.hp_now, md.hp_max, true);
                        MonsterType mt = Game.MonsterTypemgr.GetMonsterType(md.cfgindex);
                        if (mt != null)
                        {
                            m_battleUI.SetBossHead(md.typeName, mt.m_icon, md.level);
                        }
                        else
                        {
                            m_battleUI.SetBossHead(md.typeName, "boss_004", md.level);
                        }
					}

					actorName.SetName(md.name, monsterNameColor);
					actorName.ShowBack(bshowback);

                    string notifyMessage = md.name + "出现";
                    m_battleUI.m_BattleLog.Add(notifyMessage);
				}
			}

			// Speed goes to the actor, but the camera speed is not recomputed here.
			// ShowBattleGround and ActorSpeed do that.
			aib.SetServerSpeed(speed);

			m_AwayActors.Add(aib);
			aib.m_IsHome = false;
			aib.m_Hp = Hp;

			ActorMove move = aib.m_Action.gameObject.GetComponent<ActorMove>();
			if (move != null)
			{
				move.SetDirection(ActorMove.Direction.Left);
                move.ResetZ();
			}
			CheckDeadFace(aib);

			return aib;
		}

		/// <summary>
		/// Adds a hero facing right. Its health bar over the model is hidden because the status bar
		/// shows HP.
		/// </summary>
		public ActorInBattleGround AddHomeActor(ulong Guid, int BattleGroundIndex, int x, int y, int TargetX, int TargetY, int skillSlot, int Hp, int MaxHp, float speed)
		{

			if (!m_Opened)
			{
				return null;
			}

			Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "AddHomeActor: index: " + BattleGroundIndex + " guid: " + Guid + " x: " + x + " y: " + y
				+ " targetx: " + TargetX + " targety: " + TargetY);
			ActorInBattleGround aib = AddActor(Guid, BattleGroundIndex, x, y, TargetX, TargetY, false, Hp, MaxHp);
			if (aib == null)
			{
				return null;
			}

			aib.SetServerSpeed(speed);

			m_HomeActors.Add(aib);
			aib.m_IsHome = true;
			// The model's health maximum is set to Hp, replacing the MaxHp value AddActor set.
			aib.m_Action.ShowHealthBar(false);
			aib.m_Action.SetHealthMax(Hp);
			aib.m_Action.SetHealthNow(Hp);

            ActorName actorName = aib.m_Action.GetComponent<ActorName>();
            actorName.SetName(aib.m_ActorData.name, Color.cyan);
            actorName.ShowName(false);

			
			
            aib.m_Bubble.SetIsMonster(false);
            aib.m_Action.m_CanKick = false;

			ActorMove move = aib.m_Action.gameObject.GetComponent<ActorMove>();
			if (move != null)
			{
				move.SetDirection(ActorMove.Direction.Right);
                move.ResetZ();
			}

			// A bar already bound to this guid is reused, so a hero added again keeps its slot.
			// Otherwise the first free bar is taken.
			bool found = false;
			for (int i = 0; i < m_battleUI.m_ActorStatusBar.Length; i++)
			{
                if (m_battleUI.m_ActorStatusBar[i].m_guid == Guid)
                {
                    aib.m_StatusBarIndex = i;
                    found = true;
                    break;
                }
			}
			if (!found)
			{
				for (int i = 0; i < m_battleUI.m_ActorStatusBar.Length; i++)
				{
	                if (m_battleUI.m_ActorStatusBar[i].IsFree())
					{
	                    aib.m_StatusBarIndex = i;
	                    break;
					}
				}
			}
			

			aib.m_Hp = Hp;
			aib.m_MaxHp = MaxHp;
            ActorData actor = aib.m_ActorData;
			float cd = actor.GetCdTime(31);
            // SetUp binds the bar to this guid, which is how the first search finds it the next
            // time this hero is added.
            m_battleUI.m_ActorStatusBar[aib.m_StatusBarIndex].SetUp(actor.head, Color.black, 0, skillSlot, false, Guid, Hp, MaxHp, actor.level, cd);
			m_battleUI.m_ActorStatusBar[aib.m_StatusBarIndex].SetLevel(actor.level);

            CheckDeadFace(aib);

			HomeActorAdded(aib.m_Actor);
			
			return aib;
		}

		public void ShowBattleGround(Battle reply)
		{
			if (!m_Opened)
			{
				return;
			}

			// Each battle starts from an empty field: actors, spawned objects, status bars and the
			// altar are cleared before the new logic adds actors.
			ResetBattle();

			Appear();

			m_battleUI.m_Notify.text = string.Empty;

			m_BattleMode = reply.modetype;

			Global.GetUiManager().ClosePanel(UI_NAME.BATTEL_RESULT);

			m_BossIndex = -1;
			// Starting in mode 1 makes the first camera target frame heroes and enemies together.
			m_CameraState = 1;

            m_battleUI.CloseTimer();
			
			// Modes not listed here keep whatever logic object was already set.
			switch (m_BattleMode)
			{
				case BattleType.MAP_INVADE:
				case BattleType.MAP_FIGHT:
					m_BattleLogic = new MapPushBattle();
					break;

				case BattleType.COW_FARM:
					m_BattleLogic = new CowFarmBattle();
					break;

				case BattleType.RAIN_BOW_FARM:
					m_BattleLogic = new RainBowFarmBattle();
					break;

				case BattleType.BOSS_CHALLENGE:
					m_BattleLogic = new BossChallengeBattle();
					break;

				case BattleType.MAP_FIGHTWORLDBOSS:
					m_BattleLogic = new MapFightWorldBoss();
					break;

				case BattleType.BABEL_FIGHT:
					m_BattleLogic = new BabelFightBattle();
					break;

				case BattleType.PEOPLE_VS_PEOPLE:
				case BattleType.HOURS_PEOPLE_VS_PEOPLE:
					m_BattleLogic = new PvpFightBattle();
					break;

				case BattleType.PLAYER_SOLO_PLAYER:
					m_BattleLogic = new PvpSoloBattle();
					break;
			}

			// The logic adds actors inside ShowBattleGround, so the boss index and actor speeds
			// are known for the calls that follow.
			m_BattleLogic.m_BattleGround = this;
			
			m_BattleLogic.ShowBattleGround(reply);

             m_battleUI.SetBattleType(m_BattleMode);

            UpdateCameraMoveSpeed();

            OnThisBattleStart();

            // The camera is first snapped to the front hero, then the framed position is worked
            // out and the slider flies to it.
            InitCameraPosition();
            m_NowCameraPos = GetCameraPosition();
            m_SceneSlider.FlyTo(m_NowCameraPos);
		}

		


		public void ShowBattleGroundEnemies(ActorInBattleEnemies list)
		{

			if (!m_Opened)
			{
				return;
			}

			if (m_BattleLogic != null)
			{
				m_BattleLogic.ShowBattleGroundEnemies(list.enemies, list.modetype);
			}
		}

		/// <summary>
		/// Uses the boss's monster config when a boss index is set, otherwise reports -1 for both
		/// boss values.
		/// </summary>
		public void OnThisBattleStart()
		{
			if (onBattleStart != null)
			{
				if (m_BossIndex != -1)
				{
					ActorInBattleGround aib = m_BattleIndex2ActorsDict[m_BossIndex];
					onBattleStart(m_BattleMode, -1, m_BossIndex, aib.m_MonsterData.cfgindex);
				}
				else
				{
					onBattleStart(m_BattleMode, -1, -1, -1);
				}
			}
		}

		/// <summary>
		/// After the logic updates actors, heroes whose guid is no longer in the server list are
		/// removed.
		/// </summary>
		public void ShowBattleGroundActors(BattleActorList list)
		{

			if (!m_Opened)
			{
				return;
			}

			if (m_BattleLogic != null)
			{
				m_BattleLogic.ShowBattleGroundActors(list.actors, list.type);
			}

            //check out of battle actors
			List<ActorInBattleGround> outOfBattle = new List<ActorInBattleGround>();

            // Candidates are collected first because DeleteActorFromBattleground removes entries
            // from the map being walked. Enemies are never pruned here.
            foreach (KeyValuePair<int, ActorInBattleGround> kp in m_BattleIndex2ActorsDict)
            {
                bool stillIn = false;
    			foreach (ActorInBattle actor in list.actors)
    			{
					if (actor.guid == kp.Value.m_Guid)
					{
						stillIn = true;
                        break;
					}
			    }

                if (!stillIn && kp.Value.m_IsHome)
                {
                    outOfBattle.Add(kp.Value);
                }
            }

            foreach (ActorInBattleGround aib in outOfBattle)
            {
                DeleteActorFromBattleground(aib);
                m_HomeActors.Remove(aib);
            }

			if (onBattleStart != null)
			{
				onBattleStart(m_BattleMode, -1, -1, -1);
			}

		}

        public void HomeActorAdded(GameObject go)
        {
            if (onHomeActorAdded != null)
            {
				onHomeActorAdded(go);
            }
        }

		/// <summary>
		/// The altar is placed 3 units past the last cached front hero, at a fixed height and
		/// depth, and at half scale.
		/// </summary>
		public void AddAltar(int altar_id)
		{
            AltarData altar = Game.skillmgr.GetAltar(altar_id);
			if (altar == null)
			{
				Game.GameLogError("can not find altar for id " + altar_id);
				return;
			}

			m_Altar = Instantiate(m_AltarPrefab) as GameObject;
			m_Altar.transform.parent = gameObject.transform;
			m_Altar.transform.localScale /= 2f;

			Vector3 pos = new Vector3();
			// Example: m_HomeMax 2.5 puts the altar at local x 5.5.
			pos.x = m_HomeMax + 3f;
            pos.y = 0.75f;
            pos.z = -1.0f;
            m_Altar.transform.localPosition = pos;

			Altar a = m_Altar.GetComponent<Altar>();
            a.SetInfo(altar.m_AltarName, altar.m_show, altar.m_color);
		}

		/// <summary>
		/// The tap position is not used. A tap counts only if an altar exists, has not been clicked
		/// and the lead hero is near enough.
		/// </summary>
		public void OnBattleGroundTaped(Vector2 UiPosition)
		{

			if (m_Altar == null)
			{
				return;
			}

			Altar a = m_Altar.GetComponent<Altar>();
			if (a.m_Clicked)
			{
				return;
			}

			if (!a.NearEnough(m_HomeActors[0].m_Actor))
			{
				return;
			}

			// The use request goes out with type 0. The slot cleanup in OnUseAltarReply is for
			// type 1 replies.
			UseAltar request = new UseAltar();
			request.altarid = m_AltarId;
			request.type = 0;
			Game.network.Send(request);

            m_battleUI.OnAltarShow(this.m_AltarId);

            // Marking the altar clicked makes later taps return early until a new altar is
            // created.
            a.m_Clicked = true;
			a.ClickIt();

			if (onAltarClicked != null)
			{
				onAltarClicked(m_AltarId);
			}

		}


		//babel battle
		public void GoBabel()
		{
			// Outside a running babel fight, the "nextBabel" track plays first and the floor
			// request waits for its end event. Otherwise the request goes out at once.
			if (m_BattleMode == BattleType.BABEL_FIGHT && m_BattleState != BattleGroundState.BABEL_RUNNING)
			{
				TrackView tv = gameObject.GetComponent<TrackView>();
				tv.PlayTrack("nextBabel");
				tv.onTrackViewEnd += trackView_onTrackViewEnd;
			}
			else
			{
                trackView_onTrackViewEnd();
			}
			
			
		}

        /// <summary>
        /// Removes itself from the track-end event so the request is sent once per GoBabel.
        /// Removing a handler that was never added has no effect.
        /// </summary>
        public void trackView_onTrackViewEnd()
        {
            TrackView tv = gameObject.GetComponent<TrackView>();
            tv.onTrackViewEnd -= trackView_onTrackViewEnd;
            Game.player.GoBabel(Game.player.m_ClientBabelFloor, Game.player.m_ClientBabelDifficult);
        }

		/// <summary>
		/// Runs the same three checks as OnBattleGroundTaped without sending anything.
		/// </summary>
		public bool AltarNearEnough()
		{
			if (m_Altar == null)
			{
				return false;
			}

			Altar a = m_Altar.GetComponent<Altar>();
			if (a.m_Clicked)
			{
				return false;
			}

			if (!a.NearEnough(m_HomeActors[0].m_Actor))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The altar's world position is taken into camera-local space and scaled by 100, giving UI
		/// units. No altar gives zero.
		/// </summary>
		public Vector2 GetAltarPosition()
		{
			if (m_Altar == null)
			{
				return Vector2.zero;
			}

			Vector3 pos = m_Altar.transform.position;

			Vector3 p = m_MainCamera.transform.InverseTransformPoint(pos);

			// Example: an altar 1.5 right and 0.3 above the camera gives (150, 30).
			Vector2 np = new Vector2(p.x * 100f, p.y * 100f);
			return np;
		}
        

        /// <summary>
        /// Linear search of the heroes on the field. Returns null if the guid is absent.
        /// </summary>
        public ActorInBattleGround GetHomeActorInGround(ulong guid)
		{
			foreach (ActorInBattleGround aib in m_HomeActors)
			{
				if (aib.m_Guid == guid)
				{
					return aib;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first status bar bound to the guid, whether or not that hero is on the
		/// field.
		/// </summary>
		public ActorStatusBar GetActorStatusBar(ulong guid)
		{
			foreach (ActorStatusBar bar in m_battleUI.m_ActorStatusBar)
			{
				if (bar.m_guid == guid)
				{
					return bar;
				}
			}
			return null;
		}

		/// <summary>
		/// Modes not listed in the switch return the default text.
		/// </summary>
		public string GetBattleModeStr(BattleType mode)
		{
			string str = "未知";
			switch (mode)
			{
				case BattleType.BABEL_FIGHT:
					str = "地狱之门";
					break;
				case BattleType.BOSS_CHALLENGE:
					str = "挑战BOSS";
					break;
				case BattleType.COW_FARM:
					str = "奶牛关";
					break;
				case BattleType.RAIN_BOW_FARM:
					str = "彩虹关";
					break;
				case BattleType.PEOPLE_VS_PEOPLE:
				case BattleType.HOURS_PEOPLE_VS_PEOPLE:
					str = "竞技场";
					break;

			}
			return str;
		}

        /// <summary>
        /// Read-only view of m_CurrentSceneId, which is -1 before SetSceneInfo loads a configured
        /// scene.
        /// </summary>
        public int CurrentSceneId
        {
            get { return m_CurrentSceneId; }
        }
	}
}
