// Stand-in for Unity's AssetBundleManager sample scripts (AssetBundleManager, its load operations): real loading through the engine's AssetBundle, from the local bundle folder the game's loaders fill, else downloaded from BaseDownloadingURL.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssetBundles
{
	/// <summary>A loaded bundle and how many loads hold it.</summary>
	public class LoadedAssetBundle
	{
		public AssetBundle m_AssetBundle;
		public int m_ReferencedCount;

		public LoadedAssetBundle(AssetBundle assetBundle)
		{
			m_AssetBundle = assetBundle;
			m_ReferencedCount = 1;
		}
	}
}

/// <summary>Found by tag on the game's loader object; everything the game uses is static. The callers are in namespace Game
/// without "using AssetBundles", so these types are global; namespace AssetBundles holds LoadedAssetBundle.</summary>
public class AssetBundleManager : MonoBehaviour
{
	/// <summary>URL of the bundle folder (ends with '/'); a bundle is downloaded from BaseDownloadingURL + bundle name.</summary>
	public static string BaseDownloadingURL = string.Empty;

	/// <summary>The manifest (bundle dependencies); the game's sync loader sets it too.</summary>
	public static AssetBundleManifest AssetBundleManifestObject;

	static readonly Dictionary<string, AssetBundles.LoadedAssetBundle> s_Loaded = new Dictionary<string, AssetBundles.LoadedAssetBundle>();
	static readonly Dictionary<string, WWW> s_Downloading = new Dictionary<string, WWW>();
	static readonly Dictionary<string, string> s_Errors = new Dictionary<string, string>();
	static readonly Dictionary<string, string[]> s_Dependencies = new Dictionary<string, string[]>();

	/// <summary>Folder the game's loaders keep bundles in: persistentDataPath/asset_bundle_compressed/AssetBundles/&lt;platform&gt;/.</summary>
	public static string LocalAssetBundleFolder
	{
		get { return Application.persistentDataPath + "/asset_bundle_compressed/AssetBundles/" + PlatformFolder(Application.platform) + "/"; }
	}

	/// <summary>Bundle folder name of a platform, as the game's loaders name it.</summary>
	static string PlatformFolder(RuntimePlatform platform)
	{
		switch (platform)
		{
			case RuntimePlatform.IPhonePlayer: return "iOS";
			case RuntimePlatform.WindowsPlayer: case RuntimePlatform.WindowsEditor: return "Windows";
			case RuntimePlatform.OSXPlayer: case RuntimePlatform.OSXEditor: return "OSX";
			default: return "Android";
		}
	}

