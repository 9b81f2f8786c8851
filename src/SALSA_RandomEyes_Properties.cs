/*
 * PlayMaker actions that set RandomEyes3D eye behaviour: the maximum eye opening, random eye
 * movement on or off, eye range of motion, and look-target affinity on or off. Each finds the
 * RandomEyes3D components on the target GameObject in OnEnter, forwards one field's value, and
 * finishes in the same frame. A single component is always changed; with several, only those whose
 * useCustomShapesOnly flag is false are, the opposite filter to the custom-shape and group
 * actions.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	/// <summary>
	/// Set RandomEyes3D eyes open max.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Set RandomEyes3D max eye open size (0=max).")]
	public class RandomEyes3dSetOpenMax : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(RandomEyes3D))]
		[Tooltip("A GameObject with a RandomEyes3D component.")]
		public FsmOwnerDefault gameObject;

		private GameObject randomEyesObj;
		private RandomEyes3D[] randomEyes;
		/// <summary>
		/// Passed to SetOpenMax unchanged, with no clamp; Reset does not restore it, so it keeps
		/// its last value.
		/// </summary>
		public FsmFloat amount = 0f;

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

			// GetComponents returns an empty array when nothing matches, so zero components means
			// no call is made.
			if (randomEyes != null)
			{
				if (randomEyes.Length == 1)
				{
					// single RandomEyes3D
					randomEyes[0].SetOpenMax(amount.Value);
				}
				else if (randomEyes.Length > 1)
				{
					// multiple RandomEyes3Ds
					for (var i = 0; i < randomEyes.Length; i++)
					{
						// Flagged instances are skipped, so a custom-shapes-only component on the
						// same object keeps its own setting.
						if (!randomEyes[i].useCustomShapesOnly)
							randomEyes[i].SetOpenMax(amount.Value);
					}
				}
			}
		}
	}

	/// <summary>
	/// Enable or disable RandomEyes3D random eye movement.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Enable or disable RandomEyes3D random eye movement.")]
	public class RandomEyes3dSetRandomEyes : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(RandomEyes3D))]
		[Tooltip("A GameObject with a RandomEyes3D component.")]
		public FsmOwnerDefault gameObject;

		/// <summary>
		/// Forwarded as is to SetRandomEyes; Reset leaves it untouched.
		/// </summary>
		public FsmBool status;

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
					randomEyes[0].SetRandomEyes(status.Value);
				}
				else if (randomEyes.Length > 1)
				{
					// multiple RandomEyes3Ds
					for (var i = 0; i < randomEyes.Length; i++)
					{
						if (!randomEyes[i].useCustomShapesOnly)
							randomEyes[i].SetRandomEyes(status.Value);
					}
				}
			}
		}
	}

	/// <summary>
	/// Set RandomEyes3D eyes range of motion.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Set RandomEyes3D eye range of motion.")]
	public class RandomEyes3dSetRangeOfMotion : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(RandomEyes3D))]
		[Tooltip("A GameObject with a RandomEyes3D component.")]
		public FsmOwnerDefault gameObject;

		/// <summary>
		/// Unlike the custom-shape range of motion fields, this has no slider hint and no clamp, so
		/// any float reaches SetRangeOfMotion.
		/// </summary>
		public FsmFloat range;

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
					randomEyes[0].SetRangeOfMotion(range.Value);
				}
				else if (randomEyes.Length > 1)
				{
					// multiple RandomEyes3Ds
					for (var i = 0; i < randomEyes.Length; i++)
					{
						// Same inverse filter as the other eye-property actions: several
						// components means only unflagged ones change.
						if (!randomEyes[i].useCustomShapesOnly)
							randomEyes[i].SetRangeOfMotion(range.Value);
					}

				}
			}
		}
	}

	/// <summary>
	/// Set RandomEyes3D target affinity.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Enable or disable RandomEyes3D look target affinity (works like an attention span when tracking a target).")]
	public class RandomEyes3dSetTargetAffinity : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(RandomEyes3D))]
		[Tooltip("A GameObject with a RandomEyes3D component.")]
		public FsmOwnerDefault gameObject;

		/// <summary>
		/// Only switches affinity on or off; no target is set here, which RandomEyes3dSetLookTarget
		/// supplies.
		/// </summary>
		public FsmBool status;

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
					randomEyes[0].SetTargetAffinity(status.Value);
				}
				else if (randomEyes.Length > 1)
				{
					// multiple RandomEyes3Ds
					for (var i = 0; i < randomEyes.Length; i++)
					{
						// A lone component is set whatever its flag; with several, flagged
						// custom-shape instances are left as they were.
						if (!randomEyes[i].useCustomShapesOnly)
							randomEyes[i].SetTargetAffinity(status.Value);
					}
				}
			}
		}
	}

}
