// Play: activation, dust, serving.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using Mode = ActiveOther.ACTIVEMODE;

/// <summary>
/// Checks the play-stage components on hand-built scenes. Add sets each component's fields before
/// its Awake, Run advances simulated time and Click feeds input. The asserts read active flags,
/// colliders, Drag starts, clone counts by name, playing clips and static ad state. The base
/// constructor resets Host, PlayerPrefs and the banner first, so no test depends on another.
/// </summary>
public class PlayTests : SceneTest
{
	[Fact]
	public void BannerControlGoesThroughTheAdService()
	{
		// Both flags on one BannerControl raise the static banner flag and log an interstitial; a
		// later BannerControl with hideBanner set lowers that flag again.
		Add<BannerControl>(Obj("b"), x => { x.showBanner = true; x.showInterstitial = true; });
		Run(0.05f);
		Assert.True(MyAdsManager.BannerShowing);
		Assert.Contains("Ads: show interstitial", Host.Log);
		Add<BannerControl>(Obj("h"), x => x.hideBanner = true);
		Run(0.05f);
		Assert.False(MyAdsManager.BannerShowing);
	}

	[Fact]
	public void ActiveOtherFiresOnEachTrigger()
	{
		List<GameObject> things = new List<GameObject>();
		// Each call makes a new inactive thing and places its ActiveOther 10 units further right
		// per thing made, from x=10 for the first to x=100 for the tenth, so none of these boxes
		// overlap.
		Func<Action<ActiveOther>, ActiveOther> make = set =>
		{
			GameObject thing = Off("t");
			things.Add(thing);
			return Add<ActiveOther>(Obj("ao", 10 * things.Count, 0, true), x => { x.thing2controls = new[] { thing }; x.action2controls = new[] { Mode.ACTIVE }; set(x); });
		};
		make(x => x.ActiveOnStart = true);
		ActiveOther click = make(x => x.ActiveOnClick = true);
		ActiveOther destroyed = make(x => x.ActiveOnDestroy = true);
		ActiveOther stopped = make(x => x.ActiveIfAnimationZero = true);
		Animator ani = Add<Animator>(stopped.gameObject);
		ActiveOther noChild = make(x => x.ActiveIfNoChild = true);
		// This child holds ActiveIfNoChild back until it is destroyed; numChild, by contrast,
		// fires once a child is added.
		GameObject kid = Obj("kid", 0, 0, false, noChild.gameObject);
		ActiveOther numChild = make(x => { x.ActiveIfHaveNumChild = true; x.numChild = 1; });
		GameObject target = Obj("target", -20, 0, true);
		ActiveOther onTarget = make(x => { x.ActiveIfOnTarget = true; x.target = target.collider2D; });
		GameObject checker = Obj("checker"), blank = Obj("blank");
		Sr(blank).sprite = null;
		make(x => { x.useChecker = x.ActiveIfcheckerDellAll = true; x.checkers = new[] { checker }; });
		make(x => { x.useChecker = x.ActiveIfcheckerHaveSprite = true; x.checkers = new[] { blank }; });
		ClearDust dust = Add<ClearDust>(Obj("dust", -40, 0));
		GameObject spot = Obj("spot", -40, 0, false, dust.gameObject);
		make(x => { x.ActiveIfDustClearn = true; x.myDust = dust; });
		Run(0.1f);
		// After 0.1 s only the first thing, the one behind ActiveOnStart, is on; the other nine
		// are still waiting.
		Assert.Equal(new[] { true }.Concat(Enumerable.Repeat(false, 9)), things.Select(t => t.activeSelf));

		Click(click.gameObject);
		Object.Destroy(destroyed.gameObject);
		ani.speed = 0;
		Object.Destroy(kid);
		Obj("kid", 0, 0, false, numChild.gameObject);
		target.transform.position = onTarget.transform.position;
		Object.Destroy(checker);
		Sr(blank).sprite = Art();
		Object.Destroy(spot);
		Run(0.1f);
		Assert.All(things, t => Assert.True(t.activeSelf));
		// Once switched off again, the things stay off: a fired ActiveOther does not turn its
		// thing back on, even where its condition still holds.
		things.ForEach(t => t.SetActive(false));
		Run(0.1f);
		Assert.All(things, t => Assert.False(t.activeSelf));
	}

