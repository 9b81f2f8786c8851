/*
 * Enters each action through Host.Enter on a fresh character and checks the component field or
 * custom shape it should change. Enter also asserts that the action finished on entering, so every
 * fact checks that too. The custom-shape facts add WithShapes, giving Smile, Frown and BrowUp at
 * indices 0, 1 and 2 and the group Happy of Smile and BrowUp. The values the facts set differ from
 * the component's defaults, so a pass shows the write reached it.
 */
using CrazyMinnow.SALSA;
using CrazyMinnow.SALSA.PlayMaker;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;
using static Host;

/// <summary>
/// One test for each action: what it changes on the component when its state is entered.
/// </summary>
public class ActionTests
{
	[Fact]
	public void RandomEyes2dSetBlinkDuration()
	{
		RandomEyes2D eyes = Owner<RandomEyes2D>();
		// Enter's fresh FsmOwnerDefault targets the owner, so the action reaches the RandomEyes2D
		// that Owner put on eyes.gameObject.
		Enter<RandomEyes2dSetBlinkDuration>(eyes.gameObject, a => a.blinkDuration = 0.3f);
		Assert.Equal(0.3f, eyes.blinkDuration);
	}

	[Fact]
	public void RandomEyes2dSetLookTarget()
	{
		RandomEyes2D eyes = Owner<RandomEyes2D>();
		GameObject target = new GameObject("Target");
		Enter<RandomEyes2dSetLookTarget>(eyes.gameObject, a => a.lookTarget = target);
		// Assert.Same checks reference identity: the component must hold this very GameObject.
		Assert.Same(target, eyes.lookTarget);
	}

	[Fact]
	public void RandomEyes2dSetOrderInLayer()
	{
		RandomEyes2D eyes = Owner<RandomEyes2D>();
		// SpriteRend is Eye then Lid, so Lid means orderInLayer[1]; the two asserts show slot 1
		// became 4 while slot 0 kept its default 0.
		Enter<RandomEyes2dSetOrderInLayer>(eyes.gameObject, a => { a.part = RandomEyes2D.SpriteRend.Lid; a.orderInLayer = 4; });
		Assert.Equal(4, eyes.orderInLayer[(int)RandomEyes2D.SpriteRend.Lid]);
		Assert.Equal(0, eyes.orderInLayer[(int)RandomEyes2D.SpriteRend.Eye]);
	}

	[Fact]
	public void RandomEyes2dSetRandomEyes()
	{
		RandomEyes2D eyes = Owner<RandomEyes2D>();
		Enter<RandomEyes2dSetRandomEyes>(eyes.gameObject, a => a.status = false);
		// randomEyes starts true, so false can only come from the action.
		Assert.False(eyes.randomEyes);
	}

	[Fact]
	public void RandomEyes2dSetRangeOfMotion()
	{
		RandomEyes2D eyes = Owner<RandomEyes2D>();
		Enter<RandomEyes2dSetRangeOfMotion>(eyes.gameObject, a => a.rangeOfMotion = 60f);
		Assert.Equal(60f, eyes.rangeOfMotion);
	}

	[Fact]
	public void RandomEyes2dSetTargetAffinity()
	{
		RandomEyes2D eyes = Owner<RandomEyes2D>();
		Enter<RandomEyes2dSetTargetAffinity>(eyes.gameObject, a => a.status = true);
		Assert.True(eyes.targetAffinity);
	}

