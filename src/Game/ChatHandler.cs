/*
 * Handles the chat bar. ChatWindowManager swaps the bar between text and voice controls, and
 * ChatHandler routes each submitted line. OnSubmit sends lines that start with ".." to
 * OnDebugCommand for client-side debug actions, sends lines that start with "@@" to the server as
 * game-master commands, and sends anything else as a chat request. OnServerReply appends a line to
 * the shown list with the sender's name as a link. Several debug commands post their results
 * through OnServerReply, so those results appear only in the local list.
 */
using UnityEngine;
using Beltefen;
using System.Collections.Generic;
using System;

namespace Game
{
    /// <summary>
    /// Toggles the chat bar between typing and voice input, and checks that presses and releases of
    /// the voice button come in pairs.
    /// </summary>
    public class ChatWindowManager : MonoBehaviour
    {
        public GameObject m_VoiceButton;
        public GameObject m_SendButton;
        public GameObject m_InputBox;
        public UILabel m_SwitchLable;

        private bool m_IsPressed;
        /// <summary>
        /// Starts true, so the first switch click moves to voice mode.
        /// </summary>
        private bool m_IsText = true;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Leaving text mode hides send and input and shows the voice button; returning does the
        /// reverse, and the label text changes with each switch. m_IsText still describes the mode
        /// before the click until the final line flips it.
        /// </summary>
        public void OnSwitchClicked()
        {
            if (m_IsText == true)
            {
                m_SendButton.SetActive(false);
                m_InputBox.SetActive(false);
                m_VoiceButton.SetActive(true);
                m_SwitchLable.text = "文本";
            }
            else
            {
                m_SendButton.SetActive(true);
                m_InputBox.SetActive(true);
                m_VoiceButton.SetActive(false);
                m_SwitchLable.text = "語音";
            }
            m_IsText = !m_IsText;
        }

        /// <summary>
        /// Logs an error when a press arrives while already pressed, then marks the button pressed
        /// in every case. OnVoiceReleased mirrors this, so an unmatched press or release is
        /// reported but never blocks the next one.
        /// </summary>
        public void OnVoicePressed()
        {
            if (m_IsPressed == false)
            {
            }
            else
            {
                Game.GameLogError("pressed got pressed");
            }
            m_IsPressed = true;
        }

        public void OnVoiceReleased()
        {
            if (m_IsPressed == true)
            {
            }
            else
            {
                Game.GameLogError("no pressed got no pressed");
            }
            m_IsPressed = false;
        }
    }


    public class ChatHandler : MonoBehaviour
    {
        private MainSceneManager m_MainSceneManager;

        public UITextList textList;
        /// <summary>
        /// When true and a text list is set, Start fills the list with 30 sample lines.
        /// </summary>
        public bool fillWithDummyData = false;
        UIInput mInput;

        /// <summary>
        /// Requires a UIInput on the same object and a main camera; the input label is limited to
        /// one line.
        /// </summary>
        void Start()
        {
            mInput = GetComponent<UIInput>();

            mInput.label.maxLineCount = 1;

            if (fillWithDummyData && textList != null)
            {
                for (int i = 0; i < 30; ++i)
                {
                    textList.Add(((i % 2 == 0) ? "[FFFFFF]" : "[AAAAAA]") +
                        "This is an example paragraph for the text list, testing line " + i + "[-]");
                }
            }

            m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
        }

        static Dictionary<string, int> hd;

