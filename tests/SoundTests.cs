// Sound, animator stages and pauses.
using UnityEngine;
using Xunit;
using Mode = SoundPlayAddon.PLAYMODE;

/// <summary>
/// Checks components that play sounds, set the Animator's stage integer or pause the game, mostly
/// by timing. Each test plays or clicks, then runs simulated time past a clip's length. It then
/// asserts which clips play, what stage holds and what GameManager and the pause state report.
/// </summary>
public class SoundTests : SceneTest
{
	[Fact]
	public void TermMakerOpensOneQuitDialogThatPausesTheGame()
	{
		GameObject port = Obj("port"), land = Off("land"), dialog = Prefab("dialog");
		dialog.AddComponent<DialogExitAddon>();
		// PORTABLE keeps PortPart on and destroys LandPart.
		Add<TermMaker>(Obj("tm"), x => { x.mySceneType = TermMaker.SCENETYPE.PORTABLE; x.PortPart = port; x.LandPart = land; x.QuitDialog = dialog; });
		Add<BannerControl>(Obj("bc"), x => x.showBanner = true);
		Run(0.05f);
		Assert.True(port.activeSelf);
		Assert.True(land == null);
		// Escape spawns one dialog and pauses the time scale, the audio and the banner; a second
		// Escape removes the dialog and restores all three.
		Host.PressKey(KeyCode.Escape);
		Run(0.05f);
		Assert.Equal(1, Count("dialog(Clone)"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.False(MyAdsManager.BannerShowing);
		Host.PressKey(KeyCode.Escape);
		Run(0.05f);
		Assert.Equal(0, Count("dialog(Clone)"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(MyAdsManager.BannerShowing);
	}

	[Fact]
	public void ActiveOtherAnimtaorSetsTheStageOnClick()
	{
		Animator ani = Add<Animator>(Obj("ani"));
		GameObject b = Obj("b", 0, 0, true);
		Add<ActiveOtherAnimtaor>(b, x => { x.ani = ani; x.ActiveOnClick = true; x.targetAnimatorStage = 2; });
		Click(b);
		Assert.Equal(2, ani.GetInteger("stage"));
	}

	[Fact]
	public void TuLanhOpensThenClosesOneStepAClick()
	{
		GameObject fridge = Obj("fridge", 0, 0, true), hint = Obj("hint", 0, 0, false, fridge), thing = Off("thing"), win = Off("win");
		Animator ani = Add<Animator>(fridge);
		BoxCollider2D shelf = Add<BoxCollider2D>(Obj("shelf", 5, 0));
		shelf.enabled = false;
		Add<TuLanh>(fridge, x => { x.clickSound = Clip(0.2f); x.myHint = hint; x.thing2Active1 = new[] { thing }; x.col2Active1 = new[] { shelf }; x.winThing = win; });
		// The first click sets stage 1, and 2.1 s later the thing and the shelf collider are on
		// but the win is not. The second click sets stage 2 and shows the win within 1.1 s.
		Click(fridge);
		Assert.Equal(1, ani.GetInteger("stage"));
		Run(2.1f);
		Assert.True(thing.activeSelf && shelf.enabled);
		Assert.False(win.activeSelf);
		Click(fridge);
		Assert.Equal(2, ani.GetInteger("stage"));
		Run(1.1f);
		Assert.True(win.activeSelf);
	}

	[Fact]
	public void SoundSaySaysOneLineAtATime()
	{
		GameObject s = Obj("s");
		AudioSource au = Add<AudioSource>(s);
		Animator ani = Add<Animator>(s);
		SoundSay say = Add<SoundSay>(s, x => { x.sayThings = new[] { Clip(1) }; x.SayStageValue = 3; });
		Run(0.05f);
		// Say runs at 0.05 s and again at 0.55 s. At 1.15 s the clip has stopped and stage is 0,
		// so the second call did not restart the 1 s clip, which would have played until 1.55 s.
		say.Say();
		Run(0.5f);
		say.Say();
		Assert.True(say.isSay() && au.isPlaying);
		Assert.Equal(3, ani.GetInteger("stage"));
		Run(0.6f);
		Assert.False(say.isSay() || au.isPlaying);
		Assert.Equal(0, ani.GetInteger("stage"));
	}

	[Fact]
	public void SoundPlayAddonPlaysOnStartTouchAndDestroy()
	{
		Add<GameManager>(Obj("gm"), x => { x.Au_good = new[] { Clip(2) }; x.Au_bad = new[] { Clip(3) }; });
		Animator ani = Add<Animator>(Obj("ani"));
		SoundPlayAddon own = Add<SoundPlayAddon>(Obj("own"), x => { x.audio.clip = Clip(1); x.makeAnimation = true; x.ani2Control = ani; });
		GameObject good = Obj("good", 3, 0, true), other = Obj("other", -3, 0, true), gone = Obj("gone");
		SoundPlayAddon once = Add<SoundPlayAddon>(good, x => { x.playOnStart = false; x.playOnTouch = x.play1Time = true; x.mode = Mode.GOOD; });
		Add<SoundPlayAddon>(other, x => { x.playOnStart = false; x.playOnTouch = x.play1Time = true; x.mode = Mode.BAD; });
		Add<SoundPlayAddon>(gone, x => { x.playOnStart = false; x.playOnDel = true; x.mode = Mode.GOOD; });
		// own plays at start with stage 1, and stage drops to 0 after its 1 s clip.
		Run(0.1f);
		Assert.True(own.audio.isPlaying);
		Assert.Equal(1, ani.GetInteger("stage"));
		Run(1f);
		Assert.Equal(0, ani.GetInteger("stage"));
		// getSoundLength reports the clip played last: 2 after the good touch and 3 after the bad
		// one.
		Click(good);
		Assert.Equal(2f, GameManager.getSoundLength());
		Click(other);
		Assert.Equal(3f, GameManager.getSoundLength());
		// play1Time stops even a direct second play, so the length stays 3; destroying the
		// playOnDel object brings back the good clip's 2.
		once.play();
		Run(0.05f);
		Assert.Equal(3f, GameManager.getSoundLength());
		Object.Destroy(gone);
		Run(0.05f);
		Assert.Equal(2f, GameManager.getSoundLength());
	}

	[Fact]
	public void PopUpSoundShowsTheNextThingAfterItsSound()
	{
		GameObject next = Off("next"), p = Obj("p");
		AudioClip au = Clip(1);
		Add<PopUpSound>(p, x => { x.au = au; x.nextThing = next; });
		Run(0.05f);
		Assert.True(Heard(au));
		// By 1.55 s, after the 1 s clip, the next thing shows and PopUpSound has removed its
		// object.
		Run(1.5f);
		Assert.True(next.activeSelf);
		Assert.True(p == null);
	}

	[Fact]
	public void PlaySoundOnClickAndPlay3_0()
	{
		AudioClip click = Clip(0.5f), laugh = Clip(0.5f), think = Clip(0.5f);
		GameObject c = Obj("c", 0, 0, true);
		Add<PlaySoundOnClick>(c, x => x.sound = click);
		Add<Play3_0>(Obj("p3"), x => { x.laughs = new[] { laugh }; x.showThink = think; });
		// One click plays both the click sound and a laugh; the think clip follows by 3 s.
		Click(c);
		Assert.True(Heard(click) && Heard(laugh));
		Run(3f);
		Assert.True(Heard(think));
	}

	[Fact]
	public void GameManagerSoundsAndTheSoundButton()
	{
		AudioClip[] music = { Clip(60), Clip(60) };
		AudioClip good = Clip(1), bad = Clip(2);
		GameObject g = Obj("gm");
		Add<AudioSource>(g);
		GameManager gm = Add<GameManager>(g, x => { x.backMusic = music; x.Au_good = new[] { good }; x.Au_bad = new[] { bad }; });
		Run(0.05f);
		gm.changeBackGround(1);
		Assert.True(gm.audio.clip == music[1] && gm.audio.isPlaying);
		GameManager.PauseSound();
		Assert.False(gm.audio.isPlaying);
		GameManager.PlayGood();
		Assert.True(Heard(good));
		Assert.Equal(1f, GameManager.getSoundLength());
		GameManager.PlayBad();
		Assert.True(Heard(bad));
		Assert.Equal(2f, GameManager.getSoundLength());

		Sprite on = Art(), off = Art();
		// A stored Sound of 1 starts the button on its second sprite with listener volume 0, while
		// the music source keeps playing. A click swaps to the first sprite, sets volume 1 and
		// stores 0.
		PlayerPrefs.SetInt("Sound", 1);
		GameObject sb = Obj("sb", 3, 0, true);
		Add<SoundButtonScript>(sb, x => x.next = new[] { on, off });
		Run(0.05f);
		Assert.True(gm.audio.isPlaying);
		Assert.Same(off, Sr(sb).sprite);
		Assert.Equal(0f, AudioListener.volume);
		Click(sb);
		Assert.Same(on, Sr(sb).sprite);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void AnimationEventsAndRandomStart()
	{
		GameObject o = Obj("o");
		Animator ani = Add<Animator>(o);
		AudioClip sound = Clip(1);
		Add<AnimationSetValue>(o, x => { x.speed = 0.5f; x.nextStepID = 4; x.sound = sound; });
		Run(0.05f);
		Assert.Equal(0.5f, ani.speed);
		// Each message name is one animation event: stage value, sound, disabling the Animator,
		// and self-destruction.
		o.SendMessage("setManuelStageValue");
		Assert.Equal(4, ani.GetInteger("stage"));
		o.SendMessage("PlaySound");
		Assert.True(Heard(sound));
		o.SendMessage("Disable");
		Assert.False(ani.enabled);
		o.SendMessage("DestroyItself");
		Run(0.05f);
		Assert.True(o == null);

		Animator wave = Add<Animator>(Obj("w"));
		Add<AnimationWare>(wave.gameObject);
		Run(0.05f);
		// AnimationWare starts its Animator at speed 0, and within 3 s gives it a speed from 0.5
		// to 1.
		Assert.Equal(0f, wave.speed);
		Run(3f);
		Assert.InRange(wave.speed, 0.5f, 1f);
	}
}
