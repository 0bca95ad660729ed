using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene from the game's own components with the values a scene file would hold.
/// Art and sound are blank placeholders: named sprites with a size, clips with a length. The
/// camera shows 17.8 by 10 world units, centred on the origin.
/// </summary>
public static class Scenes
{
	public static string statementLink;
	public static string nounLink;

	static readonly string[] names = { "Menu", "Game", "Credits", "News", "DamageControl", "Legacy", "Nutshell" };

	public static bool Has(string name)
	{
		return Array.IndexOf(names, name) >= 0;
	}

	public static void Build(string name)
	{
		Obj("Main Camera", 0, 0).AddComponent<Camera>().orthographicSize = 5;
		typeof(Scenes).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
	}

	static void Menu()
	{
		GameObject managers = Obj("Managers", 0, 0);
		managers.AddComponent<DontDestroy>();
		managers.AddComponent<InputManager>();
		managers.AddComponent<ScreenSize>();
		AdManager ads = managers.AddComponent<AdManager>();
		ads.cbManager = managers.AddComponent<Chartboost.CBManager>();
		managers.AddComponent<FacebookManager>();
		LoadMythFromInternet myths = managers.AddComponent<LoadMythFromInternet>();
		myths.defaultStatements = Bundled("statements.txt");
		myths.defaultNouns = Bundled("nouns.txt");
		myths.statementlink = statementLink;
		myths.nounlink = nounLink;

		TransformSprite background = SpriteObj("Background", 0, 0, "menu background", 4, 3, null).AddComponent<TransformSprite>();
		background.fullscreen = true;

		NextScene(SpriteButton("Play", 0, 1, null), "Game");
		NextScene(SpriteButton("Credits", 0, -0.5f, null), "Credits");
		NextScene(SpriteButton("Legacy", 0, -2, null), "Legacy");

		Button mute = SpriteButton("Mute", 7, 4, null);
		Button unmute = SpriteButton("Unmute", 7, 4, null);
		Event<BE_ChangeMutePref>(mute).toBeMuted = true;
		Swap(mute, mute.gameObject, unmute.gameObject);
		Event<BE_ChangeMutePref>(unmute).toBeMuted = false;
		Swap(unmute, unmute.gameObject, mute.gameObject);
		MuteButton muteButton = Obj("Mute Control", 0, 0).AddComponent<MuteButton>();
		muteButton.muteBtn = mute.gameObject;
		muteButton.unmuteBtn = unmute.gameObject;
	}