        /// <summary>
        /// Splits the command on spaces and commas and lowercases only the first word, so arguments
        /// keep their case. Commands that read cmd[1] throw when it is missing, and Convert throws
        /// on text that is not a number. Adjacent separators give empty entries, so "cb  1" reads
        /// an empty cmd[1]. Unknown words fall through without effect.
        /// </summary>
        public void OnDebugCommand(string command)
        {
            string[] cmd = command.Split(new char[] { ' ', ',' });
            string head = cmd[0].ToLower();
            switch (head)
            {
                case "dbgplace":

                    break;
                case "loglog":
                    // Flips the flag on each use, so entering the command twice restores the
                    // previous setting.
                    if (Game.output_log == true)
                    {
                        Game.output_log = false;
                    }
                    else
                    {
                        Game.output_log = true;
                    }
                    break;
                case "netlog":
                    if (Game.output_netlog == true)
                    {
                        Game.output_netlog = false;
                    }
                    else
                    {
                        Game.output_netlog = true;
                    }
                    break;
                case "cb":
                    Game.player.ControlBattle(Convert.ToInt32(cmd[1]));
                    break;
                case "cbbg":
                    {
                        int type = Convert.ToInt32(cmd[1]);
                        
                        break;
                    }
                case "ns":
                    break;
                case "tb":
                    break;
                case "pnb":
                    {
                        NewbieGuide newbieGuide = Global.GetNewbieGuide();
                        int pasue = Convert.ToInt32(cmd[1]);
                        newbieGuide.PauseIt(pasue == 1);
                    }
                    break;
                case "panf":
                    {
                        // Sets one factor on the map panel's TBPan when the map is open, and on
                        // the Town child of the TownTab-tagged object, so both use the same value.
                        float factor = Convert.ToSingle(cmd[1]);
                        if (Global.GetUiManager().IsPanelOpen(UI_NAME.MAP_PANEL))
                        {
                            GameObject o = Global.GetUiManager().OpenPanel(UI_NAME.MAP_PANEL, true);
                            TBPan ge = o.GetComponent<TBPan>();
                            ge.m_Factor = factor;
                        }
                        GameObject townTab =  GameObject.FindGameObjectWithTag("TownTab");
                        if (townTab != null)
                        {
                            townTab = townTab.transform.Find("Town").gameObject;
                            if (townTab != null)
                            {
                                TBPan ge = townTab.GetComponent<TBPan>();
                                ge.m_Factor = factor;
                            }
                        }  
                    }
                    break;

                case "panshow":
                        // Reads the factors that panf set and reports them as notify messages
                        // prefixed "map:" and "town:".
                        if (Global.GetUiManager().IsPanelOpen(UI_NAME.MAP_PANEL))
                        {
                            GameObject o = Global.GetUiManager().OpenPanel(UI_NAME.MAP_PANEL, true);
                            TBPan ge = o.GetComponent<TBPan>();
                            Global.GetMainUi().SendNotifyMessage("map: " + ge.m_Factor);
                        }
                        GameObject townTab1 = GameObject.FindGameObjectWithTag("TownTab");
                        if (townTab1 != null)
                        {
                            townTab1 = townTab1.transform.Find("Town").gameObject;
                            if (townTab1 != null)
                            {
                                TBPan ge = townTab1.GetComponent<TBPan>();
                                Global.GetMainUi().SendNotifyMessage("town: " + ge.m_Factor);
                            }
                        }  
                    break;

                case "dt":
                    // Shows the scene trigger manager's step and detail step as a local GM line;
                    // nothing is sent to the server.
                    string end = "step:" + Game.player.m_SceneTriggerManager.m_CurrentStep +", detail:" +
                        Game.player.m_SceneTriggerManager.m_CurrentDetailStep;
                    OnServerReply(0, "GM", end, 1001ul);
                    break;
                case "clearchallenge":
                    {
                        // The number is cast to Challenges without a range check, and
                        // ClearChallenge indexes its arrays with it directly.
                        int step = Convert.ToInt32(cmd[1]);
                        Game.player.m_ChallengeManager.ClearChallenge((Challenges)step);
                    }
                    break;
                case "speed":
                    {
                        // Example: "speed 2.5" sets Time.timeScale to 2.5 locally but sends
                        // "speedup 2", because the int cast drops the fraction.
                        float speed = Convert.ToSingle(cmd[1]);
                        Time.timeScale = speed;
                        int newSpeed = (int)speed;
                        Game.player.GameMasterCommand("speedup " + newSpeed);
                    }
                    break;
                case "tscale":
                    {
                        // Changes only the local time scale, whereas speed also tells the server.
                        float speed = Convert.ToSingle(cmd[1]);
                        Time.timeScale = speed;
                    }
                    break;
                case "test":
                    {
                        // Sends one GM additem command per iteration, so "test n" sends n
                        // commands.
                        int nnn = Convert.ToInt32(cmd[1]);
                        for (int i = 0; i < nnn; ++i)
                        {
                            Game.player.GameMasterCommand("additem 503010100 1");
                        }
                    }
                    break;
                case "enhance":
                    {
                        // For each equipment piece on the body that is below the target level,
                        // goes level by level from the current level plus one up to the target.
                        // For each level it grants the listed coin and material count through GM
                        // commands, then sends one EquipEnhance. Example: level 9 with target 12
                        // gives three rounds, for 10, 11 and 12. A level with no EnhanceData is
                        // skipped and sends no request.
                        int nnn = Convert.ToInt32(cmd[1]);
                        List<Equipment> equips = Game.bag.GetAllEquipmentOnBody();
                        foreach (Equipment e in equips)
                        {
                            if (e.m_EnhanceLevel >= nnn)
                            {
                                continue;
                            }
                            for (int i = e.m_EnhanceLevel + 1; i <= nnn; ++i)
                            {
                                EnhanceData data = null;
                                data = Game.equipmentmgr.GetEnhanceData(i);
                                if (data != null)
                                {
                                    Game.player.GameMasterCommand("addcoin " + data.m_coin);
                                    for (int ii = 0; ii < data.m_count; ++ii)
                                    {
                                        Game.player.GameMasterCommand("additem " + data.m_item + " 1");
                                    }
                                    EquipEnhance cmdNet = new EquipEnhance();
                                    cmdNet.guid = e.guid;
                                    cmdNet.is_equiped = e.IsEquipedToActor();
                                    Game.network.Send(cmdNet);
                                }
                            }
                        }
                    }
                    break;
                case "fps":
                    {
                        HUDFPS go =  Camera.main.GetComponent<HUDFPS>();
                        go.Go();
                    }
                    break;
                case "refreshmonstertime":
                    {
                        // Sends the value straight to the server as the battle's monster refresh
                        // time.
                        int time = Convert.ToInt32(cmd[1]);
                        SetBattleRefreshMonsterTime cmdNet = new SetBattleRefreshMonsterTime();
                        cmdNet.RefreshMonsterTime = time;
                        Game.network.Send(cmdNet);
                    }
                    break;
                case "clearnewbie":
                    {
                        // Clears both the player's record of the guide and the guide's trigger
                        // state.
                        int id = Convert.ToInt32(cmd[1]);
                        Game.player.ClearNewbieContent(id);
                        NewbieGuide guide = Global.GetNewbieGuide();
                        guide.ClearTriggerGuide((NewbieGuideContent)id);
                    }
                    break;
                case "triggernewbie":
                    {
                        // Clears the guide's trigger state before triggering it, then runs it.
                        int id = Convert.ToInt32(cmd[1]);
                        NewbieGuide guide = Global.GetNewbieGuide();
                        guide.ClearTriggerGuide((NewbieGuideContent)id);
                        guide.TriggerGuide((NewbieGuideContent)id);
                    }
                    break;
                case "triggerscene":
                    {
                        int id = Convert.ToInt32(cmd[1]);
                        // Triggers the scene step and echoes the command as a local GM line.
                        Game.player.m_SceneTriggerManager.TriggerStep(id);
                        OnServerReply(0, "GM", "triggerscene " + id, 1001ul);
                    }
                    break;
                case "afterkillboss":
                    Game.player.OnChallengeBossOver();
                    break;
                case "openmodule":
                    {
                        int module = Convert.ToInt32(cmd[1]);
                        Game.player.m_ModuleOpener.ManulSetIsOk((ModuleOpener.ModuleNameOfGame)module);
                    }
                    break;
                case "debug":
                    {
                        int debugModule = Convert.ToInt32(cmd[1]);
                        Game.SetDebugEnable(debugModule, true);
                    }
                    break;
                case "nodebug":
                    {
                        int debugModule = Convert.ToInt32(cmd[1]);
                        Game.SetDebugEnable(debugModule, false);
                    }
                    break;
                case "changeto":
                    {
                        // Plays the named action on the actor that GetActorInBattleGround returns
                        // for (true, 0); this needs a BattleGround-tagged object in the scene.
                        string animName = cmd[1];
                        BattleGround battleGround = GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>();
                        ActorInBattleGround leader = battleGround.GetActorInBattleGround(true, 0);
                        leader.m_Action.ChangeTo(animName);
                    }
                    break;
                case "showuser":
                    {
                        // Posts the device identifier to the local list only.
                        string guid = SystemInfo.deviceUniqueIdentifier;
                        OnServerReply(0, "GM", guid, 1001ul);
                    }
                    break;
                case "ptrack":
                    {
                        // ptrack calls ControlBattle(0) before playing the named track. ptrackend
                        // calls ControlBattle(1) and gives up camera control, so the two commands
                        // work as a pair.
                        Game.player.ControlBattle(0);
                        BattleGround battleGround = GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>();
                        TrackView trackView = battleGround.GetComponent<TrackView>();
                        trackView.PlayTrack(cmd[1]);
                    }
                    break;
                case "ptrackend":
                    {
                        Game.player.ControlBattle(1);
                        BattleGround battleGround = GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>();
                        battleGround.TakeCameraControl(false);
                    }
                    break;
                case "cc":
                    // Clears Unity's asset bundle cache and confirms this with a local GM line.
                    Caching.CleanCache();
                    OnServerReply(0, "GM", "cached cleaned", 1001ul);
                    break;
                case "chapter":
                    {
                        // Only 1 and 2 do anything; each sends a fixed batch of GM commands, and
                        // chapter 2 also opens the formation module on the client.
                        int chapter = Convert.ToInt32(cmd[1]);
                        if (chapter == 1)
                        {
                            Game.player.GameMasterCommand("alvup 1");
                            Game.player.GameMasterCommand("killedbossid 1");
                        }
                        else if (chapter == 2)
                        {
                            Game.player.GameMasterCommand("addactor");
                            Game.player.GameMasterCommand("alvup 20");
                            Game.player.GameMasterCommand("addlevelequip 20");
                            Game.player.GameMasterCommand("addlevelequip 10");
                            Game.player.GameMasterCommand("killedbossid 39");
                            Game.player.GameMasterCommand("additem 600001019 1");
                            Game.player.GameMasterCommand("additem 600000031 1");
                            Game.player.GameMasterCommand("addcoin 20000");
                            Game.player.GameMasterCommand("adddiamond 400");
                            Game.player.GameMasterCommand("additem 100007021 30");
                            Game.player.GameMasterCommand("additem 204020500 1");
                            Game.player.GameMasterCommand("additem 224020500 1");
                            Game.player.GameMasterCommand("additem 214020500 1");
                            Game.player.GameMasterCommand("additem 234020500 1");
                            Game.player.m_ModuleOpener.ManulSetIsOk(ModuleOpener.ModuleNameOfGame.FORMATION);
                        }
                    }
                    break;
            }
        }

        public void OnSubmit()
        {
            if (textList != null)
            {
                string text = mInput.value;
                if (!string.IsNullOrEmpty(text))
                {
                    if (text.StartsWith(".."))
                    {
                        OnDebugCommand(text.TrimStart(new char[] { '.' }));
                    }
                    else if (text.StartsWith("@@"))
                    {
                        Game.player.GameMasterCommand(text.TrimStart(new char[] { '@' }));
                    }
                    else
                    {
                        // Ordinary chat goes out as type 0 under the player's name.
                        ChatRequest request = new ChatRequest();
                        request.type = 0;
                        request.name = Game.player.Name;
                        request.msg = text;
                        Game.network.Send(request);
                    }
                    mInput.value = "";
                    mInput.isSelected = false;
                }
            }
        }

        public void OnServerReply(int type, string name, string msg, ulong guid)
        {
            // Example: guid 1001, name GM and msg ok produce [url=p:1001][00ffff][GM][-][/url]ok.
            // The bracketed cyan name is a link that carries p: and the guid, and the message
            // follows it.
            textList.Add("[url=p:" + guid.ToString() + "][00ffff][" + name + "][-][/url]" + msg);
        }
    }
}
