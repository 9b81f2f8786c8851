// Stand-in for the FSM library that hosts the actions (namespace HutongGames.PlayMaker), which
// can't be had here: the inspector attributes, the variable types, the owner lookup and the action
// base class, with only what the actions, the example and the tests use. The host itself (states,
// transitions, the inspector) is not rebuilt: a caller plays its part.
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	/// <summary>
	/// Inspector attributes: they only describe a field or an action to the editor.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(string category) { }
	}

	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text) { }
	}

	public sealed class RequiredFieldAttribute : Attribute
	{
	}

	public sealed class CheckForComponentAttribute : Attribute
	{
		public CheckForComponentAttribute(Type type) { }
	}

	public sealed class HasFloatSliderAttribute : Attribute
	{
		public HasFloatSliderAttribute(float minValue, float maxValue) { }
	}

	public sealed class UIHintAttribute : Attribute
	{
		public UIHintAttribute(UIHint hint) { }
	}

	public enum UIHint
	{
		Variable
	}

	public class FsmFloat
	{
		public float Value;

		public static implicit operator FsmFloat(float value)
		{
			return new FsmFloat { Value = value };
		}
	}

	public class FsmInt
	{
		public int Value;

		public static implicit operator FsmInt(int value)
		{
			return new FsmInt { Value = value };
		}
	}

	public class FsmBool
	{
		public bool Value;

		public static implicit operator FsmBool(bool value)
		{
			return new FsmBool { Value = value };
		}
	}

	public class FsmString
	{
		public string Value;

		public static implicit operator FsmString(string value)
		{
			return new FsmString { Value = value };
		}
	}

	public class FsmGameObject
	{
		public GameObject Value;

		public static implicit operator FsmGameObject(GameObject value)
		{
			return new FsmGameObject { Value = value };
		}
	}

	/// <summary>
	/// The target of an action: the FSM's owner, or the object specified in GameObject.
	/// </summary>
	public class FsmOwnerDefault
	{
		public OwnerDefaultOption OwnerOption;
		public FsmGameObject GameObject;
	}

	public enum OwnerDefaultOption
	{
		UseOwner,
		SpecifyGameObject
	}

	/// <summary>
	/// A state machine, owned by a GameObject.
	/// </summary>
	public class Fsm
	{
		public GameObject GameObject;

		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			return ownerDefault.OwnerOption == OwnerDefaultOption.UseOwner ? GameObject : ownerDefault.GameObject.Value;
		}
	}

	/// <summary>
	/// Base of every action: the host calls Reset, fills the public fields, sets Fsm, calls OnEnter
	/// on entering the state, then OnUpdate once a frame until Finished.
	/// </summary>
	public abstract class FsmStateAction
	{
		public Fsm Fsm;
		public bool Finished;

		public virtual void Reset() { }

		public virtual void OnEnter() { }

		public virtual void OnUpdate() { }

		public void Finish()
		{
			Finished = true;
		}
	}
}
