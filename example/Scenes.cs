/*
 * Builds every scene of the game in code, using Make's helpers to create cameras, an NGUI root,
 * world objects and their components, and then assigning the scripts' fields to each other.
 * RegisterAll maps each scene name to its builder for Engine, and Host calls it before it loads
 * `first`. Each builder ends with Done, so components wake only after all their fields are set.
 * Shared helpers (UiRoot, WorldCamera, Ground, Stick, Character, Cherry) hold the unit rules set
 * out in the summary below. Many fields are filled by GetComponent on an object that an earlier
 * helper call gave that component, so the order of calls inside a builder matters.
 */
using UnityEngine;
using static Make;

/// <summary>
/// The scenes that the game loads, built in code: the objects, components and designer values that
/// each scene's scripts use, named as the scripts look them up. No art: sprites are blank.
/// World units: a ground's top-right corner is its position and its width its x scale; 20 units of
/// stick show as 10 m. UI units are the pixels of a 640 x 1136 screen.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Serves both as the key registered for the sign-in builder and as the LevelName of First's
	/// Sign In button, so the two strings cannot drift apart.
	/// </summary>
	const string SignIn = "signin";
	/// <summary>
	/// Within these builders only RegisterAll uses this key, so the admin screen is reached by
	/// loading it by name, as with Host's `load admin`.
	/// </summary>
	const string Admin = "admin";

	public static void RegisterAll()
	{
		// These names are the keys Engine.LoadScene looks up; the literal LevelName and loadScene
		// strings in the builders ("first", "main") must match them exactly.
		Engine.RegisterScene("first", First);
		Engine.RegisterScene("SelectMode", SelectMode);
		Engine.RegisterScene("main", MainScene);
		Engine.RegisterScene("shop", Shop);
		Engine.RegisterScene(SignIn, SignInScreen);
		Engine.RegisterScene(Admin, AdminScreen);
	}

	/// <summary>The object that lives on across scenes: made in `first` when it is not there yet.</summary>
	static void Services()
	{
		// Returns early when an UndesroyObj instance already exists, so coming back to `first`
		// adds no second copy of the services and their music source.
		if (UndesroyObj.instance != null)
			return;
		// Obj's default of active puts the object in the activation list, so its components wake
		// at First's Done together with the rest of the scene.
		GameObject go = Obj("Services");
		go.Add<UndesroyObj>();
		go.Add<GAME_Services>();
		AudioSource music = go.Add<AudioSource>();
		// The music source loops so that one clip can play on without end.
		music.loop = true;
		go.Add<BackMusic>();
		go.Add<GoogleMobileAdsDemoScript>();
		go.Add<ManVideoAds>();
	}

	/// <summary>NGUI's root: positions in pixels, scaled so that the screen's height is 2 units,
	/// and its camera.</summary>
	static GameObject UiRoot(out Camera uiCamera)
	{
		// A scale of 2/1136 maps the 1136 pixels of screen height to 2 world units; a label at y
		// 568 px sits 1 unit above the root, at the screen's top edge.
		GameObject root = Obj("UI Root").Scale(2f / 1136f, 2f / 1136f);
		// An orthographic size of 1 gives a half height of 1 unit, which is 568 px, and the aspect
		// of 9/16 that Make sets gives a half width of 0.5625 units, about 320 px. Host.OnScreen
		// takes the first camera under the root and widens these bounds by 1.1, so a widget counts
		// as on screen up to about 625 px above or below the camera.
		uiCamera = Camera("UICamera", root, 1f, 0f, 0f, 0f);
		return root;
	}

	static Camera WorldCamera()
	{
		// A size of 40 shows 80 world units of height and, at the aspect of 9/16, 45 units of
		// width, with the camera at z -1.
		Camera cam = Camera("Main Camera", null, 40f);
		// The MainCamera tag is what Unity's Camera.main looks for.
		cam.gameObject.tag = "MainCamera";
		return cam;
	}

	/// <summary>A ground whose top-right corner is at (x, y), with its front face collider.</summary>
	static GameObject Ground(GameObject go, float width)
	{
		// The x scale is the ground's width and 60 is its depth below the top. Because the box
		// runs from -1 to 0 in the object's own units, it spans the scaled width to the left of
		// the position and 60 units down from it.
		go.Scale(width, 60f);
		go.Add<Grounds>();
		// Worked example: a ground at (-8, -10) with width 8 has its box from x -16 to -8 and from
		// y -70 to -10.
		Box(go, -1f, -1f, 0f, 0f);
		// The child sits at local x -1, the ground's left edge, and inherits the parent's scale.
		GameObject front = Obj("forwardCollider", go, -1f, 0f);
		// Scaled by the parent, this box is a thin strip of about 0.05 times the width at the left
		// face. It starts 0.02 × 60 = 1.2 units below the top and runs down the full depth, so it
		// does not touch the top surface.
		Box(front, -0.02f, -1f, 0.03f, -0.02f);
		front.Add<forwardCollider>();
		return go;
	}

	/// <summary>The stick: its foot is its position, its length its y scale; once fallen forward it
	/// lies just under the line from its foot, level with the ground's top.</summary>
	static Bridge Stick(GameObject go, float length)
	{
		go.tag = Tagss.BRIDGE;
		// A width of 0.6, with the y scale as the length; the Stick prefab in main is built with
		// length 0.
		go.Scale(0.6f, length);
		// The box runs from 0 to 1 in the stick's own units, so it grows from the foot upward by
		// exactly the y scale.
		Box(go, 0f, 0f, 1f, 1f);
		return go.Add<Bridge>();
	}

	/// <summary>The character, its position at its feet.</summary>
	static CharacterController Character(string name, float x, float y)
	{
		GameObject go = Obj(name, null, x, y);
		go.tag = Tagss.CHARACTER;
		go.Add<AudioSource>();
		// The body box is 0.3 units wide and 3 units tall, above the feet, so the position is the
		// point where the character stands.
		Box(go, -0.15f, 0f, 0.15f, 3f);
		// A gravity scale of 3 makes the character fall faster than unit gravity once it walks off
		// the ground.
		go.Add<Rigidbody2D>().gravityScale = 3f;
		GameObject catcher = Obj("CherryCatcher", go);
		catcher.tag = Tagss.CHARACTERFORCHERRY;
		// The catcher is a trigger 2.4 units wide and 3.2 units tall, wider than the body. It
		// carries its own tag, so cherries can tell it apart from the body collider.
		Box(catcher, -1.2f, 0f, 1.2f, 3.2f, true);
		return go.Add<CharacterController>();
	}

	static GameObject Cherry(GameObject go)
	{
		go.Add<SpriteRenderer>();
		// The cherry's circle radius is 0.8 units.
		go.Add<CircleCollider2D>().radius = 0.8f;
		// A gravity scale of 0 keeps the cherry hanging where it is placed instead of falling.
		go.Add<Rigidbody2D>().gravityScale = 0f;
		// The pop tween is made stopped and scales from 0.6 to 1.2.
		TweenScale pop = Tween<TweenScale>(go);
		pop.from = new Vector3(0.6f, 0.6f, 1f);
		pop.to = new Vector3(1.2f, 1.2f, 1f);
		go.Add<Cherry>();
		return go;
	}

	#region first
	static void First()
	{
		Services();
		WorldCamera();
		Camera uiCamera;
		GameObject ui = UiRoot(out uiCamera);

		// The tutorial's world: the character's ground, the stick it will grow and the next ground.
		GameObject ground0 = Ground(Obj("HomeGround", null, -8f, -10f), 8f);
		// The second ground spans x 4 to 10, so the gap from the home ground's right edge at -8 to
		// it is 12 units.
		Ground(Obj("HomeGround2", null, 10f, -10f), 6f);
		// The stick's foot is at the home ground's right corner, and its length of 14 covers the
		// 12-unit gap and reaches 2 units onto the second ground.
		Bridge bridge = Stick(Obj("HomeStick", null, -8f, -10f), 14f);
		bridge.SetAngle(90f);
		// Both characters stand at -10.7, 2.7 units left of the home ground's edge; BtnShowHide
		// gets both.
		CharacterController white = Character("Character", -10.7f, -10f);
		CharacterController black = Character("BlackCharacter", -10.7f, -10f);
		// At x 1 the cherry lies inside the gap from -8 to 4, one unit above the ground tops at
		// -10.
		GameObject cherry = Cherry(Obj("HomeCherry", null, 1f, -9f));

		GameObject all = Obj("AllObjects", ui, 0f, 0f);
		UILabel title = Label("Title", all, "STICK", 0f, 330f);
		// The title waits 500 px to the left of its rest point; this slide and the rotation and
		// zoom tweens below are all made stopped.
		Slide(title.gameObject, -500f, 0f, false, 1f);
		TweenRotation rot = Tween<TweenRotation>(title.gameObject, false, 1f);
		rot.to = new Vector3(0f, 0f, 6f);
		// With PingPong, the 6-degree tilt and the 1.1 zoom rock back and forth instead of playing
		// once.
		rot.style = UITweener.Style.PingPong;
		TweenScale zoom = Tween<TweenScale>(title.gameObject, false, 1f);
		zoom.to = new Vector3(1.1f, 1.1f, 1f);
		zoom.style = UITweener.Style.PingPong;
		UILabel expert = Label("Expert", all, "EXPERT", 0f, 250f);
		// Only this slide plays from the start, so EXPERT slides in from 500 px to the right while
		// the others wait.
		TweenPosition expertSlide = Slide(expert.gameObject, 500f, 0f, true, 1f);

		GameObject play = Button("Play", ui, "Play", 0f, -100f);
		// BtnShowHide sets the slide's ends from where Play rests, so the tween must not move it first.
		TweenPosition playSlide = Slide(play, 0f, 0f, true, 1f);
		// startGame sits on the same object as Play's UIButton, so a touch reaches it through
		// OnClick.
		play.Add<startGame>();

		GameObject shop = Button("Shop", ui, "Shop", -200f, -350f);
		shop.Add<GoShop>();
		GameObject review = Button("Review", ui, "Review", -70f, -350f);
		review.Add<review>();
		GameObject signIn = Button("SignIn", ui, "Sign In", 70f, -350f);
		signIn.Add<clickLoadLevel>().LevelName = SignIn;
		GameObject deco1 = Obj("Cloud1", ui, -250f, 450f);
		GameObject deco2 = Obj("Cloud2", ui, 250f, 420f);
		GameObject quit = Button("Quit", ui, "Quit", 200f, -350f);
		// Quit gets its own playing TweenPosition here, because the slide loop below stops one
		// element short of the array's end.
		Tween<TweenPosition>(quit, true, 1f);
		close quitScript = quit.Add<close>();
		quitScript.uiCamera = uiCamera;
		quitScript.rootTransform = ui.transform;
		// The order of this array sets the delay of each entry and is also the list that
		// BtnShowHide receives.
		GameObject[] others = { shop, review, signIn, deco1, deco2, quit };
		// Shop, Review, SignIn, Cloud1 and Cloud2 each rise from 300 px below, with delays 0, 0.1,
		// 0.2, 0.3 and 0.4 s.
		for (int i = 0; i < others.Length - 1; i++)
			Slide(others[i], 0f, -300f, true, 0.5f).delay = 0.1f * i;

		UILabel qm = Label("QuestionMark", ui, "?", -240f, 0f);
		// The question mark fades in from 0 to 1 over 1 s, but only once something enables the
		// fade.
		Fade(qm.gameObject, 0f, 1f, false, 1f);

		GameObject menu = Obj("Menu", ui);
		BtnShowHide showHide = menu.Add<BtnShowHide>();
		showHide.AllObjects = all;
		showHide.lblStick = title.gameObject;
		showHide.lblExpert = expertSlide;
		showHide.whiteCharacter = white;
		showHide.blackCharacter = black;
		showHide.lb_qm = qm;
		showHide.playBtn = playSlide;
		showHide.otherBtns = others;
		// Play's slide has the same start and end, so it plays for 1 s without moving the button.
		// Its finish event is what calls FinishedPlayMoveAnimation one second after the scene
		// starts.
		EventDelegate.Add(playSlide.onFinished, showHide.FinishedPlayMoveAnimation);

		LangObjForFirst lang = Obj("Lang", ui).Add<LangObjForFirst>();
		lang.lb_stick_hero = title;
		lang.lb_EXPERT = expert;

		GameObject help = Obj("Tutorial");
		help.Add<AudioSource>();
		FirstHelpMan helpMan = help.Add<FirstHelpMan>();
		helpMan.character = white;
		helpMan.bridge = bridge;
		// The tutorial gets only the home ground, not HomeGround2.
		helpMan.grounds = new GameObject[] { ground0 };
		helpMan.exCherry = cherry.GetComponent<Cherry>();
		helpMan.walkSpeed = 15f;
		helpMan.speedIncreaseBridge = 12f;
		helpMan.lb_qm = qm;

		// A plug-in's callback target (UserFeedBack), bobbing in its corner.
		GameObject manager = Obj("Manager", ui, 0f, 520f);
		// The Manager bobs 30 px above its rest point and back without end once its tween is
		// enabled.
		Slide(manager, 0f, 30f, false, 1f).style = UITweener.Style.PingPong;
		manager.Add<Manager>();
		// Activates everything made since the last Done in creation order: Services first, then
		// the cameras, the world and the UI.
		Done();
	}
	#endregion

	#region SelectMode
	static void SelectMode()
	{
		WorldCamera();
		Camera uiCamera;
		GameObject ui = UiRoot(out uiCamera);
		UILabel mode = Label("PlayMode", ui, "Play Mode", 0f, 400f);
		UILabel easy = Label("Cherry", ui, "Cherry", -150f, 200f);
		UILabel hard = Label("Cash", ui, "Cash", 150f, 200f);
		UILabel cptEasy = Label("CherryCompetition", ui, "", -150f, 140f);
		UILabel cptHard = Label("CashCompetition", ui, "", 150f, 140f);
		// Both Play buttons carry a label on the same object, which the Lang component reads
		// through GetComponent below.
		GameObject playEasy = Button("PlayCherry", ui, "Play", -150f, 0f);
		// The two buttons differ only in bHardMode; both load "main", so the mode has to travel
		// through that flag.
		playEasy.Add<PlayModeButton>().bHardMode = false;
		playEasy.Add<clickLoadLevel>().LevelName = "main";
		GameObject playHard = Button("PlayCash", ui, "Play", 150f, 0f);
		playHard.Add<PlayModeButton>().bHardMode = true;
		playHard.Add<clickLoadLevel>().LevelName = "main";
		// This text is the one seen until a Lang component sets another.
		UILabel msg = Label("WinnerMessage", ui, "The winners will see a window to enter their PayPal address.", 0f, -200f);
		Button("Home", ui, "Home", 0f, -400f).Add<clickLoadLevel>().LevelName = "first";

		LangObjForSelectMode lang = Obj("Lang", ui).Add<LangObjForSelectMode>();
		lang.lb_playmode = mode;
		lang.lb_easy = easy;
		lang.lb_hard = hard;
		lang.lb_play_easy = playEasy.GetComponent<UILabel>();
		lang.lb_play_hard = playHard.GetComponent<UILabel>();
		lang.l_cptnumber_easy = cptEasy;
		lang.l_cptnumber_hard = cptHard;
		lang.lb_Msg = msg;
		Done();
	}
	#endregion

	#region main
	static void MainScene()
	{
		// The camera starts 30 above and settles at the origin; the start ground is left of it.
		Camera cam = WorldCamera();
		// The camera's slide plays from the start, dropping over 1 s from y 30 to y 0 at z -1.
		TweenPosition camSlide = Tween<TweenPosition>(cam.gameObject, true, 1f);
		camSlide.from = new Vector3(0f, 30f, -1f);
		camSlide.to = new Vector3(0f, 0f, -1f);
		Camera uiCamera;
		GameObject ui = UiRoot(out uiCamera);

		// Prefabs are made under the inactive Prefabs root, so the ground, stick and cherry
		// templates stay inactive in the scene even though Done activates them; only their clones
		// run.
		GameObject newGround = Ground(Prefab("Ground", 0f, -10f), 5f);
		newGround.tag = Tagss.RIGHT_GROUND;
		// The start ground spans x -20 to -12, to the left of the camera at x 0.
		GameObject leftGround = Ground(Prefab("StartGround", -12f, -10f), 8f);
		// The stick prefab has length 0, so its box has no height until its y scale is set.
		Bridge stick = Stick(Prefab("Stick", 0f, -10f), 0f);
		GameObject cherry = Cherry(Prefab("Cherry", 0f, -10f));

		// The training course: fixed grounds in a row, each asking for the stick that reaches the
		// middle of the next one (from the sixth on, every other one asks for the one after), and four
		// cherries hanging over the gaps, caught on the stick.
		int nTrain = 22;
		GameObject[] trainGrounds = new GameObject[nTrain];
		float[] right = new float[nTrain];
		float[] width = new float[nTrain];
		for (int i = 0; i < nTrain; i++)
		{
			// The first ground is 8 wide; after it, widths cycle 5, 6, 4, following 4 + i % 3.
			width[i] = i == 0 ? 8f : 4f + (i % 3);
			// The gap before ground i is 6 + ((i - 1) % 4) × 1.5, cycling 6, 7.5, 9 and 10.5.
			// Worked example: ground 1 is 5 wide, so right[1] = -12 + 6 + 0 + 5 = -1. Ground 2 is
			// 6 wide, so right[2] = -1 + 6 + 1.5 + 6 = 12.5.
			right[i] = i == 0 ? -12f : right[i - 1] + 6f + ((i - 1) % 4) * 1.5f + width[i];
			trainGrounds[i] = Ground(Prefab("TrainGround" + i, right[i], -10f), width[i]);
			trainGrounds[i].tag = Tagss.RIGHT_GROUND;
		}
		for (int i = 0; i < nTrain - 1; i++)
		{
			// For grounds 5, 7, 9 and 11 the target skips one ground, so the stick must span two
			// gaps and a ground.
			int next = (i >= 5 && i <= 11 && i % 2 == 1) ? i + 2 : i + 1;
			// Reach is the distance from this ground's right edge to the middle of the target
			// ground. Worked example: for ground 0, -1 - 2.5 - (-12) = 8.5 units.
			float reach = right[next] - width[next] / 2f - right[i];
			// Converts world units into the shown length by GAME_Status's ratio of shown length to
			// stick length. Ground 21 gets no target because the loop stops before it.
			trainGrounds[i].GetComponent<Grounds>().fTargetH = reach * GAME_Status.DefaultShowLength / GAME_Status.DefaultStickLength;
		}
		GameObject[] trainCherries = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Cherries hang after grounds 13, 15, 17 and 19.
			int g = 13 + 2 * i;
			// The x value is the middle of the gap between ground g's right edge and ground g +
			// 1's left edge, and y -9 is one unit above the ground tops.
			trainCherries[i] = Cherry(Prefab("TrainCherry" + i, (right[g] + right[g + 1] - width[g + 1]) / 2f, -9f));
		}

		// The right ground is a bare position holder with no Grounds script or collider, at x 7.
		GameObject rightGround = Obj("RightGround", null, 7f, -10f);
		GameObject water = Obj("Water", null, 0f, -30f);
		WaterAnimation waterAnim = water.Add<WaterAnimation>();
		// The characters stand at -14.7, 2.7 units left of the start ground's edge, as in `first`.
		CharacterController black = Character("Character", -14.7f, -10f);
		CharacterController white = Character("WhiteCharacter", -14.7f, -10f);

		// The stick target and G_Target are made inactive (active false), so they stay off after
		// Done until a script turns them on.
		GameObject target = Obj("StickTarget", null, 0f, 0f, false);
		target.Add<SpriteRenderer>();
		// The target's scale tween grows it from nothing, and only when enabled.
		Tween<TweenScale>(target, false, 1f).from = new Vector3(0f, 0f, 1f);
		GameObject gTarget = Obj("G_Target", null, 0f, 0f, false);
		G_Target gTargetScript = gTarget.Add<G_Target>();
		gTargetScript.tm_Target = Obj("TargetMark", gTarget);
		// The target mark fades out while the arrow 4 units above it fades in, both stopped until
		// a script plays them.
		Fade(gTargetScript.tm_Target, 1f, 0f);
		gTargetScript.spr_arrow = Obj("TargetArrow", gTarget, 0f, 4f);
		Fade(gTargetScript.spr_arrow, 0f, 1f);

		// The play screen.
		GameObject hud = Obj("MainUI", ui);
		GameObject scorePanel = Obj("ScorePanel", hud, 0f, 380f);
		// This TweenPosition is the one that ServiceForMain later gets through GetComponent.
		Tween<TweenPosition>(scorePanel);
		UILabel score = Label("Score", scorePanel, "0");
		score.gameObject.Add<ControlTween>();
		TweenColor scoreColor = Tween<TweenColor>(score.gameObject);
		scoreColor.from = new Color(1f, 0.9f, 0.2f);
		UILabel bonus = Label("Bonus", hud, "Perfect!", 0f, 250f);
		// The bonus label fades from 1 to 0, rises from 60 px below and grows from half size, all
		// over 1.5 s and all stopped.
		Fade(bonus.gameObject, 1f, 0f, false, 1.5f);
		Slide(bonus.gameObject, 0f, -60f, false, 1.5f);
		Tween<TweenScale>(bonus.gameObject).from = new Vector3(0.5f, 0.5f, 1f);
		GameObject description = Obj("Description", hud, 0f, 150f);
		description.Add<DescriptLabel>();
		UILabel method1 = Label("HowToPlay1", description, "Hold your finger on the screen", 0f, 20f);
		UILabel method2 = Label("HowToPlay2", description, "to make the stick longer.", 0f, -20f);
		UILabel debug = Label("Debug", hud, "");
		UILabel stickLength = Label("StickLength", hud, "", -150f, 300f);
		Fade(stickLength.gameObject, 0f, 1f);

		UISprite stickInfo = Obj("StickInfo", hud, -260f, 500f).Add<UISprite>();
		// The three info sprites fade in over 1 s from the scene's start.
		Fade(stickInfo.gameObject, 0f, 1f, true, 1f);
		UILabel stickMax = Label("OwnedStick", stickInfo.gameObject, "", 40f, 0f);
		TweenScale stickPulse = Tween<TweenScale>(stickInfo.gameObject);
		stickPulse.to = new Vector3(1.3f, 1.3f, 1f);
		stickPulse.style = UITweener.Style.PingPong;
		UISprite cherryInfo = Obj("CherryInfo", hud, 200f, 500f).Add<UISprite>();
		Fade(cherryInfo.gameObject, 0f, 1f, true, 1f);
		UILabel cherries = Label("Cherries", cherryInfo.gameObject, "0", 50f, 0f);
		Tween<TweenScale>(cherries.gameObject, false, 0.3f).from = new Vector3(1.5f, 1.5f, 1f);
		GameObject cherryIcon = Obj("CherryIcon", cherryInfo.gameObject);
		// The cherry icon hops 15 px up and back, over 0.3 s, when its tween is enabled.
		TweenPosition cherryBounce = Slide(cherryIcon, 0f, 15f, false, 0.3f);
		cherryBounce.style = UITweener.Style.PingPong;
		UISprite timeInfo = Obj("TimeInfo", hud, 0f, 470f).Add<UISprite>();
		Fade(timeInfo.gameObject, 0f, 1f, true, 1f);
		UILabel minutes = Label("Minutes", timeInfo.gameObject, "00", -60f, 0f);
		UILabel seconds = Label("Seconds", timeInfo.gameObject, "00", 0f, 0f);
		UILabel hundredths = Label("Hundredths", timeInfo.gameObject, "00", 60f, 0f);
		UILabel userInfo = Label("UserInfo", hud, "", -200f, 420f);
		Fade(userInfo.gameObject, 0f, 1f, true, 1f);
		UILabel cptInfo = Label("CompetitionInfo", hud, "", 180f, 400f);
		Fade(cptInfo.gameObject, 0f, 1f, true, 1f);
		cptInfo.gameObject.Add<LB_CptInfo>();
		UILabel modeLabel = Label("Mode", hud, "", 0f, 330f);
		// The train index label and the congratulation group are made inactive and stay hidden
		// after Done.
		UILabel debugIndex = Label("TrainIndex", hud, "", 0f, -500f, false);
		GameObject congrats = Obj("Congratulations", hud, 0f, 150f, false);
		congrats.Add<DescriptLabel>();
		Label("CongratulationsText", congrats, "Training complete! Now play for real.");

		// The game over.
		GameObject gameOver = Obj("GameOver", ui, 0f, 0f, false);
		gameOver.Add<AudioSource>();
		gameOver.Add<GameOverMenu>();
		UISprite blackBack = Obj("BlackGround", gameOver).Add<UISprite>();
		// The backdrop starts fully transparent and its fade is set to stop at 0.6 alpha.
		blackBack.alpha = 0f;
		TweenAlpha blackFade = Fade(blackBack.gameObject, 0f, 0.6f);
		GameObject wooden = Obj("ScoreBoard", gameOver, 0f, 200f);
		// Panel gives the object both a TweenPosition and a ControlTweenPosition, so each slide-in
		// piece can later be found by either.
		ControlTweenPosition woodenPanel = Panel(wooden);
		UILabel gameOverTitle = Label("GameOverTitle", wooden, "GAME OVER", 0f, 150f);
		GameObject cptG = Obj("CompetitionGroup", wooden, 0f, 60f);
		UILabel cptTitle = Label("CompetitionTitle", cptG, "Competition");
		UILabel cptScore = Label("CompetitionScore", cptG, "0");
		UISprite cptNew = Obj("CompetitionNew", cptG).Add<UISprite>();
		cptNew.gameObject.Add<UILabel>().text = "NEW";
		GameObject bestG = Obj("BestGroup", wooden);
		UILabel bestTitle = Label("BestTitle", bestG, "Best");
		UILabel bestScore = Label("BestScore", bestG, "0");
		UISprite bestNew = Obj("BestNew", bestG).Add<UISprite>();
		bestNew.gameObject.Add<UILabel>().text = "NEW";

		GameObject home = Button("Home", gameOver, "Home", -240f, -420f);
		home.Add<HomeButton>();
		GameObject shopBtn = Button("Shop", gameOver, "Shop", -80f, -420f);
		shopBtn.Add<ShopButton>();
		GameObject restart = Button("Restart", gameOver, "Restart", 80f, -420f);
		restart.Add<RestartButton>();
		GameObject ldbBtn = Button("Leaderboard", gameOver, "Leaderboard", 240f, -420f);
		recordload record = ldbBtn.Add<recordload>();
		// Each Panel call adds a tween to its button; the four results go to ServiceForMain as one
		// array.
		ControlTweenPosition[] mainFour = { Panel(home), Panel(shopBtn), Panel(restart), Panel(ldbBtn) };

		GameObject cont = Button("Continue", gameOver, "Continue", 0f, -120f);
		cont.Add<DisableAllButtons>();
		cont.Add<BtnContinue>();
		// This must come before the Free Cherries button is built, since NeedMoveFreeBtn below
		// reads the TweenPosition that Panel adds here.
		ControlTweenPosition contPanel = Panel(cont);
		UILabel contPrice = Label("ContinuePrice", cont, "", 0f, -40f);
		GameObject train = Button("Train", gameOver, "Train", -200f, -250f);
		train.Add<DisableAllButtons>();
		train.Add<BtnTrain>();
		ControlTweenPosition trainPanel = Panel(train);
		UILabel trainPrice = Label("TrainPrice", train, "", 0f, -40f);
		GameObject free = Button("FreeCherries", gameOver, "Free Cherries", 200f, -250f);
		free.Add<DisableAllButtons>();
		ControlTweenPosition freePanel = Panel(free);
		free.Add<NeedMoveFreeBtn>().btnContinue = cont.GetComponent<TweenPosition>();
		BtnFreeCherry freeScript = free.Add<BtnFreeCherry>();
		GameObject clickAd = Button("ClickAd", gameOver, "Watch an ad to keep playing!", 0f, -330f);
		clickAd.Add<ContinueAnim>();

		// The rate-me window.
		GameObject rate = Obj("RateMe", ui, 0f, 0f);
		ControlTweenPosition ratePanel = Panel(rate);
		rate_me_w rateScript = rate.Add<rate_me_w>();
		rateScript.g_star_disabled = Obj("StarsGrey", rate, 0f, 60f);
		// The yellow stars start inactive, while the grey stars are active.
		GameObject starsObj = Obj("Stars", rate, 0f, 60f, false);
		G_star_yellow stars = starsObj.Add<G_star_yellow>();
		stars.yellow_stars = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Five stars are placed 60 px apart, from x -120 to 120.
			stars.yellow_stars[i] = Obj("Star" + (i + 1), starsObj, -120f + 60f * i, 0f);
			stars.yellow_stars[i].Add<UISprite>();
			// Each star fades in over 0.3 s with a delay 0.2 s longer than the last, up to 0.8 s
			// for the fifth.
			Fade(stars.yellow_stars[i], 0f, 1f, false, 0.3f).delay = 0.2f * i;
		}
		rateScript.g_star_yellow = starsObj;
		rateScript.g_cherries = Obj("RateCherries", rate, 0f, -20f);
		UILabel rateCherries = Label("RateCherryCount", rateScript.g_cherries, "");
		GameObject rateClose = Button("CloseRateMe", rate, "Close", 200f, 120f);
		rateClose.Add<btn_close_rateme>();
		rateScript.btnClose = rateClose;
		GameObject rateBtn = Button("ReviewMe", rate, "Review Me", 0f, -100f);
		rateBtn.Add<Btn_rate>().g_star_yellow = stars;
		rateBtn.Add<review>();

		// The free-cherry window: a review, two shares and a video, each for cherries.
		GameObject freeW = Obj("FreeCherryWindow", ui, 0f, 0f, false);
		ControlTweenPosition freeWPanel = Panel(freeW);
		UISprite frame = Obj("FreeCherryFrame", freeW).Add<UISprite>();
		frame.height = 475;
		GameObject rateFree = Button("ReviewForCherries", freeW, "Review", 0f, 145f);
		rateFree.Add<DisableAllButtons>();
		Btn_rate rateFreeScript = rateFree.Add<Btn_rate>();
		rateFreeScript.bInFreeCherries = true;
		rateFreeScript.g_star_yellow = stars;
		rateFree.Add<review>();
		Label("ReviewCherryCount", rateFree, "", 120f, 0f).gameObject.Add<LbNumCherForRate>();
		GameObject fb = Button("Facebook", freeW, "Facebook", 0f, 0f);
		fb.Add<DisableAllButtons>();
		Label("FacebookCherryCount", fb, "", 120f, 0f).gameObject.Add<LbNumChrForPost>();
		GameObject tw = Button("Twitter", freeW, "Twitter", 0f, -145f);
		tw.Add<DisableAllButtons>();
		Label("TwitterCherryCount", tw, "", 120f, 0f).gameObject.Add<LbNumChrForPost>();
		GameObject video = Button("Video", freeW, "Watch a Video", 0f, -290f);
		Label("VideoCherryCount", video, "", 120f, 0f).gameObject.Add<LbNumChrForVideo>();
		Button("CloseFreeCherries", freeW, "Close", 200f, 220f).Add<Btn_close_freecherries>().free_cherry_w = freeWPanel;
		Free_cherry_w freeWScript = freeW.Add<Free_cherry_w>();
		freeWScript.btn_rate_freecher = rateFree.GetComponent<DisableAllButtons>();
		freeWScript.btn_fb_sw = fb.GetComponent<DisableAllButtons>();
		freeWScript.btn_tt_tw = tw.GetComponent<DisableAllButtons>();
		freeWScript.spr_out_freecherw = frame;
		freeScript.free_cherry_w = freeWPanel;
		// Each sharing script is added after the button's DisableAllButtons, which Free_cherry_w
		// holds separately.
		freeScript.btn_fb_sw = fb.Add<Btn_fb_sw>();
		freeScript.btn_tt_tw = tw.Add<Btn_tt_tw>();
		// The lambda checks ManVideoAds.instance first, so without the services object a click
		// does nothing.
		OnClick(video, () => { if (ManVideoAds.instance != null) ManVideoAds.instance.ShowVideoAds(); });

		// The leaderboard.
		Camera ldbCamera = Camera("LeaderboardCamera", ui, 1f, 0f, 0f, 0f);
		GameObject ldbW = Obj("LeaderboardWindow", ui);
		Tween<TweenPosition>(ldbW);
		Tween<TweenScale>(ldbW);
		GameObject tabTop = Button("TopPlayers", ldbW, "Top Players", -150f, 400f);
		tabTop.Add<UIToggle>();
		tabTop.Add<ClickTab>();
		GameObject tabCpt = Button("CompetitionTab", ldbW, "Competition", 150f, 400f);
		tabCpt.Add<UIToggle>();
		tabCpt.Add<ClickTab>();
		// The competition tab pulses toward yellow over 1 s in PingPong when enabled.
		TweenColor tabCptColor = Tween<TweenColor>(tabCpt, false, 1f);
		tabCptColor.to = new Color(1f, 0.9f, 0.2f);
		tabCptColor.style = UITweener.Style.PingPong;
		UILabel allTop = Label("AllTop", ldbW, "All", -220f, 340f);
		UILabel meTop = Label("MeTop", ldbW, "Me", -80f, 340f);
		UILabel allCpt = Label("AllCpt", ldbW, "All", 80f, 340f);
		UILabel meCpt = Label("MeCpt", ldbW, "Me", 220f, 340f);
		UILabel staticPlayers = Label("TopPlayerCount", ldbW, "", -220f, 300f);
		UILabel staticRank = Label("MyTopRank", ldbW, "", -80f, 300f);
		UILabel cptPlayers = Label("CompetitionPlayerCount", ldbW, "", 80f, 300f);
		UILabel cptRank = Label("MyCompetitionRank", ldbW, "", 220f, 300f);
		UILabel cptDesc = Label("CompetitionPrize", ldbW, "", 0f, 260f);
		GameObject cptFinished = Label("CompetitionFinished", ldbW, "Finished", 150f, 360f).gameObject;
		GameObject cptScroll = Obj("CompetitionList", ldbW, 0f, 222f);
		GameObject cptGrid = Obj("CompetitionGrid", cptScroll);
		GameObject staticScroll = Obj("TopList", ldbW, 0f, 222f);
		GameObject staticGrid = Obj("TopGrid", staticScroll);
		GameObject cherryGroup = Obj("LeaderboardCherries", ldbW, 0f, -450f);
		Button("CloseLeaderboard", ldbW, "Close", 250f, 480f).Add<CloseLbd>();
		// The two markers sit at the top corners of the 640 x 1136 screen, at (±320, 568).
		GameObject leftTop = Obj("LeaderboardLeftTop", ui, -320f, 568f);
		GameObject rightTop = Obj("LeaderboardRightTop", ui, 320f, 568f);

		// The row template lives under the prefab root, so LdbMan's rows are clones and the
		// template stays inactive.
		GameObject row = Prefab("Row");
		PlayerInfoPin pin = row.Add<PlayerInfoPin>();
		pin.lblRank = Label("Rank", row, "", -250f, 0f);
		pin.playername = Label("Player", row, "", -50f, 0f);
		pin.Score = Label("PlayerScore", row, "", 200f, 0f);
		pin.rankColorSprite = Obj("RankColor", row).Add<UISprite>();
		Tween<TweenColor>(pin.rankColorSprite.gameObject, false, 1f).style = UITweener.Style.PingPong;
		// The six device icons share one spot, at x 270 of the row.
		pin.dvIOS = Obj("iOS", row, 270f, 0f).Add<UISprite>();
		pin.dvAG = Obj("GooglePlay", row, 270f, 0f).Add<UISprite>();
		pin.dvAA = Obj("Amazon", row, 270f, 0f).Add<UISprite>();
		pin.dvAY = Obj("Yandex", row, 270f, 0f).Add<UISprite>();
		pin.dvAM = Obj("Mobango", row, 270f, 0f).Add<UISprite>();
		pin.dvAO = Obj("Opera", row, 270f, 0f).Add<UISprite>();

		LdbMan ldb = Obj("LdbMan", ui).Add<LdbMan>();
		ldb.ldbWnd = ldbW;
		ldb.ldbBtn = ldbBtn;
		ldb.rootPos = ui;
		ldb.gameOverPanel = gameOver;
		ldb.numStaticPlayers = staticPlayers;
		ldb.rankStatic = staticRank;
		ldb.numCptPlayers = cptPlayers;
		ldb.lb_rank_top = cptRank;
		ldb.descCpt = cptDesc;
		ldb.lb_TabCptNumber = tabCpt.GetComponent<UILabel>();
		ldb.pInfo = row;
		ldb.cptFinished = cptFinished;
		ldb.CompetitionGrid = cptGrid;
		ldb.StaticGrid = staticGrid;
		ldb.CptScrollView = cptScroll;
		ldb.StaticScrollView = staticScroll;
		ldb.tabStatic = tabTop;
		ldb.tabCompetition = tabCpt;
		ldb.cptCptTweenColor = tabCptColor;
		ldb.ldbCamera = ldbCamera;
		ldb.cherryGroup = cherryGroup;
		ldb.uiCamera = ldbCamera;
		ldb.posLeftTop = leftTop.transform;
		ldb.posRightTop = rightTop.transform;
		ldb.parentObj = ldbW.transform;
		record.wLeaderboard = ldbW;

		// The nickname and PayPal window.
		GameObject nick = Obj("NicknameWindow", ui, 0f, 0f, false);
		Panel(nick);
		InputNickname nickScript = nick.Add<InputNickname>();
		nickScript.animationTime = 0.5f;
		UILabel userInfoTitle = Label("UserInfoTitle", nick, "User Info", 0f, 250f);
		UILabel nickTitle = Label("NicknameTitle", nick, "Nickname", -150f, 150f);
		UILabel nickDesc = Label("NicknameHint", nick, "(for the leaderboard)", 100f, 150f);
		nickScript.inputNickname = Input("Nickname", nick, 0f, 100f);
		UILabel paypalTitle = Label("PaypalTitle", nick, "PayPal", -150f, 0f);
		UILabel paypalDesc = Label("PaypalHint", nick, "(for cash prizes, optional)", 100f, 0f);
		nickScript.inputPaypal = Input("Paypal", nick, 0f, -50f);
		GameObject submit = Button("Submit", nick, "Submit", 0f, -200f);
		submit.Add<SubmitButton>();

		// The dialog, the busy spinner and the short message.
		DialogWindow(ui);
		GameObject progress = Obj("Progress", ui);
		// The spinner starts inactive, and Progress holds it to turn it on and off.
		GameObject spinner = Obj("Spinner", progress, 0f, 0f, false);
		spinner.Add<UISprite>();
		spinner.Add<circle1>();
		progress.Add<Progress>().goCircle = spinner;
		GameObject message = Obj("MessageSignIn", ui);
		// The message label starts inactive; MessageSignIn holds a reference to it.
		UILabel messageLabel = Label("Message", message, "", 0f, 0f, false);
		message.Add<MessageSignIn>().lblMessage = messageLabel;

		// The cherry-sound object gets both an AudioSource and the script that plays it.
		Obj("CherrySound").Add<AudioSource>().gameObject.Add<PlayCherrySound>();

		GameObject mainObj = Obj("_main");
		mainObj.Add<AudioSource>();
		GameManger gm = mainObj.Add<GameManger>();
		gm.mainUI = hud;
		gm.lblScore = score;
		gm.lb_bonus = bonus;
		gm.lblDescription = description;
		gm.lblDebug = debug;
		gm.GameOverPanel = gameOver;
		gm.background = waterAnim;
		gm.characters = new CharacterController[] { black, white };
		// The grounds and bridges arrays are made empty, with 20 and 5 slots.
		gm.grounds = new GameObject[20];
		gm.bridges = new Bridge[5];
		gm.leftGround = leftGround;
		gm.rightGround = rightGround;
		gm.newGround = newGround;
		gm.minBridgeLength = 5f;
		gm.minGroundLength = 5f;
		gm.maxGroundLength = 8f;
		gm.walkSpeed = 15f;
		// A death-sound array of one null clip.
		gm.deathSound = new AudioClip[1];
		gm.stickLength = stickLength;
		gm.stick_info = stickInfo;
		gm.lb_minues = minutes;
		gm.lb_seconds = seconds;
		gm.lb_mseconds = hundredths;
		gm.easyMinGround = 3f;
		gm.easyMaxGround = 7f;
		gm.hardMinGround = 2f;
		gm.hardMaxGround = 5f;
		gm.minCherryGround = 2f;
		gm.maxCherryGround = 3f;
		gm.bGamePlaying = 0;
		// The stick template, given as a GameObject, is what GameManger instantiates from.
		gm.prefBridge = stick.gameObject;
		gm.speedIncreaseBridge = 15f;
		gm.tMove = 0.5f;
		gm.minHeight = -4f;
		gm.maxHeight = 4f;
		gm.cherryObject = cherry;
		gm.cherryNumber = cherries;
		gm.cherrySprite = cherryBounce;
		gm.input_nickname_w = nick;
		gm.msgClickAd = clickAd;
		gm.lbl_plus_cherry_number = rateCherries;
		gm.trainGrounds = trainGrounds;
		gm.trainCherries = trainCherries;
		gm.spr_target = target;
		gm.G_Target = gTarget;
		gm.lb_debug1 = debugIndex;
		gm.lbls_Contrat = congrats;

		ServiceForMain sfm = Obj("ServiceForMain", ui).Add<ServiceForMain>();
		sfm.userInfo = userInfo;
		sfm.cptInfo = cptInfo;
		sfm.cherry_info = cherryInfo;
		sfm.stick_info = stickInfo;
		sfm.time_info = timeInfo;
		sfm.cptG = cptG;
		sfm.lblCptD = cptTitle;
		sfm.lblCptScore = cptScore;
		sfm.lblCptNewLabel = cptNew;
		sfm.bestG = bestG;
		sfm.lblBestD = bestTitle;
		sfm.lblBestScore = bestScore;
		sfm.lblNewLabel = bestNew;
		sfm.lb_NumForContinue = contPrice;
		sfm.lb_NumForTrain = trainPrice;
		sfm.panelGameOver = gameOver;
		sfm.mainCamera = cam.gameObject;
		sfm.blackGround = blackFade;
		sfm.goWoodenPanel = woodenPanel;
		sfm.btnMainFour = mainFour;
		sfm.btnContinue = contPanel;
		sfm.btnFreeCherry = freePanel;
		sfm.btnTrain = trainPanel;
		sfm.rate_me_w = ratePanel;
		sfm.g_star_yellow = stars;
		sfm.lb_stickLength = stickMax;
		sfm.spr_stick = stickPulse;
		sfm.score_panel = scorePanel.GetComponent<TweenPosition>();
		sfm.lbl_CompetitionInfo = cptInfo.gameObject;

		LangObjForMain lang = Obj("Lang", ui).Add<LangObjForMain>();
		lang.lb_GAMEOVER_D = gameOverTitle;
		lang.lb_compet_d = cptTitle;
		lang.lb_desc_clickad = clickAd.GetComponent<UILabel>();
		lang.lb_best_d = bestTitle;
		lang.lb_continue = cont.GetComponent<UILabel>();
		lang.lb_ReviewMe = rateBtn.GetComponent<UILabel>();
		lang.lb_UserInfo = userInfoTitle;
		lang.lb_d_paypal = paypalTitle;
		lang.lb_desc_Cash_PP = paypalDesc;
		lang.lb_d_nickname = nickTitle;
		lang.lb_desc_nn = nickDesc;
		lang.lb_Submit = submit.GetComponent<UILabel>();
		lang.lb_All_cpt = allCpt;
		lang.lb_Me_cpt = meCpt;
		lang.lb_All_top = allTop;
		lang.lb_Me_top = meTop;
		lang.lb_TopPlayers = tabTop.GetComponent<UILabel>();
		lang.lb_Mode = modeLabel;
		lang.lb_DescMethod1 = method1;
		lang.lb_DescMethod2 = method2;
		// Activates everything in creation order, so GameManger, ServiceForMain and LdbMan wake
		// after the objects they refer to.
		Done();
	}

	/// <summary>The one dialog: its OK, Yes and No buttons wired to DialogManager.</summary>
	static void DialogWindow(GameObject ui)
	{
		GameObject go = Obj("Dialog", ui);
		// The window is made inactive, but the Dialog holder stays active, so DialogManager wakes
		// and can show the window.
		GameObject window = Obj("DialogWindow", go, 0f, 0f, false);
		DialogManager dm = go.Add<DialogManager>();
		dm.goDialog = window;
		dm.lblTitle = Label("DialogTitle", window, "", 0f, 120f);
		dm.lblMessage = Label("DialogMessage", window, "", 0f, 40f);
		GameObject ok = Button("OK", window, "OK", 0f, -100f);
		// Yes and No sit 100 px to either side of OK on the same row.
		GameObject yes = Button("Yes", window, "Yes", -100f, -100f);
		GameObject no = Button("No", window, "No", 100f, -100f);
		dm.btnOK = ok.GetComponent<UIButton>();
		dm.btnYes = yes.GetComponent<UIButton>();
		dm.btnNo = no.GetComponent<UIButton>();
		dm.lblOK = ok.GetComponent<UILabel>();
		dm.lblYes = yes.GetComponent<UILabel>();
		dm.lblNo = no.GetComponent<UILabel>();
		// OnClick adds each handler to the button's UIButton.onClick list, which Host.Click runs
		// after sending OnClick.
		OnClick(ok, dm.OnOK);
		OnClick(yes, dm.OnYes);
		OnClick(no, dm.OnNo);
	}
	#endregion

	#region shop
	static void Shop()
	{
		WorldCamera();
		Camera uiCamera;
		GameObject ui = UiRoot(out uiCamera);
		Tween<TweenPosition>(uiCamera.gameObject, false, 0.8f);
		ShopCamera shopCam = uiCamera.gameObject.Add<ShopCamera>();
		// The HUD labels and the Home, Back and Go buttons are children of the camera itself, so
		// they move with it.
		GameObject hud = uiCamera.gameObject;

		// The cherry packs (the scripts' shop) on the left, the items (their store) on the right.
		GameObject scale = Obj("ShopScale", ui);
		// The two screens lie 700 px apart on x, and ShopCamera moves the view between them.
		GameObject shopScreen = Obj("ShopScreen", scale, 700f, 0f);
		GameObject store = Obj("StoreScreen", scale, 0f, 0f);
		shopCam.uiCamera = uiCamera;
		// The corner markers are (±320, ±568) for the first screen and (380, 568) for the second,
		// all under the scale object.
		shopCam.posLeftTop = Obj("ShopLeftTop", scale, -320f, 568f);
		shopCam.posRightTop = Obj("ShopRightTop", scale, 320f, 568f);
		shopCam.posRightBottom = Obj("ShopRightBottom", scale, 320f, -568f);
		shopCam.posStoreLeftTop = Obj("StoreLeftTop", scale, 380f, 568f);
		shopCam.rootTransform = ui;
		shopCam.parentScaleObj = scale;

		UILabel shopTitle = Label("ShopTitle", shopScreen, "Shop", 0f, 480f);
		UILabel storeTitle = Label("StoreTitle", store, "Store", 0f, 480f);
		UILabel cherries = Label("Cherries", hud, "", 200f, 520f);
		Tween<TweenScale>(cherries.gameObject, false, 0.3f).from = new Vector3(1.5f, 1.5f, 1f);
		UILabel stickLength = Label("StickLength", shopScreen, "", -200f, 380f);

		GameObject stick1 = Button("Stick1", shopScreen, "+1 m", -150f, 250f);
		stick1.Add<GetStick1Button>();
		Label("Stick1Price", stick1, "", 0f, -40f).gameObject.Add<LabelNumCherriesStick1>();
		UILabel stick1Full = Label("Stick1Text", shopScreen, "Make the stick longer", 150f, 260f);
		UILabel stick1Short = Label("Stick1Short", shopScreen, "Longer stick", 150f, 230f);
		GameObject stick10 = Button("Stick10", shopScreen, "+10 m", -150f, 100f);
		stick10.Add<GetStick10Button>();
		Label("Stick10Price", stick10, "", 0f, -40f).gameObject.Add<LabelNumCherriesStick10>();
		UILabel stick10Full = Label("Stick10Text", shopScreen, "Make the stick longer", 150f, 110f);
		UILabel stick10Short = Label("Stick10Short", shopScreen, "Longer stick", 150f, 80f);
		GameObject white = Button("WhiteCharacter", shopScreen, "White Character", -150f, -50f);
		white.Add<CharacterButton>();
		Label("WhiteCharacterPrice", white, "", 0f, -40f).gameObject.Add<LabelNumCherriesWhiteCharacter>();
		UILabel whiteDesc = Label("WhiteText", shopScreen, "A beautiful white character", 150f, -40f);
		UILabel whiteFull = Label("WhiteText2", shopScreen, "that stands out from the black one.", 150f, -70f);
		GameObject noAds = Button("RemoveAds", shopScreen, "Remove Ads", -150f, -200f);
		noAds.Add<RemoveAdsButton>();
		Label("RemoveAdsPrice", noAds, "", 0f, -40f).gameObject.Add<LabelNumCherriesNoAds>();
		UILabel noAdsDesc = Label("RemoveAdsText", shopScreen, "No more ads", 150f, -200f);
		GameObject blackIcon = Obj("BlackCharacterIcon", shopScreen, -250f, -50f);
		blackIcon.Add<UI2DSprite>();
		GameObject whiteIcon = Obj("WhiteCharacterIcon", shopScreen, -250f, -50f);
		whiteIcon.Add<UI2DSprite>();
		Fade(whiteIcon, 0.3f, 1f, true, 1f).style = UITweener.Style.PingPong;

		GameObject review = Button("Review", store, "Review", 0f, 300f);
		review.Add<ShopClickBtn>().nKind = 0;
		review.Add<review>();
		// Laid out where they stand without the Review button: it off screen, the packs one row up.
		review.transform.localPosition = Slide(review, -700f, 0f).from;
		UILabel rateNumber = Label("ReviewCherries", review, "", 150f, 0f);
		UILabel reviewTitle = Label("ReviewTitle", review, "Review Me", 0f, 40f);
		GameObject[] packs = new GameObject[4];
		UILabel[] prices = new UILabel[4];
		UILabel[] vprices = new UILabel[4];
		UILabel[] percents = new UILabel[4];
		string[] money = { "$0.99", "$1.99", "$4.99", "$9.99" };
		for (int i = 0; i < 4; i++)
		{
			// A null text gives no UILabel on the pack button; its labels are its children.
			packs[i] = Button("Pack" + (i + 1), store, null, 0f, 150f - 150f * i);
			packs[i].Add<ShopClickBtn>().nKind = i + 1;
			if (i < 3)
				packs[i].transform.localPosition = Slide(packs[i], 0f, 150f).from;
			UILabel amount = Label("Pack" + (i + 1) + "Cherries", packs[i], "", -150f, 0f);
			if (i == 0) amount.gameObject.Add<PurchaseLabel1>();
			if (i == 1) amount.gameObject.Add<PurchaseLabel2>();
			if (i == 2) amount.gameObject.Add<PurchaseLabel3>();
			if (i == 3) amount.gameObject.Add<PurchaseLabel4>();
			prices[i] = Label("Pack" + (i + 1) + "Price", packs[i], money[i], 150f, 0f);
			vprices[i] = Label("Pack" + (i + 1) + "Value", packs[i], "", 150f, -30f);
			if (i > 0)
				percents[i] = Label("Pack" + (i + 1) + "Bonus", packs[i], "+" + (10 * i) + "%", 0f, -30f);
		}

		// Home and Back sit at the same spots, ±250 px, and ShopMananger gets all four to choose
		// which to show.
		GameObject homeR = Button("Home", hud, "Home", 250f, -500f);
		homeR.Add<GoHomeOnShop>().loadScene = "first";
		GameObject homeL = Button("Home2", hud, "Home", -250f, -500f);
		homeL.Add<GoHomeOnShop>().loadScene = "first";
		GameObject backR = Button("Back", hud, "Back", 250f, -500f);
		backR.Add<GoHomeOnShop>().loadScene = "main";
		GameObject backL = Button("Back2", hud, "Back", -250f, -500f);
		backL.Add<GoHomeOnShop>().loadScene = "main";

		GameObject go = Button("Go", hud, "->", 0f, -500f);
		Tween<TweenColor>(go, true, 1f).style = UITweener.Style.PingPong;
		ClickGo clickGo = go.Add<ClickGo>();
		clickGo.btnLabel = go.GetComponent<UILabel>();
		clickGo.shopLabel = shopTitle;
		clickGo.storeLabel = storeTitle;
		// The store title starts green; ClickGo is given both titles.
		storeTitle.color = new Color(0.2f, 0.8f, 0.3f);

		GameObject managerObj = Obj("ShopManager", ui);
		managerObj.Add<AudioSource>();
		ShopMananger sm = managerObj.Add<ShopMananger>();
		sm.cherry_1_price = prices[0];
		sm.cherry_2_price = prices[1];
		sm.cherry_3_price = prices[2];
		sm.cherry_4_price = prices[3];
		sm.cherry_1_vprice = vprices[0];
		sm.cherry_2_vprice = vprices[1];
		sm.cherry_3_vprice = vprices[2];
		sm.cherry_4_vprice = vprices[3];
		sm.cherry_2_percent = percents[1];
		sm.cherry_3_percent = percents[2];
		sm.cherry_4_percent = percents[3];
		sm.lbl_CherryNumber = cherries;
		sm.btn_shop_reviewed = review;
		sm.btn_shop_1 = packs[0];
		sm.btn_shop_2 = packs[1];
		sm.btn_shop_3 = packs[2];
		sm.btn_shop_4 = packs[3];
		sm.btn_store_stick1 = stick1.GetComponent<UIButton>();
		sm.btn_store_stick10 = stick10.GetComponent<UIButton>();
		sm.btn_store_whiteCharacter = white.GetComponent<UIButton>();
		sm.btn_store_NoAds = noAds.GetComponent<UIButton>();
		sm.lb_stickLength = stickLength;
		sm.blackCharacter = blackIcon;
		sm.whiteCharacter = whiteIcon;
		sm.lb_rate_number = rateNumber;
		sm.spr_Stick1 = Pulse(stick1);
		sm.spr_Stick10 = Pulse(stick10);
		sm.spr_WhiteCharacter = Pulse(white);
		sm.spr_RemoveAds = Pulse(noAds);
		sm.btn_return_r = backR;
		sm.btn_home_r = homeR;
		sm.btn_return_l = backL;
		sm.btn_home_l = homeL;
		EventDelegate.Add(uiCamera.GetComponent<TweenPosition>().onFinished, sm.StartAppearReviewButton);

		LangObjForShop lang = Obj("Lang", ui).Add<LangObjForShop>();
		lang.lb_shop = shopTitle;
		lang.lb_store = storeTitle;
		lang.lb_review = reviewTitle;
		lang.lb_descript_full_inc1 = stick1Full;
		lang.lb_descript_st_inc1 = stick1Short;
		lang.lb_descript_full_inc10 = stick10Full;
		lang.lb_descript_st_inc10 = stick10Short;
		lang.lb_descript_full_white = whiteFull;
		lang.lb_white_descript = whiteDesc;
		lang.lb_descript_NA = noAdsDesc;
		Done();
	}

	/// <summary>The item's pulse when the player came to the shop for it.</summary>
	static TweenColor Pulse(GameObject item)
	{
		// The icon is placed 80 px left of its item and named after the item.
		GameObject icon = Obj(item.name + "Icon", item, -80f, 0f);
		icon.Add<UISprite>();
		// A stopped 0.5 s PingPong toward yellow; ShopMananger keeps one per item.
		TweenColor t = Tween<TweenColor>(icon, false, 0.5f);
		t.to = new Color(1f, 0.9f, 0.2f);
		t.style = UITweener.Style.PingPong;
		return t;
	}
	#endregion

	#region sign-in screen
	/// <summary>The sign-in screen: the sign-up, sign-in and settings forms one above the other; the
	/// camera slides to the form asked for.</summary>
	static void SignInScreen()
	{
		WorldCamera();
		Camera uiCamera;
		GameObject ui = UiRoot(out uiCamera);
		Tween<TweenPosition>(uiCamera.gameObject, false, 0.5f);

		// The forms sit at y 900, -1000 and -2730 px, beyond the bounds of about ±625 px around
		// the camera that Host.OnScreen uses. So `show` lists none of them until the camera's
		// stopped 0.5 s slide moves to one.
		GameObject signInForm = Obj("SignInForm", ui, 0f, 900f);
		Label("SignInTitle", signInForm, "Sign In", 0f, 200f);
		SignInOK signInOK = Button("SignInOK", signInForm, "OK", 0f, -150f).Add<SignInOK>();
		signInOK.usernameInput = Input("SignInUsername", signInForm, 0f, 80f);
		signInOK.passwordInput = Input("SignInPassword", signInForm, 0f, 0f);
		Button("GoSignUp", signInForm, "Sign Up", 0f, -250f).Add<GoSignUp>();

		GameObject signUpForm = Obj("SignUpForm", ui, 0f, -1000f);
		Label("SignUpTitle", signUpForm, "Sign Up", 0f, 250f);
		SignUpOK signUpOK = Button("SignUpOK", signUpForm, "OK", 0f, -200f).Add<SignUpOK>();
		signUpOK.usernameInput = Input("SignUpUsername", signUpForm, 0f, 150f);
		signUpOK.passwordInput = Input("SignUpPassword", signUpForm, 0f, 80f);
		signUpOK.retypeInput = Input("SignUpRetype", signUpForm, 0f, 10f);
		signUpOK.paypalInput = Input("SignUpPaypal", signUpForm, 0f, -60f);
		Button("GoSignIn", signUpForm, "Sign In", 0f, -300f).Add<GoSignIn>();

		GameObject settingForm = Obj("SettingForm", ui, 0f, -2730f);
		Label("SettingTitle", settingForm, "Settings", 0f, 300f);
		SettingOK setting = Button("SettingOK", settingForm, "OK", 0f, -200f).Add<SettingOK>();
		setting.username = Label("SettingUsername", settingForm, "Username", 0f, 230f);
		setting.curPasswordInput = Input("CurrentPassword", settingForm, 0f, 150f);
		setting.newPasswordInput = Input("NewPassword", settingForm, 0f, 80f);
		setting.retypeInput = Input("SettingRetype", settingForm, 0f, 10f);
		setting.paypalInput = Input("SettingPaypal", settingForm, 0f, -60f);
		Button("SignOut", settingForm, "Sign Out", 0f, -300f).Add<GoSignOut>();

		// The progress bar starts inactive and is given to SignInManager.
		GameObject bar = Obj("ProgressBar", ui, 0f, 0f, false);
		bar.Add<UISprite>();
		bar.Add<circle1>();

		SignInManager sim = Obj("SignInManager", ui).Add<SignInManager>();
		// SignInManager gets the same UIInput objects that the OK scripts hold, not copies of
		// them.
		sim.signinUsername = signInOK.usernameInput;
		sim.signupUsername = signUpOK.usernameInput;
		sim.changePassword = setting.newPasswordInput;
		sim.probarObj = bar;
		sim.uiCamera = uiCamera;
		Done();
	}
	#endregion

	#region admin screen
	/// <summary>The competition admin screen (OnGUI), with the small test scripts.</summary>
	static void AdminScreen()
	{
		WorldCamera();
		Camera uiCamera;
		GameObject ui = UiRoot(out uiCamera);
		Obj("CreateNewCpt").Add<CreateNewCpt>();
		Obj("Test1").Add<test1>();
		GameObject target = Obj("TestTarget", ui, 0f, -300f);
		// The button's TestChange gets the test target as its parentObject.
		Button("TestChange", ui, "Double", 0f, -400f).Add<TestChange>().parentObject = target;
		// Built with null text, so the button has no UILabel and `show` does not list it.
		GameObject alpha = Button("AlphaButton", ui, null, 0f, -480f);
		alpha.Add<UISprite>();
		alpha.Add<btnAlphaSetting>();
		Done();
	}
	#endregion
}
