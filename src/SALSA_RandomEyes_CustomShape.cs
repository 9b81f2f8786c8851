/*
 * PlayMaker actions that drive RandomEyes3D custom shapes: setting the current shape for a
 * duration, turning an override on or off or running it for a duration with blend speed and range
 * of motion, toggling random custom shapes, and setting one shape's range of motion. Each action
 * resolves the target GameObject in OnEnter, makes one call per chosen component and finishes in
 * the same frame. A Shape selector decides whether the shape is passed by name or by index.
 * Actions that fetch every RandomEyes3D call the only one directly, but with several call only
 * those with useCustomShapesOnly set; the SpeedRange, SpeedRangeDuration and RangeOfMotion actions
 * use just the first component found.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	/// <summary>
	/// Set RandomEyes3D current custom shape.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Set RandomEyes3D current custom shape for a specified duration (disables all non-override shapes).")]
	public class RandomEyes3dSetCustomShapeDuration : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(RandomEyes3D))]
		[Tooltip("A GameObject with a RandomEyes3D component.")]
		public FsmOwnerDefault gameObject;

		/// <summary>
		/// Picks which of shapeName or shapeIndex is passed on; the other field is ignored.
		/// </summary>
		public RandomEyes3dNameIndex.Shape shape;

		[Tooltip("Specify a shape name from the Current Custom Shape drop-down list, or leave blank to set None.")]
		public FsmString shapeName;

		[Tooltip("Specify a shape index from the Current Custom Shape drop-down list, or -1 to set None.")]
		public FsmInt shapeIndex;

		private GameObject randomEyesObj;
		private RandomEyes3D[] randomEyes;

		/// <summary>
		/// Reset restores this default of 1.5 but leaves shape, shapeName and shapeIndex as they
		/// were.
		/// </summary>
		public FsmFloat duration = 1.5f;

		public override void Reset()
		{
			gameObject = null;
			randomEyesObj = null;
			randomEyes = null;
			duration = 1.5f;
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

			// GetComponents gives an empty array, not null, when none exist, so an object without
			// the component falls through both branches.
			if (randomEyes != null)
			{
				if (randomEyes.Length == 1)
				{
					// single RandomEyes3D
					if (shape == RandomEyes3dNameIndex.Shape.Name)
						randomEyes[0].SetCustomShape(shapeName.Value, duration.Value);
					else
						randomEyes[0].SetCustomShape(shapeIndex.Value, duration.Value);
				}
				else if (randomEyes.Length > 1)
				{
					// multiple RandomEyes3Ds
					for (var i = 0; i < randomEyes.Length; i++)
					{
						// With exactly one component this flag is not checked; with several, only
						// custom-shape instances take the shape.
						if (randomEyes[i].useCustomShapesOnly)
						{
							if (shape == RandomEyes3dNameIndex.Shape.Name)
								randomEyes[i].SetCustomShape(shapeName.Value, duration.Value);
							else
								randomEyes[i].SetCustomShape(shapeIndex.Value, duration.Value);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Set RandomEyes3D custom shape override status.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Activate or deactivate a RandomEyes3D custom shape regardless of the status of other custom shapes.")]
	public class RandomEyes3dSetCustomShapeOverride : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(RandomEyes3D))]
		[Tooltip("A GameObject with a RandomEyes3D component.")]
		public FsmOwnerDefault gameObject;

		/// <summary>
		/// Uses the shared RandomEyes3dNameIndex.Shape selector, whereas the later actions in this
		/// file each declare their own nested Shape enum with the same Name and Index members.
		/// </summary>
		public RandomEyes3dNameIndex.Shape shape;
		public FsmString shapeName;
		public FsmInt shapeIndex;

		/// <summary>
		/// Reset restores only status among these, so blendSpeed and rangeOfMotion keep their last
		/// values after a Reset.
		/// </summary>
		public FsmFloat blendSpeed = 5f;
		public FsmFloat rangeOfMotion = 100f;
		/// <summary>
		/// Passing this bool as the last argument selects the on/off SetCustomShapeOverride
		/// overload; the Duration action passes a float there instead.
		/// </summary>
		public FsmBool status = true;

		private GameObject randomEyesObj;
		private RandomEyes3D[] randomEyes;

		public override void Reset()
		{
			gameObject = null;
			randomEyesObj = null;
			randomEyes = null;
			status = true;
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
					if (shape == RandomEyes3dNameIndex.Shape.Name)
						randomEyes[0].SetCustomShapeOverride(shapeName.Value, blendSpeed.Value, rangeOfMotion.Value, status.Value);
					else
						randomEyes[0].SetCustomShapeOverride(shapeIndex.Value, blendSpeed.Value, rangeOfMotion.Value, status.Value);
				}
				else if (randomEyes.Length > 1)
				{
					// multiple RandomEyes3Ds
					for (var i = 0; i < randomEyes.Length; i++)
					{
						// Same filter as the other custom-shape actions: several components means
						// only useCustomShapesOnly instances are touched.
						if (randomEyes[i].useCustomShapesOnly)
						{
							if (shape == RandomEyes3dNameIndex.Shape.Name)
								randomEyes[i].SetCustomShapeOverride(shapeName.Value, blendSpeed.Value, rangeOfMotion.Value, status.Value);
							else
								randomEyes[i].SetCustomShapeOverride(shapeIndex.Value, blendSpeed.Value, rangeOfMotion.Value, status.Value);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Set RandomEyes3D custom shape override for a duration.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Activate or deactivate a RandomEyes3D custom shape regardless of the status of other custom shapes for a specified duration.")]
	public class RandomEyes3dSetCustomShapeOverrideDuration : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(RandomEyes3D))]
		[Tooltip("A GameObject with a RandomEyes3D component.")]
		public FsmOwnerDefault gameObject;

		/// <summary>
		/// Nested enum, so its values are this class's own Shape.Name and Shape.Index, not
		/// RandomEyes3dNameIndex.Shape.
		/// </summary>
		public Shape shape;
		public FsmString shapeName;
		public FsmInt shapeIndex;

		private GameObject randomEyesObj;
		private RandomEyes3D[] randomEyes;

		public FsmFloat blendSpeed = 5f;
		public FsmFloat rangeOfMotion = 100f;
		/// <summary>
		/// Passed as a float in place of status, so the timed SetCustomShapeOverride overload runs;
		/// Reset restores 1.5 here but not blendSpeed or rangeOfMotion.
		/// </summary>
		public FsmFloat duration = 1.5f;

		public enum Shape {Name, Index}

		public override void Reset()
		{
			gameObject = null;
			randomEyesObj = null;
			randomEyes = null;
			duration = 1.5f;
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
					if (shape == Shape.Name)
						randomEyes[0].SetCustomShapeOverride(shapeName.Value, blendSpeed.Value, rangeOfMotion.Value, duration.Value);
					else
						randomEyes[0].SetCustomShapeOverride(shapeIndex.Value, blendSpeed.Value, rangeOfMotion.Value, duration.Value);
				}
				else if (randomEyes.Length > 1)
				{
					// multiple RandomEyes3Ds
					for (var i = 0; i < randomEyes.Length; i++)
					{
						// Instances without useCustomShapesOnly are skipped when there are several
						// components, but a lone component is called regardless of the flag.
						if (randomEyes[i].useCustomShapesOnly)
						{
							if (shape == Shape.Name)
								randomEyes[i].SetCustomShapeOverride(shapeName.Value, blendSpeed.Value, rangeOfMotion.Value, duration.Value);
							else
								randomEyes[i].SetCustomShapeOverride(shapeIndex.Value, blendSpeed.Value, rangeOfMotion.Value, duration.Value);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Set RandomEyes3D custom shape override with blend speed and range of motion.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Activate or deactivate a RandomEyes3D custom shape regardless of the status of other custom shapes, and set the blend speed and range of motion.")]
	public class RandomEyes3dSetCustomShapeOverrideSpeedRange : FsmStateAction
	{
		[Tooltip("A GameObject with a RandomEyes3D component.")]
		[CheckForComponent(typeof(RandomEyes3D))]
		[RequiredField]
		public FsmOwnerDefault gameObject;

		public Shape shape;
		public FsmString shapeName;
		public FsmInt shapeIndex;

		public FsmFloat blendSpeed = 5f;
		/// <summary>
		/// HasFloatSlider only bounds the Inspector slider to 0–100; this action does not clamp, so
		/// a value set from a variable reaches the call as is.
		/// </summary>
		[HasFloatSlider(0f, 100f)]
		public FsmFloat rangeOfMotion = 100f;
		public FsmBool status = true;

		private GameObject randomEyesObj;
		/// <summary>
		/// A single component rather than an array: GetComponent returns the first RandomEyes3D and
		/// useCustomShapesOnly is never consulted.
		/// </summary>
		private RandomEyes3D randomEyes;

		public enum Shape {Name, Index}

		/// <summary>
		/// Restores blendSpeed and rangeOfMotion but not status, which keeps its last value.
		/// </summary>
		public override void Reset()
		{
			gameObject = null;
			randomEyesObj = null;
			randomEyes = null;
			blendSpeed = 5f;
			rangeOfMotion = 100f;
		}

		public override void OnEnter()
		{
			DoAction();
			Finish();
		}

		private void DoAction()
		{
			randomEyesObj = Fsm.GetOwnerDefaultTarget(gameObject);
			randomEyes = randomEyesObj.GetComponent<RandomEyes3D>();

			// Unity's bool test on a component is false for null or destroyed objects, so a
			// GameObject without RandomEyes3D makes this a no-op.
			if (randomEyes)
			{
				if (shape == Shape.Name)
					randomEyes.SetCustomShapeOverride(shapeName.Value, blendSpeed.Value, rangeOfMotion.Value, status.Value);
				else
					randomEyes.SetCustomShapeOverride(shapeIndex.Value, blendSpeed.Value, rangeOfMotion.Value, status.Value);
			}
		}

	}

	/// <summary>
	/// Set RandomEyes3D custom shape override with blend speed and range of motion for a duration.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Activate or deactivate a RandomEyes3D custom shape regardless of the status of other custom shapes, and set the blend speed and range of motion.")]
	public class RandomEyes3dSetCustomShapeOverrideSpeedRangeDuration : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(RandomEyes3D))]
		[Tooltip("A GameObject with a RandomEyes3D component.")]
		public FsmOwnerDefault gameObject;

		public Shape shape;
		public FsmString shapeName;
		public FsmInt shapeIndex;

		private GameObject randomEyesObj;
		private RandomEyes3D randomEyes;

		public FsmFloat blendSpeed = 5f;
		[HasFloatSlider(0f, 100f)]
		public FsmFloat rangeOfMotion = 100f;
		/// <summary>
		/// The float duration picks the timed overload, as in
		/// RandomEyes3dSetCustomShapeOverrideDuration; this action differs from that one by
		/// changing only the first component and by Reset also restoring blendSpeed and
		/// rangeOfMotion.
		/// </summary>
		public FsmFloat duration = 1.5f;

		public enum Shape {Name, Index}

		public override void Reset()
		{
			gameObject = null;
			randomEyesObj = null;
			randomEyes = null;
			blendSpeed = 5f;
			rangeOfMotion = 100f;
			duration = 1.5f;
		}

		public override void OnEnter()
		{
			DoAction();
			Finish();
		}

		private void DoAction()
		{
			randomEyesObj = Fsm.GetOwnerDefaultTarget(gameObject);
			randomEyes = randomEyesObj.GetComponent<RandomEyes3D>();

			if (randomEyes)
			{
				if (shape == Shape.Name)
					randomEyes.SetCustomShapeOverride(shapeName.Value, blendSpeed.Value, rangeOfMotion.Value, duration.Value);
				else
					randomEyes.SetCustomShapeOverride(shapeIndex.Value, blendSpeed.Value, rangeOfMotion.Value, duration.Value);
			}
		}

	}

	/// <summary>
	/// Enable or disable RandomEyes3D random custom shapes.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Enable or disable RandomEyes3D random custom shapes.")]
	public class RandomEyes3dSetCustomShapeRandom : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(RandomEyes3D))]
		[Tooltip("A GameObject with a RandomEyes3D component.")]
		public FsmOwnerDefault gameObject;

		/// <summary>
		/// Turns random custom shapes on or off; Reset sets it back to true.
		/// </summary>
		public FsmBool status = true;

		private GameObject randomEyesObj;
		private RandomEyes3D[] randomEyes;

		public override void Reset()
		{
			gameObject = null;
			randomEyesObj = null;
			randomEyes = null;
			status = true;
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
					randomEyes[0].SetCustomShapeRandom(status.Value);
				}
				else if (randomEyes.Length > 1)
				{
					// multiple RandomEyes3Ds
					for (var i = 0; i < randomEyes.Length; i++)
					{
						// With several components only those flagged useCustomShapesOnly change; a
						// single component is set whatever its flag.
						if (randomEyes[i].useCustomShapesOnly)
							randomEyes[i].SetCustomShapeRandom(status.Value);
					}
				}
			}
		}

	}

	/// <summary>
	/// Set RandomEyes3D custom shape range of motion.
	/// </summary>
	[ActionCategory("SALSA with RandomEyes")]
	[Tooltip("Set RandomEyes3D custom shape range of motion.")]
	public class RandomEyes3dSetCustomShapeRangeOfMotion : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(RandomEyes3D))]
		[Tooltip("A GameObject with a RandomEyes3D component.")]
		public FsmOwnerDefault gameObject;

		public Shape shape;
		public FsmString shapeName;
		public FsmInt shapeIndex;

		private GameObject randomEyesObj;
		/// <summary>
		/// Only the first RandomEyes3D on the object is changed, even if it holds several.
		/// </summary>
		private RandomEyes3D randomEyes;

		[HasFloatSlider(0f, 100f)]
		public FsmFloat rangeOfMotion = 100f;

		public enum Shape {Name, Index}

		public override void Reset()
		{
			gameObject = null;
			randomEyesObj = null;
			randomEyes = null;
			// Only rangeOfMotion is restored; shape, shapeName and shapeIndex keep their values.
			rangeOfMotion = 100f;
		}

		public override void OnEnter()
		{
			DoAction();
			Finish();
		}

		private void DoAction()
		{
			randomEyesObj = Fsm.GetOwnerDefaultTarget(gameObject);
			randomEyes = randomEyesObj.GetComponent<RandomEyes3D>();


			if (randomEyes)
			{
				// Shape.Name sends shapeName, Shape.Index sends shapeIndex, each with the same
				// rangeOfMotion value.
				if (shape == Shape.Name)
					randomEyes.SetCustomShapeRangeOfMotion(shapeName.Value, rangeOfMotion.Value);
				else
					randomEyes.SetCustomShapeRangeOfMotion(shapeIndex.Value, rangeOfMotion.Value);
			}
		}
	}
}
