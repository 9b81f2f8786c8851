/*
 * Builds a character whose RandomEyes3D holds Smile, Frown and BrowUp, enters a look action and a
 * shape-by-name action on it in host order, then prints what they left.
 */
using System;
using CrazyMinnow.SALSA;
using CrazyMinnow.SALSA.PlayMaker;
using HutongGames.PlayMaker;
using UnityEngine;

// Plays the host's part for one state of two actions on a character's RandomEyes3D.
GameObject character = new GameObject("Character");
RandomEyes3D eyes = character.AddComponent<RandomEyes3D>();
foreach (string name in new[] { "Smile", "Frown", "BrowUp" })
	eyes.customShapes.Add(new CustomShape { shapeName = name });
Fsm fsm = new Fsm { GameObject = character };

RandomEyes3dLook look = new RandomEyes3dLook();
look.Reset();
// A new FsmOwnerDefault has OwnerOption UseOwner, so GetOwnerDefaultTarget returns fsm.GameObject,
// the character.
look.gameObject = new FsmOwnerDefault();
look.lookPosition = RandomEyesLook.Position.UpRight;

RandomEyes3dSetCustomShape setShape = new RandomEyes3dSetCustomShape();
setShape.Reset();
setShape.gameObject = new FsmOwnerDefault();
setShape.shape = RandomEyes3dNameIndex.Shape.Name;
setShape.shapeName = "Frown";
setShape.shapeIndex = -1;

foreach (FsmStateAction action in new FsmStateAction[] { look, setShape })
{
	action.Fsm = fsm;
	action.OnEnter();
}

Console.WriteLine("look position: " + eyes.lookPosition);
// Frown sits at index 1; had no shape become current, the index -1 would throw here.
Console.WriteLine("current custom shape: " + eyes.customShapes[eyes.currentCustomShape].shapeName);
