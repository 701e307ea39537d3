/*
 * Keeps a local index of asset bundles and works out which bundle holds a given asset. A
 * dictionary file, read from disk or from a download, fills two tables: one keyed by bundle name
 * listing that bundle's assets, and one keyed by a Resources.Load path listing candidate bundles.
 * GetAssetBundleNameByAssetName joins the two tables. NeedDownloadAssetBundle compares a
 * downloaded version file with the stored one and holds the new bytes in memory; the stored
 * version only advances when SaveNewVersionFile writes them. The load methods then fetch assets
 * synchronously through another loader or as coroutines through AssetBundleManager, and report
 * through callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;

namespace Game
{
    /// <summary>
    /// Initialize, m_GetManifestError, Load and LoadAssetWithoutInstantiate are not declared here,
    /// so they are inherited through BaseLoader.
    /// </summary>
    public class LoadAssets : BaseLoader
    {
        /// <summary>
        /// Stays false until Start's Initialize coroutine finishes without a manifest error.
        /// NonSerialized keeps Unity from storing the value, so each run starts at false.
        /// </summary>
        [System.NonSerialized]
        public bool b_initialized;

        /// <summary>
        /// Bytes of the newest version file, held by PreSaveVersionFile until SaveNewVersionFile
        /// writes them. Once this is set, later PreSaveVersionFile calls leave it unchanged.
        /// </summary>
        byte[] m_NewVersionFileContent;
        
        //assetbundlename ==》 asset bundle里面包含的资源名称
        Dictionary<string, List<string>> m_assetbundlename_assetnames = new Dictionary<string, List<string>>();

        //Resources文件夹下面的所有类型+路径，这也是本次加载代码里特殊的。类型+文件名最后要作为key，查找到asset bundle name
        Dictionary<string, List<string>> m_allAssetBundleNameInType = new Dictionary<string, List<string>>();

        /// <summary>
        /// Evaluated once when the class is first used. The version and dictionary files both live
        /// under the "alriza" subfolder of this directory.
        /// </summary>
        static string root_dir = Application.persistentDataPath;
        /// <summary>
        /// Only SaveNewVersionFile writes this file and only DeleteVersionFile removes it.
        /// NeedDownloadAssetBundle reads it as the baseline for the hash comparison.
        /// </summary>
        static string version_path = root_dir + "/" + "alriza/" + "asset_bundle_version.txt";

        // Use this for initialization
        IEnumerator Start()
        {
            // The error flag is read only after Initialize has fully finished, because yielding on
            // StartCoroutine waits for it.
            yield return StartCoroutine(Initialize());
            if (m_GetManifestError)
            {
                b_initialized = false;
                Game.GameLogError("error while get manifest. system stoped, maybe retry next time");
            }
            else
            {
                b_initialized = true;
            }
        }



        /// <summary>
        /// Reads the copy that LoadDictionaryFileFromWWW saved to disk. The tables are not cleared
        /// first, so entries parsed earlier stay in place: a repeated Resources key is logged and
        /// skipped, while a repeated bundle name makes Dictionary.Add throw.
        /// </summary>
        public bool LoadDictionaryFileFromLocal()
        {
            string path = string.Empty;
            path = root_dir + "/" + "alriza/" + "dictionary_file.txt";

            StreamReader sr = new StreamReader(path);
            if (sr == null)
            {
                return false;
            }
            LoadDictionaryFileFromLocalInteral(sr);
            sr.Close();
            return true;
        }

        private void LoadDictionaryFileFromLocalInteral(StreamReader dic_file)
        {
            if (dic_file == null)
            {
                return;
            }
            string line;
            while (!dic_file.EndOfStream)
            {
                //此行拿到的是一行从dictionary file上下来的配置

                line = dic_file.ReadLine();                                                                             //Assets/GameUI/Prefabs/F2CMain/F2CMain.prefab,  f2cmain_main, 
                // RemoveEmptyEntries drops the empty field left by a trailing comma, but the
                // fields it keeps still carry their spaces. That is why keys are trimmed here and
                // entries are trimmed when they are compared.
                string[] words = line.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);         //[0]===》Assets/GameUI/Prefabs/F2CMain/F2CMain.prefab;   [1]===>f2cmain_main；[2]====>    ；[3]==>1
                List<string> list = new List<string>(words);

                //实际项目中，不是每行都第0个元素是路径名。道具可能就是Resources.Load("$(ITEm_TYPE)/$(ITEM_TYPE)$(ITEM_MODEL_NAME)")；$(xxx)的化，可能后面会被替换成具体名称
                if (list.Count > 0)
                {
                    string full_path = list[0].Trim();
                    // "Resources.Load" is 14 characters long. For
                    // Resources.Load("ItemsClothing/X"), Substring(14) gives ("ItemsClothing/X"),
                    // dropping the first and last character removes the parentheses, and Trim('"')
                    // leaves ItemsClothing/X as the key.
                    if (full_path.Length > 14 && full_path.Substring(0, 14) == "Resources.Load")  //Resources.Load("ItemsClothing/ITEM_CLOTHING00000")
                    {
                        //long_type_model_name ===》ItemsClothing/ITEM_CLOTHING00000
                        string long_type_model_name = full_path.Substring(14, full_path.Length - 14);

                        //long_type_model_name ===》 (ItemsClothing/ITEM_CLOTHING00000)
                        long_type_model_name = long_type_model_name.Substring(1, long_type_model_name.Length - 2).Trim('"');

                        //已经放到allAssetBundleName中，应该没有重复的key.有的话，应该是哪里出错了
                        if (m_allAssetBundleNameInType.ContainsKey(long_type_model_name))
                        {
                            Debug.LogError("multiple same type of " + long_type_model_name);
                            continue;
                        }
                        // The whole field list is stored. Index 0 is the Resources.Load text, and
                        // the later fields are the bundle names that GetAssetBundleNameByAssetName
                        // tries in order.
                        m_allAssetBundleNameInType.Add(long_type_model_name, list);
                        continue;
                    }


                    //Resources以外都是路径名开始的
                    //m_assetbundlename_assetnames 这里面包含的都是assetbundlename，和assetbundle里面包含的资源名称
                    m_assetbundlename_assetnames.Add(list[0].Trim(), list);
                }
            }
        }

        /// <summary>
        /// Writes the downloaded bytes to disk first, so LoadDictionaryFileFromLocal can rebuild
        /// the tables later. It then parses the same text from memory and returns the bundle names
        /// from plain lines, in file order. Lines are split only on \n, so a \r from CRLF endings
        /// stays on the last field until a Trim removes it during lookup.
        /// </summary>
        public List<string> LoadDictionaryFileFromWWW(WWW www_dic_file)
        {
            List<string> all_found_asset_bundle_name = new List<string>();

            //保存到本地
            string dic_path = root_dir + "/" + "alriza/" + "dictionary_file.txt";
            SaveFileToLocalDisk(dic_path, www_dic_file.bytes);

            //内存里的这一份，还是需要存下来
            string[] lines = www_dic_file.text.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length > 0)
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    string line = lines[i];
                    string[] words = line.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
                    string full_path = words[0].Trim();
                    List<string> list = new List<string>(words);
                    //实际项目中，不是每行都第0个元素是路径名。道具可能就是Resources.Load("$(ITEM_TYPE)/$(ITEM_TYPE)$(ITEM_MODEL_NAME)")
                    //$(xxx)的化，可能后面会被替换成具体名称
                    string temp = full_path;
                    // This uses the same Resources.Load parsing as the local loader. Such lines
                    // only feed m_allAssetBundleNameInType and are not added to the returned list.
                    if (temp.Length > 14 && temp.Substring(0, 14) == "Resources.Load")  //Resources.Load("ItemsClothing/ITEM_CLOTHING00000")
                    {
                        //long_type_model_name ===》ItemsClothing/ITEM_CLOTHING00000
                        string long_type_model_name = temp.Substring(14, temp.Length - 14);

                        //long_type_model_name ===》 (ItemsClothing/ITEM_CLOTHING00000)
                        long_type_model_name = long_type_model_name.Substring(1, long_type_model_name.Length - 2).Trim('"');

                        //已经放到allAssetBundleName中，应该没有重复的key.有的话，应该是哪里出错了
                        if (m_allAssetBundleNameInType.ContainsKey(long_type_model_name))
                        {
                            Debug.LogError("multiple same type of " + long_type_model_name);
                            continue;
                        }
                        m_allAssetBundleNameInType.Add(long_type_model_name, list);
                        continue;
                    }

                        //Resources以外都是路径名开始的
                        //m_assetbundlename_assetnames 这里面包含的都是assetbundlename，和assetbundle里面包含的资源名称
                        m_assetbundlename_assetnames.Add(words[0].Trim(), list);
                        all_found_asset_bundle_name.Add(words[0].Trim());
                   
                }
            }
            return all_found_asset_bundle_name;
        }
		/// <summary>
		/// 给定asset bundle name 和asset name，找asset bundle
		/// </summary>
		/// <returns>The load asset bundle.</returns>
		/// <param name="asset_bundle_name">Asset bundle name.</param>
		/// <param name="asset_name">Asset name.</param>
        public IEnumerator LoadAsset(string asset_bundle_name, string asset_name)
        {
            // Yielding on StartCoroutine lets the caller wait until the inherited Load coroutine
            // completes.
            yield return StartCoroutine(Load(asset_bundle_name, asset_name));
        }

        //是不是在这个asset bundle里面
        //这个函数特别慢，不能每次调用
        bool IsInThisAssetBundle(string assetName, List<string> allAssetName)
        {
            // The loop starts at 1 because index 0 holds the bundle name itself. Each entry is
            // trimmed before comparing, so every call is a linear scan that also allocates.
            for (int i = 1; i < allAssetName.Count; i++)
            {
                if (assetName == allAssetName[i].Trim())
                {
                    return true;
                }
            }
            return false;
        }

        public IEnumerator DownLoadAssetBundle(string assetBundle)
        {
            yield return StartCoroutine(LoadAssetWithoutInstantiate(assetBundle, null));
        }

        /// <summary>
        /// Returns false, with a null dictionary, only when all three header fields of the two
        /// files match; every other path returns true. If the new file is malformed, the dictionary
        /// holds a single "error" entry instead of bundle names. Most true paths stash the new
        /// bytes, but nothing is written to disk here.
        /// </summary>
        public bool NeedDownloadAssetBundle(byte[] newVersionBytes, out Dictionary<string, string> assetBundleNeedDownLoad)
        {
            assetBundleNeedDownLoad = new Dictionary<string, string>();
            string tempStr = System.Text.Encoding.Default.GetString(newVersionBytes);
            string[] str = tempStr.Split('\n');
            // A file with no newline, or with nothing after its header line, lists no bundles and
            // is treated as malformed.
            if (str.Length <= 1)
            {
                Debug.LogError("error in new assetbundle version file .");
                assetBundleNeedDownLoad.Add("error", "error");
                return true;
            }

            Dictionary<string, string> newDic = new Dictionary<string, string>();
            for (int i = 1; i < str.Length; i++)
            {
                if (!string.IsNullOrEmpty(str[i]))
                {
                    //assetbundle -- Hash128
                    string[] assetbundle = str[i].Trim().Split(new char[] { ',' }, 2);
                    // The split limit of 2 keeps everything after the first comma as the hash; for
                    // example, ui_main,abc,def gives key ui_main and hash abc,def. Add throws if a
                    // bundle name appears twice.
                    if (assetbundle.Length == 2)
                    {
                        newDic.Add(assetbundle[0].Trim(), assetbundle[1].Trim());
                    }
                    else
                    {
                        Debug.LogError("error in new assetbundle version file . Hash128 doesn't exist : " + assetbundle[0].Trim());
                    }
                }
            }

            //version中的第一行是g_OriginalVersion字符和app_version字符串
            //无需加载新版本
            //app_version暂时没用。先做server_version的判断
            int infoNum = 3; //g_OriginalVersion + separator + app_version + separator + server_version
            // The header has the form A|B|C. Because RemoveEmptyEntries is used, a header such as
            // A||C yields two fields and fails the count check.
            string firstLine = str[0].Trim();
            string []firstLineContent = firstLine.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (firstLineContent.Length != infoNum)
            {
                Debug.LogError("error in new assetbundle version file .");
                assetBundleNeedDownLoad.Add("error", "error");
                return true;
            }

            Game.GameLog(Game.DEBUG_LOG_MODULE.ALWAYS_SHOW, "root_dir : " + root_dir);
            //root文件夹存在，version文件存在
            if (Directory.Exists(root_dir) &&
                File.Exists(version_path))
            {
                using (StreamReader sr = new StreamReader(version_path))
                {
                    if (sr == null)
                    {
                        Debug.LogError("本地 Version 文件读取失败！");
                        PreSaveVersionFile(newVersionBytes);
                        assetBundleNeedDownLoad = newDic;
                        sr.Close();
                        return true;
                    }
                    else
                    {                
                        //下载文件返回的version文件为空
                        string oldTempStr = sr.ReadToEnd();

                        string[] oldfirstLineAndContent = oldTempStr.Split(new char[] { '\n' });
                        // Unlike the new header, the stored header is split without
                        // RemoveEmptyEntries, so empty fields still count. A stored header of any
                        // other shape leads to a full download.
                        string[] oldfirstLineContent = oldfirstLineAndContent[0].Trim().Split('|');
                        if (oldfirstLineContent.Length != infoNum)
                        {
                            PreSaveVersionFile(newVersionBytes);
                            assetBundleNeedDownLoad = newDic;
                            sr.Close();
                            return true;
                        }

                        int isVersionEqual = 1;
                        // All three fields must match for the download to be skipped. For example,
                        // 1|2|5 against a stored 1|2|4 differs in the third field and falls
                        // through to the per-bundle hash comparison.
                        if (firstLineContent[0].Trim() == oldfirstLineContent[0].Trim() &&
                            firstLineContent[1].Trim() == oldfirstLineContent[1].Trim() &&
                            firstLineContent[2].Trim() == oldfirstLineContent[2].Trim())
                        {
                            isVersionEqual = 0;
                        }

                        if (isVersionEqual == 0)
                        {
                            // The result is null rather than an empty dictionary, so callers must
                            // test the return value before using it.
                            assetBundleNeedDownLoad = null;
                            sr.Close();
                            return false;
                        }

                        string[] strOld = oldfirstLineAndContent;
                        // A stored file with only a header has no hashes to compare against, so
                        // every new bundle is listed.
                        if (strOld.Length <= 1)
                        {
                            assetBundleNeedDownLoad = newDic;
                            PreSaveVersionFile(newVersionBytes);
                            sr.Close();
                            return true;
                        }
                        Dictionary<string, string> oldVersionDic = new Dictionary<string, string>();
                        for (int i = 1; i < strOld.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(strOld[i]))
                            {
                                //assetbundle -- Hash128
                                string[] assetbundle = strOld[i].Trim().Split(new char[] { ',' }, 2);
                                if (assetbundle.Length == 2)
                                {
                                    oldVersionDic.Add(assetbundle[0].Trim(), assetbundle[1].Trim());
                                }
                                else
                                {
                                    Debug.LogError("error in old assetbundle version file . Hash128 doesn't exist : " + assetbundle[0].Trim());
                                }
                            }
                        }

                        // A bundle is listed when it is missing from the old file or has a
                        // different hash; bundles found only in the old file are not reported. For
                        // example, old {a:1,b:2} and new {a:1,b:3,c:4} give {b:3,c:4}.
                        foreach (var versionKey in newDic)
                        {
                            if (oldVersionDic.ContainsKey(versionKey.Key))
                            {
                                if (oldVersionDic[versionKey.Key] == versionKey.Value)
                                {
                                    continue;
                                }
                            }
                            assetBundleNeedDownLoad.Add(versionKey.Key, versionKey.Value);
                        }

                        sr.Close();
                        // The bytes are stashed rather than written, so the stored hashes stay old
                        // until SaveNewVersionFile runs. If downloading stops before then, the
                        // next comparison lists the same bundles again.
                        PreSaveVersionFile(newVersionBytes);
                        return true;
                    }
                }
            }
            //root文件不夹存在
            else
            {
                //文件夹不存在
                if (!Directory.Exists(root_dir + "/" + "alriza"))
                {
                    try
                    {
                        // Creates the alriza folder, so later writes of the version file and the
                        // dictionary file have a directory to go into.
                        Directory.CreateDirectory(root_dir + "/" + "alriza");
                    }
                    catch (System.Exception e)
                    {
                        //文件夹没创建
                        Debug.LogError("create asset_bundle_version file path failed:" + e);
                        // On this path nothing is stashed, so SaveNewVersionFile only logs an
                        // error unless an earlier call already stashed bytes.
                        assetBundleNeedDownLoad = newDic;
                        return true;
                    }
                    PreSaveVersionFile(newVersionBytes);
                    assetBundleNeedDownLoad = newDic;
                    return true;
                }
                //version文件不存在
                else if (!File.Exists(version_path))
                {
                    // With no local baseline, every bundle in the new file is listed.
                    PreSaveVersionFile(newVersionBytes);
                    assetBundleNeedDownLoad = newDic;
                    return true;
                }
                // Reached when the alriza folder exists but root_dir does not, which cannot
                // normally happen. Every bundle is treated as needing download.
                PreSaveVersionFile(newVersionBytes);
                assetBundleNeedDownLoad = newDic;
                return true;
            }  
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, so the new content fully replaces it. Any
        /// exception is logged and turned into a false return.
        /// </summary>
        bool SaveFileToLocalDisk(string path, byte[] content)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.ASSETBUNDLE, "Saving file: " + path);
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Create))
                {
                    //从下载好的文件读二进制
                    fs.Write(content, 0, content.Length);
                    fs.Flush();
                    fs.Close();
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("cache asset_bundle_version file failed:" + e + "\n" + e.StackTrace);
                return false;
            }
            return true;
        }

        /// <summary>
        /// An absent file is not an error for File.Delete. Other exceptions, such as a missing
        /// directory or denied access, are logged and reported as false.
        /// </summary>
        static bool DeleteFile(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (System.Exception e)
            {
                Debug.LogError("remove file " + path + "error: " + e);
                return false;
            }
            return true;
        }
        /// <summary>
        /// With the stored version removed, the next NeedDownloadAssetBundle call takes the no-file
        /// path and lists every bundle.
        /// </summary>
        public static void DeleteVersionFile()
        {
            DeleteFile(version_path);
        }
        /// <summary>
        /// The lookup has two steps. assetType is the Resources.Load key; its list gives candidate
        /// bundles from index 1 onward, and each candidate's asset list is searched for assetName,
        /// so the first match wins. An empty string means no key or no match. A candidate that is
        /// missing from m_assetbundlename_assetnames makes the indexer throw KeyNotFoundException.
        /// </summary>
        public string GetAssetBundleNameByAssetName(string assetType, string assetName)
        {
            List<string> assetAndName;
            if (!m_allAssetBundleNameInType.TryGetValue(assetType, out assetAndName) || assetAndName == null)
            {
                return string.Empty;
            }

            for (int i = 1; i < assetAndName.Count; i++)
            {
                string assetbundleName = assetAndName[i];
                if (IsInThisAssetBundle(assetName, m_assetbundlename_assetnames[assetbundleName.Trim()]))
                {
                    return assetbundleName.Trim();
                }
            }
            
            return string.Empty;
        }
        
        /// <summary>
        /// 适用于单个Asset的同步加载
        /// 不要求function是异步执行的
        /// </summary>
        /// <param name="type"></param>
        /// <param name="assetName"></param>
        /// <param name="callback"></param>
        /// <param name="param"></param>
        public void ResourcesLoadAsync(string type, string assetName, LoadResourcesAsyncCallback callback, LoadAssetParamBase param)
        {
            string assetbundleName;
            // The load is synchronous, through the loader from Global.GetLoadAssetsSync, which
            // also reports the bundle that held the asset. The callback therefore runs before this
            // method returns.
            Object asset = Global.GetLoadAssetsSync().LoadAsset<Object>(assetName, type,out assetbundleName);
            if (asset == null)
            {
                callback(false, param, null);
            }
            else
            {
                callback(true, param, asset);
            }
            // The unload comes after the callback, so the callback runs while the bundle is still
            // loaded. The bundle is unloaded whether or not the asset was found.
            AssetBundleManager.UnloadAssetBundle(assetbundleName);
        }

        /// <summary>
        /// A null request fails at once. Otherwise the coroutine waits for the operation and
        /// reports success only when a non-null asset comes back.
        /// </summary>
        private IEnumerator LoadAssetCoroutine(LoadAssetParamBase param, string assetBundleName, string assetName, LoadResourcesAsyncCallback callback)
        {
            AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(UnityEngine.Object));
            if (request == null)
            {
                callback(false, param, null);
                yield break;
            }
            yield return StartCoroutine(request);

            Object prefab = request.GetAsset<Object>();
            GameLog(DEBUG_LOG_MODULE.ASSETBUNDLE, assetName + (prefab == null ? " isn't" : " is") + " loaded successfully at time " + Time.realtimeSinceStartup);

            if (prefab != null)
            {
                callback(true, param, prefab);
                
            }
            else
            {
                GameLogError("Load Asset failed: " + assetName);
                callback(false, param, null);
            }
        }
        //这个function不播牛，用于look up table，玩家武器列表初始化之类的 localDB
        public delegate void LoadResourcesAsyncCallbackList(bool success, LoadAssetParamBase param, List<Object> asset, List<string> name);

        /// <summary>
        /// 适用于多个Asset的同步加载
        /// 不要求function是异步执行的
        /// </summary>
        /// <param name="type"></param>
        /// <param name="assetName"></param>
        /// <param name="callback"></param>
        /// <param name="param"></param>
        public void ResourcesLoadAsyncList(string type,List<string> assetName, LoadResourcesAsyncCallbackList callback, LoadAssetParamBase param)
        {
            GameLog(DEBUG_LOG_MODULE.ASSETBUNDLE, "ResourcesLoadAsyncList " + assetName + " at " + Time.realtimeSinceStartup);
            List<Object> m_ListToReturn = new List<Object>();
            string assetbundleName;
            for (int i = 0; i < assetName.Count; i++)
            {                
                GameObject asset = Global.GetLoadAssetsSync().LoadAsset<GameObject>(assetName[i], type, out assetbundleName );
                if (asset != null)
                {
                    // Failed loads are skipped, so the returned list can be shorter than assetName
                    // and its indexes need not line up.
                    m_ListToReturn.Add(asset);
                }
            }              
            // Success is always reported as true, and unlike ResourcesLoadAsync this method
            // unloads no bundle.
            callback(true, param, m_ListToReturn, assetName);
        }

        /// <summary>
        /// Resolves each bundle name itself. Names with no bundle, or with no request, are skipped,
        /// while a finished request adds its asset even when that asset is null, so the result and
        /// assetName need not line up.
        /// </summary>
        private IEnumerator ResourcesLoadAsyncListInternal(string type, List<string> assetName, LoadResourcesAsyncCallbackList callback, LoadAssetParamBase param)
        {
            List<Object> m_ListToReturn = new List<Object>();
            for (int i = 0; i < assetName.Count; i++)
            {
                string assetBundleName = GetAssetBundleNameByAssetName(type, assetName[i]);
                if (string.IsNullOrEmpty(assetBundleName))
                {
                    continue;
                }
                AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName[i], typeof(UnityEngine.Object));
                if (request == null)
                {
                    continue;
                }
                yield return StartCoroutine(request);

                Object prefab = request.GetAsset<Object>();
                m_ListToReturn.Add(prefab);
                GameLog(DEBUG_LOG_MODULE.ASSETBUNDLE, assetName[i] + (prefab == null ? " isn't" : " is") + " loaded successfully at time " + Time.realtimeSinceStartup);
            }
            GameLog(DEBUG_LOG_MODULE.ASSETBUNDLE, "list " + assetName + " load finished");
            callback(true, param, m_ListToReturn, assetName);
        }

        /// <summary>
        /// Copies only when nothing is stashed yet, so the first version file seen by this instance
        /// is the one SaveNewVersionFile writes. Copying also keeps later changes to the caller's
        /// array out of the stash.
        /// </summary>
        void PreSaveVersionFile(byte[] content)
        {
            if (m_NewVersionFileContent == null)
            {
                m_NewVersionFileContent = new byte[content.Length];
                System.Array.Copy(content, m_NewVersionFileContent, m_NewVersionFileContent.Length);
            }
        }

        /// <summary>
        /// Running this only after the listed bundles are downloaded keeps the stored hashes in
        /// step with what is on disk.
        /// </summary>
        public void SaveNewVersionFile()
        {
            if (m_NewVersionFileContent != null)
            {
                SaveFileToLocalDisk(version_path, m_NewVersionFileContent);
                GameLog(DEBUG_LOG_MODULE.ASSETBUNDLE, "新的 Version 文件存储成功！");
            }
            else
            {
                Debug.LogError("Error in SaveNewVersionFile m_NewVersionFileContent is null !");
            }
        }
    }
}
