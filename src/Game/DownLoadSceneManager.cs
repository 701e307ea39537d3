/*
 * Drives the startup screen that brings the client's content up to date before the "Init" scene is
 * loaded. Update runs a small state machine in m_CoroutineState: it waits for a channel ID, then
 * waits for both loaders to report ready, then starts one coroutine chain. That chain first
 * unpacks the bundled asset bundles into persistent storage on first run, then checks the server
 * for a newer player build, then compares bundle versions with the server. When bundles are
 * missing, a notify panel asks the user to confirm, and its OK callback starts the download. Each
 * path that finishes sets the state to 2 so Update loads the next scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Game
{
	/// <summary>
	/// MonoBehaviour that owns the update UI and sequences the checks; the static channel fields
	/// are shared with any code that reads them through the class.
	/// </summary>
	public class DownLoadSceneManager : MonoBehaviour
	{
	    public UITextList		m_TextList;						//信息面板
		public UILabel			m_TextLabel;                    //提示符
		public UI2DSprite       m_Progress;                     //进度条
		public UILabel          m_DotLabel;                     //点点点点
	    /// <summary>
	    /// Step of the startup state machine: -1 waits for m_GameChannelID, 0 waits for the
	    /// loaders, 1 means the check coroutine is running, 2 asks Update to load "Init", and 3 is
	    /// final and also ends HandleDot.
	    /// </summary>
	    private int             m_CoroutineState = -1;          //协程函数状态
	    public static string    m_GameChannelID = string.Empty; //游戏渠道号
	    public static string    m_GameSDKChannelID = string.Empty;
	    public static string    m_DevicePlatform = string.Empty;
	    public static string    m_UUID = string.Empty;
	    private bool			m_DialogShowed;					//是否已经弹出对话框
		private LoadAssets		m_LoadAssets;					//资源加载管理对象
		private LoadAssetsSync	m_LoadAssetsSync;
		
		public GameObject		m_notifyPanel;					//有资源需要下载时弹出提示面板
		public UILabel			m_notifyTextLabel;				//提示面板文本提示框
		/// <summary>
		/// Keyed by asset bundle name, each value holding "hash,size in bytes"; a key named "error"
		/// marks the sizes as unusable, and the download step then falls back to the full
		/// dictionary list.
		/// </summary>
		private Dictionary<string, string> m_AssetBundleNeedDownLoad;	//需要下载的 assetbundle 列表
        
        /// <summary>
        /// Set by CheckPlayerUpdate only when the server version code is higher than the running
        /// one; it makes the bundle check be skipped entirely.
        /// </summary>
        private bool            b_UpdatePlayer = false;

        public UI2DSprite       m_Logo;
        public UI2DSprite       m_Logo_Pocket;
        public UI2DSprite       m_Logo_Onhook;

        /// <summary>
        /// Source of the server's asset bundle version list, fetched on every check and handed raw
        /// to LoadAssets.NeedDownloadAssetBundle.
        /// </summary>
        private string m_VersionFileUrl = "https://203.0.113.10/v1.0.0.0/AssetBundles/Android/asset_bundle_version.txt";
        
        private string m_AssetBundleBaseUrl = "https://203.0.113.10/v1.0.0.0/AssetBundles/Android/";

        /// <summary>
        /// The notify text is built as notifyText_1 + size in MB with one decimal + notifyText_2.
        /// </summary>
        private string notifyText_1 = "有新的资源包需要下载更新，大小为 ";
        private string notifyText_2 = " M，下载前请先确定WIFI已经连接。请注意：不更新资源将无法进入游戏！";

        
        string VersionCode = string.Empty;
        string PackageName = string.Empty;
        string ApkName = string.Empty;
        string VersionName = string.Empty;
        string ForcedUpdate = string.Empty;
        string PatchSize = string.Empty;

        /// <summary>
        /// Root for all local copies; the code keeps the version and dictionary files under
        /// "/alriza" and the bundles under "/asset_bundle_compressed".
        /// </summary>
        string GameResRootPath = string.Empty;

        void Awake()
        {
            // Cached in Awake so it is set before Start and before any coroutine builds paths from
            // it.
            GameResRootPath = Application.persistentDataPath;
        }

	    void Start ()
	    {
            // Both loaders are fetched from Global here; case 0 of Update reads their
            // b_initialized flags, so Start must run before that state is reached.
            CommonDefine.CCJ_GetChannelID();

            m_LoadAssets		= Global.GetLoadAssets();
			m_LoadAssetsSync	= Global.GetLoadAssetsSync();
		
		    // Points AssetBundleManager at the same server folder that holds the version file.
		    AssetBundleManager.BaseDownloadingURL = m_AssetBundleBaseUrl;
	    }

	    // Update is called once per frame
	    void Update()
	    { 
          
			if (Input.GetKey(KeyCode.Escape) && m_DialogShowed == false)
			{
			}
            

            // Only states -1, 0 and 2 do work; state 1 waits for the coroutine chain and state 3
            // leaves nothing more to do.
            switch (m_CoroutineState)
            {
                case -1:
                    // The channel ID is filled in by JCC_SetChannelID; until that call arrives
                    // with a valid string the screen stays in this state and shows no logo.
                    if (m_GameChannelID != string.Empty)
                    {
                        if (m_GameChannelID == "yltpp_20004version_")
                        {
                            m_Logo_Pocket.gameObject.SetActive(true);
                        }
                        else if (m_GameChannelID == "yltpp_20002version_")
                        {
                            m_Logo_Onhook.gameObject.SetActive(true);
                        }
                        else
                        {
                            m_Logo.gameObject.SetActive(true);
                        }
                        
                        // The logo is chosen once, because the state moves on right after one of
                        // the three logos is activated.
                        m_CoroutineState = 0;
                    }

                    break;
                case 0:
                    
                    // Moving to state 1 before StartCoroutine keeps this branch from starting the
                    // chain a second time on the next frame.
                    if ( m_LoadAssets != null && m_LoadAssets.b_initialized && m_LoadAssetsSync.b_initialized)
                    {
                        m_CoroutineState = 1;
                        StartCoroutine(DownLoadManifestAndAllNeededAssetBundle());
                    }
                    
                    break;

                case 2:
                    // Setting state 3 right after the load request keeps the scene from being
                    // requested again every frame and stops HandleDot's loop.
                    Application.LoadLevel("Init");
                    m_CoroutineState = 3;
                    break;
            }
	    }

        /// <summary>
        /// Animates the waiting label once per second: a dot is appended until the text holds ten
        /// dots, then all leading and trailing dots are trimmed. For example, after ten ticks the
        /// label is "..........", and the eleventh tick empties it.
        /// </summary>
        IEnumerator HandleDot()
        {
            while (m_CoroutineState != 3)
            {
                yield return new WaitForSeconds(1f);
                if (m_DotLabel.text.IndexOf("..........") == -1)
                {
                    m_DotLabel.text += ".";
                }
                else
                {
                    m_DotLabel.text = m_DotLabel.text.Trim(new char[]{'.'});
                }
            }
        }

		void OnDestroy()
		{
		}

		void OnQuitClicked(GameObject me)
		{
            Game.GAExit();
			Application.Quit();
		}
		/// <summary>
		/// Closes a dialog object passed in by the UI and clears m_DialogShowed so a later dialog
		/// can be shown.
		/// </summary>
		void OnCancelClicked(GameObject me)
		{
			m_DialogShowed = false;
			GameObject.Destroy(me);
		}

		/// <summary>
		/// Variant of DownloadAllNeededAssetBundleSync that works through m_LoadAssets; when
		/// NeedDownloadAssetBundle returns true it always shows the notify panel, even with an
		/// empty list.
		/// </summary>
		IEnumerator DownloadAllNeededAssetBundle()
		{
			if(m_TextLabel != null)
			{
				m_TextLabel.text = "正在检查资源更新";
			}
		    
            Debug.Log("get version file from: " + m_VersionFileUrl);
		    
            WWW www_AssetBundleVersionFile = new WWW(m_VersionFileUrl);
            yield return www_AssetBundleVersionFile;

            if (string.IsNullOrEmpty(www_AssetBundleVersionFile.error) == false) //下载失败的处理
            {
                Debug.Log("Error while Downloading asset_bundle_version.txt " + www_AssetBundleVersionFile.error );
                
                if (m_TextList != null)
                {
                    m_TextList.Add("更新检查失败，请退出游戏检查网络连接！");
                }
                if (m_TextLabel != null)
                {
                    m_TextLabel.text = "更新检查失败，请退出游戏检查网络连接！";
                }

                www_AssetBundleVersionFile.Dispose();
                www_AssetBundleVersionFile = null;
                yield break;
            }

            Dictionary<string, string> assetBundleNeedDownLoad = null; //需要下载的 assetbundle 列表
            // NeedDownloadAssetBundle parses the server version bytes and returns the bundles to
            // fetch through the out parameter.
            if (m_LoadAssets.NeedDownloadAssetBundle(www_AssetBundleVersionFile.bytes, out assetBundleNeedDownLoad) == true)
            {
                m_AssetBundleNeedDownLoad = assetBundleNeedDownLoad;

                // Size shown when the per-bundle sizes cannot be summed, that is when the list is
                // empty or holds an "error" key.
                float assetBundleSizeInMB = 53.4f;

                if (m_AssetBundleNeedDownLoad.Count > 0 && !m_AssetBundleNeedDownLoad.ContainsKey("error"))
                {
                    assetBundleSizeInMB = 0f;
                    foreach (KeyValuePair<string, string> pair in m_AssetBundleNeedDownLoad)
                    {
                        string[] hash128AndSize = pair.Value.Split(new char[]{','});

                        if (hash128AndSize.Length != 2)
                        {
                            Debug.LogError("hash128 And Size info Error AssetBundle Name : " + pair.Key);
                            Debug.LogError("hash128 And Size info Error  : " + pair.Value);
                            continue;
                        }

                        // Sizes are in bytes and divided by 1048576 to get MB; for example,
                        // 2097152 bytes adds 2.0 MB. Entries that do not split into exactly two
                        // fields are logged and skipped.
                        assetBundleSizeInMB += (int.Parse(hash128AndSize[1].Trim()) / 1048576.0f);

                    }
                }

                // The coroutine ends here; the download resumes only when the panel's OK button
                // calls NotifyPanelOkButtonCallback.
                m_notifyTextLabel.text = notifyText_1 + assetBundleSizeInMB.ToString("f1") + notifyText_2;
                m_notifyPanel.SetActive(true);
            
                yield break;
            }
            else //不需要更新 asset bundle 
            {
                // With nothing to download, the dictionary file is still needed, so it is read
                // from local storage and fetched from the server only when that fails.
                if (m_LoadAssets.LoadDictionaryFileFromLocal() == false)
                {
                    Debug.LogError("从本地加载 dictionary_file.txt 失败，开始从网络下载。。");
        
                    if (m_TextLabel != null)
                    {
                        m_TextLabel.text = "正在更新 AssetBundle 列表 ！";
                    }
                    WWW www_dic_file = new WWW("https://203.0.113.10/v1.0.0.0/AssetBundles/dictionary_file.txt");
                    yield return www_dic_file;

                    if (string.IsNullOrEmpty(www_dic_file.error) == false) //下载失败的处理
                    {
                        Debug.LogError("从本地加载 dictionary_file.txt 失败，开始从网络下载。。");

                        if (m_TextList != null)
                        {
                            m_TextList.Add("AssetBundle 列表更新失败，请退出游戏检查网络连接！");
                        }
                        if (m_TextLabel != null)
                        {
                            m_TextLabel.text = "AssetBundle 列表更新失败，请退出游戏检查网络连接！";
                        }

                        www_dic_file.Dispose();
                        www_dic_file = null;
                        yield break;
                    }

                    m_LoadAssets.LoadDictionaryFileFromWWW(www_dic_file);

                    www_dic_file.Dispose();
                    www_dic_file = null;
                }
                
                // The state change lets Update load the next scene on its next frame.
                GC.Collect();
                m_CoroutineState = 2;
                 
            }

            www_AssetBundleVersionFile.Dispose();
            www_AssetBundleVersionFile = null;

		}

        //下载弹出面板被点击确定后的回调函数
        public void NotifyPanelOkButtonCallback()
        {
            m_notifyPanel.SetActive(false);
            
            // Starts the bundle download through m_LoadAssetsSync; m_AssetBundleNeedDownLoad must
            // already be set by the version check, which holds because the panel is shown only
            // after that assignment.
            StartCoroutine(DownLoadAssetBundleSync());
            
            // HandleDot runs alongside the download and stops itself once the state reaches 3.
            StartCoroutine(HandleDot());
        }

        //下载弹出面板被点击取消后的回调函数
        public void NotifyPanelCancelButtonCallback()
        {
            Application.Quit();
        }

        /// <summary>
        /// Same flow as DownLoadAssetBundleSync, but each bundle is fetched through m_LoadAssets
        /// instead of m_LoadAssetsSync.
        /// </summary>
        IEnumerator DownLoadAssetBundle()
        {
            if(m_TextLabel != null)
            {
                m_TextLabel.text = "正在检查资源列表";
            }
		    
            WWW www_dic_file = new WWW("https://203.0.113.10/v1.0.0.0/AssetBundles/dictionary_file.txt");
            yield return www_dic_file;
       
		
            if (string.IsNullOrEmpty(www_dic_file.error) == false) //下载失败的处理
            {
                Debug.Log("error in download dictionary_file.txt");
                if (m_TextList != null)
                {
                    m_TextList.Add("资源列表更新失败，请退出游戏检查网络连接！");
                }
                if (m_TextLabel != null)
                {
                    m_TextLabel.text = "资源列表更新失败，请退出游戏检查网络连接！";
                }
               
                www_dic_file.Dispose();
                www_dic_file = null;	
                yield break;
            }

            // The list returned here holds every bundle named in the server dictionary; it is the
            // fallback download set.
            List<string> list = m_LoadAssets.LoadDictionaryFileFromWWW(www_dic_file);
            

            //如果有需要下载的资源
            if (m_AssetBundleNeedDownLoad.Count > 0 && !m_AssetBundleNeedDownLoad.ContainsKey("error"))
            {
                // A usable need-list replaces the full dictionary list, so only the changed
                // bundles are fetched.
                list.Clear();
                foreach (KeyValuePair<string, string> pair in m_AssetBundleNeedDownLoad)
                {
                    list.Add(pair.Key);
                }
            }

            if (m_TextLabel != null)
            {
                m_TextLabel.text = "准备下载资源";
            }
		    
		    Debug.LogError("list.Count = " + list.Count);

            if (list.Count > 0)
            {
                if (m_TextLabel != null)
                {
                    m_TextLabel.text = "正在下载 AssetBundle ！";
                }

                foreach (string asset_bundle_name in list )
                {
                  
                    m_TextLabel.text = "下载" + asset_bundle_name;
                    // Bundles are downloaded one at a time, since each nested coroutine must
                    // finish before the loop goes on.
                    yield return StartCoroutine(m_LoadAssets.DownLoadAssetBundle(asset_bundle_name));
                    m_DotLabel.text = string.Empty;

                    if (m_TextList != null)
                    {
                        m_TextList.Add(asset_bundle_name + "下载完成！");
                    }
                    
                    if (m_Progress != null)
                    {
                        // Progress is the 1-based position over the count; for example, the third
                        // of four bundles gives 3 / 4 = 0.75.
                        m_Progress.fillAmount = (list.IndexOf(asset_bundle_name) + 1) / (float)list.Count;
                    }
                    
                  }
            }
            //所有需要下载的 AssetBundle 都下载完成
		    if ( m_TextLabel != null)
		    {
		       m_TextLabel.text = "所有更改的资源下载完成！";
		    }
		    Debug.Log("所有需要下载的 AssetBundle 都已下载完成！");




            // The new version file is saved only after the whole loop has run, so a download cut
            // off midway leaves the old version on disk and the next check lists the same bundles
            // again.
            m_LoadAssets.SaveNewVersionFile();
                   
            //释放资源
            www_dic_file.Dispose();
            www_dic_file = null;
            
            GC.Collect();
            m_CoroutineState = 2;
        }
        

        /// <summary>
        /// Runs the three checks in strict order: unpacking must finish before versions are
        /// compared against local files, and a required player update ends the chain before any
        /// bundle check.
        /// </summary>
        IEnumerator DownLoadManifestAndAllNeededAssetBundle()
        {
            yield return StartCoroutine(CopyCompressedABToPersistentDataPath());
                
            yield return StartCoroutine(CheckPlayerUpdate());
				
            // The update request gets the six values read from the server file, and state 3 keeps
            // Update from ever loading "Init" on this path.
            if (b_UpdatePlayer == true)
            {
                Debug.Log("Updating Player !");
                CommonDefine.CCJ_UpdatePlayer(PackageName,ApkName,VersionName,VersionCode,ForcedUpdate,PatchSize);
                m_CoroutineState = 3;
                yield break;
            }
			
            // When the version file could not be fetched or parsed, b_UpdatePlayer stays false and
            // the flow carries on to the bundle check.
            yield return StartCoroutine(DownloadAllNeededAssetBundleSync());
        }

		/// <summary>
		/// Fetches the server version list and picks one of three outcomes: ask the user to
		/// download the bundles, load the dictionary file and go on, or stop with an error message.
		/// Each failed network read shows a message and ends without changing the state, so the
		/// screen stays where it is.
		/// </summary>
		IEnumerator DownloadAllNeededAssetBundleSync()
		{
            if (m_TextLabel != null)
            {
                m_TextLabel.text = "正在检查资源更新";
            }
		    
            Debug.Log("get version file from: " + m_VersionFileUrl);
            
            
            
            WWW www_AssetBundleVersionFile = new WWW(m_VersionFileUrl);
            yield return www_AssetBundleVersionFile;

            if (string.IsNullOrEmpty(www_AssetBundleVersionFile.error) == false) //下载失败的处理
            {
                Debug.Log("Error while Downloading asset_bundle_version.txt " + www_AssetBundleVersionFile.error );
                
                if (m_TextList != null)
                {
                    m_TextList.Add("更新检查失败，请退出游戏检查网络连接！");
                }
                if (m_TextLabel != null)
                {
                    m_TextLabel.text = "更新检查失败，请退出游戏检查网络连接！";
                }

                www_AssetBundleVersionFile.Dispose();
                www_AssetBundleVersionFile = null;
                yield break;
            }

            Dictionary<string, string> assetBundleNeedDownLoad = null; //需要下载的 assetbundle 列表
            // When no bundle is needed, the else-if below still makes sure the dictionary file is
            // loaded, from local storage first and from the server only as a fallback.
            if (m_LoadAssets.NeedDownloadAssetBundle(www_AssetBundleVersionFile.bytes, out assetBundleNeedDownLoad) == true)
            {
                m_AssetBundleNeedDownLoad = assetBundleNeedDownLoad;

                // Fallback size shown when the list holds an "error" key, because then the entries
                // are not summed.
                float assetBundleSizeInMB = 53.4f;

                if (m_AssetBundleNeedDownLoad.Count > 0)
                {
                    if (!m_AssetBundleNeedDownLoad.ContainsKey("error"))
                    {
                        assetBundleSizeInMB = 0f;
                        foreach (KeyValuePair<string, string> pair in m_AssetBundleNeedDownLoad)
                        {
                            string[] hash128AndSize = pair.Value.Split(new char[]{','});

                            if (hash128AndSize.Length != 2)
                            {
                                Debug.LogError("hash128 And Size info Error AssetBundle Name : " + pair.Key);
                                Debug.LogError("hash128 And Size info Error  : " + pair.Value);
                                continue;
                            }

                            // Adds each bundle's byte count as MB; for example, values
                            // "abc,524288" and "def,524288" give 1.0 MB in total.
                            assetBundleSizeInMB += (int.Parse(hash128AndSize[1].Trim()) / 1048576.0f);

                        }
                    }

                    // The panel is shown even when the list holds an "error" key, so the user
                    // still confirms a download of the full dictionary list.
                    m_notifyTextLabel.text = notifyText_1 + assetBundleSizeInMB.ToString("f1") + notifyText_2;
                    m_notifyPanel.SetActive(true);
            
                    // Ends without setting state 2; the flow resumes only through the panel's
                    // callbacks.
                    yield break;
                }
                else //不需要更新 asset bundle 
                {
                    // Reached when the loader reports an update but the list is empty, which is
                    // handled like the no-update case.
                    if (m_LoadAssets.LoadDictionaryFileFromLocal() == false)
                    {
                        Debug.LogError("从本地加载 dictionary_file.txt 失败，开始从网络下载。。");
        
                        if (m_TextLabel != null)
                        {
                            m_TextLabel.text = "正在更新 AssetBundle 列表 ！";
                        }
                        WWW www_dic_file = new WWW("https://203.0.113.10/v1.0.0.0/AssetBundles/dictionary_file.txt");
                        yield return www_dic_file;

                        if (string.IsNullOrEmpty(www_dic_file.error) == false) //下载失败的处理
                        {
                            Debug.LogError("从本地加载 dictionary_file.txt 失败，开始从网络下载。。");

                            if (m_TextList != null)
                            {
                                m_TextList.Add("AssetBundle 列表更新失败，请退出游戏检查网络连接！");
                            }
                            if (m_TextLabel != null)
                            {
                                m_TextLabel.text = "AssetBundle 列表更新失败，请退出游戏检查网络连接！";
                            }

                            www_dic_file.Dispose();
                            www_dic_file = null;
                            yield break;
                        }

                        m_LoadAssets.LoadDictionaryFileFromWWW(www_dic_file);

                        www_dic_file.Dispose();
                        www_dic_file = null;
                    }
                
                    GC.Collect();
                    m_CoroutineState = 2;
                    
                }
            }
            else if (m_LoadAssets.LoadDictionaryFileFromLocal() == false)
            {
                Debug.LogError("从本地加载 dictionary_file.txt 失败，开始从网络下载。。");

                if (m_TextLabel != null)
                {
                    m_TextLabel.text = "正在更新 AssetBundle 列表 ！";
                }
                WWW www_dic_file = new WWW("https://203.0.113.10/v1.0.0.0/AssetBundles/dictionary_file.txt");
                yield return www_dic_file;

                if (string.IsNullOrEmpty(www_dic_file.error) == false) //下载失败的处理
                {
                    Debug.LogError("从本地加载 dictionary_file.txt 失败，开始从网络下载。。");

                    if (m_TextList != null)
                    {
                        m_TextList.Add("AssetBundle 列表更新失败，请退出游戏检查网络连接！");
                    }
                    if (m_TextLabel != null)
                    {
                        m_TextLabel.text = "AssetBundle 列表更新失败，请退出游戏检查网络连接！";
                    }

                    www_dic_file.Dispose();
                    www_dic_file = null;
                    yield break;
                }

                m_LoadAssets.LoadDictionaryFileFromWWW(www_dic_file);

                www_dic_file.Dispose();
                www_dic_file = null;

                GC.Collect();
                m_CoroutineState = 2;

            }
            else
            {
                // The local dictionary loaded, so nothing has to be fetched before moving to the
                // next scene.
                GC.Collect();
                m_CoroutineState = 2;
            }
            
            www_AssetBundleVersionFile.Dispose();
            www_AssetBundleVersionFile = null;
		}

		/// <summary>
		/// Downloads the bundles the user agreed to, then saves the new version file and sets state
		/// 2. It fetches the server dictionary first, because the loader's list from that file is
		/// the download set whenever the need-list is unusable.
		/// </summary>
		IEnumerator DownLoadAssetBundleSync()
		{
            if(m_TextLabel != null)
            {
                m_TextLabel.text = "正在检查资源列表";
            }
		    
            WWW www_dic_file = new WWW("https://203.0.113.10/v1.0.0.0/AssetBundles/dictionary_file.txt");
            yield return www_dic_file;
			
            if (string.IsNullOrEmpty(www_dic_file.error) == false) //下载失败的处理
            {
                Debug.Log("error in download dictionary_file.txt");
                if (m_TextList != null)
                {
                    m_TextList.Add("资源列表更新失败，请退出游戏检查网络连接！");
                }
                if (m_TextLabel != null)
                {
                    m_TextLabel.text = "资源列表更新失败，请退出游戏检查网络连接！";
                }
               
                www_dic_file.Dispose();
                www_dic_file = null;	
                yield break;
            }

            // LoadDictionaryFileFromWWW both loads the dictionary into the loader and returns the
            // bundle names it holds.
            List<string> list = m_LoadAssets.LoadDictionaryFileFromWWW(www_dic_file);
			
            //如果有需要下载的资源
            if (m_AssetBundleNeedDownLoad.Count > 0 && !m_AssetBundleNeedDownLoad.ContainsKey("error"))
            {
                list.Clear();
                foreach (KeyValuePair<string, string> pair in m_AssetBundleNeedDownLoad)
                {
                    list.Add(pair.Key);
                }
            }

            if (m_TextLabel != null)
            {
                m_TextLabel.text = "准备下载资源";
            }
		    
		    Debug.Log("list.Count = " + list.Count);

            if (list.Count > 0)
            {
                if (m_TextLabel != null)
                {
                    m_TextLabel.text = "正在下载 AssetBundle ！";
                }

                foreach (string asset_bundle_name in list )
                {
                  
                    m_TextLabel.text = "下载" + asset_bundle_name;
                    // Each bundle is fetched by m_LoadAssetsSync and awaited before the label, the
                    // dot text and the progress bar are updated.
                    yield return StartCoroutine(m_LoadAssetsSync.DownLoadAssetBundleSync(asset_bundle_name));
                    m_DotLabel.text = string.Empty;

                    if (m_TextList != null)
                    {
                        m_TextList.Add(asset_bundle_name + "下载完成！");
                    }
                    
                    if (m_Progress != null)
                    {
                        // IndexOf gives the bundle's position in the list, so the bar reaches 1 on
                        // the last entry.
                        m_Progress.fillAmount = (list.IndexOf(asset_bundle_name) + 1) / (float)list.Count;
                    }
                    
                  }
            }
            //所有需要下载的 AssetBundle 都下载完成
		    if ( m_TextLabel != null)
		    {
		       m_TextLabel.text = "所有更改的资源下载完成！";
		    }
		    Debug.Log("所有需要下载的 AssetBundle 都已下载完成！");
            
            // Saving the version file marks the downloaded bundles as current for the next run's
            // NeedDownloadAssetBundle check.
            m_LoadAssets.SaveNewVersionFile();

            //释放资源
            www_dic_file.Dispose();
            www_dic_file = null;
            
            GC.Collect();
            // The state change lets Update load the next scene.
            m_CoroutineState = 2;
		}

		/// <summary>
		/// On first run, copies the bundles shipped under StreamingAssets into persistent storage.
		/// A copy is made when the bundle folder does not exist yet (it is created here) or when
		/// the local version file is missing; otherwise nothing is copied.
		/// </summary>
		IEnumerator CopyCompressedABToPersistentDataPath()
		{
            
			bool need_copy_ab = false;
			
			//create dirs
			try
			{
				string assetBundlePathInternal = GameResRootPath + "/asset_bundle_compressed";
				// Creating the folder here means a later run sees it and depends only on the
				// version file check.
				if (!System.IO.Directory.Exists(assetBundlePathInternal))
				{
					need_copy_ab = true;
					System.IO.Directory.CreateDirectory(assetBundlePathInternal);
				}
			}
			catch (Exception ex)
			{
				Debug.LogError ("create /asset_bundle_compressed failed : " + ex.StackTrace);
			}
            
			// The version file is written last in the copy below, so a missing version file
			// signals an unfinished earlier copy.
			if (!need_copy_ab)
			{
				try{
					string ab_version_file_path = GameResRootPath + "/alriza/asset_bundle_version.txt";
					if (!System.IO.File.Exists(ab_version_file_path))
					{
						need_copy_ab = true;
					}
				}
				catch (Exception ex)
				{
					Debug.LogError ("create /asset_bundle_compressed failed : " + ex.StackTrace);
				}               
			}
			
			if (need_copy_ab)
			{
				if(m_TextLabel != null)
				{
					m_TextLabel.text = "正在解压游戏资源";
				}
				
				// GetPlatformName picks the per-platform subfolder, both in StreamingAssets and in
				// the destination.
				string AB_path_in_StreamingAssets = Application.streamingAssetsPath + "/AssetBundles/" + LoadAssetsSync.GetPlatformName() + "/"; 
				string version_file = AB_path_in_StreamingAssets + "asset_bundle_version.txt";
				string version_file_dest_path = GameResRootPath + "/alriza";

				// The version file is copied first because GetAllAssetBundleNamesInVersionFile
				// reads the list of bundles from its local copy.
				yield return StartCoroutine(CopyFileFromStreamingAssetsFolder(version_file,version_file_dest_path,"asset_bundle_version.txt"));          

				// An empty array comes back when the version file is missing or unreadable, and
				// then no bundle is copied.
				string[] fileNames = GetAllAssetBundleNamesInVersionFile();
				for (int i = 0; i < fileNames.Length; i++)
				{
					string fileName = fileNames[i];
					string dest_path = GameResRootPath + "/asset_bundle_compressed/AssetBundles/" + LoadAssetsSync.GetPlatformName();
					string src_file = AB_path_in_StreamingAssets + fileName;
					yield return StartCoroutine(CopyFileFromStreamingAssetsFolder(src_file,dest_path,fileName));
					if(m_Progress != null)
					{
						// The bar keeps two steps in reserve for the dictionary file and the final
						// step; for example, with 8 bundles it goes 1/10, 2/10 and so on up to
						// 8/10.
						m_Progress.fillAmount = (i + 1) / (fileNames.Length + 2f);
					}
				}
			
			
				string dic_file = AB_path_in_StreamingAssets + "dictionary_file.txt";
				string dic_file_dest_path = GameResRootPath + "/alriza";
				yield return StartCoroutine(CopyFileFromStreamingAssetsFolder(dic_file,dic_file_dest_path,"dictionary_file.txt"));
				if(m_Progress != null)
				{
					// With 8 bundles this sets 9/10 after the dictionary file is copied.
					m_Progress.fillAmount = (fileNames.Length + 1) / (fileNames.Length + 2f);
				}
			
				string version_file_dest_path_in_rootPath = GameResRootPath + "/asset_bundle_compressed/AssetBundles/" + LoadAssetsSync.GetPlatformName();
				yield return StartCoroutine(CopyFileFromStreamingAssetsFolder(version_file,version_file_dest_path,"asset_bundle_version.txt"));

				if(m_Progress != null)
				{
					m_Progress.fillAmount = 1f;
				}
			}
		}

		/// <summary>
		/// Reads a file through WWW, which can open StreamingAssets paths on platforms where they
		/// sit inside the package, and writes its bytes to dest_path/file_name. A failed read is
		/// only logged, and the caller goes on to the next file.
		/// </summary>
		IEnumerator CopyFileFromStreamingAssetsFolder(string src_file,string dest_path,string file_name)
		{
			WWW www_ab = new WWW(src_file); 
			yield return www_ab;

			
			// Bytes are saved only when WWW reported no error.
			if (string.IsNullOrEmpty(www_ab.error) == true)
			{
				//do copy
				LoadAssetsSync.SaveFileToLocalDisk(dest_path,file_name,www_ab.bytes);
			}
			else
			{
				Debug.Log("正在解压资源！");
				Debug.LogError ("CopyFileFromStreamingAssetsFolder Failed ! File Path " + dest_path);
			}
		}

		/// <summary>
		/// Returns the first comma field of every line after the header of the local version file;
		/// for example, the line "ui_main,abc123" gives "ui_main". Any exception is logged and the
		/// names read so far are returned.
		/// </summary>
		string[] GetAllAssetBundleNamesInVersionFile()
		{
			string version_file_path = GameResRootPath + "/alriza/asset_bundle_version.txt";
			
			List <string> names = new List<string>();
			
			try 
			{
				using (System.IO.StreamReader reader = new System.IO.StreamReader(version_file_path))
				{
					if (reader == null)
					{
						Debug.LogError("GetAllAssetBundleNamesInVersionFile open version file failed !"); 
					}else{
						
						// The first line is a header and is read only to skip it.
						string firstLine = reader.ReadLine(); //csv file first line
						while(!reader.EndOfStream)
						{
							string line = reader.ReadLine();
							
							string[] assetBundleNameAndHash128 = line.Trim().Split(new char[]{','});
							// Each line is trimmed and split on commas, and the name in field 0 is
							// trimmed again.
							names.Add(assetBundleNameAndHash128[0].Trim());
						}
						
					}
                    reader.Close();
				}
			}
			catch (Exception ex)
			{
				Debug.LogError("GetAllAssetBundleNamesInVersionFile handle version file failed !" + ex);
			}
			
			string[] allNames = names.ToArray();
			
			return allNames;
		}
		
		
		IEnumerator CheckPlayerUpdate()
		{
			if(m_TextLabel != null)
			{
				m_TextLabel.text = "正在检查版本更新";
			}

            WWW www_json = new WWW("https://203.0.113.10/v1.0.0.0/version_json.txt");
            yield return www_json;


			// A failed request ends the check with b_UpdatePlayer still false, so the startup goes
			// on as if no update were required.
			if (string.IsNullOrEmpty(www_json.error) == false) //下载失败的处理
			{
				Debug.LogError ("Get Player Update Version Json Failed !");            
				yield break;
			}
			
			// Lines are split on '\n' only, and every value is trimmed, so a trailing '\r' does
			// not reach the parsed fields.
			string[] allPlayerVersionInfo = www_json.text.Split (new char[]{'\n'});

            // A trailing newline in the server file would make seven entries and send the check
            // into this error branch.
            if (allPlayerVersionInfo.Length != 6)
            {
                Debug.LogError ("Something Wrong Happened in ServerVersionFile !");
            }
            else
            {
                VersionCode = allPlayerVersionInfo[3].Split(new char[]{','})[1].Trim();

                string currentlyVersion = Application.version;
		    
                string[] curVersionCodes = currentlyVersion.Split(new char[]{'.'});
			
                // Application.version "a.b.c" becomes a*1000 + b*100 + c; for example, "1.2.3"
                // gives 1203, which is compared with the server's integer code.
                int curVersionCode = int.Parse(curVersionCodes[0].Trim()) * 1000 + 
                                     int.Parse(curVersionCodes[1].Trim()) * 100 +
                                     int.Parse(curVersionCodes[2].Trim());
		   
                int serverVersionCode = int.Parse(VersionCode);
		
                // Only a strictly higher server code triggers the update; an equal or lower code
                // leaves b_UpdatePlayer false.
                if (serverVersionCode > curVersionCode)
                {
                    Debug.Log("Need Update Player !");
                    
                    b_UpdatePlayer = true;

                    PackageName = allPlayerVersionInfo[0].Split(new char[]{','})[1].Trim();
                    ApkName     = allPlayerVersionInfo[1].Split(new char[]{','})[1].Trim();
                    VersionName = allPlayerVersionInfo[2].Split(new char[]{','})[1].Trim();
                    ForcedUpdate = allPlayerVersionInfo[4].Split(new char[]{','})[1].Trim();
                    PatchSize    = allPlayerVersionInfo[5].Split(new char[]{','})[1].Trim();
                }
            }
		}

        /// <summary>
        /// Copies a local file into dest_path/file_name, creating the folder when needed and
        /// overwriting any existing file. It returns false when the source is missing or the copy
        /// throws.
        /// </summary>
        bool CopyFileInUnityEditorMode(string src_file, string dest_path, string file_name)
        {
            try
            {
                if (!System.IO.File.Exists(src_file))
                {
                    return false;
                }
                if (!System.IO.Directory.Exists(dest_path))
                {
                    System.IO.Directory.CreateDirectory(dest_path);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("CopyFileInUnityEditorMode Failed ! File Name : " + src_file + " Error : " + ex.StackTrace);
            }
            try
            {
                // The third argument lets File.Copy overwrite an existing destination file.
                System.IO.File.Copy(src_file, dest_path + "/" + file_name,true);
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError("CopyFileInUnityEditorMode Failed ! File Name : " + src_file + " Error : " + ex.StackTrace);
            }
            return false;

        }

        /// <summary>
        /// Takes a string of the form "sdkChannel|channel|platform|uuid" and stores the four
        /// trimmed parts in the shared static fields.
        /// </summary>
        public void JCC_SetChannelID(string channelInfo)
        {
            string[] channelInfos = channelInfo.Split(new char[]{'|'});
            // Any other field count is logged and ignored, so the previous values stay and Update
            // keeps waiting in state -1 if no channel was set before.
            if (channelInfos.Length != 4)
            {
                Debug.LogError("Error in JCC_SetChannelID !");
                return;
            }
            string gameSDKChannelID = channelInfos[0].Trim();
            string gameChannelID    = channelInfos[1].Trim();
            string devicePlatform   = channelInfos[2].Trim();
            string uuid             = channelInfos[3].Trim();
            
            m_GameSDKChannelID = gameSDKChannelID;
            // A non-empty channel ID is what lets Update leave state -1 and choose the logo.
            m_GameChannelID    = gameChannelID;
            m_DevicePlatform   = devicePlatform;
            m_UUID             = uuid;
        }
	}
}
