// Stand-in for the eye and lip-sync components that the actions drive (RandomEyes2D, RandomEyes3D,
// Salsa3D), which can't be had here. Each setter does its work on the component's own state; nothing
// is animated and no time passes, so a duration is recorded on what it lasts for.
using System.Collections.Generic;
using UnityEngine;

namespace CrazyMinnow.SALSA
{
	/// <summary>
	/// Where the eyes look.
	/// </summary>
	public class RandomEyesLook
	{
		public enum Position { Center, Up, UpRight, Right, DownRight, Down, DownLeft, Left, UpLeft }
	}

	/// <summary>
	/// Sprite-based eyes.
	/// </summary>
	public class RandomEyes2D : MonoBehaviour
	{
		/// <summary>
		/// The sprite parts that the component draws.
		/// </summary>
		public enum SpriteRend { Eye, Lid }

		public float blinkDuration;
		public GameObject lookTarget;
		public bool randomEyes = true;
		public float rangeOfMotion;
		public bool targetAffinity;
		/// <summary>
		/// Sorting order of each part, indexed by SpriteRend.
		/// </summary>
		public int[] orderInLayer = new int[2];

		public void SetBlinkDuration(float duration) { blinkDuration = duration; }
		public void SetLookTarget(GameObject target) { lookTarget = target; }
		public void SetRandomEyes(bool status) { randomEyes = status; }
		public void SetRangeOfMotion(float range) { rangeOfMotion = range; }
		public void SetTargetAffinity(bool status) { targetAffinity = status; }
		public void SetOrderInLayer(SpriteRend part, int order) { orderInLayer[(int)part] = order; }
	}

	/// <summary>
	/// A custom blend shape of a RandomEyes3D; its index is its place in the list.
	/// </summary>
	public class CustomShape
	{
		public string shapeName;
		public float blendSpeed = 5f;
		public float rangeOfMotion = 100f;
		public bool isOn;
		public bool overrideOn;
		/// <summary>
		/// How long the shape or its override lasts; 0 when no duration was given.
		/// </summary>
		public float duration;
	}

	/// <summary>
	/// A named set of custom shape names.
	/// </summary>
	public class CustomShapeGroup
	{
		public string groupName;
		public List<string> shapeNames = new List<string>();
	}

	/// <summary>
	/// Lip-sync component; holds the names of its mouth shapes.
	/// </summary>
	public class Salsa3D : MonoBehaviour
	{
		public List<string> mouthShapes = new List<string>();
	}

	/// <summary>
	/// Blend-shape eyes, and custom shapes. useCustomShapesOnly marks an instance that only drives
	/// custom shapes.
	/// </summary>
	public class RandomEyes3D : MonoBehaviour
	{
		public bool useCustomShapesOnly;

		public bool randomBlink = true;
		public float blinkDuration;
		public float blinkSpeed;
		public float blendSpeed;
		public float openMax;
		public float closeMax = 100f;
		public float rangeOfMotion;
		public bool randomEyes = true;
		public bool targetAffinity;
		public float affinityPercentage;
		public GameObject lookTarget;
		/// <summary>
		/// Length of the blink started by Blink; 0 while none was started.
		/// </summary>
		public float blinkLength;
		public RandomEyesLook.Position lookPosition;

		/// <summary>
		/// Blend shape names of the character's mesh, and those of them that are the eye shapes.
		/// </summary>
		public List<string> blendShapeNames = new List<string>();
		public List<string> eyeShapes = new List<string>();

		public List<CustomShape> customShapes = new List<CustomShape>();
		public List<CustomShapeGroup> groups = new List<CustomShapeGroup>();
		/// <summary>
		/// Index of the current custom shape, -1 for none.
		/// </summary>
		public int currentCustomShape = -1;
		public bool customShapeRandom;

		public void Blink(float duration) { blinkLength = duration; }
		public void Look(RandomEyesLook.Position position) { lookPosition = position; }
		public void SetBlink(bool status) { randomBlink = status; }
		public void SetBlinkDuration(float duration) { blinkDuration = duration; }
		public void SetBlinkSpeed(float speed) { blinkSpeed = speed; }
		public void SetBlendSpeed(float speed) { blendSpeed = speed; }
		public void SetOpenMax(float amount) { openMax = amount; }
		public void SetCloseMax(float amount) { closeMax = amount; }
		public void SetRangeOfMotion(float range) { rangeOfMotion = range; }
		public void SetRandomEyes(bool status) { randomEyes = status; }
		public void SetTargetAffinity(bool status) { targetAffinity = status; }
		public void SetAffinityPercentage(float percentage) { affinityPercentage = percentage; }
		public void SetLookTarget(GameObject target) { lookTarget = target; }

		/// <summary>
		/// Makes the named shape current; a blank name sets none, an unknown one changes nothing.
		/// </summary>
		public void SetCustomShape(string name)
		{
			SetCustomShape(string.IsNullOrEmpty(name) ? -1 : IndexOrUnknown(name));
		}

