// Tweens: scene buttons, effects, win checks and flying dresses.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks tween-driven components by sampling them mid-motion and after the end. Each test starts
/// an effect and runs part of its time to see an in-between value. It then runs past the end to see
/// the final position, scale, alpha or sprite and any follow-up, such as clones, Drag starts,
/// destruction or a scene load.
/// </summary>
public class TweenTests : SceneTest
{
	[Fact]
	public void NextSceneClickPulsesClearsAndLoads()
	{
		Host.AddScene("Play2", () => { });
		GameObject par = Obj("par"), extra = Obj("extra"), b = Obj("b", 0, 0, true), child = Obj("c", 0, 0, false, b);
		par.tag = "par";
		AudioClip sound = Clip(1);
		Add<nextScene>(b, x => { x.autoPlay = false; x.nameLever = "Play2"; x.DelayTime = 0.5f; x.thing2Destroy = new[] { extra }; x.UpdateLevel = true; x.LevelToUnlock = 4; x.soundOnClick = sound; });
		// A click lifts the button and its child to sorting order 10 and plays the sound. par
		// survives 1.2 s of pulsing; by 1.6 s par and extra are gone, Level is 4 and Play2 is
		// loaded.
		Click(b);
		Assert.Equal(10, Sr(b).sortingOrder);
		Assert.Equal(10, Sr(child).sortingOrder);
		Assert.True(Heard(sound));
		Run(1.2f);
		Assert.True(b.transform.localScale.x > 1.05f);
		Assert.True(par != null);
		Run(0.4f);
		Assert.True(par == null && extra == null);
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.Equal("Play2", Application.loadedLevelName);
	}

