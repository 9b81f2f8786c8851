/*
 * PlayMaker action that, on entering its state, finds every RandomEyes3D component on the chosen
 * GameObject, passes the lookTarget GameObject to SetLookTarget, and finishes in the same frame.
 * With one component the target is always set; with several, only components whose
 * useCustomShapesOnly flag is false receive it.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	/// <summary>
	/// Set RandomEyes3D look target.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Set RandomEyes3D look target (for eye tracking).")]
	public class RandomEyes3dSetLookTarget : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(RandomEyes3D))]
		[Tooltip("A GameObject with a RandomEyes3D component.")]
		public FsmOwnerDefault gameObject;

		public FsmGameObject lookTarget;

		private GameObject randomEyesObj;
		private RandomEyes3D[] randomEyes;

		public override void Reset()
		{
			gameObject = null;
			randomEyesObj = null;
			randomEyes = null;
			lookTarget = null;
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

			// Unity's GetComponents returns an empty array rather than null when nothing matches,
			// so with zero components neither branch runs and the action just finishes.
			if (randomEyes != null)
			{
				if (randomEyes.Length == 1)
				{
					// single RandomEyes3D
					randomEyes[0].SetLookTarget(lookTarget.Value);
				}
				else if (randomEyes.Length > 1)
				{
					// multiple RandomEyes3Ds
					for (var i = 0; i < randomEyes.Length; i++)
					{
						if (!randomEyes[i].useCustomShapesOnly)
							randomEyes[i].SetLookTarget(lookTarget.Value);
					}

				}
			}
		}

	}

}
