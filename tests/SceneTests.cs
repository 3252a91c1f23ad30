// Scenes, choices and progress.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the components that choose a cake, move between scenes and keep progress. Choices land in
/// static GamePlayMaanger fields and levels in the PlayerPrefs key Level. Scene changes go through
/// Host scenes registered with AddScene and loaded with Application.LoadLevel. Each test triggers
/// objects with clicks, key presses or loads, then asserts on the statics, the prefs, the loaded
/// level name and which objects outlive a load.
/// </summary>
public class SceneTests : SceneTest
{
	[Fact]
	public void ButtonCharCopiesTheChoice()
	{
		GameObject b = Obj("b", 0, 0, true);
		ButtonChar c = Add<ButtonChar>(b, x => { x.headS = Sr(Obj("h")); x.bodyS = Sr(Obj("o")); x.eyeS = Sr(Obj("e")); x.cakeS = Sr(Obj("c")); x.myCakeIndex = 2; });
		Click(b);
		Assert.Same(c.headS.sprite, GamePlayMaanger.currentHead);
		Assert.Same(c.bodyS.sprite, GamePlayMaanger.currentBody);
		Assert.Same(c.eyeS.sprite, GamePlayMaanger.currentEye);
		Assert.Same(c.cakeS.sprite, GamePlayMaanger.currentCakeSprite);
		Assert.Equal(2, GamePlayMaanger.indexCake);
	}

	[Fact]
	public void GamePlayMaangerPutsTheChoiceOnAndNextSceneResetsIt()
	{
		GamePlayMaanger.currentHead = Art(); GamePlayMaanger.currentBody = Art(); GamePlayMaanger.currentEye = Art();
		GamePlayMaanger.indexCake = 1;
		// justLoad makes it put the stored sprites on its renderers; indexCake 1 picks Cakes[1]
		// for the cake and stores that sprite back as currentCakeSprite.
		GamePlayMaanger g = Add<GamePlayMaanger>(Obj("gm"), x => { x.justLoad = true; x.Cakes = new[] { Art(), Art() }; x.head = Sr(Obj("h")); x.body = Sr(Obj("b")); x.eye = Sr(Obj("e")); x.cake = Sr(Obj("c")); });
		Run(0.05f);
		Assert.Same(GamePlayMaanger.currentHead, g.head.sprite);
		Assert.Same(GamePlayMaanger.currentBody, g.body.sprite);
		Assert.Same(GamePlayMaanger.currentEye, g.eye.sprite);
		Assert.Same(g.Cakes[1], g.cake.sprite);
		Assert.Same(g.Cakes[1], GamePlayMaanger.currentCakeSprite);

		GameObject reset = Obj("reset", 3, 0, true);
		Add<nextScene>(reset, x => { x.autoPlay = false; x.isResetGame = true; });
		// On a click, isResetGame clears the chosen sprites and sets indexCake back to 0.
		Click(reset);
		Assert.Null(GamePlayMaanger.currentHead);
		Assert.Null(GamePlayMaanger.currentCakeSprite);
		Assert.Equal(0, GamePlayMaanger.indexCake);
	}

	[Fact]
	public void CakeMakeManagerShowsTheChosenCakeAndItsButtons()
	{
		GamePlayMaanger.currentCakeSprite = Art();
		GamePlayMaanger.indexCake = 1;
		CakeMakeManager m = Add<CakeMakeManager>(Obj("m"), x => { x.thinksr = Sr(Obj("t")); x.buttonGroups = new[] { Obj("g0"), Obj("g1"), Obj("g2") }; });
		Run(0.05f);
		Assert.Same(GamePlayMaanger.currentCakeSprite, m.thinksr.sprite);
		// Only the group at indexCake stays active, so index 1 gives false, true, false.
		Assert.Equal(new[] { false, true, false }, m.buttonGroups.Select(g => g.activeSelf));
	}

	[Fact]
	public void LoadingGrowsTheBarAndLoadsTheNextLevel()
	{
		Host.AddScene("Menu", () => Obj("menu"));
		Host.AddScene("Loading", () => Add<LoadingScript>(Obj("bar")));
		Host.AddScene("Play1", () => Obj("play"));
		// LoadLevel passes through Loading, with Play1 kept as the level to reach.
		GameManager.LoadLevel("Play1");
		Run(0.04f);
		Assert.Equal("Loading", Application.loadedLevelName);
		SpriteRenderer bar = Sr(GameObject.Find("bar"));
		Run(3.1f);
		// At about 3.14 s the bar's sprite is 300/7, about 42.86, high. The interstitial is
		// requested only between 3.14 s and 5.14 s, and Play1 is loaded by 7.24 s.
		Assert.Equal(300f / 7, bar.sprite.rect.height, 2);
		Assert.DoesNotContain("Ads: show interstitial", Host.Log);
		Run(2f);
		Assert.Contains("Ads: show interstitial", Host.Log);
		Run(2.1f);
		Assert.Equal("Play1", Application.loadedLevelName);

		// With no next level name, Loading falls back to Menu after the same wait.
		GameManager.nextLevelname = null;
		Application.LoadLevel("Loading");
		Run(7.2f);
		Assert.Equal("Menu", Application.loadedLevelName);

		GameManager.nextLevelname = "Play1";
		Application.LoadLevel("Loading");
		Run(0.1f);
		// Calling showInterStitial directly cuts the wait short, so Play1 loads within 0.2 s.
		Object.FindObjectOfType<LoadingScript>().showInterStitial();
		Run(0.1f);
		Assert.Equal("Play1", Application.loadedLevelName);
	}

