/*
 * On entering its state, the action gathers the RandomEyes3D components on the target GameObject
 * and passes amount to SetCloseMax. A lone component always receives it; among several, only those
 * not marked useCustomShapesOnly do. It finishes in the same entry.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Set RandomEyes3D max eye close size (100=max).")]
    public class RandomEyes3dSetCloseMax : FsmStateAction
    {
        [RequiredField]        
        [CheckForComponent(typeof(RandomEyes3D))]
        [Tooltip("A GameObject with a RandomEyes3D component.")]
        public FsmOwnerDefault gameObject;
        /// <summary>
        /// Starts at 100; Reset leaves it unchanged, so an edited value survives a reset of the
        /// action.
        /// </summary>
        public FsmFloat amount = 100f;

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
                    randomEyes[0].SetCloseMax(amount.Value);
                }
                else if (randomEyes.Length > 1)
                {
                    // Example: two eye instances and one custom-shape instance give two
                    // SetCloseMax calls.
                    for (int i = 0; i < randomEyes.Length; i++)
                    {
                        if (!randomEyes[i].useCustomShapesOnly)
                        {
                            randomEyes[i].SetCloseMax(amount.Value);
                        }
                    }
                }
            }
        }
    }
}