	static void Game()
	{
		GameManager manager = Obj("Game Manager", 0, 0).AddComponent<GameManager>();
		manager.style = new GUIStyle();
		manager.bgMusic = Sound(manager.gameObject, "music", 60);
		manager.bgMusic.Play();
		manager.tapToStart = SpriteObj("Tap To Start", 0, 1, "tap to start", 6, 1, null);
		manager.tapToStart.AddComponent<TapToStart>();

		BackgroundScroller scroller = Obj("Background", 0, 0).AddComponent<BackgroundScroller>();
		scroller.starterBackground = TilePrefab("Starter Tile", "street");
		scroller.backgroundPrefabs = new GameObject[] { TilePrefab("Tile", "street"), TilePrefab("Tile", "park") };
		scroller.numStarter = 3;
		scroller.minSpeed = 3;
		scroller.maxSpeed = 8;
		scroller.timeTilMaxSpeed = 10;
		manager.bgScroller = scroller;

		manager.playerMovement = Player();

		VictimGroup guys = new VictimGroup();
		guys.type = VictimType.GUY;
		guys.prefabs = new GameObject[] { VictimPrefab("Guy", VictimType.GUY) };
		VictimGroup girls = new VictimGroup();
		girls.type = VictimType.GIRL;
		girls.prefabs = new GameObject[] { VictimPrefab("Girl", VictimType.GIRL) };
		Set(Obj("Victim Spawner", 0, 0).AddComponent<VictimSpawner>(), "victimGroups", new VictimGroup[] { guys, girls });

		Section ground = new Section();
		ground.obstacles = new GameObject[] { ObstaclePrefab("Rock", -3.2f, 1, 1), ObstaclePrefab("Hydrant", -3.1f, 0.8f, 1.2f) };
		Section air = new Section();
		air.obstacles = new GameObject[] { ObstaclePrefab("Bird", 2.5f, 1.2f, 0.8f) };
		Obj("Obstacle Spawner", 0, 0).AddComponent<ObstacleSpawner>().allSections = new Section[] { ground, air };

		ScoreDisplay score = Obj("Score Display", 0, 0).AddComponent<ScoreDisplay>();
		score.bgScroller = scroller;
		score.text = Text("Score", 0, 4.3f, string.Empty, null);
		manager.scoreDisplay = score;

		PauseButton pause = Obj("Pause Control", 0, 0).AddComponent<PauseButton>();
		pause.x = 0.9f;
		pause.y = 0.02f;
		pause.w = 0.08f;
		pause.h = 0.1f;
		Event<BE_PauseGame>(SpriteButton("Pause", -7.5f, 4.2f, null));
		Event<BE_ToggleMute>(SpriteButton("Sound Off", -7.5f, 2.8f, null)).mute = true;
		Event<BE_ToggleMute>(SpriteButton("Sound On", -7.5f, 1.4f, null)).mute = false;

		GameObject end = Obj("End Game Screen", 0, 0);
		end.SetActive(false);
		manager.EndGameScreen = end;
		EndRunMenu menu = end.AddComponent<EndRunMenu>();
		menu.x = 0.2f;
		menu.y = 0.1f;
		menu.w = 0.6f;
		menu.h = 0.8f;
		end.AddComponent<ShowAdOnEnable>();
		Text("Final Score", 0, 2.5f, string.Empty, end.transform).gameObject.AddComponent<ScoreTxt>();
		ScoreTxt best = Text("Best Score", 0, 1.5f, string.Empty, end.transform).gameObject.AddComponent<ScoreTxt>();
		best.highscore = true;
		best.prefix = "Best: ";
		Share(end.transform, 0, PostType.SCORE, "I scored", null, null);
		Button retry = SpriteButton("Retry", -3, -2, end.transform);
		NextScene(retry, "Game");
		Event<BE_UnockDmgCtrl>(retry);
		NextScene(SpriteButton("Menu", 3, -2, end.transform), "Menu");
	}

	static PlayerMovement Player()
	{
		GameObject player = SpriteObj("Player", -5, -3, "un idle", 1.2f, 1.6f, null);
		Collider(player);
		player.AddComponent<Collider2D>();
		PlayerMovement movement = player.AddComponent<PlayerMovement>();
		movement.CeilingHeight = 3.5f;
		SpriteAnimator animator = player.AddComponent<SpriteAnimator>();
		animator.spriteRenderer = player.GetComponent<SpriteRenderer>();
		animator.framesPerSecond = 12;
		UnAnimator un = player.AddComponent<UnAnimator>();
		un.animator = animator;
		un.playerMovement = movement;
		un.idle = animator.spriteRenderer.sprite;
		un.runningAni = Frames(player, "un running", 4);
		un.flyingAni = Frames(player, "un flying", 2);
		un.runShootFAni = Frames(player, "un running shooting forward", 3);
		un.runShootLAni = Frames(player, "un running shooting laser", 3);
		un.flyShootFAni = Frames(player, "un flying shooting forward", 3);
		un.flyShootLAni = Frames(player, "un flying shooting laser", 3);
		un.runDeathAni = Frames(player, "un running death", 4);
		un.flyDeathAni = Frames(player, "un flying death", 3);
		un.flyDeathAni2 = Frames(player, "un falling", 2);
		un.flyDeathAni3 = Frames(player, "un falling death", 2);
		un.landingAni = Frames(player, "un landing", 2);
		un.liftOffAni = Frames(player, "un lift off", 2);
		un.cryingAni = Frames(player, "un crying", 2);
		animator.spriteAnimation = un.runningAni;
		un.shootFEffect = Effect("Shoot Forward Effect", player);
		un.shootLEffect = Effect("Shoot Laser Effect", player);
		un.runningEffect = Effect("Running Effect", player);
		un.flyingEffect = Effect("Flying Effect", player);
		un.cryingSound = Sound(Obj("Crying Sound", 0, 0, player.transform), "crying", 3);
		un.thudSound = Sound(Obj("Thud Sound", 0, 0, player.transform), "thud", 1);
		return movement;
	}