	[Fact]
	public void NextSceneOn5PlaysOnStartThroughLoading()
	{
		Host.AddScene("Loading", () => Add<LoadingScript>(Obj("bar")));
		Host.AddScene("Play5", () => { });
		PlayerPrefs.SetInt("Level", 3);
		Add<nextSceneOn5>(Obj("b"), x => { x.nameLever = "Play5"; x.useLoad = true; x.thing2Destroy = new GameObject[0]; x.UpdateLevel = true; x.LevelToUnlock = 2; });
		// With useLoad it starts by itself and reaches Loading by 1.5 s. The saved 3 stays because
		// 2 is lower, and Play5 follows the Loading wait.
		Run(1.5f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Run(7.2f);
		Assert.Equal("Play5", Application.loadedLevelName);
	}

	[Fact]
	public void MoveEffectHandsDragItsNewStart()
	{
		GameObject go = Obj("m", 1, 0);
		Drag drag = Add<Drag>(go);
		Add<MoveEffect>(go, x => { x.startOffsetPos = V(3, 0); x.endOffsetPos = V(-2, 0); x.time = 1; });
		// Just adding it moves the object from x=1 to 1+3=4; over 1 s it then moves to 1-2=-1 and
		// hands that point to Drag.
		Assert.Equal(V(4, 0), go.transform.position);
		Run(0.5f);
		Assert.True(go.transform.position.x < 4 && go.transform.position.x > -1);
		Run(0.7f);
		Near(V(-1, 0), go.transform.position);
		Near(V(-1, 0), drag.getStartPos());
	}

	[Fact]
	public void ScaleRotateShakeAndButtonInterface()
	{
		GameObject s = Obj("s"), r = Obj("r"), k = Obj("k"), b = Obj("b", 3, 0, true);
		Add<ScaleEffect>(s, x => { x.targetScale = V(2, 2, 2); x.time = 1; });
		Add<RotationEffect>(r, x => { x.targetRotation = V(0, 0, 90); x.time = 1; });
		Add<ShakeEffect>(k, x => x.amount = V(1, 1));
		Add<ButtonInterface>(b);
		Click(b);
		Run(0.5f);
		// At 0.5 s the scale lies between its start of 1 and its target of 2, and the shake has
		// moved k off the origin.
		Assert.InRange(s.transform.localScale.x, 1.2f, 1.8f);
		Assert.NotEqual(Vector3.zero, k.transform.position);
		Run(0.6f);
		Near(V(2, 2, 2), s.transform.localScale);
		Assert.Equal(90f, r.transform.localRotation.eulerAngles.z, 1);
		// By 1.1 s all three effects have finished, with k back at the origin. The button passes
		// 1.4 scale, settles under 1.1 by 2.1 s and logs GO.
		Near(Vector3.zero, k.transform.position);
		Assert.True(b.transform.localScale.x > 1.4f);
		Run(1f);
		Assert.True(b.transform.localScale.x < 1.1f);
		Assert.Contains("GO", Host.Log);
	}

	[Fact]
	public void FadeEffectSpawnsItsWinObjectAndGoes()
	{
		GameObject f = Obj("f", 2, 1), child = Obj("c", 2, 1, false, f);
		Add<FadeEffect>(f, x => { x.alpha = 0; x.time = 1; x.DelOnDone = true; x.winObject = Prefab("win"); });
		Run(0.5f);
		// Halfway through, the child's alpha is near 0.5; at the end the object goes and its win
		// clone appears at its position (2, 1).
		Assert.InRange(Sr(child).color.a, 0.3f, 0.7f);
		Run(0.6f);
		Assert.True(f == null);
		Near(V(2, 1), GameObject.Find("win(Clone)").transform.position);
	}

	[Fact]
	public void CheckNextShowsTheWinOnce()
	{
		GameObject cake = Obj("cake"), a = Obj("a", 0, 0, false, cake), b = Obj("b", 0, 0, false, cake), win = Obj("win", 2, 0);
		b.SetActive(false);
		win.SetActive(false);
		checkNext check = Add<checkNext>(Obj("cn"), x => { x.cake = new[] { cake.transform }; x.winThings = win; x.winEffect = Prefab("fx"); x.winEffect2 = Prefab("fx2"); });
		Run(0.1f);
		// The win waits while child b is inactive. Once b shows, the win appears, one fx and three
		// fx2 clones spawn, and checkNext removes itself.
		Assert.False(win.activeSelf);
		b.SetActive(true);
		Run(0.1f);
		Assert.True(win.activeSelf);
		Assert.InRange(win.transform.position.x, 1.8f, 2f);
		Assert.Equal(1, Count("fx(Clone)"));
		Assert.Equal(3, Count("fx2(Clone)"));
		Assert.True(check == null);
	}

	[Fact]
	public void NextButtonNudgesWhenItsCheckerShows()
	{
		GameObject nb = Obj("nb", 2, 0), checker = Obj("chk", 0, 0, false, nb);
		Add<NextButton>(nb, x => x.winEffect = Prefab("fx"));
		Run(0.05f);
		// NextButton switches off its checker child at start; once the checker is back on, one fx
		// spawns and the button ends between x=1.8 and x=1.95.
		Assert.False(checker.activeSelf);
		checker.SetActive(true);
		Run(1.5f);
		Assert.Equal(1, Count("fx(Clone)"));
		Assert.InRange(nb.transform.position.x, 1.8f, 1.95f);
	}

	[Fact]
	public void CheckNPlayActsWhenItsChildrenAreGone()
	{
		GameObject a = Obj("a"), ka = Obj("k", 0, 0, false, a), b = Obj("b"), kb = Obj("k", 0, 0, false, b), o = Off("o");
		Animator ani = Add<Animator>(Obj("ani"));
		Drag drag = Add<Drag>(o);
		Add<CheckNPlay>(a, x => { x.myAni = ani; x.effect = Prefab("fx"); });
		Add<CheckNPlay>(b, x => { x.myO = o; x.newPos = Obj("to", 3, 2).transform; });
		Object.Destroy(ka);
		Object.Destroy(kb);
		Run(0.1f);
		// With both children gone, a spawns its fx and later sets stage 1. b turns o on and moves
		// it to (3, 2), which updates the Drag start.
		Assert.Equal(1, Count("fx(Clone)"));
		Run(3f);
		Assert.Equal(1, ani.GetInteger("stage"));
		Assert.True(o.activeSelf);
		Run(1.2f);
		Near(V(3, 2), o.transform.position);
		Near(V(3, 2), drag.getStartPos());
	}

	[Fact]
	public void ThinkGetShowsThePulsingCake()
	{
		GamePlayMaanger.currentCakeSprite = Art();
		GameObject bubble = Obj("bubble"), show = Obj("show", 0, 0, false, bubble);
		Add<ThinkGet>(Obj("tg"), x => x.think2Show = Sr(show));
		Run(0.05f);
		Assert.Same(GamePlayMaanger.currentCakeSprite, Sr(show).sprite);
		Run(2.5f);
		Assert.True(Sr(bubble).color.a < 1f);
		Run(8f);
		Assert.True(bubble == null);
	}

	[Fact]
	public void OnShowMovesMyOnTheNthCallThenSetsItsDragStart()
	{
		GameObject o = Off("o");
		Drag drag = Add<Drag>(o);
		checkClearnDoneNNext c = Add<checkClearnDoneNNext>(Obj("c"), x => { x.myO = o; x.newPos = Obj("to", 2, 3).transform; x.numOfDust = 2; });
		Run(0.05f);
		// With numOfDust 2, the first OnShow does nothing and the second turns o on; the Drag
		// start stays at zero until o has arrived at (2, 3).
		c.OnShow();
		Run(0.05f);
		Assert.False(o.activeSelf);
		c.OnShow();
		Assert.True(o.activeSelf);
		Run(0.5f);
		Assert.Equal(Vector3.zero, drag.getStartPos());
		Run(0.7f);
		Near(V(2, 3), o.transform.position);
		Near(V(2, 3), drag.getStartPos());
	}

	[Fact]
	public void ButtonDressUpDressesTheTarget()
	{
		GameObject target = Off("target"), others = Obj("others"), other = Obj("o", 0, 0, false, others), checker = Off("checker");
		GameObject shown = Obj("shown"), hidden = Obj("hidden"), btn = Obj("btn", -3, 0, true);
		other.SetActive(false);
		target.transform.position = V(3, 0);
		Sr(shown).enabled = false;
		Sprite[] dresses = { Art(), Art() };
		Add<ButtonDressUp>(btn, x =>
		{
			x.dressTarget = Sr(target); x.otherTargets = others.transform; x.dresses = dresses; x.effecttemp = Prefab("fx");
			x.thing2Show = new[] { Sr(shown) }; x.thing2Hide = new[] { Sr(hidden) }; x.useCheker = true; x.myCheckers = new[] { checker }; x.useFly = false;
		});
		Run(0.05f);
		// While its checker is inactive, the button is gray and has no collider.
		Assert.False(btn.collider2D.enabled);
		Assert.Equal(Color.gray, Sr(btn).color);
		checker.SetActive(true);
		Run(0.05f);
		// Without flying, the click puts dresses[0] on the target, turns on and dresses the child
		// of otherTargets, and flips the shown and hidden renderers.
		Click(btn);
		Assert.Same(dresses[0], Sr(target).sprite);
		Assert.True(target.activeSelf && other.activeSelf);
		Assert.Same(dresses[0], Sr(other).sprite);
		Assert.True(Sr(shown).enabled);
		Assert.False(Sr(hidden).enabled);

		btn.GetComponent<ButtonDressUp>().useFly = true;
		// With useFly, dresses[1] lands only after a child of the button has travelled for about a
		// second.
		Click(btn);
		Run(0.5f);
		Assert.Same(dresses[0], Sr(target).sprite);
		Assert.InRange(btn.transform.GetChild(0).position.x, -2.5f, 2.5f);
		Run(0.6f);
		Assert.Same(dresses[1], Sr(target).sprite);
	}

	[Fact]
	public void ButtonDressUpAnimationFliesAlongItsPath()
	{
		Add<iTweenPath>(Obj("path"), x => { x.pathName = "p"; x.nodes = new List<Vector3> { V(0, 3), V(4, 3) }; });
		GameObject mover = Off("mover"), btn = Obj("btn", -4, 0, true), target = Obj("target");
		Sprite[] dresses = { Art(), Art() };
		Add<ButtonDressUpAnimation>(btn, x => { x.object2Move = mover; x.pathName = "p"; x.dressTarget = Sr(target); x.inputDress = dresses; x.thing2Show = x.thing2Hide = new SpriteRenderer[0]; });
		Run(0.05f);
		// The click turns the mover on and the button's collider off. The mover follows path p at
		// y=3, then switches off, leaving dresses[1] on the target and the collider back on.
		Click(btn);
		Assert.True(mover.activeSelf);
		Assert.False(btn.collider2D.enabled);
		Run(0.5f);
		Assert.Equal(3f, mover.transform.position.y, 2);
		Run(0.6f);
		Assert.False(mover.activeSelf);
		Assert.Same(dresses[1], Sr(target).sprite);
		Assert.True(btn.collider2D.enabled);
	}
}
