/*
 * Two PlayMaker actions switch a named RandomEyes3D shape group: one turns it on or off, the other
 * enables it for a duration. Both resolve the target GameObject, call SetGroup on the chosen
 * components and finish in the same frame. A single component is always called; with several, only
 * those with useCustomShapesOnly set are.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	/// <summary>
	/// Set RandomEyes3D's Group's status.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Enable or disable RandomEyes3D shape groups.")]
	public class RandomEyes3dSetGroup : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(RandomEyes3D))]
		[Tooltip("A GameObject with a RandomEyes3D component.")]
		public FsmOwnerDefault gameObject;

		public FsmString groupName;

		/// <summary>
		/// Starts true from the initialiser, but Reset does not restore it, so a reset action keeps
		/// whatever status was last set.
		/// </summary>
		public FsmBool status = true;

		private GameObject randomEyesObj;
		private RandomEyes3D[] randomEyes;

		public override void Reset()
		{
			gameObject = null;
			randomEyesObj = null;
			randomEyes = null;
		}

		public override void OnEnter()
		{
			DoAction();
			Finish();
		}

		private void DoAction()
		{
			randomEyesObj = Fsm.GetOwnerDefaultTarget(gameObject);
			randomEyes = randomEyesObj.GetComponents<RandomEyes3D>();

			if (randomEyes != null)
			{
				if (randomEyes.Length == 1)
				{
					// single RandomEyes3D
					randomEyes[0].SetGroup(groupName.Value, status.Value);
				}
				else if (randomEyes.Length > 1)
				{
					// multiple RandomEyes3Ds
					for (var i = 0; i < randomEyes.Length; i++)
					{
						// This keeps flagged components, matching the custom-shape actions; the
						// eye-property actions keep unflagged ones instead.
						if (randomEyes[i].useCustomShapesOnly)
							randomEyes[i].SetGroup(groupName.Value, status.Value);
					}
				}
			}
		}

	}

	/// <summary>
	/// Set RandomEyes3D's Group's status.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Enable RandomEyes3D shape groups for a specified duration.")]
	public class RandomEyes3dSetGroupDuration : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(RandomEyes3D))]
		[Tooltip("A GameObject with a RandomEyes3D component.")]
		public FsmOwnerDefault gameObject;
		public FsmString groupName;
		/// <summary>
		/// Passing a float picks the timed SetGroup overload; no status is sent, so this action can
		/// only enable a group.
		/// </summary>
		public FsmFloat duration = 1.5f;

		private GameObject randomEyesObj;
		private RandomEyes3D[] randomEyes;

		public override void Reset()
		{
			gameObject = null;
			randomEyesObj = null;
			randomEyes = null;
		}

		public override void OnEnter()
		{
			DoAction();
			Finish();
		}

		private void DoAction()
		{
			randomEyesObj = Fsm.GetOwnerDefaultTarget(gameObject);
			randomEyes = randomEyesObj.GetComponents<RandomEyes3D>();

			// An object without RandomEyes3D yields an empty array, so neither branch runs and the
			// action just finishes.
			if (randomEyes != null)
			{
				if (randomEyes.Length == 1)
				{
					// single RandomEyes3D
					randomEyes[0].SetGroup(groupName.Value, duration.Value);
				}
				else if (randomEyes.Length > 1)
				{
					// multiple RandomEyes3Ds
					for (var i = 0; i < randomEyes.Length; i++)
					{
						if (randomEyes[i].useCustomShapesOnly)
							randomEyes[i].SetGroup(groupName.Value, duration.Value);
					}
				}
			}
		}

	}
}
