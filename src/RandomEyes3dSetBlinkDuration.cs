/*
 * On entering its state, the action collects the RandomEyes3D components on the target GameObject
 * and forwards blinkDuration to SetBlinkDuration. A single component is always updated; with
 * several, only instances whose useCustomShapesOnly is false are, so custom-shape-only instances
 * are not called. It finishes in the same entry.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Set RandomEyes3D blink duration.")]
    public class RandomEyes3dSetBlinkDuration : FsmStateAction
    {
        [Tooltip("A GameObject with a RandomEyes3D component.")]
        [RequiredField, CheckForComponent(typeof(RandomEyes3D))]
        public FsmOwnerDefault gameObject;
        /// <summary>
        /// Passed through as given; this action applies no range check.
        /// </summary>
        public FsmFloat blinkDuration;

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
                    randomEyes[0].SetBlinkDuration(blinkDuration.Value);
                }
                else if (randomEyes.Length > 1)
                {
                    // Example: three components with useCustomShapesOnly false, false, true update
                    // the first two only.
                    for (int i = 0; i < randomEyes.Length; i++)
                    {
                        if (!randomEyes[i].useCustomShapesOnly)
                        {
                            randomEyes[i].SetBlinkDuration(blinkDuration.Value);
                        }
                    }
                }
            }
        }
    }
}
