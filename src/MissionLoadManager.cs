/*
 * Loads everything a mission needs before play (the arena prefab, hero and enemy models, effects
 * and audio) and raises MinigameSceneController.readyRatio as each part finishes.
 * LoadMissionAssets resets shared state, then starts four coroutines for the arena, heroes,
 * mission assets and audio. They run side by side and order themselves through boolean flags in
 * the fields: entity pooling waits for the arena, and audio waits for both asset loaders. Each
 * loader queues enumerators into shared wait and pool lists and then runs them one at a time. The
 * same code predownloads maps into hidden arenas, either from BackgroundDownloadAllMissions or
 * when LoadMissionAssets gets no arena parent; in that mode instances, pooling and lightmaps are
 * skipped and everything is torn down afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TaltaDor;
using TaltaDor.DataModel;
using TaltaDor.Matchmaking;
using TaltaDor.Profile;

/// <summary>
/// Manager for loading all required assets for a mission into memory.
/// 
/// Responsible for Calculating the ready state as game objects are loaded.
/// </summary>
public class MissionLoadManager : Singleton<MissionLoadManager>
{
	/// <summary>
	/// Share of readyRatio each of the four loaders adds. The arena adds it in one step; the others
	/// split it across their wait list. A multiplayer load whose lists are all non-empty adds 4 ×
	/// 0.1 = 0.4, and a story-mode load adds 4 × 0.225 = 0.9.
	/// </summary>
	private const float multiplayerReadyIncrement = 0.1f;
	private const float storyModeReadyIncrement = 0.225f;

	/// <summary>
	/// Raised by a loader that fails, such as an unknown map or fewer pooled copies than requested.
	/// The main load loop stops on it and halts every loader. It is reset at the start of each
	/// LoadMissionAssets call.
	/// </summary>
	public bool loadingError { get; private set; }

    /// <summary>
    /// PlayerPrefs key holding the season id whose maps were last fully predownloaded.
    /// </summary>
    const string lastSeasonDownloaded = "lastSeasonDownloaded";

	/// <summary>
	/// Completion flags the loader coroutines set and poll each frame to order themselves.
	/// LoadMissionAssets clears them before each load.
	/// </summary>
	bool loadedArena = false, loadedAudio = false, loadedHeroes = false, pooledHeroEntities = false;
	bool loadedMissionAssets = false, pooledMissionEntities = false;
	bool debugLogging = false;

	/// <summary>
	/// Coroutines this manager has started and may need to stop, either on a live load or on an
	/// error; also holds the arena loader of a running background download.
	/// </summary>
	List<IEnumerator> loadingCoroutines = new List<IEnumerator>();
	/// <summary>
	/// Queues filled during a load. Wait lists hold bundle and effect loads that run before the
	/// matching loaded flag is set; pool lists hold entity pooling that runs only after the arena
	/// has loaded.
	/// </summary>
	List<IEnumerator> heroWaitList, heroPoolList, missionWaitList, missionPoolList;
	string missionId;
	TaltaDor.DataModel.Mission mission;
	private PrefabProxy arenaParent;

	/// <summary>
	/// Instance counts per enemy skin, destructible and interactive id, given by the caller. Keys
	/// decide what is preloaded and values decide how many copies are pooled; all three are set to
	/// null when a load ends.
	/// </summary>
	Dictionary<string, int> enemyPreloadCounts, destructiblePreloadCounts, interactivePreloadCounts;
	List<PrefabProxy> audioProxyList;

	/// <summary>
	/// Set once the background download has finished, was skipped, or was cancelled by a live load;
	/// while it is true, BackgroundDownloadAllMissions does nothing.
	/// </summary>
	private bool completedBackgroundDownloading;
	/// <summary>
	/// True while loading in predownload mode, where only bundles and the arena are fetched and no
	/// instances, pools or lightmaps are made; most loaders read it.
	/// </summary>
	private bool backgroundDownloading;
    private IEnumerator backgroundDownloadProcess;

	private float readyIncrement;
	
	/// <summary>
	/// Starts predownloading the current season's maps. If predownload is off in AppConfig, or
	/// PlayerPrefs already records this season id, it only marks the download as complete.
	/// </summary>
	public void BackgroundDownloadAllMissions()
	{
        if (!AppConfig.useMissionPredownload)
        {
            completedBackgroundDownloading = true;
        }

        if (PlayerPrefs.HasKey(lastSeasonDownloaded) && PlayerPrefs.GetString(lastSeasonDownloaded) == Season.Current.SeasonId)
        {
            Log.Debug("Skipping background mission downloading, client reports already downloaded for {0}", Season.Current.SeasonId);
            completedBackgroundDownloading = true;
        }

		// This is also true after an earlier run finished or a live load cancelled one, so
		// repeated calls never start a second download.
		if (completedBackgroundDownloading)
		{
			return;
		}

        // The enumerator is kept in a field so LoadMissionAssets can stop it.
        backgroundDownloading = true;
        backgroundDownloadProcess = InternalBackgroundDownloadAllMissions();
        StartCoroutine(backgroundDownloadProcess);
	}

    private IEnumerator InternalBackgroundDownloadAllMissions()
    {
        var database = Model.Instance;

        var allPlanets = new List<PlanetId>();
        var season = Season.Current;
        long now = TimeUtility.ServerTs;
        // The current season's planets are used only when the season is not the "default" one, has
        // a planet list, and the server time lies in [StartTime, EndTime). Otherwise the
        // defaultPlanets setting is used.
        if (season.SeasonId != "default" && season.PlanetIds != null && season.StartTime <= now && season.EndTime > now)
        {
            foreach (var planetId in season.PlanetIds)
            {
                allPlanets.Add(planetId);
            }
        }
        else
        {
            foreach (var planetId in database.GetStringArraySetting(Model.Setting.defaultPlanets))
            {
                allPlanets.Add(planetId);
            }
        }

        var allMaps = new HashSet<string>();
        // Only the first three planets are considered. Missions that share a map add it once
        // because allMaps is a set, so each map is downloaded a single time.
        for (int i = 0; i < 3 && i < allPlanets.Count; i++)
        {
            var planet = allPlanets[i];

            foreach (var mission in database.Missions.Values)
            {
                if ((PlanetId)mission.PlanetId == planet)
                {
                    allMaps.Add(mission.MapId);
                }
            }
        }


        foreach(var mapId in allMaps)
        {
            float mapDownloadStartTime = Time.realtimeSinceStartup;
            Log.Debug("Background downloading map {0}", mapId);
            
            // Each map loads into a new empty object with a PrefabProxy, and the shared
            // arenaParent field points at it while LoadArena runs.
            var arenaObject = new GameObject("arena - BackgroundDownload - " + mapId);

            // Hide arena objects
            arenaObject.transform.position = new Vector3(-99999999f, 99999999, -99999999f);
            arenaParent = arenaObject.AddComponent<PrefabProxy>();
            // This is run one map at a time, and each hidden arena is destroyed before the next
            // one is created. The arenaParent field is shared, so only one map can use it at a
            // time. The loader is listed so that a live load stops it with the download.
            var arenaLoader = LoadArena(mapId);
            loadingCoroutines.Add(arenaLoader);
            // Waits for the arena to finish. A missing map only raises loadingError, and the loop
            // goes on to the next map.
            yield return StartCoroutine(arenaLoader);
            loadingCoroutines.Remove(arenaLoader);

            GameObject.Destroy(arenaParent.gameObject);
            arenaParent = null;
            Log.Debug("Finished downloading map {0} in {1}s", mapId, Time.realtimeSinceStartup - mapDownloadStartTime);
        }

        // Reached only after every map is done. A download stopped by a live load never writes the
        // season key, so a later call retries it.
        completedBackgroundDownloading = true;
        PlayerPrefs.SetString(lastSeasonDownloaded, Season.Current.SeasonId);
    }

    /// <summary>
    /// Main entry point, run as a coroutine by the caller; it loads one mission and ends when all
    /// four loaders finish or an error stops them. Passing no arena parent runs it in predownload
    /// mode into a hidden arena that is destroyed afterwards. The optional dictionaries give enemy,
    /// destructible and interactive instance counts, and a null one is treated as empty.
    /// </summary>
    public IEnumerator LoadMissionAssets(string _missionId,
                                         GameSessionType gameType,
                                         PrefabProxy _arenaParent = null,
                                         Dictionary<string, int> _enemies = null,
                                         Dictionary<string, int> _destructibles = null,
                                         Dictionary<string, int> _interactives = null)
    {
        loadingError = false;

        bool newRequestIsBackgroundDownloading = _arenaParent == null;
        // A live load takes priority over an unfinished background download. It marks the download
        // complete and stops both its coroutine and any arena loader that download started.
        if (!newRequestIsBackgroundDownloading && !this.completedBackgroundDownloading)
        {
            Log.Debug("Canceling background downloading process to load live mission: {0}", _missionId);
            completedBackgroundDownloading = true;
            if (this.backgroundDownloadProcess != null) {
                StopCoroutine(backgroundDownloadProcess);
            }
            foreach (var coroutine in loadingCoroutines)
            {
                StopCoroutine(coroutine);
            }
            loadingCoroutines.Clear();
        }

        // This runs before backgroundDownloading is reassigned. If the flag is still set from a
        // background download, the hidden arena that download was using is destroyed along with
        // the old pools.
        DestroyPreloadPools();

        this.backgroundDownloading = newRequestIsBackgroundDownloading;

        this.readyIncrement = gameType == GameSessionType.StoryMode ? storyModeReadyIncrement : multiplayerReadyIncrement;

        missionId = _missionId;

        arenaParent = _arenaParent;

        enemyPreloadCounts = _enemies != null ? _enemies : new Dictionary<string, int>();
        destructiblePreloadCounts = _destructibles != null ? _destructibles : new Dictionary<string, int>();
        interactivePreloadCounts = _interactives != null ? _interactives : new Dictionary<string, int>();

        // Predownload mode builds its own hidden arena to load into, the same way the background
        // download does.
        if (arenaParent == null)
        {
            var arenaObject = new GameObject("arena - BackgroundDownload - " + missionId);

            // Hide arena objects
            arenaObject.transform.position = new Vector3(-99999999f, 99999999, -99999999f);
            arenaParent = arenaObject.AddComponent<PrefabProxy>();
        }

        loadedArena = false;
        loadedAudio = false;
        loadedHeroes = false;
        pooledHeroEntities = false;
        loadedMissionAssets = false;
        pooledMissionEntities = false;

        heroWaitList = new List<IEnumerator>();
		heroPoolList = new List<IEnumerator>();
		missionWaitList = new List<IEnumerator>();
		missionPoolList = new List<IEnumerator>();

		// An unknown mission ends the load here, without starting any loader and without setting
		// loadingError.
		if (!TaltaDor.DataModel.Mission.getDefinition(missionId, gameType, out mission))
        {
            Log.Error("LoadMissionAssets: Failed to find mission {0}", missionId);
            yield break;
        }

		float startLoadTime = Time.realtimeSinceStartup;

		// All four loaders start in the same frame. Their finishing order comes from the flags,
		// not from the order they are added here.
		loadingCoroutines.Add(LoadArena(mission.MapId));
		loadingCoroutines.Add(LoadHeroes());
		loadingCoroutines.Add(LoadMissionAssets(gameType));
		loadingCoroutines.Add(LoadAudio());

		foreach (var coroutine in loadingCoroutines)
		{
			StartCoroutine(coroutine);
		}

		// Waits one frame per pass until the arena, audio and both entity pools are done.
		// loadedHeroes and loadedMissionAssets are implied, because audio waits for them; an error
		// ends the wait early.
		while ((!loadedArena || !loadedAudio || !pooledHeroEntities || !pooledMissionEntities) && !loadingError)
		{
            yield return 0;
		}

		if (loadingError)
        {
			// Stopping every loader also ends those still waiting on flags such as loadedArena,
			// which a failure can leave unset.
			foreach (var coroutine in loadingCoroutines)
			{
				StopCoroutine(coroutine);
			}

            Log.Warning("MV2 Game - mission {0} asset load aborted due to loading error", missionId);
        }
        else
        {
            Log.Debug("MV2 Game - {1} assets Loaded in {0}s", Time.realtimeSinceStartup - startLoadTime, missionId);
        }

		loadingCoroutines.Clear();

		// A predownload keeps nothing: pools, audio proxies and the hidden arena are destroyed
		// once loading ends.
		if (backgroundDownloading)
		{
			DestroyPreloadPools();
		}

		// These are dropped only now because PreCreateMissionEntities and the mission loader read
		// the dictionaries while loading.
		enemyPreloadCounts = null;
		destructiblePreloadCounts = null;
		interactivePreloadCounts = null;
	}

	/// <summary>
	/// External entry point to LoadArena that loads the map into the given arena parent.
	/// </summary>
	public IEnumerator LoadArena(string mapId, PrefabProxy _arenaParent)
	{
		arenaParent = _arenaParent;
		yield return StartCoroutine(LoadArena(mapId));
	}
	
    /// <summary>
    /// Loads the map's environment prefab into arenaParent, which the caller must have set. After
    /// the prefab loads it adds one readyIncrement to readyRatio and sets loadedArena, which the
    /// hero, mission-entity and audio loaders wait on. A map missing from the model raises
    /// loadingError and leaves loadedArena false.
    /// </summary>
    private IEnumerator LoadArena(string mapId)
    {
		arenaParent.AsyncLoadingMode = BaseProxy<GameObject>.AllowAsync.Always;
        Log.Info("LoadArena - mission.MapId:{0}", mapId);
        MissionMap map;
        if (!Model.Instance.Maps.TryGetValue(mapId, out map))
        {
            Log.Error("LoadArena: Failed to find map {0}", mapId);
            loadingError = true;
            yield break;
        }
        Log.Info("LoadArena - map.MapAsset:{0}", map.MapAsset);
        // The asset path is built from the map's MapAsset; a MapAsset of "Cave", for example,
        // gives "Assets/Asset Bundles/Environments/Cave.prefab".
        arenaParent.ChangeAsset("Assets/Asset Bundles/Environments/" + map.MapAsset + ".prefab");
        yield return StartCoroutine(arenaParent.WaitForLoad());

		if (debugLogging)
		{
			Log.Debug("MV2 Game - Arena Loaded");
		}

		MinigameSceneController.readyRatio += readyIncrement;

        // A predownload stops here, before lightmaps are applied, because its hidden arena is
        // discarded afterwards.
        if (backgroundDownloading)
        {
            if (debugLogging)
            {
                Log.Debug("MV2 Game - mission {0} arena assets preloaded", missionId);
            }

            loadedArena = true;
            yield break;
        }

        // Lightmaps are applied only when the loaded arena contains a LightmapProxy.
        var lightmap = arenaParent.GetComponentInChildren<LightmapProxy>();
        if(lightmap != null)
        {
            Log.Info("LoadArena - has lightmap");
            LightmapProxy.ApplyLightmaps(lightmap.gameObject);
        }
        loadedArena = true;
		if (debugLogging)
		{
			Log.Debug("MV2 Game - mission {0} arena assets ready for gameplay", missionId);
		}
    }

	/// <summary>
	/// Queues and runs every hero-side load: default and status-effect VFX, the match's squads, and
	/// the bot squads that fill it to four. Wait-list items run one after another, and each adds
	/// readyIncrement divided by their count to readyRatio; with 20 items and 0.1, each adds 0.005.
	/// Pooling starts only once the arena has loaded.
	/// </summary>
	IEnumerator LoadHeroes()
	{
        // A predownload loads no hero assets and just reports both hero flags as done.
        if (backgroundDownloading)
        {
            loadedHeroes = true;
            pooledHeroEntities = true;
            yield break;
        }

        InitializeDefaultGenericVfx();
		
        var matchResult = SessionManager.Instance.CurrGameTokenResponse;

		// HACK:
		// As of SF10, the player is no longer required to have 4 active character suits.  (at some point in the future, we can deal with characters locking down, but not yet)
		// The matchmaking code does not always send down 4 entries to us in `matchResult.Squads` (because we don't have 4 player-controlled heroes).
		// the following code gives the bot_squad-processing a watchdog-timeout to prevent a deadlock
		if(mission.MaximumBots > 0 && matchResult != null && matchResult.Squads != null && matchResult.Squads.Count < 4)
		{
			// Waits at most two seconds of real time for GameManager's bot squads. If they are
			// still null after that, LoadSquads loads no bots.
			float startWaitTime = Time.realtimeSinceStartup;
			while(Singleton<GameManager>.Instance.botSquads == null && Time.realtimeSinceStartup - startWaitTime < 2)
			{
				yield return 0;
			}
		}
        // Fills heroWaitList and heroPoolList, adding to the VFX loads already queued just above.
        LoadSquads();

		foreach (var enumer in heroWaitList)
		{
			yield return StartCoroutine(enumer);
			MinigameSceneController.readyRatio += readyIncrement / heroWaitList.Count;
		}
		loadedHeroes = true;
		if (debugLogging)
		{
			Log.Debug("MV2 Game - {0} hero assets loaded", heroWaitList.Count);
		}
		heroWaitList.Clear();

        if (backgroundDownloading)
        {
            pooledHeroEntities = true;
            heroPoolList.Clear();
            yield break;
        }


		// it is necessary to create pre-pooled nodes while the arena is disabled, since shader compiling
		// gets deferred (which makes the initial startup process even longer).

		while (!loadedArena)
		{
			yield return 0;
		}

		foreach (var enumer in heroPoolList)
		{
			yield return StartCoroutine(enumer);
		}
		pooledHeroEntities = true;
		if (debugLogging)
		{
			Log.Debug("MV2 Game - {0} hero assets pooled", heroPoolList.Count);
		}
		heroPoolList.Clear();
	}

    /// <summary>
    /// Queues the default generic VFX for five actions with fixed preload counts of 12, 12, 5, 10
    /// and 5. It then queues each status effect's VFX and optional negative VFX with 5 copies each,
    /// keyed by the lowercased effect type name plus "_negative" for the negative one; a type that
    /// prints as "Burn" registers "burn" and "burn_negative".
    /// </summary>
    private void InitializeDefaultGenericVfx()
    {
        LoadDefaultGenericVfx(GenericVfxManager.DamageAction, 12);
        LoadDefaultGenericVfx(GenericVfxManager.DefeatAction, 12);
        LoadDefaultGenericVfx(GenericVfxManager.KnockbackAction, 5);
        LoadDefaultGenericVfx(GenericVfxManager.SwapInAction, 10);
        LoadDefaultGenericVfx(GenericVfxManager.SwapOutAction, 5);

        foreach (var effect in Model.Instance.StatusEffectVfx.Values)
        {
            LoadStatusEffectVfx(effect.EffectType.ToString().ToLower(), effect.EffectVfx, 5);
            if (!string.IsNullOrEmpty(effect.NegativeVfx))
            {
                LoadStatusEffectVfx(string.Format("{0}_negative", effect.EffectType.ToString().ToLower()), effect.NegativeVfx, 5);
            }
        }
    }
    
    /// <summary>
    /// Loads the shared package for one action from the Generic folder and registers it as that
    /// action's default; a baseId of "hit" becomes "Generic/default_hit_fx_package". If no new
    /// proxy comes back, an existing instance proxy for that path is used. The action is left
    /// unregistered only when both are missing.
    /// </summary>
    private void LoadDefaultGenericVfx(string baseId, int numPreloaded)
    {
        var numToLoad = numPreloaded;
        // In predownload mode the request asks for zero preloaded instances.
        if (this.backgroundDownloading)
        {
            numToLoad = 0;
        }

        var prefabName = CreateDefaultGenericVfxId(baseId);
        if (string.IsNullOrEmpty(prefabName))
        {
            Log.Warning("Can't load generic vfx since prefabName is invalid (baseId='{0}')", baseId == null ? "null" : baseId);
            return;
        }
        var partialPath = string.Format("Generic/{0}", prefabName);
        var proxy = SpecialEffectManager.Instance.LoadEffectAssetWithPartialPath(partialPath, numToLoad);
        if (proxy == null)
        {
            proxy = SpecialEffectManager.Instance.GetInstanceProxy(partialPath);
            if (proxy == null)
            {
                Log.Warning("No instance proxy for {0}", partialPath);
                return;
            }
        }
        GenericVfxManager.Instance.RegisterDefaultVfxForAction(baseId, proxy);
        heroWaitList.Add(proxy.WaitForLoad());
    }
    
    /// <summary>
    /// Uses the same lookup and fallback as LoadDefaultGenericVfx, but the prefab path comes
    /// straight from the model. The effect is registered under the default suit id for the given
    /// effect type.
    /// </summary>
    private void LoadStatusEffectVfx(string effectType, string prefabPath, int numPreloaded)
    {
        Log.Debug("Loading status effect vfx {0} - {1}", effectType, prefabPath);
        var numToLoad = numPreloaded;
        if (this.backgroundDownloading)
        {
            numToLoad = 0;
        }

        var proxy = SpecialEffectManager.Instance.LoadEffectAssetWithPartialPath(prefabPath, numToLoad);
        if (proxy == null)
        {
            proxy = SpecialEffectManager.Instance.GetInstanceProxy(prefabPath);
            if (proxy == null)
            {
                Log.Warning("No instance proxy for {0}", prefabPath);
                return;
            }
        }
        GenericVfxManager.Instance.RegisterVfxForAction(GenericVfxManager.DefaultSuitId, effectType, proxy, prefabPath);
        heroWaitList.Add(proxy.WaitForLoad());
    }

    /// <summary>
    /// Returns an empty string for a null or empty id, and LoadDefaultGenericVfx treats that as
    /// invalid.
    /// </summary>
    private string CreateDefaultGenericVfxId(string baseId)
    {
        if (string.IsNullOrEmpty(baseId))
        {
            return string.Empty;
        }
        return string.Format("default_{0}_fx_package", baseId);
    }

    /// <summary>
    /// Queues character loads for the current game token response. With no response, nothing is
    /// loaded, not even bots.
    /// </summary>
    void LoadSquads()
    {
        var match = SessionManager.Instance.CurrGameTokenResponse;
        if (match == null)
        {
            return;
        }
        if (match.Squads == null)
        {
            // SP/Story Mode: Player squads are not specified in the payout, so use profile and original
            // bot squad data.
            var profile = SessionManager.Instance.UserProfile;
            foreach (var characterId in profile.Squad)
            {
                LoadCharacterState(profile.CharactersReadOnly[characterId]);
            }
            // The player's squad counts as one, so up to three bot squads are added.
            LoadBotSquads(1);
        }
        else
        {
            // MP: payout contains squad data.
            int squadsFound = 0;
            // Each entry in Squads counts as one squad toward the four a match holds, whatever its
            // size.
            foreach (List<CharacterState> squad in match.Squads.Values)
            {
                squadsFound++;
                foreach (var character in squad)
                {
                    LoadCharacterState(character);
                }
            }

            LoadBotSquads(squadsFound);
        }
    }

    /// <summary>
    /// Tops the loaded squads up to four from GameManager's bot squads, in their dictionary order.
    /// With squadsFound 1 and five bot squads, three are loaded and the log reports 3. With four or
    /// more found, or no bot squads, none are loaded.
    /// </summary>
    void LoadBotSquads(int squadsFound)
    {
        var numFound = squadsFound;

        var botSquads = Singleton<GameManager>.Instance.botSquads;
        if (numFound < 4 && botSquads != null)
        {
            foreach (var squad in botSquads.Squads.Values)
            {
                numFound++;

                foreach (var character in squad)
                {
                    LoadCharacterState(character);
                }

                if (numFound == 4)
                {
                    break;
                }
            }
        }
        Log.Debug("Preloaded {0} bot squads", numFound - squadsFound);
    }

    /// <summary>
    /// Pools numCopies instances of a model, then compares the pool's count against the request.
    /// </summary>
    IEnumerator PreloadAndErrorCheckModel(string model, int numCopies)
    {
        yield return StartCoroutine(EntityPoolManager.Instance.CreateEntityModelInPool(model, numCopies));
        // if we make fewer than the requested number of copies, it means we had to flush
        // out existing pooled objects because they were in use. This is a bad thing because
        // extra garbage collection and initialization happens, so it raises a mission-loading error.
        if (EntityPoolManager.Instance.numPooledAssets(model) < numCopies)
        {
            loadingError = true;
        }
    }
    
    /// <summary>
    /// Queues one character's assets. The skin's model bundle goes into heroWaitList and one pooled
    /// model into heroPoolList, followed by effect packages for auto attacks (5 copies), the dodge
    /// skill (2) and the skin's generic VFX (4). Active skills are queued with 2 copies each even
    /// when the skin is not found.
    /// </summary>
    void LoadCharacterState(CharacterState state)
	{
		var bundleManager = AssetBundleManager.Instance;
		var database = Model.Instance;
		CharacterSkin skin;
		if (database.TryGetSkin(state.ActiveSkinId, out skin))
		{
			heroWaitList.Add(bundleManager.PreloadBundle(skin.GameModelPath));
			heroPoolList.Add(PreloadAndErrorCheckModel(skin.ModelAsset, 1));

			Character character;
			if (database.Characters.TryGetValue(skin.CharacterId, out character))
			{
				foreach (var autoAttack in character.AutoAttackSkills)
				{
                    EffectAreaMeshManager.Instance.GetAreaOfEffectMeshInfoForSkill(autoAttack);
					AddSkillEffectAssetToWaitList(state.ActiveSkinId, autoAttack, heroWaitList, 5);
				}
				AddSkillEffectAssetToWaitList(state.ActiveSkinId, character.DodgeSkill, heroWaitList, 2);
				foreach (var vfxId in skin.VfxGeneric)
				{
					var prefabName = string.Format("{0}_fx_package", vfxId);
					// An effect proxy that already exists is reused.
					var proxy = SpecialEffectManager.Instance.GetInstanceProxy(prefabName);
					if (proxy == null)
					{
						proxy = SpecialEffectManager.Instance.LoadEffectAssetWithPartialPath(prefabName, 4);
					}
					if (proxy != null)
					{
						// Unlike in RegisterGenericVfx, a reused proxy is also waited on here.
						heroWaitList.Add(proxy.WaitForLoad());
                        var actionId = GenericVfxManager.Instance.GetActionIdFromVfxId(vfxId);
						GenericVfxManager.Instance.RegisterVfxForAction(skin.SkinId, actionId, proxy, vfxId);
					}
					else
					{
						Log.Warning("Couldn't create VFX instance proxy for '{0}'", prefabName);
					}
				}
			}
		}
		else
		{
			Log.Error("Cannot find ActiveSkinId {0} in Skins datamodel", state.ActiveSkinId);
		}

		foreach (var skillId in state.ActiveSkillIds)
		{
            EffectAreaMeshManager.Instance.GetAreaOfEffectMeshInfoForSkill(skillId);
			AddSkillEffectAssetToWaitList(state.ActiveSkinId, skillId, heroWaitList, 2);
		}
	}

    /// <summary>
    /// Queues assets for every enemy, destructible and interactive key in the preload counts and
    /// runs them in order, each with its share of readyRatio; after the arena loads it pools their
    /// entities. The found-lists stop an id from being queued twice. The interactive list is shared
    /// with enemy loot, so an interactive that is both dropped as loot and listed directly is
    /// queued once.
    /// </summary>
    IEnumerator LoadMissionAssets(GameSessionType gameType)
    {
		List<string> suitIdsFoundList = new List<string>();
		List<string> destructibleIdsFoundList = new List<string>();
		List<string> interactiveIdsFoundList = new List<string>();

		foreach (var enemySuitId in enemyPreloadCounts.Keys) 
		{
			PreloadCharacterSuitAssets(enemySuitId, suitIdsFoundList, interactiveIdsFoundList, missionWaitList);
		}

		foreach (var destructibleId in destructiblePreloadCounts.Keys) 
		{
			PreloadDestructibleAssets(destructibleId, destructibleIdsFoundList);
		}

		foreach (var interactiveId in interactivePreloadCounts.Keys)
		{
			PreloadInteractiveAssets(interactiveId, interactiveIdsFoundList);
		}

		foreach (var enumer in missionWaitList)
		{
			yield return StartCoroutine(enumer);
			MinigameSceneController.readyRatio += readyIncrement / missionWaitList.Count;
		}
        loadedMissionAssets = true;
		if (debugLogging)
		{
			Log.Debug("MV2 Game - {0} mission assets loaded", missionWaitList.Count);
		}
		missionWaitList.Clear();

        // A predownload ends after the bundles, with nothing pooled.
        if (backgroundDownloading)
        {
            pooledMissionEntities = true;
            missionPoolList.Clear();
            yield break;
        }

		// it is necessary to create pre-pooled nodes while the arena is disabled, since shader compiling
		// gets deferred (which makes the initial startup process even longer).

		while (!loadedArena)
		{
			yield return 0;
		}

		// This fills missionPoolList, so it has to run before the loop below.
		PreCreateMissionEntities();

		foreach (var enumer in missionPoolList)
		{
			yield return StartCoroutine(enumer);
		}
		pooledMissionEntities = true;
		if (debugLogging)
		{
			Log.Debug("MV2 Game - {0} mission assets pooled", missionPoolList.Count);
		}
		missionPoolList.Clear();
    }

	/// <summary>
	/// Builds missionPoolList from the preload counts by mapping each model asset to its instance
	/// count, and precaches script objects for destructible and interactive models. With pooling
	/// turned off the list stays empty and pooledMissionEntities is set at once. Ids missing from
	/// the model are skipped silently.
	/// </summary>
	void PreCreateMissionEntities()
	{
		if (!EntityPoolManager.usePooling)
		{
			return;
		}

		Dictionary<string, int> missionModelsPreallocated = new Dictionary<string, int>();
		HashSet<string> destructibleModels = new HashSet<string>();
		HashSet<string> interactiveModels = new HashSet<string>();

		var database = Model.Instance;

		foreach (var skin in enemyPreloadCounts.Keys)
		{
			CharacterSkin characterSkin;
			if (database.TryGetSkin(skin, out characterSkin))
			{
				// This is assignment, not addition: when two ids share a model asset, the last one
				// seen sets the count, so counts of 3 then 5 give 5. Interactives are read last,
				// so they win over enemies and destructibles for a shared model.
				missionModelsPreallocated[characterSkin.ModelAsset] = enemyPreloadCounts[skin];
			}
		}

		foreach (var destructibleId in destructiblePreloadCounts.Keys)
		{
			Destructible destructible;
			if (database.Destructibles.TryGetValue(destructibleId, out destructible))
			{
				missionModelsPreallocated[destructible.ModelAsset] = destructiblePreloadCounts[destructibleId];
				destructibleModels.Add(destructible.ModelAsset);
			}
		}

		foreach (var interactiveId in interactivePreloadCounts.Keys)
		{
			Interactive interactive;
			if (database.Interactives.TryGetValue(interactiveId, out interactive))
			{
				missionModelsPreallocated[interactive.ModelAsset] = interactivePreloadCounts[interactiveId];
				interactiveModels.Add(interactive.ModelAsset);
			}
		}

		// A model listed as both destructible and interactive precaches both kinds of script
		// objects with the same count.
		foreach (var modelCount in missionModelsPreallocated)
		{
			if (destructibleModels.Contains(modelCount.Key))
			{
				EntityManager.Instance.PrecacheDestructibleScriptObjects(modelCount.Value);
			}

			if (interactiveModels.Contains(modelCount.Key))
			{
				EntityManager.Instance.PrecacheInteractiveScriptObjects(modelCount.Value);
			}

			// Each model's pooling checks its count afterwards and raises loadingError when fewer
			// copies than requested exist.
			missionPoolList.Add(PreloadAndErrorCheckModel(modelCount.Key, modelCount.Value));
		}
	}

	/// <summary>
	/// Queues one enemy skin and everything it brings: its model bundle, its loot group's
	/// interactives, effect packages for its auto attacks and generic VFX, and its stage-change
	/// skin by recursion. Bundles and skills go to waitList, while loot interactives always go to
	/// missionWaitList. The id is added to suitIdsFoundList before recursing, which ends cycles: if
	/// skin A changes to B and B changes back to A, each is queued once.
	/// </summary>
	public void PreloadCharacterSuitAssets(string characterSuitId, List<string> suitIdsFoundList, List<string> interactiveIdsFoundList, List<IEnumerator> waitList) {
		AssetBundleManager bundleManager = AssetBundleManager.Instance;
		Model database = Model.Instance;
		if (suitIdsFoundList.Contains(characterSuitId))
		{
			return;
		}
		suitIdsFoundList.Add(characterSuitId);
		CharacterSkin skin;
		if (database.TryGetSkin(characterSuitId, out skin))
		{
			waitList.Add(bundleManager.PreloadBundle(skin.GameModelPath));
			// Loot is read only when the lootGroupId field was set on the skin.
			if (skin.__isset.lootGroupId)
			{
				List<Loot> loots;
				if (database.LootGroups.TryGetValue(skin.LootGroupId, out loots))
				{
					foreach(var loot in loots)
					{
						PreloadInteractiveAssets(loot.InteractiveId, interactiveIdsFoundList);
					}
				}
			}

			Character character;
			if (database.Characters.TryGetValue(skin.CharacterId, out character))
			{
				int instanceCopies = 6;
				// if this skin is an "enemy" type, then we expect fewer total spawns (particularly bosses)
				if(character.CharacterType == CharacterType.BossEnemy)
				{
					instanceCopies = 2;
				}

				foreach (var autoAttack in character.AutoAttackSkills)
				{
                    // Mesh info for area effects is fetched only in a live load.
                    if (!this.backgroundDownloading)
                    {
                        EffectAreaMeshManager.Instance.GetAreaOfEffectMeshInfoForSkill(autoAttack);
                    }
					AddSkillEffectAssetToWaitList(characterSuitId, autoAttack, waitList, instanceCopies);
				}
                foreach (var vfxId in skin.VfxGeneric)
                {
                    // Requests ten preloaded copies; RegisterGenericVfx does nothing in
                    // predownload mode.
                    RegisterGenericVfx(characterSuitId, vfxId, waitList, 10);
                }
                if (!string.IsNullOrEmpty(skin.StageChangeSkin))
                {
                    PreloadCharacterSuitAssets(skin.StageChangeSkin, suitIdsFoundList, interactiveIdsFoundList, waitList);
                }
			}
		}
		else
		{
			Log.Error("PreloadCharacterSuitAssets - Couldn't find suit '{0}'", characterSuitId);
		}
    }

    
    /// <summary>
    /// Queues a destructible's model bundle, the effects of its destroyed skill (2 copies) and its
    /// generic VFX (3 copies), each id only once per found-list. An id missing from the model is
    /// still added to the list but is otherwise ignored, with no log.
    /// </summary>
    public void PreloadDestructibleAssets(string destructibleId, List<string> destructibleIdsFoundList) {
        AssetBundleManager bundleManager = AssetBundleManager.Instance;
        Model database = Model.Instance;
        if (destructibleIdsFoundList.Contains(destructibleId))
        {
            return;
        }
        destructibleIdsFoundList.Add(destructibleId);
        Destructible destructible;
        if (database.Destructibles.TryGetValue(destructibleId, out destructible))
        {
            missionWaitList.Add(bundleManager.PreloadBundle(destructible.GameModelPath));

            var skillToPreLoad = destructible.DestroyedSkillId;
            if (!AddSkillEffectAssetToWaitList(destructibleId, skillToPreLoad, missionWaitList, 2))
            {
                if (debugLogging)
                {
                    Log.Debug("PreloadDestructibleAssets - Couldn't process '{0}' for '{1}'", skillToPreLoad, destructibleId);
                }
            }

            if (destructible.__isset.vfxGeneric)
            {
                foreach (var vfxId in destructible.VfxGeneric)
                {
                    RegisterGenericVfx(destructible.DestructibleId, vfxId, missionWaitList, 3);
                }
            }
        }
    }

    /// <summary>
    /// Works like PreloadDestructibleAssets but queues both the interact and exhausted skills. An
    /// empty skill id is skipped before the call, so it logs no warning.
    /// </summary>
    public void PreloadInteractiveAssets(string interactiveId, List<string> interactiveIdsFoundList) {
        AssetBundleManager bundleManager = AssetBundleManager.Instance;
        Model database = Model.Instance;
        if (interactiveIdsFoundList.Contains(interactiveId))
        {
            return;
        }
        interactiveIdsFoundList.Add(interactiveId);
        Interactive interactive;
        if (database.Interactives.TryGetValue(interactiveId, out interactive))
        {
            missionWaitList.Add(bundleManager.PreloadBundle(interactive.GameModelPath));
            var skillsToPreLoad = new List<string>()
            {
                interactive.InteractSkill,
                interactive.ExhaustedSkill,
            };
            foreach(var skillId in skillsToPreLoad)
            {
                if (!string.IsNullOrEmpty(skillId))
                {
					if (!AddSkillEffectAssetToWaitList(interactiveId, skillId, missionWaitList, 2))
					{
						if (debugLogging)
						{
							Log.Debug("PreloadInteractiveAssets - Couldn't process '{0}' for '{1}'", skillId, interactiveId);
						}
					}
                }
            }

            if (interactive.__isset.vfxGeneric)
            {
                foreach (var vfxId in interactive.VfxGeneric)
                {
                    RegisterGenericVfx(interactive.InteractiveId, vfxId, missionWaitList, 3);
                }
            }
        }
    }

    /// <summary>
    /// Registers a generic VFX package for a suit's action, reusing an existing instance proxy when
    /// there is one. Only a newly loaded proxy is added to waitList; a reused one is registered
    /// without being waited on. Predownload mode skips all of this.
    /// </summary>
    private void RegisterGenericVfx(string suitId, string vfxId,
                                   List<IEnumerator> waitList, int numPreloaded)
    {
        if (this.backgroundDownloading)
        {
            return;
        }

        var prefabName = string.Format("{0}_fx_package", vfxId);
        var proxy = SpecialEffectManager.Instance.GetInstanceProxy(prefabName);
        if (proxy == null)
        {
            proxy = SpecialEffectManager.Instance.LoadEffectAssetWithPartialPath(prefabName, numPreloaded);
            if (proxy != null)
            {
                waitList.Add(proxy.WaitForLoad());
            }
        }
        if (proxy != null)
        {
            var actionId = GenericVfxManager.Instance.GetActionIdFromVfxId(vfxId);
            GenericVfxManager.Instance.RegisterVfxForAction(suitId, actionId, proxy, vfxId);

            if (debugLogging)
            {
                Log.Debug("SUIT {0} generic VFX {1} registered for action {2}", suitId, prefabName, actionId);
            }
        }
    }

    /// <summary>
    /// Queues the effect packages for a skill's Vfx, PersistActivationVfx and TargetVfx, skipping
    /// empty names, and returns true when at least one was queued. The target VFX gets twice the
    /// copies, so 5 becomes 10; because the check compares names, a Vfx with the same name as
    /// TargetVfx is doubled too. An empty skill id logs a warning and a skill that is not found
    /// logs an error, and both return false.
    /// </summary>
    private bool AddSkillEffectAssetToWaitList(string suitId, string skillId, List<IEnumerator> waitList, int numPreloaded)
    {
		if (string.IsNullOrEmpty(skillId))
		{
			Log.Warning("AddEffectAssetToWaitList can't preload skill VFX for '{0}' - invalid skillId", suitId);
			return false;
		}
        int numAddedToWaitList = 0;
        SkillState skillState;
        Skill skill;
        if ((skillState = (SkillState)skillId) != null
            && (skill = SkillStateExtensions.GetSkill(skillState)) != null)
        {
            var list = new List<string>()
            {
                skill.Vfx,
                skill.PersistActivationVfx,
                skill.TargetVfx,
            };
		    foreach (var prefabName in list)
		    {
			    if (string.IsNullOrEmpty(prefabName))
			    {
			    }
			    else
			    {
				    var actualNumPreLoad = numPreloaded;

				    if (prefabName == skill.TargetVfx)
				    {
					    actualNumPreLoad = numPreloaded * 2;
				    }

				    var instanceProxy = SpecialEffectManager.Instance.LoadEffectAssetWithPartialPath(prefabName, actualNumPreLoad);
				    if (instanceProxy != null)
				    {
					    waitList.Add(instanceProxy.WaitForLoad());
                        numAddedToWaitList++;
				    }
				    else if (debugLogging)
				    {
					    Log.Debug("AddEffectAssetToWaitList got null proxy preloading suit='{0}' skill='{1}', vfx='{2}'",
					    	suitId, skillId, prefabName);
				    }
			    }
		    }
        }
        else
        {
            Log.Error("AddEffectAssetToWaitList couldn't find {0}'s skill '{1}'", suitId, skillId);
        }

        return numAddedToWaitList > 0;
    }

	/// <summary>
	/// Builds the mission sound pool once both asset loaders finish, then waits on its proxies,
	/// each adding its share of readyRatio. After the arena has loaded, it creates the items of
	/// every DynamicSoundGroupCreator in it, one per frame. It sets loadedAudio last, and the main
	/// loop waits for that flag.
	/// </summary>
	IEnumerator LoadAudio()
	{
		while (!loadedHeroes || !loadedMissionAssets)
		{
			yield return 0;
		}

		InitializePreloadPools();

		List<IEnumerator> waitList = new List<IEnumerator>();
		audioProxyList = AudioManager.Instance.LoadAudioPool(AudioManager.missionSoundPoolId);
		foreach (PrefabProxy proxy in audioProxyList)
		{
			waitList.Add(proxy.WaitForLoad());
		}
		foreach (var enumer in waitList)
		{
			yield return StartCoroutine(enumer);
			MinigameSceneController.readyRatio += readyIncrement / waitList.Count;
		}
		while (!loadedArena)
		{
			yield return 0;
		}
        // In predownload mode this is the hidden arena, so its sound groups are created too.
        if (arenaParent != null)
        {
            foreach (var item in arenaParent.GetComponentsInChildren<DynamicSoundGroupCreator>())
            {
                if (item != null)
                {
                    item.CreateItems();
                }
                yield return 0;
            }
        }
		loadedAudio = true;
        if (debugLogging)
        {
            Log.Debug("MV2 Game - {0} audio assets loaded", waitList.Count);
        }
	}

    /// <summary>
    /// Adds every sound group id that SpecialEffectManager holds to the mission sound pool.
    /// LoadAudio calls this only after the hero and mission wait lists have run.
    /// </summary>
    void InitializePreloadPools()
    {
        var effectIds = SpecialEffectManager.Instance.soundGroupIds;
        foreach(var effectId in effectIds)
        {
            AudioManager.Instance.AddSoundToPool(AudioManager.missionSoundPoolId, effectId);
        }
    }

    /// <summary>
    /// Tears down what a load created: effect and entity instance proxies and pools, the mission
    /// sound pool and its audio proxy objects, and, in predownload mode, the hidden arena. It is
    /// called before each load and after a predownload; a live arena passed in by the caller is
    /// left alone.
    /// </summary>
    public void DestroyPreloadPools()
    {
        SpecialEffectManager.Instance.DestroyInstanceProxies();
        SpecialEffectManager.Instance.DestroyPooledEffects();
        EntityPoolManager.Instance.DestroyInstanceProxies();
        Singleton<EntityPoolManager>.Instance.DestroyPooledModelObjects();
        AudioManager.Instance.DestroySoundPool(AudioManager.missionSoundPoolId);
        if (audioProxyList != null)
        {
            foreach (var proxy in audioProxyList)
            {
                if (proxy != null)
                {
                    GameObject.Destroy(proxy.gameObject);
                }
            }
            audioProxyList.Clear();
            audioProxyList = null;
        }

        if (backgroundDownloading && arenaParent != null)
        {
            GameObject.Destroy(arenaParent.gameObject);
            arenaParent = null;
        }

        // Unloads assets that are no longer referenced once the objects above are gone.
        Resources.UnloadUnusedAssets();
    }
}
