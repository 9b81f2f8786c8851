/*
 * On entering its state, the action collects the RandomEyes3D components on the target GameObject
 * and calls Look with the chosen position. A single component always receives it; among several,
 * only those not marked useCustomShapesOnly do, so custom-shape instances are skipped. It then
 * finishes in the same entry.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Set RandomEyes3D look position.")]
    public class RandomEyes3dLook : FsmStateAction
    {
        [Tooltip("A GameObject with a RandomEyes3D component.")]
        [RequiredField, CheckForComponent(typeof(RandomEyes3D))]
        public FsmOwnerDefault gameObject;
        /// <summary>
        /// A plain enum picked in the inspector, so it cannot be set from an FSM variable.
        /// </summary>
        public RandomEyesLook.Position lookPosition;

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
            // With zero components neither branch runs and the action only finishes.
            if (randomEyes != null)
            {
                if (randomEyes.Length == 1)
                {
                    randomEyes[0].Look(lookPosition);
                }
                else if (randomEyes.Length > 1)
                {
                    for (int i = 0; i < randomEyes.Length; i++)
                    {
                        if (!randomEyes[i].useCustomShapesOnly)
                        {
                            randomEyes[i].Look(lookPosition);
                        }
                    }
                }
            }
        }
    }
}
