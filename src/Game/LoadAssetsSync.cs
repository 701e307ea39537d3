/*
 * Downloads and caches asset bundles, loads them with reference counting, and parses CSV text from
 * them. Start fetches the platform manifest from a remote server, saves it under the persistent
 * data path and keeps it in a static field. Every later load and unload uses that manifest to find
 * dependencies. Synchronous loads read bundle files from disk at once, while async loads read them
 * through a coroutine. A static dictionary shared by every instance tracks loaded bundles and
 * their reference counts. A second dictionary marks bundles whose async read is still in flight,
 * so a second request for the same bundle waits instead of starting another read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;

namespace Game
{
	/// <summary>
	/// Attached as a component, since its Start coroutine runs LoadManifest and it starts other
	/// coroutines on itself.
	/// </summary>
	public class LoadAssetsSync : BaseLoader
	{
		/// <summary>
		/// Receives the parsed CSV rows, one dictionary per data row keyed by column name.
		/// </summary>
		public delegate void LoadCsvCallback(List<Dictionary<string, string>> DataDB);

		/// <summary>
		/// These six values stay empty until CheckPlayerUpdate finds a server version newer than
		/// the running player; VersionCode is filled whenever the server file has exactly six
		/// lines.
		/// </summary>
		private string VersionCode = string.Empty;
		private string PackageName = string.Empty;
		private string ApkName = string.Empty;
		private string VersionName = string.Empty;
		private string ForcedUpdate = string.Empty;
		private string PatchSize = string.Empty;

		/// <summary>
		/// Every local bundle path starts here, under rootPath +
		/// "/asset_bundle_compressed/AssetBundles/" + the platform folder.
		/// </summary>
		private string rootPath { get { return Application.persistentDataPath; } }
		private string baseUrl = "https://203.0.113.10/v1.0.0.0/AssetBundles/";

		/// <summary>
		/// Assigned only after LoadManifest succeeds; the dependency walks in both the load and
		/// unload paths read it, so they need Start to have finished first.
		/// </summary>
		public static AssetBundleManifest m_AssetBundleManifestSync = null;
		/// <summary>
		/// Static, so all instances share one bundle registry and one reference count per bundle
		/// name.
		/// </summary>
		public static Dictionary<string, SyncLoadedAssetBundle> m_SyncLoadedAssetBundles = new Dictionary<string, SyncLoadedAssetBundle>();

		[HideInInspector]
		public bool b_initialized = false;

		/// <summary>
		/// A key with a null value means an async read of that bundle is in flight;
		/// GetAssetBundleASync fills in the value, and the caller reads it and then removes the
		/// key.
		/// </summary>
		private Dictionary<string, AssetBundle> m_LoadingAssetBundle = new Dictionary<string, AssetBundle>();

		private bool b_UpdatePlayer = false;

		/// <summary>
		/// Static and used only to label CSV parse errors; nothing in this class assigns it, so it
		/// stays empty unless set elsewhere.
		/// </summary>
		private static string filename=string.Empty;

		private float m_startTime = 0f;

		private bool m_isDependedce = false;

		private string m_assetName = string.Empty;

		#region 下载 AB 和 dependences

		/// <summary>
		/// Unity runs this as a coroutine on startup, and b_initialized becomes true only after the
		/// manifest has been downloaded, saved and loaded.
		/// </summary>
		IEnumerator Start()
		{
			yield return StartCoroutine(LoadManifest());

			// This flag is set by LoadManifest when the download reports an error.
			if (m_GetManifestError)
			{
				b_initialized = false;
				Debug.LogError("error while get manifest. system stoped, maybe retry next time");
			}
			else
			{
				b_initialized = true;
			}
		}

		/// <summary>
		/// Downloads the manifest bundle, writes it to disk, reads it back and loads the
		/// AssetBundleManifest asset from it. A download error ends the coroutine early and leaves
		/// the static manifest as it was.
		/// </summary>
		public IEnumerator LoadManifest()
		{
			NotifyGameOPerationMode();

			string platformFolderForAssetBundles = GetPlatformName();

            // The manifest bundle is named after its platform folder, so the URL ends in
            // platform/platform.
            string manifestUrl = baseUrl + platformFolderForAssetBundles + "/" + platformFolderForAssetBundles;
			WWW www_manifest = new WWW(manifestUrl);

            yield return www_manifest;

            if (!string.IsNullOrEmpty(www_manifest.error))
            {
                Debug.LogError("download manifest from " + manifestUrl + " error " + www_manifest.error);
                m_GetManifestError = true;
                www_manifest.Dispose();
                www_manifest = null;
                yield break;
            }

			// save assetbundle to local disk
			string assetBundlePath = rootPath + "/asset_bundle_compressed/AssetBundles/" + platformFolderForAssetBundles;
            // The return value is not checked, so a failed save shows up as an exception when the
            // FileStream below opens the file.
            SaveFileToLocalDisk(assetBundlePath, platformFolderForAssetBundles, www_manifest.bytes);
			www_manifest.Dispose();
			www_manifest = null;

            // The manifest is read back from the file just written rather than from the download
            // bytes, so the disk copy is what gets loaded.
            using (FileStream fs = new FileStream(assetBundlePath + "/" + platformFolderForAssetBundles, FileMode.Open))
			{
				long fsLength = fs.Length;
				byte[] bytes = new byte[fsLength];
				fs.Read(bytes, 0, (int)fsLength);
				// The manifest bundle is never unloaded here, so it stays loaded for the rest of
				// the session.
				AssetBundle newAssetBundle = AssetBundle.CreateFromMemoryImmediate(bytes);
				// The manifest is also handed to AssetBundleManager so it can resolve dependencies
				// with the same data.
				m_AssetBundleManifestSync = newAssetBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest") as AssetBundleManifest;

				//同时保存到AssetBundleManager类中，以便在AB解析时能用到dependence信息
				AssetBundleManager.AssetBundleManifestObject = m_AssetBundleManifestSync;
				fs.Close();
			}
		}

		/// <summary>
		/// Maps the running platform to the subfolder name used both in the download URL and on
		/// local disk.
		/// </summary>
		public static string GetPlatformName()
		{
			return GetPlatformFolderForAssetBundles(Application.platform);
		}

		// 返回保存是否成功
		public static bool SaveFileToLocalDisk(string filePath, string fileName, byte[] content)
		{
			// Writes content to filePath/fileName, first creating any subfolders that fileName
			// holds. For example, filePath "/p" with fileName "sub/a.ab" splits into
			// ["sub","a.ab"], so savePath becomes "/p/sub/" and the file goes to "/p/sub/a.ab". It
			// returns false if the folder or the file can't be created.
			MemoryStream ms = new MemoryStream(content);

			string savePath = filePath;
			string fileStreamPath = fileName.Replace("\\", "/");
			string[] tempSplitArray = fileStreamPath.Split(new char[] { '/' });
			// With no slash in fileName the split gives one element, and only filePath itself is
			// ensured to exist.
			if (tempSplitArray.Length > 1)
			{
				savePath += "/";
				savePath += fileName.Substring(0, (fileName.Length) - tempSplitArray[tempSplitArray.Length - 1].Length);
			}

			try
			{
				if (!Directory.Exists(savePath))
				{
					Directory.CreateDirectory(savePath);
				}
			}
			catch(Exception ex)
			{
				Debug.LogError("Create Directory Failed ! path : " + savePath);
				Debug.LogError(ex);
				return false;
			}

			// The full path joins the original fileName, so backslashes in it are kept even though
			// the folder part was worked out from the slash form.
			string saveFullPath = filePath + "/" + fileName;
			Debug.Log("Saving file: " + saveFullPath);
			// 开始保存
			try
			{
				using (FileStream fs = new FileStream(saveFullPath, FileMode.Create))
				{
					ms.WriteTo(fs);
					fs.Close();
					ms.Close();
					ms.Dispose();
					ms = null;
				}
			}
			catch (Exception ex)
			{
				Debug.LogError("cache asset_bundle_version file failed:" + ex + "\n" + ex.StackTrace);
				return false;
			}

			return true;
		}

		#endregion 下载 AB 和 dependences


		#region 异步加载资源
		/// <summary>
		/// Resolves the bundle name for the asset and calls back with the asset. A bundle that is
		/// already loaded is served at once, and its reference count goes up. A bundle still
		/// loading is waited for. Otherwise a new async load is started. An unknown asset calls
		/// back with false and null right away.
		/// </summary>
		public void LoadAssetAsync(string assetName, string type, LoadResourcesAsyncCallback callback, LoadAssetParamBase param)
		{
			// 读包取资源，如果不存在，再启用下载异步加载
			LoadAssets assetLoader = Global.GetLoadAssets();
			string assetBundleName = assetLoader.GetAssetBundleNameByAssetName(type, assetName);

			if (string.IsNullOrEmpty(assetBundleName))
			{
                callback(false, param, null);

                return;
			}

			// 异步加载 AB
            if (!m_SyncLoadedAssetBundles.ContainsKey(assetBundleName))
            {
                // 加载
                if (m_LoadingAssetBundle.ContainsKey(assetBundleName))
                {
                    Debug.LogError(assetBundleName + "is loading...");
                    StartCoroutine(WaitLoadingAssetCoroutine(param, assetName, type, assetBundleName, callback));
                }
                else
                {
                    StartCoroutine(LoadAssetCoroutine(param, assetBundleName, assetName, callback));
                }
            }
            else
            {
                // 所含资源在加载后即在AB组件上方，无需全局字典保存asset与asset名
                SyncLoadedAssetBundle ab = m_SyncLoadedAssetBundles[assetBundleName];
                // Each hit on a loaded bundle adds one reference, which a later UnLoadAssetBundle
                // must release.
                ab.m_ReferencedCount += 1;
                UnityEngine.Object asset = ab.m_AssetBundle.LoadAsset(assetName);
                callback(true, param, asset);
            }
            return;
        }

        /// <summary>
        /// Polls once a frame until the in-flight load clears its marker, then runs the whole
        /// request again. On that second pass the bundle is found loaded, or a fresh load starts if
        /// the first one failed.
        /// </summary>
        private IEnumerator WaitLoadingAssetCoroutine(LoadAssetParamBase param, string assetName, string type, string assetBundleName, LoadResourcesAsyncCallback callback)
        {
            while (m_LoadingAssetBundle.ContainsKey(assetBundleName))
            {
                yield return null;
            }
            LoadAssetAsync(assetName, type, callback, param);
        }

        /// <summary>
        /// Loads the requested bundle, then its manifest dependencies one by one, and only then
        /// calls back with the asset. A failed main bundle calls back with false. A failed
        /// dependency is only logged, and the callback still reports success.
        /// </summary>
        IEnumerator LoadAssetCoroutine(LoadAssetParamBase param, string assetBundleName, string assetName, LoadResourcesAsyncCallback callback)
		{
			// 加载要取的第一层ab
			// 标记正在加载
			AssetBundle abRet = null;
            // The marker is added before the first yield so concurrent LoadAssetAsync calls see
            // the bundle as loading and wait.
            m_LoadingAssetBundle.Add(assetBundleName, null);

			yield return StartCoroutine(GetAssetBundleASync(assetBundleName));

			// A null value here means GetAssetBundleASync could not open the file and left the
			// marker unchanged.
			abRet = m_LoadingAssetBundle[assetBundleName];

			m_LoadingAssetBundle.Remove(assetBundleName);

			if (abRet == null)
			{
				callback(false, param, null);

				yield break;
			}
			else
			{
				SyncLoadedAssetBundle loadedab = new SyncLoadedAssetBundle(abRet);
				m_SyncLoadedAssetBundles.Add(assetBundleName, loadedab);
			}

			// AB包加载后，再加载depenece
			string[] dependenceAssetBundleNames = m_AssetBundleManifestSync.GetAllDependencies(assetBundleName);
			// A dependency already loaded gains a reference. A newly loaded one is registered with
			// the count its constructor gives. A dependency another coroutine is loading is
			// skipped and does not wait.
			foreach (string depBundleName in dependenceAssetBundleNames)
			{
				if (!m_SyncLoadedAssetBundles.ContainsKey(depBundleName))
				{
					if (m_LoadingAssetBundle.ContainsKey(depBundleName))
					{
						Debug.LogError(depBundleName + "is loading...");
					}
					else
					{
                        // 标记正在加载
						m_LoadingAssetBundle.Add(depBundleName, null);

						yield return StartCoroutine(GetAssetBundleASync(depBundleName));

						AssetBundle ab = m_LoadingAssetBundle[depBundleName];

						m_LoadingAssetBundle.Remove(depBundleName);

						if (ab == null)
						{
							Debug.LogError("load dep " + depBundleName + " failed");
						}
						else
						{
							SyncLoadedAssetBundle loadedab = new SyncLoadedAssetBundle(ab);
							m_SyncLoadedAssetBundles.Add(depBundleName, loadedab);
						}
					}
				}
				else
				{
					SyncLoadedAssetBundle loadedAB = m_SyncLoadedAssetBundles[depBundleName];
					loadedAB.m_ReferencedCount += 1;
				}
			}

			// The asset is looked up in the main bundle only; dependencies were loaded so that
			// their contents resolve.
			callback(true, param, abRet.LoadAsset(assetName));
		}

		#endregion 异步加载资源


		#region 同步加载资源
		/// <summary>
		/// Blocking load that returns the asset or null, and passes out the bundle name so the
		/// caller can unload it later. An unmapped or missing bundle yields null instead of an
		/// error, so callers must null-check.
		/// </summary>
		public T LoadAsset<T>(string assetName, string type, out string assetBundleName) where T : UnityEngine.Object
		{
			LoadAssets assetLoader = Global.GetLoadAssets();
			assetBundleName = assetLoader.GetAssetBundleNameByAssetName(type, assetName);
			m_assetName = assetName;

			// 在同步进程，允许加载不存在的资源，如玩听指令失败需要播放一个替代资源
			T asset = default(T);
			// This call loads dependencies too and adds a reference, so a matching unload is
			// needed even when the asset came back null but the bundle loaded.
			AssetBundle ab = LoadAssetBundleSync(assetBundleName);

			if (ab != null)
			{
				asset = ab.LoadAsset(assetName) as T;
			}

			m_assetName = string.Empty;
			return asset;
		}

		/// <summary>
		/// 加载真正存在本地的资源
		/// </summary>
		/// <returns></returns>
		T LoadFromLoacl<T>(string assetName, string type, out string assetBundleName) where T : UnityEngine.Object
		{
			assetBundleName = string.Empty;

			T asset = default(T);

			return asset;
		}

		/// <summary>
		/// Reads the whole bundle file into memory and creates the bundle from those bytes. Any
		/// exception, such as a missing file, is logged and turned into a null return.
		/// </summary>
		AssetBundle GetAssetBundle(string assetBundleName)
		{
			AssetBundle ab = null;

			string platformFolderForAssetBundles = GetPlatformName();
			string filePath = rootPath + "/asset_bundle_compressed/AssetBundles/" + platformFolderForAssetBundles + "/";

			try
			{
				using (FileStream fs = new FileStream(filePath + assetBundleName, FileMode.Open))
				{
					long fsLength = fs.Length;
					byte[] bytes = new byte[fsLength];
					fs.Read(bytes, 0, (int)fsLength);
					// The byte buffer is cleared after the bundle is created from it, so the
					// bundle has no further use for the buffer.
					ab = AssetBundle.CreateFromMemoryImmediate(bytes);
					Array.Clear(bytes, 0, (int)fsLength);
					bytes = null;
					fs.Close();
				}
			}
			catch (Exception)
			{
				Debug.LogError("file not found, can not load asset bundle " + assetBundleName);

				return null;
			}

			return ab;
		}

		/// <summary>
		/// Coroutine form of GetAssetBundle that leaves its result in m_LoadingAssetBundle rather
		/// than returning it. If opening the file throws, it exits and leaves the null marker so
		/// the caller sees a failure.
		/// </summary>
		IEnumerator GetAssetBundleASync(string assetBundleName)
		{
			AssetBundle assetBundle = null;

			string platformFolderForAssetBundles = GetPlatformName();
			string basePath = rootPath + "/asset_bundle_compressed/AssetBundles/" + platformFolderForAssetBundles + "/";

			FileStream fs;
			try
			{
				// 异步读取本地目录
				fs = new FileStream(basePath + assetBundleName, FileMode.Open, FileAccess.Read, FileShare.None, 4096, true);
			}
			catch (Exception ex)
			{
				Debug.LogError(ex + " file not found, can not load asset bundle " +  assetBundleName);

                // 返回，由外层函数返回 null
				yield break;
			}

			long fsLength = fs.Length;
			byte[] bytes = new byte[fsLength];

			// The whole file is requested in one asynchronous read, and its length is cast to int,
			// so the file size must fit in an int.
			IAsyncResult ar = fs.BeginRead(bytes, 0, (int)fsLength, null, null);

			// Polls every 0.1 seconds of game time until the read finishes, so each load takes at
			// least that long.
			while (!ar.IsCompleted)
			{
				yield return new WaitForSeconds(0.1f);
			}

			fs.EndRead(ar);

            // Bundle creation itself is synchronous; only the file read was asynchronous.
            assetBundle = AssetBundle.CreateFromMemoryImmediate(bytes);

			//将AB放入正在加载的字典，供外部查询已经加载的AseetBundle
			m_LoadingAssetBundle[assetBundleName] = assetBundle;
			Array.Clear(bytes, 0, (int)fsLength);
			bytes = null;
			fs.Close();
			fs.Dispose();
		}

		/// <summary>
		/// Loads a bundle and its dependencies synchronously and returns the bundle, or null for an
		/// empty name or a failed load.
		/// </summary>
		public AssetBundle LoadAssetBundleSync(string assetBundleName)
		{
			if (string.IsNullOrEmpty(assetBundleName))
			{
				return null;
			}
			// Checked before the load, so dependencies are loaded and referenced only when this
			// call first brings the bundle in. Later calls add a reference to the main bundle
			// alone, which matches UnLoadAssetBundle releasing dependencies only when the main
			// count reaches zero.
			bool bAlreadyLoaded = m_SyncLoadedAssetBundles.ContainsKey(assetBundleName);
			AssetBundle abRet = LoadAssetBundleSyncInternal(assetBundleName);

			// 加载 depence
			if (!bAlreadyLoaded)
			{
				// Runs even if the main bundle failed to load, since only the earlier presence
				// check gates it.
				LoadAssetBundleDependency(assetBundleName);
			}


			return abRet;
		}

		/// <summary>
		/// Maps the asset to its bundle and loads that bundle and its dependencies, returning null
		/// when the asset has no mapping.
		/// </summary>
		public AssetBundle LoadAssetBundleByAssetNameSync(string type, string assetName)
		{
			// 从包中查找资源对应包名，如果在包里没有，查找文件目录

			LoadAssets assetLoader = Global.GetAssetLoader();
			string assetBundleName = assetLoader.GetAssetBundleNameByAssetName(type, assetName);

			if (string.IsNullOrEmpty(assetBundleName))
				return null;

			AssetBundle ab = LoadAssetBundleSync(assetBundleName);

			return ab;
		}

		/// <summary>
		/// Loads or adds a reference to each dependency in manifest order; failures are logged
		/// inside and do not stop the loop.
		/// </summary>
		void LoadAssetBundleDependency(string assetBundleName)
		{
			Hash128 hashAssetBundle = m_AssetBundleManifestSync.GetAssetBundleHash(assetBundleName);
			string[] dependenceAssetBundleNames = m_AssetBundleManifestSync.GetAllDependencies(assetBundleName);

			m_isDependedce = true;

			// GetAllDependencies returns the full dependency set, so indirect dependencies are
			// counted here as well.
			for (int i = 0; i < dependenceAssetBundleNames.Length; ++i)
			{
				LoadAssetBundleSyncInternal(dependenceAssetBundleNames[i]);
			}

			m_isDependedce = false;
		}

		/// <summary>
		/// The single place where the synchronous path creates or reuses a registry entry. A new
		/// bundle is registered with its constructor's count, while an existing one gains one
		/// reference and returns its stored bundle.
		/// </summary>
		AssetBundle LoadAssetBundleSyncInternal(string assetBundleName)
		{
			AssetBundle abRet = null;

			m_startTime = Time.realtimeSinceStartup;

			// A bundle that failed to load is not registered, so the next request tries the disk
			// again.
			if (!m_SyncLoadedAssetBundles.ContainsKey(assetBundleName))
			{
				abRet = GetAssetBundle(assetBundleName);

				if (abRet == null)
				{
					Debug.LogError("Load asset bundle error " + assetBundleName);

					return null;
				}

				SyncLoadedAssetBundle loadedab = new SyncLoadedAssetBundle(abRet);
				m_SyncLoadedAssetBundles.Add(assetBundleName, loadedab);
			}
			else
			{
				SyncLoadedAssetBundle loadedab = m_SyncLoadedAssetBundles[assetBundleName];
				loadedab.m_ReferencedCount += 1;
				abRet = loadedab.m_AssetBundle;
			}

			return abRet;
		}
		#endregion 同步加载资源


		#region 卸载依赖包资源
		/// <summary>
		/// Releases one reference to the bundle, and when that frees it, releases one reference on
		/// each of its dependencies.
		/// </summary>
		public void UnLoadAssetBundle(string assetBundleName)
		{
			bool bCanUnloadDependence = UnLoadAssetBundleInternal(assetBundleName);

			// Dependencies are released only when the main bundle is really unloaded, which
			// mirrors the first-load-only dependency loading in LoadAssetBundleSync.
			if (bCanUnloadDependence)
			{
				UnLoadAssetBundleDependency(assetBundleName);
			}
		}

		/// <summary>
		/// Decrements the bundle's count and unloads it at zero, returning true only when it was
		/// removed. A name not in the registry is logged and returns false.
		/// </summary>
		bool UnLoadAssetBundleInternal(string assetBundleName)
		{
			if (m_SyncLoadedAssetBundles.ContainsKey(assetBundleName))
			{
				m_startTime = Time.realtimeSinceStartup;

				SyncLoadedAssetBundle loadedab = m_SyncLoadedAssetBundles[assetBundleName];
				loadedab.m_ReferencedCount -= 1;

				// Unload(false) frees the bundle data but keeps objects already loaded from it
				// alive. The check is for exactly zero, so a count that starts above the number of
				// loads never reaches it.
				if (loadedab.m_ReferencedCount == 0)
				{
					loadedab.m_AssetBundle.Unload(false);

					m_SyncLoadedAssetBundles.Remove(assetBundleName);

					return true;
				}
			}
			else
			{
				Debug.LogError("no AB " + assetBundleName + " while unload it");
			}

			return false;
		}

		/// <summary>
		/// Gives back one reference for each dependency of the bundle, reading the same manifest
		/// list used when loading.
		/// </summary>
		void UnLoadAssetBundleDependency(string assetBundleName)
		{
			string[] dependenceAssetBundleNames = m_AssetBundleManifestSync.GetAllDependencies(assetBundleName);
			m_isDependedce = true;

			for (int i = 0; i < dependenceAssetBundleNames.Length; ++i)
			{
				UnLoadAssetBundleInternal(dependenceAssetBundleNames[i]);
			}

			m_isDependedce = false;
		}

		/// <summary>
		/// Resolves the bundle from the asset name and unloads it, so it must pair with a load that
		/// used the same type and asset name.
		/// </summary>
		public void UnLoadAssetBundleByAssetName(string type, string assetName)
		{
			// 从包中查找资源对应包名，如果在包里没有，查找文件目录

			LoadAssets assetLoader = Global.GetAssetLoader();
			string assetBundleName = assetLoader.GetAssetBundleNameByAssetName(type, assetName);

			m_assetName = assetName;
			UnLoadAssetBundle(assetBundleName);
			m_assetName = string.Empty;
		}
		#endregion 卸载依赖包资源

		/// <summary>
		/// Downloads one bundle from the server into the local bundle folder. A failed request is
		/// only logged and leaves any existing local file in place.
		/// </summary>
		public IEnumerator DownLoadAssetBundleSync(string assetBundleName)
		{
			string platformFolderForAssetBundles = GetPlatformName();
			string assetBundlePath = rootPath + "/asset_bundle_compressed/AssetBundles/" + platformFolderForAssetBundles;
			string assetBundleUrl = baseUrl + platformFolderForAssetBundles + "/" + assetBundleName;

			WWW www_assetBundle = new WWW(assetBundleUrl);
			yield return www_assetBundle;

			if (string.IsNullOrEmpty(www_assetBundle.error))
			{
				SaveFileToLocalDisk(assetBundlePath, assetBundleName, www_assetBundle.bytes);
			}
			else
			{
				Debug.LogError("DownLoadAssetBundleSync " + assetBundleName + " Failed ! Error : " + www_assetBundle.error);
			}

			www_assetBundle.Dispose();
			www_assetBundle = null;
		}

		#region 加载 CSV
		/// <summary>
		/// Parses comma-separated text where the first non-empty line is the header and the next
		/// two non-empty lines are skipped. For "a,b\nx\ny\n1,2" the result is one row {a:"1",
		/// b:"2"}. Splitting is a plain comma split, so quoted commas are not supported.
		/// </summary>
		public static List<Dictionary<string, string>> loadCsvFromString(string data)
		{
			List<Dictionary<string, string>> dataDB = new List<Dictionary<string, string>>();

			// Carriage returns are stripped so CRLF files split cleanly and blank lines become
			// empty strings, which are skipped without advancing index.
			data = data.Replace("\r", string.Empty);
			string[] lines = data.Split(new char[] { '\n' });
			int index = 0;

			ArrayList colNames = new ArrayList();
			foreach (var lineStr in lines)
			{
				if (lineStr == string.Empty)
				{
					continue;
				}

				string[] vals = lineStr.Split(new char[] { ',' });
				Dictionary<string, string> _tmpDict = new Dictionary<string, string>();
				string lastColName = string.Empty;

				try
				{
					if (index == 0)
					{
						foreach (var _s in vals)
						{
							colNames.Add(_s);
						}
					}
					else if (index >= 3)
					{
						// A data row with more fields than header columns goes past colNames and
						// throws. A repeated header name throws on Add. Both are logged with the
						// row and rethrown.
						for (int i = 0; i < vals.Length; i++)
						{
							_tmpDict.Add(colNames[i].ToString(), vals[i]);
							lastColName = colNames[i].ToString();
						}
						dataDB.Add(_tmpDict);
					}
				}
				catch (Exception ex)
				{
					Debug.LogError("filename:" + filename + " line:" + lineStr + "LastColName:" + lastColName + " Exception:" + ex.ToString());

					throw ex;
				}

				index++;
			}

			return dataDB;
		}

		/// <summary>
		/// Loads the named CSV text asset, parses it and passes the rows to the callback. On a
		/// failed load it logs and returns without calling the callback.
		/// </summary>
		public void LoadCsvFromAssetBundle(string csvName, LoadCsvCallback callback)
		{
			string assetBundleName;
			TextAsset textAsset = Global.GetLoadAssetsSync().LoadAsset<TextAsset>(csvName, "csv", out assetBundleName);
			if (textAsset == null)
			{
				Debug.LogError("load csv " + csvName + " failed");
				return;
			}

			List<Dictionary<string, string>> DataDB = loadCsvFromString(textAsset.text);
			// The callback runs before the bundle is released; the rows are plain strings, so they
			// stay valid after the unload.
			callback(DataDB);

			// The bundle is released through AssetBundleManager rather than through this class's
			// UnLoadAssetBundle.
			AssetBundleManager.UnloadAssetBundle(assetBundleName);
		}

		#endregion 加载 CSV
		#region 安装后目录拷贝

		// 第一步 : 拷贝压缩后的 AB 资源
		IEnumerator CopyCompressedABToPersistentDataPath()
		{
			// Copies the bundles shipped in StreamingAssets into the persistent path when the
			// compressed folder is new or the version file under rootPath/alriza is absent. The
			// dictionary and version files are copied first, because the bundle list is read from
			// the copied version file.
			bool need_copy_ab = false;

			try
			{
				string assetBundlePathInternal = rootPath + "/asset_bundle_compressed";
				if (!Directory.Exists(assetBundlePathInternal))
				{
					need_copy_ab = true;
					Directory.CreateDirectory(assetBundlePathInternal);
				}
			}
			catch (Exception ex)
			{
				Debug.LogError("create /asset_bundle_compressed failed : " + ex.StackTrace);
			}

			// Reached only when the folder already existed, so a fresh install skips this check
			// and copies at once.
			if (!need_copy_ab)
			{
				try
				{
					string ab_version_file_path = rootPath + "/alriza/asset_bundle_version.txt";

					if (!File.Exists(ab_version_file_path))
					{
						need_copy_ab = true;
					}
				}
				catch (Exception ex)
				{
					Debug.LogError("create /asset_bundle_compressed failed : " + ex.StackTrace);
				}
			}


			// Each copy is awaited in turn, so the version file is on disk before
			// GetAllAssetBundleNamesInVersionFile reads it.
			if (need_copy_ab)
			{

				// 先拷贝压缩包
				string AB_path_in_StreamingAssets = Application.streamingAssetsPath + "/AssetBundles/" + GetPlatformName() + "/";
				string dic_file = AB_path_in_StreamingAssets + "dictionary_file.txt";

				string dic_file_dest_path = rootPath + "/alriza";

				yield return StartCoroutine(CopyFileFromStreamingAssetsFolder(dic_file, dic_file_dest_path, "dictionary_file.txt"));

				string version_file = AB_path_in_StreamingAssets + "asset_bundle_version.txt";

				string version_file_dest_path = rootPath + "/alriza";

				yield return StartCoroutine(CopyFileFromStreamingAssetsFolder(version_file, version_file_dest_path, "asset_bundle_version.txt"));

				// 拷贝压缩包里所有 AB
				foreach (string fileName in GetAllAssetBundleNamesInVersionFile())
				{
					// Names in the version file may hold subfolders, which SaveFileToLocalDisk
					// creates under the destination.
					string dest_path = rootPath + "/asset_bundle_compressed/AssetBundles/" + GetPlatformName();
					string src_file = AB_path_in_StreamingAssets + fileName;

					yield return StartCoroutine(CopyFileFromStreamingAssetsFolder(src_file, dest_path, fileName));
				}

				string version_file_dest_path_in_rootPath = rootPath + "/asset_bundle_compressed/AssetBundles/" + GetPlatformName();
				yield return StartCoroutine(CopyFileFromStreamingAssetsFolder(version_file, version_file_dest_path, "asset_bundle_version.txt"));
			}
		}

		/// <summary>
		/// 协程 : 实现文件拷贝
		/// </summary>
		/// <returns>The file from streaming assets folder.</returns>
		/// <param name="src_file">Source_file.</param>
		/// <param name="dest_path">Destination_path.</param>
		/// <param name="file_name">File_name.</param>
		IEnumerator CopyFileFromStreamingAssetsFolder(string src_file, string dest_path, string file_name)
		{
			// Reads the source through WWW, since StreamingAssets may not be reachable with plain
			// file IO on every platform. A failed read is logged and writes nothing.
			WWW www_ab = new WWW(src_file);
			yield return www_ab;
			if (string.IsNullOrEmpty(www_ab.error))
			{
				SaveFileToLocalDisk(dest_path, file_name, www_ab.bytes);
			}
			else
			{
				Debug.Log("正在解压资源！");
				Debug.LogError("CopyFileFromStreamingAssetsFolder Failed ! File Path " + dest_path);
			}
		}

		/// <summary>
		/// 解析 version 文件，获取其中所有 AB 名，以备拷贝 AB
		/// </summary>
		/// <returns>The all asset bundle names in version file.</returns>
		string[] GetAllAssetBundleNamesInVersionFile()
		{
			// Skips the first line, then takes the first comma field of every other line as a
			// bundle name. A line "ui.ab,123" gives "ui.ab". An IO error is logged and returns the
			// names gathered so far.
			string version_file_path = rootPath + "/alriza/asset_bundle_version.txt";
			List<string> asset_bundle_names = new List<string>();

			try
			{
				using (StreamReader sr = new StreamReader(version_file_path))
				{
					if (sr == null)
					{
						Debug.LogError("GetAllAssetBundleNamesInVersionFile open version file failed !");
					}
					else
					{
						// 读取第一行，丢掉
						string line = sr.ReadLine();

						// 读取其他行，获取资源名
						while (!sr.EndOfStream)
						{
							// A blank line adds an empty name, which then becomes a copy of the
							// folder path itself.
							line = sr.ReadLine();
							string[] fileStrings = line.Trim().Split(new char[] { ',' });
							asset_bundle_names.Add(fileStrings[0].Trim());
						}
					}

					sr.Close();
				}
			}
			catch (Exception ex)
			{
				Debug.LogError("GetAllAssetBundleNamesInVersionFile handle version file failed !" + ex);
			}

			string[] asset_bundle_names_array = asset_bundle_names.ToArray();

			return asset_bundle_names_array;
		}

		#endregion 安装后目录拷贝

		#region 线上资源更新相关
		/// <summary>
		/// 协程 : 实现玩家更新的版本比对
		/// </summary>
		/// <returns>The player update.</returns>
		IEnumerator CheckPlayerUpdate()
		{
			// Fetches the server version text and, if it is newer than the running player, sets
			// b_UpdatePlayer and fills the update fields. A request error only logs and leaves the
			// state unchanged.
			WWW www_json = new WWW("https://203.0.113.10/v1.0.0.0/version_json.txt");

			yield return www_json;

            if (!string.IsNullOrEmpty(www_json.error))
            {
                Debug.LogError("Get Player Update Version Json Failed !");

                yield break;
            }

            {
                string[] allPlayerVersionInfo = www_json.text.Split(new char[] { '\n' });

                // The file must split into exactly six lines on '\n', so a trailing newline makes
                // seven and counts as malformed.
                if (allPlayerVersionInfo.Length != 6)
                {
                    Debug.LogError("Something Wrong Happened in ServerVersionFile !");
                }
                else
                {
                    // Each line is "key,value" and only the part after the first comma is used;
                    // line index 3 holds the numeric version code.
                    VersionCode = allPlayerVersionInfo[3].Split(new char[] { ',' })[1].Trim();

                    string currentlyVersion = Application.version;
                    string[] curVersionCodes = currentlyVersion.Split(new char[] { '.' });
                    // A version "1.2.3" becomes 1*1000 + 2*100 + 3 = 1203. This needs at least
                    // three numeric parts, and a minor part of 10 or more overlaps the next major.
                    int curVersionCode = int.Parse(curVersionCodes[0].Trim()) * 1000 + int.Parse(curVersionCodes[1].Trim()) * 100 + int.Parse(curVersionCodes[2].Trim());

                    int serverVersionCode = int.Parse(VersionCode);

                    // For example, server 1204 against local 1203 sets the update flag. An equal
                    // or older code leaves every field but VersionCode empty.
                    if (serverVersionCode > curVersionCode)
                    {
                        Debug.Log("Need Update Player !");

                        b_UpdatePlayer = true;

                        PackageName = allPlayerVersionInfo[0].Split(new char[] { ',' })[1].Trim();
                        ApkName = allPlayerVersionInfo[1].Split(new char[] { ',' })[1].Trim();
                        VersionName = allPlayerVersionInfo[2].Split(new char[] { ',' })[1].Trim();
                        ForcedUpdate = allPlayerVersionInfo[4].Split(new char[] { ',' })[1].Trim();
                        PatchSize = allPlayerVersionInfo[5].Split(new char[] { ',' })[1].Trim();
                    }
                }
            }
		}
		#endregion

		#region 调试用函数

		/// <summary>
		/// 在 Unity Editor 模式下拷贝文件
		/// </summary>
		/// <returns><c>true</c>, if file in unity editor mode was copyed, <c>false</c> otherwise.</returns>
		/// <param name="src_file">Source_file.</param>
		/// <param name="dest_path">Destination_path.</param>
		/// <param name="file_name">File_name.</param>
		public static bool CopyFileInUnityEditorMode(string src_file, string dest_path, string file_name)
		{
			// Copies a file in editor mode, overwriting any existing target. It returns false when
			// the source is missing or the copy throws.
			try
			{
				if (!File.Exists(src_file))
				{
					return false;
				}

				// If creating the folder throws, that is only logged, and the copy below is still
				// tried and then fails on its own.
				if (!Directory.Exists(dest_path))
				{
					Directory.CreateDirectory(dest_path);
				}
			}
			catch (Exception ex)
			{
				Debug.LogError("CopyFileInUnityEditorMode Failed ! File Name : " + src_file + " Error : " + ex.StackTrace);
			}

			try
			{
				// The destination joins dest_path and file_name with '/', so file_name should not
				// start with a separator.
				File.Copy(src_file, dest_path + "/" + file_name, true);
				return true;
			}
			catch (Exception ex)
			{
				Debug.LogError("CopyFileInUnityEditorMode Failed ! File Name : " + src_file + " Error : " + ex.StackTrace);
			}

			return false;
		}
		#endregion 调试用函数

		#region 游戏运营模式接入测试
		/// <summary>
		/// Only writes two fixed log lines when LoadManifest starts.
		/// </summary>
		private void NotifyGameOPerationMode()
		{
			Debug.Log("已接入游久 SDK ！");
			Debug.Log("使用新阿里云服务器下载 AssetBundle ！");
		}

		#endregion 游戏运营模式接入测试
	}
}
