/*
 * On entering its state, the action gathers the RandomEyes3D components on the target GameObject
 * and sets each eye instance's target affinity percentage. One component is always set; with
 * several, only those whose useCustomShapesOnly is false are, skipping the ones used only for
 * custom shapes. The action finishes in the same entry.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Set RandomEyes3D look target affinity percentage (works like an attention span when tracking a target).")]
    public class RandomEyes3dSetAffinityPercentage : FsmStateAction
    {
        [RequiredField]        
        [Tooltip("A GameObject with a RandomEyes3D component.")]
        [CheckForComponent(typeof(RandomEyes3D))]
        public FsmOwnerDefault gameObject;
        /// <summary>
        /// The slider bounds the inspector value to 0 through 1, but a value taken from an FSM
        /// variable is not clamped by this action.
        /// </summary>
        [HasFloatSlider(0f, 1f)]
        public FsmFloat affinityPercentage;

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
                    randomEyes[0].SetAffinityPercentage(affinityPercentage.Value);
                }
                else if (randomEyes.Length > 1)
                {
                    // Example: with 0.75 and components flagged false, true, the value reaches
                    // only the first.
                    for (int i = 0; i < randomEyes.Length; i++)
                    {
                        if (!randomEyes[i].useCustomShapesOnly)
                        {
                            randomEyes[i].SetAffinityPercentage(affinityPercentage.Value);
                        }
                    }
                }
            }
        }
    }
}