	[Fact]
	public void RandomEyes3dBlink()
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		Enter<RandomEyes3dBlink>(eyes.gameObject, a => a.duration = 0.2f);
		// The assertion reads blinkLength, the field RandomEyes3D.Blink writes, not blinkDuration,
		// which a separate action sets.
		Assert.Equal(0.2f, eyes.blinkLength);
	}

	[Fact]
	public void RandomEyes3dLook()
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		Enter<RandomEyes3dLook>(eyes.gameObject, a => a.lookPosition = RandomEyesLook.Position.DownLeft);
		Assert.Equal(RandomEyesLook.Position.DownLeft, eyes.lookPosition);
	}

	[Fact]
	public void RandomEyes3dSetAffinityPercentage()
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		Enter<RandomEyes3dSetAffinityPercentage>(eyes.gameObject, a => a.affinityPercentage = 0.75f);
		Assert.Equal(0.75f, eyes.affinityPercentage);
	}

	[Fact]
	public void RandomEyes3dSetBlendSpeed()
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		Enter<RandomEyes3dSetBlendSpeed>(eyes.gameObject, a => a.speed = 8f);
		Assert.Equal(8f, eyes.blendSpeed);
	}

	[Fact]
	public void RandomEyes3dSetBlink()
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		Enter<RandomEyes3dSetBlink>(eyes.gameObject, a => a.status = false);
		Assert.False(eyes.randomBlink);
	}

	[Fact]
	public void RandomEyes3dSetBlinkDuration()
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		Enter<RandomEyes3dSetBlinkDuration>(eyes.gameObject, a => a.blinkDuration = 0.4f);
		Assert.Equal(0.4f, eyes.blinkDuration);
	}

	[Fact]
	public void RandomEyes3dSetBlinkSpeed()
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		Enter<RandomEyes3dSetBlinkSpeed>(eyes.gameObject, a => a.blinkSpeed = 12f);
		Assert.Equal(12f, eyes.blinkSpeed);
	}

	[Fact]
	public void RandomEyes3dSetCloseMax()
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		Enter<RandomEyes3dSetCloseMax>(eyes.gameObject, a => a.amount = 60f);
		Assert.Equal(60f, eyes.closeMax);
	}

	[Fact]
	public void RandomEyes3dSetOpenMax()
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		Enter<RandomEyes3dSetOpenMax>(eyes.gameObject, a => a.amount = 20f);
		Assert.Equal(20f, eyes.openMax);
	}

	[Fact]
	public void RandomEyes3dSetRandomEyes()
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		Enter<RandomEyes3dSetRandomEyes>(eyes.gameObject, a => a.status = false);
		Assert.False(eyes.randomEyes);
	}

	[Fact]
	public void RandomEyes3dSetRangeOfMotion()
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		Enter<RandomEyes3dSetRangeOfMotion>(eyes.gameObject, a => a.range = 45f);
		Assert.Equal(45f, eyes.rangeOfMotion);
	}

	[Fact]
	public void RandomEyes3dSetTargetAffinity()
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		Enter<RandomEyes3dSetTargetAffinity>(eyes.gameObject, a => a.status = true);
		Assert.True(eyes.targetAffinity);
	}

	[Fact]
	public void RandomEyes3dSetLookTarget()
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		GameObject target = new GameObject("Target");
		Enter<RandomEyes3dSetLookTarget>(eyes.gameObject, a => a.lookTarget = target);
		Assert.Same(target, eyes.lookTarget);
	}

	[Fact]
	public void RandomEyes3dAutoLinkCustomShapes()
	{
		RandomEyes3D eyes = AutoLinked(true, true);
		// Of EyeBlink, Smile and MouthOpen, EyeBlink is an eye shape and MouthOpen a mouth shape
		// of the linked Salsa3D, so only Smile is linked.
		Assert.Equal(new[] { "Smile" }, eyes.customShapes.ConvertAll(s => s.shapeName));

		// Entered again with no object linked, the mouth shapes of the earlier Salsa3D are linked.
		Salsa3D salsa = Owner<Salsa3D>();
		salsa.mouthShapes.Add("MouthOpen");
		RandomEyes3dAutoLinkCustomShapes action = Enter<RandomEyes3dAutoLinkCustomShapes>(eyes.gameObject, a => a.excludeSalsaShapes = salsa.gameObject);
		// An empty FsmGameObject has Value null, so this re-entry names no Salsa3D to exclude.
		action.excludeSalsaShapes = new FsmGameObject();
		action.OnEnter();
		// AutoLinkCustomShapes clears the list first, so Smile appears once; EyeBlink stays out
		// though this action's excludeEyeShapes was never set, so that expectation rests on its
		// value after Reset.
		Assert.Equal(new[] { "Smile", "MouthOpen" }, eyes.customShapes.ConvertAll(s => s.shapeName));
	}

	/// <summary>
	/// Runs the auto-link on a mesh of an eye shape, a custom shape and a mouth shape, with or
	/// without an object whose Salsa3D holds the mouth shape.
	/// </summary>
	internal static RandomEyes3D AutoLinked(bool excludeEyeShapes, bool linkSalsa)
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		eyes.blendShapeNames.AddRange(new[] { "EyeBlink", "Smile", "MouthOpen" });
		eyes.eyeShapes.Add("EyeBlink");
		// Owner puts the Salsa3D on a second GameObject, reached only through excludeSalsaShapes.
		Salsa3D salsa = Owner<Salsa3D>();
		salsa.mouthShapes.Add("MouthOpen");
		Enter<RandomEyes3dAutoLinkCustomShapes>(eyes.gameObject, a =>
		{
			a.excludeEyeShapes = excludeEyeShapes;
			// The conditional has type GameObject, so even null goes through FsmGameObject's
			// implicit conversion, giving an object whose Value is null rather than a null field.
			a.excludeSalsaShapes = linkSalsa ? salsa.gameObject : null;
		});
		return eyes;
	}

	[Fact]
	public void RandomEyes3dExpression()
	{
		RandomEyes3D eyes = WithShapes(Owner<RandomEyes3D>());
		// The owner is null: the component is handed over directly in randomEyes3D, not found on a
		// target.
		Enter<RandomEyes3dExpression>(null, a =>
		{
			a.randomEyes3D = eyes;
			a.duration = 2f;
			a.shapeNames = new[] { "Smile", "Frown", "BrowUp" };
			// Each entry's shapeIndex points into shapeNames: 2 is BrowUp and 0 is Smile.
			a.shapes = new[]
			{
				new RandomEyes3dExpressionShape { shapeIndex = 2, blendSpeed = 3f, rangeOfMotion = 40f },
				new RandomEyes3dExpressionShape { shapeIndex = 0, blendSpeed = 7f, rangeOfMotion = 80f },
			};
		});
		CustomShape browUp = eyes.customShapes[2], smile = eyes.customShapes[0];
		// BrowUp (customShapes[2]) must get speed 3, range 40 and the expression's duration 2,
		// Smile (customShapes[0]) 7, 80 and 2; the six values are compared in one array.
		Assert.Equal(new[] { 3f, 40f, 2f, 7f, 80f, 2f }, new[] { browUp.blendSpeed, browUp.rangeOfMotion, browUp.duration, smile.blendSpeed, smile.rangeOfMotion, smile.duration });
		Assert.True(browUp.overrideOn && smile.overrideOn);
		// Frown is listed in shapeNames but no entry points at index 1, so its override stays off.
		Assert.False(eyes.customShapes[1].overrideOn);
	}

	[Fact]
	public void RandomEyes3dSetCustomShape()
	{
		RandomEyes3D eyes = WithShapes(Owner<RandomEyes3D>());
		// Turning Smile on first shows that making Frown current turns off every other shape whose
		// overrideOn is false.
		eyes.customShapes[0].isOn = true;
		Enter<RandomEyes3dSetCustomShape>(eyes.gameObject, a => { a.shape = RandomEyes3dNameIndex.Shape.Name; a.shapeName = "Frown"; });
		Assert.Equal(1, eyes.currentCustomShape);
		Assert.True(eyes.customShapes[1].isOn);
		Assert.False(eyes.customShapes[0].isOn);
	}

	[Fact]
	public void RandomEyes3dSetCustomShapeDuration()
	{
		RandomEyes3D eyes = WithShapes(Owner<RandomEyes3D>());
		Enter<RandomEyes3dSetCustomShapeDuration>(eyes.gameObject, a => { a.shape = RandomEyes3dNameIndex.Shape.Name; a.shapeName = "Smile"; a.duration = 2f; });
		// Naming Smile makes index 0 current, and the duration lands on that same shape.
		Assert.Equal(0, eyes.currentCustomShape);
		Assert.Equal(2f, eyes.customShapes[0].duration);
	}

	[Fact]
	public void RandomEyes3dSetCustomShapeBlendSpeed()
	{
		RandomEyes3D eyes = WithShapes(Owner<RandomEyes3D>());
		// Only shapeName is set, so the expected change to Frown rests on the name being read
		// after Reset.
		Enter<RandomEyes3dSetCustomShapeBlendSpeed>(eyes.gameObject, a => { a.shapeName = "Frown"; a.blendSpeed = 9f; });
		Assert.Equal(9f, eyes.customShapes[1].blendSpeed);
	}

	[Fact]
	public void RandomEyes3dSetCustomShapeRangeOfMotion()
	{
		RandomEyes3D eyes = WithShapes(Owner<RandomEyes3D>());
		// The namespace is spelled out because inside ActionTests the bare name
		// RandomEyes3dSetCustomShapeRangeOfMotion finds the test method of that name, not the
		// action class; index 2 is BrowUp.
		Enter<RandomEyes3dSetCustomShapeRangeOfMotion>(eyes.gameObject, a => { a.shape = CrazyMinnow.SALSA.PlayMaker.RandomEyes3dSetCustomShapeRangeOfMotion.Shape.Index; a.shapeIndex = 2; a.rangeOfMotion = 40f; });
		Assert.Equal(40f, eyes.customShapes[2].rangeOfMotion);
	}

	[Fact]
	public void RandomEyes3dSetCustomShapeOverride()
	{
		RandomEyes3D eyes = WithShapes(Owner<RandomEyes3D>());
		// status is not set, yet the override is expected on, so this rests on its value after
		// Reset.
		Enter<RandomEyes3dSetCustomShapeOverride>(eyes.gameObject, a => { a.shapeName = "Frown"; a.blendSpeed = 7f; a.rangeOfMotion = 50f; });
		// Duration 0 is CustomShape's default: the status overloads of SetCustomShapeOverride
		// never write it.
		AssertOverride(eyes.customShapes[1], 7f, 50f, 0f);
		// An override does not make a shape current, so currentCustomShape keeps its starting -1.
		Assert.Equal(-1, eyes.currentCustomShape);
	}

	[Fact]
	public void RandomEyes3dSetCustomShapeOverrideDuration()
	{
		RandomEyes3D eyes = WithShapes(Owner<RandomEyes3D>());
		Enter<RandomEyes3dSetCustomShapeOverrideDuration>(eyes.gameObject, a => { a.shapeName = "Frown"; a.blendSpeed = 7f; a.rangeOfMotion = 50f; a.duration = 3f; });
		// The duration variant turns the override on as well as recording 3.
		AssertOverride(eyes.customShapes[1], 7f, 50f, 3f);
	}

	[Fact]
	public void RandomEyes3dSetCustomShapeOverrideSpeedRange()
	{
		RandomEyes3D eyes = WithShapes(Owner<RandomEyes3D>());
		Enter<RandomEyes3dSetCustomShapeOverrideSpeedRange>(eyes.gameObject, a => { a.shapeName = "Frown"; a.blendSpeed = 7f; a.rangeOfMotion = 50f; });
		// Same end state as the plain override action: speed and range written, duration still 0.
		AssertOverride(eyes.customShapes[1], 7f, 50f, 0f);
	}

	[Fact]
	public void RandomEyes3dSetCustomShapeOverrideSpeedRangeDuration()
	{
		RandomEyes3D eyes = WithShapes(Owner<RandomEyes3D>());
		Enter<RandomEyes3dSetCustomShapeOverrideSpeedRangeDuration>(eyes.gameObject, a => { a.shapeName = "Frown"; a.blendSpeed = 7f; a.rangeOfMotion = 50f; a.duration = 3f; });
		AssertOverride(eyes.customShapes[1], 7f, 50f, 3f);
	}

	/// <summary>
	/// Checks overrideOn, then speed, range and duration together so a failure shows all three.
	/// </summary>
	private static void AssertOverride(CustomShape shape, float blendSpeed, float rangeOfMotion, float duration)
	{
		Assert.True(shape.overrideOn);
		Assert.Equal(new[] { blendSpeed, rangeOfMotion, duration }, new[] { shape.blendSpeed, shape.rangeOfMotion, shape.duration });
	}

	[Fact]
	public void RandomEyes3dSetCustomShapeRandom()
	{
		RandomEyes3D eyes = Owner<RandomEyes3D>();
		Enter<RandomEyes3dSetCustomShapeRandom>(eyes.gameObject, a => a.status = true);
		Assert.True(eyes.customShapeRandom);
	}

	[Fact]
	public void RandomEyes3dSetGroup()
	{
		RandomEyes3D eyes = WithShapes(Owner<RandomEyes3D>());
		Enter<RandomEyes3dSetGroup>(eyes.gameObject, a => a.groupName = "Happy");
		// Happy holds Smile and BrowUp, indices 0 and 2, so only Frown's override stays off.
		Assert.Equal(new[] { true, false, true }, eyes.customShapes.ConvertAll(s => s.overrideOn));
	}

	[Fact]
	public void RandomEyes3dSetGroupDuration()
	{
		RandomEyes3D eyes = WithShapes(Owner<RandomEyes3D>());
		Enter<RandomEyes3dSetGroupDuration>(eyes.gameObject, a => { a.groupName = "Happy"; a.duration = 2f; });
		Assert.Equal(new[] { true, false, true }, eyes.customShapes.ConvertAll(s => s.overrideOn));
		// Only the group's shapes, Smile and BrowUp, get duration 2; Frown keeps the default 0.
		Assert.Equal(new[] { 2f, 0f, 2f }, eyes.customShapes.ConvertAll(s => s.duration));
	}

	[Fact]
	public void RandomEyesConvertLookPositionToString()
	{
		FsmString text = new FsmString();
		// (int)Left is 7 in Position; the expected text is the member's name, and the null owner
		// shows no component is read.
		Enter<RandomEyesConvertLookPositionToString>(null, a => { a.lookPosition = (int)RandomEyesLook.Position.Left; a.stringVariable = text; });
		Assert.Equal("Left", text.Value);
	}
}
