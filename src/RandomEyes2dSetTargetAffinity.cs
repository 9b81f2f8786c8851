/*
 * On entering its state, the action looks up RandomEyes2D on the target GameObject and passes
 * status to SetTargetAffinity, then finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Enable or disable RandomEyes2D look target affinity (works like an attention span when tracking a target).")]
    public class RandomEyes2dSetTargetAffinity : FsmStateAction
    {
        [RequiredField]        
        [CheckForComponent(typeof(RandomEyes2D))]
        [Tooltip("A GameObject with a RandomEyes2D component.")]
        public FsmOwnerDefault gameObject;
        /// <summary>
        /// Read once on entry; true enables target affinity and false disables it.
        /// </summary>
        public FsmBool status;

        private GameObject randomEyesObj;
        private RandomEyes2D randomEyes;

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
            randomEyes = randomEyesObj.GetComponent<RandomEyes2D>();
            // With no RandomEyes2D present the call is skipped.
            if (randomEyes)
            {
                randomEyes.SetTargetAffinity(status.Value);
            }
        }
    }
}