	/// <summary>A ground tile prefab whose passer-by spot spawns a guy, a girl or no one.</summary>
	static GameObject TilePrefab(string name, string sprite)
	{
		GameObject tile = SpriteObj(name, 0, 0, sprite, 10, 10, null);
		Collider(tile);
		tile.AddComponent<BackgroundTile>();
		GameObject spot = Obj("Passer-by Spot", 0, 0, tile.transform);
		GameObject guy = Obj("Guy Spot", 2, -3, spot.transform);
		guy.AddComponent<SpawnVictim>().type = VictimType.GUY;
		GameObject girl = Obj("Girl Spot", -2, -3, spot.transform);
		girl.AddComponent<SpawnVictim>().type = VictimType.GIRL;
		ActiveRandomObject random = spot.AddComponent<ActiveRandomObject>();
		random.objects = new GameObject[] { guy, girl };
		random.chanceOfNone = 30;
		return EngineHost.Prefab(tile);
	}

	static GameObject VictimPrefab(string name, VictimType type)
	{
		GameObject go = SpriteObj(name, 0, 0, name.ToLowerInvariant(), 1, 1.6f, null);
		Victim victim = go.AddComponent<Victim>();
		victim.spriteCol = Collider(go);
		victim.type = type;
		victim.effects = new GameObject[] { Effect("Blood", go) };
		MonoBehaviour movement;
		if (type == VictimType.GUY)
		{
			movement = go.AddComponent<GuyMovement>();
		}
		else
		{
			movement = go.AddComponent<GirlMovement>();
			Set(movement, "endLocalScale", new Vector3(0.6f, 0.6f, 1));
		}
		Set(movement, "spriteCol", victim.spriteCol);
		Set(movement, "victim", victim);
		Set(victim, "disableOnDead", new MonoBehaviour[] { movement });
		SpriteAnimator animator = go.AddComponent<SpriteAnimator>();
		animator.spriteRenderer = go.GetComponent<SpriteRenderer>();
		VictimAnimator victimAnimator = go.AddComponent<VictimAnimator>();
		victimAnimator.animator = animator;
		victimAnimator.victim = victim;
		victimAnimator.fleeingAni = Frames(go, name.ToLowerInvariant() + " fleeing", 2);
		victimAnimator.dyingAni = Frames(go, name.ToLowerInvariant() + " dying", 3);
		animator.spriteAnimation = victimAnimator.fleeingAni;
		return EngineHost.Prefab(go);
	}

	static GameObject ObstaclePrefab(string name, float y, float w, float h)
	{
		GameObject go = SpriteObj(name, 0, y, name.ToLowerInvariant(), w, h, null);
		go.tag = "o";
		go.AddComponent<Collider2D>();
		go.AddComponent<Obstacle>().spriteCollider = Collider(go);
		return EngineHost.Prefab(go);
	}

	static void Credits()
	{
		Button dmgCtrl = SpriteButton("Damage Control", -4, 1.5f, null);
		Obj("Damage Control Lock", 0, 0).AddComponent<BB_DmgCtrlLock>().btn = dmgCtrl;
		Event<LE_ShowChatBubble>(dmgCtrl).dmgCtrl = true;
		NextScene(dmgCtrl, "News");
		Button nutshell = SpriteButton("In a Nutshell", 0, 1.5f, null);
		Obj("Nutshell Lock", 0, 0).AddComponent<BB_GameCountLock>().btn = nutshell;
		Event<LE_ShowChatBubble>(nutshell).nutshell = true;
		NextScene(nutshell, "Nutshell");
		Button top = SpriteButton("Top Score", 4, 1.5f, null);
		BB_ScoreLock scoreLock = Obj("Score Lock", 0, 0).AddComponent<BB_ScoreLock>();
		scoreLock.btn = top;
		scoreLock.score = 200;
		NextScene(top, "Legacy");

		ChatBubble chat = SpriteObj("Chat Bubble", 0, -1, "chat bubble", 8, 3, null).AddComponent<ChatBubble>();
		chat.bubble = chat.GetComponent<SpriteRenderer>();
		TextMesh dmgCtrlText = Text("Damage Control Bubble", 0, 0, string.Empty, chat.transform);
		dmgCtrlText.gameObject.AddComponent<DamageControlLockText>().text = dmgCtrlText;
		chat.dmgCtrlBubble = dmgCtrlText.gameObject;
		TextMesh nutshellText = Text("Nutshell Bubble", 0, 0, string.Empty, chat.transform);
		nutshellText.gameObject.AddComponent<NutshellLockText>().text = nutshellText;
		chat.nutshellBubble = nutshellText.gameObject;

		Event<BE_LockDmgCtrl>(SpriteButton("Relock", -4, -3.5f, null));
		Event<BE_ShowAd>(SpriteButton("Watch an Ad", 0, -3.5f, null));
		NextScene(SpriteButton("Back", 4, -3.5f, null), "Menu");
	}