	[Fact]
	public void SavedLevelOnlyRisesAndLocksHigherLevels()
	{
		PlayerPrefs.SetInt("Level", 2);
		GameObject up = Obj("up", 0, 0, true);
		UpdateLevel u = Add<UpdateLevel>(up, x => x.LevelToUnlock = 1);
		// The saved level only rises: unlocking 1 over a stored 2 keeps 2, while unlocking 3
		// stores 3.
		Click(up);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		u.LevelToUnlock = 3;
		Click(up);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));

		GameObject open = Obj("l3", 3, 0, true), locked = Obj("l4", 5, 0, true), child = Obj("c", 5, 0, false, locked);
		Add<LoadLevelChoose>(open, x => x.myLevel = 3);
		Add<LoadLevelChoose>(locked, x => x.myLevel = 4);
		// With 3 saved, level 3 stays clickable and white, while level 4 loses its collider and
		// turns gray along with its child.
		Run(0.05f);
		Assert.True(open.collider2D.enabled);
		Assert.Equal(Color.white, Sr(open).color);
		Assert.False(locked.collider2D.enabled);
		Assert.Equal(Color.gray, Sr(locked).color);
		Assert.Equal(Color.gray, Sr(child).color);
	}

	[Fact]
	public void CakeStayOutlivesItsScenesAndSitsOnTheDish()
	{
		Host.AddScene("Loading", () => { });
		Host.AddScene("Play5", () => Obj("dish", 2, 1).tag = "dia");
		Host.AddScene("Menu", () => { });
		GameObject plain = Obj("plain"), cake = Obj("cake");
		Add<CakeStay>(plain, x => x.cakeStands = new SpriteRenderer[0]);
		GameObject off = Obj("s1", 0, 0, false, cake), on = Obj("s2", 0, 0, false, cake);
		off.SetActive(false);
		Sr(on).sprite = Art(200);
		Add<CakeStay>(cake, x => x.cakeStands = new[] { Sr(off), Sr(on) });
		// Both CakeStay objects outlive Loading. In Play5 the one with stands sits under the dish
		// tagged dia at local (0.1, 1.5). The one with an empty stand array is gone once Menu
		// loads.
		Run(0.05f);
		Application.LoadLevel("Loading");
		Run(0.05f);
		Assert.True(cake != null && plain != null);
		Application.LoadLevel("Play5");
		Run(0.05f);
		Assert.Same(GameObject.FindGameObjectWithTag("dia").transform, cake.transform.parent);
		Near(V(0.1f, 1.5f), cake.transform.localPosition);
		Application.LoadLevel("Menu");
		Run(0.05f);
		Assert.True(plain == null);
	}

	[Fact]
	public void DontDestroyObjectOutlivesALoad()
	{
		GameObject kept = Obj("kept"), gone = Obj("gone");
		Add<DontDestroyObject>(kept);
		Application.LoadLevel("Next");
		Run(0.05f);
		Assert.True(kept != null);
		Assert.True(gone == null);
	}

	[Fact]
	public void WomanDataCarriesSpritesToTheNextScene()
	{
		SpriteRenderer a = Sr(Obj("a")), b = Sr(Obj("b"));
		Sprite sa = a.sprite, sb = b.sprite;
		GameObject setter = Obj("set", 0, 0, true);
		// Both lists hold a null in the middle; after a load, c gets a's sprite and d gets b's, so
		// the order holds across the null.
		Add<WomanData>(setter, x => { x.set = true; x.list = new List<SpriteRenderer> { a, null, b }; });
		Click(setter);
		Application.LoadLevel("Next");
		Run(0.05f);
		SpriteRenderer c = Sr(Obj("c")), d = Sr(Obj("d"));
		Add<WomanData>(Obj("get"), x => { x.get = true; x.list = new List<SpriteRenderer> { c, null, d }; });
		Run(0.05f);
		Assert.Same(sa, c.sprite);
		Assert.Same(sb, d.sprite);
	}

	[Fact]
	public void PopUpCheckerRemovesThePopupOnceTwoCakesWereChosen()
	{
		Host.AddScene("Choose", () =>
		{
			for (int i = 1; i <= 2; i++)
			{
				int cake = i;
				Add<ButtonChar>(Obj("cake" + i, 2 * i, 0, true), x => { x.headS = Sr(Obj("h")); x.bodyS = Sr(Obj("o")); x.eyeS = Sr(Obj("e")); x.cakeS = Sr(Obj("c")); x.myCakeIndex = cake; });
			}
		});
		Host.AddScene("Play", () => Add<PopUpChecker>(Obj("checker"), x => x.myPopup = Obj("popup")));
		// The main camera from the base constructor is kept alive across the repeated loads below.
		GameObject.DontDestroyOnLoad(Camera.main.gameObject);
		// Loads Choose, clicks the named cake, loads Play and reports whether exactly one popup
		// exists.
		bool PopupAfterChoosing(string button)
		{
			Application.LoadLevel("Choose");
			Run(0.05f);
			Click(GameObject.Find(button));
			Application.LoadLevel("Play");
			Run(0.05f);
			return Count("popup") == 1;
		}
		// One chosen cake leaves the popup; choosing the second as well removes it; after
		// GamePlayMaanger.Reset a single choice leaves it again.
		Assert.True(PopupAfterChoosing("cake1"));
		Assert.False(PopupAfterChoosing("cake2"));
		GamePlayMaanger.Reset();
		Assert.True(PopupAfterChoosing("cake2"));
	}

	[Fact]
	public void QuitAndCloseButtons()
	{
		GameObject quit = Obj("q", 0, 0, true), exit = Obj("e", 2, 0, true), del = Obj("del"), close = Obj("x", 4, 0, true);
		GameObject parent = Obj("p", -3, 0), child = Obj("c", -3, 0, true, parent);
		Add<QuitButton>(quit);
		Add<ExitClick>(exit);
		Add<ExitOnClick>(close, x => x.thing2Del = del);
		Add<CoutineButton>(child);
		Click(quit);
		Assert.True(Host.QuitRequested);
		// The flag is cleared so that the next assert shows ExitClick also asks to quit.
		Host.QuitRequested = false;
		Click(exit);
		Assert.True(Host.QuitRequested);
		Click(close);
		// ExitOnClick destroys thing2Del, and CoutineButton on the child destroys its parent.
		Click(child);
		Assert.True(del == null);
		Assert.True(parent == null);
	}

	[Fact]
	public void LinksAndSlides()
	{
		GameObject term = Obj("t", 0, 0, true), url = Obj("u", 2, 0, true), slides = Obj("s", -3, 0, true), slider = Obj("r", 4, 3, true);
		Add<OpenURLOnTerm>(term);
		Add<OpenUrl>(url);
		Sprite[] pics = Enumerable.Range(0, 5).Select(i => Art()).ToArray();
		string[] links = { "l0", "l1", "l2", "l3", "l4" };
		Add<ImageSlides>(slides, x => { x.pics = pics; x.url = links; });
		Add<SliderScripts>(slider, x => { x.img = pics; x.link = links; });
		Click(term);
		// Both link buttons log an OpenURL entry with their own static link.
		Assert.Contains("OpenURL " + TermMaker.TermLink, Host.Log);
		Click(url);
		Assert.Contains("OpenURL " + GameManager.myURL, Host.Log);
		foreach (GameObject s in new[] { slides, slider })
		{
			int before = System.Array.IndexOf(pics, Sr(s).sprite);
			// Escape moves each slide show to another picture, and a click then opens the link at
			// the index of the picture shown.
			Host.PressKey(KeyCode.Escape);
			Host.Step();
			int after = System.Array.IndexOf(pics, Sr(s).sprite);
			Assert.NotEqual(before, after);
			Click(s);
			Assert.Equal("OpenURL " + links[after], Host.Log.Last());
		}
	}

	[Fact]
	public void CamareAutoFullSetsTheAspect()
	{
		Add<CamareAutoFull>(Obj("c"), x => x.myAspect = 1.5f);
		Run(0.05f);
		Assert.Equal(1.5f, Camera.main.aspect);
	}

	[Fact]
	public void AutoDestroyAndSetLayer()
	{
		GameObject a = Obj("a"), s = Obj("s");
		// AutoDestroy takes 0.5 s, so the object is alive at 0.3 s and gone by 0.6 s; setLayer has
		// already applied its sorting layer and order.
		Add<AutoDestroy>(a, x => x.timeToDestroy = 0.5f);
		Add<setLayer>(s, x => { x.LayerName = "Top"; x.LayerSort = 7; });
		Run(0.3f);
		Assert.True(a != null);
		Assert.Equal("Top", Sr(s).sortingLayerName);
		Assert.Equal(7, Sr(s).sortingOrder);
		Run(0.3f);
		Assert.True(a == null);
	}
}