	[Fact]
	public void ActiveOtherActsOnItsThings()
	{
		GameObject sayer = Obj("sayer");
		Add<AudioSource>(sayer);
		SoundSay say = Add<SoundSay>(sayer, x => x.sayThings = new[] { Clip(1) });
		// Six things sit at y=5, away from the ActiveOther's box at the origin, and each takes the
		// Mode at the same index.
		GameObject[] t = Enumerable.Range(0, 6).Select(i => Obj("t" + i, i, 5)).ToArray();
		t[0].SetActive(false);
		Add<BoxCollider2D>(t[2]).enabled = false;
		Add<BoxCollider2D>(t[3]);
		Drag drag = Add<Drag>(t[5], x => x.enabled = false);
		AudioClip sound = Clip(1);
		GameObject go = Obj("ao", 0, 0, true);
		Add<ActiveOther>(go, x =>
		{
			x.thing2controls = t;
			x.action2controls = new[] { Mode.ACTIVE, Mode.DISACTIVE, Mode.ACTIVECOLLIDER, Mode.DISACTIVECOLLIDER, Mode.DESTROY, Mode.ACTIVEDRAG };
			x.ActiveOnClick = x.SayOnAction = x.DestroyMeAfterActive = true;
			x.winEffect = Prefab("fx");
			x.soundOnAction = sound;
		});
		Run(0.05f);
		// Moving t[5] before the click shows that ACTIVEDRAG makes the Drag take its start from
		// where the object is at that moment, (9, 9).
		t[5].transform.position = V(9, 9);
		Click(go);
		Assert.True(t[0].activeSelf);
		Assert.False(t[1].activeSelf);
		Assert.True(t[2].collider2D.enabled);
		Assert.False(t[3].collider2D.enabled);
		// A destroyed Unity object compares equal to null only through the overloaded == operator,
		// which Assert.Null would not use.
		Assert.True(t[4] == null);
		Assert.True(drag.enabled);
		Assert.Equal(V(9, 9), drag.getStartPos());
		Assert.True(go == null);
		Assert.Equal(1, Count("fx(Clone)"));
		Assert.True(Heard(sound));
		Assert.True(say.isSay());
	}

	[Fact]
	public void ActiveOtherWaitsAndFlies()
	{
		GameObject thing = Off("t"), go = Obj("ao", 5, 0, true);
		Add<ActiveOther>(go, x =>
		{
			x.thing2controls = new[] { thing };
			x.action2controls = new[] { Mode.ACTIVE };
			x.ActiveOnClick = x.usedelay = x.useFlyEffect = x.DestroyMeAfterActive = true;
			x.delayTime = 1;
			x.invisionOffset = V(0, -5);
			x.visionOffset = V(0, 1);
		});
		Click(go);
		// With delayTime 1, the thing is still off at 0.5 s and on by 1.1 s, low by the -5
		// invisionOffset. By 2.2 s it reaches visionOffset (0, 1), and the ActiveOther removes
		// itself between 2.2 s and 2.7 s.
		Run(0.5f);
		Assert.False(thing.activeSelf);
		Run(0.6f);
		Assert.True(thing.activeSelf);
		Assert.True(thing.transform.position.y < -4);
		Run(1.1f);
		Near(V(0, 1), thing.transform.position);
		Assert.True(go != null);
		Run(0.5f);
		Assert.True(go == null);
	}

	[Fact]
	public void ClearnDustAddInDeletesFromTheNthRub()
	{
		ClearnDustAddIn addIn = Add<ClearnDustAddIn>(Obj("a"), x => x.numOfDust = 3);
		Run(0.05f);
		// With numOfDust 3, the first two calls return false and the third and fourth return true.
		Assert.Equal(new[] { false, false, true, true }, new[] { addIn.canDel(), addIn.canDel(), addIn.canDel(), addIn.canDel() });
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void CDTouchServesTheCake(bool online)
	{
		// The test runs once with the host reporting a local network and once with none.
		Host.Reachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		MyAdsManager.ShowBanner();
		Add<TestConnect>(Obj("LoadAdsApp"));
		GameObject cam = Obj("CamLanscape");
		Camera camera = Add<Camera>(cam);
		FullScreen full = Add<FullScreen>(cam);
		GameObject cd = Obj("cd", 0, 0, true), cake = Obj("cake", 0, 0, false, cd);
		AudioClip touch = Clip(0.5f);
		CDTouch c = Add<CDTouch>(cd, x =>
		{
			x.open = Obj("open"); x.myHint = Obj("hint"); x.myChar = Obj("char", 3, 0); x.touchSound = touch; x.isEnd = true;
			x.coinObject = Off("coin"); x.winObject = Off("win"); x.popupFinish = Off("pop"); x.menu1 = Off("m1"); x.menu2 = Off("m2");
		});
		// At 1 s the hint is hidden, the collider is off, open is destroyed and the camera rect is
		// 0.9 high; the hint comes back by 3.1 s.
		Run(1);
		Assert.False(c.myHint.activeSelf);
		Assert.False(cd.collider2D.enabled);
		Assert.True(c.open == null);
		Assert.Equal(0.9f, camera.rect.height, 3);
		Run(2.1f);
		Assert.True(c.myHint.activeSelf);
		// A click reparents the cake to myChar, hides the hint and plays the touch clip. Coins
		// show 2.1 s later, and by 5.6 s the char has walked left of x=3.
		Click(cd);
		Assert.Same(c.myChar.transform, cake.transform.parent);
		Assert.False(c.myHint.activeSelf);
		Assert.True(Heard(touch));
		Run(2.1f);
		Assert.True(c.coinObject.activeSelf);
		Run(3.5f);
		Assert.True(c.myChar.transform.position.x < 3);
		Assert.Equal(Vector3.zero, cake.transform.localPosition);
		Run(0.6f);
		// At the end, win and popup show in both runs. The menus show only online; offline the
		// banner, FullScreen.EnableBanner and the 0.9 camera height stay. The CDTouch is gone in
		// both runs.
		Assert.True(c.winObject.activeSelf && c.popupFinish.activeSelf);
		Assert.Equal(online, c.menu1.activeSelf && c.menu2.activeSelf);
		Assert.Equal(!online, MyAdsManager.BannerShowing);
		Assert.Equal(!online, full.EnableBanner);
		Assert.Equal(online ? 1f : 0.9f, camera.rect.height, 3);
		Assert.True(c == null);
	}
}