	static void News()
	{
		NewsCinematic news = SpriteObj("News", 0, 0, "anchor 1", 8, 6, null).AddComponent<NewsCinematic>();
		news.obamaSprites = new Sprite[] { new Sprite("anchor 1", 8, 6), new Sprite("anchor 2", 8, 6), new Sprite("anchor 3", 8, 6) };
		news.reactions = new UnReaction[] { Reaction(1, "Un shocked", 1), Reaction(3, "Un furious", 1) };
		news.obamaSound = Sound(news.gameObject, "news report", 5);
		news.nextScene = "DamageControl";
	}

	static void DamageControl()
	{
		Obj("Ads", 0, 0).AddComponent<damagecontrolads>();
		AllMyths myths = Obj("All Myths", 0, 0).AddComponent<AllMyths>();

		GameObject maker = Obj("Statement Maker", 0, 0);
		DrawStatement statement = maker.AddComponent<DrawStatement>();
		DrawNouns nouns = maker.AddComponent<DrawNouns>();
		statement.bgStyle = new GUIStyle();
		statement.statementStyle = new GUIStyle();
		statement.blankStyle = new GUIStyle();
		statement.startX = 0.05f;
		statement.startY = 0.05f;
		statement.maxWidth = 0.9f;
		statement.maxHeight = 0.4f;
		statement.allMyths = myths;
		statement.drawNouns = nouns;
		nouns.style = new GUIStyle();
		nouns.startX = 0.25f;
		nouns.startY = 0.5f;
		nouns.width = 1;
		nouns.height = 0.3f;
		nouns.allMyths = myths;
		nouns.drawStatement = statement;

		Button send = SpriteButton("Send All", 0, -3.5f, maker.transform);
		statement.btn = send;
		statement.text = Text("Send All Label", 0, 0, string.Empty, send.transform);
		statement.infoTxt = Text("Info", 0, -1.5f, string.Empty, maker.transform);
		GameObject[] share = Share(maker.transform, -3.5f, PostType.STATEMENT, "Did you know?", statement, null);
		statement.fbBtn = share[0];
		statement.twitterBtn = share[1];

		GameObject end = Obj("End Screen", 0, 0);
		end.SetActive(false);
		statementfinal final = end.AddComponent<statementfinal>();
		final.x = 0.1f;
		final.y = 0.2f;
		final.w = 0.8f;
		final.h = 0.4f;
		final.style = new GUIStyle();
		final.drawStatement = statement;
		NextScene(SpriteButton("Legacy", 0, -3, end.transform), "Legacy");

		BE_SaveMythResults save = Event<BE_SaveMythResults>(send);
		save.allMyths = myths;
		save.state = statement;
		Swap(send, maker, end);

		DamageControlManager manager = Obj("Damage Control Manager", 0, 0).AddComponent<DamageControlManager>();
		manager.EndScreen = end;
		manager.GenerateBtn = send.gameObject;
		manager.Error = Obj("Error", 0, 0);
	}

	static void Legacy()
	{
		DrawResults results = Obj("Results", 0, 0).AddComponent<DrawResults>();
		results.headerX = 0.4f;
		results.headerY = 0.05f;
		results.headerW = 0.2f;
		results.headerH = 0.1f;
		results.bodyX = 0.1f;
		results.bodyY = 0.2f;
		results.bodyW = 0.8f;
		results.bodyH = 0.4f;
		results.headerStyle = new GUIStyle();
		results.bodyStyle = new GUIStyle();
		BE_TurnResults left = Event<BE_TurnResults>(SpriteButton("Left", -7, 0, null));
		left.turnRight = false;
		left.results = results;
		Event<BE_TurnResults>(SpriteButton("Right", 7, 0, null)).results = results;
		Share(null, -3.5f, PostType.RESULT, "Un's legacy:", null, results);
		NextScene(SpriteButton("Back", 0, -3.5f, null), "Menu");
	}