	/// <summary>Starts loading bundle (and its dependencies) and returns an operation to yield on; GetAsset gives the asset afterwards.</summary>
	public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, System.Type type)
	{
		if (string.IsNullOrEmpty(assetBundleName)) return null;
		LoadAssetBundle(assetBundleName);
		return new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type);
	}

	/// <summary>Loads (or adds a reference to) a bundle and its dependencies.</summary>
	public static void LoadAssetBundle(string assetBundleName)
	{
		LoadAssetBundleInternal(assetBundleName);
		if (AssetBundleManifestObject == null) return;
		string[] deps = AssetBundleManifestObject.GetAllDependencies(assetBundleName);
		s_Dependencies[assetBundleName] = deps;
		foreach (string dep in deps) LoadAssetBundleInternal(dep);
	}

	static void LoadAssetBundleInternal(string name)
	{
		AssetBundles.LoadedAssetBundle loaded;
		if (s_Loaded.TryGetValue(name, out loaded)) { loaded.m_ReferencedCount++; return; }
		if (s_Downloading.ContainsKey(name)) return;
		s_Errors.Remove(name);
		string path = LocalAssetBundleFolder + name;
		if (System.IO.File.Exists(path))
		{
			Add(name, System.IO.File.ReadAllBytes(path));
			return;
		}
		if (string.IsNullOrEmpty(BaseDownloadingURL)) { s_Errors[name] = "no local file " + path + " and no BaseDownloadingURL"; return; }
		s_Downloading[name] = new WWW(BaseDownloadingURL + name);
	}

	static void Add(string name, byte[] bytes)
	{
		AssetBundle ab = AssetBundle.CreateFromMemoryImmediate(bytes);
		if (ab == null) s_Errors[name] = "not an asset bundle: " + name;
		else s_Loaded[name] = new AssetBundles.LoadedAssetBundle(ab);
	}

	/// <summary>Moves finished downloads into the loaded set (called while operations are waited on).</summary>
	public static void Tick()
	{
		if (s_Downloading.Count == 0) return;
		List<string> done = new List<string>();
		foreach (KeyValuePair<string, WWW> kv in s_Downloading)
		{
			if (!kv.Value.isDone) continue;
			done.Add(kv.Key);
			if (!string.IsNullOrEmpty(kv.Value.error)) s_Errors[kv.Key] = kv.Value.error;
			else Add(kv.Key, kv.Value.bytes);
			kv.Value.Dispose();
		}
		foreach (string name in done) s_Downloading.Remove(name);
	}

	void Update() { Tick(); }

	/// <summary>The bundle once it and its dependencies are loaded; null while loading; error set when it failed.</summary>
	public static AssetBundles.LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
	{
		if (s_Errors.TryGetValue(assetBundleName, out error)) return null;
		AssetBundles.LoadedAssetBundle bundle;
		if (!s_Loaded.TryGetValue(assetBundleName, out bundle)) return null;
		string[] deps;
		if (s_Dependencies.TryGetValue(assetBundleName, out deps))
		{
			foreach (string dep in deps)
			{
				if (s_Errors.TryGetValue(dep, out error)) return bundle;
				if (!s_Loaded.ContainsKey(dep)) return null;
			}
		}
		return bundle;
	}

	/// <summary>Drops one reference to the bundle and its dependencies; a bundle nobody holds is unloaded. Unknown names are ignored.</summary>
	public static void UnloadAssetBundle(string assetBundleName)
	{
		if (string.IsNullOrEmpty(assetBundleName)) return;
		UnloadAssetBundleInternal(assetBundleName);
		string[] deps;
		if (s_Dependencies.TryGetValue(assetBundleName, out deps))
		{
			foreach (string dep in deps) UnloadAssetBundleInternal(dep);
			s_Dependencies.Remove(assetBundleName);
		}
	}

	static void UnloadAssetBundleInternal(string name)
	{
		s_Errors.Remove(name);
		AssetBundles.LoadedAssetBundle bundle;
		if (!s_Loaded.TryGetValue(name, out bundle)) return;
		if (--bundle.m_ReferencedCount > 0) return;
		bundle.m_AssetBundle.Unload(false);
		s_Loaded.Remove(name);
	}
}

/// <summary>Something to wait on with yield return StartCoroutine(op): the enumerator runs until the load is done.</summary>
public abstract class AssetBundleLoadOperation : IEnumerator
{
	public object Current { get { return null; } }

	public bool MoveNext()
	{
		AssetBundleManager.Tick();
		Update();
		return !IsDone();
	}

	public void Reset() { }

	/// <summary>Advances the load; false once there is nothing more to do.</summary>
	public abstract bool Update();
	public abstract bool IsDone();
}

public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
{
	public abstract T GetAsset<T>() where T : Object;
}

public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
{
	protected string m_AssetBundleName;
	protected string m_AssetName;
	protected System.Type m_Type;
	protected string m_DownloadingError;
	protected Object m_Asset;
	bool m_Done;

	public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, System.Type type)
	{
		m_AssetBundleName = bundleName;
		m_AssetName = assetName;
		m_Type = type;
	}

	public string Error { get { return m_DownloadingError; } }

	public override T GetAsset<T>() { return m_Asset as T; }

	public override bool Update()
	{
		if (m_Done) return false;
		AssetBundles.LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
		if (m_DownloadingError != null)
		{
			Debug.LogError(m_DownloadingError);
			m_Done = true;
			return false;
		}
		if (bundle == null) return true;
		Object asset = string.IsNullOrEmpty(m_AssetName) ? null : bundle.m_AssetBundle.LoadAsset(m_AssetName);
		if (asset != null && m_Type != null && !m_Type.IsInstanceOfType(asset)) asset = null;
		m_Asset = asset;
		m_Done = true;
		return false;
	}

	public override bool IsDone() { return m_Done; }
}
