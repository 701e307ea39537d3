// Own missing class, written from its callers (LoadAssets, LoadAssetsSync): the asset-bundle loader base.
using System.Collections;
using System.IO;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Base of LoadAssets and LoadAssetsSync. Initialize fetches the bundle manifest into
	/// AssetBundleManager; m_GetManifestError tells the subclass that it failed.
	/// </summary>
	public class BaseLoader : MonoBehaviour
	{
		public bool m_GetManifestError = false;

		/// <summary>
		/// Keeps the loader object across scene loads (later scenes find it by its tag), then
		/// downloads the manifest, the bundle named after the platform folder, from
		/// AssetBundleManager.BaseDownloadingURL. An already loaded manifest is reused.
		/// </summary>
		public IEnumerator Initialize()
		{
			DontDestroyOnLoad(gameObject);
			m_GetManifestError = false;

			// One frame, so that every Start of the first scene has run: the download scene sets
			// BaseDownloadingURL in its Start.
			yield return null;

			if (AssetBundleManager.AssetBundleManifestObject != null)
			{
				yield break;
			}

			string platform = GetPlatformFolderForAssetBundles(Application.platform);
			if (string.IsNullOrEmpty(AssetBundleManager.BaseDownloadingURL) || string.IsNullOrEmpty(platform))
			{
				Debug.LogError("no asset bundle url or platform folder, can not get manifest");
				m_GetManifestError = true;
				yield break;
			}

			string manifestUrl = AssetBundleManager.BaseDownloadingURL + platform;
			WWW www = new WWW(manifestUrl);
			yield return www;

			if (!string.IsNullOrEmpty(www.error))
			{
				Debug.LogError("download manifest from " + manifestUrl + " error " + www.error);
				m_GetManifestError = true;
				www.Dispose();
				yield break;
			}

			AssetBundle bundle = AssetBundle.CreateFromMemoryImmediate(www.bytes);
			www.Dispose();
			AssetBundleManifest manifest = null;
			if (bundle != null)
			{
				manifest = bundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
			}
			if (manifest == null)
			{
				Debug.LogError("no AssetBundleManifest in " + manifestUrl);
				m_GetManifestError = true;
				yield break;
			}
			AssetBundleManager.AssetBundleManifestObject = manifest;
		}

		/// <summary>
		/// Loads one asset of a bundle and instantiates it when it is a GameObject.
		/// </summary>
		public IEnumerator Load(string assetBundleName, string assetName)
		{
			AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(GameObject));
			if (request == null)
			{
				yield break;
			}
			yield return StartCoroutine(request);

			GameObject prefab = request.GetAsset<GameObject>();
			if (prefab != null)
			{
				GameObject.Instantiate(prefab);
			}
		}

		/// <summary>
		/// Loads one asset of a bundle without instantiating it. With no asset name the bundle
		/// file is only downloaded into the local cache that LoadAssetsSync reads
		/// (persistentDataPath/asset_bundle_compressed/AssetBundles/platform/bundle).
		/// </summary>
		public IEnumerator LoadAssetWithoutInstantiate(string assetBundleName, string assetName)
		{
			if (string.IsNullOrEmpty(assetName))
			{
				string platform = GetPlatformFolderForAssetBundles(Application.platform);
				string url = AssetBundleManager.BaseDownloadingURL + assetBundleName;
				WWW www = new WWW(url);
				yield return www;
				if (!string.IsNullOrEmpty(www.error))
				{
					Debug.LogError("download asset bundle " + url + " error " + www.error);
				}
				else
				{
					string path = Application.persistentDataPath + "/asset_bundle_compressed/AssetBundles/" + platform + "/" + assetBundleName;
					try
					{
						Directory.CreateDirectory(Path.GetDirectoryName(path));
						File.WriteAllBytes(path, www.bytes);
					}
					catch (System.Exception ex)
					{
						Debug.LogError("save asset bundle " + path + " failed: " + ex);
					}
				}
				www.Dispose();
				yield break;
			}

			AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(Object));
			if (request == null)
			{
				yield break;
			}
			yield return StartCoroutine(request);
		}

		/// <summary>
		/// Folder (and manifest) name of the bundles built for a platform; null for a platform
		/// with no bundles.
		/// </summary>
		public static string GetPlatformFolderForAssetBundles(RuntimePlatform platform)
		{
			switch (platform)
			{
				case RuntimePlatform.Android:
					return "Android";
				case RuntimePlatform.IPhonePlayer:
					return "iOS";
				case RuntimePlatform.WindowsPlayer:
				case RuntimePlatform.WindowsEditor:
					return "Windows";
				case RuntimePlatform.OSXPlayer:
				case RuntimePlatform.OSXEditor:
					return "OSX";
				default:
					return null;
			}
		}
	}

	/// <summary>
	/// Caller data handed back to a LoadResourcesAsyncCallback; the callback casts it to the
	/// subclass it passed.
	/// </summary>
	public class LoadAssetParamBase
	{
	}

	/// <summary>
	/// Carries the object whose sprite the loaded texture is put on.
	/// </summary>
	public class LoadAssetParamGo : LoadAssetParamBase
	{
		public GameObject spriteRender;

		public LoadAssetParamGo(GameObject go)
		{
			spriteRender = go;
		}
	}

	/// <summary>
	/// Carries the name under which the loaded prefab is cached.
	/// </summary>
	public class LoadAssetParam : LoadAssetParamBase
	{
		public string particleName;

		public LoadAssetParam(string name)
		{
			particleName = name;
		}
	}

	/// <summary>
	/// Carries the callback to run once a whole list has loaded.
	/// </summary>
	public class LoadAssetParamNameList : LoadAssetParamBase
	{
		public LACallBack cb;

		public LoadAssetParamNameList(LACallBack callback)
		{
			cb = callback;
		}
	}
}