		public void SetCustomShape(int index)
		{
			if (index < -1 || index >= customShapes.Count)
				return;
			currentCustomShape = index;
			for (int i = 0; i < customShapes.Count; i++)
			{
				if (i == index)
					customShapes[i].isOn = true;
				else if (!customShapes[i].overrideOn)
					customShapes[i].isOn = false;
			}
		}

		public void SetCustomShape(string name, float duration)
		{
			SetCustomShape(string.IsNullOrEmpty(name) ? -1 : IndexOrUnknown(name), duration);
		}

		public void SetCustomShape(int index, float duration)
		{
			SetCustomShape(index);
			CustomShape shape = ShapeAt(index);
			if (shape != null)
				shape.duration = duration;
		}

		public void SetCustomShapeOverride(string name, float blendSpeed, float rangeOfMotion, bool status)
		{
			SetCustomShapeOverride(IndexOrUnknown(name), blendSpeed, rangeOfMotion, status);
		}

		public void SetCustomShapeOverride(int index, float blendSpeed, float rangeOfMotion, bool status)
		{
			CustomShape shape = ShapeAt(index);
			if (shape == null)
				return;
			shape.blendSpeed = blendSpeed;
			shape.rangeOfMotion = rangeOfMotion;
			shape.overrideOn = status;
		}

		public void SetCustomShapeOverride(string name, float blendSpeed, float rangeOfMotion, float duration)
		{
			SetCustomShapeOverride(IndexOrUnknown(name), blendSpeed, rangeOfMotion, duration);
		}

		public void SetCustomShapeOverride(int index, float blendSpeed, float rangeOfMotion, float duration)
		{
			SetCustomShapeOverride(index, blendSpeed, rangeOfMotion, true);
			CustomShape shape = ShapeAt(index);
			if (shape != null)
				shape.duration = duration;
		}

		public void SetCustomShapeOverride(string name, float duration)
		{
			CustomShape shape = ShapeAt(IndexOrUnknown(name));
			if (shape != null)
				SetCustomShapeOverride(name, shape.blendSpeed, shape.rangeOfMotion, duration);
		}

		public void SetCustomShapeBlendSpeed(string name, float blendSpeed)
		{
			SetCustomShapeBlendSpeed(IndexOrUnknown(name), blendSpeed);
		}

		public void SetCustomShapeBlendSpeed(int index, float blendSpeed)
		{
			CustomShape shape = ShapeAt(index);
			if (shape != null)
				shape.blendSpeed = blendSpeed;
		}

		public void SetCustomShapeRangeOfMotion(string name, float rangeOfMotion)
		{
			SetCustomShapeRangeOfMotion(IndexOrUnknown(name), rangeOfMotion);
		}

		public void SetCustomShapeRangeOfMotion(int index, float rangeOfMotion)
		{
			CustomShape shape = ShapeAt(index);
			if (shape != null)
				shape.rangeOfMotion = rangeOfMotion;
		}

		public void SetCustomShapeRandom(bool status) { customShapeRandom = status; }

		/// <summary>
		/// Turns the overrides of the group's shapes on or off.
		/// </summary>
		public void SetGroup(string name, bool status)
		{
			CustomShapeGroup group = groups.Find(g => g.groupName == name);
			if (group == null)
				return;
			foreach (string shapeName in group.shapeNames)
			{
				CustomShape shape = ShapeAt(IndexOrUnknown(shapeName));
				if (shape != null)
					shape.overrideOn = status;
			}
		}

		/// <summary>
		/// Turns the overrides of the group's shapes on for duration.
		/// </summary>
		public void SetGroup(string name, float duration)
		{
			CustomShapeGroup group = groups.Find(g => g.groupName == name);
			if (group == null)
				return;
			foreach (string shapeName in group.shapeNames)
				SetCustomShapeOverride(shapeName, duration);
		}

		/// <summary>
		/// Rebuilds the custom shapes from the mesh's blend shapes, leaving out the eye shapes when
		/// excludeEyeShapes is set and the mouth shapes of salsa when it is given.
		/// </summary>
		public void AutoLinkCustomShapes(bool excludeEyeShapes, Salsa3D salsa)
		{
			customShapes.Clear();
			currentCustomShape = -1;
			foreach (string name in blendShapeNames)
			{
				if (excludeEyeShapes && eyeShapes.Contains(name))
					continue;
				if (salsa != null && salsa.mouthShapes.Contains(name))
					continue;
				customShapes.Add(new CustomShape { shapeName = name });
			}
		}

		private int IndexOrUnknown(string name)
		{
			int index = customShapes.FindIndex(s => s.shapeName == name);
			return index >= 0 ? index : int.MinValue;
		}

		private CustomShape ShapeAt(int index)
		{
			return index >= 0 && index < customShapes.Count ? customShapes[index] : null;
		}
	}
}
