/*
 * Checks small UI widgets one at a time on the test frame loop. Each test resets FrameLoop, builds
 * bare GameObjects with only the components the widget uses, and wires its fields by hand. It then
 * steps frames or runs them for a span of seconds, and checks text, sprite names, positions,
 * scales or alpha. W creates a named object with one component, optionally under a parent, and
 * Frames steps a given number of frames.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WidgetTests
{
	/// <summary>
	/// SetParent keeps the world position, and the parents here sit at the origin, so the local
	/// position starts at zero.
	/// </summary>
	static T W<T>(string name, GameObject parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform);
		return go.AddComponent<T>();
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			FrameLoop.Step();
	}

	/// <summary>
	/// 3700 seconds show as 1:01:39 right away (3699 = 3600 + 60 + 39), and as 1:01:38 one second
	/// later. After UpdateTime(1), one more second shows 0:00:00, and the callback runs only a
	/// second after that.
	/// </summary>
	[Fact]
	public void AFCountDownWritesTheTimeLeftEachSecondAndCallsBackAtZero()
	{
		FrameLoop.Reset();
		UILabel label = W<UILabel>("Time");
		bool done = false;
		AFCountDown countDown = new AFCountDown(3700, label, () => done = true);
		label.StartCoroutine(countDown.TimeRun());
		Assert.Equal("1:01:39", label.text);
		FrameLoop.Run(1.05f, false);
		Assert.Equal("1:01:38", label.text);
		countDown.UpdateTime(1);
		FrameLoop.Run(1f, false);
		Assert.Equal("0:00:00", label.text);
		Assert.False(done);
		FrameLoop.Run(1f, false);
		Assert.True(done);
	}

	/// <summary>
	/// With side BottomLeft under the UIRoot, one step is expected to place the anchor at (-640,
	/// -360).
	/// </summary>
	[Fact]
	public void AFAnchorPlacesItselfAtItsSideOfTheUIRootsTopRightAnchor()
	{
		FrameLoop.Reset();
		UIMsgReceive root = W<UIMsgReceive>("UIRoot");
		AFAnchor anchor = W<AFAnchor>("Corner", root.gameObject);
		anchor.side = AFAnchor.Side.BottomLeft;
		FrameLoop.Step();
		Assert.Equal(new Vector3(-640, -360, 0), anchor.transform.localPosition);
	}

	/// <summary>
	/// The clip region is 640 wide, and one page move shifts the content by that width: to -640
	/// after MoveNext, back to 0 after MovePre. The current page's point shows page_1 and the
	/// others page_2, and onMoveEnd runs once per finished move.
	/// </summary>
	[Fact]
	public void PagePanelMovesToTheNextAndPreviousPageAndMarksItsPoint()
	{
		FrameLoop.Reset();
		GameObject go = new GameObject("Pages");
		go.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 640, 300);
		PagePanel page = go.AddComponent<PagePanel>();
		page.m_content = new GameObject("Content").transform;
		page.m_content.SetParent(go.transform);
		for (int i = 0; i < 3; i++)
			page.m_points.Add(W<UISprite>("Point" + i));
		int ends = 0;
		page.onMoveEnd = new List<EventDelegate> { new EventDelegate(() => ends++) };
		page.SetPageCount(3);
		page.ResetToFirst();

		page.MoveNext();
		FrameLoop.Run(0.4f, false);
		Assert.Equal(-640f, page.m_content.localPosition.x);
		Assert.Equal(new[] { "page_2", "page_1", "page_2" }, page.m_points.Select(p => p.spriteName));
		Assert.Equal(1, ends);
		page.MovePre();
		FrameLoop.Run(0.4f, false);
		Assert.Equal(0f, page.m_content.localPosition.x);
		Assert.Equal("page_1", page.m_points[0].spriteName);
		Assert.Equal(2, ends);
	}

	/// <summary>
	/// After Restart, 0.35 s is expected to fill the slider about halfway and give the label alpha
	/// 0.4. By 0.75 s both reach 1.
	/// </summary>
	[Fact]
	public void SliderShowerFillsItsSliderOverItsTimeAfterRestart()
	{
		FrameLoop.Reset();
		SliderShower shower = W<SliderShower>("Shower");
		shower.mUISlider = W<UISlider>("Slider", shower.gameObject);
		shower.mSpriteLabel = W<UISprite>("Label", shower.gameObject);
		shower.Restart();
		FrameLoop.Run(0.35f, false);
		Assert.InRange(shower.mUISlider.value, 0.45f, 0.55f);
		Assert.Equal(0.4f, shower.mSpriteLabel.alpha);
		FrameLoop.Run(0.4f, false);
		Assert.Equal(1f, shower.mUISlider.value);
		Assert.Equal(1f, shower.mSpriteLabel.alpha);
	}

	/// <summary>
	/// The two-character name gets spaces between its characters. The gain 15 - 10 = 5 goes to the
	/// add label, and the arrows and add label are switched on.
	/// </summary>
	[Fact]
	public void AttributeLabelSpacesATwoCharacterNameAndShowsTheGain()
	{
		FrameLoop.Reset();
		AttributeLabel att = W<AttributeLabel>("Att");
		att.nowAttLabel = W<UILabel>("Now", att.gameObject);
		att.addAttLabel = W<UILabel>("Add", att.gameObject);
		att.addAttLabel.gameObject.SetActive(false);
		att.arrows = new GameObject("Arrows");
		att.arrows.SetActive(false);
		att.Init("攻击", 10, 15);
		Assert.Equal("[FFFF00FF]攻       击[-]：10", att.nowAttLabel.text);
		Assert.True(att.arrows.activeSelf && att.addAttLabel.gameObject.activeSelf);
		Assert.Equal("5", att.addAttLabel.text);
	}

	/// <summary>
	/// Activation adds the child ButtonEffect one depth above its target (4 + 1), sharing its atlas
	/// and placed 8 units up. The green lvan frames advance, and ChangeColor(RED) switches to the
	/// hongan frames.
	/// </summary>
	[Fact]
	public void ButtonEffectAddsAFrameAnimationAboveItsTargetAndChangesItsColour()
	{
		FrameLoop.Reset();
		GameObject button = new GameObject("Button");
		button.SetActive(false);
		UISprite target = button.AddComponent<UISprite>();
		target.depth = 4;
		target.atlas = W<UIAtlas>("Atlas");
		ButtonEffect effect = button.AddComponent<ButtonEffect>();
		effect.spriteTarget = target;
		button.SetActive(true);

		Transform fx = button.transform.Find("ButtonEffect");
		UISprite sprite = fx.GetComponent<UISprite>();
		Assert.Equal(5, sprite.depth);
		Assert.Same(target.atlas, sprite.atlas);
		Assert.Equal(new Vector3(0, 8, 0), fx.localPosition);
		FrameLoop.Step();
		Assert.Equal("lvan0", sprite.spriteName);
		Frames(8); // 0.125 s a frame
		Assert.Equal("lvan2", sprite.spriteName);
		effect.ChangeColor(ButtonEffect.ButtonColor.RED);
		Frames(4);
		Assert.Equal("hongan3", sprite.spriteName);
	}

	/// <summary>
	/// The single star is cloned up to the maximum of 5, and the first 3 use dz_jl_on. With
	/// cellWidth 30 the fifth star sits at 4 × 30 = 120. A smaller Set leaves only the needed stars
	/// active.
	/// </summary>
	[Fact]
	public void SpiritLevelBoxClonesItsStarAndLightsTheLevel()
	{
		FrameLoop.Reset();
		SpiritLevelBox box = W<SpiritLevelBox>("Box");
		box.m_lbl_level = W<UILabel>("Level", box.gameObject);
		box.m_grid = W<UIGrid>("Stars", box.gameObject);
		box.m_grid.cellWidth = 30;
		box.m_starRoot = box.m_grid.transform;
		box.m_stars.Add(W<UISprite>("Star0", box.m_grid.gameObject));
		box.Set(3, 5);
		Assert.Equal(5, box.m_starRoot.childCount);
		Assert.Equal(new[] { "dz_jl_on", "dz_jl_on", "dz_jl_on", "dz_jl_off", "dz_jl_off" }, box.m_stars.Select(s => s.spriteName));
		Assert.Equal(120f, box.m_stars[4].transform.localPosition.x);
		Assert.Equal("3/5", box.m_lbl_level.text);
		box.Set(1, 2);
		Assert.Equal(2, box.m_stars.Count(s => s.gameObject.activeSelf));
	}

	/// <summary>
	/// GetStarState is expected true only for 3 of 3 lit with the limit 5 still above. 2 of 3 is
	/// not all lit, and 5 of 5 is at the limit.
	/// </summary>
	[Fact]
	public void StrengthenStarCanRiseOnlyWhenAllStarsAreLitBelowTheLimit()
	{
		FrameLoop.Reset();
		StrengthenStar star = W<StrengthenStar>("Strengthen");
		star.m_grid = W<UIGrid>("Stars", star.gameObject);
		star.m_starRoot = star.m_grid.transform;
		star.m_stars.Add(W<UISprite>("Star0", star.m_grid.gameObject));
		star.Set(2, 3, 5);
		Assert.Equal(new[] { "dz_star_on", "dz_star_on", "dz_star_off" }, star.m_stars.Select(s => s.spriteName));
		Assert.False(star.GetStarState());
		star.Set(3, 3, 5);
		Assert.True(star.GetStarState());
		star.Set(5, 5, 5);
		Assert.False(star.GetStarState());
	}

	/// <summary>
	/// With two frames named fx1 and fx2, the sprite shows fx1 after 6 steps and fx2 after 9. It is
	/// disabled after 10, once the 0.25 s play time is used, and is back after 15 more steps for
	/// the 0.5 s delay.
	/// </summary>
	[Fact]
	public void TipsEffectUVPlaysItsFramesThenHidesForItsDelay()
	{
		FrameLoop.Reset();
		TipsEffectUV fx = W<TipsEffectUV>("Effect");
		UISprite sprite = W<UISprite>("Sprite", fx.gameObject);
		fx.mEffectSprites = new List<UISprite> { sprite };
		fx.mHead = "fx";
		fx.mCount = 2;
		fx.mSpeed = 0.09f;
		fx.mEffectPlayTimeCount = 0.25f;
		fx.mDelay = true;
		fx.mDelayTime = 0.5f;
		Frames(6);
		Assert.Equal("fx1", sprite.spriteName);
		Frames(3);
		Assert.Equal("fx2", sprite.spriteName);
		Assert.True(sprite.enabled);
		Frames(1);
		Assert.False(sprite.enabled);
		Frames(15);
		Assert.True(sprite.enabled);
	}

	/// <summary>
	/// Only upLight gets a material. Its texture offset is expected between 1.4 and 1.5 at 0.45 s
	/// and below 0.1 by 1.05 s, by which time up and down are off and left is on.
	/// </summary>
	[Fact]
	public void AttackButtonUvSweepsItsGlowThenSwitchesLights()
	{
		FrameLoop.Reset();
		AttackButtonUv uv = W<AttackButtonUv>("Attack");
		uv.upLight = W<Renderer>("Up", uv.gameObject);
		uv.downLight = W<Renderer>("Down", uv.gameObject);
		uv.leftLight = W<Renderer>("Left", uv.gameObject);
		uv.upLight.sharedMaterial = new Material((Shader)null);
		FrameLoop.Run(0.45f, false);
		Assert.InRange(uv.upLight.sharedMaterial.mainTextureOffset.x, 1.4f, 1.5f);
		FrameLoop.Run(0.6f, false);
		Assert.True(uv.upLight.sharedMaterial.mainTextureOffset.x < 0.1f);
		Assert.True(!uv.upLight.enabled && !uv.downLight.enabled && uv.leftLight.enabled);
	}

	/// <summary>
	/// The second MoveStart replaces the 0.5 s delay with 1 s. At 1.5 s the object remains, and by
	/// 2.1 s it is destroyed, which Unity's equality on destroyed objects shows as move == null.
	/// </summary>
	[Fact]
	public void BuyItemMoveRestartsItsDelayThenStartsAndRemovesItself()
	{
		FrameLoop.Reset();
		Treasure_troveSystemBuyItemMove move = W<Treasure_troveSystemBuyItemMove>("Item");
		move.anim = move.gameObject.AddComponent<Animator>();
		move.MoveStart(0.5f);
		move.MoveStart(1f);
		Assert.Equal(1.35f, move.anim.speed);
		FrameLoop.Run(1.5f, false);
		Assert.False(move.gameObject == null);
		FrameLoop.Run(0.6f, false);
		Assert.True(move == null);
	}

	/// <summary>
	/// The nine parts, each scaled 40, are laid out for width 300 and height 200. The edges between
	/// corners are stretched, e.g. the left edge to 140 and the top to 250, and the background is
	/// scaled to 300 by 190.
	/// </summary>
	[Fact]
	public void BgLaysItsFrameOutAroundWidthAndHeight()
	{
		FrameLoop.Reset();
		bg frame = W<bg>("Frame");
		frame.width = 300;
		frame.height = 200;
		UISprite[] parts = new UISprite[9];
		for (int i = 0; i < 9; i++)
		{
			parts[i] = W<UISprite>("Part" + i, frame.gameObject);
			parts[i].transform.localScale = new Vector3(40, 40, 1);
		}
		frame.bgSprite = parts[0]; frame.BSprite = parts[1]; frame.LBSprite = parts[2]; frame.LSprite = parts[3]; frame.LTSprite = parts[4];
		frame.RBSprite = parts[5]; frame.RSprite = parts[6]; frame.RTSprite = parts[7]; frame.TSprite = parts[8];
		FrameLoop.Step();
		Assert.Equal(new Vector3(0, -30, 0), frame.LSprite.transform.localPosition);
		Assert.Equal(140f, frame.LSprite.transform.localScale.y);
		Assert.Equal(new Vector3(30, -200, 0), frame.BSprite.transform.localPosition);
		Assert.Equal(new Vector3(300, -200, 0), frame.RBSprite.transform.localPosition);
		Assert.Equal(250f, frame.TSprite.transform.localScale.x);
		Assert.Equal(new Vector3(300, 190, 1), frame.bgSprite.transform.localScale);
	}

	/// <summary>
	/// Pieces are placed from the background's corner at (-100, 50) for width 200 and the odd
	/// height 101. Left and right sit at height 0, the bottom-right at -51, and the top at x 0. The
	/// right side's width is expected to be 51 and the bottom's 150.
	/// </summary>
	[Fact]
	public void PieceBGPlacesItsPiecesFromTheBackgroundsCorner()
	{
		FrameLoop.Reset();
		PieceBG piece = W<PieceBG>("Piece");
		piece.width = 200;
		piece.height = 101;
		piece.BgSprite = W<UISprite>("Bg", piece.gameObject);
		piece.BgSprite.transform.localPosition = new Vector3(-100, 50, 0);
		piece.LSprite = W<UISprite>("L", piece.gameObject); piece.LDSprite = W<UISprite>("LD", piece.gameObject);
		piece.LTSprite = W<UISprite>("LT", piece.gameObject); piece.RSprite = W<UISprite>("R", piece.gameObject);
		piece.RDSprite = W<UISprite>("RD", piece.gameObject); piece.RTSprite = W<UISprite>("RT", piece.gameObject);
		piece.TSprite = W<UISprite>("T", piece.gameObject); piece.DSprite = W<UISprite>("D", piece.gameObject);
		FrameLoop.Step();
		Assert.Equal(new Vector3(-100, 0, 0), piece.LSprite.transform.localPosition);
		Assert.Equal(new Vector3(100, 0, 1), piece.RSprite.transform.localPosition);
		Assert.Equal(new Vector3(100, -51, 0), piece.RDSprite.transform.localPosition);
		Assert.Equal(new Vector3(0, 50, 0), piece.TSprite.transform.localPosition);
		Assert.Equal(51, piece.RSprite.width);
		Assert.Equal(150, piece.DSprite.width);
		Assert.Equal(101, piece.BgSprite.height);
	}
}
