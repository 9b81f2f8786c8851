/*
 * Shares Host's helpers with ActionTests and reuses its AutoLinked setup; each case builds
 * characters, enters one or more actions and checks component state, with Enter asserting the
 * action finished except in the every-frame case, which expects it to stay unfinished.
 */
using CrazyMinnow.SALSA;
using CrazyMinnow.SALSA.PlayMaker;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;
using static Host;

/// <summary>
/// The rules that the actions rest on: which component they reach, name or index, a target
/// without the component, on and off, auto-link exclusions and the look-position conversion.
/// </summary>
public class RuleTests
{
	[Fact]
	public void ALoneComponentIsReachedWhateverItsMode()
	{
		RandomEyes3D shapeInstance = Owner<RandomEyes3D>();
		shapeInstance.useCustomShapesOnly = true;
		RandomEyes3D eyeInstance = Owner<RandomEyes3D>();
		// Each character has a single RandomEyes3D, so there is no second instance for the flag to
		// send the setting to.
		Enter<RandomEyes3dSetBlinkSpeed>(shapeInstance.gameObject, a => a.blinkSpeed = 12f);
		Enter<RandomEyes3dSetCustomShapeRandom>(eyeInstance.gameObject, a => a.status = true);
		Assert.Equal(12f, shapeInstance.blinkSpeed);
		Assert.True(eyeInstance.customShapeRandom);
	}

	[Fact]
	public void TwoInstancesSplitEyeAndCustomShapeActions()
	{
		GameObject character = new GameObject("Character");
		RandomEyes3D eyeInstance = WithShapes(character.AddComponent<RandomEyes3D>());
		RandomEyes3D shapeInstance = WithShapes(character.AddComponent<RandomEyes3D>());
		shapeInstance.useCustomShapesOnly = true;
		// eyeInstance was added first; the eye action is expected only on it, the group action
		// only on shapeInstance, and the asserts check both sides.
		Enter<RandomEyes3dSetBlink>(character, a => a.status = false);
		Enter<RandomEyes3dSetGroup>(character, a => a.groupName = "Happy");
		Assert.False(eyeInstance.randomBlink);
		Assert.True(shapeInstance.randomBlink);
		Assert.True(shapeInstance.customShapes[0].overrideOn);
		Assert.False(eyeInstance.customShapes[0].overrideOn);

		// An action that uses GetComponent reaches only the first instance, here the eye one.
		Enter<RandomEyes3dSetCustomShapeBlendSpeed>(character, a => { a.shapeName = "Frown"; a.blendSpeed = 9f; });
		Assert.Equal(9f, eyeInstance.customShapes[1].blendSpeed);
		// 5 is CustomShape's default blendSpeed, so shapeInstance's Frown was not touched.
		Assert.Equal(5f, shapeInstance.customShapes[1].blendSpeed);
	}

	[Theory]
	[InlineData(RandomEyes3dNameIndex.Shape.Name, "BrowUp", -1, 2)]
	[InlineData(RandomEyes3dNameIndex.Shape.Index, "Frown", 2, 2)]
	[InlineData(RandomEyes3dNameIndex.Shape.Name, "", 2, -1)]
	[InlineData(RandomEyes3dNameIndex.Shape.Index, "BrowUp", -1, -1)]
	public void CustomShapeByNameOrIndexAndNone(RandomEyes3dNameIndex.Shape shape, string name, int index, int current)
	{
		RandomEyes3D eyes = WithShapes(Owner<RandomEyes3D>());
		// Starting at 1 makes each expected value a change: Name rows read only the name (BrowUp
		// gives 2, a blank gives -1), Index rows only the index (2, or -1 for none).
		eyes.currentCustomShape = 1;
		Enter<RandomEyes3dSetCustomShape>(eyes.gameObject, a => { a.shape = shape; a.shapeName = name; a.shapeIndex = index; });
		Assert.Equal(current, eyes.currentCustomShape);
	}

	[Fact]
	public void ATargetWithoutTheComponentIsLeftAlone()
	{
		RandomEyes2D eyes2d = Owner<RandomEyes2D>();
		RandomEyes3D eyes3d = WithShapes(Owner<RandomEyes3D>());
		// Each action meets an object lacking its component; Enter still asserts it finished, and
		// neither component changes.
		Enter<RandomEyes2dSetRandomEyes>(eyes3d.gameObject, a => a.status = false);
		Enter<RandomEyes3dSetRandomEyes>(eyes2d.gameObject, a => a.status = false);
		Enter<RandomEyes3dSetCustomShapeRangeOfMotion>(eyes2d.gameObject, a => { a.shapeName = "Smile"; a.rangeOfMotion = 10f; });
		Assert.True(eyes2d.randomEyes && eyes3d.randomEyes);

		// First with no randomEyes3D at all, then with the component but no shapes; neither may
		// turn an override on.
		Enter<RandomEyes3dExpression>(null, a => { a.shapes = new[] { new RandomEyes3dExpressionShape() }; a.shapeNames = new[] { "Smile" }; });
		Enter<RandomEyes3dExpression>(null, a => { a.randomEyes3D = eyes3d; a.shapes = new RandomEyes3dExpressionShape[0]; });
		Assert.DoesNotContain(eyes3d.customShapes, s => s.overrideOn);
	}

	[Fact]
	public void StatusFalseTurnsOverridesOffAgain()
	{
		RandomEyes3D eyes = WithShapes(Owner<RandomEyes3D>());
		Enter<RandomEyes3dSetGroup>(eyes.gameObject, a => a.groupName = "Happy");
		// These two entries leave status at its value after Reset; the next two set it false,
		// after which no override may be on.
		Enter<RandomEyes3dSetCustomShapeOverride>(eyes.gameObject, a => a.shapeName = "Frown");
		Enter<RandomEyes3dSetGroup>(eyes.gameObject, a => { a.groupName = "Happy"; a.status = false; });
		Enter<RandomEyes3dSetCustomShapeOverride>(eyes.gameObject, a => { a.shapeName = "Frown"; a.status = false; });
		Assert.DoesNotContain(eyes.customShapes, s => s.overrideOn);
	}

	[Theory]
	[InlineData(false, true, new[] { "EyeBlink", "Smile" })]
	[InlineData(true, false, new[] { "Smile", "MouthOpen" })]
	public void AutoLinkLeavesOutEyeAndMouthShapesOnlyWhenAsked(bool excludeEyeShapes, bool linkSalsa, string[] linked)
	{
		// (false, true) keeps EyeBlink and drops the Salsa3D's MouthOpen; (true, false) drops
		// EyeBlink and, with a null Value in excludeSalsaShapes, keeps MouthOpen.
		RandomEyes3D eyes = ActionTests.AutoLinked(excludeEyeShapes, linkSalsa);
		Assert.Equal(linked, eyes.customShapes.ConvertAll(s => s.shapeName));
	}

	[Fact]
	public void EveryFrameConversionFollowsTheVariableAndGivesDigitsForUnnamedNumbers()
	{
		FsmInt position = (int)RandomEyesLook.Position.Up;
		FsmString text = new FsmString();
		RandomEyesConvertLookPositionToString action = Enter<RandomEyesConvertLookPositionToString>(null, a =>
		{
			// The action holds this same FsmInt object, so changing position.Value later is seen
			// by it.
			a.lookPosition = position;
			a.stringVariable = text;
			a.everyFrame = true;
		}, finishes: false);
		Assert.Equal("Up", text.Value);
		position.Value = 99;
		action.OnUpdate();
		// 99 names no Position member, so the enum's ToString gives its digits.
		Assert.Equal("99", text.Value);
	}
}
