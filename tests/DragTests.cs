// Dragging, targets, cleaning and hints.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DragTests : SceneTest
{
	[Fact]
	public void DragFollowsTheMouseAndGoesHome()
	{
		Sprite held = Art();
		GameObject go = Obj("d", 0, 0, true), kid = Obj("k", 0, 0, false, go);
		Sprite home = Sr(go).sprite;
		// The range box is x from -1 to 2 and y from -1 to 1, so a drag to (5, 3) is held at the
		// corner (2, 1) checked below.
		Drag d = Add<Drag>(go, x => { x.changeSpriteOnDrag = x.HideChildOnMove = x.useRange = true; x.newSprite = held; x.minX = x.minY = -1; x.maxX = 2; x.maxY = 1; });
		DragTo(go, V(5, 3));
		Near(V(2, 1), go.transform.position);
		Assert.Same(held, Sr(go).sprite);
		Assert.Equal("Drag", Sr(go).sortingLayerName);
		Assert.Equal("Drag", Sr(kid).sortingLayerName);
		Assert.False(Sr(kid).enabled);
		Release();
		// A moment after release the item is still on its way home with its collider off. One
		// second later everything set on drag is undone.
		Run(0.05f);
		Assert.False(go.collider2D.enabled);
		Assert.True(go.transform.position.x < 2);
		Run(1f);
		Assert.Equal(Vector3.zero, go.transform.position);
		Assert.Same(home, Sr(go).sprite);
		Assert.Equal("Default", Sr(kid).sortingLayerName);
		Assert.True(Sr(kid).enabled);
		Assert.True(go.collider2D.enabled);

		// ReUpdate takes the current (1, 0) as the new home, so both Reset and SelfD bring the
		// item back there rather than to the origin.
		go.transform.position = V(1, 0);
		d.ReUpdate();
		go.transform.position = V(3, 0);
		d.Reset();
		Assert.Equal(V(1, 0), go.transform.position);
		go.transform.position = V(3, 0);
		d.SelfD();
		Assert.Equal(V(1, 0), go.transform.position);
		// inner starts at world x 5 under a parent at x 4. After a move to 9, SelfD puts it back
		// at world x 5.
		GameObject inner = Obj("inner", 5, 0, false, Obj("p", 4, 0));
		Drag innerDrag = Add<Drag>(inner);
		inner.transform.position = V(9, 0);
		innerDrag.SelfD();
		Assert.Equal(V(5, 0), inner.transform.position);
	}

	[Fact]
	public void DragItemToTargetFliesOntoItsTarget()
	{
		GameObject target = Obj("target", 4, 0, true), parent = Obj("p2"), thing = Off("thing"), item = Obj("item", 0, 0, true);
		Sprite sp = Art();
		AudioClip sound = Clip(1);
		Add<Drag>(item);
		DragItemToTarget di = Add<DragItemToTarget>(item, x =>
		{
			x.target = target.collider2D; x.useRange = x.useMoveEffect = x.useScaleEffect = false; x.onTargetOffsetByTargetSize = V(0, 0.5f);
			x.useNewSprite = x.useNewRotation = x.scaleOnTarget = x.haveNewParent = x.ActiveOtherOnTarget = true;
			x.newSprite = sp; x.newRotation = V(0, 0, 45); x.onTargetScale = V(2, 2, 2); x.newParent = parent.transform; x.thing2Active = thing;
			x.soundPlay = sound; x.winffect = Prefab("fx");
		});
		// A drop at (2, 0) misses the target at x 4, so the item goes back to the origin and the
		// task is not done.
		DragTo(item, V(2, 0));
		Release();
		Run(0.5f);
		Assert.Equal(Vector3.zero, item.transform.position);
		Assert.False(di.checkDone());

		// The task already counts as done, and the item sits under the target, while it is still
		// held and before release.
		DragTo(item, V(4, 0));
		Assert.True(di.checkDone());
		Assert.Same(target.transform, item.transform.parent);
		Release();
		Assert.True(Heard(sound));
		Assert.Equal(1, Count("fx(Clone)"));
		// After the landing the item sits at the target plus the (0, 0.5) offset, and it is under
		// newParent rather than the target.
		Run(1.1f);
		Near(V(4, 0.5f), item.transform.position);
		Assert.Same(parent.transform, item.transform.parent);
		Assert.Same(sp, Sr(item).sprite);
		Assert.Equal(45f, item.transform.localRotation.eulerAngles.z, 1);
		Near(V(2, 2, 2), item.transform.localScale);
		Assert.True(thing.activeSelf);
	}

	[Fact]
	public void DragItemToTargetFliesUpSpinningThenLandsWithinRange()
	{
		GameObject target = Obj("target", 4, 0, true), item = Obj("item", 0, 0, true);
		Add<Drag>(item);
		// Only the target is set, so the effect settings keep their defaults. 0.9 s after release
		// the item is above y 1.5 and turned at least 45 degrees either way. By 2.1 s it has
		// landed on y 0 within 0.25 of the target's x.
		Add<DragItemToTarget>(item, x => x.target = target.collider2D);
		DragTo(item, V(4, 0));
		Release();
		Run(0.9f);
		Assert.True(item.transform.position.y > 1.5f);
		Assert.InRange(item.transform.localRotation.eulerAngles.z, 45f, 315f);
		Run(1.2f);
		Assert.InRange(item.transform.position.x, 3.75f, 4.25f);
		Assert.Equal(0f, item.transform.position.y, 3);
	}

	[Fact]
	public void DragNPlayObjectActsOnItsTargetAndComesBack()
	{
		GameObject target = Obj("target", 4, 0, true), pot = Obj("pot", -4, 0, true), action = Obj("action"), button = Obj("button", 0, 4, true);
		pot.tag = "Pot";
		button.tag = "ButtonItem";
		Animator ani = Add<Animator>(Obj("ani"));
		GameObject a = Obj("a", 0, 0, true), b = Obj("b", 0, -2, true);
		Add<Drag>(a);
		Add<Drag>(b);
		// a turns off the ButtonItem-tagged button during its action. time2enableBack is 2, so the
		// checks after 2.1 s fall just past it.
		Add<DragNPlayObject>(a, x => { x.target = target.collider2D; x.onTargetAction = action; x.disableButtonsOnAction = true; x.time2enableBack = 2; });
		// b finds its target by the Pot tag. On the drop it sets the animator's stage integer to
		// 3, and with delOnTarget its sprite is off 2.1 s later.
		Add<DragNPlayObject>(b, x => { x.targetmode = DragNPlayObject.TargetMode.BYTAG; x.targetTag = "Pot"; x.actionMode = DragNPlayObject.ActionMode.ChangeAnimaionStage; x.onTargetAnimator = ani; x.onTargetAnimatorStage = 3; x.delOnTarget = true; });
		Run(0.05f);
		Assert.False(action.activeSelf);
		DragTo(a, V(4, 0));
		Assert.True(action.activeSelf);
		Assert.False(Sr(a).enabled || a.collider2D.enabled || button.collider2D.enabled);
		Release();
		Run(2.1f);
		Assert.False(action.activeSelf);
		Assert.Equal(Vector3.zero, a.transform.position);
		Assert.True(Sr(a).enabled && a.collider2D.enabled && button.collider2D.enabled);

		DragTo(b, V(-4, 0));
		Release();
		Assert.Equal(3, ani.GetInteger("stage"));
		Run(2.1f);
		Assert.False(Sr(b).enabled);
	}

	[Fact]
	public void DragOnMenuMovesBackWhenLetGo()
	{
		GameObject m = Obj("m", 5, 0, true, Obj("menu", 5, 0));
		DragOnMenu menu = Add<DragOnMenu>(m);
		Run(0.05f);
		// The drop at (3, 0) is kept as the drop position, yet the item slides back to its start
		// at x 5 within 0.5 s.
		DragTo(m, V(3, 0));
		Near(V(3, 0), m.transform.position);
		Assert.True(menu.isOnTouch());
		Release();
		Near(V(3, 0), menu.getDropPotision());
		Run(0.5f);
		Assert.Equal(V(5, 0), m.transform.position);
		Assert.True(m.collider2D.enabled);
		m.transform.position = V(8, 0);
		menu.SelfD();
		Assert.Equal(V(5, 0), m.transform.position);
	}

	[Fact]
	public void DragOnMenu2DragsItsThingFromTheSlot()
	{
		GameObject slot = Obj("slot", 0, 0, true), thing = Obj("thing");
		DragOnMenu2 menu = Add<DragOnMenu2>(slot, x => x.thing = thing);
		Run(0.05f);
		// Dragging the slot brings thing to the mouse. After release, thing returns to within 2
		// units of the slot.
		DragTo(slot, V(3, 2));
		Assert.True(menu.isSelect());
		Near(V(3, 2), thing.transform.position);
		Release();
		Run(0.5f);
		Assert.False(menu.isSelect());
		Assert.True(Vector3.Distance(thing.transform.position, slot.transform.position) < 2);
	}

	[Fact]
	public void DragSoundAndSoundItemPlayWhileMoved()
	{
		GameObject held = Obj("held", 0, 0, true), moved = Obj("moved", 3, 0);
		AudioSource heldAudio = Add<AudioSource>(held), movedAudio = Add<AudioSource>(moved);
		heldAudio.clip = movedAudio.clip = Clip(10);
		Add<DragSound>(held);
		Add<SoundItem>(moved, x => x.playOnMove = true);
		Run(0.05f);
		Assert.False(movedAudio.isPlaying);
		// The drag to (0, 0) leaves held where it was, so its sound starts on being held rather
		// than on moving, and it stops at release.
		DragTo(held, V(0, 0));
		Assert.True(heldAudio.isPlaying);
		Release();
		Assert.False(heldAudio.isPlaying);
		// moved began at x 3. Its sound plays a frame after it is put at x 4 and stops once it is
		// back at 3.
		moved.transform.position = V(4, 0);
		Run(0.05f);
		Assert.True(movedAudio.isPlaying);
		moved.transform.position = V(3, 0);
		Run(0.05f);
		Assert.False(movedAudio.isPlaying);
	}

	[Fact]
	public void WaterWashesTheDustSpotOff()
	{
		ClearDust dust = Add<ClearDust>(Obj("dust"));
		GameObject spot = Obj("spot", 0, 0, true, dust.gameObject), shown = Off("shown"), water = Obj("water", 5, 0, true);
		water.tag = "WaterKill";
		Add<DestroyWhenTouchTag>(spot, x => { x.killStep = 0.3f; x.thing2ActiveOnDone = new[] { shown }; x.thing2DisActiveOnDone = new GameObject[0]; x.wineffect = Prefab("fx"); });
		// The expected 0.4 matches two reductions of killStep 0.3 from full alpha, one for each
		// move over the spot (0.2 to 0.4, 0.4 to 0.6). The repeated 0.6 is a frame without
		// movement.
		foreach (float x in new[] { 0.2f, 0.4f, 0.6f, 0.6f })
		{
			water.transform.position = V(x, 0);
			Host.Step();
		}
		Assert.Equal(0.4f, Sr(spot).color.a, 3);
		Assert.False(dust.checkDone());
		water.transform.position = V(0.8f, 0);
		Run(0.05f);
		Assert.True(spot == null);
		Assert.True(shown.activeSelf);
		Assert.Equal(1, Count("fx(Clone)"));
		Assert.True(dust.checkDone());
	}

	[Fact]
	public void SoapIsLeftOnTheDustWhileMoving()
	{
		GameObject dust = Obj("dust", 0, 0, true), checker = Obj("checker"), brush = Obj("brush", 3, 0, true);
		dust.tag = "Dust";
		Add<makeWhenTouchTag>(brush, x => { x.xaphongPrefab = Prefab("soap"); x.checker = checker; });
		// Three frames at 0.5 and one move to 0.3 leave two soap children on the dust. With
		// checker inactive, the later move to 0.1 adds none.
		foreach (float x in new[] { 0.5f, 0.5f, 0.5f, 0.3f })
		{
			brush.transform.position = V(x, 0);
			Host.Step();
		}
		Assert.Equal(2, dust.transform.childCount);
		checker.SetActive(false);
		brush.transform.position = V(0.1f, 0);
		Host.Step();
		Assert.Equal(2, dust.transform.childCount);
	}

	[Fact]
	public void WindShowsWhileTheToolOverlaps()
	{
		GameObject tool = Obj("tool", 5, 0, true), wind = Off("wind");
		// The wind follows the tool's collider over the area: on at x 0.5 and off at x 5. It is
		// also off when the collider is disabled while still overlapping.
		Add<windActive>(Obj("area", 0, 0, true), x => { x.thing2StartActive = tool.collider2D; x.thing2Active = wind; });
		Run(0.05f);
		tool.transform.position = V(0.5f, 0);
		Run(0.05f);
		Assert.True(wind.activeSelf);
		tool.transform.position = V(5, 0);
		Run(0.05f);
		Assert.False(wind.activeSelf);
		tool.transform.position = V(0.5f, 0);
		Run(0.05f);
		tool.collider2D.enabled = false;
		Run(0.05f);
		Assert.False(wind.activeSelf);
	}

	[Fact]
	public void TouchItemChangesOnce()
	{
		GameObject t = Obj("t", 0, 0, true), to = Obj("to", 3, 2);
		Sprite sp = Art();
		AudioClip sound = Clip(1);
		// One click applies every change at once. DelColWhenEnd leaves t without a collider, which
		// the == null check below tests.
		TouchItem ti = Add<TouchItem>(t, x => { x.useNewPos = x.useNewRotation = x.useNewScale = x.useNewSprite = x.DelColWhenEnd = true; x.newPos = to.transform; x.newScale = V(2, 2, 1); x.newRotaion = V(0, 0, 30); x.newSprite = sp; x.soundOnTouch = sound; });
		Click(t);
		Assert.Equal(V(3, 2), t.transform.position);
		Assert.Equal(V(2, 2, 1), t.transform.localScale);
		Assert.Equal(30f, t.transform.localRotation.eulerAngles.z, 1);
		Assert.Same(sp, Sr(t).sprite);
		Assert.True(Heard(sound));
		Assert.True(ti.checkDone());
		Assert.True(t.collider2D == null);
	}

	[Fact]
	public void ShowHintPointsAtTheTargetWhileDragged()
	{
		GameObject target = Obj("target", 4, 0, true), item = Obj("item", 0, 0, true);
		Add<Drag>(item);
		// No hint exists until item is dragged. Then one appears on the manual target at (4, 0)
		// and is gone 0.1 s after the mouse reaches the target.
		Add<ShowHint>(item, x => { x.manualTarget = target.collider2D; x.HintSample = Prefab("hint"); });
		Run(0.05f);
		Assert.Null(GameObject.Find("hint(Clone)"));
		DragTo(item, V(1, 2));
		GameObject hint = GameObject.Find("hint(Clone)");
		Assert.Equal(V(4, 0), hint.transform.position);
		Host.MoveMouse(V(4, 0));
		Run(0.1f);
		Assert.True(hint == null);
	}

	[Fact]
	public void ShowKillHintsPointsAtTheNearestTargetLeft()
	{
		GameObject near = Obj("near", 2, 0), far = Obj("far", 6, 0, true), sponge = Obj("sponge", 0, 0, true);
		// targets lists far before near, so a hint at (2, 0) shows that the choice follows
		// distance from the sponge, not list order.
		ShowKillHints hints = Add<ShowKillHints>(sponge, x => { x.targets = new List<GameObject> { far, near }; x.HintSample = Prefab("hint"); x.delayShow = 0.1f; });
		// With delayShow 0.1, a 0.2 s wait with the sponge still shows no hint. The move to (0, 1)
		// brings one up.
		Run(0.2f);
		Assert.Null(GameObject.Find("hint(Clone)"));
		sponge.transform.position = V(0, 1);
		Run(0.05f);
		Assert.Equal(V(2, 0), GameObject.Find("hint(Clone)").transform.position);
		// Destroying near moves the hint on to far at (6, 0), the nearest target left.
		Object.Destroy(near);
		Run(0.05f);
		Assert.Equal(V(6, 0), GameObject.Find("hint(Clone)").transform.position);
		// Back at (0, 0) the hint is gone. At (6, 0), on top of far, the component itself is
		// destroyed and no hint is left.
		sponge.transform.position = V(0, 0);
		Run(0.05f);
		Assert.Null(GameObject.Find("hint(Clone)"));
		sponge.transform.position = V(6, 0);
		Run(0.05f);
		Assert.True(hints == null);
		Assert.Equal(0, Count("hint(Clone)"));
	}

	[Fact]
	public void HintsPulseUntilTouched()
	{
		// checker starts inactive, so the DelWhenOtherActive entry keeps other up until checker is
		// switched on near the end.
		GameObject c = Obj("c", 0, 0, true), h = Obj("h", 3, 0, true), a = Obj("a", -3, 0, true), screen = Obj("screen"), checker = Off("checker"), other = Obj("other");
		Add<ColliderHint>(c);
		Add<hinthinthint>(h);
		Add<Hint1time>(a);
		Add<Hint1time>(screen, x => x.myMode = Hint1time.DelMode.DelWhenTouchScreen);
		Add<Hint1time>(Obj("o"), x => { x.myMode = Hint1time.DelMode.DelWhenOtherActive; x.checkThing = checker; x.MyHint = other; });
		// After 1.3 s both pulsing hints have grown past scale 1.02. A click on each freezes its
		// scale below 1.05 and leaves its sprite white.
		Run(1.3f);
		Assert.True(c.transform.localScale.x > 1.02f);
		Assert.True(h.transform.localScale.x > 1.02f);
		Click(c);
		Click(h);
		Vector3 cAfter = c.transform.localScale, hAfter = h.transform.localScale;
		Run(1f);
		Assert.Equal(cAfter, c.transform.localScale);
		Assert.Equal(hAfter, h.transform.localScale);
		Assert.True(cAfter.x < 1.05f && hAfter.x < 1.05f);
		Assert.Equal(Color.white, Sr(c).color);
		Assert.True(a.activeSelf);
		// The DelWhenTouchScreen hint on screen is already gone after the clicks on c and h. a,
		// whose mode is left unset, waits for a click on itself.
		Assert.False(screen.activeSelf);
		Click(a);
		Assert.False(a.activeSelf);
		Assert.True(other.activeSelf);
		checker.SetActive(true);
		Run(0.05f);
		Assert.False(other.activeSelf);
	}
}
