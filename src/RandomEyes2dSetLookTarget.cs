/*
 * On entering its state, the action finds the RandomEyes2D on the target GameObject and hands it
 * the GameObject held in lookTarget through SetLookTarget, finishing in the same entry.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Set RandomEyes2D look target (for eye tracking).")]
    public class RandomEyes2dSetLookTarget : FsmStateAction
    {
        [RequiredField]        
        [CheckForComponent(typeof(RandomEyes2D))]
        [Tooltip("A GameObject with a RandomEyes2D component.")]
        public FsmOwnerDefault gameObject;
        public FsmGameObject lookTarget;

        private GameObject randomEyesObj;
        private RandomEyes2D randomEyes;

        /// <summary>
        /// Reset clears lookTarget along with the component references, so a freshly added action
        /// starts with no target.
        /// </summary>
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
            randomEyes = randomEyesObj.GetComponent<RandomEyes2D>();
            // Nothing is sent when the component is missing.
            if (randomEyes)
            {
                randomEyes.SetLookTarget(lookTarget.Value);
            }
        }
	}
}
