/*
 * Plays the game through Program's Load and Run commands, then checks scene objects, PlayerPrefs,
 * Application flags and listener volume. Scenes, prefs, input and screen live in static fields of
 * the UnityEngine classes, so parallel runs are switched off and each test builds its scene with
 * Load. Tests that count coins clear PlayerPrefs first. Purchases are raised by hand with
 * GoogleIABManager.TestPurchase.
 */
using UnityEngine;
using Xunit;
using static Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	static void Play(params string[] lines)
	{
		foreach (string line in lines) Run(line);
	}

	[Fact]
	public void MenuPlayShowsCarSelectionAndKeepsScreenAwake()
	{
		// Zeroed first so the assertion shows that the tap set NeverSleep.
		Screen.sleepTimeout = 0;
		Load("menu");
		Play("tap Playbtn");
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.True(Find("CarSelection").activeSelf);
		Assert.False(Find("menugroup").activeSelf);
		Assert.False(Find("BG").guiTexture.enabled);
	}

	[Fact]
	public void MenuOpensMoreGamesAndOptionsThenIgnoresTaps()
	{
		Load("menu");
		Play("tap MoreGames");
		Assert.Equal("www.google.com", Application.openedURL);
		Play("tap Optionsbtn");
		Assert.True(Find("OptionsGroup").activeSelf);
		Assert.False(Find("menugroup").activeSelf);
		Play("tap Exitbtn");
		Assert.False(Find("exitgroup").activeSelf);
	}

	[Fact]
	public void ExitPromptQuitsOnlyWhileShown()
	{
		Load("menu");
		// quit is static and may still be set by an earlier test.
		Application.quit = false;
		Play("tap yes");
		Assert.False(Application.quit);
		Play("tap Exitbtn");
		Assert.True(Find("exitgroup").activeSelf);
		Play("tap no");
		Assert.False(Find("exitgroup").activeSelf);
		Play("tap Exitbtn", "tap yes");
		Assert.True(Application.quit);
	}

	[Fact]
	public void OptionsSetSoundAndControlThenGoBack()
	{
		PlayerPrefs.SetInt("Control", 1);
		Load("menu");
		Play("tap Optionsbtn", "tap SoundOFF");
		Assert.Equal(1, PlayerPrefs.GetInt("Control"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(1f, Find("SoundON").guiTexture.color.a);
		// 0.2 s is 10 frames of 0.02 s, and the asserted fade must finish within them.
		Play("wait 0.2");
		Assert.Equal(0.1f, Find("SoundON").guiTexture.color.a, 4);
		Assert.Equal(1f, Find("SoundOFF").guiTexture.color.a, 4);
		Play("tap SoundON");
		Assert.Equal(1f, AudioListener.volume);
		Play("tap Tilt");
		Assert.Equal(0, PlayerPrefs.GetInt("Control"));
		Play("tap Button");
		Assert.Equal(1, PlayerPrefs.GetInt("Control"));
		Play("tap Back");
		Assert.False(Find("OptionsGroup").activeSelf);
		Assert.True(Find("menugroup").activeSelf);
	}

	[Fact]
	public void TiltedCarStaysInLaneYawsRollsAndTurnsWheels()
	{
		Load("drive");
		Play("tilt 1", "wait 3");
		test1 car = Find("car").GetComponent<test1>();
		Rigidbody body = car.rigidbody;
		// The range allows one frame's movement past limits[1].
		Assert.InRange(body.position.x, car.limits[1], car.limits[1] + body.velocity.x * Time.deltaTime);
		Assert.Equal(body.velocity.x * car.tilt, body.rotation.eulerAngles.y);
		Assert.Equal(-body.velocity.x * car.tilt / 2, car.carBody.rotation.eulerAngles.z);
		Assert.All(car.wheelObjs, w => Assert.True(w.rotation.eulerAngles.x > 0));
	}

	[Fact]
	public void PlustenEasesBackToWhereItStarted()
	{
		Load("drive");
		Transform plus = Find("Plusten").transform;
		Vector3 start = new Vector3(0, 2, 0);
		plus.localPosition = new Vector3(1, 5, 0);
		Play("wait 0.5");
		Assert.Equal(start, plus.localPosition);
	}

	[Fact]
	public void LockOpensOnlyWithFiveThousandCoinsAndBalanceOutlivesReload()
	{
		PlayerPrefs.ints.Clear();
		Load("menu");
		Play("tap Playbtn", "tap carLock1");
		Assert.True(Find("carLock1").activeSelf);
		Assert.Equal(0, TotalCoins.staticInstance.totalCoins);
		// Trace: 0 plus 10000 is 10000, and opening carLock1 leaves 5000, so the lock costs 5000.
		GoogleIABManager.TestPurchase("coins10000");
		Play("tap carLock1");
		Assert.False(Find("carLock1").activeSelf);
		Assert.Equal(5000, TotalCoins.staticInstance.totalCoins);
		Load("menu");
		Assert.Equal(5000, TotalCoins.staticInstance.totalCoins);
	}

	[Fact]
	public void PurchasesCreditTheirPackOnceAfterReload()
	{
		PlayerPrefs.ints.Clear();
		Load("menu");
		string[] skus = Find("IGamesInApps").GetComponent<IGamesInApps>().allSkus;
		// Running totals: 2000, then plus 10000, then plus 25000.
		int[] totals = { 2000, 12000, 37000 };
		for (int i = 0; i < 3; i++)
		{
			GoogleIABManager.TestPurchase(skus[i]);
			Assert.Equal(totals[i], TotalCoins.staticInstance.totalCoins);
		}
		GoogleIABManager.TestPurchase("unknown");
		Assert.Equal(37000, TotalCoins.staticInstance.totalCoins);
		// After a reload the purchase must be credited once: 37000 plus 2000 gives 39000, not
		// 41000.
		Load("menu");
		GoogleIABManager.TestPurchase(skus[0]);
		Assert.Equal(39000, TotalCoins.staticInstance.totalCoins);
	}

	[Fact]
	public void MainmenuPlayShowsCarSelectionAndKeepsMenu()
	{
		Load("mainmenu");
		Play("tap Play");
		Assert.True(Find("CarSelection").activeSelf);
		Assert.True(Find("Play").activeInHierarchy && Find("Play").guiTexture.enabled);
	}

	[Fact]
	public void TitlePlayIsSizedSlidesInAndAsksForLoading()
	{
		Load("title");
		Play("wait 2.5");
		GUITexture play = Find("Play_btn").guiTexture;
		// 1080 * 212 / 800 is 286.2 and 1920 * 122 / 1280 is 183, checked to three places.
		Assert.Equal(Screen.width * 212 / 800f, play.pixelInset.width, 3);
		Assert.Equal(Screen.height * 122 / 1280f, play.pixelInset.height, 3);
		Assert.Equal(0.08f, play.transform.position.y, 4);
		Play("tap Play_btn");
		// Loading is not registered, so LoadLevel only records the name, and the title scene's
		// objects stay in place.
		Assert.Equal("Loading", Application.levelAsked);
		Assert.Same(play.gameObject, Find("Play_btn"));
	}
}
