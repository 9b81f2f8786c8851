/*
 * PlayMaker action that casts an integer LookPosition to the RandomEyesLook.Position enum and
 * stores the member's name in a string variable. It runs once and finishes, or, with everyFrame
 * set, keeps refreshing the string in OnUpdate until the state exits.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	/// <summary>
	/// Converts the numerical version of the RandomEyes LookPosition to a string.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Converts a RandomEyes LookPosition value to a String value.")]
	public class RandomEyesConvertLookPositionToString : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("The LookPosition variable to convert.")]
		public FsmInt lookPosition;

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("A string variable to store the converted value.")]
		public FsmString stringVariable;

		[Tooltip("Repeat every frame. Useful if the float variable is changing.")]
		public bool everyFrame;

		private RandomEyesLook.Position pos;

		public override void Reset()
		{
			stringVariable = null;
			everyFrame = false;
		}

		public override void OnEnter()
		{
			DoAction();

			// Skipping Finish keeps the action active, which is what lets OnUpdate run on later
			// frames.
			if (!everyFrame)
				Finish();
		}

		public override void OnUpdate()
		{
			DoAction();
		}

		private void DoAction()
		{
			// An integer with no named member in the enum still casts, and ToString then yields
			// its digits as text instead of a name.
			pos = (RandomEyesLook.Position) lookPosition.Value;
			stringVariable.Value = pos.ToString();
		}
	}
}