	static void Nutshell()
	{
		GameObject peanutScene = Obj("Peanut Scene", 0, 0);
		Button peanut = SpriteButton("Peanut", 0, 0, peanutScene.transform);
		GameObject unScene = SpriteObj("Un in a Nutshell", 0, 0, "Un in a nutshell", 8, 6, null);
		unScene.SetActive(false);
		PeanutUn un = unScene.AddComponent<PeanutUn>();
		un.nextScene = "Credits";
		un.timeToWait = 5;
		GameObject pop = SpriteObj("Peanut Pop", 0, 0, "peanut pop", 1, 1, null);
		pop.SetActive(false);
		BE_Peanut taps = Event<BE_Peanut>(peanut);
		taps.effect = pop;
		taps.toDisable = peanutScene;
		taps.toEnable = unScene;
	}

	/*** Parts ***/

	static GameObject Obj(string name, float x, float y, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject SpriteObj(string name, float x, float y, string sprite, float w, float h, Transform parent)
	{
		GameObject go = Obj(name, x, y, parent);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite, w, h);
		return go;
	}

	static GameObject Effect(string name, GameObject parent)
	{
		GameObject effect = SpriteObj(name, 0, 0, name.ToLowerInvariant(), 1, 1, parent.transform);
		effect.SetActive(false);
		return effect;
	}

	static SpriteCollider Collider(GameObject go)
	{
		SpriteCollider sc = go.AddComponent<SpriteCollider>();
		sc.spriteRenderer = go.GetComponent<SpriteRenderer>();
		return sc;
	}

	static TextMesh Text(string name, float x, float y, string text, Transform parent)
	{
		TextMesh t = Obj(name, x, y, parent).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	static AudioSource Sound(GameObject go, string clip, float length)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip();
		source.clip.name = clip;
		source.clip.length = length;
		return source;
	}

	static TextAsset Bundled(string file)
	{
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", file)));
	}

	/// <summary>A sprite button with its lock sprite, hidden while unlocked.</summary>
	static Button SpriteButton(string name, float x, float y, Transform parent)
	{
		GameObject go = SpriteObj(name, x, y, name.ToLowerInvariant() + " button", 3, 1.2f, parent);
		Collider(go);
		Button b = go.AddComponent<Button>();
		b.lockObject = SpriteObj(name + " Lock", 0, 0, "padlock", 1, 1, go.transform);
		b.lockObject.SetActive(false);
		return b;
	}

	static T Event<T>(Button b) where T : ButtonEvent, new()
	{
		T e = b.gameObject.AddComponent<T>();
		e.button = b;
		return e;
	}

	static void NextScene(Button b, string scene)
	{
		Event<BE_NextScene>(b).NextScene = scene;
	}

	static void Swap(Button b, GameObject toDisable, GameObject toEnable)
	{
		BE_SwapActiveObjects swap = Event<BE_SwapActiveObjects>(b);
		swap.objectToDisable = toDisable;
		swap.objectToEnable = toEnable;
	}

	/// <summary>The Facebook and Twitter buttons of a screen.</summary>
	static GameObject[] Share(Transform parent, float y, PostType type, string text, DrawStatement statement, DrawResults results)
	{
		BE_FBStatus fb = Event<BE_FBStatus>(SpriteButton("Share on Facebook", -5, y, parent));
		fb.type = type;
		fb.text = text;
		fb.drawStatement = statement;
		fb.drawResults = results;
		BE_Tweet tweet = Event<BE_Tweet>(SpriteButton("Tweet", 5, y, parent));
		tweet.type = type;
		tweet.text = text;
		tweet.drawStatement = statement;
		tweet.drawResults = results;
		return new GameObject[] { fb.gameObject, tweet.gameObject };
	}

	static UnReaction Reaction(float time, string sprite, float duration)
	{
		UnReaction r = new UnReaction();
		r.time = time;
		r.sprite = new Sprite(sprite, 8, 6);
		r.duration = duration;
		return r;
	}

	/// <summary>A SpriteAnimation of named frames, numFrames matching the sprite count.</summary>
	static SpriteAnimation Frames(GameObject go, string name, int frames)
	{
		Vector3 size = go.GetComponent<SpriteRenderer>().sprite.bounds.size;
		SpriteAnimation a = go.AddComponent<SpriteAnimation>();
		a.sprites = new Sprite[frames];
		for (int i = 0; i < frames; i++)
		{
			a.sprites[i] = new Sprite(name + " " + (i + 1), 1.2f, 1.6f);
		}
		a.numFrames = frames;
		return a;
	}

	/// <summary>Sets a private [SerializeField] field, as a scene file does.</summary>
	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
