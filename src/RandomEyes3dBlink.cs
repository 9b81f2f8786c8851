/*
 * On entering its state, the action collects every RandomEyes3D on the target GameObject and calls
 * Blink with duration. A lone component blinks regardless of its flags; with several, only those
 * not set to useCustomShapesOnly blink, skipping instances reserved for custom shapes. It finishes
 * in the same entry.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Blink RandomEyes3D eyes for a specified duration.")]
    public class RandomEyes3dBlink : FsmStateAction
    {
        [RequiredField]        
        [CheckForComponent(typeof(RandomEyes3D))]
        [Tooltip("A GameObject with a RandomEyes3D component.")]
        public FsmOwnerDefault gameObject;
        public FsmFloat duration;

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
            // An empty array matches neither branch below, so nothing blinks.
            if (randomEyes != null)
            {
                if (randomEyes.Length == 1)
                {
                    randomEyes[0].Blink(duration.Value);
                }
                else if (randomEyes.Length > 1)
                {
                    // Example: two components, one with useCustomShapesOnly true and one false, so
                    // only the second blinks.
                    for (int i = 0; i < randomEyes.Length; i++)
                    {
                        if (!randomEyes[i].useCustomShapesOnly)
                        {
                            randomEyes[i].Blink(duration.Value);
                        }
                    }
                }
            }
        }
    }
}
