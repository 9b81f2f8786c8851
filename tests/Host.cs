using System;
using CrazyMinnow.SALSA;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the host's part: Reset, the inspector's fields (the owner as target, then fill), Fsm, OnEnter.
/// </summary>
internal static class Host
{
	public static T Enter<T>(GameObject owner, Action<T> fill, bool finishes = true) where T : FsmStateAction, new()
	{
		T action = new T();
		action.Reset();
		typeof(T).GetField("gameObject")?.SetValue(action, new FsmOwnerDefault());
		fill(action);
		action.Fsm = new Fsm { GameObject = owner };
		action.OnEnter();
		Assert.Equal(finishes, action.Finished);
		return action;
	}

	public static T Owner<T>() where T : Component, new()
	{
		return new GameObject("Character").AddComponent<T>();
	}

	/// <summary>
	/// A RandomEyes3D with the custom shapes Smile, Frown and BrowUp, and the group Happy of Smile
	/// and BrowUp.
	/// </summary>
	public static RandomEyes3D WithShapes(RandomEyes3D eyes)
	{
		foreach (string name in new[] { "Smile", "Frown", "BrowUp" })
			eyes.customShapes.Add(new CustomShape { shapeName = name });
		CustomShapeGroup happy = new CustomShapeGroup { groupName = "Happy" };
		happy.shapeNames.AddRange(new[] { "Smile", "BrowUp" });
		eyes.groups.Add(happy);
		return eyes;
	}
}
